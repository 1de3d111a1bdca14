namespace Quest.Tuning.Oracle.Common
{
    /// <summary>
    /// Kind of a scan job. FILE, DB_OBJECT and PUSHED_SQL are the three kinds the scanner
    /// creates; the screen's switches read them as AWR, SQLTrace and SQL (the job grid's
    /// icons), Schema (the object job in the reports) and Cursor (the SQL report's Inspector
    /// job). The other names are distinct kinds that no job gets.
    /// </summary>
    public enum TCommonScanJobType
    {
        Undefined = 0,
        // source file job
        FILE = 1,
        File = FILE,
        AWR = FILE,
        AddScanSource = FILE,
        // database object job
        DB_OBJECT = 2,
        Schema = DB_OBJECT,
        SQLTrace = DB_OBJECT,
        AddScanDBObject = DB_OBJECT,
        // Inspector job
        PUSHED_SQL = 3,
        SQLTuningSet = PUSHED_SQL,
        SQL = PUSHED_SQL,
        Cursor = PUSHED_SQL,
        AddScanSGA = PUSHED_SQL,
        None = 10,
        Empty = 11,
        Unspecified = 12,
        SQLFile = 13,
        ASH = 14,
        ActiveSession = 15,
        AddFPIO = 16,
        AddScanSGA1 = 17,
        BaselineID = 18,
        SQLSet = 19,
        ProfileAnalysisJob = 20,
        Repository = 21,
        SQLText_ProfileConnection = 23,
        SQLText_SchemaConnection = 24,
        SQLTune = 26,
        SchemaPlus = 27,
        Security_Scan = 28,
        TelsanixPARepository = 29
    }

    public enum TCommonScanJobSubType
    {
        Undefined = 0,
        None = Undefined,
        Empty = Undefined,
        Unspecified = Undefined,
        // source files
        SQLplus = 1,
        SourceCodeSQLPlus = SQLplus,
        COBOL = 2,
        SourceCodeCobol = COBOL,
        BINARY = 3,
        SourceCodeBinary = BINARY,
        // database objects
        PROCEDURE = 11,
        DBObjectProcedure = PROCEDURE,
        PACKAGE = 12,
        DBObjectPackage = PACKAGE,
        FUNCTION = 13,
        DBObjectFunction = FUNCTION,
        TRIGGER = 14,
        DBObjectTrigger = TRIGGER,
        VIEW = 15,
        DBObjectView = VIEW,
        MATERIALIZED_VIEW = 16,
        DBObjectMaterializedView = MATERIALIZED_VIEW,
        // Inspector
        INSPECTOR = 21
    }

    /// <summary>
    /// Classification of a scanned SQL. The SQL-list icon names share the values of the
    /// classification whose icon they draw (image list: Simple, Complex, Invalid, Problematic).
    /// Error and NotPinpointed (no plan shown in reports) are the invalid SQL.
    /// </summary>
    public enum TClassificationType
    {
        UNKNOWN = 0,
        NoClassificationAvailable = UNKNOWN,
        SIMPLE = 1,
        Simple = SIMPLE,
        Warnings = SIMPLE,
        COMPLEX = 2,
        Complex = COMPLEX,
        Tuned = COMPLEX,
        PROBLEMATIC = 3,
        Problematic = PROBLEMATIC,
        Problem = PROBLEMATIC,
        Tunable = PROBLEMATIC,
        INVALID = 4,
        Invalid = INVALID,
        Pending = INVALID,
        Error = INVALID,
        NotPinpointed = INVALID
    }

    /// <summary>
    /// How a report prints a plan. The job report names the text modes TextOfDbms and Text*, the
    /// SQL report and the report options OutLineText and LineText*: each pair is one mode.
    /// </summary>
    public enum TPlanImageMode
    {
        Local = 0,
        WholePlan,
        TextOfDbms,
        TextFormatted,
        TextBasic,
        TextTypical,
        TextAll,
        TextAdvanced,
        OutlinePlan,
        FullPlan,
        NoStat,
        BillBoards,
        Expanded,
        Unnest,
        Fused,
        LineText = TextFormatted,
        LineTextBasic = TextBasic,
        LineTextTypical = TextTypical,
        LineTextSerial = 18,
        LineTextAll = TextAll,
        LineTextAdvanced = TextAdvanced,
        OutLineText = TextOfDbms
    }

    public enum TGroupSource
    {
        ScanJobOnDemand = 0
    }
}
