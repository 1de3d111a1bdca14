/*
 * A dialog that edits the scan report options held in the shared TParaScan instance. The
 * constructor loads each check box and the plan image mode from those settings, then lets the job
 * type decide whether the position box or the PA box can be used. OK stays enabled only while at
 * least one enabled box in the SQL details table is checked. On OK the values are written back and
 * saved. The steps must run in this order: designer setup, load, enable and uncheck, then attach
 * handlers.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.Common.DevExpressCtrls;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Preferences;
using DevExpressGroupControl = Quest.Tuning.Common.DevExpressCtrls.DevExpressGroupControl;

namespace Quest.Tuning.Oracle.Scanner
{
	public class frmScannedSQLReportOptions : XtraForm
	{
		/// <summary>
		/// True only for profile analysis jobs; decides which one of chkSQLPosition and chkSQLPA is
		/// usable.
		/// </summary>
		private bool blnIsPAJob;

		private System.ComponentModel.IContainer components;

		private DevExpressGroupControl grpSQLDetails;

		private CheckEdit chkSQLClassifi;

		private CheckEdit chkSQLConversion;

		private CheckEdit chkSQLText;

		private DevExpressSimpleButton btnCancel;

		private DevExpressSimpleButton btnOk;

		private CheckEdit chkSQLPA;

		private CheckEdit chkSQLExecutionPlan;

		private CheckEdit chkSQLPosition;

		private CheckEdit chkChartSQLClassification;

		private System.Windows.Forms.Label lblPlanDisplayMode;

		private DevExpressComboBoxEdit cmbImageMode;

		private BaseTableLayoutPanel baseTableLayoutPanel1;

		private VSFlowLayoutPanel vsFlowLayoutPanel2;

		private VSFlowLayoutPanel vsFlowLayoutPanel1;

		private BaseTableLayoutPanel baseTableLayoutPanel2;

		private HelpProvider hpConnection;

		public frmScannedSQLReportOptions(TCommonScanJobType aJobType)
		{
			InitializeComponent();
			if (aJobType != TCommonScanJobType.ProfileAnalysisJob)
			{
				blnIsPAJob = false;
			}
			else
			{
				blnIsPAJob = true;
			}
			string aErrMsg;
			LoadOptions(out aErrMsg);
			chkSQLPosition.Enabled = !blnIsPAJob;
			chkSQLPA.Enabled = blnIsPAJob;
			// The disabled box is shown unchecked whatever was loaded. SetOptions skips disabled
			// boxes, so its stored value is kept.
			if (!blnIsPAJob)
			{
				chkSQLPA.Checked = false;
			}
			else
			{
				chkSQLPosition.Checked = false;
			}
			// This runs after Enabled is set, so only the boxes usable for this job type get
			// handlers.
			AddEventForCheckEdit(baseTableLayoutPanel2.Controls);
			// Sets the first state; if every enabled box loaded unchecked, OK starts disabled.
			btnOk.Enabled = IsAtLeastOneSelected(baseTableLayoutPanel2.Controls);
		}

		/// <summary>
		/// SetCheckBox rethrows, so any load failure ends here with false and the full exception
		/// text. The combo is filled before its Text is set so the text can match an item.
		/// </summary>
		private bool LoadOptions(out string aErrMsg)
		{
			aErrMsg = "";
			try
			{
				TParaScan parameterScan = TParaScan.Instance;
				this.SetCheckBox(this.chkSQLClassifi, parameterScan.ReportJobSQLClassifi);
				this.SetCheckBox(this.chkSQLConversion, parameterScan.ReportJobSQLConversion);
				this.SetCheckBox(this.chkSQLExecutionPlan, parameterScan.ReportJobSQLExecutionPlan);
				this.SetCheckBox(this.chkSQLPosition, parameterScan.ReportJobSQLPosition);
				this.SetCheckBox(this.chkSQLPA, parameterScan.ReportJobSQLPARepository);
				this.SetCheckBox(this.chkSQLText, parameterScan.ReportJobSQLText);
				this.SetCheckBox(this.chkChartSQLClassification, parameterScan.ReportJobChartSQLClassification);
				PlanImageArrayHelper.FillImageModes(this.cmbImageMode);
				this.cmbImageMode.Text = PlanImageArrayHelper.SetImageModeDisplayText(parameterScan.ReportJobSQLImageModeSelectedValue.Value);
			}
			catch (Exception exc)
			{
				aErrMsg = exc.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// A disabled box's setting is left as it was. ReportJobSQLSelectedPA stores whether the PA
		/// box was enabled. For a non-PA job, Position is written, PA is untouched and SelectedPA
		/// becomes false.
		/// </summary>
		private bool SetOptions(out string aErrMsg)
		{
			TLogMessage.SendLog(LogCategory.Press, "Scanner - Scanned SQL Report Options : Set options.");
			try
			{
				TParaScan parameterScan = TParaScan.Instance;
				parameterScan.ReportJobSQLClassifi.Value = this.chkSQLClassifi.Checked;
				parameterScan.ReportJobSQLConversion.Value = this.chkSQLConversion.Checked;
				parameterScan.ReportJobSQLExecutionPlan.Value = this.chkSQLExecutionPlan.Checked;
				if (this.chkSQLPosition.Enabled)
				{
					parameterScan.ReportJobSQLPosition.Value = this.chkSQLPosition.Checked;
				}
				if (this.chkSQLPA.Enabled)
				{
					parameterScan.ReportJobSQLPARepository.Value = this.chkSQLPA.Checked;
				}
				parameterScan.ReportJobSQLText.Value = this.chkSQLText.Checked;
				parameterScan.ReportJobSQLSelectedPA.Value = this.chkSQLPA.Enabled;
				parameterScan.ReportJobChartSQLClassification.Value = this.chkChartSQLClassification.Checked;
				parameterScan.ReportJobSQLImageModeSelectedValue.Value = PlanImageArrayHelper.GetImageMode(this.cmbImageMode.Text);
				aErrMsg = "";
				return true;
			}
			catch (Exception ex)
			{
				TLogMessage.SendException(LogCategory.OperationalError, ex);
				aErrMsg = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Logs the failure as a programming error and rethrows so the caller's catch sees it.
		/// </summary>
		private void SetCheckBox(CheckEdit aCheckBox, TParaBase.ChkProp aProperty)
		{
			try
			{
				aCheckBox.Checked = aProperty.Value;
			}
			catch (Exception e)
			{
				TLogMessage.SendException(LogCategory.ProgrammingError, e);
				throw;
			}
		}

		/// <summary>
		/// Checks only the direct children of the collection. A checked box counts only if it is
		/// enabled, and an empty collection gives false.
		/// </summary>
		private bool IsAtLeastOneSelected(Control.ControlCollection alstControl)
		{
			foreach (Control control in alstControl)
			{
				if (control is CheckEdit && control.Enabled && ((CheckEdit)control).Checked)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The designer sets DialogResult.OK on this button, so the form closes after this.
		/// Settings are written and saved only when a box is selected.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			string aErrMsg = "";
			if (IsAtLeastOneSelected(baseTableLayoutPanel2.Controls))
			{
				SetOptions(out aErrMsg);
				TParaScan.Instance.SaveJobReportOptions();
			}
		}

		/// <summary>
		/// Each handler captures the whole collection and recomputes OK from every box, not just
		/// the one that changed.
		/// </summary>
		private void AddEventForCheckEdit(Control.ControlCollection alstControl)
		{
			foreach (Control control in alstControl)
			{
				if (control is CheckEdit && control.Enabled)
				{
					CheckEdit checkEdit = (CheckEdit)control;
					checkEdit.CheckedChanged += delegate
					{
						btnOk.Enabled = IsAtLeastOneSelected(alstControl);
					};
				}
			}
		}

		/// <summary>
		/// The help file and topic are assigned once the form is shown.
		/// </summary>
		private void frmScannedSQLReportOptions_Shown(object sender, EventArgs e)
		{
			hpConnection.HelpNamespace = TOracleCommon.GetOracleHelpFile();
			THelpFile.AssignHelpTopicCascade(hpConnection, this, HelpTopics.DialogScannedSqlReportOptions);
		}

		/// <summary>
		/// Disposes the designer container, which holds the components created with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//This method is required by the Windows Form Designer.
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScannedSQLReportOptions));
			this.grpSQLDetails = new DevExpressGroupControl();
			this.baseTableLayoutPanel2 = new BaseTableLayoutPanel();
			this.chkSQLPA = new CheckEdit();
			this.chkSQLPosition = new CheckEdit();
			this.chkChartSQLClassification = new CheckEdit();
			this.chkSQLExecutionPlan = new CheckEdit();
			this.chkSQLClassifi = new CheckEdit();
			this.chkSQLText = new CheckEdit();
			this.chkSQLConversion = new CheckEdit();
			this.btnCancel = new DevExpressSimpleButton();
			this.btnOk = new DevExpressSimpleButton();
			this.cmbImageMode = new DevExpressComboBoxEdit();
			this.lblPlanDisplayMode = new System.Windows.Forms.Label();
			this.baseTableLayoutPanel1 = new BaseTableLayoutPanel();
			this.vsFlowLayoutPanel2 = new VSFlowLayoutPanel(this.components);
			this.vsFlowLayoutPanel1 = new VSFlowLayoutPanel(this.components);
			this.hpConnection = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.grpSQLDetails)).BeginInit();
			this.grpSQLDetails.SuspendLayout();
			this.baseTableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkSQLPA.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSQLPosition.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkChartSQLClassification.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSQLExecutionPlan.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSQLClassifi.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSQLText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSQLConversion.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbImageMode.Properties)).BeginInit();
			this.baseTableLayoutPanel1.SuspendLayout();
			this.vsFlowLayoutPanel2.SuspendLayout();
			this.vsFlowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpSQLDetails
			// 
			this.grpSQLDetails.Appearance.Options.UseTextOptions = true;
			this.grpSQLDetails.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			resources.ApplyResources(this.grpSQLDetails, "grpSQLDetails");
			this.grpSQLDetails.Controls.Add(this.baseTableLayoutPanel2);
			this.grpSQLDetails.Name = "grpSQLDetails";
			// 
			// baseTableLayoutPanel2
			// 
			resources.ApplyResources(this.baseTableLayoutPanel2, "baseTableLayoutPanel2");
			this.baseTableLayoutPanel2.Controls.Add(this.chkSQLPA, 0, 3);
			this.baseTableLayoutPanel2.Controls.Add(this.chkSQLPosition, 1, 2);
			this.baseTableLayoutPanel2.Controls.Add(this.chkChartSQLClassification, 0, 0);
			this.baseTableLayoutPanel2.Controls.Add(this.chkSQLExecutionPlan, 1, 1);
			this.baseTableLayoutPanel2.Controls.Add(this.chkSQLClassifi, 0, 2);
			this.baseTableLayoutPanel2.Controls.Add(this.chkSQLText, 1, 0);
			this.baseTableLayoutPanel2.Controls.Add(this.chkSQLConversion, 0, 1);
			this.baseTableLayoutPanel2.Name = "baseTableLayoutPanel2";
			// 
			// chkSQLPA
			// 
			resources.ApplyResources(this.chkSQLPA, "chkSQLPA");
			this.chkSQLPA.Name = "chkSQLPA";
			this.chkSQLPA.Properties.Appearance.Options.UseTextOptions = true;
			this.chkSQLPA.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.chkSQLPA.Properties.AutoWidth = true;
			this.chkSQLPA.Properties.Caption = resources.GetString("chkSQLPA.Properties.Caption");
			// 
			// chkSQLPosition
			// 
			resources.ApplyResources(this.chkSQLPosition, "chkSQLPosition");
			this.chkSQLPosition.Name = "chkSQLPosition";
			this.chkSQLPosition.Properties.Appearance.Options.UseTextOptions = true;
			this.chkSQLPosition.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.chkSQLPosition.Properties.AutoWidth = true;
			this.chkSQLPosition.Properties.Caption = resources.GetString("chkSQLPosition.Properties.Caption");
			// 
			// chkChartSQLClassification
			// 
			resources.ApplyResources(this.chkChartSQLClassification, "chkChartSQLClassification");
			this.chkChartSQLClassification.Name = "chkChartSQLClassification";
			this.chkChartSQLClassification.Properties.Appearance.Options.UseTextOptions = true;
			this.chkChartSQLClassification.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.chkChartSQLClassification.Properties.AutoWidth = true;
			this.chkChartSQLClassification.Properties.Caption = resources.GetString("chkChartSQLClassification.Properties.Caption");
			// 
			// chkSQLExecutionPlan
			// 
			resources.ApplyResources(this.chkSQLExecutionPlan, "chkSQLExecutionPlan");
			this.chkSQLExecutionPlan.Name = "chkSQLExecutionPlan";
			this.chkSQLExecutionPlan.Properties.Appearance.Options.UseTextOptions = true;
			this.chkSQLExecutionPlan.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.chkSQLExecutionPlan.Properties.AutoWidth = true;
			this.chkSQLExecutionPlan.Properties.Caption = resources.GetString("chkSQLExecutionPlan.Properties.Caption");
			// 
			// chkSQLClassifi
			// 
			resources.ApplyResources(this.chkSQLClassifi, "chkSQLClassifi");
			this.chkSQLClassifi.Name = "chkSQLClassifi";
			this.chkSQLClassifi.Properties.Appearance.Options.UseTextOptions = true;
			this.chkSQLClassifi.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.chkSQLClassifi.Properties.AutoWidth = true;
			this.chkSQLClassifi.Properties.Caption = resources.GetString("chkSQLClassifi.Properties.Caption");
			// 
			// chkSQLText
			// 
			resources.ApplyResources(this.chkSQLText, "chkSQLText");
			this.chkSQLText.Name = "chkSQLText";
			this.chkSQLText.Properties.Appearance.Options.UseTextOptions = true;
			this.chkSQLText.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.chkSQLText.Properties.AutoWidth = true;
			this.chkSQLText.Properties.Caption = resources.GetString("chkSQLText.Properties.Caption");
			// 
			// chkSQLConversion
			// 
			resources.ApplyResources(this.chkSQLConversion, "chkSQLConversion");
			this.chkSQLConversion.Name = "chkSQLConversion";
			this.chkSQLConversion.Properties.Appearance.Options.UseTextOptions = true;
			this.chkSQLConversion.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.chkSQLConversion.Properties.AutoWidth = true;
			this.chkSQLConversion.Properties.Caption = resources.GetString("chkSQLConversion.Properties.Caption");
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.AutosizeGroupID = "frmScannedSQLReportOptions";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.AutosizeGroupID = "frmScannedSQLReportOptions";
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Name = "btnOk";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// cmbImageMode
			// 
			resources.ApplyResources(this.cmbImageMode, "cmbImageMode");
			this.cmbImageMode.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmbImageMode.Name = "cmbImageMode";
			this.cmbImageMode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("cmbImageMode.Properties.Appearance.BackColor")));
			this.cmbImageMode.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cmbImageMode.Properties.Appearance.Font")));
			this.cmbImageMode.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cmbImageMode.Properties.Appearance.ForeColor")));
			this.cmbImageMode.Properties.Appearance.Options.UseBackColor = true;
			this.cmbImageMode.Properties.Appearance.Options.UseFont = true;
			this.cmbImageMode.Properties.Appearance.Options.UseForeColor = true;
			this.cmbImageMode.Properties.Appearance.Options.UseTextOptions = true;
			this.cmbImageMode.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.cmbImageMode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.cmbImageMode.Properties.CloseUpKey = new KeyShortcut(System.Windows.Forms.Keys.Space);
			this.cmbImageMode.Properties.Items.AddRange(new object[] {
			resources.GetString("cmbImageMode.Properties.Items"),
			resources.GetString("cmbImageMode.Properties.Items1"),
			resources.GetString("cmbImageMode.Properties.Items2")});
			this.cmbImageMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// lblPlanDisplayMode
			// 
			resources.ApplyResources(this.lblPlanDisplayMode, "lblPlanDisplayMode");
			this.lblPlanDisplayMode.BackColor = System.Drawing.Color.Transparent;
			this.lblPlanDisplayMode.Name = "lblPlanDisplayMode";
			// 
			// baseTableLayoutPanel1
			// 
			resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
			this.baseTableLayoutPanel1.Controls.Add(this.grpSQLDetails, 0, 0);
			this.baseTableLayoutPanel1.Controls.Add(this.vsFlowLayoutPanel2, 0, 1);
			this.baseTableLayoutPanel1.Controls.Add(this.vsFlowLayoutPanel1, 0, 2);
			this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
			// 
			// vsFlowLayoutPanel2
			// 
			resources.ApplyResources(this.vsFlowLayoutPanel2, "vsFlowLayoutPanel2");
			this.vsFlowLayoutPanel2.Controls.Add(this.lblPlanDisplayMode);
			this.vsFlowLayoutPanel2.Controls.Add(this.cmbImageMode);
			this.vsFlowLayoutPanel2.Name = "vsFlowLayoutPanel2";
			// 
			// vsFlowLayoutPanel1
			// 
			resources.ApplyResources(this.vsFlowLayoutPanel1, "vsFlowLayoutPanel1");
			this.vsFlowLayoutPanel1.Controls.Add(this.btnCancel);
			this.vsFlowLayoutPanel1.Controls.Add(this.btnOk);
			this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
			// 
			// frmScannedSQLReportOptions
			// 
			this.AcceptButton = this.btnOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.baseTableLayoutPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmScannedSQLReportOptions";
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.frmScannedSQLReportOptions_Shown);
			((System.ComponentModel.ISupportInitialize)(this.grpSQLDetails)).EndInit();
			this.grpSQLDetails.ResumeLayout(false);
			this.grpSQLDetails.PerformLayout();
			this.baseTableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkSQLPA.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSQLPosition.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkChartSQLClassification.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSQLExecutionPlan.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSQLClassifi.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSQLText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSQLConversion.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbImageMode.Properties)).EndInit();
			this.baseTableLayoutPanel1.ResumeLayout(false);
			this.baseTableLayoutPanel1.PerformLayout();
			this.vsFlowLayoutPanel2.ResumeLayout(false);
			this.vsFlowLayoutPanel2.PerformLayout();
			this.vsFlowLayoutPanel1.ResumeLayout(false);
			this.vsFlowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
