/*
 * Drives the report grid and pivot grid user controls through their popup menus inside a shown
 * HostForm. It checks the tabs built from the report object's properties, master-detail expansion,
 * titles, exports, data refresh and chart placement. Layouts made permanent go into the in-memory
 * Repository, and a second control built over the same repository must bring them back. Modal
 * title and error dialogs are answered by UiTest.WhenShown handlers, which must be registered
 * before the click that opens them. The clipboard and the static export file hook are shared
 * between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
using SOLRALOR.Q7.Base;
using SOLRALOR.Q7.ReportWinformsBase;
using Xunit;

namespace SOLRALOR.Q7.Tests.WinForms
{
    public class ReportViewsTests
    {
        public class Order { public int Number { get; set; } public decimal Amount { get; set; } }
        public class Address { public string City { get; set; } }
        public class Customer
        {
            public string Name { get; set; }
            public List<Order> Orders { get; } = new List<Order>();
            /// <summary>
            /// Marked as a singleton reference: the grid test expects its column to be hidden,
            /// while the pivot still lists Address as a field and exports it.
            /// </summary>
            [SingletonDataObjectReference] public Address Address { get; set; }
        }
        public class Report
        {
            public List<Customer> Customers { get; } = new List<Customer>();
            /// <summary>
            /// The one report-level order gives the Orders tab content of its own, apart from the
            /// customers' orders.
            /// </summary>
            public List<Order> Orders { get; } = new List<Order>() { new Order() { Number = 9, Amount = 1.5m } };
            /// <summary>
            /// The grid test expects a tab named Head for this singleton, but the pivot test
            /// expects only the two list tabs.
            /// </summary>
            [SingletonDataObjectReference] public Address Head { get; set; } = new Address() { City = "Bonn" };
        }

        private static Report CreateData()
        {
            var report = new Report();
            // Alpha has an address and two orders, and Beta has neither. So there are two customer
            // rows and two detail rows under Alpha, and Beta's address is null in exports.
            report.Customers.Add(new Customer() { Name = "Alpha", Address = new Address() { City = "Berlin" }, Orders = { new Order() { Number = 1, Amount = 10 }, new Order() { Number = 2, Amount = 20 } } });
            report.Customers.Add(new Customer() { Name = "Beta" });
            return report;
        }

        /// <summary>
        /// Layouts kept in memory, as a host's repository keeps them in its project.
        /// </summary>
        private class Repository : ILayoutRepository
        {
            /// <summary>
            /// Keys have the form "key|usageHint|language". A null language leaves the key ending
            /// in "|", as in "Customer|Grid Layout|". Each value holds the title, the extra info
            /// and the raw layout bytes.
            /// </summary>
            public readonly Dictionary<string, Tuple<string, string, byte[]>> Layouts = new Dictionary<string, Tuple<string, string, byte[]>>();
            public string CurrentLanguage { get { return "de"; } }
            public Stream GetLayoutByKey(string keyValue, string usageHint, out string language, out string title, out string extraInfo)
            {
                // Looks for a German entry first, because CurrentLanguage is fixed at "de".
                // Otherwise language is null and the lookup below uses the language-neutral key.
                language = Layouts.ContainsKey(keyValue + "|" + usageHint + "|de") ? "de" : null;
                Tuple<string, string, byte[]> layout;
                Layouts.TryGetValue(keyValue + "|" + usageHint + "|" + language, out layout);
                title = layout?.Item1;
                extraInfo = layout?.Item2;
                // A new stream over the stored bytes is made on each call, so readers cannot move
                // a shared position.
                return layout == null ? null : new MemoryStream(layout.Item3);
            }
            public Dictionary<string, string> GetLayoutTitlesByKeys(string usageHint)
            {
                // Returns only titled entries for the usage hint, keyed by the first key part, for
                // example "Customer" to "Clients".
                return Layouts.Where(l => l.Key.Split('|')[1] == usageHint && l.Value.Item1 != null).ToDictionary(l => l.Key.Split('|')[0], l => l.Value.Item1);
            }
            public void SetLayoutByKey(string keyValue, string usageHint, string language, string title, string extraInfo, Stream layoutData)
            {
                // Removing first means a null stream deletes the entry. Otherwise Length bytes are
                // read from the stream's current position, which should be 0.
                Layouts.Remove(keyValue + "|" + usageHint + "|" + language);
                if (layoutData != null) Layouts[keyValue + "|" + usageHint + "|" + language] = Tuple.Create(title, extraInfo, new BinaryReader(layoutData).ReadBytes((int)layoutData.Length));
            }
            public bool IsLayoutPresent(string keyValue, string usageHint, string language) { return Layouts.ContainsKey(keyValue + "|" + usageHint + "|" + language); }
        }

        private static DXMenuItem Item(IEnumerable<DXMenuItem> items, string caption)
        {
            // Single throws if no item or several items carry the caption, so a renamed or
            // duplicated menu entry fails the test here.
            return items.Single(i => i.Caption == caption);
        }

        private static void SetTitle(string title)
        {
            // Only queues the handler; call it before the click that opens frmEnterTitle. Closing
            // without accepting is enough, because the title dialog reports each text change as it
            // happens (see TitleDialogCallsBackWithTitleAndDefaultFlag).
            UiTest.WhenShown<frmEnterTitle>(dialog => { dialog.Descendants().OfType<TextEdit>().Single().Text = title; dialog.Close(); });
        }

        private static T Show<T>(HostForm form, T control) where T : Control
        {
            control.Dock = DockStyle.Fill;
            control.Parent = form;
            // The form is already shown, so pumping messages lets the control create its handles
            // and views before the test reads them.
            Application.DoEvents();
            return control;
        }

        [Fact]
        public void GridsShowMasterDetailAndKeepCustomizedLayouts()
        {
            // Three controls share this data and repository: the first customizes and saves, the
            // second must show what was saved, and the third meets an unreadable layout.
            var data = CreateData();
            var repository = new Repository();
            int refreshed = 0;
            using (var form = new HostForm())
            {
                // The refresh callback counts its calls and adds Gamma. Returning true lets the
                // control reload, so the customer grid should go from 2 to 3 rows.
                var grids = Show(form, new ucReportGrids(data, d => { refreshed++; ((Report)d).Customers.Add(new Customer() { Name = "Gamma" }); return true; }, repository));
                var tabs = grids.Descendants().OfType<XtraTabControl>().Single().TabPages;
                Assert.Equal(new[] { "Customers", "Orders", "Head" }, tabs.Select(t => t.Text));
                GridView customers = tabs[0].Descendants().OfType<GridControl>().Single().MainView;
                // The main view is named after the element type; the saved layout key below starts
                // with this name.
                Assert.Equal("Customer", customers.Name);
                Assert.False(customers.Columns.ColumnByFieldName("Address").Visible);
                Assert.Equal(2, customers.DataRowCount);

                // Row menu for row 0. Expand all opens one detail view holding Alpha's two orders.
                var rowMenu = customers.ShowPopupMenu(GridMenuType.Row, null, 0).Items;
                Item(rowMenu, "Expand all").PerformClick();
                GridControl grid = customers.GridControl;
                var details = grid.Views.OfType<GridView>().Where(v => v.ParentView == customers).ToList();
                Assert.Equal(new[] { "Order" }, details.Select(v => v.Name));
                Assert.Equal("Orders", details[0].ViewCaption);
                Assert.EndsWith("|Orders", details[0].LevelName);
                Assert.Equal(2, details[0].DataRowCount);
                Item(rowMenu, "Collapse all").PerformClick();
                // After Collapse all, only the main view is left in the grid's view list.
                Assert.Single(grid.Views);
                // With no row under the menu (handle -1), Expand all is not offered.
                Assert.Empty(customers.ShowPopupMenu(GridMenuType.Row, null, -1).Items.Where(i => i.Caption == "Expand all"));

                // This column menu is kept and reused later for the export and refresh items.
                var columnMenu = customers.ShowPopupMenu(GridMenuType.Column, customers.Columns[0], -1).Items;
                SetTitle("Clients");
                Item(columnMenu, "Customize Title...").PerformClick();
                Assert.Equal("Clients", tabs[0].Text);
                Item(columnMenu, "Show/Hide Footer Panel").PerformClick();
                Assert.True(customers.OptionsView.ShowFooter);
                customers.Columns[0].Width = 123;
                // The caption tells that no neutral layout exists yet. Saving with a null language
                // stores the title, footer flag and width 123 under "Customer|Grid Layout|".
                Item(((DXSubMenuItem)Item(columnMenu, "Make Customization permanent")).Items, "Language-neutral (not present)").PerformClick();
                Assert.Equal("Clients", repository.Layouts["Customer|Grid Layout|"].Item1);

                customers.FocusedRowHandle = 0;
                // Expands directly, rather than through the menu, to get at the detail view and
                // its own column menu.
                customers.ExpandMasterRow(0, 0);
                GridView orders = grid.Views.OfType<GridView>().Single(v => v.ParentView == customers);
                var detailMenu = orders.ShowPopupMenu(GridMenuType.Column, orders.Columns[0], -1).Items;
                SetTitle("Purchases");
                Item(detailMenu, "Customize Title...").PerformClick();
                Assert.Equal("Purchases", grid.Views.OfType<GridView>().Single(v => v.ParentView == customers).ViewCaption);
                // The detail layout is saved for the current language, unlike the master layout
                // above.
                Item(((DXSubMenuItem)Item(detailMenu, "Make Customization permanent")).Items, "For current language (de, not present)").PerformClick();

                var clipboard = Item(((DXSubMenuItem)Item(columnMenu, "Export")).Items, "Text to Clipboard");
                clipboard.PerformClick();
                // Only the Name header and the two original rows are copied; the refresh has not
                // run yet.
                Assert.Equal("Name\r\nAlpha\r\nBeta\r\n", Clipboard.GetText());
                Item(columnMenu, "Refresh Data").PerformClick();
                Assert.Equal(1, refreshed);
                Assert.Equal(3, customers.DataRowCount);
            }
            using (var form = new HostForm())
            {
                // No refresh callback is given, so this control must not offer Refresh Data
                // (checked at the end of this block).
                var grids = Show(form, new ucReportGrids(data, null, repository));
                Assert.Equal("Clients", grids.Descendants().OfType<XtraTabPage>().First().Text);
                GridView customers = grids.Descendants().OfType<GridControl>().First().MainView;
                // Width, footer, tab title and the detail caption all come back from the
                // repository.
                Assert.Equal(123, customers.Columns[0].Width);
                Assert.True(customers.OptionsView.ShowFooter);
                customers.ExpandMasterRow(0, 0);
                Assert.Equal("Purchases", customers.GridControl.Views.OfType<GridView>().Single(v => v.ParentView == customers).ViewCaption);
                Assert.DoesNotContain(customers.ShowPopupMenu(GridMenuType.Column, null, -1).Items, i => i.Caption == "Refresh Data");
            }

            // Stores bytes that are not a layout under the neutral key. With no German Customer
            // entry, GetLayoutByKey falls back to this one.
            repository.SetLayoutByKey("Customer", "Grid Layout", null, null, null, new MemoryStream(Encoding.UTF8.GetBytes("not a layout")));
            using (var form = new HostForm())
            {
                // Answers the error dialog with Yes. The assertion below expects the unreadable
                // entry to be removed afterwards.
                UiTest.WhenShown<Form>(dialog => dialog.DialogResult = DialogResult.Yes, dialog => dialog.Text == "Error");
                Show(form, new ucReportGrids(data, null, repository));
                Assert.False(repository.IsLayoutPresent("Customer", "Grid Layout", null));
            }
        }

        [Fact]
        public void GridAndPivotExportsWriteEachFormat()
        {
            string folder = TestPaths.NewTempFolder();
            Func<PrintingSystemCommand, string> askFileName = PrintingSystem.AskFileName;
            // Replaces the save-file prompt so that each format is written into the temp folder
            // under its command name, such as ExportPdf. The hook is static, so it is restored in
            // finally.
            PrintingSystem.AskFileName = command => Path.Combine(folder, command.ToString());
            try
            {
                using (var form = new HostForm())
                {
                    var grids = Show(form, new ucReportGrids(CreateData(), null, null));
                    GridView customers = grids.Descendants().OfType<GridControl>().First().MainView;
                    var export = ((DXSubMenuItem)Item(customers.ShowPopupMenu(GridMenuType.Column, null, -1).Items, "Export")).Items;
                    // The grid's Text File output goes to ExportTxt and is overwritten later by
                    // the pivot export, so only the pivot's text is checked.
                    foreach (string format in new[] { "PDF File", "Excel 2007 File", "CSV File", "Text File" })
                    {
                        Item(export, format).PerformClick();
                    }
                    Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(folder, "ExportPdf")));
                    // An xlsx file is a zip archive, so the first sheet's XML is read through
                    // ReadToEnd to find a customer name.
                    Assert.Contains("Alpha", new System.IO.Compression.ZipArchive(File.OpenRead(Path.Combine(folder, "ExportXlsx"))).GetEntry("xl/worksheets/sheet1.xml").Open().ReadToEnd());
                    Assert.Equal("Name\r\nAlpha\r\nBeta\r\n", File.ReadAllText(Path.Combine(folder, "ExportCsv")));

                    var pivots = Show(form, new ucReportPivotGrids(CreateData(), null, null));
                    PivotGridControl pivot = pivots.Descendants().OfType<PivotGridControl>().First();
                    Item(((DXSubMenuItem)Item(pivot.ShowPopupMenu(PivotGridMenuType.HeaderArea, null).Items, "Export")).Items, "Text File").PerformClick();
                    // The pivot exports its Name and Address fields, separated by tabs. Address
                    // does not override ToString, so Alpha's address prints as the type's full
                    // name, and Beta's null address is empty.
                    Assert.Equal("Name\tAddress\r\nAlpha\t" + typeof(Address).FullName + "\r\nBeta\t\r\n", File.ReadAllText(Path.Combine(folder, "ExportTxt")));
                }
            }
            finally
            {
                PrintingSystem.AskFileName = askFileName;
            }
        }

        [Fact]
        public void PivotGridsMoveTheChartAndKeepTheirLayouts()
        {
            var repository = new Repository();
            // The callback always adds Gamma, but this flag decides whether the control is told to
            // reload.
            bool refresh = false;
            using (var form = new HostForm())
            {
                var pivots = Show(form, new ucReportPivotGrids(CreateData(), d => { ((Report)d).Customers.Add(new Customer() { Name = "Gamma" }); return refresh; }, repository));
                // Unlike the grids, there is no tab for the Head singleton.
                Assert.Equal(new[] { "Customers", "Orders" }, pivots.Descendants().OfType<XtraTabPage>().Select(t => t.Text));
                PivotGridControl pivot = pivots.Descendants().OfType<PivotGridControl>().First();
                Assert.Equal(new[] { "Name", "Address" }, pivot.Fields.Select(f => f.FieldName));
                // The pivot sits in a panel of a SplitContainerControl, so chart placement is read
                // from the split's orientation and panels.
                var split = (SplitContainerControl)pivot.Parent.Parent;

                // The menu is reopened on each call, so the check state of Hidden is read fresh.
                Func<string, DXMenuItem> chartItem = caption => Item(((DXSubMenuItem)Item(pivot.ShowPopupMenu(PivotGridMenuType.HeaderArea, null).Items, "Chart")).Items, caption);
                chartItem("Show left").PerformClick();
                ChartControl chart = pivots.Descendants().OfType<ChartControl>().Single();
                Assert.Same(pivot, chart.DataSource);
                // Show left splits horizontally, with the chart in Panel1.
                Assert.True(split.Horizontal && split.PanelVisibility == SplitPanelVisibility.Both && chart.Parent == split.Panel1);
                chartItem("Show top").PerformClick();
                // Show top turns the split vertical, with the chart above the pivot.
                Assert.True(!split.Horizontal && chart.Parent == split.Panel1 && pivot.Parent == split.Panel2);
                chartItem("Show bottom").PerformClick();
                // Show bottom swaps the panels, so the pivot is in Panel1 and the chart in Panel2.
                Assert.True(!split.Horizontal && pivot.Parent == split.Panel1 && chart.Parent == split.Panel2);
                chartItem("Hidden").PerformClick();
                // Hidden leaves only the pivot's panel visible.
                Assert.Equal(SplitPanelVisibility.Panel1, split.PanelVisibility);
                Assert.True(((DXMenuCheckItem)chartItem("Hidden")).Checked);
                chartItem("Show right").PerformClick();
                // Ends on Show right with a chart title, so the saved layout carries both; the
                // second control checks them.
                chart.Title = "Sales";

                var headerMenu = pivot.ShowPopupMenu(PivotGridMenuType.Header, pivot.Fields[1]).Items;
                SetTitle("Clients");
                Item(headerMenu, "Customize Title...").PerformClick();
                pivot.Fields[1].Visible = false;
                Item(((DXSubMenuItem)Item(headerMenu, "Make Customization permanent")).Items, "Language-neutral (not present)").PerformClick();
                // The chart position "Right" is kept as extra info beside the layout.
                Assert.Equal("Right", repository.Layouts["Customer|PivotGrid Layout|"].Item2);

                Item(pivot.ShowPopupMenu(PivotGridMenuType.HeaderArea, null).Items, "Show Field List").PerformClick();
                Assert.NotNull(pivot.CustomizationForm);
                // Closing the control must also close the field list window it opened.
                pivots.PrepareForClose();
                Assert.Null(pivot.CustomizationForm);

                var clipboard = Item(((DXSubMenuItem)Item(pivot.ShowPopupMenu(PivotGridMenuType.HeaderArea, null).Items, "Export")).Items, "Text to Clipboard");
                clipboard.PerformClick();
                // The Address field was hidden above, so only Name is copied.
                Assert.Equal("Name\r\nAlpha\r\nBeta\r\n", Clipboard.GetText());

                DataGridView shownRows = pivot.Descendants().OfType<DataGridView>().Single();
                Item(pivot.ShowPopupMenu(PivotGridMenuType.HeaderArea, null).Items, "Refresh Data").PerformClick();
                // The first refresh adds Gamma but returns false, so the 2 shown rows stay.
                Assert.Equal(2, shownRows.Rows.Count);
                refresh = true;
                Item(pivot.ShowPopupMenu(PivotGridMenuType.HeaderArea, null).Items, "Refresh Data").PerformClick();
                // The second refresh adds another Gamma and returns true. There are now four
                // customers (Alpha, Beta and two Gammas), so 4 rows are shown.
                Assert.Equal(4, shownRows.Rows.Count);
            }
            using (var form = new HostForm())
            {
                var pivots = Show(form, new ucReportPivotGrids(CreateData(), null, repository));
                Assert.Equal("Clients", pivots.Descendants().OfType<XtraTabPage>().First().Text);
                PivotGridControl pivot = pivots.Descendants().OfType<PivotGridControl>().First();
                Assert.False(pivot.Fields[1].Visible);
                ChartControl chart = pivots.Descendants().OfType<ChartControl>().Single();
                Assert.Equal("Sales", chart.Title);
                Assert.Same(pivot, chart.DataSource);
                // The chart is restored on the right, which is Panel2, and is still bound to the
                // pivot.
                Assert.Same(((SplitContainerControl)pivot.Parent.Parent).Panel2, chart.Parent);
            }
        }
    }

    internal static class StreamText
    {
        public static string ReadToEnd(this Stream stream)
        {
            // Disposing the reader also closes the stream, such as the zip entry stream read
            // above.
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
