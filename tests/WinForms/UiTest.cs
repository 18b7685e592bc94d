using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SOLRALOR.Q7.Base;
using SOLRALOR.Q7.ReportWinformsBase;

namespace SOLRALOR.Q7.Tests.WinForms
{
    /// <summary>
    /// Helpers to drive WinForms controls as a user would, in the tests' own thread.
    /// </summary>
    internal static class UiTest
    {
        /// <summary>
        /// Once a form of type T is shown (e.g. by a modal call that blocks the test), runs action
        /// on it from the dialog's message loop.
        /// </summary>
        public static void WhenShown<T>(Action<T> action, Func<T, bool> match = null) where T : Form
        {
            var timer = new Timer() { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
                if (form != null)
                {
                    timer.Dispose();
                    action(form);
                }
            };
            timer.Start();
        }

        public static IEnumerable<Control> Descendants(this Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control descendant in child.Descendants())
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// Sends the context menu message a right click sends, which shows the control's menu.
        /// </summary>
        public static void RightClick(Control control)
        {
            var message = Message.Create(control.Handle, 0x007B, control.Handle, new IntPtr(-1));
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { message });
        }

        /// <summary>
        /// Calls a control's protected On... method, as WinForms does on focus loss or a click.
        /// </summary>
        public static void Raise(Control control, string onMethod, EventArgs e)
        {
            typeof(Control).GetMethod(onMethod, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }
    }

    /// <summary>
    /// A host's main form: the first open form, recording what the library asks of it.
    /// </summary>
    internal class HostForm : Form, IMainFormFunctions
    {
        public readonly List<object> Calls = new List<object>();

        public HostForm()
        {
            Size = new System.Drawing.Size(800, 600);
            Show();
        }

        public event UserControlClosingEventHandler UserControlClosing;
        public void BeginShowContextInfo(Control contextControl, string contextInfo) { Calls.Add(contextInfo); }
        public void EndShowContextInfo(Control contextControl) { }
        public void ShowException(Exception exception) { Calls.Add(exception); }
        public void CloseUserControl(ucBase userControl) { Calls.Add(userControl); UserControlClosing?.Invoke(this, null); }
        public void ConfirmActionCallback(string message, out bool accept) { accept = true; }
        public void UpdateMenu() { }
        public void ProviderBaseCreated(ProviderBase providerBase) { }
        public void ShowUserControlFullSized(ucBase userControl, string caption) { }
        public void CloseFullSizedUserControl() { }
        public void CloseCurrentLoggingWindow() { }
        public void CurrentLanguageWasChanged() { }
    }
}
