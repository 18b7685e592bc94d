/*
 * Adds a calendar popup to a DevExpress combo box, opened by an extra predefined Close button next
 * to the usual dropdown. The button sets the editor's showCalendar flag before ShowPopup. The
 * popup form reads that flag to parent either its list box or a PopupCalendarControl, to size
 * itself and to route keys. It clears the flag in HidePopupForm, so a later ordinary dropdown
 * shows the list. While the calendar is shown, ResultValue is the picked DateTime, or null when it
 * is DateTime.MinValue, which stands for no date.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace SOLRALOR.Q7.ReportWinformsBase
{
    public class ComboBoxEditWithCalendar : CustomComboBoxEdit
    {
        /// <summary>
        /// Set by the button just before ShowPopup and cleared by the popup form on hide, so it
        /// chooses calendar or list for one opening only.
        /// </summary>
        internal bool showCalendar;

        /// <summary>
        /// Lets the calendar open even when the base editor would not open its popup.
        /// </summary>
        protected override bool CanShowPopup => showCalendar || base.CanShowPopup;

        public bool Nullable { get; set; }

        public bool DateWithTimePortion { get; set; }

        public ComboBoxEditWithCalendar()
        {
            // With the text editor hidden, a value can't be typed and can only be picked from a
            // popup.
            Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            var button = new EditorButton(ButtonPredefines.Close);
            button.Click += button_Click;
            Properties.Buttons.Add(button);
        }

        /// <summary>
        /// Acts as a toggle: an open popup of either kind is cancelled without taking its value,
        /// otherwise the calendar is opened.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            if (IsPopupOpen)
                CancelPopup();
            else
            {
                showCalendar = true;
                ShowPopup();
            }
        }

        protected override void
            properties_CustomDisplayText(object sender,
                                         CustomDisplayTextEventArgs e)
        {
            // This override does not call the base handler, so item display texts are not applied
            // here; a date such as 14:30 on some day shows as the short date alone.
            if (!DateWithTimePortion && e.Value is DateTime &&
                (DateTime)e.Value != DateTime.MinValue)
                e.DisplayText = ((DateTime)e.Value).ToShortDateString();
        }

        protected override PopupBaseForm CreatePopupForm() =>
            new ComboBoxEditWithCalendarPopupForm(this);
    }

    public class ComboBoxEditWithCalendarPopupForm : ComboBoxPopupListBoxForm
    {
        private ComboBoxEditWithCalendar ComboBoxEditWithCalendar =>
            (ComboBoxEditWithCalendar)OwnerEdit;

        private bool ShowCalendar
        {
            get => ComboBoxEditWithCalendar.showCalendar;
            set => ComboBoxEditWithCalendar.showCalendar = value;
        }

        public override object ResultValue
        {
            get
            {
                if (ShowCalendar)
                {
                    var dateTime = calendar.DateTime;
                    if (dateTime == DateTime.MinValue)
                        return null;
                    return dateTime;
                }
                return base.ResultValue;
            }
        }

        /// <summary>
        /// Reset each time the popup is shown and set by DateTimeCommit; a double-click closes the
        /// popup only after that.
        /// </summary>
        private bool dateTimeCommitted;
        private PopupCalendarControl calendar;

        public ComboBoxEditWithCalendarPopupForm(
            ComboBoxEditWithCalendar ownerEdit) : base(ownerEdit)
        {
            // The clear button is offered only when the owner allows a null value.
            calendar = new PopupCalendarControl()
            {
                ShowClearButton = ownerEdit.Nullable
            };

            if (ownerEdit.DateWithTimePortion)
                calendar.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;

            calendar.DateTimeChanged += calendar_DateTimeChanged;
            calendar.DateTimeCommit += calendar_DateTimeCommit;
            calendar.MouseDoubleClick += calendar_MouseDoubleClick;
            calendar.OkClick += calendar_OkClick;
            calendar.CancelClick += calendar_CancelClick;
        }

        private void calendar_DateTimeChanged(object sender, EventArgs e)
        {
            var dateTime = calendar.DateTime;

            // If only the time was set and the date is still empty, e.g. 0001-01-01 14:30, that
            // time is moved onto today, giving today at 14:30.
            if (dateTime > DateTime.MinValue && dateTime.Date == DateTime.MinValue)
                calendar.DateTime = DateTime.Today + (dateTime - DateTime.MinValue);
        }

        private void calendar_DateTimeCommit(object sender, EventArgs e)
        {
            dateTimeCommitted = true;
            // Committing with no date closes at once, and ResultValue then yields null.
            if (calendar.DateTime == DateTime.MinValue)
                ClosePopup();
        }

        // Only close popup if user actually "commited" by pressing enter. If popup opened 
        // using mouse clock on combobox button, popup does not close if user dobule-clicks 
        // over calendar
        private void calendar_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (dateTimeCommitted)
                ClosePopup();
        }

        private void calendar_OkClick(object sender, EventArgs e)
        {
            // OK with no date picked takes today instead of returning null.
            if (calendar.DateTime == DateTime.MinValue)
                calendar.DateTime = DateTime.Today;
            ClosePopup();
        }

        private void calendar_CancelClick(object sender, EventArgs e) =>
            CancelPopup();

        protected override System.Drawing.Size CalcFormSizeCore() =>
            ShowCalendar ? calendar.Size : base.CalcFormSizeCore();

        public override void ShowPopupForm()
        {
            dateTimeCommitted = false;

            if (ShowCalendar)
            {
                // Only one of the list box and the calendar is parented to the form at a time,
                // which also decides the size from CalcFormSizeCore.
                ListBox.Parent = null;
                // Preloads the current value; any EditValue that is not a DateTime starts the
                // calendar empty.
                if (OwnerEdit.EditValue is DateTime)
                    calendar.DateTime = (DateTime)OwnerEdit.EditValue;
                else
                    calendar.DateTime = DateTime.MinValue;
                calendar.Parent = this;
            }
            else
            {
                ListBox.Parent = this;
                calendar.Parent = null;
            }

            base.ShowPopupForm();
        }

        public override void HidePopupForm()
        {
            // Cleared after the base hide, so the next dropdown not opened by the button shows the
            // list.
            base.HidePopupForm();
            ShowCalendar = false;
        }

        public override void ProcessKeyDown(KeyEventArgs e)
        {
            if (ShowCalendar)
            {
                // Enter accepts and Escape cancels, and the key is still passed on to the calendar
                // afterwards.
                if (e.KeyCode == Keys.Return)
                {
                    ClosePopup();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    CancelPopup();
                    e.Handled = true;
                }

                calendar.ProcessKeyDown(e);
            }
            else
                base.ProcessKeyDown(e);
        }

        public override void ProcessKeyPress(KeyPressEventArgs e)
        {
            // Typed characters do not reach the base list handling while the calendar is shown.
            if (!ShowCalendar)
                base.ProcessKeyPress(e);
        }
    }
}
