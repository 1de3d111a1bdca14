/*
 * Runs the Oracle scanner screen: a job grid and an SQL grid bound to one DataSet, with SQL text,
 * plan and SQL information panes in docked tool windows. Once the control loads, it asks the
 * controller dispatcher for the group list, and it fetches inspector jobs and groups through the
 * controller. Each job row holds a list of the operations in progress on it. IsActionAllowed
 * checks that list and the screen-wide flags before an action starts, and the busy properties fold
 * the same state into one answer. Helpers copy a job or SQL row into a plain object.
 */
namespace Quest.Tuning.Oracle.Scanner
{
	#region using

	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using Quest.Tuning.Common;
	using Quest.Tuning.Common.Business;
	using Quest.Tuning.Common.Business.DebugLog;
	using Quest.Tuning.Oracle.Common;

	#endregion

	public partial class ScannerUI : BaseUserControl
	{
		#region Members

		private const string ScannerJobPlan = "ScannerJob.xml";
		/// <summary>
		/// Flags for screen-wide operations in progress; FIsThreadProcessing and IsActionAllowed
		/// read them to hold back work that would clash.
		/// </summary>
		private bool FIsGettingGroupList = false;
		private bool FIsGettingScanJobList = false;
		private bool FIsDeletingAllJobs = false;
		private bool FIsAddingJob = false;
		private bool FIsTabSelected = false;
		/// <summary>
		/// A count, not a flag: any value above zero makes FIsThreadProcessing true.
		/// </summary>
		private int FAddJobCounter = 0;
		private DataRow FCurrentDrJob = null;
		private string CommandCurrentSchema;
		private TUIActionTime FActionTime = new TUIActionTime();
		private TScannerController FScanController = null;
		/// <summary>
		/// Built by the StatusBar property on first read and null until then.
		/// </summary>
		private ucOraStatusBar FStatusBar;
		private int FPrevCurrentSQLID = -1;
		private int FCurrentSQLID = -1;
		private int FCurrentJobID = -1;
		private string FSchemaListInConnectionProfile = "";
		private ReportInfo FGenerateReportInfo;
		/// <summary>
		/// Created on first use by the DBAccessHelper property; read it through that property so
		/// its connection profile follows the selected group.
		/// </summary>
		private TScanDBAccessHelper FDBAccessHelper = null;
		private List<THtmlPage> FBlankSQLInformation = null;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.BarManager barManagerJobList;
		private DevExpress.XtraBars.BarButtonItem btnAddJob;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colcategory_name;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colsql_name;
		private System.Data.DataSet ScanDataSet;
		private System.Data.DataTable tblScanJob;
		private System.Data.DataTable tblSqls;
		private System.Data.DataColumn colSQL;
		private System.Data.DataColumn colStatus;
		private System.Data.DataColumn colInvalid_sql;
		private System.Data.DataColumn colProblem_sql;
		private System.Data.DataColumn colComplex_sql;
		private System.Data.DataColumn colSimple_sql;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
		private System.Data.DataColumn colFile_size;
		private System.Data.DataColumn colStart_time;
		private System.Data.DataColumn colDuration;
		private System.Data.DataColumn colConnectionProfileForPA;
		private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemMRUEdit1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
		private ActiproSoftware.UIStudio.Dock.ToolWindow tlwSql;
		private ActiproSoftware.UIStudio.Dock.DockManager dockManager1;
		private ActiproSoftware.UIStudio.Dock.ToolWindow tlwSqlList;
		private ActiproSoftware.UIStudio.Dock.ToolWindow tlwJobList;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private System.Data.DataColumn colJobSubType;
		private System.Data.DataColumn colObjectOwner;
		private System.Data.DataColumn colObjectName;
		private System.Data.DataColumn colSchema;
		private System.Data.DataColumn colComments;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
		private DevExpress.XtraBars.PopupMenu pumScanJobsGrid;
		private System.Data.DataColumn colJobID;
		private System.Data.DataColumn colSQLType;
		private System.Data.DataColumn colSQLID;
		private ActiproSoftware.UIStudio.Dock.ToolWindow tlwPlan;
		private Quest.Tuning.Common.DevExpressGridControl grdScanJobs;
		private Quest.Tuning.Common.DevExpressGridView grdViewScanJob;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolJobType;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolObjectOwner;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolObjectName;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolSchema;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolStatus;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolInvalid_sql;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolProblem_sql;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolComplex_sql;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolSimple_sql;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolFile_size;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolStart_time;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolDuration;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolComments;
		private Quest.Tuning.Common.SQLTextEditorCtrl sqlEditor;
		private System.Data.DataColumn colProgress;
		private Quest.Tuning.Common.ucExplainPlan ucExplainPlan;
		private System.Windows.Forms.ImageList iglActions;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolEliDupSql;
		private System.Data.DataColumn colEliDupSql;
		private System.Windows.Forms.ImageList iglJobType;
		private System.Windows.Forms.ImageList iglStatus;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit_Comments;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_EliDupSQL;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox_Status;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarEditItem prbWorking;
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar_Working;
		private System.Windows.Forms.Timer timerWorking;
		private DevExpress.XtraBars.BarButtonItem btnScanAbort;
		private DevExpress.XtraBars.BarButtonItem btnDeleteSelected;
		private DevExpress.XtraBars.BarButtonItem btnScanAbortCurrent;
		private DevExpress.XtraBars.BarButtonItem btnBMFSelected;
		private DevExpress.XtraBars.BarButtonItem btnOpenJobInSQLInspector;
		private System.Data.DataColumn colJobType;
		private System.Data.DataColumn colJobProcessing;
		private DevExpress.XtraBars.BarButtonItem btnScanMenu;
		private DevExpress.XtraBars.PopupMenu popDeleteJobMenu;
		private System.Data.DataColumn colSkipDeleteError;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_ParsingSchema;
		private System.Data.DataTable tblParsingSchema;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolJobProcessing;
		private System.Windows.Forms.Timer timerGoBackForth;
		private DevExpress.XtraBars.BarCheckItem btnShowCaption;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolProgress;
		private System.Windows.Forms.SaveFileDialog BMFSaveFileDialog;
		private System.Data.DataTable tblSchemaListConnectionProfile;
		private System.Data.DataColumn colConnectionProfile;
		private DevExpress.XtraBars.BarButtonItem btnIndexCurrentAtToolBar;
		private ActiproSoftware.UIStudio.Dock.ToolWindow tlwSQLInfo;
		private System.Windows.Forms.HelpProvider hpScanner;
		private DevExpress.XtraBars.BarButtonItem btnReport;
		private System.Windows.Forms.Label label1;
		private Quest.Tuning.Oracle.Common.ucCommonGroupList ucGroupList;
		private DevExpress.Utils.ToolTipController toolTip;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolNote;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit_Note;
		private System.Windows.Forms.ImageList iglColHeader;
		private DevExpress.XtraBars.PopupMenu popReportMenu;
		private DevExpress.XtraBars.BarButtonItem btnScannedReport;
		private DevExpress.XtraBars.BarButtonItem btnSummaryReport;
		private Quest.Tuning.Oracle.Common.ucHtmlSQLInfo htmlSQLInfo;
		private Quest.Tuning.Common.DevExpressGridControl grdSQLList;
		private Quest.Tuning.Common.DevExpressGridView grdViewSQLList;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolSQL;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolSQLClassification;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolHasConversion;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolLine;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolCost;
		private DevExpress.XtraGrid.Columns.GridColumn grdcolColumnNumber;
		private System.Data.DataColumn colSQLClassification;
		private System.Data.DataColumn colHasConversion;
		private System.Data.DataColumn colLine;
		private System.Data.DataColumn colColumn;
		private System.Data.DataColumn colCost;
		private System.Data.DataColumn colSQLName;
		private System.Data.DataColumn colUserComments;
		private System.Windows.Forms.ImageList iglSQLList;
		private DevExpress.XtraBars.BarManager barManagerSQLList;
		private DevExpress.XtraBars.Bar barSqlList;
		private DevExpress.XtraBars.BarButtonItem btnSQLReport;
		private DevExpress.XtraBars.BarCheckItem chkSQLListClassification;
		private DevExpress.XtraBars.BarCheckItem chkSQLListPosition;
		private DevExpress.XtraBars.PopupMenu pumSqlGrid;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_SQLSelected;
		private DevExpress.XtraBars.BarCheckItem btnSQLShowCaption;
		private DevExpress.XtraBars.BarDockControl barDockControl3;
		private DevExpress.XtraBars.BarDockControl barDockControl4;
		private DevExpress.XtraBars.BarDockControl barDockControl2;
		private DevExpress.XtraBars.BarDockControl barDockControl1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraBars.BarButtonItem btnAIMCurrentAtToolBar;
		private DevExpress.XtraGrid.Columns.GridColumn grdColSQLName;
		private DevExpress.XtraGrid.Columns.GridColumn grdColUserComments;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_SQLName;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit_UserComments;
		private ActiproSoftware.UIStudio.Dock.DockContainerContainer dockContainerContainer1;
		private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer4;
		private ActiproSoftware.UIStudio.Dock.DockContainerContainer dockContainerContainer2;
		private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer3;
		private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer2;
		private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer1;
		private Quest.Tuning.Common.BaseTableLayoutPanel baseTableLayoutPanel1;
		private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer1;
		private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel1;
		private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer2;
		private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel2;
		private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer3;
		private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel3;
		private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer4;
		private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel4;
		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ScannerUI"/> class.
		/// </summary>
		public ScannerUI()
			: base(TMessageLocation.DB_Scanner)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The BMF save dialog offers XML files through the shared filter.
			BMFSaveFileDialog.Filter = TFileActions.FilterXml;

