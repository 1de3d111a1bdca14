/*
 * Declares shared data shapes with no logic: a struct that pairs a Group with two strings,
 * ConProfile and Schema, and two int-backed enums. Every member of both enums carries an explicit
 * number, from 0 to 55 in the first and 0 to 29 in the second. Because each value is written out,
 * a cast to or from int uses that number and not the member's position. Existing numbers therefore
 * stay fixed when members are moved or added.
 */
using Quest.Tuning.Framework;

namespace Quest.Tuning.Oracle.Scanner
{
    /// <summary>
    /// Value type with public fields: a default instance leaves ConProfile and Schema null, and
    /// assigning the struct copies all three fields.
    /// </summary>
    public struct Struct_UIAorAIM
    {
        public Group Group;
        public string ConProfile;
        public string Schema;
    }

    /// <summary>
    /// The comment lines only label groups. C# does not reject two members that share one number,
    /// so a new member needs an unused value, the next free one being 56.
    /// </summary>
    public enum TScannerControllerActions : int
    {
        //---------STScanGroups
        ScanGroups_WaitToUpdate = 0,
        ScanGroups_Update = 1,
        ScanGroups_CompleteUpdate = 2,
        ScanGroups_CannotDispatchToRetrieve = 3,
        ScanGroups_CannotbeRetrieved = 4,
        //---------STDeleteScanJobs
        ScanJobs_CannotDelete = 5,
        ScanJobs_WaittoDelete = 6,
        ScanJobs_Delete = 7,
        ScanJobs_CannotDispatchToDelete = 8,
        ScanJobs_CompleteDelete = 9,

        ScanJobs_CannotDispatchToDeleteALL = 10,
        ScanJobs_CannotDeleteALL = 11,
        ScanJobs_WaittoDeleteALL = 12,
        ScanJobs_DeleteALL = 13,
        ScanJobs_CompleteDeleteALL = 14,
        //---------STGetScanJobs
        ScanJobs_WaitToUpdate = 15,
        ScanJobs_CannotDispatchToRetreve = 16,
        ScanJobs_CannotbeRetrieved = 17,
        ScanJobs_Update = 18,
        ScanJobs_CompleteUpdate = 19,
        ScanJobs_CompleteAbort = 20,
        //---------STGetSQLs
        SQLList_WaitToUpdate = 21,
        SQLList_Update = 22,
        SQLList_CompleteUpdate = 23,
        SQLList_CannotUpdate = 24,
        SQLs_WaitToUpdate = 25,
        SQLs_Update = 26,
        SQLs_CompleteUpdate = 27,
        //---------STScanJob
        ScanJob_CannotScan = 28,
        ScanJob_CannotDispatchToScan = 29,
        ScanJob_WaitToScan = 30,
        ScanJob_Scanning = 31,
        ScanJob_CompleteScan = 32,
        //---------STAddScanJobs
        ScanJob_WaitToAdd = 33,
        ScanJob_Add = 34,
        ScanJob_CompleteAdd = 35,
        ScanJob_CannotBeAdded = 36,
        //---------STCreateBMFScript 
        CreateBMFScript_Wait = 37,
        CreateBMFScript_Error = 38,
        CreateBMFScript_Processing = 39,
        //---------STDoUIAorAIM 
        DoUIAorAIM_Wait = 40,
        DoUIAorAIM_Error = 41,
        DoUIAorAIM_Processing = 42,
        SQL_Updated = 43,
        Plan_Updated = 44,
        Alert_Updated = 45,
        CloseAll_Request = 46,
        Report_Job_WaitToGenerate = 47,
        Report_Job_Update = 48,
        Report_Job_Complete = 49,
        Report_Job_CannotGenerate = 50,
        Report_SQL_WaitToGenerate = 51,
        Report_SQL_Update = 52,
        Report_SQL_Complete = 53,
        Report_SQL_CannotGenerate = 54,
        /// <summary>
        /// Listed after the Report members rather than beside the other ScanJobs entries, and
        /// numbered 55, one past the highest value above it.
        /// </summary>
        ScanJobs_CompleteAbort_ClearAbortingJobProgress = 55
    }


    /// <summary>
    /// Numbers run from 0 to 29 without gaps in declaration order but are still explicit, so a new
    /// request takes 30 and none of these shift.
    /// </summary>
    public enum TScannerUIActions : int
    {
        ScanGroups_Request = 0,
        SQLs_Check = 1,
        ScanGroup_Add = 2,
        ScanGroup_Delete = 3,
        ScanGroup_Modify = 4,
        ScanJobs_Request = 5,
        ScanJob_Insert = 6,
        ScanJob_Update = 7,
        ScanSQL_Update = 8,
        ScanJob_Delete = 9,
        ScanJob_DeleteALL = 10,
        ScanJob_Scan = 11,
        ScanJob_AbortScanning = 12,
        ScanJob_UpdateAbortedJob = 13,
        ScanJob_DoOptimize = 14,
        ScanJob_DoUIAorAIM = 15,
        ScanJob_DoCreateBMFScript = 16,
        ScanJob_DoOpenJobInInspector = 17,
        ScanJob_DoOpenSQLInInspector = 18,
        ScanJob_DoOptimizeSQLinSQLab = 19,
        ScanJob_DoOptimizeSQLinQueue = 20,
        SQLList_Request = 21,
        SQL_Request = 22,
        InspectorGroups_Request = 23,
        InspectorJobs_Request = 24,
        InspectorJob_RequestGroupIDJobID = 25,
        InspectorJob_RequestGroupIDJobIDSQLID = 26,
        QAITScanner_Open = 27,
        GenerateJobReport_Request = 28,
        GenerateSQLReport_Request = 29
    }
}
