using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>Help file and default layouts of the Oracle modules.</summary>
    public static class TOracleCommon
    {
        public const string HelpFileName = "OracleHelp.chm";

        public enum Layouts
        {
            Scanner,
            SingleTuning
        }

        /// <summary>The default layouts; none ship, so null (the screens keep the layout they are built with).</summary>
        public static ResourceManager rsLayoutsRM
        {
            get { return null; }
        }

        /// <summary>The help file beside the program, or null when there is none.</summary>
        public static string GetOracleHelpFile()
        {
            string vFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HelpFileName);
            return File.Exists(vFile) ? vFile : null;
        }

        public static void ShowOracleHelpTopic(Control aOwner, int aTopicId)
        {
            string vFile = GetOracleHelpFile();
            if (vFile == null)
                Quest.Tuning.MessageBox.ShowMessage.Warning("No help file is installed.", MessageBoxButtons.OK);
            else
                Help.ShowHelp(aOwner, vFile, HelpNavigator.TopicId, aTopicId.ToString());
        }
    }
}
