// Stand-in for DevExpress XtraPivotGrid and XtraCharts (no registry serves DevExpress): no
// aggregation and no chart drawing. A pivot grid lists its fields above the rows of its data
// source; a chart bound to a pivot grid lists the same data under its title. Both save their
// settings as XML layouts.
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
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraPivotGrid
{
    /// <summary>
    /// RetrieveFields turns the item properties of an IList data source into fields. RefreshData
    /// rebuilds the header labels and grid rows from the visible fields in AreaIndex order, then
    /// raises DataChanged. A ChartControl whose DataSource is a pivot grid listens for DataChanged,
    /// repaints when it fires and draws the pivot grid's text rows under its title. ChartWizard
    /// edits that title and swaps the diagram between 2D and 3D. Field layouts reuse the grid
    /// stub's CellSettings for colours and formats.
    /// </summary>
    public enum PivotGridMenuType
    {
        Header,
        HeaderArea,
    }

    public class PivotGridHitInfo
    {
        public PivotGridField HeaderField { get; internal set; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PivotGridMenuType MenuType { get; internal set; }
        public DXPopupMenu Menu { get; internal set; }
        public PivotGridHitInfo HitInfo { get; internal set; }
    }

    public class PivotGridOptionsLayout
    {
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public bool StoreDataSettings { get; set; }
        public bool StoreVisualOptions { get; set; }
        public bool StoreLayoutOptions { get; set; }
        public bool AddNewGroups { get; set; }
        public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
    }

    public class PivotGridField
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
        [Browsable(false)]
        public Type DataType { get; internal set; }
        public bool Visible { get; set; } = true;
        public int AreaIndex { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        [Browsable(false)]
        public PivotGridControl PivotGrid { get; internal set; }
        internal PropertyDescriptor Property { get; set; }
    }

    public class PivotGridFieldCollection : List<PivotGridField>
    {
    }

    public class PivotGridControl : Control, ITextTable
    {
        private readonly FlowLayoutPanel headerArea = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 28, BackColor = SystemColors.ControlLight };
        private readonly DataGridView rows = new DataGridView() { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };

        public PivotGridControl()
        {
            Controls.Add(rows);
            Controls.Add(headerArea);
            headerArea.MouseUp += (sender, e) => { if (e.Button == MouseButtons.Right) ShowPopupMenu(PivotGridMenuType.HeaderArea, null).Show(headerArea, e.Location); };
        }

        public event EventHandler<PopupMenuShowingEventArgs> PopupMenuShowing;

        public object DataSource { get; set; }
        public PivotGridFieldCollection Fields { get; } = new PivotGridFieldCollection();
        public Form CustomizationForm { get; private set; }

        internal event EventHandler DataChanged;

        private IList List { get { return DataSource as IList ?? new object[0]; } }

        /// <summary>
        /// One field per property of the item type; a source without item properties gives one
        /// object field named "Column".
        /// </summary>
        public void RetrieveFields()
        {
            Fields.Clear();
            foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(List))
            {
                if (!typeof(IList).IsAssignableFrom(property.PropertyType) || property.PropertyType == typeof(byte[]))
                {
                    Fields.Add(new PivotGridField() { FieldName = property.Name, Caption = property.DisplayName, DataType = property.PropertyType, AreaIndex = Fields.Count, PivotGrid = this, Property = property });
                }
            }
            if (Fields.Count == 0)
            {
                Fields.Add(new PivotGridField() { FieldName = "Column", Caption = "Column", DataType = typeof(object), PivotGrid = this });
            }
            RefreshData();
        }

        public void RefreshData()
        {
            headerArea.Controls.Clear();
            rows.Columns.Clear();
            foreach (PivotGridField field in VisibleFields)
            {
                var header = new Label() { Text = field.Caption, AutoSize = true, BorderStyle = BorderStyle.FixedSingle, Margin = new Padding(3) };
                PivotGridField current = field;
                header.MouseUp += (sender, e) => { if (e.Button == MouseButtons.Right) ShowPopupMenu(PivotGridMenuType.Header, current).Show(header, e.Location); };
                headerArea.Controls.Add(header);
                rows.Columns.Add(field.FieldName, field.Caption);
                rows.Columns[field.FieldName].DefaultCellStyle.ForeColor = field.AppearanceCell.ForeColor;
                rows.Columns[field.FieldName].DefaultCellStyle.BackColor = field.AppearanceCell.BackColor;
            }
            foreach (string[] row in ((ITextTable)this).GetTextRows().Skip(1))
            {
                rows.Rows.Add(row);
            }
            DataChanged?.Invoke(this, EventArgs.Empty);
        }

        private IEnumerable<PivotGridField> VisibleFields
        {
            get { return Fields.Where(f => f.Visible && f.Property != null).OrderBy(f => f.AreaIndex); }
        }

        string ITextTable.Title { get { return Name; } }

        List<string[]> ITextTable.GetTextRows()
        {
            PivotGridField[] fields = VisibleFields.ToArray();
            var text = new List<string[]>() { fields.Select(f => f.Caption).ToArray() };
            text.AddRange(List.Cast<object>().Select(row => fields.Select(f => f.DisplayFormat.GetDisplayText(f.Property.GetValue(row))).ToArray()));
            return text;
        }

        /// <summary>
        /// What a right click on a field header or on the empty header area does: raises
        /// PopupMenuShowing with the default items and returns the menu to show.
        /// </summary>
        public DXPopupMenu ShowPopupMenu(PivotGridMenuType menuType, PivotGridField field)
        {
            var menu = new DXPopupMenu();
            menu.Items.Add(new DXMenuItem("Show Field List", (sender, e) => ShowCustomization()));
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs() { MenuType = menuType, Menu = menu, HitInfo = new PivotGridHitInfo() { HeaderField = field } });
            return menu;
        }

        /// <summary>
        /// A window to show and hide fields.
        /// </summary>
        public void ShowCustomization()
        {
            if (CustomizationForm != null)
            {
                return;
            }
            var list = new CheckedListBox() { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (PivotGridField field in Fields)
            {
                list.Items.Add(field.FieldName, field.Visible);
            }
            list.ItemCheck += (sender, e) => { Fields[e.Index].Visible = e.NewValue == CheckState.Checked; BeginInvoke(new Action(RefreshData)); };
            CustomizationForm = new Form() { Text = "Field List", Width = 220, Height = 300, ShowInTaskbar = false };
            CustomizationForm.Controls.Add(list);
            CustomizationForm.FormClosed += (sender, e) => CustomizationForm = null;
            CustomizationForm.Show();
        }

        public void SaveLayoutToStream(Stream stream, PivotGridOptionsLayout options)
        {
            // The options argument is ignored here and every listed setting is always written,
            // whereas DevExpress uses the options to choose what the layout stores.
            new XElement("PivotGridLayout", Fields.Select(f => new XElement("Field", new XAttribute("FieldName", f.FieldName), new XAttribute("Caption", f.Caption),
                new XAttribute("Visible", f.Visible), new XAttribute("AreaIndex", f.AreaIndex), DevExpress.XtraGrid.CellSettings.Save(f.AppearanceCell, f.DisplayFormat)))).Save(stream);
        }

        /// <summary>
        /// Applies a saved layout to the fields of the same names; invalid data throws.
        /// </summary>
        public void RestoreLayoutFromStream(Stream stream, PivotGridOptionsLayout options)
        {
            // As in SaveLayoutToStream, the options argument is ignored here, unlike DevExpress.
            XElement layout = XElement.Load(stream);
            if (layout.Name != "PivotGridLayout")
            {
                throw new InvalidDataException("Not a pivot grid layout");
            }
            foreach (XElement saved in layout.Elements("Field"))
            {
                PivotGridField field = Fields.FirstOrDefault(f => f.FieldName == (string)saved.Attribute("FieldName"));
                if (field != null)
                {
                    field.Caption = (string)saved.Attribute("Caption");
                    field.Visible = (bool)saved.Attribute("Visible");
                    field.AreaIndex = (int)saved.Attribute("AreaIndex");
                    DevExpress.XtraGrid.CellSettings.Restore(saved, field.AppearanceCell, field.DisplayFormat);
                }
            }
            RefreshData();
        }

        public void ShowPrintPreview()
        {
            TextDocuments.ShowPreview(this);
        }

        public void ExportToText(Stream stream, TextExportOptions options)
        {
            TextDocuments.ExportToText(this, stream, options);
        }
    }
}

