using Quest.Tuning.Common;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>
    /// The add-scan-jobs wizard. Its pages (ucAddJobWizard*Ctrl) find this form and ask it for the
    /// group's connection profile and for the Inspector groups and jobs.
    /// </summary>
    public class frmAddCommonScanJobWizard : frmWizardUI
    {
        public virtual Jobs GetInspJobs(JobGroup aSelectedInspectorGroup)
        {
            return new Jobs();
        }

        public virtual JobGroups GetInspGroups()
        {
            return new JobGroups();
        }

        public virtual string GetAddJobConnectionProfile()
        {
            return null;
        }
    }
}
