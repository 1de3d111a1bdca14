using System.ComponentModel;
using System.Windows.Forms;

namespace Quest.Tuning.Oracle.Scanner
{
    partial class frmAddJobWizard
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Created in InitializeComponent; initHelp logs an error and assigns no help topics while
        /// this is still null.
        /// </summary>
        private HelpProvider hpScanner;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from the finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Runs on both paths so the base wizard form frees its own resources.
            base.Dispose(disposing);
        }

#region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddJobWizard));
            this.hpScanner = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
            // hpScanner
            // 
            resources.ApplyResources(this.hpScanner, "hpScanner");
            // 
            // frmAddJobWizard
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("frmAddJobWizard.Appearance.BackColor")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("frmAddJobWizard.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("frmAddJobWizard.Appearance.Image")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.hpScanner.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.hpScanner.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.hpScanner.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "frmAddJobWizard";
            this.ShowIcon = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAddJobWizard_FormClosing);
            this.Load += new System.EventHandler(this.frmAddJobWizard_Load);
            this.Shown += new System.EventHandler(this.frmAddJobWizard_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

#endregion
    }
}
