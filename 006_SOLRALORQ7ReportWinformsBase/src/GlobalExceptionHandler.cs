/*
 * Reports unhandled UI-thread exceptions by unwrapping a TargetInvocationException and passing the
 * result to the first open form if it implements IMainFormFunctions, otherwise to a message box
 * built by FormatExceptionText.
 */
using System;
using System.Windows.Forms;

namespace SOLRALOR.Q7.ReportWinformsBase
{
    public static class GlobalExceptionHandler
    {
        public static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            var ex = e.Exception;
			// Only one wrapper level is removed, exposing the exception thrown by the member
			// invoked through reflection.
			if (ex is System.Reflection.TargetInvocationException && ex.InnerException != null)
			{
				ex = ex.InnerException;
			}

			if (Application.OpenForms.Count > 0 && Application.OpenForms[0] is IMainFormFunctions)
			{
				((IMainFormFunctions)Application.OpenForms[0]).ShowException(ex);
			}
			else
			{
                MessageBox.Show(FormatExceptionText(ex), "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }

        public static string FormatExceptionText(Exception exeption)
        {
            string result = null;
            while (exeption != null)
            {
                // Result is null only before the first pass, so the outermost exception gets the
                // "Exception" label and each inner one "InnerException"; a null argument returns
                // null.
                result += string.Format("{0}: {1}\r\nMessage: {2}\r\nSource: {3}\r\nStackTrace:\r\n{4}\r\n",
                    result == null ? "Exception" : "\r\nInnerException",
                    exeption.GetType().Name,
                    exeption.Message,
                    exeption.Source,
                    exeption.StackTrace);
                exeption = exeption.InnerException;
            }
            return result;
        }
    }
}
