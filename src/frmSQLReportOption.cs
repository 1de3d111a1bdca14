/*
 * A dialog for choosing which sections a scanned SQL report includes. The constructor copies the
 * saved choices from TParaScan.Instance into the check boxes, then enables exactly one of the
 * position and PA boxes depending on the job type. It attaches handlers so the OK button is
 * enabled only while some enabled box is checked. Clicking OK writes the boxes and the image-mode
 * choice back to TParaScan.Instance and saves them.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DevExpressCtrls;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Preferences;

namespace Quest.Tuning.Oracle.Scanner
{
    public partial class frmSQLReportOption : XtraForm
    {
        /// <summary>
        /// True only for Security_Scan jobs; decides which of chkSQLPosition and chkSQLPA is
        /// usable.
        /// </summary>
        private bool blnIsPAJob;

        public frmSQLReportOption(TCommonScanJobType aJobType)
        {
            InitializeComponent();

            blnIsPAJob = aJobType == TCommonScanJobType.Security_Scan;
            
            string errMsg;
            LoadOptions(out errMsg);

            chkSQLPosition.Enabled = !blnIsPAJob;
            chkSQLPA.Enabled = blnIsPAJob;

            // The disabled box is shown unchecked, but SetOptions skips disabled boxes, so its
            // stored value is left as it was.
            if (blnIsPAJob)
                chkSQLPosition.Checked = false;
            else
                chkSQLPA.Checked = false;

            // Must run after the Enabled flags are set, because handlers are attached only to
            // boxes enabled at this moment.
            AddEventForCheckEdit(baseTableLayoutPanel2.Controls);
            btnOk.Enabled = IsAtLeastOneSelected(baseTableLayoutPanel2.Controls);
        }

        #region "Imp Funcitons"
        /// <summary>
        /// SetCheckBox logs and rethrows any failure, so one bad property stops the loading here
        /// and the exception text comes back through aErrMsg with a false result.
        /// </summary>
        private bool LoadOptions(out string aErrMsg)
        {
            aErrMsg = String.Empty;

            try
            {
                SetCheckBox(chkSQLClassifi, TParaScan.Instance.ReportSQLClassifi);
                SetCheckBox(chkSQLConversion, TParaScan.Instance.ReportSQLConversion);
                SetCheckBox(chkSQLExecutionPlan, TParaScan.Instance.ReportSQLExecutionPlan);
                SetCheckBox(chkSQLPosition, TParaScan.Instance.ReportSQLPosition);
                SetCheckBox(chkSQLPA, TParaScan.Instance.ReportSQLPARepository);
                SetCheckBox(chkSQLText, TParaScan.Instance.ReportSQLText);
                
                PlanImageArrayHelper.FillImageModes(cmbImageMode);
                // The combo box must be filled first so the stored mode has a matching display
                // text to select.
                cmbImageMode.Text = PlanImageArrayHelper.SetImageModeDisplayText(TParaScan.Instance.ReportSQLImageModeSelectedValue.Value);
            }
            catch (Exception exp)
            {
                aErrMsg = exp.ToString();
                return false;
            }

            return true;
        }

        private bool SetOptions(out string aErrMsg)
        {
            TLogMessage.SendLog(LogCategory.Scanner, "Scanner - Scanned SQL Report Options : Set options.");

            try
            {
                var parameters = TParaScan.Instance;

                parameters.ReportSQLClassifi.Value = chkSQLClassifi.Checked;
                parameters.ReportSQLConversion.Value = chkSQLConversion.Checked;
                parameters.ReportSQLExecutionPlan.Value = chkSQLExecutionPlan.Checked;
                // For example, in a Security_Scan job chkSQLPosition is disabled, so
                // ReportSQLPosition keeps its earlier value.
                if (chkSQLPosition.Enabled)
                    parameters.ReportSQLPosition.Value = chkSQLPosition.Checked;
                if (chkSQLPA.Enabled)
                    parameters.ReportSQLPARepository.Value = chkSQLPA.Checked;
                parameters.ReportSQLText.Value = chkSQLText.Checked;

                // Records whether the PA box was usable, which means whether the job was
                // Security_Scan, not whether the box was checked.
                parameters.ReportSQLSelectedPA.Value = chkSQLPA.Enabled;
                parameters.ReportSQLImageModeSelectedValue.Value = PlanImageArrayHelper.GetImageMode(cmbImageMode.Text);
                
                aErrMsg = String.Empty;
                return true;
            }
            catch (Exception exp)
            {
                TLogMessage.SendException(LogCategory.Exception, exp);
                aErrMsg = exp.Message;
                return false;
            }
        }

        /// <summary>
        /// Logs under the Application category and rethrows, so the caller's catch decides how the
        /// failure is reported.
        /// </summary>
        private void SetCheckBox(CheckEdit aCheckBox, TParaBase.ChkProp aProperty)
        {
            try
            {
                aCheckBox.Checked = aProperty.Value;
            }
            catch (Exception exp)
            {
                TLogMessage.SendException(LogCategory.Application, exp);
                throw;
            }
        }

        /// <summary>
        /// Check if there is at least one option enabled.
        /// </summary>
        private bool IsAtLeastOneSelected(Control.ControlCollection alstControl)
        {
            // Only enabled CheckEdit children count; if every enabled box is unchecked, the result
            // is false even if a disabled box is checked.
            foreach (Control control in alstControl)
                if (control is CheckEdit && control.Enabled && ((CheckEdit)control).Checked)
                    return true;
            return false;
        }
        #endregion

        #region "Events"
        private void btnOk_Click(object sender, EventArgs e)
        {
            string errMsg = String.Empty;
            // Checks again before saving. btnOk's DialogResult is OK, so the dialog closes whether
            // or not anything is saved.
            if (IsAtLeastOneSelected(baseTableLayoutPanel2.Controls))
            {
                SetOptions(out errMsg);
                TParaScan.Instance.SaveSQLReportOptions();
            }
        }
        #endregion

        /// <summary>
        /// Add event for the Edits. So that the Ok button is responsive
        /// </summary>
        private void AddEventForCheckEdit(Control.ControlCollection alstControl)
        {
            // The lambda captures the whole collection, so each change rescans every box to decide
            // whether OK is enabled.
            foreach (Control control in alstControl)
                if (control is CheckEdit && control.Enabled)
                    ((CheckEdit)control).CheckedChanged += (sender, e) => btnOk.Enabled = IsAtLeastOneSelected(alstControl);
        }

        private void frmSQLReportOption_Shown(object sender, EventArgs e)
        {
            // The help file and topics are assigned when the form is first shown, not in the
            // constructor.
            hpConnection.HelpNamespace = TOracleCommon.GetOracleHelpFile();
            THelpFile.AssignHelpTopicCascade(hpConnection, this, HelpTopics.frmSQLReportOption);
        }
    }
}
