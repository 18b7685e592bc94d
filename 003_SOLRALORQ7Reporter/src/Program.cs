/*
 * Runs a command-line reporting job and maps its outcome to exit code 0 or 1. The job description
 * comes either from a file path or from standard input, read until a given end line. A
 * prerequisite check on PrintableElements runs first, then ReportControl executes the job, writing
 * to the console's output and error streams.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace SOLRALOR.Q7.Reporter
{
    class Program
    {
        static int Main(string[] args)
        {
            ReportingBase.PrintableElements teProd;
            string sErrorMsg, sResultCode;
            bool fInternal;
            Stream oInput;

            if (args.Length != 1 || args[0].Equals("-?") || args[0].Equals("/?") || args[0].Equals("-Help", StringComparison.InvariantCultureIgnoreCase) || args[0].Equals("/Help", StringComparison.InvariantCultureIgnoreCase))
            {
                Version verVersion = Assembly.GetEntryAssembly().GetName().Version;
                Console.WriteLine(string.Format("Quaestor Reporter V{0}.{1}.{2}.{3}", verVersion.Major, verVersion.Minor, verVersion.Build, verVersion.Revision));
                Console.WriteLine("Command Line Reporting and Data Export Tool");
                Console.WriteLine();
                Console.WriteLine("Syntax:");
                Console.WriteLine("Reporter.exe <ReporterJob-xml-path> | /ReadInputUntil=<end-sequence>");
                Console.WriteLine();
                Console.WriteLine("Return Code:");
                Console.WriteLine("0 = Success");
                Console.WriteLine("1 = Any kind of error");

                // An explicit help switch (exactly one argument) returns 0, while a wrong argument
                // count returns 1.
                return args.Length == 1 ? 0 : 1;
            }

            try
            {
                teProd = new ReportingBase.PrintableElements();
                // Only a negative count counts as failure; the error message, result code and
                // internal flag returned here are not used.
                if (teProd.GetElementCount(ReportingBase.PrintableElements.ReportElementType.STU_REPORT, false, out sErrorMsg, out sResultCode, out fInternal) < 0)
                {
                    Console.WriteLine(teProd.GetLanguage("82C64F919D2068572E495978BF82F76437A157B9F9D3D0EE8EBB78DD521CD7E45FC9421B8FFB8501DC8256A9344605109787A845BF8E7E242A661D8B6F484240"));
                    return 1;
                }

                if (args[0].StartsWith("/ReadInputUntil=", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Strips the 16-character "/ReadInputUntil=" prefix, so "/ReadInputUntil=END"
                    // gives the end sequence "END".
                    string sEndSequence = args[0].Remove(0, 16); 
                    StringBuilder oInputBuffer = new StringBuilder();
                    while (true)
                    {
                        string sLine = Console.ReadLine();
                        // The match is exact and case-sensitive, and the end line itself is not
                        // added to the buffer.
                        if (sLine.Equals(sEndSequence)) break;
                        oInputBuffer.AppendLine(sLine);
                    }
                    // Lines are joined with Environment.NewLine and encoded with the system
                    // default encoding.
                    oInput = new MemoryStream(Encoding.Default.GetBytes(oInputBuffer.ToString()));
                }
                else
                    oInput = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.Read);

                ReportControl oReportControl = new ReportControl(oInput);
                if (oReportControl.Execute(Console.Out, Console.Error))
                    return 0;

                return 1;
            }
            catch (Exception exError)
            {
                // Any exception is reduced to its message on standard error, with exit code 1.
                Console.Error.WriteLine(exError.Message);
                return 1;
            }
        }
    }
}
