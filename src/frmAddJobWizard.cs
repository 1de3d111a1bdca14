/*
 * Collects scan jobs in a wizard that overrides hooks of the base scan-job wizard, with a
 * description page followed by database object, source code and inspect SGA pages. Each selection
 * page is given the same layout module before initialization, and inspector groups and jobs are
 * fetched through delegates passed in by the caller. On Finish, the connection profile taken from
 * the caller's current group is validated. The jobs from the three selection pages are then merged
 * into one group, which is exposed through AddJobGroup when at least one job was chosen.
 */
namespace Quest.Tuning.Oracle.Scanner
{
    using System;
    using System.Windows.Forms;

    using Quest.Tuning.Oracle;
    using Quest.Tuning.Oracle.Common;
    using Quest.Tuning.MessageBox;
    using Quest.Tuning.Oracle.Common.PerfExpert;

    using Quest.Tuning.Common;
    using Quest.Tuning.Common.Business;
    using Quest.Tuning.Common.Foundation;
    using Quest.Tuning.Common.FilterSettings;
    using Quest.Tuning.Common.Shared.ShowIndex;
    using Task = System.Threading.Tasks.Task;

    public partial class frmAddJobWizard : frmAddCommonScanJobWizard
    {
        /// <summary>
        /// Caller-supplied callback that GetInspJobs forwards to, returning the jobs of a chosen
        /// inspector group.
        /// </summary>
        private GetInspectorJobDelegate GetInspectorJobsDelegateInstance = null;

        /// <summary>
        /// Caller-supplied callback that GetInspGroups forwards to.
        /// </summary>
        private GetInspectorGroupsDelegate GetInspectorGroupsDelegateInstance = null;
        private string FConnProfile = null;
        string FCurrentSchema = null;
        public JobGroups InspectorGroups = new JobGroups();
        /// <summary>
        /// Result read by the caller after Finish; BeforeClickFinish replaces it with the merged
        /// group.
        /// </summary>
        public CommonScanGroup AddJobGroup = new CommonScanGroup();
        /// <summary>
        /// Accumulates the merged jobs; its GroupID and GroupSource are set once in the
        /// constructor, and GetSelectedJobToAdd appends to it without clearing.
        /// </summary>
        CommonScanGroup ReturnGroup = new CommonScanGroup();
        CommonScanGroup InspectorGroup = new CommonScanGroup();
        CommonScanGroup DatabaseObjectGroup = new CommonScanGroup();
        CommonScanGroup SourceCodeFileGroup = new CommonScanGroup();
        ucAddJobWizardDescCtrl AddJobWizardDescCtrl = new ucAddJobWizardDescCtrl();

