/*
 * Holds only string constants: column and table names, log and error message texts, a format
 * template, XML file names and a few fixed cell values. Being const, each value is copied at
 * compile time into any code that uses it. Changing one here therefore means rebuilding the
 * assemblies that reference it before they see the new text.
 */
namespace Quest.Tuning.Oracle.Scanner
{
    public static class ScannerUIConst
    {
        public const string TlwConversion = "tlwConversion";
        public const string ExecuteInUI = "ExecuteInUI";
        public const string SchemaName_Value = "SchemaName_Value";
        public const string SchemaName_Display = "SchemaName_Display";
        public const string TblParsingSchema = "tblParsingSchema";
        /// <summary>
        /// Ends with a newline while its companion FailedToSetXMLInQExplain does not, so text
        /// appended after this one starts on a new line.
        /// </summary>
        public const string FailedToClearXMLInQExplain = "Failed to clear XML in QExplain!\n";
        public const string ID = "ID";
        public const string SQL = "SQL";
        public const string DoReturn_ScanJobsDeleteAll = "Do Return_ScanJobsDeleteAll";
        public const string DoReturn_ScanJobsWaitToDeleteAll = "Do Return_ScanJobsWaitToDeleteAll";
        public const string FailedToSetXMLInQExplain = "Failed to set XML in QExplain!";
        public const string DoReturn_SQLUpdated = "Do Return_SQLUpdated";
        /// <summary>
        /// This and SetTimestamp end with a colon and a space, ready for a value appended after
        /// them to form one line of log text.
        /// </summary>
        public const string GroupTimeStamp = "Group time stamp : ";
        public const string DoReturn_SQLsUpdate = "Do Return_SQLsUpdate";
        public const string DoReturn_SQLsUpdateComplete = "Do Return_SQLsUpdate Complete";
        public const string DoReturn_SQLsUpdateWait = "Do Return_SQLsUpdate Wait";
        public const string DoReturn_ScanJobCompleteAdd = "Do Return_ScanJobCompleteAdd";
        public const string DoReturn_ScanJobAdd = "Do Return_ScanJobAdd";
        public const string DoReturn_ScanJobWaitToAdd = "Do Return_ScanJobWaitToAdd";
        public const string DoReturn_ScanJobsDelete = "Do Return_ScanJobsDelete";
        public const string DoReturn_ScanJobsWaitToDelete = "Do Return_ScanJobsWaitToDelete";
        public const string DoReturn_ScanJobWorkflowProgressUpdate = "Do Return_ScanJobWorkflowProgressUpdate";
        public const string DoReturn_ScanJobScanningProgressUpdate = "Do Return_ScanJobScanningProgressUpdate";
        public const string DoReturn_ScanJobCannotbeScannedUpdate = "Do Return_ScanJobCannotbeScannedUpdate";
        public const string DoReturn_GroupsCannotbeRetrievedUpdate = "Do Return_GroupsCannotbeRetrievedUpdate";
        public const string DoReturn_ScanJobsCompleteDeleteAll = "Do Return_ScanJobsCompleteDeleteAll";
        public const string DoReturn_ScanJobsCompleteUpdate = "Do Return_ScanJobsCompleteUpdate";
        public const string DoReturn_ScanJobsUpdate = "Do Return_ScanJobsUpdate";
        public const string DoReturn_ScanJobsWaitToUpdate = "Do Return_ScanJobsWaitToUpdate";
        public const string DoReturn_GroupsCompleteUpdate = "Do Return_GroupsCompleteUpdate";
        public const string DoReturn_GroupsUpdate = "Do Return_GroupsUpdate";
        public const string DoReturn_GroupsWaitingUpdate = "Do Return_GroupsWaitingUpdate";
        public const string SetTimestamp = "Set timestamp : ";
        public const string ColSQLName = "colSQLName";
        /// <summary>
        /// Composite format template with two placeholders, {0} inside GridAction(...) and {1}
        /// inside Scope(...). For example, string.Format with 3 and "All" yields Action_OnGrid:
        /// GridAction(3), Scope(All).
        /// </summary>
        public const string Action_OnGridLog = "Action_OnGrid: GridAction({0}), Scope({1})";
        public const string ParsingUser = "ParsingUser";
        public const string TAction = "TAction:";
        /// <summary>
        /// These are bare file names with no folder part, so any directory has to be joined on
        /// separately.
        /// </summary>
        public const string ScannerJobXml = "ScannerJob.xml";
        public const string ScannerJobGridXml = "ScannerJobGrid.xml";
        public const string ScannerSQLGridXml = "ScannerSQLGrid.xml";
        public const string ScannerSQLBarXml = "ScannerSQLBar.xml";
        public const string ScannerJobBarXml = "ScannerJobBar.xml";
        public const string ScannerLayoutXml = "ScannerLayout.xml";
        public const string ScanJob = "ScanJob";
        /// <summary>
        /// Held as the string "-1", not an int, so in a string comparison it matches only text that
        /// is exactly "-1"; " -1" or "-1.0" would not match.
        /// </summary>
        public const string DefaultCellValue = "-1";
        public const string ConvertYes = "Yes";
    }
}
