/*
 * Turns scan job types and subtypes into the text shown on screen. Each Text method is a single
 * switch over its enum. The report classes pass straight through to the screen texts, so both
 * always show the same words.
 */
namespace Quest.Tuning.Oracle.Common
{
    /// <summary>
    /// Readable name of a job type.
    /// </summary>
    public static class TCommonScanJobType_ToString
    {
        public static string Text(TCommonScanJobType aType)
        {
            switch (aType)
            {
                // An undefined type shows as an empty string rather than as its enum name.
                case TCommonScanJobType.Undefined: return string.Empty;
                case TCommonScanJobType.FILE: return "Source code";
                case TCommonScanJobType.DB_OBJECT: return "Database objects";
                case TCommonScanJobType.PUSHED_SQL: return "SQL Inspector";
                // A type with no text of its own shows its enum name, so a new job type still
                // shows something readable.
                default: return aType.ToString();
            }
        }
    }

    /// <summary>
    /// Readable name of a job subtype.
    /// </summary>
    public static class TCommonScanJobSubType_ToString
    {
        public static string Text(TCommonScanJobSubType aSubType)
        {
            switch (aSubType)
            {
                case TCommonScanJobSubType.SQLplus: return "SQL*Plus";
                case TCommonScanJobSubType.COBOL: return "COBOL";
                case TCommonScanJobSubType.BINARY: return "Binary";
                case TCommonScanJobSubType.PROCEDURE: return "Procedure";
                case TCommonScanJobSubType.PACKAGE: return "Package";
                case TCommonScanJobSubType.FUNCTION: return "Function";
                case TCommonScanJobSubType.TRIGGER: return "Trigger";
                case TCommonScanJobSubType.VIEW: return "View";
                case TCommonScanJobSubType.MATERIALIZED_VIEW: return "Materialized view";
                case TCommonScanJobSubType.INSPECTOR: return "SQL Inspector";
                // An unlisted subtype shows as an empty string, unlike an unlisted job type, which
                // falls back to its enum name.
                default: return string.Empty;
            }
        }
    }

    /// <summary>
    /// Delegates to TCommonScanJobType_ToString.Text, so a report gets exactly the screen text.
    /// </summary>
    public static class TCommonScanJobType_ToString_TempForReport
    {
        public static string Text(TCommonScanJobType aType)
        {
            return TCommonScanJobType_ToString.Text(aType);
        }
    }

    /// <summary>
    /// Delegates to TCommonScanJobSubType_ToString.Text.
    /// </summary>
    public static class TCommonScanJobSubType_ToString_TempForReport
    {
        public static string Text(TCommonScanJobSubType aSubType)
        {
            return TCommonScanJobSubType_ToString.Text(aSubType);
        }
    }
}
