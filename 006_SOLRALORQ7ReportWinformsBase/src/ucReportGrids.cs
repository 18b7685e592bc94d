/*
 * Shows each sub-collection of one data object as a tab holding a DevExpress grid, with nested
 * sub-collections opened as master-detail levels. The constructor asks dataClassInfos for the
 * sub-collection descriptors of the data's runtime type and builds one tab and grid per
 * descriptor. Each grid view, main or detail, is set up in ApplyGridViewSettingsAndLayout when the
 * grid registers it: it gets options, a layout restored from the optional repository, and
 * master-detail handlers that find child collections through the same descriptors. A view's "tree
 * name", its name chained to its parents' names, is the shared key for stored layouts and for
 * detail captions in subGridViewCaptionByKey. Header and row popup menus carry the printing,
 * export, refresh, caption and layout-saving actions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraTab;

namespace SOLRALOR.Q7.ReportWinformsBase {
	public partial class ucReportGrids: XtraUserControl {
		/// <summary>
		/// Only the data constructor sets this and the fields below; the parameterless constructor
		/// leaves them null.
		/// </summary>
		private MessageContainer messages;
		/// <summary>
		/// Resolves sub-collection descriptors by type, by descriptor or by integer key; it is
		/// reset after a data refresh.
		/// </summary>
		private SOLRALOR.Q7.ReportingBase.DataClassInfos dataClassInfos;
		private object data;
		/// <summary>
		/// Invoked with the data object by the refresh menu item; when null, that item is not
		/// offered.
		/// </summary>
		private Func<object,bool> refreshDataCallback;
		/// <summary>
		/// One grid per tab, walked by the refresh and PrepareForClose code.
		/// </summary>
		private List<GridControl> gridControls;
		/// <summary>
		/// Custom captions for detail levels, keyed by tree name such as "Customer&gt;Order";
		/// main-level captions live in the tab text instead.
		/// </summary>
		private Dictionary<string,string> subGridViewCaptionByKey;
		/// <summary>
		/// Created only when a repository was given; used both to restore and to save layouts.
		/// </summary>
		private OptionsLayoutGrid optionsLayoutGrid;
		/// <summary>
		/// Read access comes from the constructor argument; write access exists only if that same
		/// object also implements ILayoutRepository.
		/// </summary>
		private ILayoutRepositoryRead layoutRepositoryRead;
		/// <summary>
		/// When null, failed layouts cannot be cleared and the "make permanent" menu is not built.
		/// </summary>
		private ILayoutRepository layoutRepository;
		/// <summary>
		/// Passed as the usage hint on every repository call, so grid layouts are stored apart from
		/// other kinds.
		/// </summary>
		private const string GRIDLAYOUT_USAGEHINT="Grid Layout";

		//------------------------------------------------------------------------------------------------------------------

		public ucReportGrids() {
			InitializeComponent();
		}

		/// <summary>
		/// data must not be null, since its runtime type is read to find the sub-collections.
		/// </summary>
		public ucReportGrids(object data,Func<object,bool> refreshDataCallback,ILayoutRepositoryRead layoutRepository) {
			InitializeComponent();
			messages=new MessageContainer();

			this.data=data;
			this.refreshDataCallback=refreshDataCallback;
			layoutRepositoryRead=layoutRepository;
			// A read-only repository yields null here, which turns off every writing feature.
			this.layoutRepository=layoutRepositoryRead as ILayoutRepository;
		
			if (layoutRepositoryRead!=null) {
				// AddNewColumns and RemoveOldColumns let a stored layout still apply after the
				// data class gains or loses properties.
				optionsLayoutGrid=new OptionsLayoutGrid { StoreAllOptions=true, StoreAppearance=true, StoreDataSettings=true, StoreVisualOptions=true };
				optionsLayoutGrid.Columns.AddNewColumns=true;
				optionsLayoutGrid.Columns.RemoveOldColumns=true;
				optionsLayoutGrid.Columns.StoreAllOptions=true;
				optionsLayoutGrid.Columns.StoreAppearance=true;
				optionsLayoutGrid.Columns.StoreLayout=true;
			}
			// Without a repository, detail captions start empty and fall back to property names.
			subGridViewCaptionByKey=layoutRepositoryRead?.GetLayoutTitlesByKeys(GRIDLAYOUT_USAGEHINT) ?? new Dictionary<string,string>();

			dataClassInfos=new SOLRALOR.Q7.ReportingBase.DataClassInfos();
			gridControls=new List<GridControl>();

			// The out key is not needed at the top level; detail levels get their key through the
			// relation name instead.
			foreach (SOLRALOR.Q7.ReportingBase.DataClassInfos.SubDataClassInfo sub_di in dataClassInfos.GetSubDataClassInfos(this.data.GetType(),out int unused)) {
				var xtp=xtraTabControl.TabPages.Add();
				// The Tag keeps the descriptor so GetSubDataClassInfo can recover it for this
				// grid's main view.
				var gc=new GridControl { Parent=xtp, Dock=DockStyle.Fill, Tag=sub_di };
				gc.RepositoryItems.Add(new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit { Name="RepositoryItemPictureEdit" });
				gc.RepositoryItems.Add(new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit { Name="RepositoryItemMemoExEdit" });

				gridControls.Add(gc);

				// Grid name and tab text both start as the property name; saving compares the tab
				// text against this name to decide whether a custom caption exists.
				string gc_name=gc.Name=sub_di.PropertyInfo.Name;
				xtp.Text=gc_name;
				xtp.Tag=sub_di;

				// ViewRegistered drives all view setup, including detail views created later when
				// rows are expanded; ViewRemoved unhooks them.
				gc.ViewRegistered+=GridControl_ViewRegistered;
				gc.ViewRemoved+=GridControl_ViewRemoved;
				gc.DataSource=sub_di.GetAsIList(this.data);
			}
		}

		//======================================================================================================================

		#region Layouts/Titles Repository Helpers

		private string GetLayoutPresentMessage(string keyValue,string language) {
			// Callers reach this only when layoutRepository is set; a null language asks about the
			// language-neutral layout.
			return layoutRepository.IsLayoutPresent(keyValue,GRIDLAYOUT_USAGEHINT,language)?messages.WordPresent:messages.WordNotPresent;
		}

		#endregion
		#region Private Helpers

		/// <summary>
		/// Walks up the parent chain; returns null if no tab page encloses the control.
		/// </summary>
		private XtraTabPage FindParentXtraTabPage(Control control) {
			while (control!=null) {
				if (control is XtraTabPage) return (XtraTabPage)control;
				control=control.Parent;
			}
			return null;
		}

		/// <summary>
		/// The main view's descriptor sits in the grid's Tag. A detail view's LevelName is the
		/// relation name built in gridView_MasterRowGetRelationName, e.g. "3|Orders" gives key 3
		/// and property "Orders"; Single throws unless exactly one descriptor under key 3 has that
		/// name.
		/// </summary>
		private SOLRALOR.Q7.ReportingBase.DataClassInfos.SubDataClassInfo GetSubDataClassInfo(GridView gv) {
			if (gv==gv.GridControl.MainView) return (SOLRALOR.Q7.ReportingBase.DataClassInfos.SubDataClassInfo)gv.GridControl.Tag;
			else {
				string[] sa=gv.LevelName.Split(new[] { '|' });
				int output_class_key=int.Parse(sa[0]);
				return dataClassInfos.GetSubDataClassInfos(output_class_key).Single(ci => ci.PropertyInfo.Name==sa[1]);
			}
		}
		/// <summary>
		/// These child descriptors decide the relation count, relation names and child lists of the
		/// view.
		/// </summary>
		private SOLRALOR.Q7.ReportingBase.DataClassInfos.SubDataClassInfo[] GetSubSubDataClassInfos(GridView gv) {
			return dataClassInfos.GetSubDataClassInfos(GetSubDataClassInfo(gv),out int unused);
		}

		/// <summary>
		/// Prepends each parent's name with "&gt;", so a detail view "Order" under main view
		/// "Customer" gives "Customer&gt;Order".
		/// </summary>
		private string GetGridViewTreeName(GridView gv) {
			string tree_name=gv.Name;
			while (gv.ParentView is GridView) {
				gv=(GridView)gv.ParentView;
				tree_name=gv.Name+">"+tree_name;
			}
			return tree_name;
		}

		#endregion
		#region Private Behavior

		/// <summary>
		/// The name must be set before anything else, because the tree name used as the layout key
		/// is built from it.
		/// </summary>
		private void ApplyGridViewSettingsAndLayout(GridView gv) {
			gv.Name=GetSubDataClassInfo(gv).SubDataClassType.Name;

			gv.Appearance.Empty.BackColor=Color.Gray;
			gv.Appearance.Empty.BackColor2=Color.White;
			gv.Appearance.Empty.GradientMode=System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;

			gv.OptionsBehavior.ReadOnly=true;
			gv.OptionsMenu.ShowAddNewSummaryItem=DefaultBoolean.False;
			gv.OptionsMenu.ShowGroupSummaryEditorItem=true;
			gv.OptionsView.ColumnAutoWidth=false;
			gv.OptionsView.RowAutoHeight=true;
			gv.OptionsView.ShowFooter=false;
			gv.OptionsView.ShowGroupPanel=false;

			// Sub-collections marked IsSingleton are hidden as columns and kept out of the
			// customization form and expression editor.
			foreach (var sub_sub_di in GetSubSubDataClassInfos(gv).Where(ci => ci.IsSingleton)) {
				var col=gv.Columns.ColumnByFieldName(sub_sub_di.PropertyInfo.Name);
				col.Visible=false;
				col.OptionsColumn.ShowInCustomizationForm=false;
				col.OptionsColumn.ShowInExpressionEditor=false;
			}

			// Stays false when there is no repository, no stored layout, or restoring throws.
			var layout_restored=false;
			if (layoutRepositoryRead!=null) {
				string grid_view_tree_name=GetGridViewTreeName(gv);
				string layoutUpdatedBy, caption;
				using (var layout_stream=layoutRepositoryRead.GetLayoutByKey(grid_view_tree_name,GRIDLAYOUT_USAGEHINT,out layoutUpdatedBy,out caption,out var unused)) {
					if (layout_stream!=null) {
						try {
							gv.RestoreLayoutFromStream(layout_stream,optionsLayoutGrid);
							// A stored caption renames the tab only for a main view; detail
							// captions come from subGridViewCaptionByKey.
							if (!String.IsNullOrEmpty(caption) && gv.ParentView==null) {
								FindParentXtraTabPage(gv.GridControl).Text=caption;
							}
							layout_restored=true;
						} catch (Exception e) {
							// With write access the user is asked, defaulting to No, whether to
							// clear the stored entry by writing nulls for caption and stream under
							// the same key and language.
							if (layoutRepository!=null) {
								string language=!String.IsNullOrEmpty(layoutUpdatedBy)?layoutUpdatedBy:messages.WordNeutral;
								if (MessageBox.Show(messages.MsgErrorApplyingLayoutConfiguration(grid_view_tree_name,language,GRIDLAYOUT_USAGEHINT,e.GetType().Name),messages.WordError,MessageBoxButtons.YesNo,MessageBoxIcon.Error,MessageBoxDefaultButton.Button2)==DialogResult.Yes) {
									layoutRepository.SetLayoutByKey(grid_view_tree_name,GRIDLAYOUT_USAGEHINT,layoutUpdatedBy,null,null,null);
								}
							}
						}
					}
				}
			}

			// Best-fit runs only without a restored layout, so restored column widths are kept.
			if (!layout_restored) gv.BestFitColumns();

			// Each handler added here is removed again in GridControl_ViewRemoved.
			gv.MasterRowGetRelationCount+=gridView_MasterRowGetRelationCount;
			gv.MasterRowGetRelationName+=gridView_MasterRowGetRelationName;
			gv.MasterRowGetRelationDisplayCaption+=gridView_MasterRowGetRelationDisplayCaption;
			gv.MasterRowGetChildList+=gridView_MasterRowGetChildList;
			gv.PopupMenuShowing+=gridView_PopupMenuShowing;
		}

		/// <summary>
		/// Detail views are configured at once; the main view is configured later through
		/// BeginInvoke, after the current message has been handled.
		/// </summary>
		private void GridControl_ViewRegistered(object sender,ViewOperationEventArgs e) {
			if (!(e.View is GridView gv)) return;
			if (gv.ParentView!=null) {
				ApplyGridViewSettingsAndLayout(gv);
			} else BeginInvoke(new Action<GridView>(gv2 => { ApplyGridViewSettingsAndLayout(gv2); }),gv);
		}
		/// <summary>
		/// Unhooks the same five handlers ApplyGridViewSettingsAndLayout attached.
		/// </summary>
		private void GridControl_ViewRemoved(object sender,ViewOperationEventArgs e) {
			if (e.View is GridView gv) {
				gv.MasterRowGetRelationCount-=gridView_MasterRowGetRelationCount;
				gv.MasterRowGetRelationName-=gridView_MasterRowGetRelationName;
				gv.MasterRowGetRelationDisplayCaption-=gridView_MasterRowGetRelationDisplayCaption;
				gv.MasterRowGetChildList-=gridView_MasterRowGetChildList;
				gv.PopupMenuShowing-=gridView_PopupMenuShowing;			
			}
		}
		
		//======================================================================================================================

		private void gridView_PopupMenuShowing(object sender,PopupMenuShowingEventArgs e) {
			// Header menu. Each item carries what its click handler needs in Tag: the view, the
			// column, or for exports a tuple of view and export command.
			if (e.MenuType==GridMenuType.Column) {
				((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(messages.MsgPrintExportView,miPrintExportView_Click) { BeginGroup=true, Tag=sender });

				var export_sms=new DXSubMenuItem(messages.WordExport);
				((DXSubMenuItem)e.Menu).Items.Add(export_sms);
				export_sms.Items.Add(new DXMenuItem(messages.MsgPDFFile,miExport_Click) { Tag=new Tuple<GridView,PrintingSystemCommand>(sender as GridView,PrintingSystemCommand.ExportPdf) });
				export_sms.Items.Add(new DXMenuItem(messages.MsgExcel2007File,miExport_Click) { Tag=new Tuple<GridView,PrintingSystemCommand>(sender as GridView,PrintingSystemCommand.ExportXlsx) });
				export_sms.Items.Add(new DXMenuItem(messages.MsgCSVFile,miExport_Click) { Tag=new Tuple<GridView,PrintingSystemCommand>(sender as GridView,PrintingSystemCommand.ExportCsv) });
				export_sms.Items.Add(new DXMenuItem(messages.MsgTextFile,miExport_Click) { Tag=new Tuple<GridView,PrintingSystemCommand>(sender as GridView,PrintingSystemCommand.ExportTxt) });
				export_sms.Items.Add(new DXMenuItem(messages.MsgTextToClipboard,miClipboard_Click) { Tag=sender });

				// Refresh is only offered when a callback was supplied.
				if (refreshDataCallback!=null) {
					((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(messages.MsgRefreshData,miRefreshData_Click));
				}

				((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(messages.MsgShowHideFooterPanel,miShowHideFooterPanel_Click) { BeginGroup=true, Tag=sender });

				// Title and cell customization need a hit column; the title item is tagged with
				// that column's view.
				if (e.HitInfo.Column!=null) {
					((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(messages.MsgCustomizeTitle,miCustomizeTitle_Click) { Tag=e.HitInfo.Column.View });
					((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(messages.MsgCustomizeCells,miCustomizeCells_Click) { Tag=e.HitInfo.Column });
				}

				// The two items label whether a language-neutral layout (null language) and a
				// layout for the current language already exist under this view's tree name.
				if (layoutRepository!=null) {
					string language=layoutRepository.CurrentLanguage;
					string grid_view_tree_name=GetGridViewTreeName(sender as GridView);

					var make_customization_permanent_sms=new DXSubMenuItem(messages.MsgMakeCustomizationPermanent);
					((DXSubMenuItem)e.Menu).Items.Add(make_customization_permanent_sms);
					{
						make_customization_permanent_sms.Items.Add(new DXMenuItem(
							messages.MsgLanguageNeutral(
								GetLayoutPresentMessage(grid_view_tree_name,null)
							),
							miMakeCustomizationPermanentLanguageNeutral_Click
						) { Tag=sender });
						make_customization_permanent_sms.Items.Add(new DXMenuItem(
							messages.MsgForCurrentLanguage(
								language,
								GetLayoutPresentMessage(grid_view_tree_name,language)
							),
							miMakeCustomizationPermanentCurrentLanguage_Click
						) { Tag=sender });
					}
				}
			} else if (e.MenuType==GridMenuType.Row && sender is GridView && ((GridView)sender).IsMasterRow(e.HitInfo.RowHandle)) {
				((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(messages.MsgExpandAll,miExpandAll_Click) { Tag=sender });
				((DXSubMenuItem)e.Menu).Items.Add(new DXMenuItem(messages.MsgCollapseAll,miCollapseAll_Click) { Tag=sender });
			}
		}

		private void miShowHideFooterPanel_Click(Object sender,EventArgs e) {
			if (sender is DXMenuItem dxmi && dxmi.Tag is GridView gv) {
				gv.OptionsView.ShowFooter=!gv.OptionsView.ShowFooter;
			}
		}
		/// <summary>
		/// For a main view the dialog edits the tab text directly. For a detail view it edits the
		/// caption dictionary, and choosing the default removes the entry so the property name is
		/// shown again.
		/// </summary>
		private void miCustomizeTitle_Click(Object sender,EventArgs e) {
			if (!(sender is DXMenuItem dxmi && dxmi.Tag is GridView gv)) return;
			var sub_di=GetSubDataClassInfo(gv);
			var parent_gv=gv.ParentView as GridView;
			if (parent_gv==null) {
				XtraTabPage tp=FindParentXtraTabPage(gv.GridControl);
				if (tp!=null) {
					frmEnterTitle.Show(tp.Text,sub_di.PropertyInfo.Name,(newText,isDefault) => {
						tp.Text=newText;
					});
				}
			} else {
				string tree_key=GetGridViewTreeName(gv);
				if (!subGridViewCaptionByKey.TryGetValue(tree_key,out string cap)) cap=sub_di.PropertyInfo.Name;
				// Read right after Show returns, so it is only true if the callback has run by
				// then.
				bool changed_view_caption=false;
				frmEnterTitle.Show(
					cap,
					sub_di.PropertyInfo.Name,
					(newText,isDefault) => {
						changed_view_caption=true;
						if (!isDefault) {
							subGridViewCaptionByKey[tree_key]=newText;
						} else subGridViewCaptionByKey.Remove(tree_key);
					}
				);
				if (changed_view_caption) {
					// Collapsing and re-expanding the focused master row's visible detail makes
					// the grid ask gridView_MasterRowGetRelationDisplayCaption for the caption
					// again.
					int master_row_handle=parent_gv.FocusedRowHandle;
					int detail_index=parent_gv.GetVisibleDetailRelationIndex(master_row_handle);
					parent_gv.CollapseMasterRow(master_row_handle,detail_index);
					parent_gv.ExpandMasterRow(master_row_handle,detail_index);
				}
			}
		}
		private void miCustomizeCells_Click(Object sender,EventArgs e) {
			if (sender is DXMenuItem dxmi && dxmi.Tag is GridColumn gc && gc.View is GridView gv) {
				frmCustomizeCells.Show(gv,gc);
			}
		}

		/// <summary>
		/// Reached only from the menu built when layoutRepository is set. A main view stores a
		/// caption only when the tab text differs from the property name; a detail view stores its
		/// dictionary caption if one exists.
		/// </summary>
		private void MakeLayoutCustomizationPermanent(GridView gridView,bool languageSpecific) {
			using (var sm=new System.IO.MemoryStream()) {
				gridView.SaveLayoutToStream(sm,optionsLayoutGrid);
				string caption=null;
				if (gridView.ParentView==null) {
					XtraTabPage tp=FindParentXtraTabPage(gridView.GridControl);
					if (tp!=null && tp.Tag is SOLRALOR.Q7.ReportingBase.DataClassInfos.SubDataClassInfo di && tp.Text!=di.PropertyInfo.Name) {
						caption=tp.Text;
					}
				} else if (subGridViewCaptionByKey.TryGetValue(GetGridViewTreeName(gridView),out string new_cap)) {
					caption=new_cap;
				}
				// Rewound so the repository reads the layout from the start; the language is the
				// current one or null for language-neutral.
				sm.Seek(0,System.IO.SeekOrigin.Begin);
				layoutRepository.SetLayoutByKey(GetGridViewTreeName(gridView),GRIDLAYOUT_USAGEHINT,languageSpecific?layoutRepository.CurrentLanguage:null,caption,null,sm);
			}
		}
		private void miMakeCustomizationPermanentLanguageNeutral_Click(object sender,EventArgs e) {
			if (sender is DXMenuItem dxmi && dxmi.Tag is GridView gv) {
				MakeLayoutCustomizationPermanent(gv,false);
			}
		}
		private void miMakeCustomizationPermanentCurrentLanguage_Click(object sender,EventArgs e) {
			if (sender is DXMenuItem dxmi && dxmi.Tag is GridView gv) {
				MakeLayoutCustomizationPermanent(gv,true);
			}
		}

		private void miPrintExportView_Click(Object sender,EventArgs e) {
			if (sender is DXMenuItem dxmi && dxmi.Tag is GridView gv) {
				gv.ShowPrintPreview();
			}
		}
		private void miExport_Click(Object sender,EventArgs e) {
			if (sender is DXMenuItem dxmi && dxmi.Tag is Tuple<GridView,PrintingSystemCommand> export_tuple && export_tuple.Item1 is GridView gv) {
				// The printing system and print control are disposed once the export is written.
				var ps=new PrintingSystem(components);
				// The link prints the view's GridControl; the document must be created before the
				// export command runs.
				var link=new DevExpress.XtraPrinting.PrintableComponentLink(ps);
				ps.Links.Add(link);
				link.Component=gv.GridControl;
				var pc=new DevExpress.XtraPrinting.Control.PrintControl { PrintingSystem=link.PrintingSystem };
				link.CreateDocument();
				pc.PrintingSystem.ExecCommand(export_tuple.Item2);
				pc.Dispose();
				ps.Dispose();
			}
		}
		private void miClipboard_Click(Object sender,EventArgs e) {
			if (!(sender is DXMenuItem dxmi && dxmi.Tag is GridView gv)) return;
			using (var ms=new System.IO.MemoryStream()) {
				// Writes the view as tab-separated UTF-8 text, then rewinds and reads it back as
				// one string for the clipboard.
				gv.ExportToText(ms,new DevExpress.XtraPrinting.TextExportOptions("\t",System.Text.Encoding.UTF8));
				ms.Position=0;
				using (var sr=new System.IO.StreamReader(ms))
					Clipboard.SetText(sr.ReadToEnd());
			}
		}
		private void miRefreshData_Click(Object sender,EventArgs e) {
			// The previous cursor is restored in finally, even if the callback throws.
			Cursor cursor=Cursor;
			Cursor=Cursors.WaitCursor;
			try {
				// The callback updates data first; descriptors are reset next, and only then are
				// the grids told to re-read their sources.
				refreshDataCallback(data);
				dataClassInfos.Reset();
				foreach (GridControl gc in gridControls) gc.RefreshDataSource();
			} finally {
				Cursor=cursor;
			}
		}

		private void miExpandAll_Click(Object sender,EventArgs e) {
			if (!(sender is DXMenuItem dxmi && dxmi.Tag is GridView gv)) return;
			// BeginUpdate and EndUpdate batch the redraws; data row handles run from 0 to
			// DataRowCount minus 1, so a view with 5 rows expands handles 0 to 4.
			gv.BeginUpdate();
			try {
				int count=gv.DataRowCount;
				for (int i=0; i<count; i++) {
					gv.SetMasterRowExpanded(i,true);
				}
			} finally {
				gv.EndUpdate();
			}
		}
		private void miCollapseAll_Click(Object sender,EventArgs e) {
			if (!(sender is DXMenuItem dxmi && dxmi.Tag is GridView gv)) return;
			gv.CollapseAllDetails();
		}

		#endregion
		#region Events

		/// <summary>
		/// One relation per child descriptor; zero means the row has no details.
		/// </summary>
		private void gridView_MasterRowGetRelationCount(object sender,MasterRowGetRelationCountEventArgs e) {
			if (sender is GridView gv) {
				SOLRALOR.Q7.ReportingBase.DataClassInfos.SubDataClassInfo[] sub_sub_di_array=GetSubSubDataClassInfos(gv);
				e.RelationCount=sub_sub_di_array.Length;
			}
		}
		private void gridView_MasterRowGetRelationName(object sender,DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventArgs e) {
			if (sender is GridView gv) {
				var sub_cdi=GetSubDataClassInfo(gv);
				SOLRALOR.Q7.ReportingBase.DataClassInfos.SubDataClassInfo[] sub_sub_di_array=dataClassInfos.GetSubDataClassInfos(sub_cdi,out int parent_ci_key);
				// Encodes the descriptor key and property name, e.g. "3|Orders", which
				// GetSubDataClassInfo later splits from the detail view's LevelName.
				e.RelationName=parent_ci_key.ToString()+"|"+sub_sub_di_array[e.RelationIndex].PropertyInfo.Name;
			}
		}
		private void gridView_MasterRowGetRelationDisplayCaption(object sender,MasterRowGetRelationNameEventArgs e) {
			if (sender is GridView gv) {
				string current_sub_key=GetSubSubDataClassInfos(gv)[e.RelationIndex].PropertyInfo.Name;
				// The key is the parent's tree name plus the relation's class name, which is what
				// GetGridViewTreeName returns for the detail view once it is named.
				string grid_view_tree_name=GetGridViewTreeName(gv)+">"+GetSubSubDataClassInfos(gv)[e.RelationIndex].SubDataClassType.Name;
				// Without a custom caption the property name is shown.
				if (subGridViewCaptionByKey.TryGetValue(grid_view_tree_name,out string new_value)) {
					e.RelationName=new_value;
				} else e.RelationName=current_sub_key;
			}
		}
		/// <summary>
		/// A null parent row leaves ChildList unset.
		/// </summary>
		private void gridView_MasterRowGetChildList(object sender,MasterRowGetChildListEventArgs e) {
			if (sender is GridView gv) {
				SOLRALOR.Q7.ReportingBase.DataClassInfos.SubDataClassInfo[] sub_sub_di_array=GetSubSubDataClassInfos(gv);
				object parent_row=gv.GetRow(e.RowHandle);
				if (parent_row!=null) {
					e.ChildList=sub_sub_di_array[e.RelationIndex].GetAsIList(parent_row);
				}
			}
		}

		#endregion

		//======================================================================================================================

		public void PrepareForClose() {
			// Closes every open column customization form in all grids so none outlives the
			// control.
			foreach (GridView gv in gridControls.SelectMany(gc => gc.Views.OfType<GridView>().Where(gv1 => gv1.CustomizationForm!=null))) {
				gv.CustomizationForm.Close();
			}
		}
	}
}
