using System.Globalization;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>
    /// Texts shared by the Oracle screens.
    /// </summary>
    public static class rsOracleCommon
    {
        public static string DefaultSchema { get { return "(Default schema)"; } }
        public static string StatusText_JobSingle { get { return "job"; } }
        public static string StatusText_JobMultiple { get { return "jobs"; } }
    }

    /// <summary>
    /// Texts of the reports (which may use their own culture).
    /// </summary>
    public static class rsOracleCommon_TempForReport
    {
        public static string DefaultSchema { get { return rsOracleCommon.DefaultSchema; } }
    }

    public static class rcCommon_TempForReport
    {
        public static CultureInfo Culture { get; set; }
        public static string DBMSXPlanNotAvailable { get { return "The DBMS_XPLAN output is not available."; } }
    }

    public static class rcSQL_TempForReport
    {
        public static CultureInfo Culture { get; set; }
    }
}
