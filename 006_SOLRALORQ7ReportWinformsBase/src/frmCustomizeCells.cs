using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;

namespace SOLRALOR.Q7.ReportWinformsBase
{
    /// <summary>
    /// Edits the look and display format of cells: of a grid column, of a pivot grid field, or of
    /// every field of a pivot grid. Changes apply at once; "make customization permanent" stores
    /// them with the layout.
    /// </summary>
    public class frmCustomizeCells : frmBase
    {
        private readonly PropertyGrid propertyGrid = new PropertyGrid() { Dock = DockStyle.Fill, ToolbarVisible = false };

        public frmCustomizeCells()
        {
            Text = "Customize Cells";
            Size = new System.Drawing.Size(350, 450);
            StartPosition = FormStartPosition.CenterParent;
            var btnOK = new DevExpress.XtraEditors.SimpleButton() { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(propertyGrid);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }

        internal static void Show(GridView gridView, GridColumn column)
        {
            Show(new object[] { column }, () => { gridView.BeginUpdate(); gridView.EndUpdate(); });
        }

        /// <summary>
        /// A null field edits all fields of the pivot grid.
        /// </summary>
        internal static void Show(PivotGridControl pivotGrid, PivotGridField field)
        {
            Show(field != null ? new object[] { field } : pivotGrid.Fields.Cast<object>().ToArray(), pivotGrid.RefreshData);
        }

        private static void Show(object[] cellOwners, MethodInvoker apply)
        {
            using (var frm = new frmCustomizeCells())
            {
                frm.propertyGrid.SelectedObjects = cellOwners;
                frm.propertyGrid.PropertyValueChanged += (sender, e) => apply();
                frm.ShowDialog();
            }
        }
    }
}
