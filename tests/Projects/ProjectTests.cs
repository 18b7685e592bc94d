/*
 * Tests Project loading: an archive or an unpacked folder is opened, the sample data provider
 * assembly is loaded and run, and invalid configurations are refused. Helpers wrap small
 * DataProviders fragments in a minimal ProjectConfig, write it to a new temp folder and load it
 * unpacked, so each configuration test reads its own file. AssertProviderLoadsData holds the
 * checks shared by the load modes.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using SOLRALOR.Q7.Base;
using Xunit;

namespace SOLRALOR.Q7.Tests.Projects
{
    public class ProjectTests
    {
        /// <summary>
        /// Checks the first data provider of the loaded sample end to end: assembly information,
        /// report data and the report layout file.
        /// </summary>
        private static void AssertProviderLoadsData(Project project)
        {
            Project.AssemblyInformation ai = project.GetAssemblyInformation(project.ProjectConfig.DataProviders[0]);
            Assert.True(ai.IsLoaded, ai.LoadMessage);
            using (ProviderBase provider = project.CreateProviderBaseInstance(ai, TestPaths.SampleProviderId, CultureInfo.InvariantCulture))
            {
                // The language names and connection string come from the project configuration,
                // with en ahead of de.
                Assert.Equal(new[] { "en", "de" }, provider.TwoLetterISOLanguageNames);
                Assert.Equal("Data Source=embedded;Initial Catalog=Sales", provider.ConnectionStrings[0]);
                // Parameters are provided before report data is requested. The four expected
                // customers are counted by reflection, because the data type belongs to the loaded
                // assembly.
                provider.ProvideParameters();
                object data = provider.ProvideReportData(null);
                Assert.Equal(4, ((IList)data.GetType().GetProperty("Customers").GetValue(data)).Count);
            }

            string dataProviderId;
            // The report lookup must return the very same AssemblyInformation object, not an equal
            // copy, and give the provider id through the out parameter.
            Assert.Same(ai, project.GetAssemblyInformationForReport(TestPaths.SampleReportId, out dataProviderId));
            Assert.Equal(TestPaths.SampleProviderId, dataProviderId);
            var report = (tReportRepx)project.ProjectConfig.Reports[0].Items[0];
            using (FileStream layout = project.GetReportFileStream(report.Layout, false, true))
            {
                Assert.Contains("XtraReport", new StreamReader(layout).ReadToEnd());
            }
            Assert.Null(project.GetAssemblyInformationForReport("{00000000-0000-0000-0000-000000000000}", out dataProviderId));
        }

        /// <summary>
        /// Runs once for each archive mode, each time on a fresh copy of the sample archive.
        /// </summary>
        [Theory]
        [InlineData(Project.LoadMode.FromArchiveReadOnly)]
        [InlineData(Project.LoadMode.FromArchive)]
        public void OpensArchiveAndCleansUp(Project.LoadMode mode)
        {
            string tempDir;
            using (Project project = Project.LoadProject(TestPaths.CopyOfSampleArchive(), null, mode))
            {
                tempDir = project.TempProjectDirectory;
                Assert.True(Directory.Exists(tempDir));
                AssertProviderLoadsData(project);
            }
            // Disposing the project must delete the temp directory it unpacked into.
            Assert.False(Directory.Exists(tempDir));
        }

        [Fact]
        public void OpensUnpackedFolder()
        {
            string folder = TestPaths.SampleProjectFolder;
            using (Project project = Project.LoadProject(Path.Combine(folder, "ProjectConfig.xml"), null, Project.LoadMode.FromUnpackedProject))
            {
                // An unpacked project is used in place, so no temp directory is made.
                Assert.Null(project.TempProjectDirectory);
                AssertProviderLoadsData(project);
            }
        }

        /// <summary>
        /// A minimal project with one language; test fragments are placed between Head and Tail,
        /// inside DataProviders.
        /// </summary>
        private const string Head = "<ProjectConfig xmlns='urn:SQLDatabaseReportingProj_V1' Version='1'><Languages><Language Id='en' /></Languages><DataProviders>";
        private const string Tail = "</DataProviders></ProjectConfig>";

        private static Project LoadUnpacked(string config)
        {
            return LoadUnpackedXml(Head + config + Tail);
        }

        private static Project LoadUnpackedXml(string xml)
        {
            string folder = TestPaths.NewTempFolder();
            string path = Path.Combine(folder, "ProjectConfig.xml");
            File.WriteAllText(path, xml);
            return Project.LoadProject(path, folder, Project.LoadMode.FromUnpackedProject);
        }

        /// <summary>
        /// Wraps provider content in an assembly of the given type with a fixed internal name and
        /// file name; the provider id is written in upper case.
        /// </summary>
        private static string Assembly(string type, string provider)
        {
            return "<DataProviderAssembly InternalName='A' AssemblyName='A.dll' AssemblyType='" + type + "'><DataProvider Id='{32458683-F1B5-4B32-9EFE-C63DCB2F0F05}'>" + provider + "</DataProvider></DataProviderAssembly>";
        }

        /// <summary>
        /// The first case differs from the Assembly helper's output only in its lower-case provider
        /// id, and schema validation is expected to fail. The second case lacks AssemblyName.
        /// </summary>
        [Theory]
        [InlineData("<DataProviderAssembly InternalName='A' AssemblyName='A.dll' AssemblyType='Custom'><DataProvider Id='{32458683-f1b5-4b32-9efe-c63dcb2f0f05}' /></DataProviderAssembly>", "Error on schema validation")]
        [InlineData("<DataProviderAssembly InternalName='A' AssemblyType='Custom' />", "Error on schema validation")]
        [InlineData("Custom|<Parameters><ParameterInt32 Name='P'><Proposals AllowEnterOtherValue='true' AllowMultiSelect='true' /></ParameterInt32></Parameters>", "Not both AllowEnterOtherValue and AllowMultiSelect")]
        [InlineData("DataWarehouse|<Parameters><ParameterString Name='P' MaxInputLen='2' Default='abc' /></Parameters>", "Default for string parameter is too long")]
        [InlineData("DataWarehouse|<DataClasses><Class Name='C'><Properties><DataProperty Name='Id' ColumnNumber='0' Nullable='true' PrimaryKey='true' /></Properties></Class></DataClasses>", "Not both Nullable and PrimaryKey")]
        [InlineData("DataWarehouse|<Parameters><ParameterInt32 Name='Year' /><ParameterInt64 Name='year' /></Parameters>", "must be (case-insensitively) unique")]
        public void RefusesInvalidConfig(string config, string message)
        {
            // Cases written as "Type|content" go through the Assembly helper, so
            // "Custom|<Parameters>…" becomes a Custom assembly holding those parameters. The other
            // cases are complete fragments.
            if (config.Contains("|"))
            {
                config = Assembly(config.Split('|')[0], config.Split('|')[1]);
            }
            // Loading must throw ApplicationException with the expected text in its message.
            Assert.Contains(message, Assert.Throws<ApplicationException>(() => LoadUnpacked(config)).Message);
        }

        [Fact]
        public void CustomRulesDoNotApplyToOtherAssemblyTypes()
        {
            // The same too-long default and case-only duplicate names that are refused for
            // DataWarehouse let a Custom project load without throwing; the assembly is then only
            // reported as not loaded.
            using (Project project = LoadUnpacked(Assembly("Custom", "<Parameters><ParameterString Name='P' MaxInputLen='2' Default='abc' /><ParameterString Name='p' /></Parameters>")))
            {
                Assert.False(project.GetAssemblyInformation(project.ProjectConfig.DataProviders[0]).IsLoaded);
            }
        }

        [Fact]
        public void RefusesInternalNameOutsideDataProviders()
        {
            // An InternalName that climbs out of the provider folder doesn't stop the project from
            // loading. The refusal shows up only in the assembly's load message.
            using (Project project = LoadUnpacked("<DataProviderAssembly InternalName='../../x' AssemblyName='A.dll' AssemblyType='Custom' />"))
            {
                Project.AssemblyInformation ai = project.GetAssemblyInformation(project.ProjectConfig.DataProviders[0]);
                Assert.False(ai.IsLoaded);
                Assert.Contains("is not located inside", ai.LoadMessage);
            }
        }

        [Fact]
        public void WrittenConfigLoadsAgainWithoutDefaults()
        {
            // MaxInputLen 100 and prefix '@' are expected to be left out when writing, while the
            // isolation level is written out.
            using (Project project = LoadUnpacked(Assembly("DataWarehouse", "<Parameters ParameterDbPrefix='@'><ParameterString Name='P' MaxInputLen='100' /></Parameters><TransactionSettings IsolationLevel='ReadCommitted' />")))
            {
                var output = new MemoryStream();
                project.WriteProjectConfig(project.ProjectConfig, output);
                string xml = System.Text.Encoding.UTF8.GetString(output.ToArray());
                Assert.DoesNotContain("MaxInputLen", xml);
                Assert.DoesNotContain("ParameterDbPrefix", xml);
                Assert.Contains("IsolationLevel=\"ReadCommitted\"", xml);

                // Reloading the written XML must restore the omitted MaxInputLen of 100 and keep
                // the isolation level.
                using (Project again = LoadUnpackedXml(xml))
                {
                    var provider = again.ProjectConfig.DataProviders[0].DataProvider[0];
                    Assert.Equal(100, ((tParameterString)provider.Parameters.Items[0]).MaxInputLen);
                    Assert.Equal(tIsolationLevel.ReadCommitted, provider.TransactionSettings.IsolationLevel);
                }
            }
        }
    }
}
