/*
 * Tests the lookups ProjectConfig makes from its current profile and language flags: which
 * connection string value is returned, and which report configuration entry wins for a key and
 * usage hint. Each test starts from a new config built by CreateConfig, so flags set in one test
 * don't carry into another.
 */
using System.Collections.Generic;
using System.Xml;
using SOLRALOR.Q7;
using Xunit;

namespace SOLRALOR.Q7.Tests.Projects
{
    public class ProjectConfigTests
    {
        /// <summary>
        /// The fixture has languages en then de and profiles Live then Test. Its connection string
        /// Db has a neutral Live value, a German Live value, and a Test entry that sets only
        /// ValueEx.
        /// </summary>
        private static ProjectConfig CreateConfig()
        {
            var config = new ProjectConfig
            {
                Languages = new[] { new ProjectConfigLanguage { Id = tLanguage.en }, new ProjectConfigLanguage { Id = tLanguage.de } },
                ConnectionProfiles = new[] { new ProjectConfigConnectionProfile { Name = "Live" }, new ProjectConfigConnectionProfile { Name = "Test" } },
                ConnectionStrings = new[]
                {
                    new ProjectConfigConnectionString
                    {
                        Name = "Db",
                        Value = new[]
                        {
                            new ProjectConfigConnectionStringValue { Profile = "Live", Value = "live" },
                            new ProjectConfigConnectionStringValue { Profile = "Live", Value = "live-de", LanguageSpecific = tLanguage.de, LanguageSpecificSpecified = true },
                            new ProjectConfigConnectionStringValue { Profile = "Test", ValueEx = "secret" },
                        },
                    },
                },
            };
            config.AvoidNullReferences();
            return config;
        }

        [Fact]
        public void PicksConnectionStringByProfileAndLanguage()
        {
            ProjectConfig config = CreateConfig();
            ProjectConfigConnectionString cs;
            // With no flag set, the first profile's language-neutral value is expected.
            Assert.Equal("live", config.GetConnectionStringValue("Db", out cs));
            Assert.Equal("Db", cs.Name);

            Assert.True(config.SetCurrentLanguageFlag(tLanguage.de));
            // Setting de moves it ahead of en in the language names.
            Assert.Equal(new[] { "de", "en" }, config.GetTwoLetterISOLanguageNames());
            Assert.Equal("live-de", config.GetConnectionStringValue("Db", out cs));

            Assert.True(config.SetCurrentConnectionProfileFlag("Test"));
            // The raw Value of the ValueEx entry is expected to differ from the text, while the
            // lookup still returns that text.
            Assert.NotEqual("secret", config.ConnectionStrings[0].Value[2].Value);
            Assert.Equal("secret", config.GetConnectionStringValue("Db", out cs));

            // Unknown names return false and, as checked just below, leave Test as the current
            // profile.
            Assert.False(config.SetCurrentConnectionProfileFlag("Unknown"));
            Assert.False(config.SetCurrentLanguageFlag(tLanguage.fr));
            Assert.True(config.ConnectionProfiles[1].IsCurrent);
            // An unknown connection string name throws ArgumentException rather than returning
            // null.
            Assert.Throws<System.ArgumentException>(() => config.GetConnectionStringValue("Unknown", out cs));
        }

        [Fact]
        public void PrefersCurrentLanguageOverNeutralConfiguration()
        {
            ProjectConfig config = CreateConfig();
            var doc = new XmlDocument();
            var report = new tReportGrid
            {
                Configuration = new[]
                {
                    new tReportBaseConfiguration { Key = "K", UsageHint = "ReportTitle", Title = "Neutral", Any = doc.CreateElement("Neutral") },
                    new tReportBaseConfiguration { Key = "K", UsageHint = "ReportTitle", Title = "German", Language = tLanguage.de, LanguageSpecified = true, Any = doc.CreateElement("German") },
                    new tReportBaseConfiguration { Key = "L", UsageHint = "Other", Title = "Other" },
                },
            };
            tLanguage? language;
            string title, extraInfo;

            // Without a current language the neutral entry wins for K; L is left out because its
            // usage hint differs.
            Assert.Equal(new Dictionary<string, string> { { "K", "Neutral" } }, config.GetReportBaseConfigTitlesByKeys(report, "ReportTitle"));
            // The returned element is the entry's Any element, and the language out value is null
            // for a neutral entry.
            Assert.Equal("Neutral", config.GetConfigurationElementByKey(report, "K", "ReportTitle", out language, out title, out extraInfo).Name);
            Assert.Null(language);

            config.SetCurrentLanguageFlag(tLanguage.de);
            Assert.Equal(new Dictionary<string, string> { { "K", "German" } }, config.GetReportBaseConfigTitlesByKeys(report, "ReportTitle"));
            Assert.Equal("German", config.GetConfigurationElementByKey(report, "K", "ReportTitle", out language, out title, out extraInfo).Name);
            Assert.Equal(tLanguage.de, language);
            // The stream form carries the serialized XML of the same German element.
            Assert.Contains("<German", new System.IO.StreamReader(config.GetConfigurationElementByKeyAsMemoryStream(report, "K", "ReportTitle", out language, out title, out extraInfo)).ReadToEnd());
            // A key that has entries, but none with this usage hint, yields null.
            Assert.Null(config.GetConfigurationElementByKey(report, "K", "Other", out language, out title, out extraInfo));
        }
    }
}
