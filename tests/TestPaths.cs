using System;
using System.IO;
using Xunit;

// Tests share the sample project's files, WinForms and the console; they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SOLRALOR.Q7.Tests
{
    /// <summary>
    /// Locations of the repository's examples, found from the test assembly's folder.
    /// </summary>
    internal static class TestPaths
    {
        /// <summary>
        /// The test assembly's folder; the runner runs without an AppDomain of its own, so the
        /// current domain's base is the runner's folder.
        /// </summary>
        public static readonly string TestFolder = Path.GetDirectoryName(typeof(TestPaths).Assembly.Location);

        public static readonly string Root = FindRoot();

        public static string Examples { get { return Path.Combine(Root, "examples"); } }

        public static string SampleProjectFolder { get { return Path.Combine(Examples, "SampleProject"); } }

        public const string SampleProviderId = "{32458683-F1B5-4B32-9EFE-C63DCB2F0F05}";
        public const string SampleReportId = "{50B8769F-0817-4C6C-B85B-F673ECF6C6B9}";

        /// <summary>
        /// A private copy of the sample archive, so tests never share a file handle.
        /// </summary>
        public static string CopyOfSampleArchive()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            File.Copy(Path.Combine(Examples, "SampleProject.zip"), path);
            return path;
        }

        public static string NewTempFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        private static string FindRoot()
        {
            string dir = TestFolder;
            while (!File.Exists(Path.Combine(dir, "SOLRALOR.Q7.sln")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }
    }
}
