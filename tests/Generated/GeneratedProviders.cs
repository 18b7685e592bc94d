/*
 * Holds the shared setup for generated provider tests: the connection string, a lazily loaded test
 * project, the XML for each provider, and a reusable second AppDomain. Static fields live per
 * AppDomain, so the project is loaded separately in each domain that touches Project, and Baked is
 * filled only there. Create goes through the Project getter first, because the getter loads the
 * project and patches its connection string before any provider exists. Execute and
 * GeneratedDatabase run plain SQL against the same database for setup and for changes made inside
 * a scenario.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Npgsql;

namespace SOLRALOR.Q7.Tests.Generated
{
    /// <summary>
    /// Plays the code generator and the host for GeneratedTestProvider: opens the test project,
    /// bakes each DataProvider element (defaults written out, no namespace) and creates providers
    /// through Project. Generated providers refuse every real host, so tests call this inside the
    /// second AppDomain of InSecondDomain, where Mono has no entry assembly.
    /// </summary>
    internal static class GeneratedProviders
    {
        /// <summary>
        /// The SOLRALOR_TEST_PG environment variable overrides the local default.
        /// </summary>
        public static readonly string ConnectionString = Environment.GetEnvironmentVariable("SOLRALOR_TEST_PG")
            ?? "Host=localhost;Username=solralor;Password=solralor;Database=solralor_test";

        /// <summary>
        /// Maps a provider Id to the baked XML of its DataProvider element, filled while the
        /// project loads.
        /// </summary>
        public static readonly Dictionary<string, string> Baked = new Dictionary<string, string>();

        private static Project project;
        private static AppDomain secondDomain;

        public static Project Project
        {
            get
            {
                // Runs on first use only. The first connection string entry is replaced with the
                // test one, and every provider is baked. Then the provider assembly is bound to
                // the test assembly containing GeneratedTestProvider.
                if (project == null)
                {
                    string folder = Path.Combine(TestPaths.Root, "tests", "Data", "GeneratedProject");
                    project = Project.LoadProject(Path.Combine(folder, "ProjectConfig.xml"), folder, Project.LoadMode.FromUnpackedProject);
                    project.ProjectConfig.ConnectionStrings[0].Value[0].Value = ConnectionString;
                    foreach (var provider in project.ProjectConfig.DataProviders[0].DataProvider)
                    {
                        Baked[provider.Id] = Bake(provider.Id);
                    }
                    project.GetAssemblyInformation(project.ProjectConfig.DataProviders[0]).SetAssembly(typeof(GeneratedTestProvider).Assembly);
                }
                return project;
            }
        }

        /// <summary>
        /// Reads the static project field, so it works only after the getter has assigned it;
        /// Single throws if the Id is missing or appears twice.
        /// </summary>
        private static string Bake(string providerId)
        {
            XDocument doc = project.ProjectConfigToXDocument(project.ProjectConfig, true, false);
            XElement provider = doc.Descendants().Single(e => e.Name.LocalName == "DataProvider" && (string)e.Attribute("Id") == providerId);
            foreach (XElement e in provider.DescendantsAndSelf())
            {
                // Renaming to the local name moves each element out of its namespace. The
                // namespace declarations are removed too, since a leftover default declaration
                // would clash with the namespace-less names when the element is written out.
                e.Name = e.Name.LocalName;
                e.Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            }
            return provider.ToString();
        }

        public static T Create<T>(string providerId, tLanguage language = tLanguage.en, bool testInstance = false, string cultureName = "") where T : GeneratedTestProvider
        {
            // The language flag is set on the shared config before creation, so it applies to this
            // provider.
            Project.ProjectConfig.SetCurrentLanguageFlag(language);
            var config = project.ProjectConfig.DataProviders[0].DataProvider.Single(p => p.Id == providerId);
            // ExtraSettings is replaced on every call, so a test-instance flag from an earlier
            // Create does not carry over to the next provider built from the same config.
            config.ExtraSettings = testInstance ? new[] { new ProjectConfigDataProviderAssemblyDataProviderExtraSetting { Key = "__IsTestInstance", Value = "Yes" } } : new ProjectConfigDataProviderAssemblyDataProviderExtraSetting[0];
            var ai = project.GetAssemblyInformation(project.ProjectConfig.DataProviders[0]);
            // An empty culture name yields the invariant culture.
            return (T)project.CreateProviderBaseInstance(ai, providerId, CultureInfo.GetCultureInfo(cultureName));
        }

        public static void InSecondDomain(CrossAppDomainDelegate scenario)
        {
            // Created once and reused, so the project and Baked stay loaded in that domain between
            // scenarios.
            if (secondDomain == null)
            {
                secondDomain = AppDomain.CreateDomain("GeneratedProviders", null, new AppDomainSetup { ApplicationBase = TestPaths.TestFolder });
            }
            // Runner is serializable, so it is copied into the second domain and Run executes
            // there.
            secondDomain.DoCallBack(new Runner { Scenario = scenario }.Run);
        }

        /// <summary>
        /// Rethrows a failure as a plain exception, since not every exception type crosses the
        /// AppDomain boundary.
        /// </summary>
        [Serializable]
        private class Runner
        {
            public CrossAppDomainDelegate Scenario;

            public void Run()
            {
                try
                {
                    Scenario();
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.ToString());
                }
            }
        }

        public static void Execute(params string[] sql)
        {
            // Each call opens its own connection and runs the statements in order, one command
            // each, without a transaction.
            using (var connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                foreach (string text in sql)
                {
                    using (var command = new NpgsqlCommand(text, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Creates the test schema and rows once for the generated provider tests.
    /// </summary>
    public class GeneratedDatabase
    {
        public GeneratedDatabase()
        {
            // Dropping the schema with CASCADE first removes tables left from an earlier run, so
            // each fixture starts from the same rows.
            GeneratedProviders.Execute(
                "DROP SCHEMA IF EXISTS q7test CASCADE",
                "CREATE SCHEMA q7test",
                "CREATE TABLE q7test.region (id int PRIMARY KEY, name text NOT NULL)",
                "CREATE TABLE q7test.customer (id int PRIMARY KEY, region_id int NOT NULL, name text NOT NULL, status int NOT NULL, rating numeric(5,2), since date NOT NULL)",
                "CREATE TABLE q7test.tag (id int PRIMARY KEY, customer_id int NOT NULL, label text NOT NULL)",
                "CREATE TABLE q7test.orders (id int PRIMARY KEY, customer_id int NOT NULL, amount numeric(10,2) NOT NULL, ordered date NOT NULL, note text)",
                "INSERT INTO q7test.region VALUES (1, 'North'), (2, 'South'), (3, 'Closed')",
                "INSERT INTO q7test.customer VALUES (1, 2, 'Alpha', 1, 4.5, '2020-01-01'), (2, 2, 'Beta', 2, NULL, '2021-06-15'), (3, 1, 'Gamma', 1, 3, '2019-03-03')",
                "INSERT INTO q7test.tag VALUES (1, 1, 'vip'), (2, 1, 'export')",
                "INSERT INTO q7test.orders VALUES (1, 1, 100, '2025-01-10', 'first'), (2, 1, 250.5, '2025-02-01', NULL), (3, 2, 40, '2025-03-01', NULL), (4, 3, 70, '2025-01-05', NULL)");
        }
    }
}
