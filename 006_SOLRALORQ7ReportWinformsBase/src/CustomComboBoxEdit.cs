/*
 * Lets a DevExpress combo box hold CustomComboBoxItem objects while its EditValue keeps only the
 * item's Value. Assigning an item unwraps it, and SelectedItem finds the first item whose Value
 * equals EditValue. When the text editor is not Standard, the shown text is that item's
 * DisplayText, refreshed as the popup closes.
 */
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace SOLRALOR.Q7.ReportWinformsBase
{
    public class CustomComboBoxEdit : ComboBoxEdit
    {
        public override object EditValue
        {
            get => base.EditValue;
            set
            {
                if (value is CustomComboBoxItem item)
                    value = item.Value;
                base.EditValue = value;
            }
        }

        public override object SelectedItem
        {
            get =>
                Properties.Items.OfType<CustomComboBoxItem>().
                           FirstOrDefault(item => Equals(item.Value, EditValue));
            set => base.SelectedItem = value;
        }

        public CustomComboBoxEdit()
        {
            Properties.CustomDisplayText += properties_CustomDisplayText;
        }

        protected virtual void
            properties_CustomDisplayText(object sender,
                                         CustomDisplayTextEventArgs e)
        {
            if (Properties.TextEditStyle != TextEditStyles.Standard &&
                SelectedItem is CustomComboBoxItem item)
                e.DisplayText = item.DisplayText;
        }

        protected override void OnPopupClosing(CloseUpEventArgs e)
        {
            base.OnPopupClosing(e);
            UpdateDisplayText();
        }
    }
}
