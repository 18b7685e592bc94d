/*
 * Starts a desktop viewer for one project file. Main checks for a single argument, hooks the
 * global exception handler and runs the form. The constructor loads the project, creates the
 * provider of the first report found and builds the parameter panel. The Load data button
 * validates the parameters, loads through a progress dialog, and replaces two tab pages with grid
 * and pivot views that share one layout store. The form also acts as the IMainFormFunctions host:
 * it shows context info in a status label and leaves most other callbacks empty.
 * InMemoryLayoutRepository keeps layouts in a list for as long as the process runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SOLRALOR.Q7.Base;
using SOLRALOR.Q7.ReportWinformsBase;

namespace SOLRALOR.Q7.Samples
{
    /// <summary>
    /// Hosts the report controls: opens a project, shows the parameters of its first report's
    /// provider, loads the data with progress and shows it as grids and pivot grids.
    /// Start: ReportViewer.exe &lt;project archive or ProjectConfig.xml&gt;
    /// </summary>
    public class ReportViewer : Form, IMainFormFunctions
    {
        /// <summary>
        /// The form owns both objects and disposes them together in the FormClosed handler, the
        /// provider before the project.
        /// </summary>
        private readonly Project project;
        private readonly ProviderBase provider;
        private readonly Label message = new Label() { Dock = DockStyle.Bottom, Height = 40, ForeColor = System.Drawing.Color.DarkRed };
        private readonly Label contextInfo = new Label() { Dock = DockStyle.Bottom, Height = 20 };
        private readonly TabControl views = new TabControl() { Dock = DockStyle.Fill };
        /// <summary>
        /// One store lives as long as the form. It is handed to every grid and pivot view, and
        /// LoadData creates new views but never a new store, so layouts saved during a session
        /// survive later loads.
        /// </summary>
        private readonly InMemoryLayoutRepository layouts = new InMemoryLayoutRepository();

        /// <summary>
        /// Windows Forms controls and common dialogs need the UI thread to run in a single-threaded
        /// apartment.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // Anything other than exactly one argument prints the syntax and returns exit code 1
            // without opening a window.
            if (args.Length != 1)
            {
                Console.WriteLine("Syntax: ReportViewer.exe <project archive or ProjectConfig.xml>");
                return 1;
            }
            // The handler is attached before Application.Run, so unhandled exceptions on the UI
            // thread reach it instead of ending the process with the default dialog.
            Application.ThreadException += GlobalExceptionHandler.OnThreadException;
            // GetFullPath resolves a relative argument against the current directory, so
            // Path.GetDirectoryName in the constructor gets a real folder even for a bare
            // "ProjectConfig.xml".
            Application.Run(new ReportViewer(Path.GetFullPath(args[0])));
            return 0;
        }

        public ReportViewer(string projectFile)
        {
            // The name test uses ordinal, case-sensitive string equality. For example,
            // Reports\ProjectConfig.xml is loaded as an unpacked project from the Reports folder.
            // Any other file name is opened as a read-only archive, with no folder passed.
            project = Path.GetFileName(projectFile) == "ProjectConfig.xml"
                ? Project.LoadProject(projectFile, Path.GetDirectoryName(projectFile), Project.LoadMode.FromUnpackedProject)
                : Project.LoadProject(projectFile, null, Project.LoadMode.FromArchiveReadOnly);
            // The reports are flattened across all groups and the first item is taken, so the
            // first group that has items decides. A project with no reports makes First throw, and
            // the form is never built.
            tReport report = project.ProjectConfig.Reports.SelectMany(g => g.Items).First();
            string dataProviderId;
            // GetAssemblyInformationForReport fills dataProviderId through its out parameter, and
            // that id then picks the provider. The provider formats values with the current
            // culture.
            provider = project.CreateProviderBaseInstance(project.GetAssemblyInformationForReport(report.Id, out dataProviderId), dataProviderId, CultureInfo.CurrentCulture);

            // FirstOrDefault gives null when no "ReportTitle" entry exists, and concatenating null
            // adds nothing, so the caption is then just "Report Viewer - ".
            Text = "Report Viewer - " + project.ProjectConfig.GetReportBaseConfigTitlesByKeys(report, "ReportTitle").Values.FirstOrDefault();
            Size = new System.Drawing.Size(1000, 650);
            // Messages from the parameter controls are written to the same red label that shows
            // validation errors in LoadData.
            var parameters = new ucReportParameters(provider, text => message.Text = text) { Dock = DockStyle.Fill };
            parameters.InitParameterControls();
            var load = new Button() { Text = "Load data", Dock = DockStyle.Bottom, Height = 30 };
            load.Click += (sender, e) => LoadData();
            var left = new Panel() { Dock = DockStyle.Left, Width = 340 };
            // WinForms docks the last added control first. So message takes the very bottom of the
            // panel, the button sits above it, and the parameters fill the rest.
            left.Controls.AddRange(new Control[] { parameters, load, message });
            // By the same rule, contextInfo spans the full width at the bottom, the left panel
            // sits above it, and views fills what remains.
            Controls.AddRange(new Control[] { views, left, contextInfo });
            FormClosed += (sender, e) => { provider.Dispose(); project.Dispose(); };
        }

        private void LoadData()
        {
            string text;
            // Invalid parameters only show the provider's text. No loading starts, and the current
            // views stay.
            if (!provider.ValidateParameters(out text))
            {
                message.Text = text;
                return;
            }
            // A null result returns before the tabs are cleared, so the views of the previous load
            // stay visible.
            object data = frmProvideReportDataWithProgress.LoadData(provider);
            if (data == null)
            {
                return;
            }
            // The cast gives the conditional expression a type, since a lambda and null alone have
            // none. A provider without refresh support passes null to both views. Otherwise each
            // refresh calls RefreshReportData with the data object and null.
            Func<object, bool> refresh = provider.RefreshReportDataSupported ? d => provider.RefreshReportData(d, null) : (Func<object, bool>)null;
            // Every successful load rebuilds both pages, so the views only ever show the latest
            // data. Indexes 0 and 1 below are valid because the pages are added in that order
            // right after Clear.
            views.TabPages.Clear();
            views.TabPages.Add("Grids");
            views.TabPages[0].Controls.Add(new ucReportGrids(data, refresh, layouts) { Dock = DockStyle.Fill });
            views.TabPages.Add("Pivot grids");
            views.TabPages[1].Controls.Add(new ucReportPivotGrids(data, refresh, layouts) { Dock = DockStyle.Fill });
        }

        /// <summary>
        /// Raised by CloseUserControl before the control is taken off its parent.
        /// </summary>
        public event UserControlClosingEventHandler UserControlClosing;

        /// <summary>
        /// The context control is ignored; only the text is shown, and EndShowContextInfo clears it
        /// whatever control it names.
        /// </summary>
        public void BeginShowContextInfo(Control contextControl, string contextInfo) { this.contextInfo.Text = contextInfo; }
        public void EndShowContextInfo(Control contextControl) { contextInfo.Text = string.Empty; }
        public void ShowException(Exception exception) { MessageBox.Show(GlobalExceptionHandler.FormatExceptionText(exception), "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error); }

        public void CloseUserControl(ucBase userControl)
        {
            // Subscribers are told first. Setting Parent to null then removes the control from
            // whatever container holds it, which works even with no subscribers.
            UserControlClosing?.Invoke(this, new UserControlClosingEventArgs() { ucBase = userControl });
            userControl.Parent = null;
        }

        /// <summary>
        /// accept is true only when the user answers Yes; No or closing the box gives false.
        /// </summary>
        public void ConfirmActionCallback(string message, out bool accept) { accept = MessageBox.Show(message, Text, MessageBoxButtons.YesNo) == DialogResult.Yes; }
        /// <summary>
        /// The viewer has no menu, full-size view, logging window or language switch, so these host
        /// callbacks do nothing.
        /// </summary>
        public void UpdateMenu() { }
        public void ProviderBaseCreated(ProviderBase providerBase) { }
        public void ShowUserControlFullSized(ucBase userControl, string caption) { }
        public void CloseFullSizedUserControl() { }
        public void CloseCurrentLoggingWindow() { }
        public void CurrentLanguageWasChanged() { }
    }

    /// <summary>
    /// Keeps layouts for the session only, by key, usage and language (null for neutral).
    /// </summary>
    public class InMemoryLayoutRepository : ILayoutRepository
    {
        /// <summary>
        /// One stored layout. Language null marks the neutral entry, and Data holds the bytes
        /// copied from the caller's stream.
        /// </summary>
        private class Layout
        {
            public string Key, UsageHint, Language, Title, ExtraInfo;
            public byte[] Data;
        }

        /// <summary>
        /// SetLayoutByKey removes any match before adding, so the list holds at most one entry per
        /// key, usage hint and language.
        /// </summary>
        private readonly List<Layout> layouts = new List<Layout>();

        public string CurrentLanguage { get { return "en"; } }

        private Layout Find(string keyValue, string usageHint, string language)
        {
            // String equality is ordinal, and null matches only null, so a neutral entry is never
            // found by asking for "en".
            return layouts.FirstOrDefault(l => l.Key == keyValue && l.UsageHint == usageHint && l.Language == language);
        }

        public Stream GetLayoutByKey(string keyValue, string usageHint, out string language, out string title, out string extraInfo)
        {
            // The current language wins over the neutral entry. If both "en" and null exist, "en"
            // is returned with language "en". If only the neutral entry exists, it is returned
            // with language null. Entries in any other language, such as "de", are never returned,
            // and with no match every out value is null.
            Layout layout = Find(keyValue, usageHint, CurrentLanguage) ?? Find(keyValue, usageHint, null);
            language = layout?.Language;
            title = layout?.Title;
            extraInfo = layout?.ExtraInfo;
            // A new stream per call starts at position 0, so each caller reads the whole layout.
            return layout == null ? null : new MemoryStream(layout.Data);
        }

        public Dictionary<string, string> GetLayoutTitlesByKeys(string usageHint)
        {
            // Sorting on Language == null puts false (current language) before true (neutral).
            // OrderBy and GroupBy keep that order within each key, so First picks the
            // current-language title. For example, key K with "en" title A and neutral title B
            // yields K→A. Entries without a title are left out.
            return layouts.Where(l => l.UsageHint == usageHint && l.Title != null && (l.Language == null || l.Language == CurrentLanguage))
                .OrderBy(l => l.Language == null).GroupBy(l => l.Key).ToDictionary(g => g.Key, g => g.First().Title);
        }

        public void SetLayoutByKey(string keyValue, string usageHint, string language, string title, string extraInfo, Stream layoutData)
        {
            // List.Remove with null (no match) just returns false, so saving a new key removes
            // nothing.
            layouts.Remove(Find(keyValue, usageHint, language));
            // A null stream only deletes the entry, which is how a layout is removed.
            if (layoutData != null)
            {
                var data = new MemoryStream();
                // CopyTo reads from the stream's current position, so the caller must rewind the
                // stream first or the saved layout is cut short.
                layoutData.CopyTo(data);
                layouts.Add(new Layout() { Key = keyValue, UsageHint = usageHint, Language = language, Title = title, ExtraInfo = extraInfo, Data = data.ToArray() });
            }
        }

        public bool IsLayoutPresent(string keyValue, string usageHint, string language)
        {
            return Find(keyValue, usageHint, language) != null;
        }
    }
}
