using System;
using System.Windows.Forms;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;

namespace Quest.Tuning.MessageBox
{
    /// <summary>
    /// Message boxes. Each message is logged. With no user to answer (env var SCANNER_NO_DIALOGS=1,
    /// no X display on Unix, or a non-interactive session on Windows) nothing is shown and the
    /// default answer (Yes for Yes/No questions, else OK) is returned.
    /// </summary>
    public static class ShowMessage
    {
        public static DialogResult Error(string aText)
        {
            return Show(aText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult Error(string aText, MessageBoxButtons aButtons)
        {
            return Show(aText, "Error", aButtons, MessageBoxIcon.Error);
        }

        public static DialogResult Error(string aText, string aCaption)
        {
            return Show(aText, aCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult Error(string aText, string aCaption, MessageBoxButtons aButtons)
        {
            return Show(aText, aCaption, aButtons, MessageBoxIcon.Error);
        }

        public static DialogResult Warning(string aText, MessageBoxButtons aButtons)
        {
            return Show(aText, "Warning", aButtons, MessageBoxIcon.Warning);
        }

        /// <summary>Shows aContent followed by aQuestion, titled aTitle.</summary>
        public static DialogResult Warning(string aQuestion, string aContent, string aTitle, MessageBoxButtons aButtons)
        {
            return Show(aContent + Environment.NewLine + Environment.NewLine + aQuestion, aTitle, aButtons, MessageBoxIcon.Warning);
        }

        private static bool NoUser()
        {
            if (Environment.GetEnvironmentVariable("SCANNER_NO_DIALOGS") == "1")
                return true;
            // Mono reports UserInteractive false for every process, so on Unix an X display decides.
            if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX)
                return string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY"));
            return !Environment.UserInteractive;
        }

        private static DialogResult Show(string aText, string aCaption, MessageBoxButtons aButtons, MessageBoxIcon aIcon)
        {
            string vLog = "Message box '" + aCaption + "': " + aText;
            if (aIcon == MessageBoxIcon.Error)
                TLogMessage.SendError(LogCategory.UIEvent, vLog);
            else
                TLogMessage.SendWarning(LogCategory.UIEvent, vLog);

            if (NoUser())
            {
                DialogResult vDefault = (aButtons == MessageBoxButtons.YesNo || aButtons == MessageBoxButtons.YesNoCancel) ? DialogResult.Yes : DialogResult.OK;
                TLogMessage.SendLog(LogCategory.UIEvent, "No user to answer; default answer " + vDefault);
                return vDefault;
            }
            return System.Windows.Forms.MessageBox.Show(aText, aCaption, aButtons, aIcon);
        }
    }
}
