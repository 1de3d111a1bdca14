namespace Quest.Tuning.Oracle.Scanner
{
    using Quest.Tuning.Common;
    using Quest.Tuning.Common.DevExpressCtrls;
    
    
    public partial class frmSQLReportOption
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSQLReportOption));
            this.grpSQLDetails = new DevExpressGroupControl();
            this.baseTableLayoutPanel2 = new BaseTableLayoutPanel();
            this.chkSQLPA = new DevExpress.XtraEditors.CheckEdit();
            this.chkSQLPosition = new DevExpress.XtraEditors.CheckEdit();
            this.chkSQLText = new DevExpress.XtraEditors.CheckEdit();
            this.chkSQLExecutionPlan = new DevExpress.XtraEditors.CheckEdit();
            this.chkSQLClassifi = new DevExpress.XtraEditors.CheckEdit();
            this.chkSQLConversion = new DevExpress.XtraEditors.CheckEdit();
            this.btnCancel = new DevExpressSimpleButton();
            this.btnOk = new DevExpressSimpleButton();
            this.lblPlanDisplayMode = new System.Windows.Forms.Label();
            this.cmbImageMode = new DevExpressComboBoxEdit();
            this.baseTableLayoutPanel1 = new BaseTableLayoutPanel();
            this.vsFlowLayoutPanel1 = new VSFlowLayoutPanel(this.components);
            this.vsFlowLayoutPanel2 = new VSFlowLayoutPanel(this.components);
            this.hpConnection = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.grpSQLDetails)).BeginInit();
            this.grpSQLDetails.SuspendLayout();
            this.baseTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSQLPA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSQLPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSQLText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSQLExecutionPlan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSQLClassifi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSQLConversion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbImageMode.Properties)).BeginInit();
            this.baseTableLayoutPanel1.SuspendLayout();
            this.vsFlowLayoutPanel1.SuspendLayout();
            this.vsFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSQLDetails
            // 
            this.grpSQLDetails.Appearance.Options.UseTextOptions = true;
            this.grpSQLDetails.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.grpSQLDetails, "grpSQLDetails");
            this.grpSQLDetails.Controls.Add(this.baseTableLayoutPanel2);
            this.grpSQLDetails.Name = "grpSQLDetails";
            // 
            // baseTableLayoutPanel2
            // 
            resources.ApplyResources(this.baseTableLayoutPanel2, "baseTableLayoutPanel2");
            this.baseTableLayoutPanel2.Controls.Add(this.chkSQLPA, 1, 2);
            this.baseTableLayoutPanel2.Controls.Add(this.chkSQLPosition, 0, 2);
            this.baseTableLayoutPanel2.Controls.Add(this.chkSQLText, 0, 0);
            this.baseTableLayoutPanel2.Controls.Add(this.chkSQLExecutionPlan, 0, 1);
            this.baseTableLayoutPanel2.Controls.Add(this.chkSQLClassifi, 1, 1);
            this.baseTableLayoutPanel2.Controls.Add(this.chkSQLConversion, 1, 0);
            this.baseTableLayoutPanel2.Name = "baseTableLayoutPanel2";
            // 
            // chkSQLPA
            // 
            resources.ApplyResources(this.chkSQLPA, "chkSQLPA");
            this.chkSQLPA.Name = "chkSQLPA";
            this.chkSQLPA.Properties.Appearance.Options.UseTextOptions = true;
            this.chkSQLPA.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chkSQLPA.Properties.AutoWidth = true;
            this.chkSQLPA.Properties.Caption = ((string)(resources.GetObject("chkSQLPA.Properties.Caption")));
            // 
            // chkSQLPosition
            // 
            resources.ApplyResources(this.chkSQLPosition, "chkSQLPosition");
            this.chkSQLPosition.Name = "chkSQLPosition";
            this.chkSQLPosition.Properties.Appearance.Options.UseTextOptions = true;
            this.chkSQLPosition.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chkSQLPosition.Properties.AutoWidth = true;
            this.chkSQLPosition.Properties.Caption = ((string)(resources.GetObject("chkSQLPosition.Properties.Caption")));
            // 
            // chkSQLText
            // 
            resources.ApplyResources(this.chkSQLText, "chkSQLText");
            this.chkSQLText.Name = "chkSQLText";
            this.chkSQLText.Properties.Appearance.Options.UseTextOptions = true;
            this.chkSQLText.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chkSQLText.Properties.AutoWidth = true;
            this.chkSQLText.Properties.Caption = ((string)(resources.GetObject("chkSQLText.Properties.Caption")));
            // 
            // chkSQLExecutionPlan
            // 
            resources.ApplyResources(this.chkSQLExecutionPlan, "chkSQLExecutionPlan");
            this.chkSQLExecutionPlan.Name = "chkSQLExecutionPlan";
            this.chkSQLExecutionPlan.Properties.Appearance.Options.UseTextOptions = true;
            this.chkSQLExecutionPlan.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chkSQLExecutionPlan.Properties.AutoWidth = true;
            this.chkSQLExecutionPlan.Properties.Caption = ((string)(resources.GetObject("chkSQLExecutionPlan.Properties.Caption")));
            // 
            // chkSQLClassifi
            // 
            resources.ApplyResources(this.chkSQLClassifi, "chkSQLClassifi");
            this.chkSQLClassifi.Name = "chkSQLClassifi";
            this.chkSQLClassifi.Properties.Appearance.Options.UseTextOptions = true;
            this.chkSQLClassifi.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chkSQLClassifi.Properties.AutoWidth = true;
            this.chkSQLClassifi.Properties.Caption = ((string)(resources.GetObject("chkSQLClassifi.Properties.Caption")));
            // 
            // chkSQLConversion
            // 
            resources.ApplyResources(this.chkSQLConversion, "chkSQLConversion");
            this.chkSQLConversion.Name = "chkSQLConversion";
            this.chkSQLConversion.Properties.Appearance.Options.UseTextOptions = true;
            this.chkSQLConversion.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chkSQLConversion.Properties.AutoWidth = true;
            this.chkSQLConversion.Properties.Caption = ((string)(resources.GetObject("chkSQLConversion.Properties.Caption")));
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutosizeGroupID = "frmSQLReportOption";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.AutosizeGroupID = "frmSQLReportOption";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblPlanDisplayMode
            // 
            resources.ApplyResources(this.lblPlanDisplayMode, "lblPlanDisplayMode");
            this.lblPlanDisplayMode.BackColor = System.Drawing.Color.Transparent;
            this.lblPlanDisplayMode.Name = "lblPlanDisplayMode";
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
            this.cmbImageMode.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("cmbImageMode.Properties.AppearanceDisabled.ForeColor")));
            this.cmbImageMode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cmbImageMode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cmbImageMode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmbImageMode.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.cmbImageMode.Properties.Items.AddRange(new object[] {
            resources.GetString("cmbImageMode.Properties.Items"),
            resources.GetString("cmbImageMode.Properties.Items1"),
            resources.GetString("cmbImageMode.Properties.Items2")});
            this.cmbImageMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.vsFlowLayoutPanel1, 0, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.grpSQLDetails, 0, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.vsFlowLayoutPanel2, 0, 1);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            // 
            // vsFlowLayoutPanel1
            // 
            resources.ApplyResources(this.vsFlowLayoutPanel1, "vsFlowLayoutPanel1");
            this.vsFlowLayoutPanel1.Controls.Add(this.btnCancel);
            this.vsFlowLayoutPanel1.Controls.Add(this.btnOk);
            this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
            // 
            // vsFlowLayoutPanel2
            // 
            resources.ApplyResources(this.vsFlowLayoutPanel2, "vsFlowLayoutPanel2");
            this.vsFlowLayoutPanel2.Controls.Add(this.lblPlanDisplayMode);
            this.vsFlowLayoutPanel2.Controls.Add(this.cmbImageMode);
            this.vsFlowLayoutPanel2.Name = "vsFlowLayoutPanel2";
            // 
            // frmSQLReportOption
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.baseTableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSQLReportOption";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.frmSQLReportOption_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.grpSQLDetails)).EndInit();
            this.grpSQLDetails.ResumeLayout(false);
            this.grpSQLDetails.PerformLayout();
            this.baseTableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkSQLPA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSQLPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSQLText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSQLExecutionPlan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSQLClassifi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSQLConversion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbImageMode.Properties)).EndInit();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            this.vsFlowLayoutPanel1.ResumeLayout(false);
            this.vsFlowLayoutPanel1.PerformLayout();
            this.vsFlowLayoutPanel2.ResumeLayout(false);
            this.vsFlowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpressGroupControl grpSQLDetails;
        private DevExpress.XtraEditors.CheckEdit chkSQLClassifi;
        private DevExpress.XtraEditors.CheckEdit chkSQLConversion;
        private DevExpress.XtraEditors.CheckEdit chkSQLText;
        private DevExpressSimpleButton btnCancel;
        private DevExpressSimpleButton btnOk;
        private DevExpress.XtraEditors.CheckEdit chkSQLPA;
        private DevExpress.XtraEditors.CheckEdit chkSQLExecutionPlan;
        private DevExpress.XtraEditors.CheckEdit chkSQLPosition;
        private System.Windows.Forms.Label lblPlanDisplayMode;
        private DevExpressComboBoxEdit cmbImageMode;
        private BaseTableLayoutPanel baseTableLayoutPanel1;
        private VSFlowLayoutPanel vsFlowLayoutPanel1;
        private VSFlowLayoutPanel vsFlowLayoutPanel2;
        private BaseTableLayoutPanel baseTableLayoutPanel2;
        private System.Windows.Forms.HelpProvider hpConnection;
    }
}
