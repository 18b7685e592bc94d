/*
 * Tests ReportControl, which runs a ReporterJob XML document, writes data to one writer and errors
 * to another, and returns false when an action fails. Most tests build the job in code: Run wraps
 * action elements in a job that points at the sample project and this test's working directory,
 * and Dump completes a DumpData element with console-friendly defaults. Other tests load example
 * job files. The last test starts Reporter.exe as a separate process to check its arguments and
 * exit codes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SOLRALOR.Q7.Reporter;
using Xunit;

namespace SOLRALOR.Q7.Tests.Reporter
{
    public class ReportControlTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own empty working
        /// directory.
        /// </summary>
        private readonly string workingDir = TestPaths.NewTempFolder();
        /// <summary>
        /// Every Run call sets these to the captured output and error text, which the following
        /// assertions read.
        /// </summary>
        private string output, error;

        private bool Run(Stream job)
        {
            var outputWriter = new StringWriter();
            var errorWriter = new StringWriter();
            bool result = new ReportControl(job).Execute(outputWriter, errorWriter);
            output = outputWriter.ToString();
            error = errorWriter.ToString();
            return result;
        }

        /// <summary>
        /// Default behavior: infos are off so output holds only dumped data, exceptions go to the
        /// error writer in short form, and the job stops at the first failing action.
        /// </summary>
        private const string Stop = "WriteInfosToConsole='false' WriteExceptionsToConsole='true' ExtendedExceptionInfo='false' ContinueNextAction='false'";

        /// <summary>
        /// projectFile defaults to the unpacked sample project. more is inserted between Behavior
        /// and Actions, for elements such as LogFile or DataProvider. Values are pasted into
        /// single-quoted attributes without escaping.
        /// </summary>
        private bool Run(string actions, string behavior = Stop, string projectFile = null, string more = "")
        {
            string job = "<ReporterJob xmlns='urn:QuaestorReporter_V1' WorkingDir='" + workingDir + "' ProjectFile='" + (projectFile ?? Path.Combine(TestPaths.SampleProjectFolder, "ProjectConfig.xml")) + "'>"
                + "<Behavior " + behavior + " />" + more + "<Actions>" + actions + "</Actions></ReporterJob>";
            return Run(new MemoryStream(Encoding.UTF8.GetBytes(job)));
        }

        private static string Dump(string attributes, string content = "")
        {
            // Adds every default whose name plus '=' the caller hasn't written, so
            // Dump("IncludeHeader='true'") keeps true and gains the other four. Splitting on
            // spaces works because no default value contains a space. LineEnd '&#10;' is a
            // newline, which is why tests split output on '\n'.
            foreach (string attribute in "WriteToConsole='true' WriteIfEmpty='true' IncludeHeader='false' LineEnd='&#10;' FormatProviderByCultureName=''".Split(' '))
            {
                if (!attributes.Contains(attribute.Split('=')[0] + "="))
                {
                    attributes += " " + attribute;
                }
            }
            return "<DumpData DataProviderId='32458683-f1b5-4b32-9efe-c63dcb2f0f05' " + attributes + ">" + content + "</DumpData>";
        }

        private bool RunExample(string name)
        {
            // The job runs on its own copy of the sample archive, and WorkingDir is redirected so
            // that all output lands in this test's folder.
            File.Copy(Path.Combine(TestPaths.Examples, "SampleProject.zip"), Path.Combine(workingDir, "SampleProject.zip"));
            XDocument job = XDocument.Load(Path.Combine(TestPaths.Examples, "jobs", name + ".xml"));
            job.Root.SetAttributeValue("WorkingDir", workingDir);
            return Run(new MemoryStream(Encoding.UTF8.GetBytes(job.ToString())));
        }

        [Fact]
        public void DumpsEveryTableToFiles()
        {
            Assert.True(RunExample("dump-csv"), error);
            Assert.Contains("Table Products: 3 rows written to", output);
            Assert.Equal(new[] { "Id;Name;Country;Since;Credit;Active", "1;Müller GmbH;DE;03/01/2018;1500.50;true" },
                File.ReadAllLines(Path.Combine(workingDir, "output", "Customers.csv")).Take(2));
            // Index 3 is the third product after the header; the trailing separator marks an empty
            // last column.
            Assert.Equal("P-300;Machine;4999;", File.ReadAllLines(Path.Combine(workingDir, "output", "Products.csv"))[3]);
        }

        [Fact]
        public void DumpsFilteredDetailRowsToTheConsoleFromStandardInput()
        {
            // Reporter.exe /ReadInputUntil= rejoins the lines it reads and encodes them so.
            var lines = new StringBuilder();
            foreach (string line in File.ReadAllLines(Path.Combine(TestPaths.Examples, "jobs", "dump-console.xml")))
            {
                lines.AppendLine(line.Replace("ProjectFile=\"SampleProject.zip\"", "ProjectFile=\"" + Path.Combine(TestPaths.Examples, "SampleProject.zip") + "\""));
            }
            Assert.True(Run(new MemoryStream(Encoding.Default.GetBytes(lines.ToString()))), error);
            Assert.Equal("Order;Date;Amount\n1001;15.01.2025 00:00:00;250,00\n1002;30.06.2025 14:30:00;1200,75\n1003;01.12.2024 00:00:00;99,90\n", output);
        }

        [Fact]
        public void WritesTheReportAsPdf()
        {
            Assert.True(RunExample("document-pdf"), error);
            // Extracts the PDF's text with an external pdftotext process. The text must contain
            // the first customer's row and a product, but not one other customer.
            var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + Path.Combine(workingDir, "output", "customer-orders.pdf") + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 });
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            Assert.Contains("Customer orders", text);
            Assert.Contains("1 | Müller GmbH | DE | 3/1/2018 12:00:00 AM | 1500.50 | True", text);
            Assert.DoesNotContain("Smith", text);
            Assert.Contains("P-300 | Machine | 4999", text);
        }

        [Theory]
        [InlineData("Conditional", "1001,P-100|1005,")]
        [InlineData("StringValues", "1001,'P-100'|1005,")]
        [InlineData("Strings", "1001,'P-100'|1005,''")]
        [InlineData("AllValues", "'1001','P-100'|'1005',")]
        [InlineData("All", "'1001','P-100'|'1005',''")]
        public void QuotesByMode(string mode, string expected)
        {
            // lines[0] is the first order and lines[4] is the fifth, whose product is null. Across
            // the cases: Conditional quotes neither value, StringValues quotes non-null strings,
            // Strings also writes null as '', AllValues quotes numbers too but leaves null empty,
            // and All quotes every field.
            Assert.True(Run(Dump("Separator=',' QuoteCharacter=\"'\" QuoteMode='" + mode + "'", "<QueryClause From='Customers.Orders' /><Columns><Column Name='Number' /><Column Name='Product' /></Columns>")), error);
            string[] lines = output.Split('\n');
            Assert.Equal(expected, lines[0] + "|" + lines[4]);
        }

        [Fact]
        public void FormatsValues()
        {
            // de-DE with N2 turns 1500.50 into 1.500,50. QuoteHeaderNames quotes each header.
            // Among the values, only the name containing a comma and quotes gets quoted, with its
            // inner quotes doubled.
            Assert.True(Run(Dump("Separator='|' QuoteHeaderNames='true' IncludeHeader='true' DecimalFormatString='N2' DateFormatString='yyyy-MM-dd' BoolTrueOutput='yes' BoolFalseOutput='no' FormatProviderByCultureName='de-DE'",
                "<QueryClause From='Customers' /><Columns><Column Name='Name' Header='Customer' /><Column Name='Since' /><Column Name='Credit' /><Column Name='Active' /></Columns>")), error);
            Assert.Equal(new[] { "\"Customer\"|\"Since\"|\"Credit\"|\"Active\"", "Müller GmbH|2018-03-01|1.500,50|yes", "Dupont & Fils|2020-11-20|800,00|yes", "\"Smith, \"\"Smithy\"\" Ltd.\"|2015-07-04|0,00|no" }, output.Split('\n').Take(4));

            // OmitSeparator joins the columns with nothing between them and LineEnd ';' closes
            // each row, so 2025-01-15 00:00 and P-100 become 202501150000P-100. The fifth order's
            // null product prints as the NullOutput '-'.
            Assert.True(Run(Dump("OmitSeparator='true' LineEnd=';' DateTimeFormatString='yyyyMMddHHmm' NullOutput='-'", "<QueryClause From='Customers.Orders' /><Columns><Column Name='Date' /><Column Name='Product' /></Columns>")), error);
            Assert.Equal("202501150000P-100;202506301430P-200;202412010000P-100;202503030000P-300;202503040000-;", output);

            // {0} in OutputFile takes the table name, giving Products.txt. The binary column is
            // written as Base64, and its null as an empty field.
            Assert.True(Run(Dump("BinaryOutputFormat='Base64' Separator=',' CharacterEncoding='iso-8859-1' WriteToConsole='false'", "<QueryClause From='Products' /><OutputFile>{0}.txt</OutputFile>")), error);
            Assert.Equal("P-100,Widget,9.99,Chss\nP-200,Gadget,24.5,/wA=\nP-300,Machine,4999,\n", File.ReadAllText(Path.Combine(workingDir, "Products.txt"), Encoding.GetEncoding("iso-8859-1")));
            // OutputDir places the file in a subfolder of the working directory, named after the
            // table with .csv.
            Assert.True(Run(Dump("CharacterEncoding='iso-8859-1' WriteToConsole='false'", "<QueryClause From='Customers' /><Columns><Column Name='Name' /></Columns><OutputDir>sub</OutputDir>")), error);
            // The name's second character takes exactly one byte here, so it is written in
            // ISO-8859-1 rather than as two UTF-8 bytes. No byte-order mark comes before the first
            // row.
            Assert.Equal(0xFC, File.ReadAllBytes(Path.Combine(workingDir, "sub", "Customers.csv"))[1]);
        }

        [Fact]
        public void WritesEmptyTablesOnlyWhenAsked()
        {
            // This minimum amount is set high enough that no order rows are expected.
            string parameters = "<Parameters><Parameter Name='MinAmount'>100000</Parameter></Parameters>";
            Assert.True(Run(Dump("WriteIfEmpty='false' WriteToConsole='false' IncludeHeader='true'", parameters + "<QueryClause From='Customers.Orders' /><OutputFile>orders.csv</OutputFile>")), error);
            // With WriteIfEmpty false, no file is created at all.
            Assert.False(File.Exists(Path.Combine(workingDir, "orders.csv")));
            Assert.True(Run(Dump("WriteIfEmpty='true' WriteToConsole='false' IncludeHeader='true' Separator=','", parameters + "<QueryClause From='Customers.Orders' /><OutputFile>orders.csv</OutputFile>")), error);
            // With WriteIfEmpty true, the file holds a UTF-8 byte-order mark and the header line
            // only.
            Assert.Equal(Encoding.UTF8.GetBytes("\uFEFFNumber,Date,Amount,Product\n"), File.ReadAllBytes(Path.Combine(workingDir, "orders.csv")));
        }

        [Fact]
        public void SkipsDisabledActionsAndStopsOrContinuesAfterAFailure()
        {
            string actions = Dump("Enabled='false'", "<QueryClause From='Products' />")
                + Dump("", "<QueryClause From='Invoices' />")
                + Dump("LanguageByTwoLetterCode='fr'", "<QueryClause From='Products' />")
                + Dump("", "<QueryClause From='Products' /><Columns><Column Name='Code' /></Columns>");
            // With ContinueNextAction true, the disabled action is skipped and the unknown table
            // and the undefined language each fail. The last action still writes the codes, but
            // the overall result is false.
            Assert.False(Run(actions, Stop.Replace("ContinueNextAction='false'", "ContinueNextAction='true'")));
            Assert.Equal("P-100\nP-200\nP-300\n", output);
            Assert.Contains("Unknown table Invoices, the tables at 'Invoices' are: Customers, Products", error);
            Assert.Contains("The language fr is not defined in the project", error);

            // With the Stop behavior the run ends at the unknown table, so nothing is written and
            // the language action is never reached.
            Assert.False(Run(actions));
            Assert.Equal(string.Empty, output);
            Assert.DoesNotContain("language", error);

            // A job whose only action is disabled succeeds, even though that action names no
            // table.
            Assert.True(Run(Dump("Enabled='false'")));
        }

        [Fact]
        public void FailsOnParametersTheProviderRejects()
        {
            // A value rejected by the provider's own validation fails the run and shows the
            // provider's message.
            Assert.False(Run(Dump("", "<Parameters><Parameter Name='MinAmount'>-1</Parameter></Parameters>")));
            Assert.Contains("The parameters are not valid: The minimum amount must not be negative", error);
            // A job-level DataProvider element that names a parameter the provider lacks also
            // fails the run.
            Assert.False(Run(Dump(""), more: "<DataProvider Id='{32458683-F1B5-4B32-9EFE-C63DCB2F0F05}'><Parameters><Parameter Name='Region'>1</Parameter></Parameters></DataProvider>"));
            Assert.Contains("Parameter with Name='Region' cannot be found", error);
        }

        [Fact]
        public void LogsAndReportsAMissingProjectFile()
        {
            // ExtendedExceptionInfo adds the exception type and stack trace to the error text. The
            // relative log path is expected under the working directory, with its folder created,
            // and records the job start and the missing file.
            Assert.False(Run(Dump(""), Stop.Replace("ExtendedExceptionInfo='false'", "ExtendedExceptionInfo='true'"), Path.Combine(workingDir, "missing.zip"), "<LogFile Path='logs/job.log' Append='false' />"));
            Assert.Contains("FileNotFoundException", error);
            Assert.Contains("StackTrace:", error);
            string log = File.ReadAllText(Path.Combine(workingDir, "logs", "job.log"));
            Assert.Contains("Job started", log);
            Assert.Contains("missing.zip", log);

            // A root element in another namespace is rejected with the serializer's message.
            Assert.False(Run(new MemoryStream(Encoding.UTF8.GetBytes("<ReporterJob xmlns='urn:other' />"))));
            Assert.Contains("was not expected", error);
        }

        private static int RunReporter(string arguments, out string standardOutput)
        {
            // The built program is started under mono, with both output and error redirected.
            string exe = Path.Combine(TestPaths.Root, "003_SOLRALORQ7Reporter", "bin", "Debug", "net48", "Reporter.exe");
            var process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Output is read fully before error and the two are joined, so assertions search both
            // streams.
            standardOutput = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
            process.WaitForExit();
            return process.ExitCode;
        }

        [Fact]
        public void ProgramPrintsHelpAndStopsAtTheLicenceCheck()
        {
            string text;
            // /? and -help print usage and exit with 0; two arguments are a syntax error and exit
            // with 1.
            Assert.Equal(0, RunReporter("/?", out text));
            Assert.Contains("Reporter.exe <ReporterJob-xml-path> | /ReadInputUntil=<end-sequence>", text);
            Assert.Equal(0, RunReporter("-help", out text));
            Assert.Equal(1, RunReporter("a b", out text));
            Assert.Contains("Syntax:", text);

            // For a job file that doesn't exist, exit code 1 is expected with neither the path nor
            // the syntax text in the output, so the run stops before the job is read.
            string job = Path.Combine(workingDir, "never-read.xml");
            Assert.Equal(1, RunReporter("\"" + job + "\"", out text));
            Assert.DoesNotContain("never-read", text);
            Assert.DoesNotContain("Syntax:", text);
        }
    }
}