namespace DevExpress.XtraCharts
{
    public class Diagram
    {
    }

    public class Diagram3D : Diagram
    {
        /// <summary>
        /// These flags are only stored in this stub, so they never turn on mouse rotation, zooming
        /// or scrolling, as they do in DevExpress.
        /// </summary>
        public bool RuntimeRotation { get; set; }
        public bool RuntimeZooming { get; set; }
        public bool RuntimeScrolling { get; set; }
    }

    /// <summary>
    /// Shows its title and the rows of its data source, a pivot grid.
    /// </summary>
    public class ChartControl : Control, ITextTable
    {
        private object dataSource;

        public ChartControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource is PivotGridControl)
                {
                    ((PivotGridControl)dataSource).DataChanged -= OnDataChanged;
                }
                dataSource = value;
                if (value is PivotGridControl)
                {
                    ((PivotGridControl)value).DataChanged += OnDataChanged;
                }
                Invalidate();
            }
        }

        public Diagram Diagram { get; set; } = new Diagram();

        /// <summary>
        /// The chart's title, part of its layout.
        /// </summary>
        public string Title { get; set; } = string.Empty;

        private void OnDataChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        string ITextTable.Title { get { return Title; } }

        List<string[]> ITextTable.GetTextRows()
        {
            return dataSource is ITextTable ? ((ITextTable)dataSource).GetTextRows() : new List<string[]>();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var text = new List<string>() { Title };
            text.AddRange(((ITextTable)this).GetTextRows().Select(r => string.Join(" | ", r)));
            TextRenderer.DrawText(e.Graphics, string.Join(Environment.NewLine, text), Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter);
        }

        /// <summary>
        /// Saves the title and whether the diagram is 3D.
        /// </summary>
        public void SaveToStream(Stream stream)
        {
            // Only the title and the kind of diagram are written, whereas DevExpress saves the
            // whole chart, series and diagram settings included.
            new XElement("ChartLayout", new XAttribute("Title", Title), new XAttribute("Diagram3D", Diagram is Diagram3D)).Save(stream);
        }

        /// <summary>
        /// Loads a saved layout, which binds no data source; invalid data throws.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            XElement layout = XElement.Load(stream);
            if (layout.Name != "ChartLayout")
            {
                throw new InvalidDataException("Not a chart layout");
            }
            DataSource = null;
            Title = (string)layout.Attribute("Title");
            Diagram = (bool)layout.Attribute("Diagram3D") ? new Diagram3D() : new Diagram();
        }

        public void ShowPrintPreview()
        {
            TextDocuments.ShowPreview(this);
        }
    }
}

namespace DevExpress.XtraCharts.Wizard
{
    /// <summary>
    /// Edits the chart's title and whether it is drawn in 3D.
    /// </summary>
    public class ChartWizard
    {
        private readonly ChartControl chart;

        public ChartWizard(ChartControl chart)
        {
            this.chart = chart;
        }

        public DialogResult ShowDialog()
        {
            using (var form = new Form() { Text = "Chart Wizard", Width = 320, Height = 150, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                var title = new TextBox() { Text = chart.Title, Left = 10, Top = 10, Width = 280 };
                var threeD = new CheckBox() { Text = "3D", Checked = chart.Diagram is Diagram3D, Left = 10, Top = 40 };
                var ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Left = 130, Top = 75 };
                var cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 210, Top = 75 };
                form.Controls.AddRange(new Control[] { title, threeD, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    chart.Title = title.Text;
                    chart.Diagram = threeD.Checked ? new Diagram3D() : new Diagram();
                    chart.Invalidate();
                }
                return result;
            }
        }
    }
}
