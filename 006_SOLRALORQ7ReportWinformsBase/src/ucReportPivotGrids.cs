/*
 * A WinForms user control that turns each non-singleton sub-collection of a report data object
 * into a DevExpress pivot grid on its own tab, and can pair each grid with a chart in a split
 * container. The constructor builds the tabs and restores any saved grid layout, caption, chart
 * placement and chart layout from a layout repository. The Load handler then centres the splitters
 * whose chart was placed during construction. Header popup menus and chart context menus lead to
 * handlers that move the chart, preview, export, copy, refresh data, rename tabs, format cells, or
 * write the current layout back. The grid list, the shared layout options and the queue of split
 * containers to relayout tie these steps together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SOLRALOR.Q7.ReportingBase;
using DevExpress.Utils.Menu;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Wizard;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraTab;
using System.Text;

namespace SOLRALOR.Q7.ReportWinformsBase
{
    public class ucReportPivotGrids : XtraUserControl
    {
        /// <summary>
        /// Each usage hint is paired with the grid's Name to form a repository key, so one grid
        /// owns one grid-layout entry and one chart-layout entry per language.
        /// </summary>
        private const string PIVOTGRIDLAYOUT_USAGEHINT = "PivotGrid Layout";
        private const string CHARTLAYOUT_USAGEHINT = "Chart Layout";
        /// <summary>
        /// chartContextMenu_Popup finds the chart submenu by this Name.
        /// </summary>
        private const string CHARTMENUITEM_NAME = "ChartMenuItem";

        /// <summary>
        /// Member names are stored as text through ToString, parsed back with Enum.TryParse, and
        /// used as WinForms menu item names, so renaming a member breaks saved layouts and the
        /// check marks in the chart menu.
        /// </summary>
        public enum ChartLocation
        {
            Hidden = 0,
            Left = 1,
            Right = 2,
            Top = 3,
            Bottom = 4
        }

        /// <summary>
        /// A pivot grid that also carries its chart placement and its chart; Chart stays null until
        /// the grid is first given a placement other than Hidden.
        /// </summary>
        class PivotGridControlEx : PivotGridControl
        {
            public ChartLocation ChartLocation { get; set; }
            public ChartControl Chart { get; set; }
        }

        /// <summary>
        /// Localised captions and messages; like the other state below, it is set only by the
        /// constructor that takes data.
        /// </summary>
        private MessageContainer messages;
        private object data = null;
        private Func<object, bool> refreshDataCallback = null;
        /// <summary>
        /// One grid per created tab, in tab order; used by data refresh and PrepareForClose.
        /// </summary>
        private List<PivotGridControlEx> pivotGrids = null;
        private readonly DataClassInfos dataClassInfos = new DataClassInfos();
        /// <summary>
        /// Used both to restore and to save grid layouts, so both sides store and read the same
        /// parts; it is null when no repository was given.
        /// </summary>
        private PivotGridOptionsLayout optionsLayoutGrid = null;
        private ILayoutRepositoryRead layoutRepositoryRead = null;
        /// <summary>
        /// Non-null only when the read repository also implements ILayoutRepository; without it the
        /// reset prompt and the "make permanent" menu are left out.
        /// </summary>
        private ILayoutRepository layoutRepository = null;
        /// <summary>
        /// Split containers whose chart was placed while the control had no final size; the Load
        /// handler sets their splitters and empties the list.
        /// </summary>
        private List<SplitContainerControl> splitContainersToRelayout = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;

        /// <summary>
        /// Parameterless constructor that only builds the designer controls; no tabs or grids are
        /// created.
        /// </summary>
        public ucReportPivotGrids()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds one tab per non-singleton sub-collection of data and restores saved layouts; data
        /// must not be null because its runtime type is read.
        /// </summary>
        public ucReportPivotGrids(object data, Func<object, bool> refreshDataCallback,
                ILayoutRepositoryRead layoutRepository)
        {
            this.InitializeComponent();

            this.messages = new MessageContainer();
            this.data = data;
            this.refreshDataCallback = refreshDataCallback;
            this.splitContainersToRelayout = new List<SplitContainerControl>();

            this.layoutRepositoryRead = layoutRepository;
            // The same object gives write access only if it also implements ILayoutRepository;
            // otherwise this stays null and layouts are read-only.
            this.layoutRepository = layoutRepository as ILayoutRepository;

            if (layoutRepositoryRead != null)
            {
                // Stores every part of the grid layout so a saved layout restores appearance, data
                // settings and options, not only field positions.
                optionsLayoutGrid = new PivotGridOptionsLayout()
                {
                    StoreAllOptions = true,
                    StoreAppearance = true,
                    StoreDataSettings = true,
                    StoreVisualOptions = true,
                    AddNewGroups = true,
                    StoreLayoutOptions = true
                };
                // Fields that the current data type has but the stored layout lacks are added, and
                // stored fields the grid no longer has are dropped, so old layouts still apply
                // after the data class changes.
                optionsLayoutGrid.Columns.AddNewColumns = true;
                optionsLayoutGrid.Columns.RemoveOldColumns = true;
                optionsLayoutGrid.Columns.StoreAllOptions = true;
                optionsLayoutGrid.Columns.StoreAppearance = true;
                optionsLayoutGrid.Columns.StoreLayout = true;
            }

            this.pivotGrids = new List<PivotGridControlEx>();
            int cacheId;
            // The sub-collections are found from the runtime type of data.
            DataClassInfos.SubDataClassInfo[] subDataClassInfos =
                this.dataClassInfos.GetSubDataClassInfos(this.data.GetType(), out cacheId);
            foreach (DataClassInfos.SubDataClassInfo sdci in subDataClassInfos)
            {
                // Singleton sub-data gets no tab.
                if (sdci.IsSingleton)
                    continue;

                XtraTabPage tp = this.xtraTabControl.TabPages.Add();
                // The property name is the default tab caption; keeping the info in Tag lets title
                // editing and saving compare the caption against that default.
                tp.Text = sdci.PropertyInfo.Name;
                tp.Tag = sdci;

                // Only Panel1 is shown at first; Panel2 is kept free for a chart.
                SplitContainerControl scc = new SplitContainerControl()
                {
                    Dock = DockStyle.Fill,
                    PanelVisibility = SplitPanelVisibility.Panel1,
                    Parent = tp
                };

                // The grid's Name is the sub-data class type name and serves as the repository
                // key, so two properties of the same type share one saved layout.
                PivotGridControlEx pg = new PivotGridControlEx()
                {
                    Parent = scc.Panel1,
                    Dock = DockStyle.Fill,
                    DataSource = sdci.GetAsIList(this.data),
                    Name = sdci.SubDataClassType.Name,
                    ChartLocation = ChartLocation.Hidden
                };
                this.pivotGrids.Add(pg);

                pg.PopupMenuShowing += this.PivotGridControlEx_PopupMenuShowing;
                // RetrieveFields builds fields from the data source; a lone object-typed field
                // named "Column" is then removed, which leaves the grid with no fields.
                pg.RetrieveFields();
                if (pg.Fields.Count == 1 && pg.Fields[0].DataType == typeof(object) && pg.Fields[0].FieldName == "Column")
                    pg.Fields.RemoveAt(0);

                if (this.layoutRepositoryRead != null)
                {
                    string kvLanguage, kvCaption, kvLocation;
                    // A null stream means no layout is stored for this grid; the out values give
                    // the stored language, caption and chart placement.
                    using (Stream stream = this.layoutRepositoryRead.GetLayoutByKey(pg.Name,
                        PIVOTGRIDLAYOUT_USAGEHINT,
                        out kvLanguage, out kvCaption, out kvLocation))
                    {
                        if (stream != null)
                        {
                            try
                            {
                                // The layout is restored first; the caption and chart placement
                                // from the same entry are applied only if the restore does not
                                // throw.
                                pg.RestoreLayoutFromStream(stream, this.optionsLayoutGrid);
                                if (!string.IsNullOrEmpty(kvCaption))
                                    tp.Text = kvCaption;
                                if (!string.IsNullOrEmpty(kvLocation) &&
                                    Enum.TryParse(kvLocation, out ChartLocation co))
                                {
                                    // Hidden is skipped because the grid starts Hidden; any other
                                    // value creates the chart and queues its container for the
                                    // Load handler.
                                    if (co != ChartLocation.Hidden)
                                        this.SetChartLocation(pg, co, true);
                                }
                            }
                            catch (Exception exc)
                            {
                                // On a failed restore, and only with a writable repository, the
                                // user is asked whether to overwrite the stored entry with null
                                // caption, placement and stream; No is the default button.
                                if (this.layoutRepository != null)
                                {
                                    // The neutral word is used only for the message text; the
                                    // overwrite below keeps the original language value.
                                    string language = !string.IsNullOrEmpty(kvLanguage) ?
                                        kvLanguage : messages.WordNeutral;
                                    if (MessageBox.Show(
                                        messages.MsgErrorApplyingLayoutConfiguration(
                                            pg.Name, language,
                                            PIVOTGRIDLAYOUT_USAGEHINT,
                                            exc.GetType().Name),
                                        messages.WordError, MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) ==
                                        DialogResult.Yes)
                                    {
                                        this.layoutRepository.SetLayoutByKey(
                                            pg.Name,
                                            PIVOTGRIDLAYOUT_USAGEHINT,
                                            kvLanguage,
                                            null,
                                            null,
                                            null);
                                    }
                                }
                            }
                        }
                    }

                    // A chart exists here only if the restored placement was not Hidden, so chart
                    // layouts are loaded only for grids that show a chart.
                    if (pg.Chart != null)
                    {
                        using (Stream st = this.layoutRepositoryRead.GetLayoutByKey(pg.Name,
                            CHARTLAYOUT_USAGEHINT,
                            out kvLanguage, out kvCaption, out kvLocation))
                        {
                            if (st != null)
                            {
                                try
                                {
                                    // The chart's data source is saved before loading and put back
                                    // in finally, so the chart stays bound to its grid whatever
                                    // the loaded layout holds.
                                    object od = pg.Chart.DataSource;
                                    try
                                    {
                                        pg.Chart.LoadFromStream(st);
                                    }
                                    finally
                                    {
                                        pg.Chart.DataSource = od;
                                    }
                                }
                                catch (Exception exc)
                                {
                                    // The same reset prompt as for the grid layout, for the
                                    // chart-layout entry.
                                    if (this.layoutRepository != null)
                                    {
                                        string language = !string.IsNullOrEmpty(kvLanguage) ?
                                            kvLanguage : messages.WordNeutral;
                                        if (MessageBox.Show(
                                            messages.MsgErrorApplyingLayoutConfiguration(
                                                pg.Name, language,
                                                CHARTLAYOUT_USAGEHINT,
                                                exc.GetType().Name),
                                            messages.WordError, MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) ==
                                            DialogResult.Yes)
                                        {
                                            this.layoutRepository.SetLayoutByKey(
                                                pg.Name,
                                                CHARTLAYOUT_USAGEHINT,
                                                kvLanguage,
                                                null,
                                                null,
                                                null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether a grid layout entry exists for this key and language, with null meaning
        /// the language-neutral entry; only the grid hint is checked, not the chart hint.
        /// </summary>
        private string GetLayoutPresentMessage(string keyValue, string language)
        {
            if (this.layoutRepository.IsLayoutPresent(keyValue, PIVOTGRIDLAYOUT_USAGEHINT, language))
                return messages.WordPresent;
            return messages.WordNotPresent;
        }

        /// <summary>
        /// Walks up the parent chain and returns the first tab page found; null input or no tab
        /// ancestor gives null.
        /// </summary>
        private XtraTabPage FindParentXtraTabPage(Control control)
        {
            Control iter = control;
            while (iter != null)
            {
                if (iter is XtraTabPage)
                    return (XtraTabPage)iter;
                iter = iter.Parent;
            }
            return null;
        }

        /// <summary>
        /// Now that the control has its real size, each queued splitter is set to half the
        /// container, e.g. a horizontal container 800 wide gets position 400.
        /// </summary>
        private void ucReportPivotGrids_Load(object sender, EventArgs e)
        {
            // The loop runs backwards so RemoveAt does not shift the entries still to be visited;
            // afterwards the list is empty.
            for (int ndx = this.splitContainersToRelayout.Count - 1; ndx >= 0; ndx--)
            {
                SplitContainerControl scc = this.splitContainersToRelayout[ndx];
                if (scc.Horizontal)
                    scc.SplitterPosition = scc.Width / 2;
                else
                    scc.SplitterPosition = scc.Height / 2;

                this.splitContainersToRelayout.RemoveAt(ndx);
            }
        }

        /// <summary>
        /// Builds the grid's context menu. The header area gets chart placement, print, export,
        /// copy and refresh; both headers and the header area get title, cell formatting and layout
        /// saving.
        /// </summary>
        private void PivotGridControlEx_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            PivotGridControlEx pg = (PivotGridControlEx)sender;
            if (e.MenuType == PivotGridMenuType.HeaderArea)
            {
                // Each check item is ticked when it matches the grid's current chart placement.
                DXSubMenuItem miChart = new DXSubMenuItem(messages.WordChart) { BeginGroup = true };
                miChart.Items.Add(new DXMenuCheckItem(messages.WordHidden,
                    pg.ChartLocation == ChartLocation.Hidden, null, this.miChartHide_Click) { Tag = pg });
                miChart.Items.Add(new DXMenuCheckItem(messages.MsgShowBottom,
                    pg.ChartLocation == ChartLocation.Bottom, null, this.miChartBottom_Click) { Tag = pg });
                miChart.Items.Add(new DXMenuCheckItem(messages.MsgShowRight,
                    pg.ChartLocation == ChartLocation.Right, null, this.miChartRight_Click) { Tag = pg });
                miChart.Items.Add(new DXMenuCheckItem(messages.MsgShowTop,
                    pg.ChartLocation == ChartLocation.Top, null, this.miChartTop_Click) { Tag = pg });
                miChart.Items.Add(new DXMenuCheckItem(messages.MsgShowLeft,
                    pg.ChartLocation == ChartLocation.Left, null, this.miChartLeft_Click) { Tag = pg });
                e.Menu.Items.Add(miChart);

                e.Menu.Items.Add(new DXMenuItem(messages.MsgPrintExportView, this.miPrintExportView_Click)
                {
                    BeginGroup = true,
                    Tag = pg
                });

                DXSubMenuItem miExport = new DXSubMenuItem(messages.WordExport);
                e.Menu.Items.Add(miExport);
                // The Tag holds the grid and the export command together, because miExport_Click
                // reads both from the clicked item.
                miExport.Items.Add(new DXMenuItem(messages.MsgPDFFile, this.miExport_Click)
                {
                    Tag = new Tuple<PivotGridControlEx, PrintingSystemCommand>(sender as PivotGridControlEx, PrintingSystemCommand.ExportPdf)
                });
                miExport.Items.Add(new DXMenuItem(messages.MsgExcel2007File, this.miExport_Click)
                {
                    Tag = new Tuple<PivotGridControlEx, PrintingSystemCommand>(sender as PivotGridControlEx, PrintingSystemCommand.ExportXlsx)
                });
                miExport.Items.Add(new DXMenuItem(messages.MsgCSVFile, this.miExport_Click)
                {
                    Tag = new Tuple<PivotGridControlEx, PrintingSystemCommand>(sender as PivotGridControlEx, PrintingSystemCommand.ExportCsv)
                });
                miExport.Items.Add(new DXMenuItem(messages.MsgTextFile, this.miExport_Click)
                {
                    Tag = new Tuple<PivotGridControlEx, PrintingSystemCommand>(sender as PivotGridControlEx, PrintingSystemCommand.ExportTxt)
                });
                // Clipboard copy needs only the grid, so its Tag is the grid itself.
                miExport.Items.Add(new DXMenuItem(messages.MsgTextToClipboard, this.miClipboard_Click)
                {
                    Tag = sender
                });

                // Refresh is offered only when a refresh callback was given.
                if (this.refreshDataCallback != null)
                    e.Menu.Items.Add(new DXMenuItem(messages.MsgRefreshData, this.miRefreshData_Click));
            }

            if (e.MenuType == PivotGridMenuType.Header || e.MenuType == PivotGridMenuType.HeaderArea)
            {
                e.Menu.Items.Add(new DXMenuItem(messages.MsgCustomizeTitle, this.miCustomizeTitle_Click)
                { BeginGroup = true, Tag = pg });
                // The Tag is the clicked field when the click hit a field header, else the grid;
                // miCustomizeCells_Click tells the two apart by type.
                if (pg.Fields.Count > 0)
                {
                    PivotGridField field = e.HitInfo.HeaderField as PivotGridField;
                    e.Menu.Items.Add(new DXMenuItem(messages.MsgCustomizeCells, this.miCustomizeCells_Click)
                    { Tag = field != null ? field : (object)pg });
                }

                if (this.layoutRepository != null)
                {
                    // The current language labels the second layout item and is used to check
                    // whether an entry for that language already exists.
                    string language = this.layoutRepository.CurrentLanguage;

                    DXSubMenuItem miLayout = new DXSubMenuItem(messages.MsgMakeCustomizationPermanent);
                    e.Menu.Items.Add(miLayout);
                    // A null language stands for the language-neutral entry, both in the presence
                    // check here and when saving.
                    miLayout.Items.Add(new DXMenuItem(
                        messages.MsgLanguageNeutral(
                            this.GetLayoutPresentMessage(pg.Name, null)),
                            this.miMakeCustomizationPermanentLanguageNeutral_Click)
                    {
                        Tag = sender
                    });
                    miLayout.Items.Add(new DXMenuItem(
                        messages.MsgForCurrentLanguage(
                            language,
                            this.GetLayoutPresentMessage(pg.Name, language)),
                            this.miMakeCustomizationPermanentCurrentLanguage_Click)
                    {
                        Tag = sender
                    });
                }
            }
        }

        /// <summary>
        /// Moves the chart to newLocation, creating it on first use; a call with the current
        /// placement does nothing. The grid's parent is expected to be a split panel inside the
        /// split container built by the constructor.
        /// </summary>
        private void SetChartLocation(PivotGridControlEx pg, ChartLocation newLocation, bool isCallDuringLoad)
        {
            if (pg.ChartLocation == newLocation)
                return;

            SplitContainerControl scc =
                (SplitContainerControl)((SplitGroupPanel)pg.Parent).Parent;
            if (pg.Chart == null)
            {
                // The chart uses the pivot grid itself as its data source, so it shows whatever
                // the grid currently summarises.
                pg.Chart = new ChartControl()
                {
                    DataSource = pg,
                    Dock = DockStyle.Fill,
                    Parent = scc.Panel2
                };
                // The chart uses a WinForms ContextMenu; its placement items are named after
                // ChartLocation values so the Popup handler can tick the current one.
                MenuItem miChart = new MenuItem(messages.WordChart)
                {
                    Name = ucReportPivotGrids.CHARTMENUITEM_NAME
                };
                miChart.MenuItems.Add(new MenuItem(
                    messages.WordHidden, this.miChartHide_Click)
                {
                    Name = ChartLocation.Hidden.ToString(),
                    Tag = pg
                });
                miChart.MenuItems.Add(new MenuItem(
                    messages.MsgShowBottom, this.miChartBottom_Click)
                {
                    Name = ChartLocation.Bottom.ToString(),
                    Tag = pg
                });
                miChart.MenuItems.Add(new MenuItem(
                    messages.MsgShowRight, this.miChartRight_Click)
                {
                    Name = ChartLocation.Right.ToString(),
                    Tag = pg
                });
                miChart.MenuItems.Add(new MenuItem(
                    messages.MsgShowTop, this.miChartTop_Click)
                {
                    Name = ChartLocation.Top.ToString(),
                    Tag = pg
                });
                miChart.MenuItems.Add(new MenuItem(
                    messages.MsgShowLeft, this.miChartLeft_Click)
                {
                    Name = ChartLocation.Left.ToString(),
                    Tag = pg
                });
                // Items with text "-" are separators.
                pg.Chart.ContextMenu = new ContextMenu(new MenuItem[] {
                        miChart,
                        new MenuItem("-"),
                        new MenuItem(messages.MsgCustomizeChart,
                            this.miCustomizeChart_Click) { Tag = pg.Chart },
                        new MenuItem("-"),
                        new MenuItem(
                            messages.MsgPrintExportView, this.miPrintExportView_Click)
                        {
                            Tag = pg.Chart
                        }
                    });
                // The menu's Tag carries the grid so chartContextMenu_Popup can read the grid's
                // current placement.
                pg.Chart.ContextMenu.Tag = pg;
                pg.Chart.ContextMenu.Popup += this.chartContextMenu_Popup;
            }
            // Left and Top put the chart in Panel1 and the grid in Panel2; Right and Bottom do the
            // reverse. Horizontal true means side by side.
            switch (newLocation)
            {
                case ChartLocation.Hidden:
                    // The grid goes back to Panel1 because Left or Top may have moved it to
                    // Panel2, and only Panel1 is shown.
                    scc.PanelVisibility = SplitPanelVisibility.Panel1;
                    pg.Parent = scc.Panel1;
                    pg.Chart.Parent = scc.Panel2;
                    break;
                case ChartLocation.Left:
                    scc.PanelVisibility = SplitPanelVisibility.Both;
                    scc.Horizontal = true;
                    // While the constructor runs, the container size is not final, so the splitter
                    // is left for the Load handler.
                    if (!isCallDuringLoad)
                        scc.SplitterPosition = scc.Width / 2;
                    pg.Chart.Parent = scc.Panel1;
                    pg.Parent = scc.Panel2;
                    break;
                case ChartLocation.Right:
                    scc.PanelVisibility = SplitPanelVisibility.Both;
                    scc.Horizontal = true;
                    if (!isCallDuringLoad)
                        scc.SplitterPosition = scc.Width / 2;
                    pg.Parent = scc.Panel1;
                    pg.Chart.Parent = scc.Panel2;
                    break;
                case ChartLocation.Top:
                    scc.PanelVisibility = SplitPanelVisibility.Both;
                    scc.Horizontal = false;
                    if (!isCallDuringLoad)
                        scc.SplitterPosition = scc.Height / 2;
                    pg.Chart.Parent = scc.Panel1;
                    pg.Parent = scc.Panel2;
                    break;
                case ChartLocation.Bottom:
                    scc.PanelVisibility = SplitPanelVisibility.Both;
                    scc.Horizontal = false;
                    if (!isCallDuringLoad)
                        scc.SplitterPosition = scc.Height / 2;
                    pg.Parent = scc.Panel1;
                    pg.Chart.Parent = scc.Panel2;
                    break;
            }
            // Containers changed during loading are queued for ucReportPivotGrids_Load to centre
            // their splitters.
            if (isCallDuringLoad)
                this.splitContainersToRelayout.Add(scc);

            // The placement is recorded last, after the panels have been rearranged.
            pg.ChartLocation = newLocation;
        }

        /// <summary>
        /// Handles both DevExpress items from the grid header menu and WinForms items from the
        /// chart menu; both kinds carry the grid in Tag, and a missing grid is ignored.
        /// </summary>
        private void miChartChangeLocationClicked(object sendingMenuItem, ChartLocation newLocation)
        {
            PivotGridControlEx pg = null;
            if (sendingMenuItem is DXMenuItem)
                pg = ((DXMenuItem)sendingMenuItem).Tag as PivotGridControlEx;
            else if (sendingMenuItem is MenuItem)
                pg = ((MenuItem)sendingMenuItem).Tag as PivotGridControlEx;
            if (pg != null)
            {
                SetChartLocation(pg, newLocation, false);
            }
        }

        private void miChartHide_Click(object sender, EventArgs e)
        {
            miChartChangeLocationClicked(sender, ChartLocation.Hidden);
        }

        private void miChartBottom_Click(object sender, EventArgs e)
        {
            miChartChangeLocationClicked(sender, ChartLocation.Bottom);
        }

        private void miChartRight_Click(object sender, EventArgs e)
        {
            miChartChangeLocationClicked(sender, ChartLocation.Right);
        }

        private void miChartTop_Click(object sender, EventArgs e)
        {
            miChartChangeLocationClicked(sender, ChartLocation.Top);
        }

        private void miChartLeft_Click(object sender, EventArgs e)
        {
            miChartChangeLocationClicked(sender, ChartLocation.Left);
        }

        /// <summary>
        /// Ticks only the item in the chart submenu whose Name equals the current placement, e.g.
        /// with Right only the item named "Right" is checked; the loop stops after that submenu.
        /// </summary>
        private void chartContextMenu_Popup(object sender, EventArgs e)
        {
            ContextMenu cm = (ContextMenu)sender;
            PivotGridControlEx pg = (PivotGridControlEx)cm.Tag;
            foreach (MenuItem mi in cm.MenuItems)
            {
                if (mi.Name != ucReportPivotGrids.CHARTMENUITEM_NAME)
                    continue;

                string currentLocation = pg.ChartLocation.ToString();

                foreach (MenuItem mi2 in mi.MenuItems)
                {
                    mi2.Checked = mi2.Name.Equals(currentLocation);
                }

                break;
            }
        }

        /// <summary>
        /// Opens the chart wizard; after OK on a 3D diagram, rotation, zoom and scroll at runtime
        /// are switched back on.
        /// </summary>
        private void miCustomizeChart_Click(object sender, EventArgs e)
        {
            ChartControl cc = (ChartControl)((MenuItem)sender).Tag;
            if (new ChartWizard(cc).ShowDialog() == DialogResult.OK &&
                cc.Diagram is Diagram3D)
            {
                // reactivate the default settings to be sure that the chart can be rotated/zoomed/scrolled
                ((Diagram3D)cc.Diagram).RuntimeRotation = true;
                ((Diagram3D)cc.Diagram).RuntimeZooming = true;
                ((Diagram3D)cc.Diagram).RuntimeScrolling = true;
            }
        }

        /// <summary>
        /// A DevExpress item comes from the grid header menu and previews the grid; a WinForms item
        /// comes from the chart menu and previews the chart.
        /// </summary>
        private void miPrintExportView_Click(object sender, EventArgs e)
        {
            DXMenuItem mi = sender as DXMenuItem;
            if (mi != null)
            {
                ((PivotGridControlEx)mi.Tag).ShowPrintPreview();
            }
            else
            {
                MenuItem mi2 = sender as MenuItem;
                if (mi2 != null)
                {
                    ((ChartControl)mi2.Tag).ShowPrintPreview();
                }
            }
        }

        /// <summary>
        /// Builds a printing system whose link renders the grid, creates the document, and runs the
        /// export command stored in the item's tuple.
        /// </summary>
        private void miExport_Click(object sender, EventArgs e)
        {
            DXMenuItem mi = sender as DXMenuItem;
            if (mi != null)
            {
                Tuple<PivotGridControlEx, PrintingSystemCommand> pgt =
                    mi.Tag as Tuple<PivotGridControlEx, PrintingSystemCommand>;
                PivotGridControlEx pg = pgt != null ? pgt.Item1 : null;
                if (pg != null)
                {
                    // The printing system and print control are disposed once the export is written.
                    PrintingSystem ps = new PrintingSystem(components);
                    PrintableComponentLink linkGrid = new PrintableComponentLink(ps);
                    ps.Links.Add(linkGrid);
                    linkGrid.Component = pg;

                    PrintControl pc = new PrintControl {
                        PrintingSystem = linkGrid.PrintingSystem
                    };
                    linkGrid.CreateDocument();
                    // The command is run through the print control's printing system, which is the
                    // same object as ps.
                    pc.PrintingSystem.ExecCommand(pgt.Item2);
                    pc.Dispose();
                    ps.Dispose();
                }
            }
        }

        /// <summary>
        /// Exports the grid as tab-separated UTF-8 text into memory and puts that text on the
        /// clipboard.
        /// </summary>
        private void miClipboard_Click(object sender, EventArgs e)
        {
            DXMenuItem mi = sender as DXMenuItem;
            PivotGridControlEx pg;
            if (mi != null && ((pg = mi.Tag as PivotGridControlEx) != null))
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    pg.ExportToText(ms,
                        new TextExportOptions("\t", Encoding.UTF8));
                    // Writing leaves the stream at its end, so it is rewound before reading, or
                    // the clipboard would get an empty string.
                    ms.Position = 0;
                    using (StreamReader sr = new StreamReader(ms))
                    {
                        Clipboard.SetText(sr.ReadToEnd());
                    }
                }
            }
        }

        /// <summary>
        /// The callback updates data; a false result stops before the grids are touched, and the
        /// wait cursor is restored in finally even if the callback throws.
        /// </summary>
        private void miRefreshData_Click(object sender, EventArgs e)
        {
            Cursor prevCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (!this.refreshDataCallback(this.data))
                {
                    return;
                }

                // Every grid is told to reread its data source, since all grids draw from the same
                // data object.
                foreach (PivotGridControlEx pg in this.pivotGrids)
                {
                    pg.RefreshData();
                }
            }
            finally
            {
                this.Cursor = prevCursor;
            }
        }

        /// <summary>
        /// Opens the title dialog with the current tab caption and the property name as the
        /// default; the callback writes the new text to the tab, and
        /// MakeLayoutCustomizationPermanent later compares it with that default.
        /// </summary>
        private void miCustomizeTitle_Click(object sender, EventArgs e)
        {
            DXMenuItem mi = (DXMenuItem)sender;
            XtraTabPage tp;
            DataClassInfos.SubDataClassInfo sdci;
            if ((tp = this.FindParentXtraTabPage(mi.Tag as PivotGridControlEx)) != null &&
                (sdci = tp.Tag as DataClassInfos.SubDataClassInfo) != null)
            {
                frmEnterTitle.Show(tp.Text, sdci.PropertyInfo.Name, (newText, isDefault) =>
                {
                    tp.Text = newText;
                });
            }
        }

        /// <summary>
        /// The grid is the field's owner when a field was clicked, otherwise the Tag itself; a null
        /// field is passed on when no field header was hit.
        /// </summary>
        private void miCustomizeCells_Click(object sender, EventArgs e)
        {
            DXMenuItem mi = sender as DXMenuItem;
            if (mi != null)
            {
                PivotGridField fld = mi.Tag as PivotGridField;
                PivotGridControlEx pg = fld == null ?
                    (PivotGridControlEx)mi.Tag : (PivotGridControlEx)fld.PivotGrid;
                frmCustomizeCells.Show(pg, fld);
            }
        }

        /// <summary>
        /// Saves the grid layout with the same options used for restoring, plus the tab caption and
        /// chart placement. When a chart exists, its layout is saved under the same grid name, even
        /// if the chart is Hidden.
        /// </summary>
        private void MakeLayoutCustomizationPermanent(PivotGridControlEx pivotGrid, bool languageSpecific)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                pivotGrid.SaveLayoutToStream(ms, this.optionsLayoutGrid);

                string caption = null;
                XtraTabPage tp;
                DataClassInfos.SubDataClassInfo sdci;
                // A caption is stored only when the tab text differs from the property name, so
                // default captions are saved as null.
                if ((tp = this.FindParentXtraTabPage(pivotGrid)) != null &&
                    (sdci = tp.Tag as DataClassInfos.SubDataClassInfo) != null &&
                    tp.Text != sdci.PropertyInfo.Name)
                    caption = tp.Text;

                // Saving leaves the stream at its end; it is rewound so the repository reads the
                // whole layout.
                ms.Seek(0, SeekOrigin.Begin);
                // languageSpecific picks the current language; false stores the language-neutral
                // entry, keyed by null.
                this.layoutRepository.SetLayoutByKey(pivotGrid.Name,
                    PIVOTGRIDLAYOUT_USAGEHINT,
                    languageSpecific ? this.layoutRepository.CurrentLanguage : null,
                    caption,
                    pivotGrid.ChartLocation.ToString(),
                    ms);

                if (pivotGrid.Chart != null)
                {
                    using (MemoryStream mst = new MemoryStream())
                    {
                        pivotGrid.Chart.SaveToStream(mst);
                        mst.Seek(0, SeekOrigin.Begin);
                        // The chart entry stores no caption or placement; those live only in the
                        // grid entry.
                        this.layoutRepository.SetLayoutByKey(pivotGrid.Name,
                            CHARTLAYOUT_USAGEHINT,
                            languageSpecific ? this.layoutRepository.CurrentLanguage : null,
                            null, null, mst);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the language-neutral layout for the grid held in the menu item's Tag.
        /// </summary>
        private void miMakeCustomizationPermanentLanguageNeutral_Click(object sender, EventArgs e)
        {
            PivotGridControlEx pg = (PivotGridControlEx)((DXMenuItem)sender).Tag;
            this.MakeLayoutCustomizationPermanent(pg, false);
        }

        /// <summary>
        /// Saves the layout for the current language for the grid held in the menu item's Tag.
        /// </summary>
        private void miMakeCustomizationPermanentCurrentLanguage_Click(object sender, EventArgs e)
        {
            PivotGridControlEx pg = (PivotGridControlEx)((DXMenuItem)sender).Tag;
            this.MakeLayoutCustomizationPermanent(pg, true);
        }

        /// <summary>
        /// Closes any open field-customization form of each grid; meant to be called before the
        /// hosting form closes.
        /// </summary>
        public void PrepareForClose()
        {
            // Close all dialog
            foreach(PivotGridControlEx pg1 in this.pivotGrids.Where(
                pg => pg.CustomizationForm != null))
            {
                pg1.CustomizationForm.Close();
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.Size = new System.Drawing.Size(150, 150);
            this.xtraTabControl.TabIndex = 0;
            // 
            // ucReportPivotGrids
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl);
            this.Name = "ucReportPivotGrids";
            this.Load += new System.EventHandler(this.ucReportPivotGrids_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which also holds the printing systems that
            // miExport_Click creates with it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
