/*
 * Defines int-backed enums for a scan job's type, its status and a status subtype, each using -1
 * for NOTAssigned.
 */
namespace Quest.Tuning.Oracle.Scanner
{
    public enum TScanJobType : int
    {
        NOTAssigned = -1,
        File = 0, //scan in file (0 for back compatile, won't change)
        Inspector = 1, //scan from inspector
        Object = 2, //scan from DB module
        Buffer = 3, //scan from Buffer
    }
    public enum TScanJobStatus : int
    {
        NOTAssigned = -1,
        Blank = 0,
        /// <summary>
        /// From here on, values are implicit and count up from Blank's 0. WaitingForScan is 1,
        /// Completed is 15 and LoadingSQLs is 35, so inserting a member mid-list renumbers every
        /// later one.
        /// </summary>
        WaitingForScan,
        UnableToSetSchema,
        OpeningFile,
        OpeningDatabaseObject,
        OpeningInspector,
        ScanningSQL,
        AnalyzingSQL,
        FinalizingScanResult,
        Error,
        FileNotFound,
        ObjectNotFound,
        InspectorNotFound,
        Terminating,
        Aborted,
        Completed,
        Preparing,
        OutofMemory,
        OutofResource,
        Database,
        IOError,
        Initializing,
        PANotFound,
        UpgradingCompleted, PatchingCompleted, TSAECompleted, TSAECompletedOneOrMorePhase, Recommended, Analyzed, SendingToAIM, SendingToUI, AutoAcceptCompleted, ImpactAnalysisCompleted, None, Aborting, LoadingSQLs
    }
    public enum TScanJobStatusSubType : int
    {
        NOTAssigned = -1,
        Unknown = 0,
        /// <summary>
        /// These numbers do not match the status enum: FileNotFound is 10 in TScanJobStatus but 106
        /// here, so casting one enum to the other by value changes its meaning.
        /// </summary>
        IO = 101,
        NOTFound = 102,
        OutofMEM = 103,
        OutofResource = 104,
        OpeningDatabaseObject = 105,
        FileNotFound = 106,
        ObjectNotFound = 107,
        InspectorNotFound = 108,
        PANotFound = 109
    }
}
