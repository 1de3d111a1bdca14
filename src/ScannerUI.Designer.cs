using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using Quest.Tuning.Common;
using Quest.Tuning.Oracle.Common;
using ActiproSoftware.ComponentModel;
using ActiproSoftware.UIStudio.Dock;
using EditorButton = DevExpress.XtraEditors.Controls.EditorButton;
using BarManager = DevExpress.XtraBars.BarManager;
using BarDockControl = DevExpress.XtraBars.BarDockControl;
using Bar = DevExpress.XtraBars.Bar;
using DockControl = DevExpress.XtraBars.BarDockControl;
using ToolWindow = ActiproSoftware.UIStudio.Dock.ToolWindow;

namespace Quest.Tuning.Oracle.Scanner
{

	public partial class ScannerUI : BaseUserControl
	{
		protected void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(ScannerUI));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1=new DevExpress.Utils.SerializableAppearanceObject();
			barManagerJobList=new DevExpress.XtraBars.BarManager();
			bar2=new DevExpress.XtraBars.Bar();
			prbWorking=new DevExpress.XtraBars.BarEditItem();
			repositoryItemProgressBar_Working=new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			bar1=new DevExpress.XtraBars.Bar();
			btnAddJob=new DevExpress.XtraBars.BarButtonItem();
			btnScanMenu=new DevExpress.XtraBars.BarButtonItem();
			btnScanAbort=new DevExpress.XtraBars.BarButtonItem();
			btnIndexCurrentAtToolBar=new DevExpress.XtraBars.BarButtonItem();
			btnAIMCurrentAtToolBar=new DevExpress.XtraBars.BarButtonItem();
			btnReport=new DevExpress.XtraBars.BarButtonItem();
			popReportMenu=new DevExpress.XtraBars.PopupMenu();
			btnScannedReport=new DevExpress.XtraBars.BarButtonItem();
			btnSummaryReport=new DevExpress.XtraBars.BarButtonItem();
			barDockControlTop=new DevExpress.XtraBars.BarDockControl();
			barDockControlBottom=new DevExpress.XtraBars.BarDockControl();
			barDockControlLeft=new DevExpress.XtraBars.BarDockControl();
			barDockControlRight=new DevExpress.XtraBars.BarDockControl();
			tlwJobList=new ActiproSoftware.UIStudio.Dock.ToolWindow();
			panelControl1=new DevExpress.XtraEditors.PanelControl();
			panelControl3=new DevExpress.XtraEditors.PanelControl();
			grdScanJobs=new Quest.Tuning.Common.DevExpressGridControl();
			ScanDataSet=new System.Data.DataSet();
			tblScanJob=new System.Data.DataTable();
			colStatus=new System.Data.DataColumn();
			colInvalid_sql=new System.Data.DataColumn();
			colProblem_sql=new System.Data.DataColumn();
			colComplex_sql=new System.Data.DataColumn();
			colSimple_sql=new System.Data.DataColumn();
			colFile_size=new System.Data.DataColumn();
			colStart_time=new System.Data.DataColumn();
			colDuration=new System.Data.DataColumn();
			colJobSubType=new System.Data.DataColumn();
			colObjectOwner=new System.Data.DataColumn();
			colObjectName=new System.Data.DataColumn();
			colSchema=new System.Data.DataColumn();
			colComments=new System.Data.DataColumn();
			colJobID=new System.Data.DataColumn();
			colProgress=new System.Data.DataColumn();
			colEliDupSql=new System.Data.DataColumn();
			colJobType=new System.Data.DataColumn();
			colJobProcessing=new System.Data.DataColumn();
			colSkipDeleteError=new System.Data.DataColumn();
			colConnectionProfileForPA=new System.Data.DataColumn();
			tblSqls=new System.Data.DataTable();
			colSQL=new System.Data.DataColumn();
			colSQLName=new System.Data.DataColumn();
			colSQLType=new System.Data.DataColumn();
			colSQLID=new System.Data.DataColumn();
			colSQLClassification=new System.Data.DataColumn();
			colHasConversion=new System.Data.DataColumn();
			colLine=new System.Data.DataColumn();
			colColumn=new System.Data.DataColumn();
			colCost=new System.Data.DataColumn();
			colUserComments=new System.Data.DataColumn();
			tblParsingSchema=new System.Data.DataTable();
			dataColumn1=new System.Data.DataColumn();
			dataColumn2=new System.Data.DataColumn();
			tblSchemaListConnectionProfile=new System.Data.DataTable();
			colConnectionProfile=new System.Data.DataColumn();
			grdViewScanJob=new Quest.Tuning.Common.DevExpressGridView();
			grdcolJobType=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolObjectOwner=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolObjectName=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolSchema=new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemLookUpEdit_ParsingSchema=new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			grdcolEliDupSql=new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemCheckEdit_EliDupSQL=new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			grdcolStatus=new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemImageComboBox_Status=new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			grdcolProblem_sql=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolComplex_sql=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolSimple_sql=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolInvalid_sql=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolStart_time=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolComments=new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemMemoExEdit_Comments=new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
			grdcolDuration=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolJobProcessing=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolFile_size=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolProgress=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolNote=new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemPictureEdit_Note=new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			iglColHeader=new System.Windows.Forms.ImageList();
			baseTableLayoutPanel1=new Quest.Tuning.Common.BaseTableLayoutPanel();
			panelControl2=new DevExpress.XtraEditors.PanelControl();
			ucGroupList=new Quest.Tuning.Oracle.Common.ucCommonGroupList();
			label1=new System.Windows.Forms.Label();
			dockManager1=new ActiproSoftware.UIStudio.Dock.DockManager();
			iglActions=new System.Windows.Forms.ImageList();
			btnDeleteSelected=new DevExpress.XtraBars.BarButtonItem();
			btnScanAbortCurrent=new DevExpress.XtraBars.BarButtonItem();
			btnBMFSelected=new DevExpress.XtraBars.BarButtonItem();
			btnOpenJobInSQLInspector=new DevExpress.XtraBars.BarButtonItem();
			btnShowCaption=new DevExpress.XtraBars.BarCheckItem();
			repositoryItemMRUEdit1=new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
			repositoryItemCheckEdit2=new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			repositoryItemCheckEdit3=new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			repositoryItemCheckEdit4=new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			popDeleteJobMenu=new DevExpress.XtraBars.PopupMenu();
			colcategory_name=new DevExpress.XtraTreeList.Columns.TreeListColumn();
			colsql_name=new DevExpress.XtraTreeList.Columns.TreeListColumn();
			treeListColumn2=new DevExpress.XtraTreeList.Columns.TreeListColumn();
			treeListColumn3=new DevExpress.XtraTreeList.Columns.TreeListColumn();
			tlwSql=new ActiproSoftware.UIStudio.Dock.ToolWindow();
			sqlEditor=new Quest.Tuning.Common.SQLTextEditorCtrl();
			tlwSqlList=new ActiproSoftware.UIStudio.Dock.ToolWindow();
			grdSQLList=new Quest.Tuning.Common.DevExpressGridControl();
			grdViewSQLList=new Quest.Tuning.Common.DevExpressGridView();
			grdcolSQL=new DevExpress.XtraGrid.Columns.GridColumn();
			grdColSQLName=new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemTextEdit_SQLName=new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			grdcolCost=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolSQLClassification=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolHasConversion=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolLine=new DevExpress.XtraGrid.Columns.GridColumn();
			grdcolColumnNumber=new DevExpress.XtraGrid.Columns.GridColumn();
			grdColUserComments=new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemMemoExEdit_UserComments=new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
			barManagerSQLList=new DevExpress.XtraBars.BarManager();
			barSqlList=new DevExpress.XtraBars.Bar();
			btnSQLReport=new DevExpress.XtraBars.BarButtonItem();
			chkSQLListClassification=new DevExpress.XtraBars.BarCheckItem();
			chkSQLListPosition=new DevExpress.XtraBars.BarCheckItem();
			barDockControl1=new DevExpress.XtraBars.BarDockControl();
			barDockControl2=new DevExpress.XtraBars.BarDockControl();
			barDockControl3=new DevExpress.XtraBars.BarDockControl();
			barDockControl4=new DevExpress.XtraBars.BarDockControl();
			btnSQLShowCaption=new DevExpress.XtraBars.BarCheckItem();
			repositoryItemCheckEdit_SQLSelected=new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			pumScanJobsGrid=new DevExpress.XtraBars.PopupMenu();
			tlwPlan=new ActiproSoftware.UIStudio.Dock.ToolWindow();
			ucExplainPlan=new Quest.Tuning.Common.ucExplainPlan();
			iglStatus=new System.Windows.Forms.ImageList();
			iglJobType=new System.Windows.Forms.ImageList();
			timerWorking=new System.Windows.Forms.Timer();
			timerGoBackForth=new System.Windows.Forms.Timer();
			BMFSaveFileDialog=new System.Windows.Forms.SaveFileDialog();
			tlwSQLInfo=new ActiproSoftware.UIStudio.Dock.ToolWindow();
			htmlSQLInfo=new Quest.Tuning.Oracle.Common.ucHtmlSQLInfo();
			hpScanner=new System.Windows.Forms.HelpProvider();
			toolWindowContainer4=new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
			toolWindowContainer3=new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
			dockContainerContainer1=new ActiproSoftware.UIStudio.Dock.DockContainerContainer();
			dockContainerContainer2=new ActiproSoftware.UIStudio.Dock.DockContainerContainer();
			toolWindowContainer2=new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
			toolWindowContainer1=new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
			toolTip=new DevExpress.Utils.ToolTipController();
			iglSQLList=new System.Windows.Forms.ImageList();
			pumSqlGrid=new DevExpress.XtraBars.PopupMenu();
			autoHideTabStripPanel1=new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			autoHideContainer1=new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			autoHideTabStripPanel2=new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			autoHideContainer2=new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			autoHideTabStripPanel3=new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			autoHideContainer3=new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			autoHideTabStripPanel4=new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
			autoHideContainer4=new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
			((System.ComponentModel.ISupportInitialize)(barManagerJobList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemProgressBar_Working)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(popReportMenu)).BeginInit();
			tlwJobList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
			panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(panelControl3)).BeginInit();
			panelControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(grdScanJobs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(ScanDataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tblScanJob)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tblSqls)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tblParsingSchema)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tblSchemaListConnectionProfile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(grdViewScanJob)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit_ParsingSchema)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit_EliDupSQL)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox_Status)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemMemoExEdit_Comments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemPictureEdit_Note)).BeginInit();
			baseTableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(panelControl2)).BeginInit();
			panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(dockManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemMRUEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(popDeleteJobMenu)).BeginInit();
			tlwSql.SuspendLayout();
			tlwSqlList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(grdSQLList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(grdViewSQLList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit_SQLName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemMemoExEdit_UserComments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(barManagerSQLList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit_SQLSelected)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pumScanJobsGrid)).BeginInit();
			tlwPlan.SuspendLayout();
			tlwSQLInfo.SuspendLayout();
			toolWindowContainer4.SuspendLayout();
			toolWindowContainer3.SuspendLayout();
			dockContainerContainer1.SuspendLayout();
			dockContainerContainer2.SuspendLayout();
			toolWindowContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(pumSqlGrid)).BeginInit();
			SuspendLayout();
			// 
			// barManagerJobList
			// 
			barManagerJobList.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
																			  bar2,
																			  bar1});
			barManagerJobList.DockControls.Add(barDockControlTop);
			barManagerJobList.DockControls.Add(barDockControlBottom);
			barManagerJobList.DockControls.Add(barDockControlLeft);
			barManagerJobList.DockControls.Add(barDockControlRight);
			barManagerJobList.Form=tlwJobList;
			barManagerJobList.Images=this.iglActions;
			barManagerJobList.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																				   btnAddJob,
																				   prbWorking,
																				   btnScanMenu,
																				   btnScanAbort,
																				   btnDeleteSelected,
																				   btnScanAbortCurrent,
																				   btnBMFSelected,
																				   btnOpenJobInSQLInspector,
																				   btnShowCaption,
																				   btnIndexCurrentAtToolBar,
																				   btnReport,
																				   btnScannedReport,
																				   btnSummaryReport,
																				   btnAIMCurrentAtToolBar});
			barManagerJobList.MaxItemId=94;
			barManagerJobList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																												  repositoryItemMRUEdit1,
																												  repositoryItemCheckEdit2,
																												  repositoryItemCheckEdit3,
																												  repositoryItemCheckEdit4,
																												  repositoryItemProgressBar_Working});
			barManagerJobList.ShowToolbarsContextMenu+=new DevExpress.XtraBars.ShowToolbarsContextMenuEventHandler(this.barManagerJobList_ShowToolbarsContextMenu);
			// 
			// bar2
			// 
			bar2.BarName="Progress Bar";
			bar2.DockCol=1;
			bar2.DockRow=0;
			bar2.DockStyle=DevExpress.XtraBars.BarDockStyle.Top;
			bar2.FloatLocation=new System.Drawing.Point(601, 143);
			bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						 new DevExpress.XtraBars.LinkPersistInfo(this.prbWorking)});
			bar2.Offset=795;
			bar2.OptionsBar.AllowQuickCustomization=false;
			bar2.OptionsBar.DisableClose=true;
			bar2.OptionsBar.DisableCustomization=true;
			bar2.OptionsBar.DrawSizeGrip=true;
			bar2.OptionsBar.Hidden=true;
			resources.ApplyResources(bar2, "bar2");
			bar2.Visible=false;
			// 
			// prbWorking
			// 
			this.prbWorking.CanOpenEdit=false;
			this.prbWorking.Edit=this.repositoryItemProgressBar_Working;
			this.prbWorking.EditValue=0;
			this.prbWorking.Id=32;
			this.prbWorking.Name="prbWorking";
			this.prbWorking.Visibility=DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
			resources.ApplyResources(this.prbWorking, "prbWorking");
			// 
			// repositoryItemProgressBar_Working
			// 
			this.repositoryItemProgressBar_Working.Name="repositoryItemProgressBar_Working";
			this.repositoryItemProgressBar_Working.ProgressViewStyle=DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
			// 
			// bar1
			// 
			bar1.BarName="Job List Toolbar";
			bar1.DockCol=0;
			bar1.DockRow=0;
			bar1.DockStyle=DevExpress.XtraBars.BarDockStyle.Top;
			bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																						 new DevExpress.XtraBars.LinkPersistInfo(this.btnAddJob),
																						 new DevExpress.XtraBars.LinkPersistInfo(this.btnScanMenu, true),
																						 new DevExpress.XtraBars.LinkPersistInfo(this.btnScanAbort),
																						 new DevExpress.XtraBars.LinkPersistInfo(this.btnIndexCurrentAtToolBar, true),
																						 new DevExpress.XtraBars.LinkPersistInfo(this.btnAIMCurrentAtToolBar),
																						 new DevExpress.XtraBars.LinkPersistInfo(this.btnReport)});
			bar1.OptionsBar.DisableClose=true;
			bar1.OptionsBar.DisableCustomization=true;
			bar1.OptionsBar.DrawSizeGrip=true;
			resources.ApplyResources(bar1, "bar1");
			// 
			// btnAddJob
			// 
			resources.ApplyResources(this.btnAddJob, "btnAddJob");
			this.btnAddJob.Id=1;
			this.btnAddJob.ImageIndex=10;
			this.btnAddJob.ItemShortcut=new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Insert);
			this.btnAddJob.Name="btnAddJob";
			this.btnAddJob.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnAddJob.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddJob_ItemClick);
			// 
			// btnScanMenu
			// 
			resources.ApplyResources(this.btnScanMenu, "btnScanMenu");
			this.btnScanMenu.Id=59;
			this.btnScanMenu.ImageIndex=3;
			this.btnScanMenu.Name="btnScanMenu";
			this.btnScanMenu.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnScanMenu.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.btnScanMenu_ItemClick);
			// 
			// btnScanAbort
			// 
			resources.ApplyResources(this.btnScanAbort, "btnScanAbort");
			this.btnScanAbort.Id=36;
			this.btnScanAbort.ImageIndex=31;
			this.btnScanAbort.Name="btnScanAbort";
			this.btnScanAbort.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnScanAbort.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.btnScanAbort_ItemClick);
			// 
			// btnIndexCurrentAtToolBar
			// 
			resources.ApplyResources(this.btnIndexCurrentAtToolBar, "btnIndexCurrentAtToolBar");
			this.btnIndexCurrentAtToolBar.Id=86;
			this.btnIndexCurrentAtToolBar.ImageIndex=12;
			this.btnIndexCurrentAtToolBar.Name="btnIndexCurrentAtToolBar";
			this.btnIndexCurrentAtToolBar.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnIndexCurrentAtToolBar.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.btnIndexCurrentAtToolBar_ItemClick);
			// 
			// btnAIMCurrentAtToolBar
			// 
			resources.ApplyResources(this.btnAIMCurrentAtToolBar, "btnAIMCurrentAtToolBar");
			this.btnAIMCurrentAtToolBar.Id=93;
			this.btnAIMCurrentAtToolBar.ImageIndex=39;
			this.btnAIMCurrentAtToolBar.Name="btnAIMCurrentAtToolBar";
			this.btnAIMCurrentAtToolBar.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnAIMCurrentAtToolBar.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.btnAIMCurrentAtToolBar_ItemClick);
			// 
			// btnReport
			// 
			this.btnReport.ButtonStyle=DevExpress.XtraBars.BarButtonStyle.DropDown;
			resources.ApplyResources(this.btnReport, "btnReport");
			this.btnReport.DropDownControl=this.popReportMenu;
			this.btnReport.Id=89;
			this.btnReport.ImageIndex=32;
			this.btnReport.Name="btnReport";
			this.btnReport.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnReport.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.btnReport_ItemClick);
			// 
			// popReportMenu
			// 
			this.popReportMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									   new DevExpress.XtraBars.LinkPersistInfo(this.btnScannedReport),
																									   new DevExpress.XtraBars.LinkPersistInfo(this.btnSummaryReport)});
			this.popReportMenu.Manager=barManagerJobList;
			this.popReportMenu.Name="popReportMenu";
			// 
			// btnScannedReport
			// 
			resources.ApplyResources(this.btnScannedReport, "btnScannedReport");
			this.btnScannedReport.Id=90;
			this.btnScannedReport.ImageIndex=32;
			this.btnScannedReport.Name="btnScannedReport";
			this.btnScannedReport.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnScannedReport.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.btnScannedSQLReport_ItemClick);
			// 
			// btnSummaryReport
			// 
			resources.ApplyResources(this.btnSummaryReport, "btnSummaryReport");
			this.btnSummaryReport.Id=91;
			this.btnSummaryReport.ImageIndex=33;
			this.btnSummaryReport.Name="btnSummaryReport";
			this.btnSummaryReport.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnSummaryReport.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.btnSummaryReport_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation=false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			this.hpScanner.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation=false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this.hpScanner.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation=false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this.hpScanner.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation=false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this.hpScanner.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
			// 
			// tlwJobList
			// 
			this.tlwJobList.CanClose=ActiproSoftware.ComponentModel.DefaultableBoolean.False;
			this.tlwJobList.CanFloat=ActiproSoftware.ComponentModel.DefaultableBoolean.False;
			this.tlwJobList.Controls.Add(this.panelControl1);
			this.tlwJobList.Controls.Add(this.barDockControlLeft);
			this.tlwJobList.Controls.Add(this.barDockControlRight);
			this.tlwJobList.Controls.Add(this.barDockControlBottom);
			this.tlwJobList.Controls.Add(this.barDockControlTop);
			resources.ApplyResources(this.tlwJobList, "tlwJobList");
			this.tlwJobList.DockedSize=new System.Drawing.Size(969, 35);
			this.tlwJobList.DockManager=this.dockManager1;
			this.tlwJobList.Key="tlwJobList";
			this.tlwJobList.Name="tlwJobList";
			this.hpScanner.SetShowHelp(this.tlwJobList, ((bool)(resources.GetObject("tlwJobList.ShowHelp"))));
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle=DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.panelControl3);
			this.panelControl1.Controls.Add(this.baseTableLayoutPanel1);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name="panelControl1";
			this.hpScanner.SetShowHelp(this.panelControl1, ((bool)(resources.GetObject("panelControl1.ShowHelp"))));
			// 
			// panelControl3
			// 
			this.panelControl3.BorderStyle=DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl3.Controls.Add(this.grdScanJobs);
			resources.ApplyResources(this.panelControl3, "panelControl3");
			this.panelControl3.Name="panelControl3";
			this.hpScanner.SetShowHelp(this.panelControl3, ((bool)(resources.GetObject("panelControl3.ShowHelp"))));
			this.panelControl3.TabStop=true;
			// 
			// grdScanJobs
			// 
			resources.ApplyResources(this.grdScanJobs, "grdScanJobs");
			this.grdScanJobs.DataSource=this.ScanDataSet;
			this.grdScanJobs.MainView=this.grdViewScanJob;
			this.grdScanJobs.MenuManager=this.barManagerJobList;
			this.grdScanJobs.Name="grdScanJobs";
			this.grdScanJobs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																												this.repositoryItemMemoExEdit_Comments,
																												this.repositoryItemCheckEdit_EliDupSQL,
																												this.repositoryItemImageComboBox_Status,
																												this.repositoryItemLookUpEdit_ParsingSchema,
																												this.repositoryItemPictureEdit_Note});
			this.hpScanner.SetShowHelp(this.grdScanJobs, ((bool)(resources.GetObject("grdScanJobs.ShowHelp"))));
			this.grdScanJobs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																									   this.grdViewScanJob});
			// 
			// ScanDataSet
			// 
			this.ScanDataSet.DataSetName="NewDataSet";
			this.ScanDataSet.Tables.AddRange(new System.Data.DataTable[] {
																			 this.tblScanJob,
																			 this.tblSqls,
																			 this.tblParsingSchema,
																			 this.tblSchemaListConnectionProfile});
			// 
			// tblScanJob
			// 
			this.tblScanJob.Columns.AddRange(new System.Data.DataColumn[] {
																			  this.colStatus,
																			  this.colInvalid_sql,
																			  this.colProblem_sql,
																			  this.colComplex_sql,
																			  this.colSimple_sql,
																			  this.colFile_size,
																			  this.colStart_time,
																			  this.colDuration,
																			  this.colJobSubType,
																			  this.colObjectOwner,
																			  this.colObjectName,
																			  this.colSchema,
																			  this.colComments,
																			  this.colJobID,
																			  this.colProgress,
																			  this.colEliDupSql,
																			  this.colJobType,
																			  this.colJobProcessing,
																			  this.colSkipDeleteError,
																			  this.colConnectionProfileForPA});
			this.tblScanJob.MinimumCapacity=10000;
			this.tblScanJob.TableName="ScanJob";
			// 
			// colStatus
			// 
			this.colStatus.Caption="Status";
			this.colStatus.ColumnName="colStatus";
			this.colStatus.DataType=typeof(short);
			// 
			// colInvalid_sql
			// 
			this.colInvalid_sql.Caption="Invalid SQL";
			this.colInvalid_sql.ColumnName="colInvalid_sql";
			this.colInvalid_sql.DataType=typeof(int);
			this.colInvalid_sql.DefaultValue=((object)(-1));
			// 
			// colProblem_sql
			// 
			this.colProblem_sql.Caption="Problem SQL";
			this.colProblem_sql.ColumnName="colProblem_sql";
			this.colProblem_sql.DataType=typeof(int);
			this.colProblem_sql.DefaultValue=((object)(-1));
			// 
			// colComplex_sql
			// 
			this.colComplex_sql.Caption="Complex SQL";
			this.colComplex_sql.ColumnName="colComplex_sql";
			this.colComplex_sql.DataType=typeof(int);
			this.colComplex_sql.DefaultValue=((object)(-1));
			// 
			// colSimple_sql
			// 
			this.colSimple_sql.Caption="Simple SQL";
			this.colSimple_sql.ColumnName="colSimple_sql";
			this.colSimple_sql.DataType=typeof(int);
			this.colSimple_sql.DefaultValue=((object)(-1));
			// 
			// colFile_size
			// 
			this.colFile_size.Caption="File Size";
			this.colFile_size.ColumnName="colFile_size";
			this.colFile_size.DataType=typeof(int);
			this.colFile_size.DefaultValue=((object)(-1));
			// 
			// colStart_time
			// 
			this.colStart_time.Caption="Start Time";
			this.colStart_time.ColumnName="colStart_time";
			this.colStart_time.DataType=typeof(System.DateTime);
			// 
			// colDuration
			// 
			this.colDuration.Caption="Duration";
			this.colDuration.ColumnName="colDuration";
			this.colDuration.DataType=typeof(System.TimeSpan);
			// 
			// colJobSubType
			// 
			this.colJobSubType.Caption="Job Type";
			this.colJobSubType.ColumnName="colJobSubType";
			this.colJobSubType.DataType=typeof(short);
			// 
			// colObjectOwner
			// 
			this.colObjectOwner.Caption="Path / Object Owner";
			this.colObjectOwner.ColumnName="colObjectOwner";
			// 
			// colObjectName
			// 
			this.colObjectName.Caption="File / Object Name";
			this.colObjectName.ColumnName="colObjectName";
			// 
			// colSchema
			// 
			this.colSchema.Caption="Parsing Schema";
			this.colSchema.ColumnName="colSchema";
			// 
			// colComments
			// 
			this.colComments.Caption="Comments";
			this.colComments.ColumnName="colComments";
			// 
			// colJobID
			// 
			this.colJobID.AllowDBNull=false;
			this.colJobID.ColumnName="colJobID";
			this.colJobID.DataType=typeof(int);
			// 
			// colProgress
			// 
			this.colProgress.ColumnName="colProgress";
			this.colProgress.DataType=typeof(int);
			this.colProgress.DefaultValue=((object)(-1));
			// 
			// colEliDupSql
			// 
			this.colEliDupSql.ColumnName="colEliDupSql";
			this.colEliDupSql.DataType=typeof(int);
			// 
			// colJobType
			// 
			this.colJobType.Caption="Type of Job";
			this.colJobType.ColumnName="colJobType";
			this.colJobType.DataType=typeof(object);
			// 
			// colJobProcessing
			// 
			this.colJobProcessing.ColumnName="colJobProcessing";
			this.colJobProcessing.DataType=typeof(object);
			// 
			// colSkipDeleteError
			// 
			this.colSkipDeleteError.Caption="Skip Delete Error";
			this.colSkipDeleteError.ColumnName="colSkipDeleteError";
			this.colSkipDeleteError.DataType=typeof(bool);
			// 
			// colConnectionProfileForPA
			// 
			this.colConnectionProfileForPA.Caption="ConnectionProfileForPA";
			this.colConnectionProfileForPA.ColumnName="colConnectionProileForPA";
			// 
			// tblSqls
			// 
			this.tblSqls.Columns.AddRange(new System.Data.DataColumn[] {
																		   this.colSQL,
																		   this.colSQLName,
																		   this.colSQLType,
																		   this.colSQLID,
																		   this.colSQLClassification,
																		   this.colHasConversion,
																		   this.colLine,
																		   this.colColumn,
																		   this.colCost,
																		   this.colUserComments});
			this.tblSqls.MinimumCapacity=10000;
			this.tblSqls.TableName="Sqls";
			// 
			// colSQL
			// 
			this.colSQL.AllowDBNull=false;
			this.colSQL.Caption="SQL";
			this.colSQL.ColumnName="colSQL";
			// 
			// colSQLName
			// 
			this.colSQLName.Caption="SQL Name";
			this.colSQLName.ColumnName="colSQLName";
			// 
			// colSQLType
			// 
			this.colSQLType.ColumnName="colSQLType";
			// 
			// colSQLID
			// 
			this.colSQLID.AllowDBNull=false;
			this.colSQLID.ColumnName="colSQLID";
			this.colSQLID.DataType=typeof(int);
			this.colSQLID.DefaultValue=((object)(-1));
			// 
			// colSQLClassification
			// 
			this.colSQLClassification.Caption="SQL Classification";
			this.colSQLClassification.ColumnName="colSQLClassification";
			// 
			// colHasConversion
			// 
			this.colHasConversion.Caption="Has Conversion";
			this.colHasConversion.ColumnName="colHasConversion";
			// 
			// colLine
			// 
			this.colLine.Caption="Line";
			this.colLine.ColumnName="colLine";
			// 
			// colColumn
			// 
			this.colColumn.Caption="Column";
			this.colColumn.ColumnName="colColumn";
			// 
			// colCost
			// 
			this.colCost.Caption="Cost";
			this.colCost.ColumnName="colCost";
			this.colCost.DataType=typeof(double);
			// 
			// colUserComments
			// 
			this.colUserComments.Caption="User Comments";
			this.colUserComments.ColumnName="colUserComments";
			// 
			// tblParsingSchema
			// 
			this.tblParsingSchema.Columns.AddRange(new System.Data.DataColumn[] {
																					this.dataColumn1,
																					this.dataColumn2});
			this.tblParsingSchema.TableName="tblParsingSchema";
			// 
			// dataColumn1
			// 
			this.dataColumn1.Caption="";
			this.dataColumn1.ColumnName="SchemaName_Display";
			// 
			// dataColumn2
			// 
			this.dataColumn2.Caption="";
			this.dataColumn2.ColumnName="SchemaName_Value";
			// 
			// tblSchemaListConnectionProfile
			// 
			this.tblSchemaListConnectionProfile.Columns.AddRange(new System.Data.DataColumn[] {
																								  this.colConnectionProfile});
			this.tblSchemaListConnectionProfile.TableName="tblSchemaListConnectionProfile";
			// 
			// colConnectionProfile
			// 
			this.colConnectionProfile.AllowDBNull=false;
			this.colConnectionProfile.ColumnName="colConnectionProfileString";
			// 
			// grdViewScanJob
			// 
			this.grdViewScanJob.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																								  this.grdcolJobType,
																								  this.grdcolObjectOwner,
																								  this.grdcolObjectName,
																								  this.grdcolSchema,
																								  this.grdcolEliDupSql,
																								  this.grdcolStatus,
																								  this.grdcolProblem_sql,
																								  this.grdcolComplex_sql,
																								  this.grdcolSimple_sql,
																								  this.grdcolInvalid_sql,
																								  this.grdcolStart_time,
																								  this.grdcolComments,
																								  this.grdcolDuration,
																								  this.grdcolJobProcessing,
																								  this.grdcolFile_size,
																								  this.grdcolProgress,
																								  this.grdcolNote});
			this.grdViewScanJob.GridControl=this.grdScanJobs;
			this.grdViewScanJob.Images=this.iglColHeader;
			this.grdViewScanJob.Name="grdViewScanJob";
			this.grdViewScanJob.OptionsSelection.EnableAppearanceFocusedCell=false;
			this.grdViewScanJob.OptionsSelection.MultiSelect=true;
			this.grdViewScanJob.OptionsView.AnimationType=DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
			this.grdViewScanJob.PreviewFieldName="colComments";
			this.grdViewScanJob.CustomDrawCell+=new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.grdViewScanJob_CustomDrawCell);
			this.grdViewScanJob.CustomDrawGroupRow+=new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.grdViewScanJob_CustomDrawGroupRow);
			this.grdViewScanJob.CustomRowCellEdit+=new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.grdViewScanJob_CustomRowCellEdit);
			this.grdViewScanJob.PopupMenuShowing+=new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grdViewScanJob_PopupMenuShowing);
			this.grdViewScanJob.CustomColumnGroup+=new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.grdViewScanJob_CustomColumnGroup);
			this.grdViewScanJob.SelectionChanged+=new DevExpress.Data.SelectionChangedEventHandler(this.grdViewScanJob_SelectionChanged);
			this.grdViewScanJob.FocusedRowChanged+=new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grdViewScanJob_FocusedRowChanged);
			this.grdViewScanJob.CustomUnboundColumnData+=new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.grdViewScanJob_CustomUnboundColumnData);
			this.grdViewScanJob.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.grdViewScanJob_MouseDown);
			this.grdViewScanJob.MouseMove+=new System.Windows.Forms.MouseEventHandler(this.grdViewScanJob_MouseMove);
			// 
			// grdcolJobType
			// 
			resources.ApplyResources(this.grdcolJobType, "grdcolJobType");
			this.grdcolJobType.FieldName="colJobType";
			this.grdcolJobType.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolJobType.Name="grdcolJobType";
			this.grdcolJobType.OptionsColumn.AllowEdit=false;
			this.grdcolJobType.OptionsColumn.AllowSort=DevExpress.Utils.DefaultBoolean.True;
			this.grdcolJobType.OptionsColumn.ReadOnly=true;
			this.grdcolJobType.SortMode=DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			// 
			// grdcolObjectOwner
			// 
			resources.ApplyResources(this.grdcolObjectOwner, "grdcolObjectOwner");
			this.grdcolObjectOwner.FieldName="colObjectOwner";
			this.grdcolObjectOwner.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolObjectOwner.Name="grdcolObjectOwner";
			this.grdcolObjectOwner.OptionsColumn.AllowEdit=false;
			this.grdcolObjectOwner.OptionsColumn.ReadOnly=true;
			// 
			// grdcolObjectName
			// 
			resources.ApplyResources(this.grdcolObjectName, "grdcolObjectName");
			this.grdcolObjectName.FieldName="colObjectName";
			this.grdcolObjectName.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolObjectName.Name="grdcolObjectName";
			this.grdcolObjectName.OptionsColumn.AllowEdit=false;
			this.grdcolObjectName.OptionsColumn.ReadOnly=true;
			// 
			// grdcolSchema
			// 
			resources.ApplyResources(this.grdcolSchema, "grdcolSchema");
			this.grdcolSchema.ColumnEdit=this.repositoryItemLookUpEdit_ParsingSchema;
			this.grdcolSchema.FieldName="colSchema";
			this.grdcolSchema.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolSchema.Name="grdcolSchema";
			// 
			// repositoryItemLookUpEdit_ParsingSchema
			// 
			resources.ApplyResources(this.repositoryItemLookUpEdit_ParsingSchema, "repositoryItemLookUpEdit_ParsingSchema");
			this.repositoryItemLookUpEdit_ParsingSchema.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																														   new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_ParsingSchema.Buttons"))), resources.GetString("repositoryItemLookUpEdit_ParsingSchema.Buttons1"), ((int)(resources.GetObject("repositoryItemLookUpEdit_ParsingSchema.Buttons2"))), ((bool)(resources.GetObject("repositoryItemLookUpEdit_ParsingSchema.Buttons3"))), ((bool)(resources.GetObject("repositoryItemLookUpEdit_ParsingSchema.Buttons4"))), ((bool)(resources.GetObject("repositoryItemLookUpEdit_ParsingSchema.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemLookUpEdit_ParsingSchema.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemLookUpEdit_ParsingSchema.Buttons7"))), new DevExpress.Utils.KeyShortcut((((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space) 
																																																																																																					 | System.Windows.Forms.Keys.Alt))), serializableAppearanceObject1, resources.GetString("repositoryItemLookUpEdit_ParsingSchema.Buttons8"), resources.GetObject("repositoryItemLookUpEdit_ParsingSchema.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemLookUpEdit_ParsingSchema.Buttons10"))), ((bool)(resources.GetObject("repositoryItemLookUpEdit_ParsingSchema.Buttons11"))))});
			this.repositoryItemLookUpEdit_ParsingSchema.Name="repositoryItemLookUpEdit_ParsingSchema";
			this.repositoryItemLookUpEdit_ParsingSchema.QueryPopUp+=new System.ComponentModel.CancelEventHandler(this.repositoryItemLookUpEdit_ParsingSchema_QueryPopUp);
			this.repositoryItemLookUpEdit_ParsingSchema.ButtonClick+=new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemLookUpEdit_ParsingSchema_ButtonClick);
			this.repositoryItemLookUpEdit_ParsingSchema.EditValueChanging+=new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemLookUpEdit_ParsingSchema_EditValueChanging);
			// 
			// grdcolEliDupSql
			// 
			resources.ApplyResources(this.grdcolEliDupSql, "grdcolEliDupSql");
			this.grdcolEliDupSql.ColumnEdit=this.repositoryItemCheckEdit_EliDupSQL;
			this.grdcolEliDupSql.FieldName="colEliDupSql";
			this.grdcolEliDupSql.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolEliDupSql.Name="grdcolEliDupSql";
			// 
			// repositoryItemCheckEdit_EliDupSQL
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit_EliDupSQL, "repositoryItemCheckEdit_EliDupSQL");
			this.repositoryItemCheckEdit_EliDupSQL.Name="repositoryItemCheckEdit_EliDupSQL";
			this.repositoryItemCheckEdit_EliDupSQL.NullStyle=DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
			this.repositoryItemCheckEdit_EliDupSQL.ValueChecked=1;
			this.repositoryItemCheckEdit_EliDupSQL.ValueGrayed=-1;
			this.repositoryItemCheckEdit_EliDupSQL.ValueUnchecked=0;
			this.repositoryItemCheckEdit_EliDupSQL.EditValueChanging+=new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemCheckEdit_EliDupSQL_EditValueChanging);
			// 
			// grdcolStatus
			// 
			resources.ApplyResources(this.grdcolStatus, "grdcolStatus");
			this.grdcolStatus.ColumnEdit=this.repositoryItemImageComboBox_Status;
			this.grdcolStatus.FieldName="colStatus";
			this.grdcolStatus.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolStatus.Name="grdcolStatus";
			this.grdcolStatus.OptionsColumn.AllowEdit=false;
			this.grdcolStatus.OptionsColumn.ReadOnly=true;
			this.grdcolStatus.SortMode=DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// repositoryItemImageComboBox_Status
			// 
			resources.ApplyResources(this.repositoryItemImageComboBox_Status, "repositoryItemImageComboBox_Status");
			this.repositoryItemImageComboBox_Status.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																															new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox_Status.Buttons"))))});
			this.repositoryItemImageComboBox_Status.Name="repositoryItemImageComboBox_Status";
			// 
			// grdcolProblem_sql
			// 
			resources.ApplyResources(this.grdcolProblem_sql, "grdcolProblem_sql");
			this.grdcolProblem_sql.DisplayFormat.FormatString="N0";
			this.grdcolProblem_sql.DisplayFormat.FormatType=DevExpress.Utils.FormatType.Custom;
			this.grdcolProblem_sql.FieldName="colProblem_sql";
			this.grdcolProblem_sql.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolProblem_sql.Name="grdcolProblem_sql";
			this.grdcolProblem_sql.OptionsColumn.AllowEdit=false;
			this.grdcolProblem_sql.OptionsColumn.ReadOnly=true;
			// 
			// grdcolComplex_sql
			// 
			resources.ApplyResources(this.grdcolComplex_sql, "grdcolComplex_sql");
			this.grdcolComplex_sql.DisplayFormat.FormatString="N0";
			this.grdcolComplex_sql.DisplayFormat.FormatType=DevExpress.Utils.FormatType.Custom;
			this.grdcolComplex_sql.FieldName="colComplex_sql";
			this.grdcolComplex_sql.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolComplex_sql.Name="grdcolComplex_sql";
			this.grdcolComplex_sql.OptionsColumn.AllowEdit=false;
			this.grdcolComplex_sql.OptionsColumn.ReadOnly=true;
			// 
			// grdcolSimple_sql
			// 
			resources.ApplyResources(this.grdcolSimple_sql, "grdcolSimple_sql");
			this.grdcolSimple_sql.DisplayFormat.FormatString="N0";
			this.grdcolSimple_sql.DisplayFormat.FormatType=DevExpress.Utils.FormatType.Custom;
			this.grdcolSimple_sql.FieldName="colSimple_sql";
			this.grdcolSimple_sql.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolSimple_sql.Name="grdcolSimple_sql";
			this.grdcolSimple_sql.OptionsColumn.AllowEdit=false;
			this.grdcolSimple_sql.OptionsColumn.ReadOnly=true;
			// 
			// grdcolInvalid_sql
			// 
			resources.ApplyResources(this.grdcolInvalid_sql, "grdcolInvalid_sql");
			this.grdcolInvalid_sql.DisplayFormat.FormatString="N0";
			this.grdcolInvalid_sql.DisplayFormat.FormatType=DevExpress.Utils.FormatType.Custom;
			this.grdcolInvalid_sql.FieldName="colInvalid_sql";
			this.grdcolInvalid_sql.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolInvalid_sql.Name="grdcolInvalid_sql";
			this.grdcolInvalid_sql.OptionsColumn.AllowEdit=false;
			this.grdcolInvalid_sql.OptionsColumn.ReadOnly=true;
			// 
			// grdcolStart_time
			// 
			resources.ApplyResources(this.grdcolStart_time, "grdcolStart_time");
			this.grdcolStart_time.DisplayFormat.FormatString="d";
			this.grdcolStart_time.DisplayFormat.FormatType=DevExpress.Utils.FormatType.DateTime;
			this.grdcolStart_time.FieldName="colStart_time";
			this.grdcolStart_time.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolStart_time.Name="grdcolStart_time";
			this.grdcolStart_time.OptionsColumn.AllowEdit=false;
			this.grdcolStart_time.OptionsColumn.ReadOnly=true;
			// 
			// grdcolComments
			// 
			resources.ApplyResources(this.grdcolComments, "grdcolComments");
			this.grdcolComments.ColumnEdit=this.repositoryItemMemoExEdit_Comments;
			this.grdcolComments.FieldName="colComments";
			this.grdcolComments.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolComments.Name="grdcolComments";
			// 
			// repositoryItemMemoExEdit_Comments
			// 
			resources.ApplyResources(this.repositoryItemMemoExEdit_Comments, "repositoryItemMemoExEdit_Comments");
			this.repositoryItemMemoExEdit_Comments.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																														 new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit_Comments.Buttons"))))});
			this.repositoryItemMemoExEdit_Comments.Name="repositoryItemMemoExEdit_Comments";
			this.repositoryItemMemoExEdit_Comments.EditValueChanging+=new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemMemoExEdit_Comments_EditValueChanging);
			// 
			// grdcolDuration
			// 
			this.grdcolDuration.AppearanceCell.Options.UseTextOptions=true;
			this.grdcolDuration.AppearanceCell.TextOptions.HAlignment=DevExpress.Utils.HorzAlignment.Far;
			resources.ApplyResources(this.grdcolDuration, "grdcolDuration");
			this.grdcolDuration.FieldName="colDuration";
			this.grdcolDuration.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolDuration.Name="grdcolDuration";
			this.grdcolDuration.OptionsColumn.AllowEdit=false;
			this.grdcolDuration.OptionsColumn.ReadOnly=true;
			// 
			// grdcolJobProcessing
			// 
			resources.ApplyResources(this.grdcolJobProcessing, "grdcolJobProcessing");
			this.grdcolJobProcessing.FieldName="colJobProcessing";
			this.grdcolJobProcessing.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolJobProcessing.Name="grdcolJobProcessing";
			this.grdcolJobProcessing.OptionsColumn.ShowInCustomizationForm=false;
			// 
			// grdcolFile_size
			// 
			resources.ApplyResources(this.grdcolFile_size, "grdcolFile_size");
			this.grdcolFile_size.DisplayFormat.FormatString="N0";
			this.grdcolFile_size.DisplayFormat.FormatType=DevExpress.Utils.FormatType.Custom;
			this.grdcolFile_size.FieldName="colFile_size";
			this.grdcolFile_size.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolFile_size.Name="grdcolFile_size";
			this.grdcolFile_size.OptionsColumn.AllowEdit=false;
			this.grdcolFile_size.OptionsColumn.ReadOnly=true;
			// 
			// grdcolProgress
			// 
			resources.ApplyResources(this.grdcolProgress, "grdcolProgress");
			this.grdcolProgress.FieldName="colProgress";
			this.grdcolProgress.FilterMode=DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.grdcolProgress.Name="grdcolProgress";
			this.grdcolProgress.OptionsColumn.ShowInCustomizationForm=false;
			// 
			// grdcolNote
			// 
			resources.ApplyResources(this.grdcolNote, "grdcolNote");
			this.grdcolNote.ColumnEdit=this.repositoryItemPictureEdit_Note;
			this.grdcolNote.FieldName="grdcolNote";
			this.grdcolNote.Name="grdcolNote";
			this.grdcolNote.OptionsColumn.AllowEdit=false;
			this.grdcolNote.OptionsColumn.AllowFocus=false;
			this.grdcolNote.OptionsColumn.AllowGroup=DevExpress.Utils.DefaultBoolean.False;
			this.grdcolNote.OptionsColumn.AllowSize=false;
			this.grdcolNote.OptionsColumn.AllowSort=DevExpress.Utils.DefaultBoolean.False;
			this.grdcolNote.OptionsColumn.FixedWidth=true;
			this.grdcolNote.OptionsColumn.ReadOnly=true;
			this.grdcolNote.OptionsColumn.ShowCaption=false;
			this.grdcolNote.OptionsFilter.AllowAutoFilter=false;
			this.grdcolNote.OptionsFilter.AllowFilter=false;
			this.grdcolNote.UnboundType=DevExpress.Data.UnboundColumnType.Object;
			// 
			// repositoryItemPictureEdit_Note
			// 
			this.repositoryItemPictureEdit_Note.Name="repositoryItemPictureEdit_Note";
			resources.ApplyResources(this.repositoryItemPictureEdit_Note, "repositoryItemPictureEdit_Note");
			// 
			// iglColHeader
			// 
			this.iglColHeader.ImageStream=((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iglColHeader.ImageStream")));
			this.iglColHeader.TransparentColor=System.Drawing.Color.Transparent;
			this.iglColHeader.Images.SetKeyName(0, "qso_note_grey.png");
			// 
			// baseTableLayoutPanel1
			// 
			resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
			this.baseTableLayoutPanel1.Controls.Add(this.panelControl2, 1, 0);
			this.baseTableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.baseTableLayoutPanel1.Name="baseTableLayoutPanel1";
			this.hpScanner.SetShowHelp(this.baseTableLayoutPanel1, ((bool)(resources.GetObject("baseTableLayoutPanel1.ShowHelp"))));
			// 
			// panelControl2
			// 
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.BorderStyle=DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.ucGroupList);
			this.panelControl2.Name="panelControl2";
			this.hpScanner.SetShowHelp(this.panelControl2, ((bool)(resources.GetObject("panelControl2.ShowHelp"))));
			this.panelControl2.TabStop=true;
			// 
			// ucGroupList
			// 
			this.ucGroupList.Appearance.BackColor=((System.Drawing.Color)(resources.GetObject("ucGroupList.Appearance.BackColor")));
			this.ucGroupList.Appearance.Options.UseBackColor=true;
			resources.ApplyResources(this.ucGroupList, "ucGroupList");
			this.ucGroupList.CurrentModule=Quest.Tuning.Oracle.Common.TOracleCommon.Layouts.Scanner;
			this.ucGroupList.Groups=null;
			this.ucGroupList.IsAllowAmendGroup=true;
			this.ucGroupList.IsAllowChangeGroup=true;
			this.ucGroupList.IsGroupListReadOnly=false;
			this.ucGroupList.Name="ucGroupList";
			this.ucGroupList.OldGroupId="";
			this.ucGroupList.SelectedDT=null;
			this.ucGroupList.SelectedGroup=null;
			this.ucGroupList.ShowColumnConnectionProfile=false;
			this.ucGroupList.ShowColumnConnectionProfileDisplay=true;
			this.ucGroupList.ShowColumnDescription=true;
			this.ucGroupList.ShowColumnDisplayText=false;
			this.ucGroupList.ShowColumnGroupID=false;
			this.ucGroupList.ShowColumnGroupName=true;
			this.ucGroupList.ShowColumnModifyDT=true;
			this.ucGroupList.ShowDisplayTextForConnectionProfile=true;
			this.hpScanner.SetShowHelp(this.ucGroupList, ((bool)(resources.GetObject("ucGroupList.ShowHelp"))));
			this.ucGroupList.TextColor=System.Drawing.Color.Blue;
			this.ucGroupList.OnAddGroup+=new Quest.Tuning.Oracle.Common.IGroupIUDEventHandler(this.ucGroupList_OnAddGroup);
			this.ucGroupList.OnModifyGroup+=new Quest.Tuning.Oracle.Common.IGroupIUDEventHandler(this.ucGroupList_OnModifyGroup);
			this.ucGroupList.OnDeleteGroup+=new Quest.Tuning.Oracle.Common.IGroupIUDEventHandler(this.ucGroupList_OnDeleteGroup);
			this.ucGroupList.OnSelectedGroupChanged+=new Quest.Tuning.Oracle.Common.IGroupCtrlEventHandler(this.ucGroupList_OnSelectedGroupChanged);
			this.ucGroupList.OnCheckAllowChangeGroup+=new Quest.Tuning.Oracle.Common.IGroupCtrlIsAllowEventHandler(this.ucGroupList_OnCheckAllowChangeGroup);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor=System.Drawing.Color.Black;
			this.label1.Name="label1";
			this.hpScanner.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			// 
			// dockManager1
			// 
			this.dockManager1.DocumentMdiStyle=ActiproSoftware.UIStudio.Dock.DocumentMdiStyle.Tabbed;
			this.dockManager1.HostContainerControl=this;
			this.dockManager1.TabbedMdiTabImagesVisible=true;
			this.dockManager1.ToolWindowsCanClose=false;
			this.dockManager1.ToolWindowsCanFloat=false;
			// 
			// iglActions
			// 
			this.iglActions.ImageStream=((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iglActions.ImageStream")));
			this.iglActions.TransparentColor=System.Drawing.Color.Fuchsia;
			this.iglActions.Images.SetKeyName(0, "qso_scanOne.png");
			this.iglActions.Images.SetKeyName(1, "qso_scanAll.png");
			this.iglActions.Images.SetKeyName(2, "qso_scanAbort.png");
			this.iglActions.Images.SetKeyName(3, "qso_scan.png");
			this.iglActions.Images.SetKeyName(4, "qso_optimizeSelected.png");
			this.iglActions.Images.SetKeyName(5, "qso_optimizeOne.png");
			this.iglActions.Images.SetKeyName(6, "qso_optimizeAll.png");
			this.iglActions.Images.SetKeyName(7, "qso_optimize.png");
			this.iglActions.Images.SetKeyName(8, "qso_scanAbort.png");
			this.iglActions.Images.SetKeyName(9, "qso_scanSelected.png");
			this.iglActions.Images.SetKeyName(10, "qso_AddNew.png");
			this.iglActions.Images.SetKeyName(11, "qso_saveToRepository.png");
			this.iglActions.Images.SetKeyName(12, "qso_send.png");
			this.iglActions.Images.SetKeyName(13, "qso_sendAll.png");
			this.iglActions.Images.SetKeyName(14, "qso_sendOne.png");
			this.iglActions.Images.SetKeyName(15, "qso_sendSelected.png");
			this.iglActions.Images.SetKeyName(16, "qso_sendToGlobalIndexing.png");
			this.iglActions.Images.SetKeyName(17, "qso_saveSelected.png");
			this.iglActions.Images.SetKeyName(18, "qso_saveAll.png");
			this.iglActions.Images.SetKeyName(19, "qso_SaveOne.png");
			this.iglActions.Images.SetKeyName(20, "qso_print.png");
			this.iglActions.Images.SetKeyName(21, "qso_save.png");
			this.iglActions.Images.SetKeyName(22, "qso_BMFCreateFile_Selected.png");
			this.iglActions.Images.SetKeyName(23, "qso_BMFCreateFile.png");
			this.iglActions.Images.SetKeyName(24, "qso_BMFCreateFile_All.png");
			this.iglActions.Images.SetKeyName(25, "qso_BMFCreateFile_Current.png");
			this.iglActions.Images.SetKeyName(26, "qso_deleteJobSelected.png");
			this.iglActions.Images.SetKeyName(27, "qso_deleteJob.png");
			this.iglActions.Images.SetKeyName(28, "qso_deleteJobAll.png");
			this.iglActions.Images.SetKeyName(29, "qso_deleteJobOne.png");
			this.iglActions.Images.SetKeyName(30, "ico_Report.bmp");
			this.iglActions.Images.SetKeyName(31, "qso_Abort.png");
			this.iglActions.Images.SetKeyName(32, "qso_Report16.png");
			this.iglActions.Images.SetKeyName(33, "qso_SummaryReport.png");
			this.iglActions.Images.SetKeyName(34, "qso_GroupClass.png");
			this.iglActions.Images.SetKeyName(35, "qso_GroupID.png");
			this.iglActions.Images.SetKeyName(36, "qso_report_curent.png");
			this.iglActions.Images.SetKeyName(37, "qso_report_all.png");
			this.iglActions.Images.SetKeyName(38, "qso_report_selected.png");
			this.iglActions.Images.SetKeyName(39, "qso_SaveToAnalyzeImpact.png");
			// 
			// btnDeleteSelected
			// 
			resources.ApplyResources(this.btnDeleteSelected, "btnDeleteSelected");
			this.btnDeleteSelected.Id=49;
			this.btnDeleteSelected.ImageIndex=27;
			this.btnDeleteSelected.Name="btnDeleteSelected";
			this.btnDeleteSelected.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnDeleteSelected.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeleteSelected_ItemClick);
			// 
			// btnScanAbortCurrent
			// 
			resources.ApplyResources(this.btnScanAbortCurrent, "btnScanAbortCurrent");
			this.btnScanAbortCurrent.Id=50;
			this.btnScanAbortCurrent.ImageIndex=8;
			this.btnScanAbortCurrent.Name="btnScanAbortCurrent";
			this.btnScanAbortCurrent.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnScanAbortCurrent.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.btnScanAbortCurrent_ItemClick);
			// 
			// btnBMFSelected
			// 
			resources.ApplyResources(this.btnBMFSelected, "btnBMFSelected");
			this.btnBMFSelected.Id=54;
			this.btnBMFSelected.ImageIndex=23;
			this.btnBMFSelected.Name="btnBMFSelected";
			this.btnBMFSelected.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnBMFSelected.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.btnBMFSelected_ItemClick);
			// 
			// btnOpenJobInSQLInspector
			// 
			resources.ApplyResources(this.btnOpenJobInSQLInspector, "btnOpenJobInSQLInspector");
			this.btnOpenJobInSQLInspector.Id=55;
			this.btnOpenJobInSQLInspector.Name="btnOpenJobInSQLInspector";
			this.btnOpenJobInSQLInspector.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenJobInSQLInspector_ItemClick);
			// 
			// btnShowCaption
			// 
			resources.ApplyResources(this.btnShowCaption, "btnShowCaption");
			this.btnShowCaption.Id=79;
			this.btnShowCaption.Name="btnShowCaption";
			this.btnShowCaption.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnShowCaption.CheckedChanged+=new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowCaption_CheckedChanged);
			// 
			// repositoryItemMRUEdit1
			// 
			resources.ApplyResources(this.repositoryItemMRUEdit1, "repositoryItemMRUEdit1");
			this.repositoryItemMRUEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMRUEdit1.Buttons"))))});
			this.repositoryItemMRUEdit1.Name="repositoryItemMRUEdit1";
			// 
			// repositoryItemCheckEdit2
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
			this.repositoryItemCheckEdit2.Name="repositoryItemCheckEdit2";
			// 
			// repositoryItemCheckEdit3
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
			this.repositoryItemCheckEdit3.Name="repositoryItemCheckEdit3";
			// 
			// repositoryItemCheckEdit4
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
			this.repositoryItemCheckEdit4.Name="repositoryItemCheckEdit4";
			this.repositoryItemCheckEdit4.NullStyle=DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
			this.repositoryItemCheckEdit4.ValueGrayed=false;
			// 
			// popDeleteJobMenu
			// 
			this.popDeleteJobMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																										  new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteSelected)});
			this.popDeleteJobMenu.Manager=barManagerJobList;
			this.popDeleteJobMenu.Name="popDeleteJobMenu";
			// 
			// colcategory_name
			// 
			resources.ApplyResources(this.colcategory_name, "colcategory_name");
			this.colcategory_name.FieldName="category_name";
			this.colcategory_name.Name="colcategory_name";
			// 
			// colsql_name
			// 
			resources.ApplyResources(this.colsql_name, "colsql_name");
			this.colsql_name.FieldName="sql_name";
			this.colsql_name.Name="colsql_name";
			// 
			// treeListColumn2
			// 
			resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
			this.treeListColumn2.FieldName="colSQL";
			this.treeListColumn2.Name="treeListColumn2";
			// 
			// treeListColumn3
			// 
			resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
			this.treeListColumn3.FieldName="colSQL";
			this.treeListColumn3.Name="treeListColumn3";
			// 
			// tlwSql
			// 
			this.tlwSql.CanClose=ActiproSoftware.ComponentModel.DefaultableBoolean.False;
			this.tlwSql.CanFloat=ActiproSoftware.ComponentModel.DefaultableBoolean.False;
			this.tlwSql.Controls.Add(this.sqlEditor);
			resources.ApplyResources(this.tlwSql, "tlwSql");
			this.tlwSql.DockedSize=new System.Drawing.Size(35, 509);
			this.tlwSql.DockManager=this.dockManager1;
			this.tlwSql.Key="tlwSql";
			this.tlwSql.Name="tlwSql";
			this.hpScanner.SetShowHelp(this.tlwSql, ((bool)(resources.GetObject("tlwSql.ShowHelp"))));
			// 
			// sqlEditor
			// 
			resources.ApplyResources(this.sqlEditor, "sqlEditor");
			this.sqlEditor.Modified=false;
			this.sqlEditor.Name="sqlEditor";
			this.sqlEditor.ReadOnly=true;
			this.hpScanner.SetShowHelp(this.sqlEditor, ((bool)(resources.GetObject("sqlEditor.ShowHelp"))));
			this.sqlEditor.ShowOpenInSQLInspectorMenuItem=true;
			this.sqlEditor.ShowOptimizeBatchMenuItem=true;
			this.sqlEditor.ShowOptimizeGroupMenuItem=true;
			this.sqlEditor.ShowOptimizeInQueueBtn=true;
			this.sqlEditor.ShowOptimizeInSQLabBtn=true;
			this.sqlEditor.ShowSavetoRepositoryBtn=false;
			this.sqlEditor.ShowToolBar=true;
			this.sqlEditor.SQLText="";
			this.sqlEditor.OnClickOptimizeInOptimizationQueueBtn+=new Quest.Tuning.Common.WizardCommonBtnEventHandler(this.sqlEditor_OnClickOptimizeInOptimizationQueueBtn);
			this.sqlEditor.OnClickOptimizeInSQLabBtn+=new Quest.Tuning.Common.WizardCommonBtnEventHandler(this.sqlEditor_OnClickOptimizeInSQLabBtn);
			this.sqlEditor.OnClickOptimizeInSQLabBaselineBtn+=new Quest.Tuning.Common.WizardCommonBtnEventHandler(this.sqlEditor_OnClickOptimizeInSQLabBaselineBtn);
			this.sqlEditor.OnClickOpenSQLinSQLInspector+=new Quest.Tuning.Common.WizardCommonBtnEventHandler(this.sqlEditor_OnClickOpenSQLinSQLInspector);
			// 
			// tlwSqlList
			// 
			this.tlwSqlList.CanClose=ActiproSoftware.ComponentModel.DefaultableBoolean.False;
			this.tlwSqlList.CanFloat=ActiproSoftware.ComponentModel.DefaultableBoolean.False;
			this.tlwSqlList.Controls.Add(this.grdSQLList);
			this.tlwSqlList.Controls.Add(this.barDockControl3);
			this.tlwSqlList.Controls.Add(this.barDockControl4);
			this.tlwSqlList.Controls.Add(this.barDockControl2);
			this.tlwSqlList.Controls.Add(this.barDockControl1);
			resources.ApplyResources(this.tlwSqlList, "tlwSqlList");
			this.tlwSqlList.DockedSize=new System.Drawing.Size(35, 509);
			this.tlwSqlList.DockManager=this.dockManager1;
			this.tlwSqlList.Key="tlwSqlList";
			this.tlwSqlList.Name="tlwSqlList";
			this.hpScanner.SetShowHelp(this.tlwSqlList, ((bool)(resources.GetObject("tlwSqlList.ShowHelp"))));
			// 
			// grdSQLList
			// 
			resources.ApplyResources(this.grdSQLList, "grdSQLList");
			this.grdSQLList.MainView=this.grdViewSQLList;
			this.grdSQLList.MenuManager=this.barManagerSQLList;
			this.grdSQLList.Name="grdSQLList";
			this.grdSQLList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																												this.repositoryItemCheckEdit_SQLSelected,
																												this.repositoryItemTextEdit_SQLName,
																												this.repositoryItemMemoExEdit_UserComments});
			this.hpScanner.SetShowHelp(this.grdSQLList, ((bool)(resources.GetObject("grdSQLList.ShowHelp"))));
			this.grdSQLList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																									  this.grdViewSQLList});
			// 
			// grdViewSQLList
			// 
			this.grdViewSQLList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																								  this.grdcolSQL,
																								  this.grdColSQLName,
																								  this.grdcolCost,
																								  this.grdcolSQLClassification,
																								  this.grdcolHasConversion,
																								  this.grdcolLine,
																								  this.grdcolColumnNumber,
																								  this.grdColUserComments});
			this.grdViewSQLList.GridControl=this.grdSQLList;
			this.grdViewSQLList.Name="grdViewSQLList";
			this.grdViewSQLList.OptionsBehavior.AutoSelectAllInEditor=false;
			this.grdViewSQLList.OptionsSelection.EnableAppearanceFocusedCell=false;
			this.grdViewSQLList.OptionsSelection.MultiSelect=true;
			this.grdViewSQLList.CustomDrawCell+=new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.grdViewSQLList_CustomDrawCell);
			this.grdViewSQLList.PopupMenuShowing+=new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grdViewSQLList_PopupMenuShowing);
			this.grdViewSQLList.SelectionChanged+=new DevExpress.Data.SelectionChangedEventHandler(this.grdViewSQLList_SelectionChanged);
			this.grdViewSQLList.EndGrouping+=new System.EventHandler(this.grdViewSQLList_EndGrouping);
			this.grdViewSQLList.FocusedRowChanged+=new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grdViewSQLList_FocusedRowChanged);
			this.grdViewSQLList.CustomColumnSort+=new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.grdViewSQLList_CustomColumnSort);
			this.grdViewSQLList.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.grdViewSQLList_MouseDown);
			// 
			// grdcolSQL
			// 
			this.grdcolSQL.AppearanceCell.Options.UseTextOptions=true;
			this.grdcolSQL.AppearanceCell.TextOptions.HAlignment=DevExpress.Utils.HorzAlignment.Near;
			resources.ApplyResources(this.grdcolSQL, "grdcolSQL");
			this.grdcolSQL.DisplayFormat.FormatType=DevExpress.Utils.FormatType.Custom;
			this.grdcolSQL.FieldName="colSQLID";
			this.grdcolSQL.Name="grdcolSQL";
			this.grdcolSQL.OptionsColumn.AllowEdit=false;
			this.grdcolSQL.OptionsColumn.AllowSort=DevExpress.Utils.DefaultBoolean.False;
			this.grdcolSQL.OptionsColumn.ReadOnly=true;
			this.grdcolSQL.OptionsColumn.ShowInCustomizationForm=false;
			this.grdcolSQL.SortMode=DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// grdColSQLName
			// 
			resources.ApplyResources(this.grdColSQLName, "grdColSQLName");
			this.grdColSQLName.ColumnEdit=this.repositoryItemTextEdit_SQLName;
			this.grdColSQLName.FieldName="colSQLName";
			this.grdColSQLName.Name="grdColSQLName";
			this.grdColSQLName.OptionsColumn.AllowSort=DevExpress.Utils.DefaultBoolean.True;
			this.grdColSQLName.SortMode=DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// repositoryItemTextEdit_SQLName
			// 
			resources.ApplyResources(this.repositoryItemTextEdit_SQLName, "repositoryItemTextEdit_SQLName");
			this.repositoryItemTextEdit_SQLName.Name="repositoryItemTextEdit_SQLName";
			this.repositoryItemTextEdit_SQLName.EditValueChanging+=new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemTextEdit_SQLName_EditValueChanging);
			// 
			// grdcolCost
			// 
			resources.ApplyResources(this.grdcolCost, "grdcolCost");
			this.grdcolCost.DisplayFormat.FormatString="N0";
			this.grdcolCost.DisplayFormat.FormatType=DevExpress.Utils.FormatType.Numeric;
			this.grdcolCost.FieldName="colCost";
			this.grdcolCost.Name="grdcolCost";
			this.grdcolCost.OptionsColumn.AllowEdit=false;
			// 
			// grdcolSQLClassification
			// 
			resources.ApplyResources(this.grdcolSQLClassification, "grdcolSQLClassification");
			this.grdcolSQLClassification.FieldName="colSQLClassification";
			this.grdcolSQLClassification.Name="grdcolSQLClassification";
			this.grdcolSQLClassification.OptionsColumn.AllowEdit=false;
			this.grdcolSQLClassification.OptionsColumn.ReadOnly=true;
			this.grdcolSQLClassification.SortMode=DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// grdcolHasConversion
			// 
			resources.ApplyResources(this.grdcolHasConversion, "grdcolHasConversion");
			this.grdcolHasConversion.FieldName="colHasConversion";
			this.grdcolHasConversion.Name="grdcolHasConversion";
			this.grdcolHasConversion.OptionsColumn.AllowEdit=false;
			this.grdcolHasConversion.OptionsColumn.ReadOnly=true;
			// 
			// grdcolLine
			// 
			this.grdcolLine.AppearanceCell.Options.UseTextOptions=true;
			this.grdcolLine.AppearanceCell.TextOptions.HAlignment=DevExpress.Utils.HorzAlignment.Far;
			resources.ApplyResources(this.grdcolLine, "grdcolLine");
			this.grdcolLine.DisplayFormat.FormatString="N0";
			this.grdcolLine.DisplayFormat.FormatType=DevExpress.Utils.FormatType.Custom;
			this.grdcolLine.FieldName="colLine";
			this.grdcolLine.Name="grdcolLine";
			this.grdcolLine.OptionsColumn.AllowEdit=false;
			this.grdcolLine.OptionsColumn.ReadOnly=true;
			// 
			// grdcolColumnNumber
			// 
			this.grdcolColumnNumber.AppearanceCell.Options.UseTextOptions=true;
			this.grdcolColumnNumber.AppearanceCell.TextOptions.HAlignment=DevExpress.Utils.HorzAlignment.Far;
			resources.ApplyResources(this.grdcolColumnNumber, "grdcolColumnNumber");
			this.grdcolColumnNumber.DisplayFormat.FormatString="N0";
			this.grdcolColumnNumber.DisplayFormat.FormatType=DevExpress.Utils.FormatType.Custom;
			this.grdcolColumnNumber.FieldName="colColumn";
			this.grdcolColumnNumber.Name="grdcolColumnNumber";
			this.grdcolColumnNumber.OptionsColumn.AllowEdit=false;
			this.grdcolColumnNumber.OptionsColumn.ReadOnly=true;
			// 
			// grdColUserComments
			// 
			resources.ApplyResources(this.grdColUserComments, "grdColUserComments");
			this.grdColUserComments.ColumnEdit=this.repositoryItemMemoExEdit_UserComments;
			this.grdColUserComments.FieldName="colUserComments";
			this.grdColUserComments.Name="grdColUserComments";
			// 
			// repositoryItemMemoExEdit_UserComments
			// 
			resources.ApplyResources(this.repositoryItemMemoExEdit_UserComments, "repositoryItemMemoExEdit_UserComments");
			this.repositoryItemMemoExEdit_UserComments.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																														  new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit_UserComments.Buttons"))))});
			this.repositoryItemMemoExEdit_UserComments.Name="repositoryItemMemoExEdit_UserComments";
			this.repositoryItemMemoExEdit_UserComments.EditValueChanging+=new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemMemoExEdit_UserComments_EditValueChanging);
			// 
			// barManagerSQLList
			// 
			this.barManagerSQLList.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
																				   this.barSqlList});
			this.barManagerSQLList.DockControls.Add(this.barDockControl1);
			this.barManagerSQLList.DockControls.Add(this.barDockControl2);
			this.barManagerSQLList.DockControls.Add(this.barDockControl3);
			this.barManagerSQLList.DockControls.Add(this.barDockControl4);
			this.barManagerSQLList.Form=this.tlwSqlList;
			this.barManagerSQLList.Images=this.iglActions;
			this.barManagerSQLList.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																					    this.btnSQLReport,
																					    this.chkSQLListClassification,
																					    this.chkSQLListPosition,
																					    this.btnSQLShowCaption});
			this.barManagerSQLList.MaxItemId=28;
			this.barManagerSQLList.ShowToolbarsContextMenu+=new DevExpress.XtraBars.ShowToolbarsContextMenuEventHandler(this.barManagerSQLList_ShowToolbarsContextMenu);
			// 
			// barSqlList
			// 
			this.barSqlList.BarName="Sql List Toolbar";
			this.barSqlList.DockCol=0;
			this.barSqlList.DockRow=0;
			this.barSqlList.DockStyle=DevExpress.XtraBars.BarDockStyle.Top;
			this.barSqlList.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									new DevExpress.XtraBars.LinkPersistInfo(this.btnSQLReport),
																									new DevExpress.XtraBars.LinkPersistInfo(this.chkSQLListClassification, true),
																									new DevExpress.XtraBars.LinkPersistInfo(this.chkSQLListPosition)});
			this.barSqlList.OptionsBar.DisableClose=true;
			this.barSqlList.OptionsBar.DrawSizeGrip=true;
			resources.ApplyResources(this.barSqlList, "barSqlList");
			// 
			// btnSQLReport
			// 
			resources.ApplyResources(this.btnSQLReport, "btnSQLReport");
			this.btnSQLReport.Id=10;
			this.btnSQLReport.ImageIndex=32;
			this.btnSQLReport.Name="btnSQLReport";
			this.btnSQLReport.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnSQLReport.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.btnSQLReport_ItemClick);
			// 
			// chkSQLListClassification
			// 
			resources.ApplyResources(this.chkSQLListClassification, "chkSQLListClassification");
			this.chkSQLListClassification.Id=24;
			this.chkSQLListClassification.ImageIndex=34;
			this.chkSQLListClassification.Name="chkSQLListClassification";
			this.chkSQLListClassification.Tag=false;
			this.chkSQLListClassification.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.chkSQLListClassification_ItemClick);
			// 
			// chkSQLListPosition
			// 
			resources.ApplyResources(this.chkSQLListPosition, "chkSQLListPosition");
			this.chkSQLListPosition.Id=25;
			this.chkSQLListPosition.ImageIndex=35;
			this.chkSQLListPosition.Name="chkSQLListPosition";
			this.chkSQLListPosition.Tag=false;
			this.chkSQLListPosition.ItemClick+=new DevExpress.XtraBars.ItemClickEventHandler(this.chkSQLListPosition_ItemClick);
			// 
			// barDockControl1
			// 
			this.barDockControl1.CausesValidation=false;
			resources.ApplyResources(this.barDockControl1, "barDockControl1");
			this.hpScanner.SetShowHelp(this.barDockControl1, ((bool)(resources.GetObject("barDockControl1.ShowHelp"))));
			// 
			// barDockControl2
			// 
			this.barDockControl2.CausesValidation=false;
			resources.ApplyResources(this.barDockControl2, "barDockControl2");
			this.hpScanner.SetShowHelp(this.barDockControl2, ((bool)(resources.GetObject("barDockControl2.ShowHelp"))));
			// 
			// barDockControl3
			// 
			this.barDockControl3.CausesValidation=false;
			resources.ApplyResources(this.barDockControl3, "barDockControl3");
			this.hpScanner.SetShowHelp(this.barDockControl3, ((bool)(resources.GetObject("barDockControl3.ShowHelp"))));
			// 
			// barDockControl4
			// 
			this.barDockControl4.CausesValidation=false;
			resources.ApplyResources(this.barDockControl4, "barDockControl4");
			this.hpScanner.SetShowHelp(this.barDockControl4, ((bool)(resources.GetObject("barDockControl4.ShowHelp"))));
			// 
			// btnSQLShowCaption
			// 
			resources.ApplyResources(this.btnSQLShowCaption, "btnSQLShowCaption");
			this.btnSQLShowCaption.Id=27;
			this.btnSQLShowCaption.Name="btnSQLShowCaption";
			this.btnSQLShowCaption.PaintStyle=DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnSQLShowCaption.CheckedChanged+=new DevExpress.XtraBars.ItemClickEventHandler(this.btnSQLShowCaption_CheckedChanged);
			// 
			// repositoryItemCheckEdit_SQLSelected
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit_SQLSelected, "repositoryItemCheckEdit_SQLSelected");
			this.repositoryItemCheckEdit_SQLSelected.Name="repositoryItemCheckEdit_SQLSelected";
			// 
			// pumScanJobsGrid
			// 
			this.pumScanJobsGrid.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																										 new DevExpress.XtraBars.LinkPersistInfo(this.btnScanMenu),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.btnScanAbort),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.btnScanAbortCurrent),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.btnAddJob, true),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteSelected),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.btnIndexCurrentAtToolBar, true),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.btnAIMCurrentAtToolBar),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.btnBMFSelected, true),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.btnOpenJobInSQLInspector, true),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.btnScannedReport, true),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.btnSummaryReport)});
			this.pumScanJobsGrid.Manager=barManagerJobList;
			this.pumScanJobsGrid.Name="pumScanJobsGrid";
			// 
			// tlwPlan
			// 
			this.tlwPlan.CanClose=ActiproSoftware.ComponentModel.DefaultableBoolean.False;
			this.tlwPlan.CanFloat=ActiproSoftware.ComponentModel.DefaultableBoolean.False;
			this.tlwPlan.Controls.Add(this.ucExplainPlan);
			resources.ApplyResources(this.tlwPlan, "tlwPlan");
			this.tlwPlan.DockedSize=new System.Drawing.Size(891, 509);
			this.tlwPlan.DockManager=this.dockManager1;
			this.tlwPlan.Key="tlwPlan";
			this.tlwPlan.Name="tlwPlan";
			this.hpScanner.SetShowHelp(this.tlwPlan, ((bool)(resources.GetObject("tlwPlan.ShowHelp"))));
			// 
			// ucExplainPlan
			// 
			this.ucExplainPlan.Appearance.BackColor=((System.Drawing.Color)(resources.GetObject("ucExplainPlan.Appearance.BackColor")));
			this.ucExplainPlan.Appearance.Options.UseBackColor=true;
			resources.ApplyResources(this.ucExplainPlan, "ucExplainPlan");
			this.ucExplainPlan.Name="ucExplainPlan";
			this.ucExplainPlan.ShowAllPlanTablesButton=false;
			this.ucExplainPlan.ShowAllPlanTablesChecked=false;
			this.hpScanner.SetShowHelp(this.ucExplainPlan, ((bool)(resources.GetObject("ucExplainPlan.ShowHelp"))));
			this.ucExplainPlan.ShowPlanStep+=new Quest.Tuning.Common.ucExplainPlan.ShowPlanStepHandler(this.ucExplainPlan_ShowPlanStep);
			this.ucExplainPlan.ShowPlanHelp+=new Quest.Tuning.Common.ucExplainPlan.ShowPlanHelpHandler(this.ucExplainPlan_ShowPlanHelp);
			// 
			// iglStatus
			// 
			this.iglStatus.ImageStream=((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iglStatus.ImageStream")));
			this.iglStatus.TransparentColor=System.Drawing.Color.White;
			this.iglStatus.Images.SetKeyName(0, "qso_scanning-reading.png");
			this.iglStatus.Images.SetKeyName(1, "qso_JobsQueue.png");
			this.iglStatus.Images.SetKeyName(2, "qso_completed.png");
			this.iglStatus.Images.SetKeyName(3, "qso_removeJobQueue.png");
			this.iglStatus.Images.SetKeyName(4, "qso_error.png");
			// 
			// iglJobType
			// 
			this.iglJobType.ImageStream=((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iglJobType.ImageStream")));
			this.iglJobType.TransparentColor=System.Drawing.Color.White;
			this.iglJobType.Images.SetKeyName(0, "qso_scanning-file.png");
			this.iglJobType.Images.SetKeyName(1, "qso_scanning-database.png");
			this.iglJobType.Images.SetKeyName(2, "qso_scanning-inspector.png");
			this.iglJobType.Images.SetKeyName(3, "PALogo.png");
			// 
			// timerWorking
			// 
			this.timerWorking.Tick+=new System.EventHandler(this.timerWorking_Tick);
			// 
			// timerGoBackForth
			// 
			this.timerGoBackForth.Interval=250;
			// 
			// BMFSaveFileDialog
			// 
			this.BMFSaveFileDialog.RestoreDirectory=true;
			// 
			// tlwSQLInfo
			// 
			this.tlwSQLInfo.CanClose=ActiproSoftware.ComponentModel.DefaultableBoolean.False;
			this.tlwSQLInfo.CanFloat=ActiproSoftware.ComponentModel.DefaultableBoolean.False;
			this.tlwSQLInfo.Controls.Add(this.htmlSQLInfo);
			resources.ApplyResources(this.tlwSQLInfo, "tlwSQLInfo");
			this.tlwSQLInfo.DockedSize=new System.Drawing.Size(891, 509);
			this.tlwSQLInfo.DockManager=this.dockManager1;
			this.tlwSQLInfo.Key="tlwSQLInfo";
			this.tlwSQLInfo.Name="tlwSQLInfo";
			this.hpScanner.SetShowHelp(this.tlwSQLInfo, ((bool)(resources.GetObject("tlwSQLInfo.ShowHelp"))));
			this.tlwSQLInfo.VisibleChanged+=new System.EventHandler(this.tlwSQLInfo_VisibleChanged);
			// 
			// htmlSQLInfo
			// 
			resources.ApplyResources(this.htmlSQLInfo, "htmlSQLInfo");
			this.htmlSQLInfo.Name="htmlSQLInfo";
			this.hpScanner.SetShowHelp(this.htmlSQLInfo, ((bool)(resources.GetObject("htmlSQLInfo.ShowHelp"))));
			// 
			// toolWindowContainer4
			// 
			this.toolWindowContainer4.Controls.Add(this.tlwJobList);
			this.toolWindowContainer4.DockManager=this.dockManager1;
			resources.ApplyResources(this.toolWindowContainer4, "toolWindowContainer4");
			this.toolWindowContainer4.Name="toolWindowContainer4";
			this.hpScanner.SetShowHelp(this.toolWindowContainer4, ((bool)(resources.GetObject("toolWindowContainer4.ShowHelp"))));
			// 
			// toolWindowContainer3
			// 
			this.toolWindowContainer3.Controls.Add(this.tlwSqlList);
			this.toolWindowContainer3.DockManager=this.dockManager1;
			resources.ApplyResources(this.toolWindowContainer3, "toolWindowContainer3");
			this.toolWindowContainer3.Name="toolWindowContainer3";
			this.hpScanner.SetShowHelp(this.toolWindowContainer3, ((bool)(resources.GetObject("toolWindowContainer3.ShowHelp"))));
			// 
			// dockContainerContainer1
			// 
			this.dockContainerContainer1.Controls.Add(this.toolWindowContainer4);
			this.dockContainerContainer1.Controls.Add(this.dockContainerContainer2);
			resources.ApplyResources(this.dockContainerContainer1, "dockContainerContainer1");
			this.dockContainerContainer1.DockManager=this.dockManager1;
			this.dockContainerContainer1.Name="dockContainerContainer1";
			this.dockContainerContainer1.Orientation=System.Windows.Forms.Orientation.Vertical;
			this.dockContainerContainer1.SelectedToolWindow=null;
			this.hpScanner.SetShowHelp(this.dockContainerContainer1, ((bool)(resources.GetObject("dockContainerContainer1.ShowHelp"))));
			// 
			// dockContainerContainer2
			// 
			this.dockContainerContainer2.Controls.Add(this.toolWindowContainer3);
			this.dockContainerContainer2.Controls.Add(this.toolWindowContainer2);
			this.dockContainerContainer2.Controls.Add(this.toolWindowContainer1);
			this.dockContainerContainer2.DockManager=this.dockManager1;
			resources.ApplyResources(this.dockContainerContainer2, "dockContainerContainer2");
			this.dockContainerContainer2.Name="dockContainerContainer2";
			this.dockContainerContainer2.SelectedToolWindow=null;
			this.hpScanner.SetShowHelp(this.dockContainerContainer2, ((bool)(resources.GetObject("dockContainerContainer2.ShowHelp"))));
			// 
			// toolWindowContainer2
			// 
			this.toolWindowContainer2.Controls.Add(this.tlwSql);
			this.toolWindowContainer2.DockManager=this.dockManager1;
			resources.ApplyResources(this.toolWindowContainer2, "toolWindowContainer2");
			this.toolWindowContainer2.Name="toolWindowContainer2";
			this.hpScanner.SetShowHelp(this.toolWindowContainer2, ((bool)(resources.GetObject("toolWindowContainer2.ShowHelp"))));
			// 
			// toolWindowContainer1
			// 
			this.toolWindowContainer1.DockManager=this.dockManager1;
			resources.ApplyResources(this.toolWindowContainer1, "toolWindowContainer1");
			this.toolWindowContainer1.Name="toolWindowContainer1";
			this.hpScanner.SetShowHelp(this.toolWindowContainer1, ((bool)(resources.GetObject("toolWindowContainer1.ShowHelp"))));
			this.toolWindowContainer1.Controls.Add(this.tlwPlan);
			this.toolWindowContainer1.Controls.Add(this.tlwSQLInfo);
			// 
			// iglSQLList
			// 
			this.iglSQLList.ImageStream=((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iglSQLList.ImageStream")));
			this.iglSQLList.TransparentColor=System.Drawing.Color.Transparent;
			this.iglSQLList.Images.SetKeyName(0, "Simple.png");
			this.iglSQLList.Images.SetKeyName(1, "Complex.png");
			this.iglSQLList.Images.SetKeyName(2, "Invalid.png");
			this.iglSQLList.Images.SetKeyName(3, "Problematic.png");
			this.iglSQLList.Images.SetKeyName(4, "TempTable.png");
			this.iglSQLList.Images.SetKeyName(5, "Convention.png");
			// 
			// pumSqlGrid
			// 
			this.pumSqlGrid.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									new DevExpress.XtraBars.LinkPersistInfo(this.btnSQLReport, true),
																									new DevExpress.XtraBars.LinkPersistInfo(this.chkSQLListClassification, true),
																									new DevExpress.XtraBars.LinkPersistInfo(this.chkSQLListPosition)});
			this.pumSqlGrid.Manager=this.barManagerSQLList;
			this.pumSqlGrid.Name="pumSqlGrid";
			// 
			// autoHideTabStripPanel1
			// 
			this.autoHideTabStripPanel1.AllowDrop=true;
			resources.ApplyResources(this.autoHideTabStripPanel1, "autoHideTabStripPanel1");
			this.autoHideTabStripPanel1.DockManager=this.dockManager1;
			this.autoHideTabStripPanel1.Name="autoHideTabStripPanel1";
			// 
			// autoHideContainer1
			// 
			this.autoHideContainer1.AutoHideTabStripPanel=this.autoHideTabStripPanel1;
			this.autoHideContainer1.DockManager=this.dockManager1;
			resources.ApplyResources(this.autoHideContainer1, "autoHideContainer1");
			this.autoHideContainer1.Name="autoHideContainer1";
			// 
			// autoHideTabStripPanel2
			// 
			this.autoHideTabStripPanel2.AllowDrop=true;
			resources.ApplyResources(this.autoHideTabStripPanel2, "autoHideTabStripPanel2");
			this.autoHideTabStripPanel2.DockManager=this.dockManager1;
			this.autoHideTabStripPanel2.Name="autoHideTabStripPanel2";
			// 
			// autoHideContainer2
			// 
			this.autoHideContainer2.AutoHideTabStripPanel=this.autoHideTabStripPanel2;
			this.autoHideContainer2.DockManager=this.dockManager1;
			resources.ApplyResources(this.autoHideContainer2, "autoHideContainer2");
			this.autoHideContainer2.Name="autoHideContainer2";
			// 
			// autoHideTabStripPanel3
			// 
			this.autoHideTabStripPanel3.AllowDrop=true;
			resources.ApplyResources(this.autoHideTabStripPanel3, "autoHideTabStripPanel3");
			this.autoHideTabStripPanel3.DockManager=this.dockManager1;
			this.autoHideTabStripPanel3.Name="autoHideTabStripPanel3";
			// 
			// autoHideContainer3
			// 
			this.autoHideContainer3.AutoHideTabStripPanel=this.autoHideTabStripPanel3;
			this.autoHideContainer3.DockManager=this.dockManager1;
			resources.ApplyResources(this.autoHideContainer3, "autoHideContainer3");
			this.autoHideContainer3.Name="autoHideContainer3";
			// 
			// autoHideTabStripPanel4
			// 
			this.autoHideTabStripPanel4.AllowDrop=true;
			resources.ApplyResources(this.autoHideTabStripPanel4, "autoHideTabStripPanel4");
			this.autoHideTabStripPanel4.DockManager=this.dockManager1;
			this.autoHideTabStripPanel4.Name="autoHideTabStripPanel4";
			// 
			// autoHideContainer4
			// 
			this.autoHideContainer4.AutoHideTabStripPanel=this.autoHideTabStripPanel4;
			this.autoHideContainer4.DockManager=this.dockManager1;
			resources.ApplyResources(this.autoHideContainer4, "autoHideContainer4");
			this.autoHideContainer4.Name="autoHideContainer4";
			// 
			// ScannerUI
			// 
			this.Appearance.BackColor=((System.Drawing.Color)(resources.GetObject("ScannerUI.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor=true;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.autoHideContainer1);
			this.Controls.Add(this.autoHideContainer2);
			this.Controls.Add(this.dockContainerContainer1);
			this.Controls.Add(this.autoHideContainer3);
			this.Controls.Add(this.autoHideContainer4);
			this.Controls.Add(this.autoHideTabStripPanel2);
			this.Controls.Add(this.autoHideTabStripPanel4);
			this.Controls.Add(this.autoHideTabStripPanel3);
			this.Controls.Add(this.autoHideTabStripPanel1);
			this.Name="ScannerUI";
			this.hpScanner.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.Load+=new System.EventHandler(this.ScannerUI_Load);
			((System.ComponentModel.ISupportInitialize)(barManagerJobList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemProgressBar_Working)).EndInit();
			((System.ComponentModel.ISupportInitialize)(popReportMenu)).EndInit();
			tlwJobList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
			panelControl1.ResumeLayout(false);
			panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(panelControl3)).EndInit();
			panelControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(ScanDataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(grdScanJobs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(tblScanJob)).EndInit();
			((System.ComponentModel.ISupportInitialize)(tblSqls)).EndInit();
			((System.ComponentModel.ISupportInitialize)(tblParsingSchema)).EndInit();
			((System.ComponentModel.ISupportInitialize)(tblSchemaListConnectionProfile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(grdViewScanJob)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit_ParsingSchema)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit_EliDupSQL)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox_Status)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemMemoExEdit_Comments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemPictureEdit_Note)).EndInit();
			baseTableLayoutPanel1.ResumeLayout(false);
			baseTableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(panelControl2)).EndInit();
			panelControl2.ResumeLayout(false);
			panelControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(dockManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemMRUEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(popDeleteJobMenu)).EndInit();
			tlwSql.ResumeLayout(false);
			tlwSqlList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(grdSQLList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(grdViewSQLList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit_SQLName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemMemoExEdit_UserComments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(barManagerSQLList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit_SQLSelected)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pumScanJobsGrid)).EndInit();
			tlwPlan.ResumeLayout(false);
			tlwSQLInfo.ResumeLayout(false);
			toolWindowContainer4.ResumeLayout(false);
			toolWindowContainer3.ResumeLayout(false);
			dockContainerContainer1.ResumeLayout(false);
			dockContainerContainer2.ResumeLayout(false);
			toolWindowContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(pumSqlGrid)).EndInit();
			ResumeLayout(false);

		}
		#region Controls and class variables
		#endregion
	}
}
