/*
 * Tests the parameter panel built from a provider's parameters, its multi-select context menu, the
 * progress dialog that loads report data, the title and cell dialogs, the caption close button,
 * exception routing and two custom combo boxes. PanelProvider offers six parameters of different
 * kinds, some with proposal lists, plus a validation rule and a Load delegate that
 * ProvideReportData forwards to. Tests that need a host create a HostForm first. Handlers for
 * modal dialogs are queued with UiTest.WhenShown before the blocking call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using SOLRALOR.Q7.Base;
using SOLRALOR.Q7.ReportWinformsBase;
using Xunit;

namespace SOLRALOR.Q7.Tests.WinForms
{
    public class WinFormsTests
    {
        private class PanelProvider : ProviderBase
        {
            public readonly ParameterString Name = new ParameterString("Name", CultureInfo.InvariantCulture) { Title = "Name", Hint = "Part of the name" };
            public readonly ParameterDateNullable Since = new ParameterDateNullable("Since", CultureInfo.InvariantCulture);
            /// <summary>
            /// Hidden from the UI, so ShowUIVisibleOnly(true) hides this parameter's group, the
            /// third one.
            /// </summary>
            public readonly ParameterBoolean Active = new ParameterBoolean("Active", CultureInfo.InvariantCulture) { IsUIVisible = false };
            public readonly ParameterInt32 Country = new ParameterInt32("Country", CultureInfo.InvariantCulture);
            public readonly ParameterInt32Nullable Tags = new ParameterInt32Nullable("Tags", CultureInfo.InvariantCulture);
            public readonly ParameterDateTime Due = new ParameterDateTime("Due", CultureInfo.InvariantCulture);
            public Func<LoadProgressDelegate, object> Load;

            public PanelProvider() : base(null, null, CultureInfo.InvariantCulture, null)
            {
                // Proposals "#1" and "#2" feed the combo box asserted later.
                Country.UpdateValueProposalsList(List(1, 2));
                // With these settings the panel shows Tags as a checked list box with a null
                // check, as the type list below expects.
                Tags.SetProposalModeProperties(false, true);
                Tags.UpdateValueProposalsList(List<int?>(1, 2, 3));
                // With these settings Due gets the combo box with a calendar.
                Due.SetProposalModeProperties(true, false);
                var dates = new DualList<string, DateTime>();
                dates.Add("New year", new DateTime(2027, 1, 1));
                Due.UpdateValueProposalsList(dates);
            }

            /// <summary>
            /// Display text is "#" plus the value; for example, List(5, 6) gives "#5" and "#6".
            /// </summary>
            public static DualList<string, T> List<T>(params T[] values)
            {
                var list = new DualList<string, T>();
                foreach (T value in values) list.Add("#" + value, value);
                return list;
            }

            protected override ParameterBase[] ProvideParametersInternal() { return new ParameterBase[] { Name, Since, Active, Country, Tags, Due }; }

            protected override bool ValidateParametersInternal(out string message)
            {
                // "Bad name" takes precedence over Active. With neither case, the message is null
                // and validation passes.
                message = Name.Value == "bad" ? "Bad name" : Active.Value ? "Active chosen" : null;
                return message == null;
            }

            /// <summary>
            /// Load must be assigned before data is requested; each test swaps it to load, throw or
            /// wait for abort.
            /// </summary>
            public override object ProvideReportData(LoadProgressDelegate progressCallback) { return Load(progressCallback); }

            public override Type GetReportDataType() { return typeof(object); }
        }

        private static T Editor<T>(ucReportParameters panel, int index) where T : Control
        {
            // Groups in the flow panel follow the order of ProvideParametersInternal. First takes
            // the first matching editor inside the group.
            return panel.FlowLayoutPanel.Controls[index].Descendants().OfType<T>().First();
        }

        [Fact]
        public void ParameterPanelEditsParametersAndShowsValidation()
        {
            var provider = new PanelProvider();
            string shown = null;
            using (var form = new HostForm())
            {
                var panel = new ucReportParameters(provider, message => shown = message) { Dock = DockStyle.Fill, Parent = form };
                panel.InitParameterControls();
                Assert.Equal(6, panel.ParametersCount);
                // Each group holds one editor besides any null CheckEdit, and the editor types
                // follow the parameter order.
                Assert.Equal(new[] { typeof(TextEdit), typeof(DateEdit), typeof(ImageComboBoxEdit), typeof(CustomComboBoxEdit), typeof(CheckedListBoxControl), typeof(ComboBoxEditWithCalendar) },
                    panel.FlowLayoutPanel.Controls.Cast<Control>().Select(g => g.Controls.OfType<BaseControl>().Single(c => !(c is CheckEdit)).GetType()));
                Assert.Equal("Name", panel.FlowLayoutPanel.Controls[0].Text);
                // Only the two nullable parameters, Since and Tags, get a CheckEdit.
                Assert.Equal(new[] { false, true, false, false, true, false }, panel.FlowLayoutPanel.Controls.Cast<Control>().Select(g => g.Controls.OfType<CheckEdit>().Any()));

                var name = Editor<TextEdit>(panel, 0);
                Assert.Equal(100, name.Properties.MaxLength);
                name.EditValue = "bad";
                // The value is written on Validated, as on focus loss, and then validation reports
                // "Bad name" through the callback.
                UiTest.Raise(name, "OnValidated", EventArgs.Empty);
                Assert.Equal("bad", provider.Name.Value);
                Assert.Equal("Bad name", shown);

                // Index 0 sets Active to true. The name is still bad, so the message does not
                // change.
                Editor<ImageComboBoxEdit>(panel, 2).SelectedIndex = 0;
                Assert.True(provider.Active.Value);
                provider.Name.Value = "ok";
                Editor<ImageComboBoxEdit>(panel, 2).SelectedIndex = 1;
                Assert.False(provider.Active.Value);
                // With name "ok" and Active false, validation passes and the callback receives
                // null.
                Assert.Null(shown);

                var country = Editor<CustomComboBoxEdit>(panel, 3);
                Assert.Equal(new[] { "#1", "#2" }, country.Properties.Items.Cast<CustomComboBoxItem>().Select(i => i.DisplayText));
                country.SelectedIndex = 1;
                Assert.Equal(2, provider.Country.Value);
                provider.Country.UpdateValueProposalsList(PanelProvider.List(5, 6));
                // Refresh rebuilds the items. The old value 2 is not among 5 and 6, and the test
                // expects the first proposal, 5.
                panel.RefreshParameterControls();
                Assert.Equal(new[] { "#5", "#6" }, country.Properties.Items.Cast<CustomComboBoxItem>().Select(i => i.DisplayText));
                Assert.Equal(5, provider.Country.Value);

                provider.Since.Value = new DateTime(2026, 3, 1);
                panel.RefreshParameterControls();
                // Ticking the null box clears the date set above.
                Editor<CheckEdit>(panel, 1).Checked = true;
                Assert.True(provider.Since.IsNull);

                panel.ShowUIVisibleOnly(true);
                Assert.False(panel.FlowLayoutPanel.Controls[2].Visible);
                panel.ShowUIVisibleOnly(false);
                Assert.True(panel.FlowLayoutPanel.Controls[2].Visible);
            }
        }

        [Fact]
        public void MultiSelectMenuSelectsTogglesAndFilters()
        {
            var provider = new PanelProvider();
            using (var form = new HostForm())
            {
                var panel = new ucReportParameters(provider, message => { }) { Dock = DockStyle.Fill };
                panel.InitParameterControls();
                // Here the panel is parented only after its controls are built.
                panel.Parent = form;
                var list = Editor<CheckedListBoxControl>(panel, 4);
                ContextMenuStrip menu = list.ContextMenuStrip;
                UiTest.RightClick(list);
                Assert.Same(list, menu.SourceControl);
                // The first item checks all three proposals.
                menu.Items[0].PerformClick();
                Assert.Equal(new[] { 0, 1, 2 }, provider.Tags.ProposalMultiSelection);
                // The second item clears the selection, leaving the parameter null.
                menu.Items[1].PerformClick();
                Assert.True(provider.Tags.IsNull);

                list.Items[1].CheckState = CheckState.Checked;
                Assert.Equal(new[] { 1 }, provider.Tags.ProposalMultiSelection);
                // The third item inverts the selection, so {1} becomes {0, 2}.
                menu.Items[2].PerformClick();
                Assert.Equal(new[] { 0, 2 }, provider.Tags.ProposalMultiSelection);

                // The fifth item shows only the checked entries, "#1" and "#3".
                menu.Items[4].PerformClick();
                Assert.Equal(new[] { "#1", "#3" }, list.Items.Select(i => i.ToString()));
                list.Items[1].CheckState = CheckState.Unchecked;
                // Position 1 in the filtered list is "#3", whose original index is 2. Unchecking
                // it leaves only index 0, so selections map back to the full list.
                Assert.Equal(new[] { 0 }, provider.Tags.ProposalMultiSelection);
                // Clicking the filter again brings back all three entries.
                menu.Items[4].PerformClick();
                Assert.Equal(3, list.Items.Count);
                menu.Close();
            }
        }

        [Fact]
        public void ProgressDialogLoadsRethrowsAndCancels()
        {
            var provider = new PanelProvider() { Load = progress => "data" };
            // LoadData returns whatever the provider's Load returns.
            Assert.Equal("data", frmProvideReportDataWithProgress.LoadData(provider));

            provider.Load = progress => { throw new InvalidOperationException("provider failed"); };
            // An exception thrown in Load reaches the caller with its message unchanged.
            Assert.Equal("provider failed", Assert.Throws<InvalidOperationException>(() => frmProvideReportDataWithProgress.LoadData(provider)).Message);

            string description = null;
            provider.Load = progress =>
            {
                // Reports a growing record count every 20 ms until the dialog sets WantAbort.
                for (long count = 1; !provider.WantAbort; count++)
                {
                    progress(provider, count);
                    Thread.Sleep(20);
                }
                return null;
            };
            UiTest.WhenShown<frmProvideReportDataWithProgress>(dialog =>
            {
                description = dialog.Descendants().OfType<DevExpress.XtraWaitForm.ProgressPanel>().Single().Description;
                // Reads the progress text, then clicks the dialog's only button to cancel.
                dialog.Descendants().OfType<SimpleButton>().Single().PerformClick();
            });
            // After cancelling, the loop ends and LoadData returns the provider's null.
            Assert.Null(frmProvideReportDataWithProgress.LoadData(provider));
            Assert.True(provider.WantAbort);
            Assert.EndsWith("records loaded", description);
        }

        [Fact]
        public void TitleDialogCallsBackWithTitleAndDefaultFlag()
        {
            var titles = new List<Tuple<string, bool>>();
            UiTest.WhenShown<frmEnterTitle>(dialog =>
            {
                var title = dialog.Descendants().OfType<TextEdit>().Single();
                title.Text = "Orders 2026";
                title.Text = "Orders";
                title.Text = string.Empty;
                dialog.AcceptButton.PerformClick();
            });
            frmEnterTitle.Show("Current", "Orders", (text, isDefault) => titles.Add(Tuple.Create(text, isDefault)));
            // Four entries: the initial "Current", then one entry for each text change. Typing the
            // default "Orders" gives true, and an empty text is reported as the default with true.
            Assert.Equal(new[] { Tuple.Create("Current", false), Tuple.Create("Orders 2026", false), Tuple.Create("Orders", true), Tuple.Create("Orders", true) }, titles);
        }

        [Fact]
        public void CellDialogOpensForAGridColumnAndAPivotField()
        {
            var rows = new List<Tuple<string, int>>() { Tuple.Create("a", 1) };
            using (var form = new HostForm())
            {
                var grid = new GridControl() { Parent = form, DataSource = rows };
                var pivot = new PivotGridControl() { Parent = form, DataSource = rows };
                // Creates pivot fields from the tuple's properties, so the field list is not
                // empty.
                pivot.RetrieveFields();
                var edited = new List<object[]>();
                UiTest.WhenShown<frmCustomizeCells>(dialog => { edited.Add(dialog.Descendants().OfType<PropertyGrid>().Single().SelectedObjects); dialog.Close(); });
                frmCustomizeCells.Show(grid.MainView, grid.MainView.Columns[1]);
                UiTest.WhenShown<frmCustomizeCells>(dialog => { edited.Add(dialog.Descendants().OfType<PropertyGrid>().Single().SelectedObjects); dialog.Close(); });
                frmCustomizeCells.Show(pivot, null);
                // For a grid, only the given column (Item2) is edited.
                Assert.Equal(new object[] { grid.MainView.Columns[1] }, edited[0]);
                // For a pivot with no field given, all fields are edited together.
                Assert.Equal(pivot.Fields.ToArray(), edited[1]);
            }
        }

        private class CaptionedPanel : ucBase
        {
            public CaptionedPanel(string caption)
            {
                // Wraps the label in the caption group box, which becomes the panel's first
                // control and draws the close button.
                ArrangeInCaptionGroupBox(caption, new Label() { Text = "content" });
            }
        }

        [Fact]
        public void CaptionCloseButtonAsksTheHostToClose()
        {
            using (var form = new HostForm())
            {
                var panel = new CaptionedPanel("Report") { Parent = form, Dock = DockStyle.Fill };
                Control group = panel.Controls[0];
                Assert.Equal("Report", panel.GroupBoxCaption);
                // A left click 12 pixels from the right edge and 11 from the top, where the close
                // button is expected.
                var close = new System.Windows.Forms.MouseEventArgs(MouseButtons.Left, 1, group.Width - 12, 11, 0);
                UiTest.Raise(group, "OnMouseClick", close);
                // Before the group has been painted, the click does not close anything.
                Assert.Empty(form.Calls);
                group.Refresh();
                UiTest.Raise(group, "OnMouseClick", close);
                // After Refresh has painted the group, the same click asks the host to close this
                // panel.
                Assert.Same(panel, form.Calls.Single());
            }
        }

        [Fact]
        public void ExceptionsGoToTheHost()
        {
            var inner = new InvalidOperationException("inner problem");
            string text = GlobalExceptionHandler.FormatExceptionText(new ApplicationException("outer problem", inner));
            // Each level lists the type name and message, and the inner exception follows the
            // outer one.
            Assert.StartsWith("Exception: ApplicationException\r\nMessage: outer problem\r\n", text);
            Assert.Contains("\r\nInnerException: InvalidOperationException\r\nMessage: inner problem\r\n", text);
            Assert.Null(GlobalExceptionHandler.FormatExceptionText(null));

            using (var form = new HostForm())
            {
                // The TargetInvocationException wrapper is removed, so the host receives the inner
                // exception itself.
                GlobalExceptionHandler.OnThreadException(this, new ThreadExceptionEventArgs(new TargetInvocationException(inner)));
                Assert.Same(inner, form.Calls.Single());
            }
        }

        [Fact]
        public void ComboBoxesTakeAndGiveValues()
        {
            using (var form = new HostForm())
            {
                var combo = new CustomComboBoxEdit() { Parent = form };
                var item = new CustomComboBoxItem() { DisplayText = "Two", Value = 2 };
                combo.Properties.Items.Add(new CustomComboBoxItem() { DisplayText = "One", Value = 1 });
                combo.Properties.Items.Add(item);
                combo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                // Assigning an item selects it, but EditValue reads back the item's Value, 2.
                combo.EditValue = item;
                Assert.Equal(2, combo.EditValue);
                Assert.Same(item, combo.SelectedItem);
                Assert.Equal("Two", combo.Text);

                var calendar = new ComboBoxEditWithCalendar() { Parent = form, Nullable = true };
                // The last button inside the control opens the calendar popup.
                calendar.Descendants().OfType<Button>().Last().PerformClick();
                Assert.True(calendar.IsPopupOpen);
                var popup = Application.OpenForms.OfType<ComboBoxEditWithCalendarPopupForm>().Single();
                popup.Descendants().OfType<DevExpress.XtraEditors.Controls.PopupCalendarControl>().Single().DateTime = new DateTime(2026, 5, 4);
                // Return accepts the chosen date and closes the popup, and the text is shown as a
                // short date.
                popup.ProcessKeyDown(new KeyEventArgs(Keys.Return));
                Assert.False(calendar.IsPopupOpen);
                Assert.Equal(new DateTime(2026, 5, 4), calendar.EditValue);
                Assert.Equal(new DateTime(2026, 5, 4).ToShortDateString(), calendar.Text);
            }
        }
    }
}