        Quest.Tuning.Oracle.Common.ucAddJobWizardDatabaseObjectsCtrl AddJobWizardDatabaseObjectsCtrl = new Quest.Tuning.Oracle.Common.ucAddJobWizardDatabaseObjectsCtrl();
        Quest.Tuning.Oracle.Common.ucAddJobWizardSQLInspectorCtrl AddJobWizardSQLInspectorCtrl = new Quest.Tuning.Oracle.Common.ucAddJobWizardSQLInspectorCtrl();
        Quest.Tuning.Oracle.Common.ucAddJobWizardSourceCodeCtrl AddJobWizardSourceCodeCtrl = new Quest.Tuning.Oracle.Common.ucAddJobWizardSourceCodeCtrl();
        /// <summary>
        /// aCurrentGroup is dereferenced immediately, so it must not be null; its ID and connection
        /// profile carry over to the returned group.
        /// </summary>
        public frmAddJobWizard(Group aCurrentGroup, GetInspectorGroupsDelegate aGetInspectorGroupsDelegateInstance, GetInspectorJobDelegate aGetInspectorJobsDelegateInstance)
        {
            this.GetInspectorGroupsDelegateInstance = aGetInspectorGroupsDelegateInstance;
            this.GetInspectorJobsDelegateInstance = aGetInspectorJobsDelegateInstance;

            ReturnGroup.GroupID = aCurrentGroup.GroupID;
            ReturnGroup.GroupSource = TGroupSource.ScanJobOnDemand;

            // This profile is the one validated in BeforeClickFinish and handed out by
            // GetAddJobConnectionProfile.
            this.AddJobConnectionProfile = aCurrentGroup.ConnectionProfile;

            this.Text = rcScannerUI.AddScannerJobs;

            // Enter triggers Finish and Escape triggers Cancel on the shared wizard button bar.
            this.AcceptButton = this.ucWizardCommonBtnControl1.btnFinish;
            this.CancelButton = this.ucWizardCommonBtnControl1.btnCancel;
        }
        public string AddJobConnectionProfile
        {
            get { return this.FConnProfile; }
            set { this.FConnProfile = value; }
        }
        #region Wizard Menu
        protected override void CreateWizardMenuItem()
        {
            try
            {
                base.CreateWizardMenuItem();
                
                // Pages are registered in this order: description, database objects, source code,
                // inspect SGA.
                Quest.Tuning.Common.frmWizardUI.WizardMenuItem MenuItem = new Quest.Tuning.Common.frmWizardUI.WizardMenuItem();

                MenuItem.HeaderCaption = rcScannerUI.OverviewOfScanSQL;
                // The overview page has a caption but no header description.
                MenuItem.HeaderDesc = "";
                MenuItem.ItemName = rcScannerUI.Description;
                MenuItem.UserControl = this.AddJobWizardDescCtrl;
                this.AddWizardMenuItem(MenuItem);

                MenuItem.HeaderCaption = rcScannerUI.SelectDatabaseObjects;
                MenuItem.HeaderDesc = rcScannerUI.SelectTheDatabaseObjectsThatYouWantToScan;
                MenuItem.ItemName = rcScannerUI.DatabaseObjects;
                MenuItem.UserControl = this.AddJobWizardDatabaseObjectsCtrl;
                this.AddWizardMenuItem(MenuItem);

                MenuItem.HeaderCaption = rcScannerUI.SelectSourceCode;
                MenuItem.HeaderDesc = rcScannerUI.SelectTheFileTypeToMatchTheSourceCodeThatYouWantToScan;
                MenuItem.ItemName = rcScannerUI.SourceCode;
                MenuItem.UserControl = this.AddJobWizardSourceCodeCtrl;
                this.AddWizardMenuItem(MenuItem);

                MenuItem.HeaderCaption = rcScannerUI.SelectInspectSGA;
                MenuItem.HeaderDesc = rcScannerUI.SelectTheInspectSGAFilesThatYouWantToScan;
                MenuItem.ItemName = rcScannerUI.InspectSGA;
                MenuItem.UserControl = this.AddJobWizardSQLInspectorCtrl;
                this.AddWizardMenuItem(MenuItem);
            }
            catch (Exception ex)
            {
                // Failures while building pages are reported in a message box rather than thrown.
                ShowMessage.Error(ex.Message,System.Windows.Forms.MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Whether the description page is shown comes from scan settings; the module assignments
        /// below still run if reading that setting fails.
        /// </summary>
        protected override void BeforeInitializeComponent()
        {
            try
            {
                this.IsShowFirstPage = TParaScan.Instance.ShowAddJobDesc;
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, System.Windows.Forms.MessageBoxButtons.OK);
            }
            this.AddJobWizardDatabaseObjectsCtrl.CurrentModule = FWizardModule;
            this.AddJobWizardSourceCodeCtrl.CurrentModule = FWizardModule;
            this.AddJobWizardSQLInspectorCtrl.CurrentModule = FWizardModule;
        }

        /// <summary>
        /// Single layout module shared by all three selection pages and by ResetDefaultLayout, so
        /// their saved layouts stay in step.
        /// </summary>
        static readonly TOracleCommon.Layouts FWizardModule = TOracleCommon.Layouts.SingleTuning;
        public override bool BeforeClickFinish()
        {
            try
            {
                // A nonzero result means the profile failed validation; DialogResult.None keeps
                // the form open.
                if (0 != TDBAccessHelper.IsConnectionProfileValid(
                        new string[] { this.AddJobConnectionProfile },
                        TBaseCommon.ProductModule.Scanner,
                        false,
                        false))
                {
                    this.DialogResult = DialogResult.None;
                    return false;
                }
                // Collects the jobs from all selection pages before deciding whether Finish may
                // proceed.
                this.AddJobGroup = this.GetSelectedJobToAdd();
                if (this.AddJobGroup.CommonScanJobs.Count <= 0)
                {
                    // With no jobs, the wizard moves to menu item 1, warns, and stays open; the
                    // return below is then false.
                    this.OnClickMenuItem(1, true);
                    ShowMessage.Error(rcScannerUI.Warning_NoJob_Details, rcScannerUI.Warning_NoJob,System.Windows.Forms.MessageBoxButtons.OK);
                    this.DialogResult = DialogResult.None;
                }
                // True only when the merged group holds at least one job.
                return this.AddJobGroup != null && this.AddJobGroup.CommonScanJobs.Count>0;
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message,System.Windows.Forms.MessageBoxButtons.OK);
            }
            // Reached only after an exception; DialogResult is left unchanged on this path.
            return false;
        }
        /// <summary>
        /// Navigation between pages is never blocked.
        /// </summary>
        public override bool BeforeClickMenuItem(int aItemNumber)
        {
            return true;
        }

        /// <summary>
        /// Concatenates jobs in the order database objects, inspector, source code, which differs
        /// from page order; for example, 2 object jobs, 0 inspector jobs and 3 source files give 5
        /// jobs. If an exception occurs midway, the jobs already appended remain and ReturnGroup is
        /// still returned.
        /// </summary>
        private CommonScanGroup GetSelectedJobToAdd()
        {
            try
            {
                DatabaseObjectGroup = AddJobWizardDatabaseObjectsCtrl.AddGroupJob_DatabaseObject;
                InspectorGroup = AddJobWizardSQLInspectorCtrl.AddGroupJob_Inspector;
                SourceCodeFileGroup = AddJobWizardSourceCodeCtrl.AddGroupJob_SourceCodeFile;
                
                for (int i = 0; i < DatabaseObjectGroup.CommonScanJobs.Count; i++)
                {
                    ReturnGroup.CommonScanJobs.Add(DatabaseObjectGroup.CommonScanJobs[i]);
                }
                for (int i = 0; i < InspectorGroup.CommonScanJobs.Count; i++)
                {
                    ReturnGroup.CommonScanJobs.Add(InspectorGroup.CommonScanJobs[i]);
                }
                for (int i = 0; i < SourceCodeFileGroup.CommonScanJobs.Count; i++)
                {
                    ReturnGroup.CommonScanJobs.Add(SourceCodeFileGroup.CommonScanJobs[i]);
                }

            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message,System.Windows.Forms.MessageBoxButtons.OK);
            }
            return this.ReturnGroup;
        }
        #endregion