			// set data source
			grdScanJobs.DataSource = ScanDataSet;
			// DataMember names a table inside ScanDataSet, so these strings must match the
			// DataTable names for the grids to bind.
			grdScanJobs.DataMember = "ScanJob";
			grdSQLList.DataSource = ScanDataSet;
			grdSQLList.DataMember = "Sqls";

			sqlEditor.ShowOptimizeWithDefault = true;

			// Registers both grid views and the control itself for the fixed-width font; Dispose
			// removes the control's registration.
			CustomFontUtil.Subscribe(CustomFontUserType.Fixed, grdViewScanJob);
			CustomFontUtil.Subscribe(CustomFontUserType.Fixed, grdViewSQLList);
			CustomFontUtil.Subscribe(CustomFontUserType.Fixed, this);

			// need to fix the layout issue in the plan window...
			tlwPlan.SizeChanged += tlwPlan_SizeChanged;
		}

		/// <summary>
		/// The screen's start-up work: status images, the saved layout, the common popup, help, the
		/// action states, and the group list, requested once the handle exists.
		/// </summary>
		private void ScannerUI_Load(object sender, EventArgs e)
		{
			InitJobStatusImageCombo();
			LoadLayout();
			AttachCommonPopup();
			initHelp();
			UpdateActions();
			// The group request goes out after the rest of the setup, and only when a dispatcher
			// is attached; with none, no groups are requested here.
			if (ExecuteInController_Dispatcher != null)
				ExecuteInController_Dispatcher(TScannerUIActions.ScanGroups_Request, new Groups());
		}

