// Stand-in for DevExpress XtraGrid (no registry serves DevExpress): a GridControl shows its main
// GridView in a DataGridView, with the expanded detail of the current row below it. Views are
// registered as DevExpress does (the main view once the control has a handle, a detail view when a
// master row expands), ask for their relations through the MasterRowGet* events, raise
// PopupMenuShowing on a right click and save their layout as XML. No skins, grouping or filtering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

namespace DevExpress.Utils
{
    /// <summary>
    /// Setting DataSource passes an IList to the main GridView, which builds its columns on the
    /// first binding and raises Changed. GridControl then refills its DataGridView and shows the
    /// focused row's detail view below it, if one exists. Double-clicking a row expands relation 0
    /// through ExpandMasterRow, which asks the MasterRowGet* handlers for the relation name, child
    /// list and caption. The control registers the new detail view and removes it again on
    /// collapse. BeginUpdate and EndUpdate hold back Changed, so batched edits redraw once, and
    /// cell colours and formats go through CellSettings, which the pivot stub's layouts also use.
    /// </summary>
    public class OptionsColumnLayout
    {
        public bool AddNewColumns { get; set; }
        public bool RemoveOldColumns { get; set; }
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public bool StoreLayout { get; set; }
    }
}

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// The cell colours and display format of a column or field in a saved layout.
    /// </summary>
    internal static class CellSettings
    {
        public static XAttribute[] Save(AppearanceObject appearance, FormatInfo format)
        {
            return new[]
            {
                new XAttribute("ForeColor", ColorTranslator.ToHtml(appearance.ForeColor)), new XAttribute("BackColor", ColorTranslator.ToHtml(appearance.BackColor)),
                new XAttribute("FormatType", format.FormatType), new XAttribute("FormatString", format.FormatString ?? string.Empty),
            };
        }

        public static void Restore(XElement saved, AppearanceObject appearance, FormatInfo format)
        {
            appearance.ForeColor = ColorTranslator.FromHtml((string)saved.Attribute("ForeColor"));
            appearance.BackColor = ColorTranslator.FromHtml((string)saved.Attribute("BackColor"));
            format.FormatType = (FormatType)Enum.Parse(typeof(FormatType), (string)saved.Attribute("FormatType"));
            format.FormatString = (string)saved.Attribute("FormatString");
        }
    }

    public class OptionsLayoutGrid
    {
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public bool StoreDataSettings { get; set; }
        public bool StoreVisualOptions { get; set; }
        public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
    }

    public class ViewOperationEventArgs : EventArgs
    {
        public ViewOperationEventArgs(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; private set; }
    }

    public class GridControl : Control, ITextTable
    {
        private object dataSource;
        private bool mainViewRegistered;
        private readonly DataGridView mainGrid = CreateDataGridView();
        private readonly DataGridView detailGrid = CreateDataGridView();

        public GridControl()
        {
            MainView = new GridView() { GridControl = this };
            Views.Add(MainView);
            var split = new SplitContainer() { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, Panel2Collapsed = true };
            split.Panel1.Controls.Add(mainGrid);
            split.Panel2.Controls.Add(detailGrid);
            Controls.Add(split);
            mainGrid.CellDoubleClick += (sender, e) => { if (e.RowIndex >= 0) MainView.SetMasterRowExpanded(e.RowIndex, !MainView.GetMasterRowExpanded(e.RowIndex)); };
            mainGrid.CurrentCellChanged += (sender, e) => { if (mainGrid.CurrentCell != null) MainView.FocusedRowHandle = mainGrid.CurrentCell.RowIndex; ShowDetail(split); };
            mainGrid.MouseUp += (sender, e) => OnGridMouseUp(e);
            MainView.Changed += (sender, e) => { ShowView(mainGrid, MainView); ShowDetail(split); };
        }

        public event EventHandler<ViewOperationEventArgs> ViewRegistered;
        public event EventHandler<ViewOperationEventArgs> ViewRemoved;

        public GridView MainView { get; private set; }
        public List<BaseView> Views { get; } = new List<BaseView>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        /// <summary>
        /// Only an IList binds in this stub, so a DataTable or another IListSource gives an empty
        /// view, whereas DevExpress binds those sources too.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                MainView.SetDataSource(value as IList);
                if (IsHandleCreated)
                {
                    RegisterMainView();
                }
            }
        }

        public void RefreshDataSource()
        {
            MainView.SetDataSource(dataSource as IList);
        }

        string ITextTable.Title { get { return Name; } }

        List<string[]> ITextTable.GetTextRows() { return MainView.GetTextRows(); }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (dataSource != null)
            {
                RegisterMainView();
            }
        }

        private void RegisterMainView()
        {
            if (!mainViewRegistered)
            {
                mainViewRegistered = true;
                ViewRegistered?.Invoke(this, new ViewOperationEventArgs(MainView));
            }
        }

        internal void RegisterView(GridView view)
        {
            Views.Add(view);
            ViewRegistered?.Invoke(this, new ViewOperationEventArgs(view));
        }

        internal void RemoveView(GridView view)
        {
            Views.Remove(view);
            ViewRemoved?.Invoke(this, new ViewOperationEventArgs(view));
        }

        private static DataGridView CreateDataGridView()
        {
            return new DataGridView() { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        }

        private static void ShowView(DataGridView grid, GridView view)
        {
            grid.Columns.Clear();
            foreach (GridColumn column in view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                // A header click never sorts here, whereas DevExpress sorts a column on a header
                // click by default.
                var gridColumn = new DataGridViewTextBoxColumn() { HeaderText = column.Caption, Width = column.Width, Tag = column, SortMode = DataGridViewColumnSortMode.NotSortable };
                gridColumn.DefaultCellStyle.ForeColor = column.AppearanceCell.ForeColor;
                gridColumn.DefaultCellStyle.BackColor = column.AppearanceCell.BackColor;
                grid.Columns.Add(gridColumn);
            }
            grid.Rows.Clear();
            for (int row = 0; row < view.DataRowCount; row++)
            {
                grid.Rows.Add(grid.Columns.Cast<DataGridViewColumn>().Select(c => (object)view.GetRowCellDisplayText(row, (GridColumn)c.Tag)).ToArray());
            }
        }

        private void ShowDetail(SplitContainer split)
        {
            GridView detail = MainView.GetDetailView(MainView.FocusedRowHandle);
            split.Panel2Collapsed = detail == null;
            if (detail != null)
            {
                ShowView(detailGrid, detail);
            }
        }

        /// <summary>
        /// A right click on a column header opens the column menu, on a row the row menu.
        /// </summary>
        private void OnGridMouseUp(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            DataGridView.HitTestInfo hit = mainGrid.HitTest(e.X, e.Y);
            DXPopupMenu menu = hit.Type == DataGridViewHitTestType.Cell
                ? MainView.ShowPopupMenu(GridMenuType.Row, null, hit.RowIndex)
                : MainView.ShowPopupMenu(GridMenuType.Column, hit.ColumnIndex >= 0 ? (GridColumn)mainGrid.Columns[hit.ColumnIndex].Tag : null, -1);
            menu.Show(mainGrid, e.Location);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowInExpressionEditor { get; set; } = true;
    }

    public class GridColumn
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; }
        public int Width { get; set; } = 75;
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        [Browsable(false)]
        public GridView View { get; internal set; }
        [Browsable(false)]
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        internal PropertyDescriptor Property { get; set; }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn ColumnByFieldName(string fieldName)
        {
            return this.FirstOrDefault(c => c.FieldName == fieldName);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView
    {
        public string Name { get; set; }
    }

    public class ColumnView : BaseView
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewMenu : DXPopupMenu
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMenuType
    {
        Column,
        Row,
    }

    public class MasterRowEventArgs : EventArgs
    {
        public int RowHandle { get; internal set; }
        public int RelationIndex { get; internal set; }
    }

    public class MasterRowGetRelationCountEventArgs : MasterRowEventArgs
    {
        public int RelationCount { get; set; }
    }

    public class MasterRowGetRelationNameEventArgs : MasterRowEventArgs
    {
        public string RelationName { get; set; }
    }

    public class MasterRowGetChildListEventArgs : MasterRowEventArgs
    {
        public IList ChildList { get; set; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public GridMenuType MenuType { get; internal set; }
        public DXPopupMenu Menu { get; internal set; }
        public GridHitInfo HitInfo { get; internal set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject Empty { get; } = new AppearanceObject();
    }

    public class GridOptionsBehavior
    {
        /// <summary>
        /// In this stub this value is only stored, and cells are never editable whatever it holds,
        /// whereas DevExpress lets users edit cells unless editing is turned off.
        /// </summary>
        public bool ReadOnly { get; set; }
    }

    public class GridOptionsMenu
    {
        public DefaultBoolean ShowAddNewSummaryItem { get; set; }
        public bool ShowGroupSummaryEditorItem { get; set; }
    }

    /// <summary>
    /// None of these options changes what this stub draws, whereas DevExpress uses them to fit
    /// columns to the view width, size rows to their content and show the footer and the group
    /// panel.
    /// </summary>
    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; }
    }

    /// <summary>
    /// Rows of a list with columns from the item type's properties. A master row expands one of
    /// its relations into a detail view, which the grid control registers.
    /// </summary>
    public class GridView : ColumnView
    {
        private IList list;
        private readonly Dictionary<int, KeyValuePair<int, GridView>> details = new Dictionary<int, KeyValuePair<int, GridView>>();
        private int updateCount;

        internal event EventHandler Changed;

        public event EventHandler<MasterRowGetRelationCountEventArgs> MasterRowGetRelationCount;
        public event EventHandler<MasterRowGetRelationNameEventArgs> MasterRowGetRelationName;
        public event EventHandler<MasterRowGetRelationNameEventArgs> MasterRowGetRelationDisplayCaption;
        public event EventHandler<MasterRowGetChildListEventArgs> MasterRowGetChildList;
        public event EventHandler<PopupMenuShowingEventArgs> PopupMenuShowing;

        public GridControl GridControl { get; internal set; }
        public BaseView ParentView { get; private set; }
        public string LevelName { get; private set; }
        /// <summary>
        /// The caption of a detail view, from MasterRowGetRelationDisplayCaption.
        /// </summary>
        public string ViewCaption { get; private set; }
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        /// <summary>
        /// In this stub this is a plain property: setting it from code neither moves the on-screen
        /// current row nor raises an event, unlike DevExpress, which focuses the row and raises
        /// FocusedRowChanged.
        /// </summary>
        public int FocusedRowHandle { get; set; }
        public Form CustomizationForm { get; private set; }

        public int DataRowCount { get { return list == null ? 0 : list.Count; } }

        /// <summary>
        /// Columns are made from the item properties on the first binding; lists other than
        /// byte arrays are relations, not columns.
        /// </summary>
        internal void SetDataSource(IList source)
        {
            CollapseAllDetails();
            list = source;
            if (Columns.Count == 0 && source != null)
            {
                foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(source))
                {
                    if (typeof(IList).IsAssignableFrom(property.PropertyType) && property.PropertyType != typeof(byte[]))
                    {
                        continue;
                    }
                    Columns.Add(new GridColumn() { FieldName = property.Name, Caption = property.DisplayName, VisibleIndex = Columns.Count, View = this, Property = property });
                }
            }
            OnChanged();
        }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < DataRowCount ? list[rowHandle] : null;
        }

        internal string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            object value = row == null || column.Property == null ? null : column.Property.GetValue(row);
            return value is byte[] ? BitConverter.ToString((byte[])value) : column.DisplayFormat.GetDisplayText(value);
        }

        internal List<string[]> GetTextRows()
        {
            GridColumn[] visible = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToArray();
            var rows = new List<string[]>() { visible.Select(c => c.Caption).ToArray() };
            rows.AddRange(Enumerable.Range(0, DataRowCount).Select(r => visible.Select(c => GetRowCellDisplayText(r, c)).ToArray()));
            return rows;
        }

        private int GetRelationCount(int rowHandle)
        {
            var e = new MasterRowGetRelationCountEventArgs() { RowHandle = rowHandle };
            MasterRowGetRelationCount?.Invoke(this, e);
            return e.RelationCount;
        }

        public bool IsMasterRow(int rowHandle)
        {
            return GetRow(rowHandle) != null && GetRelationCount(rowHandle) > 0;
        }

        internal bool GetMasterRowExpanded(int rowHandle)
        {
            return details.ContainsKey(rowHandle);
        }

        internal GridView GetDetailView(int rowHandle)
        {
            return details.TryGetValue(rowHandle, out var detail) ? detail.Value : null;
        }

        public int GetVisibleDetailRelationIndex(int rowHandle)
        {
            return details.TryGetValue(rowHandle, out var detail) ? detail.Key : -1;
        }

        /// <summary>
        /// Shows the relation's child list in a new detail view, named and captioned through the
        /// MasterRowGet* events; a null or empty child list shows no detail.
        /// </summary>
        public void ExpandMasterRow(int rowHandle, int relationIndex)
        {
            CollapseMasterRow(rowHandle);
            if (!IsMasterRow(rowHandle) || relationIndex >= GetRelationCount(rowHandle))
            {
                return;
            }
            var name = new MasterRowGetRelationNameEventArgs() { RowHandle = rowHandle, RelationIndex = relationIndex };
            MasterRowGetRelationName?.Invoke(this, name);
            var childList = new MasterRowGetChildListEventArgs() { RowHandle = rowHandle, RelationIndex = relationIndex };
            MasterRowGetChildList?.Invoke(this, childList);
            if (childList.ChildList == null || childList.ChildList.Count == 0)
            {
                return;
            }
            var caption = new MasterRowGetRelationNameEventArgs() { RowHandle = rowHandle, RelationIndex = relationIndex, RelationName = name.RelationName };
            MasterRowGetRelationDisplayCaption?.Invoke(this, caption);
            var detail = new GridView() { GridControl = GridControl, ParentView = this, LevelName = name.RelationName, ViewCaption = caption.RelationName };
            detail.SetDataSource(childList.ChildList);
            details[rowHandle] = new KeyValuePair<int, GridView>(relationIndex, detail);
            GridControl.RegisterView(detail);
            OnChanged();
        }

        public void CollapseMasterRow(int rowHandle, int relationIndex)
        {
            if (GetVisibleDetailRelationIndex(rowHandle) == relationIndex)
            {
                CollapseMasterRow(rowHandle);
            }
        }

        private void CollapseMasterRow(int rowHandle)
        {
            if (details.TryGetValue(rowHandle, out var detail))
            {
                details.Remove(rowHandle);
                detail.Value.CollapseAllDetails();
                GridControl.RemoveView(detail.Value);
                OnChanged();
            }
        }

        public void SetMasterRowExpanded(int rowHandle, bool expand)
        {
            if (expand)
            {
                ExpandMasterRow(rowHandle, 0);
            }
            else
            {
                CollapseMasterRow(rowHandle);
            }
        }

        public void CollapseAllDetails()
        {
            foreach (int rowHandle in details.Keys.ToList())
            {
                CollapseMasterRow(rowHandle);
            }
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            updateCount--;
            OnChanged();
        }

        private void OnChanged()
        {
            if (updateCount == 0)
            {
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sizes every column to its longest text.
        /// </summary>
        public void BestFitColumns()
        {
            using (Graphics graphics = Graphics.FromImage(new Bitmap(1, 1)))
            {
                foreach (GridColumn column in Columns)
                {
                    IEnumerable<string> texts = Enumerable.Range(0, DataRowCount).Select(r => GetRowCellDisplayText(r, column)).Concat(new[] { column.Caption });
                    column.Width = (int)texts.Max(t => graphics.MeasureString(t, Control.DefaultFont).Width) + 10;
                }
            }
            OnChanged();
        }

        /// <summary>
        /// What a right click on a header or a row does: raises PopupMenuShowing with the view's
        /// default items and returns the menu to show.
        /// </summary>
        public DXPopupMenu ShowPopupMenu(GridMenuType menuType, GridColumn column, int rowHandle)
        {
            var menu = new DevExpress.XtraGrid.Menu.GridViewMenu();
            if (menuType == GridMenuType.Column)
            {
                menu.Items.Add(new DXMenuItem("Column Chooser", (sender, e) => ShowCustomization()));
                menu.Items.Add(new DXMenuItem("Best Fit (all columns)", (sender, e) => BestFitColumns()));
            }
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs() { MenuType = menuType, Menu = menu, HitInfo = new GridHitInfo() { Column = column, RowHandle = rowHandle } });
            return menu;
        }

        /// <summary>
        /// A window to show and hide columns.
        /// </summary>
        public void ShowCustomization()
        {
            if (CustomizationForm != null)
            {
                return;
            }
            var list = new CheckedListBox() { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (GridColumn column in Columns.Where(c => c.OptionsColumn.ShowInCustomizationForm))
            {
                list.Items.Add(column.FieldName, column.Visible);
            }
            list.ItemCheck += (sender, e) => { Columns.ColumnByFieldName((string)list.Items[e.Index]).Visible = e.NewValue == CheckState.Checked; OnChanged(); };
            CustomizationForm = new Form() { Text = "Customization", Width = 220, Height = 300, ShowInTaskbar = false };
            CustomizationForm.Controls.Add(list);
            CustomizationForm.FormClosed += (sender, e) => CustomizationForm = null;
            CustomizationForm.Show();
        }

        /// <summary>
        /// The options argument is ignored here and every listed setting is always written, whereas
        /// DevExpress uses the options to choose what the layout stores.
        /// </summary>
        public void SaveLayoutToStream(Stream stream, OptionsLayoutGrid options)
        {
            new XElement("GridLayout", new XAttribute("ShowFooter", OptionsView.ShowFooter),
                Columns.Select(c => new XElement("Column", new XAttribute("FieldName", c.FieldName), new XAttribute("Caption", c.Caption),
                    new XAttribute("Visible", c.Visible), new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width),
                    CellSettings.Save(c.AppearanceCell, c.DisplayFormat)))).Save(stream);
        }

        /// <summary>
        /// Applies a saved layout to the columns of the same field names; invalid data throws.
        /// </summary>
        public void RestoreLayoutFromStream(Stream stream, OptionsLayoutGrid options)
        {
            // As in SaveLayoutToStream, the options argument is ignored here, unlike DevExpress.
            XElement layout = XElement.Load(stream);
            if (layout.Name != "GridLayout")
            {
                throw new InvalidDataException("Not a grid layout");
            }
            OptionsView.ShowFooter = (bool)layout.Attribute("ShowFooter");
            foreach (XElement saved in layout.Elements("Column"))
            {
                GridColumn column = Columns.ColumnByFieldName((string)saved.Attribute("FieldName"));
                if (column != null)
                {
                    column.Caption = (string)saved.Attribute("Caption");
                    column.Visible = (bool)saved.Attribute("Visible");
                    column.VisibleIndex = (int)saved.Attribute("VisibleIndex");
                    column.Width = (int)saved.Attribute("Width");
                    CellSettings.Restore(saved, column.AppearanceCell, column.DisplayFormat);
                }
            }
            OnChanged();
        }

        public void ShowPrintPreview()
        {
            TextDocuments.ShowPreview(new ViewTable(this));
        }

        public void ExportToText(Stream stream, TextExportOptions options)
        {
            TextDocuments.ExportToText(new ViewTable(this), stream, options);
        }

        private class ViewTable : ITextTable
        {
            private readonly GridView view;

            public ViewTable(GridView view)
            {
                this.view = view;
            }

            public string Title { get { return view.Name; } }

            public List<string[]> GetTextRows() { return view.GetTextRows(); }
        }
    }
}
