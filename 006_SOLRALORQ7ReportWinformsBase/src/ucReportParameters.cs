/*
 * Builds one captioned group per report parameter from the provider, each holding an editor picked
 * by value type and proposal settings plus an optional "Null" check box, and stacks the groups
 * top-down in the panel. InitParameterControls must run before RefreshParameterControls,
 * ShowUIVisibleOnly or FocusParameterEditControl can work, since it creates the list they walk.
 * Each user edit reaches ParamInfo.Changed, which writes any value the bindings do not, asks the
 * provider to validate, hands the message to the callback and refreshes every editor. A
 * per-parameter flag stops that parameter's own editors from re-entering Changed during the
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraEditors;
using System.Drawing;
using SOLRALOR.Q7.Base;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using System.Resources;

namespace SOLRALOR.Q7.ReportWinformsBase
{
	public partial class ucReportParameters : XtraUserControl
	{
		/// <summary>
		/// Returns 0 until InitParameterControls has built the list.
		/// </summary>
		public int ParametersCount
		{
			get
			{
				if (paramInfos == null) return 0;
				return paramInfos.Count;
			}
		}
		public FlowLayoutPanel FlowLayoutPanel { get { return flowLayoutPanel; } }

		ProviderBase Provider;
		Action<string> ShowMessage;
		/// <summary>
		/// One entry per provided parameter, in provider order; null until InitParameterControls
		/// runs.
		/// </summary>
		List<ParamInfo> paramInfos;
		MessageContainer messages;
		/// <summary>
		/// When true, editors are 150 wide and list boxes keep their default height instead of the
		/// 300 width and scaled height.
		/// </summary>
		bool forPreview;

		/// <summary>
		/// Leaves Provider, ShowMessage and messages unset, so InitParameterControls needs the
		/// other constructor.
		/// </summary>
		public ucReportParameters()
		{
			InitializeComponent();
		}
		/// <summary>
		/// showMessage receives the provider's validation message after every change.
		/// </summary>
		public ucReportParameters(ProviderBase provider, Action<string> showMessage, bool forPreview = false)
		{
			InitializeComponent();

			this.Provider = provider;
			this.ShowMessage = showMessage;
			this.messages = new MessageContainer();
			this.forPreview = forPreview;
		}

		/// <summary>
		/// Pushes each parameter's state back into its editor: the Null box is re-read, then
		/// proposal lists are rebuilt. Yes/No and proposal-less parameters only get the Null
		/// refresh.
		/// </summary>
		public void RefreshParameterControls()
		{
			foreach (var paramInfo in paramInfos)
			{
				var pb = paramInfo.pb;
				if (pb.Nullable) paramInfo.cbx.DataBindings[0].ReadValue(); //refresh by read, not by forcefull pb.ValueObject = ... to avoid strange dates after refresh

				if (pb.ValueBaseType == typeof(bool)) continue;
				if (!pb.HasProposals) continue;

				if (pb.AllowMultiselectFromProposals)
				{
					CheckedListBoxControl clb = paramInfo.ctrl as CheckedListBoxControl;
					// The current text is kept so the same item can be selected again after the
					// list is rebuilt.
					string lastValue = clb.Text;
					// While "show only selected" is on, clbItems holds the full list and the box
					// shows a filtered copy, so the full list is rebuilt first.
					var items = paramInfo.clbItems ?? clb.Items;
					items.BeginUpdate();
					try
					{
						items.Clear();
						string[] proposals = pb.ValueProposalKeys;
						foreach (var kp in proposals) items.Add(kp);
					}
					finally
					{
						items.EndUpdate();
					}

					// Unhooked so restoring check marks does not call Changed once per item.
					clb.ItemCheck -= paramInfo.clb_ItemCheck;
					try
					{
						// ProposalMultiSelection holds indexes into the full proposal list, which
						// is why items, not the filtered box, is used.
						foreach (int i in pb.ProposalMultiSelection)
						{
							items[i].CheckState = CheckState.Checked;
						}
					}
					finally
					{
						clb.ItemCheck += paramInfo.clb_ItemCheck;
					}

					// Reapplies the filter: copy the full list, then drop unchecked items walking
					// backwards so RemoveAt does not shift unvisited indexes.
					if (paramInfo.clbItems != null)
					{
						clb.Items.BeginUpdate();
						try
						{
							clb.Items.Clear();
							clb.Items.AddRange(paramInfo.clbItems.ToArray());
							for (int i = clb.Items.Count - 1; i >= 0; i--)
							{
								if (clb.Items[i].CheckState != CheckState.Checked) clb.Items.RemoveAt(i);
							}
						}
						finally
						{
							clb.Items.EndUpdate();
						}
					}
					foreach (CheckedListBoxItem clbi in clb.Items)
					{
						if (clbi.ToString() == lastValue)
						{
							clb.SelectedItem = clbi;
							break;
						}
					}
				}
				else
				{
					var cb = paramInfo.ctrl as CustomComboBoxEdit;
					if (cb == null) continue;
					cb.Properties.Items.BeginUpdate();
					try
					{
						cb.Properties.Items.Clear();
						for (int i = 0; i < pb.ValueProposalKeys.Length; i++)
						{
							// Keys and values pair by index, so ValueProposalValues must be at
							// least as long as ValueProposalKeys.
							cb.Properties.Items.Add(new CustomComboBoxItem { DisplayText = pb.ValueProposalKeys[i], Value = pb.ValueProposalValues[i] });
						}
					}
					finally
					{
						cb.Properties.Items.EndUpdate();
					}
					if (!pb.AllowEnterOtherValue)
					{
						// In a closed list a non-null value no longer among the proposals is
						// replaced by the first one; proposals {A, B} with value C become A. A
						// null value is kept.
						if (!pb.IsNull && pb.ValueProposalValues.Length > 0 && !pb.ValueProposalValues.Any(o => o.Equals(pb.ValueObject)))
							cb.EditValue = pb.ValueProposalValues[0];
					}
				}
			}
		}
		/// <summary>
		/// True hides groups whose parameter is not UI-visible; false shows every group.
		/// </summary>
		public void ShowUIVisibleOnly(bool value)
		{
			foreach (var v in paramInfos)
			{
				var pb = v.pb;
				v.grp.Visible = pb.IsUIVisible || !value; 
			}
		}

		/// <summary>
		/// Links one parameter to its group, Null box and editor, and carries the event handlers
		/// those controls call.
		/// </summary>
		public class ParamInfo
		{
			public ucReportParameters ucReportParameters;
			public ParameterBase pb;
			public GroupControl grp;
			public CheckEdit cbx;
			public BaseControl ctrl;
			/// <summary>
			/// Non-null only while "show only selected" is on; it then holds every item while the
			/// box shows the checked ones.
			/// </summary>
			public CheckedListBoxItemCollection clbItems;
			/// <summary>
			/// Last value seen by ed_cb_Validated, so leaving the editor without a change does not
			/// trigger validation.
			/// </summary>
			public object ValueObjectLast;

			bool preventRecurseChange;

			void Changed(object sender)
			{
				if (pb == null || preventRecurseChange) return;
				preventRecurseChange = true;
				try
				{
					// Only checking the Null box itself clears the value; unchecking or other
					// senders fall through to the type branches and then to validation.
					if (pb.Nullable && cbx != null && cbx == sender && cbx.Checked)
					{
						pb.SetNull();
					}
					else if (pb.ValueBaseType == typeof(bool))
					{
						// The Yes/No binding uses the default update mode, so the selection is
						// copied here as soon as it changes.
						pb.ValueObject = (ctrl as ComboBoxEdit).EditValue;
					}
					else if (pb.HasProposals && pb.AllowMultiselectFromProposals && ctrl as CheckedListBoxControl != null && sender == ctrl)
					{
						var items = clbItems ?? (ctrl as CheckedListBoxControl).Items;
						// A SortedSet yields ascending unique indexes; they are taken from the
						// full list even while the filter is on.
						SortedSet<int> indexes = new SortedSet<int>();
						for (int i = 0; i < items.Count; i++)
						{
							if (items[i].CheckState == CheckState.Checked) indexes.Add(i);
						}
						pb.ProposalMultiSelection = indexes;
					}

					string message;
					// Every change validates and then refreshes all editors, so proposals that
					// depend on other parameters follow.
					ucReportParameters.Provider.ValidateParameters(out message);
					ucReportParameters.ShowMessage(message);
					ucReportParameters.RefreshParameterControls();
				}
				finally
				{
					preventRecurseChange = false;
				}
			}
			public void cbx_CheckedChanged(object sender, EventArgs e)
			{
				Changed(sender);
			}
			public void ed_cb_Validated(object sender, EventArgs e)
			{
				// Covers null to value, value to null (Equals(null) is false) and a changed
				// non-null value; an unchanged value does nothing.
				if ((ValueObjectLast == null && pb.ValueObject != null) || (ValueObjectLast != null && !ValueObjectLast.Equals(pb.ValueObject)))
				{
					ValueObjectLast = pb.ValueObject;
					Changed(sender);
				}
			}
			public void cb_SelectedIndexChanged(object sender, EventArgs e)
			{
				if ((sender as ComboBoxEdit).SelectedIndex == -1) return;//workaround DevExpress Bug. il cas onnchange avec selectedIndex à -1 dans windows de selection de dates
				Changed(sender);
			}
			public void cb_EditValueChanged(object sender, EventArgs e)
			{
				// The calendar combo is bound with DataSourceUpdateMode.Never, so its value is
				// copied to the parameter here. Before pb is assigned, the value came from the
				// parameter itself.
				if (pb == null) return;
				pb.ValueObject = (sender as BaseEdit).EditValue;
				Changed(sender);
			}
			public void ded_DateTimeChanged(object sender, EventArgs e)
			{
				Changed(sender);
			}
			public void clb_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
			{
				Changed(sender);
			}
			public void cms_MenuItemClick(object sender, EventArgs e)
			{
				var menuItem = (sender as ToolStripMenuItem);
				var cms = (menuItem.Owner as ContextMenuStrip);
				CheckedListBoxControl clb = (cms.SourceControl as CheckedListBoxControl);
				// Items 0 to 2 are select all, deselect all and toggle, 3 is the separator and 4
				// the filter toggle, in the order InitParameterControls adds them.
				if (menuItem == cms.Items[0] || menuItem == cms.Items[1] || menuItem == cms.Items[2])
				{
					clb.ItemCheck -= clb_ItemCheck;
					try
					{
						var items = clbItems ?? clb.Items;
						for (int i = 0; i < items.Count; i++)
						{
							var item = items[i];
							// Item 0 checks every entry, item 1 unchecks every entry, item 2
							// inverts each entry; the full list is used when filtered.
							item.CheckState = (menuItem != cms.Items[0] ? (menuItem != cms.Items[1] ? (items[i].CheckState != CheckState.Checked ? CheckState.Checked : CheckState.Unchecked) : CheckState.Unchecked) : CheckState.Checked);
						}
					}
					finally
					{
						clb.ItemCheck += clb_ItemCheck;
					}
					// A single Changed after the bulk update, instead of one per item.
					Changed(clb);
				}
				else if (menuItem == cms.Items[4])
				{
					clb.Items.BeginUpdate();
					try
					{
						// First click stores the full list and removes unchecked rows from the
						// box; the next click restores the full list and clears clbItems.
						if (clbItems == null)
						{
							clbItems = new CheckedListBoxItemCollection();
							clbItems.AddRange(clb.Items.ToArray());
							for (int i = clb.Items.Count - 1; i >= 0; i--)
							{
								if (clb.Items[i].CheckState != CheckState.Checked) clb.Items.RemoveAt(i);
							}
						}
						else
						{
							clb.Items.Clear();
							clb.Items.AddRange(clbItems.ToArray());
							clbItems = null;
						}
					}
					finally
					{
						clb.Items.EndUpdate();
					}
					// The check mark shows whether the filter is now active.
					menuItem.Checked = (clbItems != null);
				}
			}
		}
		/// <summary>
		/// Rebuilds every group and editor from Provider.ProvideParameters; it can be called again
		/// to replace the current set.
		/// </summary>
		public void InitParameterControls()
		{
			// A rebuild disposes the old groups with their editors, and the menus that the list
			// boxes do not own.
			foreach (var old in paramInfos ?? new List<ParamInfo>())
			{
				// Only list-box editors have a menu; for other editors this is null.
				old.ctrl.ContextMenuStrip?.Dispose();
				old.grp.Dispose();
			}
			flowLayoutPanel.Controls.Clear();
			paramInfos = new List<ParamInfo>();
			toolTip.RemoveAll();

			ParameterBase[] parameters = Provider.ProvideParameters();

			foreach (var prm in parameters)
			{
				ParamInfo paramInfo = new ParamInfo
				{
					ucReportParameters = this,
					grp = new GroupControl
					{
						Margin = new System.Windows.Forms.Padding(10, 10, 0, 0),
						Text = prm.Title
					}
				};
				if (prm.Nullable)
				{
					paramInfo.cbx = new CheckEdit
					{
						Top = 1,
						Size = new Size(40, 19),
						Text = "Null"
					};
					paramInfo.cbx.Properties.GlyphAlignment = HorzAlignment.Far;
					// The Null box reads IsNull through the binding; setting the value to null
					// happens in Changed.
					paramInfo.cbx.DataBindings.Add(new Binding("Checked", prm, "IsNull"));
					paramInfo.cbx.CheckedChanged += paramInfo.cbx_CheckedChanged;
					paramInfo.cbx.Parent = paramInfo.grp;
				}

				if (prm.ValueBaseType == typeof(bool))
				{
					var ced = new ImageComboBoxEdit();
					ced.Properties.ValidateOnEnterKey = true;
					ced.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
					ced.Properties.Items.Add(new ImageComboBoxItem(messages.WordYes, true));
					ced.Properties.Items.Add(new ImageComboBoxItem(messages.WordNo, false));
					ced.DataBindings.Add(new Binding("EditValue", prm, "ValueObject"));
					ced.SelectedIndexChanged += paramInfo.cb_SelectedIndexChanged;
					paramInfo.ctrl = ced;
				}
				else if (prm.HasProposals)
				{
					if (prm.AllowMultiselectFromProposals)
					{
						ContextMenuStrip cms = new ContextMenuStrip()
						{
							Items = {
								new ToolStripMenuItem( messages.MsgSelectAll, null, paramInfo.cms_MenuItemClick ),
								new ToolStripMenuItem( messages.MsgDeselectAll, null, paramInfo.cms_MenuItemClick ),
								new ToolStripMenuItem( messages.MsgToggleSelection, null, paramInfo.cms_MenuItemClick ),
								new ToolStripSeparator(),
								new ToolStripMenuItem( messages.MsgShowOnlySelected, null, paramInfo.cms_MenuItemClick ),
							}
						};
							
						CheckedListBoxControl clb = new CheckedListBoxControl()
						{
							ContextMenuStrip = cms
						};
						clb.IncrementalSearch = true;
						// ListBoxHeightFactor scales the default height; a factor of 2 doubles it.
						if (!forPreview) clb.Height = (int)(clb.Height * prm.ListBoxHeightFactor);
						clb.ItemCheck += paramInfo.clb_ItemCheck;
						paramInfo.ctrl = clb;
					}
					else
					{
						var ced = new CustomComboBoxEdit();
						ced.SelectedIndexChanged += paramInfo.cb_SelectedIndexChanged;
						// OnPropertyChanged writes to the parameter as soon as the editor value
						// changes, before validation.
						ced.DataBindings.Add(new Binding("EditValue", prm, "ValueObject", true, DataSourceUpdateMode.OnPropertyChanged));
						if (!prm.AllowEnterOtherValue)
						{
							ced.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
							// Date proposals without a time portion are shown in short date
							// format.
							if (prm.ValueBaseType == typeof(DateTime) && !prm.HasTimePortion)
							{
								ced.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
								ced.Properties.DisplayFormat.FormatString = "d";
							}
						}
						else if (prm.ValueBaseType == typeof(DateTime))
						{
							// The combo created above is dropped with its handler and binding; the
							// calendar combo gets only EditValueChanged and a Never-mode binding.
							ced = new ComboBoxEditWithCalendar()
							{
								Nullable = prm.Nullable,
								DateWithTimePortion = prm.HasTimePortion
							};
							ced.EditValueChanged += paramInfo.cb_EditValueChanged;
							ced.DataBindings.Add(new Binding("EditValue", prm, "ValueObject", true, DataSourceUpdateMode.Never));

						}
						else
						{
							ced.Properties.MaxLength = prm.MaxInputLen;
							ced.Properties.ValidateOnEnterKey = true;
							// Seeded with the current value so the first Validated without an edit
							// does nothing.
							paramInfo.ValueObjectLast = prm.ValueObject;
							ced.Validated += paramInfo.ed_cb_Validated;
						}

						paramInfo.ctrl = ced;
					}
				}
				else
				{
					TextEdit ed;
					if (prm.ValueBaseType == typeof(DateTime))
					{
						var ded = new DateEdit();
						ded.Properties.ShowClear = prm.Nullable;
						if (prm.HasTimePortion)
						{
							ded.Properties.CalendarTimeEditing = DefaultBoolean.True;
							ded.Properties.DisplayFormat.FormatString = "G";
							ded.Properties.Mask.EditMask = "G";
						}

						ded.DateTimeChanged += paramInfo.ded_DateTimeChanged;
						ed = ded;
					}
					else
					{
						ed = new TextEdit();
						ed.Properties.MaxLength = prm.MaxInputLen;
					}

					ed.Properties.ValidateOnEnterKey = true;
					paramInfo.ValueObjectLast = prm.ValueObject;
					ed.Validated += paramInfo.ed_cb_Validated;
					ed.DataBindings.Add(new Binding("EditValue", prm, "ValueObject", true, DataSourceUpdateMode.OnPropertyChanged));
					paramInfo.ctrl = ed;
				}

				// Editors sit below the group caption at (5, 25).
				paramInfo.ctrl.Location = new System.Drawing.Point(5, 25);
				if (forPreview) paramInfo.ctrl.Width = 150;
				else paramInfo.ctrl.Width = 300;
				if (!string.IsNullOrEmpty(prm.Hint)) toolTip.SetToolTip(paramInfo.grp, prm.Hint);
				paramInfo.ctrl.Parent = paramInfo.grp;

				// The group wraps its editor with a 5-pixel margin: Left 5 plus width 300 gives a
				// group width of 310.
				paramInfo.grp.Width = paramInfo.ctrl.Left + paramInfo.ctrl.Width + 5;
				paramInfo.grp.Height = paramInfo.ctrl.Top + paramInfo.ctrl.Height + 5;
				// Right-aligns the Null box: group width 310 minus box width 40 minus 3 puts it at
				// Left 267.
				if (paramInfo.cbx != null) paramInfo.cbx.Left = paramInfo.grp.Width - paramInfo.cbx.Width - 3;

				paramInfo.grp.Parent = flowLayoutPanel;

				// Changed and cb_EditValueChanged return early while pb is null, so events raised
				// while editors are built and bound are ignored.
				paramInfo.pb = prm;
				paramInfos.Add(paramInfo);
			}

			// Fills the proposal lists and check marks of the new editors.
			RefreshParameterControls();
		}

		/// <summary>
		/// Returns false for an index at or past the count; a negative index throws from the list
		/// indexer.
		/// </summary>
		public bool FocusParameterEditControl(int parameterIndex)
		{
			if (parameterIndex < ParametersCount)
				return paramInfos[parameterIndex].ctrl.Focus();
			return false;
		}

	}
}