        private void frmAddJobWizard_Load(object sender, EventArgs e)
        {
            this.Icon = TCommon.GetProductIcon();
        }
        /// <summary>
        /// Each call goes to the caller's delegate, so results reflect the caller's current data.
        /// </summary>
        public override Jobs GetInspJobs(JobGroup aSelectedInspectorGroup)
        {
            return this.GetInspectorJobsDelegateInstance(aSelectedInspectorGroup);
        }
        public override JobGroups GetInspGroups()
        {
            return this.GetInspectorGroupsDelegateInstance();
        }
        public override string GetAddJobConnectionProfile()
        {
            return this.AddJobConnectionProfile;
        }

        private void ConnectToDatabase()
        {
            if (this.AddJobConnectionProfile != null && this.AddJobConnectionProfile != string.Empty)
            {
 
            }
        }
        private void frmAddJobWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Without a help provider, the failure is logged and no help topics are attached.
        /// </summary>
        void initHelp()
        {
            if (hpScanner == null)
            {
                Quest.Tuning.Common.DebugLog.TLogMessage.SendError(Quest.Tuning.Common.Business.DebugLog.LogCategory.Unknown, "HelpProvide is null");
                return;
            }

            // The form and the description page share the add-jobs help topic in the Oracle help
            // file.
            hpScanner.HelpNamespace = TOracleCommon.GetOracleHelpFile();
            THelpFile.AssignHelpTopic(hpScanner, this, HelpTopics.Scanner_Jobs_AddJobs);

            THelpFile.AssignHelpTopic(hpScanner, this.AddJobWizardDescCtrl, HelpTopics.Scanner_Jobs_AddJobs);

        }
        private void frmAddJobWizard_Shown(object sender, EventArgs e)
        {
            this.initHelp();
            //put here because in base.OnShown(e) the first page will lose the focus forcely
            if (this.AddJobWizardDescCtrl.Visible)
            {
                this.AddJobWizardDescCtrl.Focus();
                return;
            }
            else
            {
                this.AddJobWizardDatabaseObjectsCtrl.Focus();
            }
        }

        /// <summary>
        /// Restores the default layout of the three selection pages for the shared module; it works
        /// without an instance and always returns true.
        /// </summary>
        public static bool ResetDefaultLayout()
        {
            ucAddJobWizardDatabaseObjectsCtrl.ResetDefaultLayout(FWizardModule);
            ucAddJobWizardSourceCodeCtrl.ResetDefaultLayout(FWizardModule);
            ucAddJobWizardSQLInspectorCtrl.ResetDefaultLayout(FWizardModule);
            return true;
        }
    }
}
