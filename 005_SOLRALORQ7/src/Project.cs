/*
 * Loads a project either from a zip archive or from an unpacked folder. Its configuration XML is
 * validated against an embedded schema and a set of extra rules, then deserialized into a
 * ProjectConfig. Archive loading keeps the archive open for the project's lifetime and extracts
 * the data provider and report entries into a temporary directory that carries a marker file; each
 * data provider folder is moved to a generation-numbered directory. Every configured assembly gets
 * an AssemblyInformation, which loads it and indexes its provider types by GUID so
 * CreateProviderBaseInstance can construct them. Dispose closes the archive and deletes the
 * temporary directory if the marker is still there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLRALOR.Q7;
using System.IO;
using System.Reflection;
using SOLRALOR.Q7.Base;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Ionic.Zip;
using System.Xml.Serialization;
using System.Globalization;
using System.ComponentModel;
using Microsoft.Win32.SafeHandles;

namespace SOLRALOR.Q7
{
    public class Project
        : IDisposable
    {
        #region IDisposable/Finalizer implementation and related
        /// <summary>
        /// Set by the first Dispose(bool) call, so later Dispose or finalizer calls do nothing and
        /// CheckUndisposed starts throwing.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// GC.SuppressFinalize is only reached on the first call, which keeps the finalizer from
        /// running Dispose(false) again after an explicit dispose.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Throws ObjectDisposedException carrying the class name "Project" once Dispose has run.
        /// </summary>
        protected void CheckUndisposed()
        {
            if (disposed) { throw new ObjectDisposedException(typeof(Project).Name); }
        }

        /// <summary>
        /// Runs only when Dispose was never called; Dispose(false) still closes the archive stream
        /// and tries to delete the temporary directory.
        /// </summary>
        ~Project()
        {
            if (!disposed)
            {
                Dispose(false);
            }
        }

        #endregion

        #region XML
        /// <summary>
        /// Holds the schema loaded in the constructor under ConfigXmlNamespace; every document
        /// validation uses it.
        /// </summary>
        private XmlSchemaSet schemaSet;
        /// <summary>
        /// Built once per instance for ProjectConfig and used both to read the configuration and to
        /// write it back.
        /// </summary>
        private XmlSerializer serializer;

        public XNamespace ConfigXmlNamespace { get; private set; }

        /// <summary>
        /// The validation handler throws on the first error or warning it receives, so the document
        /// must fully match the schema. The last argument, true, adds schema info to every node;
        /// StripAttributesEqualToDefault depends on it. After the schema check, the root's default
        /// namespace must be known to the schema set and must also equal ConfigXmlNamespace.
        /// </summary>
        private void ValidateDocument(XDocument doc)
        {
            doc.Validate(schemaSet, (sender, e) => { throw new ApplicationException("Error on schema validation: " + e.Message, e.Exception); }, true);
            if (doc.Root.GetDefaultNamespace() == null || !schemaSet.Contains(doc.Root.GetDefaultNamespace().NamespaceName))
            {
                throw new ApplicationException("Unknown or no schema, cannot validate");
            }
            if (!ConfigXmlNamespace.NamespaceName.Equals(doc.Root.GetDefaultNamespace().NamespaceName))
            {
                throw new ApplicationException("The default namespace of the document does not match the expected namespace name " + ConfigXmlNamespace.NamespaceName);
            }
        }
        
        /// <summary>
        /// Enforces rules that the schema does not express, and throws ApplicationException on the
        /// first violation. The Proposals rule applies to every assembly type. The string-default
        /// length, Nullable-plus-PrimaryKey and unique-name rules apply only to DataWarehouse
        /// assemblies. For example, parameters "Year" and "YEAR" both lower-case to "year", form a
        /// group of two and are rejected.
        /// </summary>
        private void ValidateSettingsEx(ProjectConfig pconfig)
        {
            if (pconfig.DataProviders.Any(a => a.DataProvider.Any(pro => pro.Parameters != null && pro.Parameters.Items.Any(pa => pa.Proposals != null && pa.Proposals.AllowEnterOtherValue && pa.Proposals.AllowMultiSelect))))
            {
                throw new ApplicationException("Not both AllowEnterOtherValue and AllowMultiSelect of a Proposals can be true");
            }
            if (pconfig.DataProviders.Any(a => a.AssemblyType == tDataProviderAssemblyType.DataWarehouse && a.DataProvider.Any(pro => pro.Parameters != null && pro.Parameters.Items.OfType<tParameterString>().Any(ps => ps.Default != null && ps.Default.Length>ps.MaxInputLen))))
            {
                throw new ApplicationException("Default for string parameter is too long");
            }
            if (pconfig.DataProviders.Any(a => a.AssemblyType == tDataProviderAssemblyType.DataWarehouse && a.DataProvider.Any(pro => pro.DataClasses.Class.Any(cl => cl.Properties.OfType<tClassDataProperty>().Any(dprop => dprop.Nullable && dprop.PrimaryKey)))))
            {
                throw new ApplicationException("Not both Nullable and PrimaryKey of a DataProperty can be true");
            }
            if (pconfig.DataProviders.Any(a => a.AssemblyType == tDataProviderAssemblyType.DataWarehouse && a.DataProvider.Any(pro => pro.Parameters != null && pro.Parameters.Items.Select(pa => pa.Name.ToLowerInvariant()).GroupBy(n=>n).Any(g=>g.Count()>1))))
            {
                throw new ApplicationException("Parameter names must be (case-insensitively) unique");
            }
        }

        /// <summary>
        /// Static, so the generation counter is shared by every Project and AssemblyInformation in
        /// the process. It starts at 1, so an instance built with generations never has generation
        /// 0, which NextGeneration treats as "no generation support".
        /// </summary>
        private static int nextfolderGeneration = 1;

        /// <summary>
        /// Describes one configured data provider assembly: where its files lie on disk, whether it
        /// loaded, and which provider types it holds, keyed by GUID string.
        /// </summary>
        public class AssemblyInformation
        {
            private ProjectConfigDataProviderAssembly projectConfigDataProviderAssembly;
            private string projectBaseDirectory;
            private string dataProvidersSubfolderName;

            /// <summary>
            /// Zero means no suffix is added to the directory name; a positive value is appended as
            /// ".N" to give each generation its own folder.
            /// </summary>
            private int currentFolderGeneration;

            public Assembly AssemblyLoaded { get; private set; }

            public bool IsLoaded
            {
                get
                {
                    return AssemblyLoaded != null;
                }
            }
            /// <summary>
            /// Holds the exception message from the last failed TryLoad. It is cleared by a
            /// successful load, by SetAssembly and by NextGeneration.
            /// </summary>
            public string LoadMessage { get; private set; }

            /// <summary>
            /// Maps GuidToString4Xml forms of ProviderInfoAttribute ids to concrete ProviderBase
            /// subclasses; it is null whenever no assembly is loaded.
            /// </summary>
            private Dictionary<string, Type> providerBaseSubTypesById;

            /// <summary>
            /// Relative path of the provider folder without any generation suffix, for example
            /// DataProviders\Sales for InternalName "Sales".
            /// </summary>
            public string RelativeAssemblyDirectoryBase
            {
                get { return Path.Combine(this.dataProvidersSubfolderName, this.InternalName); }
            }

            /// <summary>
            /// Example: base C:\T\abc, InternalName "Sales" and generation 3 give
            /// C:\T\abc\DataProviders\Sales.3. An InternalName such as "..\x" resolves outside
            /// DataProviders and makes EnsureInsideDirectory throw.
            /// </summary>
            public string AssemblyDirectory
            {
                get
                {
                    string r = Path.Combine(projectBaseDirectory, dataProvidersSubfolderName, InternalName);
                    if (currentFolderGeneration > 0)
                    {
                        r += "." + currentFolderGeneration;
                    }
                    return EnsureInsideDirectory(Path.Combine(projectBaseDirectory, dataProvidersSubfolderName), r);
                }
            }
            /// <summary>
            /// The assembly file name from the configuration is checked too, so a name containing
            /// ".." cannot point outside the assembly directory.
            /// </summary>
            public string AssemblyPath
            {
                get
                {
                    string directory = AssemblyDirectory;
                    return EnsureInsideDirectory(directory, Path.Combine(directory, projectConfigDataProviderAssembly.AssemblyName));
                }
            }

            /// <summary>
            /// Both paths are made absolute, and the base gets exactly one trailing separator so
            /// that "DataProviders2\x" does not count as lying inside "DataProviders". The
            /// comparison ignores case. The original path is returned unchanged, not its full form.
            /// </summary>
            private static string EnsureInsideDirectory(string baseDirectory, string path)
            {
                string fullBase = Path.GetFullPath(baseDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(path);
                if (!fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidOperationException("The path " + path + " is not located inside " + baseDirectory);
                }
                return path;
            }
            public string InternalName
            {
                get
                {
                    return projectConfigDataProviderAssembly.InternalName;
                }
            }

            /// <summary>
            /// With allowGenerations the instance takes the next global generation number. Without
            /// it the generation stays 0, the directory has no suffix, and NextGeneration is
            /// refused.
            /// </summary>
            public AssemblyInformation(ProjectConfigDataProviderAssembly projectConfigDataProviderAssembly, string projectBaseDirectory, string dataProvidersSubfolderName, bool allowGenerations)
            {
                this.projectConfigDataProviderAssembly = projectConfigDataProviderAssembly;
                this.projectBaseDirectory = projectBaseDirectory;
                this.dataProvidersSubfolderName = dataProvidersSubfolderName;
                if (allowGenerations)
                {
                    this.currentFolderGeneration = nextfolderGeneration++;
                }
            }

            /// <summary>
            /// CreateDirectory succeeds when the directory already exists, so this can be called
            /// repeatedly.
            /// </summary>
            public void EnsureAssemblyDirectoryExists()
            {
                Directory.CreateDirectory(this.AssemblyDirectory);
            }

            /// <summary>
            /// Never throws; any failure is reported through the false result and LoadMessage, and
            /// the provider index is reset. The file is read into memory first and the assembly is
            /// loaded from those bytes, not from the path.
            /// </summary>
            public bool TryLoad()
            {
                LoadMessage = null;
                try
                {
                    var a = Assembly.Load(File.ReadAllBytes(AssemblyPath));
                    SetAssembly(a);
                }
                catch (Exception ex)
                {
                    AssemblyLoaded = null;
                    providerBaseSubTypesById = null;
                    LoadMessage = ex.Message;
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Only non-abstract ProviderBase subclasses with exactly one ProviderInfoAttribute,
            /// inherited ones included, are indexed. Two types with the same Id make Dictionary.Add
            /// throw. Called from TryLoad, such an exception is caught and becomes the LoadMessage.
            /// </summary>
            public void SetAssembly(Assembly assembly)
            {
                if (assembly == null)
                {
                    throw new ArgumentNullException("assembly");
                }
                AssemblyLoaded = assembly;
                LoadMessage = null;
                providerBaseSubTypesById = new Dictionary<string, Type>();
                foreach (var t in AssemblyLoaded.GetTypes())
                {
                    if (t.IsAbstract || !t.IsSubclassOf(typeof(ProviderBase)))
                    {
                        continue;
                    }
                    var attrs = t.GetCustomAttributes(typeof(ProviderInfoAttribute), true);
                    if (attrs.Length != 1)
                    {
                        continue;
                    }
                    var pb = (ProviderInfoAttribute)attrs[0];
                    providerBaseSubTypesById.Add(GuidToString4Xml(pb.Id), t);
                }
            }

            /// <summary>
            /// Drops the loaded assembly and switches to a fresh, higher generation directory.
            /// Nothing is copied from the previous folder, so files must be placed there before
            /// TryLoad. If creating the directory fails, the old generation number is restored, but
            /// the cleared assembly state is not.
            /// </summary>
            public void NextGeneration()
            {
                if (currentFolderGeneration == 0)
                {
                    throw new InvalidOperationException("This AssemblyInformation instance was initialized without folder generation support.");
                }
                AssemblyLoaded = null;
                providerBaseSubTypesById = null;
                LoadMessage = null;
                int previousGeneration = currentFolderGeneration;
                currentFolderGeneration = nextfolderGeneration++;
                try
                {
                    EnsureAssemblyDirectoryExists();
                }
                catch
                {
                    currentFolderGeneration = previousGeneration;
                    throw;
                }
            }

            /// <summary>
            /// The id must be in the uppercase, brace-enclosed GuidToString4Xml form; an unknown id
            /// throws KeyNotFoundException.
            /// </summary>
            public Type GetProviderBaseSubTypeById(string id)
            {
                return providerBaseSubTypesById[id];
            }
        }

        /// <summary>
        /// Filled during loading with one entry per configured data provider assembly.
        /// </summary>
        protected Dictionary<ProjectConfigDataProviderAssembly, AssemblyInformation> assemblyInfo;


        public ProjectConfig ProjectConfig { get; protected set; }

        public State CurrentState { get; private set; }


        #endregion

        #region File and tempdirectory handling

        /// <summary>
        /// The archive handle stays open from LoadProject until Dispose; FileShare.Read lets other
        /// processes read the file but not write to it.
        /// </summary>
        protected FileStream projectFileStream;

        protected const string CONFIG_FILE_NAME = "ProjectConfig.xml";
        /// <summary>
        /// Name of the marker file written into a new temporary project directory; Dispose deletes
        /// the directory only while this file exists.
        /// </summary>
        const string Q7MAY_DELETE_MAGIC = "SQLDatabaseReporting7_may_delete_this_folder.txt";
        protected const string SUBFOLDERNAME_DATAPROVIDERS = "DataProviders";
        protected const string SUBFOLDERNAME_REPORTS = "Reports";
        /// <summary>
        /// True for unpacked projects, whose folder is the user's own and must never be deleted by
        /// Dispose.
        /// </summary>
        bool loadedFromUnpacked = false;

        private string baseTempDirectory;
        /// <summary>
        /// Set only by LoadUnpackedProject; GetPhysicalReportFilePath uses it when there is no
        /// temporary directory.
        /// </summary>
        private string unpackedProjectDirectory;

        private MessageContainer messages;

        public string TempProjectDirectory { get; private set; }
        /// <summary>
        /// May run only once per instance. It creates a GUID-named folder under the base temp
        /// directory with empty DataProviders and Reports subfolders for extraction.
        /// </summary>
        protected void CreateTempProjectDirectory()
        {
            if (this.TempProjectDirectory != null)
            {
                throw new InvalidOperationException("Invalid call to CreateTempProjectDirectory()");
            }
            TempProjectDirectory = Path.Combine(baseTempDirectory, GuidToString4FileName(Guid.NewGuid()));
            Directory.CreateDirectory(TempProjectDirectory);
            Directory.CreateDirectory(Path.Combine(TempProjectDirectory, SUBFOLDERNAME_DATAPROVIDERS));
            Directory.CreateDirectory(Path.Combine(TempProjectDirectory, SUBFOLDERNAME_REPORTS));
        }

        /// <summary>
        /// The schema comes from an embedded resource named after the class namespace plus
        /// ".ProjectConfig.xsd". An empty or whitespace baseTempDirectory falls back to the system
        /// temp path. Any other value must be rooted and must not start with a double backslash;
        /// failures while creating it are rethrown as ArgumentException.
        /// </summary>
        protected Project(string baseTempDirectory)
        {
            ConfigXmlNamespace = "urn:SQLDatabaseReportingProj_V1";
            var schemaResourceName = typeof(Project).Namespace + ".ProjectConfig.xsd";

            schemaSet = new XmlSchemaSet();
            using (var schemaResource = Assembly.GetExecutingAssembly().GetManifestResourceStream(schemaResourceName))
            {
                schemaSet.Add(ConfigXmlNamespace.NamespaceName, XmlReader.Create(schemaResource));
            }
            serializer = new XmlSerializer(typeof(ProjectConfig));

            if (string.IsNullOrWhiteSpace(baseTempDirectory))
            {
                this.baseTempDirectory = Path.GetTempPath();
            }
            else
            {
                if (!Path.IsPathRooted(baseTempDirectory) || baseTempDirectory.StartsWith(@"\\"))
                {
                    throw new ArgumentException("The baseTempDirectory must be a local, absolute path");
                }
                try
                {
                    // Assigned before CreateDirectory, so the field is already set even when
                    // creation then fails and the constructor throws.
                    this.baseTempDirectory = baseTempDirectory;
                    Directory.CreateDirectory(baseTempDirectory);
                }
                catch (Exception ex)
                {
                    throw new ArgumentException("Exception " + ex.GetType().Name + " while trying to initialize the baseTempDirectory: " + ex.Message);
                }
            }

            assemblyInfo = new Dictionary<ProjectConfigDataProviderAssembly, AssemblyInformation>();

            messages = new MessageContainer();

            langAbbrevDic = new Dictionary<string, string>();
            langAbbrevDic.Add("af", messages.WordLang_af);
            langAbbrevDic.Add("sq", messages.WordLang_sq);
            langAbbrevDic.Add("ar", messages.WordLang_ar);
            langAbbrevDic.Add("eu", messages.WordLang_eu);
            langAbbrevDic.Add("bg", messages.WordLang_bg);
            langAbbrevDic.Add("be", messages.WordLang_be);
            langAbbrevDic.Add("ca", messages.WordLang_ca);
            langAbbrevDic.Add("zh", messages.WordLang_zh);
            langAbbrevDic.Add("hr", messages.WordLang_hr);
            langAbbrevDic.Add("cs", messages.WordLang_cs);
            langAbbrevDic.Add("da", messages.WordLang_da);
            langAbbrevDic.Add("nl", messages.WordLang_nl);
            langAbbrevDic.Add("en", messages.WordLang_en);
            langAbbrevDic.Add("et", messages.WordLang_et);
            langAbbrevDic.Add("fo", messages.WordLang_fo);
            langAbbrevDic.Add("fa", messages.WordLang_fa);
            langAbbrevDic.Add("fi", messages.WordLang_fi);
            langAbbrevDic.Add("fr", messages.WordLang_fr);
            langAbbrevDic.Add("gd", messages.WordLang_gd);
            langAbbrevDic.Add("de", messages.WordLang_de);
            langAbbrevDic.Add("el", messages.WordLang_el);
            langAbbrevDic.Add("he", messages.WordLang_he);
            langAbbrevDic.Add("hi", messages.WordLang_hi);
            langAbbrevDic.Add("hu", messages.WordLang_hu);
            langAbbrevDic.Add("is", messages.WordLang_is);
            langAbbrevDic.Add("id", messages.WordLang_id);
            langAbbrevDic.Add("it", messages.WordLang_it);
            langAbbrevDic.Add("ja", messages.WordLang_ja);
            langAbbrevDic.Add("ko", messages.WordLang_ko);
            langAbbrevDic.Add("lv", messages.WordLang_lv);
            langAbbrevDic.Add("lt", messages.WordLang_lt);
            langAbbrevDic.Add("mk", messages.WordLang_mk);
            langAbbrevDic.Add("ms", messages.WordLang_ms);
            langAbbrevDic.Add("mt", messages.WordLang_mt);
            langAbbrevDic.Add("no", messages.WordLang_no);
            langAbbrevDic.Add("pl", messages.WordLang_pl);
            langAbbrevDic.Add("pt", messages.WordLang_pt);
            langAbbrevDic.Add("rm", messages.WordLang_rm);
            langAbbrevDic.Add("ro", messages.WordLang_ro);
            langAbbrevDic.Add("ru", messages.WordLang_ru);
            langAbbrevDic.Add("sz", messages.WordLang_sz);
            langAbbrevDic.Add("sr", messages.WordLang_sr);
            langAbbrevDic.Add("sk", messages.WordLang_sk);
            langAbbrevDic.Add("sl", messages.WordLang_sl);
            langAbbrevDic.Add("sb", messages.WordLang_sb);
            langAbbrevDic.Add("es", messages.WordLang_es);
            langAbbrevDic.Add("sx", messages.WordLang_sx);
            langAbbrevDic.Add("sv", messages.WordLang_sv);
            langAbbrevDic.Add("th", messages.WordLang_th);
            langAbbrevDic.Add("ts", messages.WordLang_ts);
            langAbbrevDic.Add("tn", messages.WordLang_tn);
            langAbbrevDic.Add("tr", messages.WordLang_tr);
            langAbbrevDic.Add("uk", messages.WordLang_uk);
            langAbbrevDic.Add("ur", messages.WordLang_ur);
            langAbbrevDic.Add("ve", messages.WordLang_ve);
            langAbbrevDic.Add("vi", messages.WordLang_vi);
            langAbbrevDic.Add("xh", messages.WordLang_xh);
            langAbbrevDic.Add("zu", messages.WordLang_zu);
            langAbbrevDic.Add("ji", messages.WordLang_ji); 
            // Builds the reverse map from localized language word to two-letter code. If two codes
            // share the same word text, Add throws and the constructor fails.
            langWordDic = new Dictionary<string, string>(langAbbrevDic.Count);
            foreach (KeyValuePair<string, string> d in langAbbrevDic)
            {
                langWordDic.Add(d.Value, d.Key);
            }
        }

        /// <summary>
        /// Constructs a Project from a file
        /// </summary>
        /// <param name="loadMode">
        /// If loadMode is FromUnpackedProject, then fromFile should point to the ProjectConfig.xml file.
        /// If loadMode is FromArchiveReadOnly, the zip file with the project settings is opened in read-only mode, and
        /// accordingly this instance can ever only be used in read-only mode
        /// </param>
        /// <returns>The initialized Project instance</returns>
        public static Project LoadProject(string fromFile, string baseTempDirectory, LoadMode loadMode)
        {
            // Archive modes open the zip file, and only FromArchiveReadOnly opens it without write
            // access; FromUnpackedProject reads the XML file directly.
            var result = new Project(baseTempDirectory);
            if (loadMode != LoadMode.FromUnpackedProject)
            {
                result.LoadProject(fromFile, loadMode==LoadMode.FromArchiveReadOnly);
            }
            else
            {
                result.LoadUnpackedProject(fromFile);
            }
            return result;
        }

        public enum LoadMode
        {
            FromArchive,
            FromArchiveReadOnly,
            FromUnpackedProject,
        }

        public enum State
        {
            LoadedNoChanges,
            LoadedPendingChanges,
            LoadedWithErrors,
        }

        /// <summary>
        /// Remove attributes in all XElements in XContainer if they are identical to the default value set in the associated xml schema
        /// </summary>
        /// <param name="container">The XContainer to work on</param>
        private void StripAttributesEqualToDefault(XContainer container)
        {
            // Attributes are copied with ToArray because they are removed while being looped over.
            // Removal depends on schema info attached by ValidateDocument, so on an unvalidated
            // document nothing is stripped. Namespace declarations are always kept.
            var elem = container as XElement;
            if (elem != null)
            {
                foreach (var attr in elem.Attributes().ToArray())
                {
                    if (!attr.IsNamespaceDeclaration)
                    {
                        var schemaAttr = attr.GetSchemaInfo();
                        if (schemaAttr != null && schemaAttr.SchemaAttribute != null && attr.Value.Equals(schemaAttr.SchemaAttribute.DefaultValue))
                        {
                            attr.Remove();
                        }
                    }
                }
            }
            foreach (var subElem in container.Elements())
            {
                StripAttributesEqualToDefault(subElem);
            }
        }

        /// <summary>
        /// The stream is read twice, once for schema validation and once for deserialization, so it
        /// must be seekable. It is closed when the readers are disposed. AvoidNullReferences runs
        /// before ValidateSettingsEx, whose queries walk the collections without checking every one
        /// for null.
        /// </summary>
        private ProjectConfig ReadProjectConfig(Stream inputStream)
        {
            using (var sr1 = new StreamReader(inputStream))
            {
                var doc = XDocument.Load(sr1);
                ValidateDocument(doc);
                inputStream.Seek(0, SeekOrigin.Begin);
                using (var sr = new StreamReader(inputStream))
                {
                    var pc = (ProjectConfig)serializer.Deserialize(sr);
                    pc.AvoidNullReferences();
                    ValidateSettingsEx(pc);
                    return pc;
                }
            }
        }

        /// <summary>
        /// Closes the archive stream and tries to delete the temporary directory. The directory is
        /// deleted only for archive projects whose marker file still exists. Any deletion error is
        /// swallowed so that disposing, including from the finalizer, never throws;
        /// TempProjectDirectory is cleared either way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;
            disposed = true;
            if (projectFileStream != null)
            {
                projectFileStream.Dispose();
                projectFileStream = null;
            }
            if (!String.IsNullOrEmpty(TempProjectDirectory))
            {
                try
                {
                    if (!loadedFromUnpacked && File.Exists(Path.Combine(TempProjectDirectory, Q7MAY_DELETE_MAGIC)))
                    {
                        Directory.Delete(TempProjectDirectory, true);
                    }
                }
                catch
                {
                }
                TempProjectDirectory = null;
            }
            this.ProjectConfig = null;
        }

        /// <summary>
        /// Load project from archive file
        /// </summary>
        /// <param name="fromFile"></param>
        /// <param name="readOnly">If true, the zip file with the project settings is opened in read-only mode, and
        /// accordingly this instance can ever only be used in read-only mode</param>
        protected virtual void LoadProject(string fromFile, bool readOnly)
        {
            loadedFromUnpacked = false;
            // The stream is kept open for the project's lifetime. Read-only mode opens it with
            // FileAccess.Read, and FileShare.Read still lets others read it.
            projectFileStream = new FileStream(fromFile, FileMode.Open, readOnly ? FileAccess.Read : FileAccess.ReadWrite, FileShare.Read | FileShare.Inheritable);
            try
            {
                // Wraps the same OS handle with ownsHandle false, so disposing the zip reader's
                // stream does not close projectFileStream. The shared handle has a single file
                // position, hence the explicit seek to the start.
                using (var archiveStream = new FileStream(new SafeFileHandle(projectFileStream.SafeFileHandle.DangerousGetHandle(), false), FileAccess.Read))
                {
                    archiveStream.Seek(0, SeekOrigin.Begin);
                    using (var zf = ZipFile.Read(archiveStream))
                    {
                        var entry = zf[Project.CONFIG_FILE_NAME];
                        if (entry == null)
                        {
                            throw new ApplicationException("Cannot find zip entry " + Project.CONFIG_FILE_NAME);
                        }
                        using (var ms = new MemoryStream())
                        {
                            entry.Extract(ms);
                            ms.Seek(0, SeekOrigin.Begin);
                            // The configuration is validated and deserialized before anything is
                            // written to disk, so an invalid project throws before a temporary
                            // directory exists.
                            this.ProjectConfig = ReadProjectConfig(ms);
                        }

                        CreateTempProjectDirectory();
                        using (var writer = new StreamWriter(Path.Combine(TempProjectDirectory, Q7MAY_DELETE_MAGIC), false))
                        {
                            writer.WriteLine("This folder and its content was created automatically to hold temporary subfolders and files for the SQLDatabaseReporting7 Reporting software");
                            writer.WriteLine("Please note that unless this file is removed/deleted/renamed from this directory, this directory and all its content may get deleted automatically by SQLDatabaseReporting7.");
                        }

                        // Each provider's entries are extracted under DataProviders\InternalName
                        // and then moved to that provider's generation-suffixed directory. A
                        // provider with no entries gets an empty directory.
                        // ExtractExistingFileAction.Throw aborts the load if a target file already
                        // exists. A failed TryLoad only sets LoadMessage and does not stop
                        // loading.
                        foreach (var projectConfigDataProviderAssembly in this.ProjectConfig.DataProviders)
                        {
                            zf.ExtractSelectedEntries("*", Path.Combine(SUBFOLDERNAME_DATAPROVIDERS, projectConfigDataProviderAssembly.InternalName), TempProjectDirectory, ExtractExistingFileAction.Throw);
                            var ai = new AssemblyInformation(projectConfigDataProviderAssembly, TempProjectDirectory, SUBFOLDERNAME_DATAPROVIDERS, true);
                            string srcpath = Path.Combine(TempProjectDirectory, SUBFOLDERNAME_DATAPROVIDERS, projectConfigDataProviderAssembly.InternalName);
                            if (Directory.Exists(srcpath))
                            {
                                Directory.Move(srcpath, ai.AssemblyDirectory);
                            }
                            else
                            {
                                Directory.CreateDirectory(ai.AssemblyDirectory);
                            }
                            this.assemblyInfo.Add(projectConfigDataProviderAssembly, ai);
                            ai.TryLoad();
                        }
                        zf.ExtractSelectedEntries("*", SUBFOLDERNAME_REPORTS, TempProjectDirectory, ExtractExistingFileAction.Throw);
                    }
                }
            }
            catch
            {
                // The archive stream is closed before rethrowing, so a failed load does not keep
                // the file open. A temporary directory already created stays until Dispose.
                projectFileStream.Dispose();
                projectFileStream = null;
                throw;
            }
        }

        /// <summary>
        /// Load project from unpacked folder
        /// </summary>
        /// <param name="fromFile">Full path to ProjectConfig.xml file</param>
        protected virtual void LoadUnpackedProject(string fromFile)
        {
            // Unpacked projects use their folder in place; generations are disabled, so assemblies
            // load from DataProviders\InternalName with no suffix.
            loadedFromUnpacked = true;
            using (var configStream = new FileStream(fromFile, FileMode.Open, FileAccess.ReadWrite, FileShare.Read | FileShare.Inheritable))
            {
                this.ProjectConfig = this.ReadProjectConfig(configStream);
            }
            string baseDir = Path.GetDirectoryName(fromFile);
            unpackedProjectDirectory = baseDir;
            foreach (var projectConfigDataProviderAssembly in this.ProjectConfig.DataProviders)
            {
                var ai = new AssemblyInformation(projectConfigDataProviderAssembly, baseDir, SUBFOLDERNAME_DATAPROVIDERS, false);
                this.assemblyInfo.Add(projectConfigDataProviderAssembly, ai);
                ai.TryLoad();
            }
        }

        /// <summary>
        /// Rejects allowCreate together with readOnly. A missing file returns null unless
        /// allowCreate is set, in which case it is created for read and write. An existing file
        /// opens read-only or read-write, whatever allowCreate says.
        /// </summary>
        public FileStream GetReportFileStream(tFileReference fileReference, bool allowCreate, bool readOnly)
        {
            if (allowCreate && readOnly)
            {
                throw new ArgumentException("allowCreate and readOnly cannot both be true");
            }
            string reportfilepath = GetPhysicalReportFilePath(fileReference);
            bool exists = File.Exists(reportfilepath);
            if (!exists)
            {
                if (allowCreate)
                {
                    return new FileStream(reportfilepath, FileMode.Create, FileAccess.ReadWrite);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return new FileStream(reportfilepath, FileMode.Open, readOnly ? FileAccess.Read : FileAccess.ReadWrite);
            }
        }

        #endregion XML
        /// <summary>
        /// Serializes into memory and parses the XML back. With withValidate, the object rules run
        /// before serializing and the schema check after it. Stripping defaults needs the schema
        /// info from validation, so stripDefaultValuesAfterValidate has an effect only together
        /// with withValidate.
        /// </summary>
        public XDocument ProjectConfigToXDocument(ProjectConfig projectConfig, bool withValidate, bool stripDefaultValuesAfterValidate)
        {
            if (withValidate)
            {
                ValidateSettingsEx(projectConfig);
            }
            using (var ms = new MemoryStream())
            {
                serializer.Serialize(ms, projectConfig);
                ms.Seek(0, SeekOrigin.Begin);
                var doc = XDocument.Load(ms);
                if (withValidate)
                {
                    ValidateDocument(doc);
                    if (stripDefaultValuesAfterValidate)
                    {
                        this.StripAttributesEqualToDefault(doc);
                    }
                }
                return doc;
            }
        }

        /// <summary>
        /// Always validates and strips defaults; a validation failure throws before anything is
        /// written to outputStream.
        /// </summary>
        public void WriteProjectConfig(ProjectConfig projectConfig, Stream outputStream)
        {
            var doc = this.ProjectConfigToXDocument(projectConfig, true, true);
            doc.Save(outputStream);
        }

        /// <summary>
        /// Maps two-letter language codes to localized words from MessageContainer; langWordDic
        /// holds the reverse mapping.
        /// </summary>
        protected Dictionary<string, string> langAbbrevDic;
        protected Dictionary<string, string> langWordDic;

        public Dictionary<string, string> LangAbbrevDic
        {
            get
            {
                return langAbbrevDic;
            }
        }

        public Dictionary<string, string> LangWordDic
        {
            get
            {
                return langWordDic;
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an assembly entry that was not registered while this
        /// project was loading.
        /// </summary>
        public AssemblyInformation GetAssemblyInformation(ProjectConfigDataProviderAssembly projectConfigDataProviderAssembly)
        {
            return this.assemblyInfo[projectConfigDataProviderAssembly];
        }

        /// <summary>
        /// Report Ids are matched across all report groups, case-sensitively. Two reports with the
        /// same Id make SingleOrDefault throw. dataProviderId is set once the report is found, even
        /// if no assembly declares that provider, and the result is then null.
        /// </summary>
        public AssemblyInformation GetAssemblyInformationForReport(string reportId, out string dataProviderId)
        {
            AssemblyInformation assemblyInformation = null;
            dataProviderId = null;
            if (this.ProjectConfig.DataProviders != null && this.ProjectConfig.Reports != null)
            {
                var rep = this.ProjectConfig.Reports.SelectMany(rg => rg.Items, (rg, r) => new { rg, r })
                    .Where(a => a.r.Id.Equals(reportId))
                    .Select(a => a.r).SingleOrDefault();
                if (rep != null)
                {
                    dataProviderId = rep.DataProviderId;
                    var providerAssembly = this.ProjectConfig.DataProviders.Where(a => a.DataProvider.Any(dp => dp.Id.Equals(rep.DataProviderId))).SingleOrDefault();
                    if (providerAssembly != null)
                    {
                        assemblyInformation = GetAssemblyInformation(providerAssembly);
                    }
                }
            }
            return assemblyInformation;
        }

        /// <summary>
        /// Single throws unless exactly one configured provider, across all assemblies, has the
        /// given Id. Connection string values follow the order of the assembly's
        /// ConnectionStringReferences. The provider type must have a public constructor taking the
        /// connection strings, the extra settings dictionary, the culture and the language names,
        /// in that order.
        /// </summary>
        public ProviderBase CreateProviderBaseInstance(AssemblyInformation assemblyInformation, string dataProviderId, CultureInfo formatProvider)
        {
            if (assemblyInformation == null)
            {
                throw new ArgumentNullException("assemblyInformation");
            }
            if (!assemblyInformation.IsLoaded)
            {
                throw new ApplicationException("Cannot create ProviderBase instance when assembly is not loaded");
            }
            var desiredprov = this.ProjectConfig.DataProviders.SelectMany(p => p.DataProvider, (p, dp) => new { p, dp })
                                    .Where(a => a.dp.Id.Equals(dataProviderId))
                                    .Select(a => new { provasm = a.p, prov = a.dp })
                                    .Single();

            ProjectConfigConnectionString pccs_dummy;
            var connectionStringValues = desiredprov.provasm.ConnectionStringReferences.Select(csr => this.ProjectConfig.GetConnectionStringValue(csr.ConnectionStringName, out pccs_dummy)).ToArray();
            // The configured provider Id must be written exactly in the GuidToString4Xml form used
            // as the index key, since the dictionary lookup is case-sensitive.
            Type t = assemblyInformation.GetProviderBaseSubTypeById(desiredprov.prov.Id);
            var pb = (ProviderBase)Activator.CreateInstance(t, connectionStringValues, desiredprov.prov.GetExtraSettingsDictionary(), formatProvider, this.ProjectConfig.GetTwoLetterISOLanguageNames());
            return pb;
        }

        public string GetPhysicalReportFilePath(tFileReference fileReference)
        {
            // Unpacked projects have no temp project directory; their reports lie in the project
            // folder. Guid.Parse throws FormatException for an Id that is not a GUID. The
            // file name is always 32 hex digits without dashes.
            return Path.Combine(this.TempProjectDirectory ?? this.unpackedProjectDirectory, SUBFOLDERNAME_REPORTS, GuidToString4FileName(Guid.Parse(fileReference.Id)));
        }

        /// <summary>
        /// Braced "B" format made uppercase, for example {0A1B2C3D-...}, matching how provider ids
        /// are keyed.
        /// </summary>
        public static string GuidToString4Xml(Guid g)
        {
            return g.ToString("B", CultureInfo.InvariantCulture).ToUpper();
        }

        /// <summary>
        /// Lowercase, without braces or dashes; also used to name temporary project directories.
        /// </summary>
        public static string GuidToString4FileName(Guid g)
        {
            return g.ToString("N", CultureInfo.InvariantCulture);
        }

    }
}
