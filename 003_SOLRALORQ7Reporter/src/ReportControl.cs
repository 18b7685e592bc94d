/*
 * Execute reads a ReporterJob from the XML stream, resolves the working directory, opens the
 * optional log, and then walks the job's actions, loading the project only when the first enabled
 * action needs it. RunAction finds the data provider for a report or a DumpData id, creates it,
 * applies the job-level and then the action-level parameters, validates them and loads the data.
 * WriteDocument then exports that data through an XtraReport layout to PDF, while DumpData writes
 * delimited text through FindTables, WriteTable and FormatValue. The fields set by Execute are
 * shared state for every helper, and Info and Error route each message to the log and the writers.
 * After each action the thread culture and the project's current language are put back as they
 * were.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using SOLRALOR.Q7.Base;
using SOLRALOR.Q7.ReportingBase;

namespace SOLRALOR.Q7.Reporter
{
    /// <summary>
    /// Runs a ReporterJob: opens its project and runs each enabled action in document order with
    /// its own provider instance. Infos and errors go to the given writers as the job's Behavior
    /// says, and always to the job's log file.
    /// </summary>
    public class ReportControl
    {
        /// <summary>
        /// Read once by Execute, which deserializes the whole job from it.
        /// </summary>
        private Stream input;
        private TextWriter output;
        private TextWriter error;
        /// <summary>
        /// Stays null unless the job names a LogFile; Info and Error check for null before writing
        /// to it.
        /// </summary>
        private TextWriter log;
        private ReporterJob job;
        /// <summary>
        /// Info and Error both read this, so it must be set before either is called; Execute sets
        /// it right after deserializing.
        /// </summary>
        private ReporterJobBehavior behavior;
        /// <summary>
        /// Absolute path that every relative path of the job is combined with: log, project, PDF
        /// and dump outputs.
        /// </summary>
        private string workingDir;
        /// <summary>
        /// Null until the first enabled action. Execute's finally disposes it, so one ReportControl
        /// loads at most one project per Execute.
        /// </summary>
        private Project project;

        public ReportControl(Stream input)
        {
            this.input = input;
        }

        /// <summary>
        /// Returns true only if the job was read and every enabled action succeeded.
        /// </summary>
        public bool Execute(TextWriter output, TextWriter error)
        {
            this.output = output;
            this.error = error;
            try
            {
                // If this fails, behavior is not known yet, so the messages of the whole exception
                // chain go straight to the error writer, joined by spaces.
                job = (ReporterJob)new XmlSerializer(typeof(ReporterJob)).Deserialize(input);
            }
            catch (Exception ex)
            {
                error.WriteLine(string.Join(" ", Chain(ex).Select(e => e.Message)));
                return false;
            }
            // A job without Behavior gets a fresh one with WriteExceptionsToConsole set, so
            // failures still reach the error writer.
            behavior = job.Behavior ?? new ReporterJobBehavior() { WriteExceptionsToConsole = true };

            try
            {
                // A null or empty WorkingDir means the process's current directory; GetFullPath
                // makes it absolute before it is checked and used.
                workingDir = Path.GetFullPath(string.IsNullOrEmpty(job.WorkingDir) ? "." : job.WorkingDir);
                if (!Directory.Exists(workingDir))
                {
                    throw new DirectoryNotFoundException("The working directory " + workingDir + " does not exist");
                }
                if (job.LogFile != null)
                {
                    string logPath = Resolve(job.LogFile.Path);
                    // The log's folder is created first so a new nested log path works; the
                    // encoding writes UTF-8 without a byte order mark, and LogFile.Append chooses
                    // appending over overwriting.
                    Directory.CreateDirectory(Path.GetDirectoryName(logPath));
                    log = new StreamWriter(logPath, job.LogFile.Append, new UTF8Encoding(false));
                }
            }
            catch (Exception ex)
            {
                // A failure here may come before the log is open, so it may reach only the error
                // writer, and only if behavior allows it.
                Error(ex);
                return false;
            }

            try
            {
                Info("Job started" + (job.Comment == null ? string.Empty : ": " + job.Comment));
                bool success = true;
                // A job with no Actions element runs no action, loads no project, and reports
                // success.
                foreach (tActionBase action in job.Actions?.Items ?? new tActionBase[0])
                {
                    // The type name loses its first character, so a tWriteDocument action with
                    // comment "Monthly" is named "WriteDocument 'Monthly'".
                    string name = action.GetType().Name.Substring(1) + (action.Comment == null ? string.Empty : " '" + action.Comment + "'");
                    if (!action.Enabled)
                    {
                        Info("Action " + name + " skipped, it is disabled");
                        continue;
                    }
                    // A project load failure ends the job at once with false; no "Job failed" line
                    // is written, but the finally block still closes the log.
                    if (project == null && !LoadProject())
                    {
                        return false;
                    }
                    Info("Action " + name + " started");
                    if (RunAction(action))
                    {
                        Info("Action " + name + " completed");
                    }
                    else
                    {
                        success = false;
                        // A failed action always makes the job fail; ContinueNextAction only
                        // decides whether the remaining actions still run.
                        if (!behavior.ContinueNextAction)
                        {
                            break;
                        }
                    }
                }
                Info("Job " + (success ? "completed" : "failed"));
                return success;
            }
            finally
            {
                // Runs on every exit from the try, including the early return after a failed
                // project load.
                if (project != null)
                {
                    project.Dispose();
                }
                if (log != null)
                {
                    log.Dispose();
                }
            }
        }

        private string Resolve(string path)
        {
            // Path.Combine returns the second argument unchanged when it is rooted, so absolute
            // paths in the job bypass the working directory.
            return Path.Combine(workingDir, path);
        }

        private void Info(string message)
        {
            if (log != null)
            {
                log.WriteLine(message);
            }
            if (behavior.WriteInfosToConsole)
            {
                output.WriteLine(message);
            }
        }

        private void Error(Exception ex)
        {
            // Exceptions thrown through reflection arrive wrapped in TargetInvocationException;
            // one level is unwrapped so the real cause is reported.
            if (ex is TargetInvocationException && ex.InnerException != null)
            {
                ex = ex.InnerException;
            }
            // ExtendedExceptionInfo picks the full multi-line text with types, sources and stack
            // traces; otherwise only the chained messages on one line.
            Error(behavior.ExtendedExceptionInfo ? FormatExceptionText(ex) : string.Join(" ", Chain(ex).Select(e => e.Message)));
        }

        private void Error(string message)
        {
            if (log != null)
            {
                log.WriteLine(message);
            }
            if (behavior.WriteExceptionsToConsole)
            {
                error.WriteLine(message);
            }
        }

        private static IEnumerable<Exception> Chain(Exception ex)
        {
            // Yields the given exception first and then each inner one in turn; a null argument
            // yields nothing.
            for (; ex != null; ex = ex.InnerException)
            {
                yield return ex;
            }
        }

        /// <summary>
        /// The same format as the WinForms part's GlobalExceptionHandler.FormatExceptionText.
        /// </summary>
        private static string FormatExceptionText(Exception exception)
        {
            // Each block ends in CRLF and each inner block starts with one, so an exception with
            // one inner gives an "Exception:" block, an empty line, then an "InnerException:"
            // block.
            return string.Concat(Chain(exception).Select((e, i) => string.Format("{0}: {1}\r\nMessage: {2}\r\nSource: {3}\r\nStackTrace:\r\n{4}\r\n",
                i == 0 ? "Exception" : "\r\nInnerException", e.GetType().Name, e.Message, e.Source, e.StackTrace)));
        }

        /// <summary>
        /// A path to ProjectConfig.xml opens the unpacked project, anything else an archive read-only.
        /// </summary>
        private bool LoadProject()
        {
            try
            {
                string path = Resolve(job.ProjectFile);
                // The name test ignores case, so "projectconfig.XML" also opens the unpacked
                // project, with the file's folder as its folder.
                if (Path.GetFileName(path).Equals("ProjectConfig.xml", StringComparison.OrdinalIgnoreCase))
                {
                    project = Project.LoadProject(path, Path.GetDirectoryName(path), Project.LoadMode.FromUnpackedProject);
                }
                else
                {
                    project = Project.LoadProject(path, null, Project.LoadMode.FromArchiveReadOnly);
                }
                Info("Project " + path + " loaded");
                return true;
            }
            catch (Exception ex)
            {
                Error(ex);
                return false;
            }
        }

        private static string NormalizeId(string id)
        {
            Guid guid;
            // Any GUID text Guid.TryParse accepts is rewritten into the project's XML form, so ids
            // from the job and from the project compare equal; other text, and null, is returned
            // unchanged.
            return Guid.TryParse(id, out guid) ? Project.GuidToString4Xml(guid) : id;
        }

        private bool RunAction(tActionBase action)
        {
            ProviderBase provider = null;
            // Language and culture are captured before anything changes them, so the finally block
            // can restore both whether or not the action succeeds.
            ProjectConfigLanguage currentLanguage = project.ProjectConfig.Languages.FirstOrDefault(l => l.IsCurrent);
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // An unknown culture name makes GetCultureInfo throw, which fails only this action
                // through the catch below.
                CultureInfo culture = action.FormatProviderByCultureName == null ? currentCulture : CultureInfo.GetCultureInfo(action.FormatProviderByCultureName);
                // The job's language code is mapped to the project's tLanguage by member name, and
                // the project must define that language.
                if (action.LanguageByTwoLetterCodeSpecified && !project.ProjectConfig.SetCurrentLanguageFlag((SOLRALOR.Q7.tLanguage)Enum.Parse(typeof(SOLRALOR.Q7.tLanguage), action.LanguageByTwoLetterCode.ToString())))
                {
                    throw new ApplicationException("The language " + action.LanguageByTwoLetterCode + " is not defined in the project");
                }

                string dataProviderId;
                Project.AssemblyInformation ai;
                var writeDocument = action as tWriteDocument;
                if (writeDocument != null)
                {
                    // The id it passes out tells the two failures apart: null means the report
                    // itself is unknown, otherwise the provider has no assembly.
                    ai = project.GetAssemblyInformationForReport(NormalizeId(writeDocument.ReportRepxId), out dataProviderId);
                    if (ai == null)
                    {
                        throw new ApplicationException(dataProviderId == null ? "The report " + writeDocument.ReportRepxId + " is not defined in the project" : "No data provider assembly holds the data provider " + dataProviderId);
                    }
                }
                else
                {
                    // Any action that is not a tWriteDocument is handled as a tDumpData here and
                    // again in the dispatch further down.
                    dataProviderId = NormalizeId(((tDumpData)action).DataProviderId);
                    // The first data provider assembly that lists a provider with this normalized
                    // id is used.
                    ProjectConfigDataProviderAssembly assembly = project.ProjectConfig.DataProviders.FirstOrDefault(a => a.DataProvider.Any(dp => dp.Id == dataProviderId));
                    if (assembly == null)
                    {
                        throw new ApplicationException("The data provider " + dataProviderId + " is not defined in the project");
                    }
                    ai = project.GetAssemblyInformation(assembly);
                }
                // Checked for both action kinds; LoadMessage carries the assembly's own reason it
                // could not be loaded.
                if (!ai.IsLoaded)
                {
                    throw new ApplicationException("The data provider assembly " + ai.InternalName + " is not loaded: " + ai.LoadMessage);
                }

                provider = project.CreateProviderBaseInstance(ai, dataProviderId, culture);
                // Trace messages are indented two spaces per nesting level, so a level 2 message
                // starts with four spaces.
                provider.Trace += (sender, args) => Info(new string(' ', 2 * args.NestingLevel) + args.Message);
                Info("Data provider " + dataProviderId + " created");

                // Parameters are provided first; then the job-level block for this provider and
                // the action's own block are applied in that order, the action's last.
                provider.ProvideParameters();
                foreach (tParameters parameters in new[] { job.DataProvider?.FirstOrDefault(dp => NormalizeId(dp.Id) == dataProviderId)?.Parameters, action.Parameters })
                {
                    if (parameters != null && parameters.Parameter != null)
                    {
                        // Builds <Parameters><Parameter Name="x">value</Parameter>…</Parameters>;
                        // with SetNull the element gets SetNull="true" and no content, because
                        // XElement skips null children.
                        provider.ApplySerializedParameterValues(new XDocument(new XElement("Parameters", parameters.Parameter.Select(p =>
                            new XElement("Parameter", new XAttribute("Name", p.Name), p.SetNull ? new XAttribute("SetNull", "true") : null, p.SetNull ? null : p.Value)))));
                    }
                }
                string message;
                // Invalid parameters stop the action before any data is loaded.
                if (!provider.ValidateParameters(out message))
                {
                    throw new ApplicationException("The parameters are not valid: " + message);
                }

                // The callback logs each progress count; a null result is treated as an aborted
                // load.
                object data = provider.ProvideReportData((sender, count) => Info(count + " records loaded"));
                if (data == null)
                {
                    throw new ApplicationException("Loading the data was aborted");
                }

                if (writeDocument != null)
                {
                    // Only report output switches the thread culture, since DumpData receives the
                    // culture as an argument; the finally block restores it.
                    Thread.CurrentThread.CurrentCulture = culture;
                    WriteDocument(writeDocument, data);
                }
                else
                {
                    DumpData((tDumpData)action, data, culture);
                }
                return true;
            }
            catch (Exception ex)
            {
                Error(ex);
                return false;
            }
            finally
            {
                if (provider != null)
                {
                    // The provider is disposed after every action, so each action works with its
                    // own instance.
                    provider.Dispose();
                }
                Thread.CurrentThread.CurrentCulture = currentCulture;
                foreach (ProjectConfigLanguage language in project.ProjectConfig.Languages)
                {
                    // Resets every flag so exactly the language that was current before is current
                    // again, or none if none was.
                    language.IsCurrent = language == currentLanguage;
                }
            }
        }

        private void WriteDocument(tWriteDocument action, object data)
        {
            string reportId = NormalizeId(action.ReportRepxId);
            // Searches the reports of all report groups for a tReportRepx whose normalized id
            // matches.
            tReportRepx report = project.ProjectConfig.Reports.SelectMany(g => g.Items).OfType<tReportRepx>().FirstOrDefault(r => NormalizeId(r.Id) == reportId);
            using (FileStream layout = report?.Layout == null ? null : project.GetReportFileStream(report.Layout, false, true))
            {
                if (layout == null)
                {
                    // Reached both when no such report exists and when it has no Layout reference.
                    throw new ApplicationException("The layout file of the report " + action.ReportRepxId + " is missing");
                }
                // Output goes to working dir, then OutputDir, then OutputFile; without OutputFile
                // the name comes from the report GUID plus ".pdf".
                string path = Path.Combine(workingDir, action.OutputDir?.Value ?? string.Empty, action.OutputFile?.Value ?? Project.GuidToString4FileName(Guid.Parse(reportId)) + ".pdf");
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (var xtraReport = new XtraReport())
                {
                    xtraReport.LoadLayout(layout);
                    xtraReport.DataSource = data;
                    // Pages are built from the bound data before the export reads them.
                    xtraReport.CreateDocument();
                    using (FileStream pdf = File.Create(path))
                    {
                        // The job's image quality is mapped to PdfJpegImageQuality by member name.
                        xtraReport.ExportToPdf(pdf, new PdfExportOptions() { ImageQuality = (PdfJpegImageQuality)Enum.Parse(typeof(PdfJpegImageQuality), action.ImageQuality.ToString()) });
                    }
                }
                Info("Document written to " + path);
            }
        }

        /// <summary>
        /// A table of the report data: its name, the type of its rows and the rows.
        /// </summary>
        private class Table
        {
            public string Name;
            public Type RowType;
            /// <summary>
            /// Filled when the table is built, so WriteTable can count and scan the rows more than
            /// once.
            /// </summary>
            public List<object> Rows;
        }

        /// <summary>
        /// Every table of the data, or the one QueryClause names; a dotted name such as
        /// Customers.Orders joins the detail rows of all master rows.
        /// </summary>
        private static List<Table> FindTables(object data, tDumpDataQueryClause queryClause)
        {
            var infos = new DataClassInfos();
            int cacheId;
            if (queryClause == null)
            {
                // Without a QueryClause every sub-data list of the root object becomes one table,
                // named after its property; a null list gives an empty table.
                return infos.GetSubDataClassInfos(data.GetType(), out cacheId).Select(sdci => new Table()
                {
                    Name = sdci.PropertyInfo.Name,
                    RowType = sdci.SubDataClassType,
                    Rows = (sdci.GetAsIList(data) ?? new object[0]).Cast<object>().ToList()
                }).ToList();
            }

            // Starts from the root object as the single row; each dotted part replaces the rows
            // with the named lists of all current rows. For "Customers.Orders", with two customers
            // holding three and one orders, the rows become 2 customers and then 4 orders.
            var table = new Table() { Name = queryClause.From, RowType = data.GetType(), Rows = new List<object>() { data } };
            foreach (string part in queryClause.From.Split('.'))
            {
                DataClassInfos.SubDataClassInfo[] subs = infos.GetSubDataClassInfos(table.RowType, out cacheId);
                DataClassInfos.SubDataClassInfo sub = subs.FirstOrDefault(s => s.PropertyInfo.Name == part);
                if (sub == null)
                {
                    // The message lists the table names that exist at the step that failed.
                    throw new ApplicationException("Unknown table " + queryClause.From + ", the tables at '" + part + "' are: " + string.Join(", ", subs.Select(s => s.PropertyInfo.Name)));
                }
                table.RowType = sub.SubDataClassType;
                table.Rows = table.Rows.SelectMany(row => (sub.GetAsIList(row) ?? new object[0]).Cast<object>()).ToList();
            }
            return new List<Table>() { table };
        }

        private void DumpData(tDumpData action, object data, CultureInfo culture)
        {
            if (!action.WriteToConsole && action.OutputDir == null && action.OutputFile == null)
            {
                // Checked before anything is formatted, so a DumpData that would write nowhere
                // fails at once.
                throw new ApplicationException("DumpData needs WriteToConsole, OutputDir or OutputFile");
            }
            FieldInfo encodingField = typeof(tCharacterEncoding).GetField(action.CharacterEncoding.ToString());
            var xmlEnum = (XmlEnumAttribute)encodingField.GetCustomAttributes(typeof(XmlEnumAttribute), false).FirstOrDefault();
            // The encoding name is the enum member's XmlEnum name when it has one, otherwise the
            // member name itself.
            Encoding encoding = Encoding.GetEncoding(xmlEnum != null ? xmlEnum.Name : encodingField.Name);

            foreach (Table table in FindTables(data, action.QueryClause))
            {
                // Empty tables are written, headers only, only when WriteIfEmpty is set.
                if (table.Rows.Count == 0 && !action.WriteIfEmpty)
                {
                    Info("Table " + table.Name + " is empty and not written");
                    continue;
                }
                // Each table is rendered once in memory and the same text goes to the console and
                // to the file.
                var text = new StringWriter();
                WriteTable(text, table, action, culture);
                if (action.WriteToConsole)
                {
                    output.Write(text.ToString());
                }
                if (action.OutputDir != null || action.OutputFile != null)
                {
                    // OutputFile is a format string whose {0} is the table name, so "{0}_dump.txt"
                    // gives "Orders_dump.txt"; without OutputFile the name is "Orders.csv".
                    string path = Path.Combine(workingDir, action.OutputDir?.Value ?? string.Empty, action.OutputFile == null ? table.Name + ".csv" : string.Format(action.OutputFile.Value, table.Name));
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    // The file is overwritten, not appended.
                    using (var writer = new StreamWriter(path, false, encoding))
                    {
                        writer.Write(text.ToString());
                    }
                    Info("Table " + table.Name + ": " + table.Rows.Count + " rows written to " + path);
                }
            }
        }

        private static void WriteTable(TextWriter writer, Table table, tDumpData action, CultureInfo culture)
        {
            // Tables typed as object take the runtime type of their first row; an empty one keeps
            // object.
            Type rowType = table.RowType == typeof(object) && table.Rows.Count > 0 ? table.Rows[0].GetType() : table.RowType;
            int cacheId;
            DataClassInfos.SubDataClassInfo[] subs = new DataClassInfos().GetSubDataClassInfos(rowType, out cacheId);
            // Columns are the public non-indexed properties that are not themselves sub-data
            // lists.
            PropertyInfo[] properties = rowType.GetProperties().Where(p => p.GetIndexParameters().Length == 0 && !subs.Any(s => s.PropertyInfo.Name == p.Name)).ToArray();
            var columns = new List<KeyValuePair<PropertyInfo, string>>();
            if (action.Columns == null)
            {
                // Without a Columns list every such property becomes a column, headed by its own
                // name.
                columns.AddRange(properties.Select(p => new KeyValuePair<PropertyInfo, string>(p, p.Name)));
            }
            else
            {
                // With a Columns list only the listed properties are written, in list order,
                // headed by Header or the name; an unknown name fails the action.
                foreach (tDumpDataColumn column in action.Columns)
                {
                    PropertyInfo property = properties.FirstOrDefault(p => p.Name == column.Name);
                    if (property == null)
                    {
                        throw new ApplicationException("Unknown column " + column.Name + " in table " + table.Name);
                    }
                    columns.Add(new KeyValuePair<PropertyInfo, string>(property, column.Header ?? column.Name));
                }
            }

            // OmitSeparator wins; otherwise Separator, else the culture's list separator, e.g. ","
            // for en-US or ";" for de-DE.
            string separator = action.OmitSeparator ? string.Empty : action.Separator ?? culture.TextInfo.ListSeparator;
            string quote = action.QuoteCharacter ?? string.Empty;
            // Text needs quoting when it contains a non-empty separator, the quote string, CR or
            // LF.
            Func<string, bool> needsQuotes = s => s.Contains(separator) && separator.Length > 0 || quote.Length > 0 && s.Contains(quote) || s.Contains("\r") || s.Contains("\n");
            // Quoting wraps the text and doubles each embedded quote, so with quote " the text a"b
            // becomes "a""b"; with no quote string nothing changes.
            Func<string, bool, string> field = (s, quoted) => quoted && quote.Length > 0 ? quote + s.Replace(quote, quote + quote) + quote : s;

            if (action.IncludeHeader)
            {
                // Header names are quoted when QuoteHeaderNames is set or their content needs it.
                writer.Write(string.Join(separator, columns.Select(c => field(c.Value, action.QuoteHeaderNames || needsQuotes(c.Value)))));
                writer.Write(action.LineEnd);
            }

            // A DateTime column uses the date format when all its values are at midnight.
            bool[] dateOnly = columns.Select(c => table.Rows.Select(r => c.Key.GetValue(r, null)).OfType<DateTime>().All(d => d.TimeOfDay == TimeSpan.Zero)).ToArray();
            foreach (object row in table.Rows)
            {
                writer.Write(string.Join(separator, columns.Select((c, i) =>
                {
                    object value = c.Key.GetValue(row, null);
                    Type type = Nullable.GetUnderlyingType(c.Key.PropertyType) ?? c.Key.PropertyType;
                    // Nullable wrappers are looked through; string, char and Guid columns count as
                    // text for the quote modes.
                    bool isString = type == typeof(string) || type == typeof(char) || type == typeof(Guid);
                    if (value == null || value is DBNull)
                    {
                        // Null and DBNull values print NullOutput, quoted for All, for Strings on
                        // a text column, or when its content needs it.
                        return field(action.NullOutput, action.QuoteMode == tQuoteMode.All || action.QuoteMode == tQuoteMode.Strings && isString || needsQuotes(action.NullOutput));
                    }
                    string text = FormatValue(value, action, culture, dateOnly[i]);
                    // Example with QuoteMode Strings: the int 5 prints as 5, a string x prints as
                    // "x", and a number containing the separator is still quoted.
                    return field(text, action.QuoteMode == tQuoteMode.All || action.QuoteMode == tQuoteMode.AllValues || action.QuoteMode != tQuoteMode.Conditional && isString || needsQuotes(text));
                })));
                writer.Write(action.LineEnd);
            }
        }

        private static string FormatValue(object value, tDumpData action, CultureInfo culture, bool dateOnly)
        {
            if (value is bool)
            {
                // Booleans print as the configured true and false strings.
                return (bool)value ? action.BoolTrueOutput : action.BoolFalseOutput;
            }
            if (value is decimal)
            {
                // Decimals use DecimalFormatString, doubles and floats FloatFormatString, both
                // with the action's culture.
                return ((decimal)value).ToString(action.DecimalFormatString, culture);
            }
            if (value is double || value is float)
            {
                return ((IFormattable)value).ToString(action.FloatFormatString, culture);
            }
            if (value is DateTime)
            {
                // dateOnly is the per-column flag computed in WriteTable, choosing
                // DateFormatString over DateTimeFormatString.
                return ((DateTime)value).ToString(dateOnly ? action.DateFormatString : action.DateTimeFormatString, culture);
            }
            if (value is byte[])
            {
                // Byte arrays become Base64 or dash-free hex, so bytes 0A and FF give "0AFF".
                return action.BinaryOutputFormat == tBinaryOutputFormat.Base64 ? Convert.ToBase64String((byte[])value) : BitConverter.ToString((byte[])value).Replace("-", string.Empty);
            }
            // Every other type is converted with the action's culture.
            return Convert.ToString(value, culture);
        }
    }
}
