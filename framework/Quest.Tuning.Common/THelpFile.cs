/*
 * Ties controls to help topic ids so that F1 on a control opens its topic; the cascade form gives
 * a whole control tree one topic.
 */
using System.Windows.Forms;

namespace Quest.Tuning.Common
{
    /// <summary>Help topic ids of the help file.</summary>
    public enum HelpTopics
    {
        /// <summary>
        /// Each value is written as the control's help keyword, so changing a number points
        /// controls at another topic.
        /// </summary>
        PrimaryGrid = 1000,
        SecondGridScanner = 1001,
        SQLList = 1002,
        SQLTextEditor = 1003,
        SqlPlan = 1004,
        SQLInformation = 1005,
        Scanner_Jobs_AddJobs = 1006,
        DialogScannedSqlReportOptions = 1007,
        f_ScanSettings_GroupReport = 1008,
        frmSQLReportOption = 1009
    }

    /// <summary>Ties controls to help topics through a HelpProvider (F1 opens the topic when a help file is set).</summary>
    public static class THelpFile
    {
        public static void AssignHelpTopic(HelpProvider aHelpProvider, Control aControl, HelpTopics aTopic)
        {
            if (aHelpProvider == null || aControl == null)
                return;
            aHelpProvider.SetHelpNavigator(aControl, HelpNavigator.TopicId);
            aHelpProvider.SetHelpKeyword(aControl, ((int)aTopic).ToString());
            // HelpNamespace is read now, so set the help file on the provider first or help stays
            // off.
            aHelpProvider.SetShowHelp(aControl, !string.IsNullOrEmpty(aHelpProvider.HelpNamespace));
        }

        public static void AssignHelpTopicCascade(HelpProvider aHelpProvider, Control aControl, HelpTopics aTopic)
        {
            if (aControl == null)
                return;
            AssignHelpTopic(aHelpProvider, aControl, aTopic);
            // Child controls get the parent's topic, overwriting any topic assigned to them
            // earlier.
            foreach (Control vChild in aControl.Controls)
                AssignHelpTopicCascade(aHelpProvider, vChild, aTopic);
        }
    }
}