		private void tlwPlan_SizeChanged(object sender, EventArgs e)
		{
			// BeginInvoke needs a window handle, so resizes that happen before the handle exists
			// are skipped.
			if (IsHandleCreated)
			{
				// BeginInvoke queues the re-dock on the message loop, so it runs after the current
				// resize has finished rather than inside it.
				this.BeginInvoke(new MethodInvoker(() =>
				{
					// need to fix the layout issue in the plan window...							
					ucExplainPlan.Dock = DockStyle.None;
					// Setting Dock to None and back to Fill makes the plan control lay itself out
					// again for the new window size; assigning Fill alone would be no change.
					ucExplainPlan.Dock = DockStyle.Fill;
				}));
			}
		}

		#endregion

		#region General Methods

		/// <summary>
		/// Overrides the base font handler. The body only returns early for a disposed control; it
		/// applies no font itself and does not call the base method.
		/// </summary>
		public override void UseCustomFont(CustomFontUserType type, Font font)
		{
			if (this.IsDisposed)
				return;
		}

		#region IDisposable Members

		/// <summary>
		/// Unsubscribe sits outside the disposing check, so it runs on both the explicit and the
		/// finalizer path; components are released only on explicit disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			CustomFontUtil.Unsubscribe(this);
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#endregion

		#region Properties

