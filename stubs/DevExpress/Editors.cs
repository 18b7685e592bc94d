// Stand-in for DevExpress XtraEditors, XtraTab and XtraWaitForm (no registry serves DevExpress):
// editors built on System.Windows.Forms controls with EditValue, their change events and popups,
// group and split containers, tab pages and a progress panel. No skins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Mask
{
    public enum AutoCompleteType
    {
        Default,
        None,
        Strong,
        Optimistic,
    }

    public enum MaskType
    {
        None,
        DateTime,
        DateTimeAdvancingCaret,
        Numeric,
        RegEx,
        Regular,
        Simple,
    }

    public class MaskProperties
    {
        public string EditMask { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
        public bool BeepOnError { get; set; }
        public bool IgnoreMaskBlank { get; set; }
        public MaskType MaskType { get; set; }
        public char PlaceHolder { get; set; }
        public bool SaveLiteral { get; set; }
        public bool ShowPlaceHolders { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor,
    }

    public enum ButtonPredefines
    {
        Combo,
        Close,
        Ellipsis,
    }

    public enum BorderStyles
    {
        Default,
        NoBorder,
        Flat,
        HotFlat,
        Simple,
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; private set; }

        public event EventHandler Click;

        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
        internal event EventHandler Changed;

        public new void Add(EditorButton button)
        {
            base.Add(button);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(bool acceptValue)
        {
            AcceptValue = acceptValue;
        }

        public bool AcceptValue { get; set; }
    }

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state)
        {
            Index = index;
            State = state;
        }

        public int Index { get; private set; }
        public CheckState State { get; private set; }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value)
        {
            Description = description;
            Value = value;
        }

        public string Description { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>
    /// Items of a combo box; BeginUpdate/EndUpdate batch the change notification.
    /// </summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly List<object> items = new List<object>();
        private int updateCount;

        internal event EventHandler Changed;

        public int Count { get { return items.Count; } }
        public object this[int index] { get { return items[index]; } }
        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { updateCount--; OnChanged(); }
        public void Add(object item) { items.Add(item); OnChanged(); }
        public void Clear() { items.Clear(); OnChanged(); }
        public int IndexOf(object item) { return items.IndexOf(item); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        private void OnChanged()
        {
            if (updateCount == 0)
            {
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class CheckedListBoxItem
    {
        private CheckState checkState;

        public CheckedListBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        internal List<CheckedListBoxItemCollection> Owners { get; } = new List<CheckedListBoxItemCollection>();

        /// <summary>
        /// A change, also a programmatic one, raises ItemCheck on each list box showing the item.
        /// </summary>
        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                if (checkState == value)
                {
                    return;
                }
                checkState = value;
                foreach (CheckedListBoxItemCollection owner in Owners.ToArray())
                {
                    owner.OnItemCheck(this);
                }
            }
        }

        public override string ToString()
        {
            return Convert.ToString(Value);
        }
    }

    public class CheckedListBoxItemCollection : IEnumerable<CheckedListBoxItem>
    {
        private readonly List<CheckedListBoxItem> items = new List<CheckedListBoxItem>();
        private int updateCount;

        internal CheckedListBoxControl Control { get; set; }

        public int Count { get { return items.Count; } }
        public CheckedListBoxItem this[int index] { get { return items[index]; } }
        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { updateCount--; OnChanged(); }
        public CheckedListBoxItem[] ToArray() { return items.ToArray(); }
        public void Clear() { items.ForEach(i => i.Owners.Remove(this)); items.Clear(); OnChanged(); }
        public void RemoveAt(int index) { items[index].Owners.Remove(this); items.RemoveAt(index); OnChanged(); }

        /// <summary>
        /// A CheckedListBoxItem is added as it is, any other value is wrapped in a new one.
        /// </summary>
        public void Add(object value)
        {
            var item = value as CheckedListBoxItem ?? new CheckedListBoxItem(value);
            item.Owners.Add(this);
            items.Add(item);
            OnChanged();
        }

        public void AddRange(object[] values)
        {
            BeginUpdate();
            foreach (object value in values)
            {
                Add(value);
            }
            EndUpdate();
        }

        public IEnumerator<CheckedListBoxItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }

        internal void OnItemCheck(CheckedListBoxItem item)
        {
            if (Control != null)
            {
                Control.OnItemCheck(items.IndexOf(item), item);
            }
        }

        private void OnChanged()
        {
            if (updateCount == 0)
            {
                Control?.SyncItems();
            }
        }
    }

    /// <summary>
    /// A month calendar with optional time editing and OK, Cancel and Clear buttons;
    /// DateTime.MinValue stands for no date.
    /// </summary>
    public class PopupCalendarControl : UserControl
    {
        private readonly MonthCalendar month = new MonthCalendar() { MaxSelectionCount = 1 };
        private readonly DateTimePicker time = new DateTimePicker() { Format = DateTimePickerFormat.Time, ShowUpDown = true, Width = 90 };
        private readonly Button clear = new Button() { Text = "Clear", Width = 60 };
        private DateTime dateTime = DateTime.MinValue;

        public PopupCalendarControl()
        {
            var buttons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, Height = 30 };
            var ok = new Button() { Text = "OK", Width = 60 };
            var cancel = new Button() { Text = "Cancel", Width = 60 };
            ok.Click += (sender, e) => OkClick?.Invoke(this, EventArgs.Empty);
            cancel.Click += (sender, e) => CancelClick?.Invoke(this, EventArgs.Empty);
            clear.Click += (sender, e) => { DateTime = DateTime.MinValue; DateTimeCommit?.Invoke(this, EventArgs.Empty); };
            buttons.Controls.AddRange(new Control[] { time, ok, cancel, clear });
            month.Location = Point.Empty;
            month.DateSelected += (sender, e) => { DateTime = e.Start.Date + (CalendarTimeEditing == DefaultBoolean.True ? time.Value.TimeOfDay : TimeSpan.Zero); DateTimeCommit?.Invoke(this, EventArgs.Empty); };
            month.MouseDoubleClick += (sender, e) => OnMouseDoubleClick(e);
            time.ValueChanged += (sender, e) => { if (CalendarTimeEditing == DefaultBoolean.True) DateTime = DateTime.Date + time.Value.TimeOfDay; };
            Controls.Add(month);
            Controls.Add(buttons);
            Size = new Size(Math.Max(month.Width, 300), month.Height + buttons.Height);
        }

        public event EventHandler DateTimeChanged;
        public event EventHandler DateTimeCommit;
        public event EventHandler OkClick;
        public event EventHandler CancelClick;

        public bool ShowClearButton { get { return clear.Visible; } set { clear.Visible = value; } }

        public DefaultBoolean CalendarTimeEditing
        {
            get { return time.Visible ? DefaultBoolean.True : DefaultBoolean.False; }
            set { time.Visible = value == DefaultBoolean.True; }
        }

        public DateTime DateTime
        {
            get { return dateTime; }
            set
            {
                if (dateTime == value)
                {
                    return;
                }
                dateTime = value;
                if (value != DateTime.MinValue)
                {
                    month.SetDate(value.Date);
                    time.Value = new DateTime(2000, 1, 1) + value.TimeOfDay;
                }
                DateTimeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Arrow keys move the date by a day or a week, Enter commits it.
        /// </summary>
        public void ProcessKeyDown(KeyEventArgs e)
        {
            DateTime start = DateTime == DateTime.MinValue ? DateTime.Today : DateTime;
            switch (e.KeyCode)
            {
                case Keys.Left: DateTime = start.AddDays(-1); break;
                case Keys.Right: DateTime = start.AddDays(1); break;
                case Keys.Up: DateTime = start.AddDays(-7); break;
                case Keys.Down: DateTime = start.AddDays(7); break;
                case Keys.Return: DateTimeCommit?.Invoke(this, EventArgs.Empty); break;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem
    {
        public string Name { get; set; }

        internal event EventHandler Changed;

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem, ISupportInitialize
    {
        private int maxLength;

        public int MaxLength { get { return maxLength; } set { maxLength = value; OnChanged(); } }
        public bool ValidateOnEnterKey { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        /// <summary>
        /// The mask is stored but never applied, so typed text is not restricted in this stub,
        /// unlike DevExpress, where the text editor enforces the mask while typing.
        /// </summary>
        public MaskProperties Mask { get; } = new MaskProperties();
        public bool AutoHeight { get; set; }
        public string AccessibleDescription { get; set; }
        public string AccessibleName { get; set; }
        /// <summary>
        /// The prompt is never shown here, unlike DevExpress, which displays it in an empty editor.
        /// </summary>
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemComboBox : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemComboBox()
        {
            Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        }

        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnChanged(); } }

        public event EventHandler<CustomDisplayTextEventArgs> CustomDisplayText;

        internal string GetDisplayText(object value, string text)
        {
            var e = new CustomDisplayTextEventArgs(value, text);
            CustomDisplayText?.Invoke(this, e);
            return e.DisplayText;
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
    }

    public class RepositoryItemDateEdit : RepositoryItemTextEdit
    {
        public bool ShowClear { get; set; }
        public DefaultBoolean CalendarTimeEditing { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public HorzAlignment GlyphAlignment { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
    }

    public class RepositoryItemMemoExEdit : RepositoryItem
    {
    }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>
    /// The drop-down window of a combo box, shown below its editor.
    /// </summary>
    public class PopupBaseForm : Form
    {
        public PopupBaseForm(ComboBoxEdit ownerEdit)
        {
            OwnerEdit = ownerEdit;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
        }

        public ComboBoxEdit OwnerEdit { get; private set; }

        public virtual object ResultValue { get { return OwnerEdit.EditValue; } }

        public void ClosePopup() { OwnerEdit.ClosePopup(); }

        public void CancelPopup() { OwnerEdit.CancelPopup(); }

        public virtual void ShowPopupForm()
        {
            Location = OwnerEdit.PointToScreen(new Point(0, OwnerEdit.Height));
            Show(OwnerEdit.FindForm());
        }

        public virtual void HidePopupForm()
        {
            Hide();
        }

        /// <summary>
        /// Enter accepts, Escape cancels.
        /// </summary>
        public virtual void ProcessKeyDown(KeyEventArgs e)
        {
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
        }

        public virtual void ProcessKeyPress(KeyPressEventArgs e)
        {
        }

        protected virtual Size CalcFormSizeCore()
        {
            return new Size(OwnerEdit.Width, 150);
        }

        internal Size CalcFormSize()
        {
            return CalcFormSizeCore();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            ProcessKeyDown(e);
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            ProcessKeyPress(e);
            base.OnKeyPress(e);
        }
    }

    /// <summary>
    /// Lists the owner's items; a click on one closes the popup with it.
    /// </summary>
    public class ComboBoxPopupListBoxForm : PopupBaseForm
    {
        public ComboBoxPopupListBoxForm(ComboBoxEdit ownerEdit) : base(ownerEdit)
        {
            ListBox = new ListBox() { Dock = DockStyle.Fill, IntegralHeight = false };
            ListBox.Click += (sender, e) => ClosePopup();
            Controls.Add(ListBox);
        }

        public ListBox ListBox { get; private set; }

        public override object ResultValue
        {
            get { return ListBox.SelectedItem != null ? OwnerEdit.GetItemValue(ListBox.SelectedItem) : base.ResultValue; }
        }

        public override void ShowPopupForm()
        {
            ListBox.Items.Clear();
            ListBox.Items.AddRange(OwnerEdit.Properties.Items.Cast<object>().ToArray());
            ListBox.SelectedItem = OwnerEdit.SelectedItem;
            base.ShowPopupForm();
        }

        public override void ProcessKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down && ListBox.SelectedIndex < ListBox.Items.Count - 1)
            {
                ListBox.SelectedIndex++;
            }
            else if (e.KeyCode == Keys.Up && ListBox.SelectedIndex > 0)
            {
                ListBox.SelectedIndex--;
            }
            else
            {
                base.ProcessKeyDown(e);
            }
        }

        protected override Size CalcFormSizeCore()
        {
            return new Size(OwnerEdit.Width, Math.Min(200, Math.Max(1, OwnerEdit.Properties.Items.Count) * ListBox.ItemHeight + 4));
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
    }

    public class XtraForm : Form
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class BaseControl : Control
    {
    }

    /// <summary>
    /// An editor of one value, EditValue, which WinForms bindings follow through EditValueChanged.
    /// </summary>
    public class BaseEdit : BaseControl
    {
        private object editValue;

        /// <summary>
        /// Only EditValueChanged exists here. DevExpress also raises EditValueChanging before a
        /// change, which lets a handler cancel it.
        /// </summary>
        public event EventHandler EditValueChanged;

        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                {
                    return;
                }
                editValue = value;
                OnEditValueChanged();
            }
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A text box; typed text becomes EditValue, and EditValue is shown as text.
    /// </summary>
    public class TextEdit : BaseEdit
    {
        private readonly RepositoryItemTextEdit properties;
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel() { Dock = DockStyle.Right, Width = 0, WrapContents = false, Padding = Padding.Empty };
        private bool showingValue;

        protected readonly TextBox TextBox = new TextBox() { Dock = DockStyle.Fill };

        public TextEdit()
        {
            properties = CreateProperties();
            properties.Changed += (sender, e) => OnPropertiesChanged();
            Controls.Add(TextBox);
            Controls.Add(buttonPanel);
            Size = new Size(100, TextBox.PreferredHeight);
            TextBox.TextChanged += (sender, e) => { if (!showingValue) ParseEditText(TextBox.Text); };
            TextBox.KeyDown += (sender, e) => OnEditorKeyDown(e);
            TextBox.KeyPress += (sender, e) => OnEditorKeyPress(e);
        }

        public RepositoryItemTextEdit Properties { get { return properties; } }

        public override string Text
        {
            get { return TextBox.Text; }
            set { TextBox.Text = value; }
        }

        protected virtual RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        protected virtual void OnPropertiesChanged()
        {
            TextBox.MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
        }

        /// <summary>
        /// Typed text as the edit value; editors of other types parse it.
        /// </summary>
        protected virtual void ParseEditText(string text)
        {
            EditValue = text;
        }

        protected virtual string GetDisplayText()
        {
            return properties.DisplayFormat.GetDisplayText(EditValue);
        }

        public void UpdateDisplayText()
        {
            showingValue = true;
            try
            {
                string text = GetDisplayText();
                if (TextBox.Text != text && !TextBox.Focused)
                {
                    TextBox.Text = text;
                }
            }
            finally
            {
                showingValue = false;
            }
        }

        protected override void OnEditValueChanged()
        {
            UpdateDisplayText();
            base.OnEditValueChanged();
        }

        protected virtual void OnEditorKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && properties.ValidateOnEnterKey)
            {
                OnValidating(new CancelEventArgs());
                OnValidated(EventArgs.Empty);
            }
        }

        protected virtual void OnEditorKeyPress(KeyPressEventArgs e)
        {
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            UpdateDisplayText();
        }

        /// <summary>
        /// Shows the editor buttons right of the text, each calling its handler when clicked.
        /// </summary>
        internal void SetButtons(IEnumerable<EditorButton> buttons, Action<EditorButton> click)
        {
            buttonPanel.Controls.Clear();
            foreach (EditorButton editorButton in buttons)
            {
                var button = new Button() { Text = editorButton.Kind == ButtonPredefines.Combo ? "v" : editorButton.Kind == ButtonPredefines.Close ? "x" : "...", Size = new Size(22, TextBox.PreferredHeight), Margin = Padding.Empty };
                EditorButton current = editorButton;
                button.Click += (sender, e) => click(current);
                buttonPanel.Controls.Add(button);
            }
            buttonPanel.Width = buttonPanel.Controls.Count * 22;
        }
    }

    /// <summary>
    /// A text editor with a list of items in a drop-down popup.
    /// </summary>
    public class ComboBoxEdit : TextEdit
    {
        private PopupBaseForm popupForm;
        private int lastSelectedIndex = -1;

        public ComboBoxEdit()
        {
            Properties.Buttons.Changed += (sender, e) => SetButtons(Properties.Buttons, OnButtonClick);
            Properties.Items.Changed += (sender, e) => UpdateDisplayText();
            SetButtons(Properties.Buttons, OnButtonClick);
        }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        public event EventHandler SelectedIndexChanged;

        public virtual object SelectedItem
        {
            get { return Properties.Items.Cast<object>().FirstOrDefault(item => Equals(GetItemValue(item), EditValue)); }
            set { EditValue = GetItemValue(value); }
        }

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(SelectedItem); }
            set { SelectedItem = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public bool IsPopupOpen { get { return popupForm != null && popupForm.Visible; } }

        protected virtual bool CanShowPopup { get { return Properties.Items.Count > 0; } }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemComboBox();
        }

        /// <summary>
        /// The value an item stands for in EditValue: the item itself.
        /// </summary>
        internal protected virtual object GetItemValue(object item)
        {
            return item;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            TextBox.ReadOnly = Properties.TextEditStyle == TextEditStyles.DisableTextEditor;
            TextBox.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
        }

        protected override void ParseEditText(string text)
        {
            if (Properties.TextEditStyle == TextEditStyles.Standard)
            {
                base.ParseEditText(text);
            }
        }

        protected override string GetDisplayText()
        {
            object item = SelectedItem;
            return Properties.GetDisplayText(EditValue, item != null ? item.ToString() : base.GetDisplayText());
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            int index = SelectedIndex;
            if (index != lastSelectedIndex)
            {
                lastSelectedIndex = index;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnButtonClick(EditorButton button)
        {
            if (button.Kind != ButtonPredefines.Combo)
            {
                button.PerformClick();
            }
            else if (IsPopupOpen)
            {
                CancelPopup();
            }
            else
            {
                ShowPopup();
            }
        }

        public void ShowPopup()
        {
            if (IsPopupOpen || !CanShowPopup)
            {
                return;
            }
            if (popupForm == null)
            {
                popupForm = CreatePopupForm();
            }
            popupForm.Size = popupForm.CalcFormSize();
            popupForm.ShowPopupForm();
        }

        /// <summary>
        /// Takes the popup's result as the edit value and hides the popup.
        /// </summary>
        public void ClosePopup()
        {
            if (!IsPopupOpen)
            {
                return;
            }
            EditValue = popupForm.ResultValue;
            // This stub raises neither CloseUp nor Closed, unlike DevExpress popup editors, which
            // raise both when the popup closes.
            OnPopupClosing(new CloseUpEventArgs(true));
            popupForm.HidePopupForm();
        }

        public void CancelPopup()
        {
            if (IsPopupOpen)
            {
                popupForm.HidePopupForm();
            }
        }

        protected virtual PopupBaseForm CreatePopupForm()
        {
            return new ComboBoxPopupListBoxForm(this);
        }

        protected virtual void OnPopupClosing(CloseUpEventArgs e)
        {
        }

        protected override void OnEditorKeyDown(KeyEventArgs e)
        {
            if (IsPopupOpen)
            {
                popupForm.ProcessKeyDown(e);
            }
            else if (e.KeyCode == Keys.Down && e.Alt)
            {
                ShowPopup();
            }
            else
            {
                base.OnEditorKeyDown(e);
            }
        }

        protected override void OnEditorKeyPress(KeyPressEventArgs e)
        {
            if (IsPopupOpen)
            {
                popupForm.ProcessKeyPress(e);
            }
        }
    }

    /// <summary>
    /// A combo box of ImageComboBoxItems whose EditValue is the chosen item's Value.
    /// </summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        /// <summary>
        /// Items are shown by their Description only, with no images, unlike DevExpress, which
        /// draws each item's image beside its text.
        /// </summary>
        internal protected override object GetItemValue(object item)
        {
            return item is ImageComboBoxItem ? ((ImageComboBoxItem)item).Value : item;
        }
    }

    /// <summary>
    /// A date editor: typed text is parsed with the current culture, empty text is null.
    /// </summary>
    public class DateEdit : TextEdit
    {
        public event EventHandler DateTimeChanged;

        /// <summary>
        /// This stub never reads ShowClear or CalendarTimeEditing and has no drop-down calendar,
        /// unlike DevExpress, whose DateEdit opens a calendar popup from its button.
        /// </summary>
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemDateEdit();
        }

        protected override void ParseEditText(string text)
        {
            DateTime value;
            if (string.IsNullOrWhiteSpace(text))
            {
                EditValue = null;
            }
            else if (DateTime.TryParse(text, out value))
            {
                EditValue = value;
            }
        }

        protected override string GetDisplayText()
        {
            return EditValue is DateTime ? ((DateTime)EditValue).ToString(string.IsNullOrEmpty(Properties.DisplayFormat.FormatString) ? "d" : Properties.DisplayFormat.FormatString) : string.Empty;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            DateTimeChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox checkBox = new CheckBox() { Dock = DockStyle.Fill };

        public CheckEdit()
        {
            Controls.Add(checkBox);
            checkBox.CheckedChanged += (sender, e) => { EditValue = checkBox.Checked; CheckedChanged?.Invoke(this, EventArgs.Empty); };
        }

        public event EventHandler CheckedChanged;

        /// <summary>
        /// GlyphAlignment is never applied, so the WinForms check box keeps its default left glyph,
        /// unlike DevExpress, which places the glyph as the property says.
        /// </summary>
        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();

        public bool Checked
        {
            get { return checkBox.Checked; }
            set { checkBox.Checked = value; }
        }

        public override string Text
        {
            get { return checkBox.Text; }
            set { checkBox.Text = value; }
        }
    }

    /// <summary>
    /// A list of CheckedListBoxItems with check boxes; every CheckState change raises ItemCheck.
    /// </summary>
    public class CheckedListBoxControl : BaseControl
    {
        private readonly CheckedListBox list = new CheckedListBox() { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        private bool syncing;

        public CheckedListBoxControl()
        {
            Items = new CheckedListBoxItemCollection() { Control = this };
            Controls.Add(list);
            Size = new Size(120, 95);
            list.ItemCheck += (sender, e) =>
            {
                if (!syncing)
                {
                    CheckedListBoxItem item = Items[e.Index];
                    BeginInvoke(new Action(() => item.CheckState = e.NewValue));
                }
            };
        }

        public event EventHandler<DevExpress.XtraEditors.Controls.ItemCheckEventArgs> ItemCheck;

        public CheckedListBoxItemCollection Items { get; private set; }
        /// <summary>
        /// The flag is stored but ignored, so typing does not jump to a matching item, unlike
        /// DevExpress with IncrementalSearch on.
        /// </summary>
        public bool IncrementalSearch { get; set; }

        public object SelectedItem
        {
            get { return list.SelectedIndex >= 0 ? Items[list.SelectedIndex] : null; }
            set { list.SelectedIndex = Items.ToList().IndexOf(value as CheckedListBoxItem); }
        }

        public override string Text
        {
            get { return SelectedItem != null ? SelectedItem.ToString() : string.Empty; }
            set { }
        }

        internal void OnItemCheck(int index, CheckedListBoxItem item)
        {
            syncing = true;
            try
            {
                list.SetItemCheckState(index, item.CheckState);
            }
            finally
            {
                syncing = false;
            }
            ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, item.CheckState));
        }

        internal void SyncItems()
        {
            syncing = true;
            try
            {
                int selected = list.SelectedIndex;
                list.Items.Clear();
                foreach (CheckedListBoxItem item in Items)
                {
                    list.Items.Add(item, item.CheckState);
                }
                list.SelectedIndex = selected < list.Items.Count ? selected : -1;
            }
            finally
            {
                syncing = false;
            }
        }
    }

    public class SimpleButton : Button
    {
        /// <summary>
        /// The style is stored but ignored; the button always draws as a standard WinForms button,
        /// unlike DevExpress, which changes its border.
        /// </summary>
        public BorderStyles ButtonStyle { get; set; }
    }

    public delegate void GroupCaptionCustomDrawEventHandler(object sender, GroupCaptionCustomDrawEventArgs e);

    public class GroupCaptionCustomDrawEventArgs : EventArgs
    {
        internal GroupCaptionCustomDrawEventArgs(Graphics graphics, Rectangle captionBounds, AppearanceObject appearanceCaption)
        {
            Graphics = graphics;
            CaptionBounds = captionBounds;
            Cache = new GraphicsCache(graphics);
            Painter = new ObjectPainter() { Graphics = graphics };
            Info = new GroupObjectInfoArgs() { AppearanceCaption = appearanceCaption };
        }

        public Graphics Graphics { get; private set; }
        public Rectangle CaptionBounds { get; private set; }
        public GraphicsCache Cache { get; private set; }
        public ObjectPainter Painter { get; private set; }
        public GroupObjectInfoArgs Info { get; private set; }
        public bool Handled { get; set; }
    }

    /// <summary>
    /// A container with a caption bar; CustomDrawCaption may paint the caption itself.
    /// </summary>
    public class GroupControl : BaseControl
    {
        /// <summary>
        /// The caption bar keeps this fixed height, unlike DevExpress, where it follows the skin
        /// and font.
        /// </summary>
        private const int CaptionHeight = 22;

        public GroupControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Size = new Size(200, 100);
        }

        public event GroupCaptionCustomDrawEventHandler CustomDrawCaption;

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(2, CaptionHeight, Math.Max(0, Width - 4), Math.Max(0, Height - CaptionHeight - 2)); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var caption = new Rectangle(0, 0, Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, caption);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            var args = new GroupCaptionCustomDrawEventArgs(e.Graphics, caption, AppearanceCaption);
            CustomDrawCaption?.Invoke(this, args);
            if (!args.Handled)
            {
                TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.Font, caption, AppearanceCaption.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }
    }

    public enum SplitPanelVisibility
    {
        Both,
        Panel1,
        Panel2,
    }

    public class SplitGroupPanel : Panel
    {
    }

    /// <summary>
    /// Two panels side by side (Horizontal) or stacked, split at SplitterPosition; one may be
    /// hidden.
    /// </summary>
    public class SplitContainerControl : BaseControl
    {
        private SplitPanelVisibility panelVisibility;
        private bool horizontal = true;
        private int splitterPosition = 100;

        public SplitContainerControl()
        {
            Controls.Add(Panel1);
            Controls.Add(Panel2);
            Size = new Size(400, 300);
        }

        public SplitGroupPanel Panel1 { get; } = new SplitGroupPanel();
        public SplitGroupPanel Panel2 { get; } = new SplitGroupPanel();

        public SplitPanelVisibility PanelVisibility { get { return panelVisibility; } set { panelVisibility = value; PerformLayout(); } }
        public bool Horizontal { get { return horizontal; } set { horizontal = value; PerformLayout(); } }
        public int SplitterPosition { get { return splitterPosition; } set { splitterPosition = value; PerformLayout(); } }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Rectangle all = ClientRectangle;
            Panel1.Visible = panelVisibility != SplitPanelVisibility.Panel2;
            Panel2.Visible = panelVisibility != SplitPanelVisibility.Panel1;
            if (panelVisibility != SplitPanelVisibility.Both)
            {
                (Panel1.Visible ? Panel1 : Panel2).Bounds = all;
                return;
            }
            // The 4-pixel gap is only spacing, and the user cannot drag it, unlike DevExpress,
            // where the splitter can be moved with the mouse to change SplitterPosition.
            const int splitter = 4;
            if (horizontal)
            {
                Panel1.Bounds = new Rectangle(0, 0, splitterPosition, all.Height);
                Panel2.Bounds = new Rectangle(splitterPosition + splitter, 0, Math.Max(0, all.Width - splitterPosition - splitter), all.Height);
            }
            else
            {
                Panel1.Bounds = new Rectangle(0, 0, all.Width, splitterPosition);
                Panel2.Bounds = new Rectangle(0, splitterPosition + splitter, all.Width, Math.Max(0, all.Height - splitterPosition - splitter));
            }
        }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
    }

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly TabControl owner;

        internal XtraTabPageCollection(TabControl owner)
        {
            this.owner = owner;
        }

        public int Count { get { return owner.TabPages.Count; } }
        public XtraTabPage this[int index] { get { return (XtraTabPage)owner.TabPages[index]; } }

        /// <summary>
        /// Adds a new, visible page and returns it.
        /// </summary>
        public XtraTabPage Add()
        {
            var page = new XtraTabPage();
            owner.TabPages.Add(page);
            return page;
        }

        public IEnumerator<XtraTabPage> GetEnumerator() { return owner.TabPages.Cast<XtraTabPage>().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        public new XtraTabPageCollection TabPages { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>
    /// Shows a caption and a description, e.g. how many records are loaded.
    /// </summary>
    public class ProgressPanel : Control
    {
        private string description;

        public ProgressPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Setting Caption does not repaint, unlike Description, so a new caption appears only at
        /// the next paint. DevExpress shows the new caption at once.
        /// </summary>
        public string Caption { get; set; }

        public string Description
        {
            get { return description; }
            set { description = value; Invalidate(); }
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>
        /// Only the two text lines are drawn, with no animated wait indicator, unlike DevExpress,
        /// whose progress panel shows one.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Caption, AppearanceCaption.Font ?? Font, new Point(10, 10), ForeColor);
            TextRenderer.DrawText(e.Graphics, Description, AppearanceDescription.Font ?? Font, new Point(10, 35), ForeColor);
        }
    }
}
