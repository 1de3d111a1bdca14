/*
 * Names the categories written into each log line; Write concatenates the enum value, so its name,
 * e.g. Scanner, appears in the line as it stands.
 */
namespace Quest.Tuning.Common.Business.DebugLog
{
    /// <summary>The category written with each log line (TLogMessage).</summary>
    public enum LogCategory
    {
        Unknown,
        Application,
        Critical,
        Debug,
        Exception,
        OperationalError,
        ProgrammingError,
        Preferences,
        Press,
        ProcessAnalyzer,
        PACCELERATOR,
        Scanner,
        ScanSQL,
        ScannerNonGUIIgnorActionResult,
        UIEvent,
        UI_DEV_INTERNAL,
        UsageStatsCollectionAll
    }
}
