/*
 * Shows a modal title editor that reports each edit to a callback, using the default text when the
 * box is empty and flagging whether the result equals that default.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using SOLRALOR.Q7.Base;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraPivotGrid;

namespace SOLRALOR.Q7.ReportWinformsBase
{
    public partial class frmEnterTitle : frmBase
    {
        Action<string, bool> applyChange;
        string defaultText;

        public frmEnterTitle()
        {
            InitializeComponent();
        }

        private void edTitle_EditValueChanged(object sender, EventArgs e)
        {
            string txt = edTitle.Text;
            if (String.IsNullOrEmpty(txt))
            {
                txt = defaultText;
            }
            // The flag is also true when an empty box falls back to the default; a null default
            // with empty input gives null and false.
            applyChange(txt, txt?.Equals(defaultText) ?? false);
        }

        internal static void Show(string currentText, string defaultText, Action<string, bool> applyChange)
        {
            frmEnterTitle frmEnterTitle = new frmEnterTitle();
            // Set before Text, because assigning Text can raise EditValueChanged, which reads
            // both.
            frmEnterTitle.applyChange = applyChange;
            frmEnterTitle.defaultText = defaultText;
            frmEnterTitle.edTitle.Text = currentText;
            frmEnterTitle.ShowDialog();
            frmEnterTitle.Dispose();
        }
    }
}
