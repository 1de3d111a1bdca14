using System.Globalization;

namespace Quest.Tuning.Oracle.Scanner {
    /// <summary>
    /// The strings of rcScannerUI that the reports print, looked up in the culture the report is
    /// printed in (Culture), which the reports set and reset around their printing.
    /// </summary>
    internal static class rcScannerUI_TempForReport {
        public static CultureInfo Culture { get; set; }

        private static string Text(string aName) {
            return rcScannerUI.ResourceManager.GetString(aName, Culture);
        }

        public static string TElimatedDuplicate_True { get { return Text("TElimatedDuplicate_True"); } }
        public static string TElimatedDuplicate_False { get { return Text("TElimatedDuplicate_False"); } }
        public static string SqlName { get { return Text("SqlName"); } }
        public static string SQLIsLocatedAtLine0Column1 { get { return Text("SQLIsLocatedAtLine0Column1"); } }
    }
}
