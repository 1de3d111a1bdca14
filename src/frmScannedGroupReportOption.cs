/*
 * A modal dialog that lets the user choose which groupings the scanned group report includes,
 * using three checkboxes backed by settings on TParaScan.Instance. The constructor builds the
 * controls, loads each checkbox from its stored value, attaches change handlers to the enabled
 * checkboxes, and sets whether OK is enabled. OK is enabled only while at least one enabled
 * checkbox is ticked. Clicking OK records a usage event, writes the checkbox states back to the
 * settings and saves them. Cancel closes the dialog without writing anything.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Quest.Tuning.Common;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.Common.DevExpressCtrls;
using Quest.Tuning.Common.Business.CollectUserStatistics;

using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Common.Business.DebugLog;

namespace Quest.Tuning.Oracle.Scanner
{
	#region Class

	/// <summary>
	/// Options dialog for the scanned group report.
	/// </summary>
	public class frmScannedGroupReportOption : DevExpress.XtraEditors.XtraForm
	{
		private DevExpressSimpleButton		btnOk;
		private DevExpressSimpleButton		btnCancel;
		private System.ComponentModel.IContainer components = null;

		#region Constructor


        public frmScannedGroupReportOption()
		{
			// Controls must exist before LoadOptions touches them.
			InitializeComponent();

            string lstrErrMsg;
            // Values are loaded before handlers are attached, so setting Checked here does not run
            // the OK-button handlers.
            LoadOptions( out lstrErrMsg );

            AddEventForCheckEdit( this.baseTableLayoutPanel2.Controls );
            this.btnOk.Enabled = IsAtLeastOneSelected( this.baseTableLayoutPanel2.Controls );
		}

		#endregion

        #region Load & Save Data

        /// <summary>
        /// Copies the stored boolean onto the checkbox. A failure is logged under Preferences and
        /// rethrown, so LoadOptions sees it and stops.
        /// </summary>
        private void SetCheckBox(DevExpress.XtraEditors.CheckEdit aCheckBox, Quest.Tuning.Preferences.TParaBase.ChkProp aProperty)
        {
            try
            {
                aCheckBox.Checked = aProperty.Value;
            }
            catch (Exception ex)
            {
                TLogMessage.SendException(LogCategory.Preferences, ex);
                throw;
            }
        }

        #endregion


        #region UsageStatistics

        private void UsageStatistics_ScanSQL_Report_GroupSummary()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("ScanSQL", "ScanSQL Report GroupSummary");            
        }

        #endregion                
     
        /// <summary>
        /// The selection is checked again before anything is written. Because btnOk has
        /// DialogResult OK, the dialog closes whether or not the settings are written.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
		{
			string lstrErrMsg = "";
            if (IsAtLeastOneSelected( this.baseTableLayoutPanel2.Controls ))
            {

                UsageStatistics_ScanSQL_Report_GroupSummary();

                // Settings are changed in memory first, so SaveGroupReportOptions stores the
                // values just chosen.
                this.SetOptions(out lstrErrMsg);

                TParaScan.Instance.SaveGroupReportOptions();
            }
        }

        /// <summary>
        /// The checkboxes are loaded in order. If one fails, the method returns false with the full
        /// exception text, and the checkboxes after it keep their designer defaults.
        /// </summary>
        private bool LoadOptions(out string aErrMsg)
        {
            aErrMsg = "";
            try
            {
                SetCheckBox(chkJobStatus,            TParaScan.Instance.ReportGroupJobStatus);
                SetCheckBox(chkJobType,              TParaScan.Instance.ReportGroupJobType);
                SetCheckBox(chkSQLClassification,    TParaScan.Instance.ReportGroupSQLClassification);

            }
            catch (Exception ex)
            {
                aErrMsg = ex.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the three checkbox states into the settings. A failure is logged as Critical and
        /// only the exception message is returned. Values assigned before the failing line stay
        /// changed.
        /// </summary>
        private bool SetOptions(out string aErrMsg)
        {

            TLogMessage.SendLog(LogCategory.UIEvent, "Scanner - Scanned Group Report Options : Set options.");            
            try
            {
                TParaScan.Instance.ReportGroupJobStatus.Value = chkJobStatus.Checked;
                TParaScan.Instance.ReportGroupJobType.Value = chkJobType.Checked;
                TParaScan.Instance.ReportGroupSQLClassification.Value = chkSQLClassification.Checked;

                aErrMsg = "";

                return true;
            }
            catch (Exception ex)
            {
                TLogMessage.SendException(LogCategory.Critical, ex);
                aErrMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Only direct children of the collection are examined, and disabled checkboxes are
        /// ignored. For example, if only chkJobType is ticked, the result is true; an empty
        /// collection gives false.
        /// </summary>
        private bool IsAtLeastOneSelected(System.Windows.Forms.Control.ControlCollection alstControl)
        {
            foreach (Control lControl in alstControl)
            {
                CheckEdit lCheckEdit = lControl as CheckEdit;
                if (lCheckEdit != null && lControl.Enabled == true)
                {
                    if (lCheckEdit.Checked == true) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only checkboxes that are enabled at the time of this call get a handler. Each handler
        /// recomputes the OK state over the same collection, which the closure captures.
        /// </summary>
        private void AddEventForCheckEdit(System.Windows.Forms.Control.ControlCollection alstControl)
        {
            foreach (Control lControl in alstControl)
            {
                CheckEdit lCheckEdit = lControl as CheckEdit;
                if (lCheckEdit != null && lControl.Enabled == true)
                {
                    lCheckEdit.CheckedChanged += delegate(object sender, EventArgs e)
                    {
                        this.btnOk.Enabled = IsAtLeastOneSelected(alstControl);
                    };
                }
            }
        }

        #region Control ontent Handler

        /// <summary>
        /// Sets the help file and then assigns the group report help topic to this form and its
        /// child controls.
        /// </summary>
        private void frmScannedGroupReportOption_Shown(object sender, EventArgs e)
        {
            //Set help
            hpConnection.HelpNamespace = TOracleCommon.GetOracleHelpFile();
            THelpFile.AssignHelpTopicCascade(this.hpConnection, this, HelpTopics.f_ScanSettings_GroupReport);
        }
        #endregion
        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only on an explicit Dispose, not during
            // finalization.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScannedGroupReportOption));
			this.btnOk = new Quest.Tuning.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.btnCancel = new Quest.Tuning.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.grpGroupDetails = new Quest.Tuning.Common.DevExpressCtrls.DevExpressGroupControl();
			this.baseTableLayoutPanel2 = new Quest.Tuning.Common.BaseTableLayoutPanel();
			this.chkJobType = new DevExpress.XtraEditors.CheckEdit();
			this.chkJobStatus = new DevExpress.XtraEditors.CheckEdit();
			this.chkSQLClassification = new DevExpress.XtraEditors.CheckEdit();
			this.baseTableLayoutPanel1 = new Quest.Tuning.Common.BaseTableLayoutPanel();
			this.vsFlowLayoutPanel1 = new Quest.Tuning.Common.VSFlowLayoutPanel();
			this.hpConnection = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.grpGroupDetails)).BeginInit();
			this.grpGroupDetails.SuspendLayout();
			this.baseTableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkJobType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkJobStatus.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSQLClassification.Properties)).BeginInit();
			this.baseTableLayoutPanel1.SuspendLayout();
			this.vsFlowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.AutosizeGroupID = "frmScannedGroupReportOption";
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Name = "btnOk";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.AutosizeGroupID = "frmScannedGroupReportOption";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			// 
			// grpGroupDetails
			// 
			this.grpGroupDetails.Appearance.Options.UseTextOptions = true;
			this.grpGroupDetails.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			resources.ApplyResources(this.grpGroupDetails, "grpGroupDetails");
			this.grpGroupDetails.Controls.Add(this.baseTableLayoutPanel2);
			this.grpGroupDetails.Name = "grpGroupDetails";
			// 
			// baseTableLayoutPanel2
			// 
			resources.ApplyResources(this.baseTableLayoutPanel2, "baseTableLayoutPanel2");
			this.baseTableLayoutPanel2.Controls.Add(this.chkJobType, 0, 2);
			this.baseTableLayoutPanel2.Controls.Add(this.chkJobStatus, 0, 0);
			this.baseTableLayoutPanel2.Controls.Add(this.chkSQLClassification, 0, 1);
			this.baseTableLayoutPanel2.Name = "baseTableLayoutPanel2";
			// 
			// chkJobType
			// 
			resources.ApplyResources(this.chkJobType, "chkJobType");
			this.chkJobType.Name = "chkJobType";
			this.chkJobType.Properties.Appearance.Options.UseTextOptions = true;
			this.chkJobType.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.chkJobType.Properties.AutoWidth = true;
			this.chkJobType.Properties.Caption = resources.GetString("chkJobType.Properties.Caption");
			// 
			// chkJobStatus
			// 
			resources.ApplyResources(this.chkJobStatus, "chkJobStatus");
			this.chkJobStatus.Name = "chkJobStatus";
			this.chkJobStatus.Properties.Appearance.Options.UseTextOptions = true;
			this.chkJobStatus.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.chkJobStatus.Properties.AutoWidth = true;
			this.chkJobStatus.Properties.Caption = resources.GetString("chkJobStatus.Properties.Caption");
			// 
			// chkSQLClassification
			// 
			resources.ApplyResources(this.chkSQLClassification, "chkSQLClassification");
			this.chkSQLClassification.Name = "chkSQLClassification";
			this.chkSQLClassification.Properties.Appearance.Options.UseTextOptions = true;
			this.chkSQLClassification.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.chkSQLClassification.Properties.AutoWidth = true;
			this.chkSQLClassification.Properties.Caption = resources.GetString("chkSQLClassification.Properties.Caption");
			// 
			// baseTableLayoutPanel1
			// 
			resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
			this.baseTableLayoutPanel1.Controls.Add(this.vsFlowLayoutPanel1, 0, 1);
			this.baseTableLayoutPanel1.Controls.Add(this.grpGroupDetails, 0, 0);
			this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
			// 
			// vsFlowLayoutPanel1
			// 
			resources.ApplyResources(this.vsFlowLayoutPanel1, "vsFlowLayoutPanel1");
			this.vsFlowLayoutPanel1.Controls.Add(this.btnCancel);
			this.vsFlowLayoutPanel1.Controls.Add(this.btnOk);
			this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
			// 
			// frmScannedGroupReportOption
			// 
			this.AcceptButton = this.btnOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.baseTableLayoutPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmScannedGroupReportOption";
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.frmScannedGroupReportOption_Shown);
			((System.ComponentModel.ISupportInitialize)(this.grpGroupDetails)).EndInit();
			this.grpGroupDetails.ResumeLayout(false);
			this.grpGroupDetails.PerformLayout();
			this.baseTableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkJobType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkJobStatus.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSQLClassification.Properties)).EndInit();
			this.baseTableLayoutPanel1.ResumeLayout(false);
			this.baseTableLayoutPanel1.PerformLayout();
			this.vsFlowLayoutPanel1.ResumeLayout(false);
			this.vsFlowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private Quest.Tuning.Common.DevExpressCtrls.DevExpressGroupControl grpGroupDetails;
		private DevExpress.XtraEditors.CheckEdit chkJobType;
		private DevExpress.XtraEditors.CheckEdit chkSQLClassification;
		private DevExpress.XtraEditors.CheckEdit chkJobStatus;
        private BaseTableLayoutPanel baseTableLayoutPanel1;
        private VSFlowLayoutPanel vsFlowLayoutPanel1;
        private BaseTableLayoutPanel baseTableLayoutPanel2;
        private System.Windows.Forms.HelpProvider hpConnection;

	}

	#endregion
}