		public ucOraStatusBar StatusBar
		{
			get
			{
				// Builds the status bar on first read and returns the same instance afterwards; it
				// fills its parent, so the size set here only lasts until it is docked.
				if (FStatusBar == null)
				{
					FStatusBar = new ucOraStatusBar();
					FStatusBar.Dock = System.Windows.Forms.DockStyle.Fill;
					FStatusBar.Location = new System.Drawing.Point(0, 0);
					FStatusBar.Name = "StatusBar";
					FStatusBar.Size = new System.Drawing.Size(200, 374);
					FStatusBar.TabIndex = 1;
				}
				return FStatusBar;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="ScannerUI"/> is job processing.
		/// </summary>
		/// <value>
		/// <c>true</c> if job processing; otherwise, <c>false</c>.
		/// </value>
		private bool FIsJobProcessing
		{
			get
			{
				// Walks every job row, skipping deleted and detached ones, and stops at the first
				// row whose processing list has an element. For example, rows with counts 0, 2, 1
				// give true after the second row; a null or empty table gives false.
				bool lResult = false;
				if (tblScanJob == null)
					return false;
				foreach (DataRow drJob in tblScanJob.Rows)
				{
					// Each live row's processing cell must hold a TListOfJobProcessing for this
					// cast to succeed.
					if (drJob != null
						&& drJob.RowState != DataRowState.Deleted
						&& drJob.RowState != DataRowState.Detached
						&& ((TListOfJobProcessing)drJob[colJobProcessing]).ListOfElement.Count > 0)
					{
						lResult = true;
						break;
					}
				}
				return lResult;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="ScannerUI"/> is thread processing.
		/// </summary>
		/// <value>
		/// <c>true</c> if thread processing; otherwise, <c>false</c>.
		/// </value>
		private bool FIsThreadProcessing
		{
			get
			{
				// Busy if a group or job-list fetch or a delete-all is running, any add-job
				// request is counted, or any job row has work in progress; FIsAddingJob is not
				// part of this test.
				return FIsGettingGroupList || FIsGettingScanJobList
					|| FAddJobCounter > 0 || FIsDeletingAllJobs || FIsJobProcessing;
			}
		}

		/// <summary>
		/// Gets the DB access helper.
		/// </summary>
		/// <value>The DB access helper.</value>
		private TScanDBAccessHelper DBAccessHelper
		{
			get
			{
				// Reads ucGroupList.SelectedGroup on every get, so a group must be selected. The
				// helper is built once; after that only its profile string is swapped, when the
				// selected group's profile differs, for example after switching groups.
				if (FDBAccessHelper == null)
				{
					FDBAccessHelper = new TScanDBAccessHelper(ucGroupList.SelectedGroup.ConnectionProfile);
				}

				if (FDBAccessHelper.ConnProfileStr != ucGroupList.SelectedGroup.ConnectionProfile)
				{
					FDBAccessHelper.ConnProfileStr = ucGroupList.SelectedGroup.ConnectionProfile;
				}

				return FDBAccessHelper;
			}
		}

		#endregion

		#region Event Methods

		/// <summary>
		/// Determines whether [is action allowed] [the specified a action want to perform].
		/// </summary>
		/// <param name="aActionWantToPerform">A action want to perform.</param>
		/// <param name="aJobID">A job ID.</param>
		/// <param name="aIsConcurrentActionError">if set to <c>true</c> [a is concurrent action error].</param>
		/// <param name="aIsDuplicateAction">if set to <c>true</c> [a is duplicate action].</param>
		private void IsActionAllowed(TAction aActionWantToPerform, object aJobID, ref bool aIsConcurrentActionError, ref bool aIsDuplicateAction)
		{
			// Reports through the two ref flags whether an action may start for the job aJobID.
			// Allowed sets both false. A conflict with work in progress logs, shows the
			// concurrent-action error and sets aIsConcurrentActionError. A refusal that needs no
			// message sets aIsDuplicateAction: a scan already running, a blocked SQL read, a null
			// ID for a job action, or a missing job. The missing-job return leaves
			// aIsConcurrentActionError as the caller passed it.
			bool lIsDuplicateAction = false;
			bool lIsActionAllowed = false;
			bool lIsFindJob = false;
			TListOfJobProcessing lJobProcess = new TListOfJobProcessing();

			//Get Curr Job's Processing list
			if (aJobID != null)
			{
				DataRow drJob = FindJob((int)aJobID);
				// A job that is gone is refused without a message, as in the else branch below.
				if (drJob == null || drJob.RowState == DataRowState.Deleted || drJob.RowState == DataRowState.Detached || drJob[colJobProcessing] == DBNull.Value)
				{
					aIsDuplicateAction = true;
					return;
				}
				lIsFindJob = true;
				lJobProcess = (TListOfJobProcessing)drJob[colJobProcessing];
			}

			// AddJob needs no job row; every other action goes on only when a live job row was
			// found, so a null aJobID refuses it.
			if ((aActionWantToPerform == TAction.AddJob) || lIsFindJob)
			{
				lIsActionAllowed = true;
			}
			else
			{
				// Both locals are false here, so the caller gets aIsConcurrentActionError false
				// and aIsDuplicateAction true: a quiet refusal with no message.
				aIsConcurrentActionError = !lIsActionAllowed & lIsDuplicateAction;
				aIsDuplicateAction = !lIsActionAllowed && !lIsDuplicateAction;
				return;
			}
			TListOfJobProcessing lCurrJobProcess = new TListOfJobProcessing();

			// aJobID is non-null here for every action but AddJob, because the null case has
			// already returned; the ID is parsed from its string form.
			if (aActionWantToPerform != TAction.AddJob)
				lCurrJobProcess = GetCurrentJobProcess(int.Parse(aJobID.ToString()));

			switch (aActionWantToPerform)
			{
				case TAction.AddJob:
					{
						// Adding is blocked only while IsAnyJobInProcess finds a job in
						// DeletingAll or the screen-wide delete-all flag is set; scans on other
						// jobs do not block it.
						TListOfJobProcessing lJobToCheckAddJob = new TListOfJobProcessing(
							TJobProcessing.DeletingAll);

						if (IsAnyJobInProcess(lJobToCheckAddJob) || FIsDeletingAllJobs)
						{
							lIsActionAllowed = false;
							lIsDuplicateAction = true;
						}
						break;
					} // case TAction.AddJob

				case TAction.DeleteJob:
					{
						TListOfJobProcessing lJobToCheckDeleteJob = new TListOfJobProcessing(
													TJobProcessing.GettingSQLs,
													TJobProcessing.Deleting,
													TJobProcessing.DeletingAll,
													TJobProcessing.Scanning,
													TJobProcessing.WaitingForScan,
													TJobProcessing.Aborting,
													TJobProcessing.SendingToOptimize,
													TJobProcessing.SendingToUIAorAIM,
													TJobProcessing.CreatingBMF);

						// A job can be deleted only when its own list holds none of these
						// operations; any one of them, for example CreatingBMF, turns the request
						// into a concurrent-action error.
						if (lCurrJobProcess.IsExistAny(lJobToCheckDeleteJob) || FIsDeletingAllJobs)
						{
							lIsActionAllowed = false;
							lIsDuplicateAction = true;
						}
						break;
					} // case TAction.DeleteJob

				case TAction.DeleteAllJob:
					{
						TListOfJobProcessing lJobToCheckDeleteAllJob = new TListOfJobProcessing(
							TJobProcessing.GettingSQLs,
							TJobProcessing.Deleting,
							TJobProcessing.DeletingAll,
							TJobProcessing.Scanning,
							TJobProcessing.WaitingForScan,
							TJobProcessing.Aborting,
							TJobProcessing.SendingToOptimize,
							TJobProcessing.SendingToUIAorAIM,
							TJobProcessing.CreatingBMF);

						// Delete-all is checked across every job through IsAnyJobInProcess. It
						// also waits on an add in progress, a job-list fetch or another
						// delete-all.
						if (IsAnyJobInProcess(lJobToCheckDeleteAllJob)
							|| FIsAddingJob || FIsGettingScanJobList || FIsDeletingAllJobs)
						{
							lIsActionAllowed = false;
							lIsDuplicateAction = true;
						}
						break;
					} // case TAction.DeleteAllJob

				case TAction.ScanJob:
					{
						TListOfJobProcessing lJobToCheckScanJobConflict = new TListOfJobProcessing(
							TJobProcessing.Deleting,
							TJobProcessing.DeletingAll,
							TJobProcessing.Aborting,
							TJobProcessing.SendingToOptimize,
							TJobProcessing.SendingToUIAorAIM,
							TJobProcessing.CreatingBMF);

						TListOfJobProcessing lJobToCheckScanJobRunning = new TListOfJobProcessing(
							TJobProcessing.Scanning,
							TJobProcessing.WaitingForScan);

						// A second scan of a job already Scanning or WaitingForScan is refused
						// quietly; other conflicting work gives the error. The running check comes
						// first, so a job that is both scanning and aborting is refused without a
						// message.
						if (lCurrJobProcess.IsExistAny(lJobToCheckScanJobRunning))
						{
							lIsActionAllowed = false;
							lIsDuplicateAction = false;
						}
						else if (lCurrJobProcess.IsExistAny(lJobToCheckScanJobConflict) || FIsDeletingAllJobs)
						{
							lIsActionAllowed = false;
							lIsDuplicateAction = true;
						}
						break;
					} // case TAction.ScanJob

				case TAction.SetSchema:
				case TAction.ChangeElimSQL:
					{
						// Changing the parsing schema and the duplicate-SQL setting share one
						// list; both are still allowed while the job is only GettingSQLs, which
						// this list leaves out.
						TListOfJobProcessing lJobToCheckChangeParsingSchema = new TListOfJobProcessing(
							TJobProcessing.Deleting,
							TJobProcessing.DeletingAll,
							TJobProcessing.Scanning,
							TJobProcessing.WaitingForScan,
							TJobProcessing.Aborting,
							TJobProcessing.SendingToOptimize,
							TJobProcessing.SendingToUIAorAIM,
							TJobProcessing.CreatingBMF);

						if (lCurrJobProcess.IsExistAny(lJobToCheckChangeParsingSchema) || FIsDeletingAllJobs)
						{
							lIsActionAllowed = false;
							lIsDuplicateAction = true;
						}
						break;
					} // case TAction.SetSchema
				case TAction.ChangeUserComment:
					{
						// The least restricted edit: only a delete or delete-all on the job blocks
						// a comment change.
						TListOfJobProcessing lJobToCheckChangeUserComment = new TListOfJobProcessing(
							TJobProcessing.Deleting,
							TJobProcessing.DeletingAll);
						if (lCurrJobProcess.IsExistAny(lJobToCheckChangeUserComment) || FIsDeletingAllJobs)
						{
							lIsActionAllowed = false;
							lIsDuplicateAction = true;
						}
						break;
					} // case TAction.ChangeUserComment

				case TAction.SendJobToOptimizer:
				case TAction.SendJobToUIA:
				case TAction.SendJobToAIM:
				case TAction.CreateBMF:
				case TAction.OptimizeSQLInSQLab:
				case TAction.OptimizeSQLInQueue:
				case TAction.GenerateJobReport:
				case TAction.GenerateSQLReport:
				case TAction.OptimizeSQLInSQLabBaseline:
					{
						// Sending, BMF creation, optimizing and the job and SQL reports share one
						// list. Any one of these running on the job blocks the others, as do a
						// scan, an abort or a delete.
						TListOfJobProcessing lJobToCheckOptJob = new TListOfJobProcessing(
							TJobProcessing.Deleting,
							TJobProcessing.DeletingAll,
							TJobProcessing.Scanning,
							TJobProcessing.WaitingForScan,
							TJobProcessing.Aborting,
							TJobProcessing.SendingToOptimize,
							TJobProcessing.SendingToUIAorAIM,
							TJobProcessing.CreatingBMF);

						if (lCurrJobProcess.IsExistAny(lJobToCheckOptJob) || FIsDeletingAllJobs)
						{
							lIsActionAllowed = false;
							lIsDuplicateAction = true;
						}
						break;
					} // case TAction.SendJobToOptimizer

				case TAction.GenerateGroupSummaryReport:
					{
						// Uses the same list as the case above and checks it against the given
						// job's own list only, not against every job.
						TListOfJobProcessing lJobToCheckOptJob = new TListOfJobProcessing(
							TJobProcessing.Deleting,
							TJobProcessing.DeletingAll,
							TJobProcessing.Scanning,
							TJobProcessing.WaitingForScan,
							TJobProcessing.Aborting,
							TJobProcessing.SendingToOptimize,
							TJobProcessing.SendingToUIAorAIM,
							TJobProcessing.CreatingBMF);

						if (lCurrJobProcess.IsExistAny(lJobToCheckOptJob) || FIsDeletingAllJobs)
						{
							lIsActionAllowed = false;
							lIsDuplicateAction = true;
						}
						break;
					}

				case TAction.GetSQLInfo:
				case TAction.GetSQLList:
					{
						TListOfJobProcessing lJobToCheckGetSQLInfo = new TListOfJobProcessing(
							TJobProcessing.Deleting,
							TJobProcessing.DeletingAll,
							TJobProcessing.Scanning,
							TJobProcessing.Aborting);

						// Reading SQLs is refused quietly while the job is being deleted, scanned
						// or aborted; WaitingForScan and sends do not block it. On refusal, the
						// SQL info and SQL list panes are emptied.
						if (lCurrJobProcess.IsExistAny(lJobToCheckGetSQLInfo) || FIsDeletingAllJobs)
						{
							lIsActionAllowed = false;
							lIsDuplicateAction = false;
							if (grdSQLList.IsHandleCreated)
							{
								// Invoke runs each clear on the grid's UI thread and waits for it
								// to finish; it needs the grid's handle, which the check above
								// ensures.
								grdSQLList.Invoke(new delegate_GeneralProc(Clear_SQLInfo));
								grdSQLList.Invoke(new delegate_GeneralProc(Clear_SQLList));
							}
						}
						break;
					} // case TAction.GetSQLInfo
			}

			// Only a conflict reaches the log and the error box; quiet refusals pass without
			// either.
			if (!lIsActionAllowed && lIsDuplicateAction)
			{
				Quest.Tuning.Common.DebugLog.TLogMessage.SendLog(LogCategory.ScannerNonGUIIgnorActionResult
					, "TAction:" + aActionWantToPerform.ToString());
				Quest.Tuning.MessageBox.ShowMessage.Error(rcScannerUI.Error_ConcurrentAction_Content, rcScannerUI.Error_ConcurrentAction_Header);
			}

			// Maps the locals onto the ref flags: not allowed and duplicate gives
			// aIsConcurrentActionError true, and not allowed and not duplicate gives
			// aIsDuplicateAction true. For example, DeleteJob on a job in Scanning ends with
			// aIsConcurrentActionError true and aIsDuplicateAction false.
			aIsConcurrentActionError = !lIsActionAllowed & lIsDuplicateAction;
			aIsDuplicateAction = !lIsActionAllowed && !lIsDuplicateAction;

		}

		/// <summary>
		/// Activates the working bar.
		/// </summary>
		private void ActivateWorkingBar()
		{
			// Shows the working bar and starts timerWorking; DeactivateWorkingBar undoes both and
			// hides the progress bar.
			bar2.Visible = true;
			timerWorking.Enabled = true;
			SetProgressbarVisible(true);
		}

		/// <summary>
		/// Deactivates the working bar.
		/// </summary>
		private void DeactivateWorkingBar()
		{
			bar2.Visible = false;
			// Resets the progress value to 0 so the next activation starts from empty.
			prbWorking.EditValue = 0;
			timerWorking.Enabled = false;
			SetProgressbarVisible(false);
		}

		private Jobs GetInspectorJobs(JobGroup aSelectedInspectorGroup)
		{
			// Asks the controller for the jobs of an inspector group; a result of any other type
			// makes the cast throw, while null passes through.
			return (Jobs)base.ExecuteInController(TScannerUIActions.InspectorJobs_Request, aSelectedInspectorGroup);
		}


		private JobGroups GetInspectorGroups()
		{
			// Requests the inspector groups with no argument; the same cast rule applies.
			return (JobGroups)base.ExecuteInController(TScannerUIActions.InspectorGroups_Request, null);
		}


		private ScanJob GetCopyOfScanJob(int aJobID)
		{
			// Always returns a ScanJob; when the row is missing, deleted or detached, the defaults
			// of a new ScanJob come back.
			ScanJob lScanJob = new ScanJob();
			DataRow drJob = FindJob(aJobID);
			if (drJob != null
				&& drJob.RowState != DataRowState.Deleted
				&& drJob.RowState != DataRowState.Detached)
			{
				// The default-schema display value becomes an empty ParsingSchema; any other
				// schema name, such as HR, is copied as it is.
				if (drJob[colSchema].ToString() == rsOracleCommon.DefaultSchema)
					lScanJob.ParsingSchema = string.Empty;
				else
					lScanJob.ParsingSchema = drJob[colSchema].ToString();
				// The cell must hold a boxed int for this unboxing cast to succeed.
				lScanJob.EliminSQL = (int)drJob[colEliDupSql];
				lScanJob.Comments = drJob[colComments].ToString();
			}
			return lScanJob;
		}


		private TSQL GetCopyOfScanSQL(int aSQLID)
		{
			// Same pattern for an SQL row: a missing, deleted or detached row yields a new TSQL
			// with its defaults.
			TSQL lScanSQL = new TSQL();
			DataRow drSQL = FindSQL(aSQLID);
			if (drSQL != null
				&& drSQL.RowState != DataRowState.Deleted
				&& drSQL.RowState != DataRowState.Detached)
			{
				// SQLID goes through its string form and int.Parse, so the cell's text must be a
				// valid integer.
				lScanSQL.SQLID = int.Parse(drSQL[colSQLID].ToString());
				lScanSQL.UserComments = drSQL[colUserComments].ToString();
				lScanSQL.SQLName = drSQL[colSQLName].ToString();
			}
			return lScanSQL;
		}


		#endregion
	}
}
