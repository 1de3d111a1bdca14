/*
 * Turns two pieces of static state into usage-statistics feature events for the SQL scanner: the
 * current scan job and the current SQL classification. Callers set those fields first. Each
 * UsageStatistics_ method maps its field to a dictionary that holds one entry or none, and writes
 * Begin and End log messages around the work. Each Collect_ method takes that dictionary and sends
 * it to the UserStatisticsCollector singleton under the "ScanSQL" feature. The fields are static,
 * so a Collect_ call reports whatever value was assigned most recently.
 */
using System.Collections.Generic;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business.CollectUserStatistics;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.Oracle.Common;

namespace Quest.Tuning.Oracle.Scanner
{
  internal class ScanSQLCustomUsageStatistics : TUsageStatisticsCommon
  {
    /// <summary>
    /// The job whose type and subtype the Add Job Type statistic reports; while it is null, that
    /// statistic builds an empty dictionary.
    /// </summary>
    public static CommonScanJob UsageStatistics_Custom_ScanSQL_Add_Job_Type_CommonScanJob;
    /// <summary>
    /// Until it is assigned, this holds the enum's default value, which is reported only if it
    /// equals one of the four members handled below.
    /// </summary>
    public static TClassificationType CurrentSQLClassification;

    /// <summary>
    /// Returns at most one entry, keyed "Add Job Type", labelling the current job; the key is added
    /// only when a label was chosen.
    /// </summary>
    public static IDictionary<string, string> UsageStatistics_Custom_ScanSQL_Add_Job_Type()
    {
      TLogMessage.SendLog(LogCategory.UsageStatsCollectionAll, string.Format("Begin - {0}", "UsageStatistics_Custom_ScanSQL_Add_Job_Type"));
      Dictionary<string, string> dictionary = new Dictionary<string, string>();
      if (ScanSQLCustomUsageStatistics.UsageStatistics_Custom_ScanSQL_Add_Job_Type_CommonScanJob != null)
      {
        string key = "Add Job Type";
        string label = string.Empty;
        switch (ScanSQLCustomUsageStatistics.UsageStatistics_Custom_ScanSQL_Add_Job_Type_CommonScanJob.JobType)
        {
          case TCommonScanJobType.AddScanSource:
            // Each inequality test falls through to the next subtype when it fails. For example,
            // SourceCodeCobol fails the Binary test and takes the Cobol label. Any other subtype
            // ends in an empty label.
            label = ScanSQLCustomUsageStatistics.UsageStatistics_Custom_ScanSQL_Add_Job_Type_CommonScanJob.JobSubType != TCommonScanJobSubType.SourceCodeBinary ? (ScanSQLCustomUsageStatistics.UsageStatistics_Custom_ScanSQL_Add_Job_Type_CommonScanJob.JobSubType != TCommonScanJobSubType.SourceCodeCobol ? (ScanSQLCustomUsageStatistics.UsageStatistics_Custom_ScanSQL_Add_Job_Type_CommonScanJob.JobSubType != TCommonScanJobSubType.SourceCodeSQLPlus ? string.Empty : "Soruce Code - SQL Plus") : "Soruce Code - Cobol") : "Soruce Code - Binary";
            break;
          case TCommonScanJobType.AddScanSGA:
          // Both SGA job types share one label.
          case TCommonScanJobType.AddScanSGA1:
            label = "Inspect SGA";
            break;
          case TCommonScanJobType.AddScanDBObject:
            // Same cascade over six database-object subtypes; for example, DBObjectTrigger passes
            // the first four inequality tests and matches the fifth.
            label = ScanSQLCustomUsageStatistics.UsageStatistics_Custom_ScanSQL_Add_Job_Type_CommonScanJob.JobSubType != TCommonScanJobSubType.DBObjectFunction ? (ScanSQLCustomUsageStatistics.UsageStatistics_Custom_ScanSQL_Add_Job_Type_CommonScanJob.JobSubType != TCommonScanJobSubType.DBObjectMaterializedView ? (ScanSQLCustomUsageStatistics.UsageStatistics_Custom_ScanSQL_Add_Job_Type_CommonScanJob.JobSubType != TCommonScanJobSubType.DBObjectPackage ? (ScanSQLCustomUsageStatistics.UsageStatistics_Custom_ScanSQL_Add_Job_Type_CommonScanJob.JobSubType != TCommonScanJobSubType.DBObjectProcedure ? (ScanSQLCustomUsageStatistics.UsageStatistics_Custom_ScanSQL_Add_Job_Type_CommonScanJob.JobSubType != TCommonScanJobSubType.DBObjectTrigger ? (ScanSQLCustomUsageStatistics.UsageStatistics_Custom_ScanSQL_Add_Job_Type_CommonScanJob.JobSubType != TCommonScanJobSubType.DBObjectView ? string.Empty : "Database Objects - View") : "Database Objects - Trigger") : "Database Objects - Procedure") : "Database Objects - Package") : "Database Objects - Materialized View") : "Database Objects - Function";
            break;
          case TCommonScanJobType.AddFPIO:
            label = "Foglight Performance Investigator for Oracle";
            break;
        }
        // Job types or subtypes with no match leave the label empty, so the dictionary comes back
        // empty instead of holding a blank value.
        if (label != string.Empty)
          dictionary.Add(key, label);
      }
      TLogMessage.SendLog(LogCategory.UsageStatsCollectionAll, string.Format("End - {0}", "UsageStatistics_Custom_ScanSQL_Add_Job_Type"));
      return dictionary;
    }

    /// <summary>
    /// Same contract as the job-type statistic: one "SQL Classification" entry, or none.
    /// </summary>
    public static IDictionary<string, string> UsageStatistics_Custom_ScanSQL_SQL_Classification()
    {
      TLogMessage.SendLog(LogCategory.UsageStatsCollectionAll, string.Format("Begin - {0}", "UsageStatistics_Custom_ScanSQL_SQL_Classification"));
      Dictionary<string, string> dictionary = new Dictionary<string, string>();
      string key = "SQL Classification";
      string label = string.Empty;
      switch (CurrentSQLClassification)
      {
        case TClassificationType.Complex:
          label = "Complex";
          break;
        case TClassificationType.Invalid:
          label = "Invalid";
          break;
        case TClassificationType.Problematic:
          label = "Problematic";
          break;
        case TClassificationType.Simple:
          label = "Simple";
          break;
      }
      // Any classification value outside the four cases leaves the label empty, so no entry is
      // added.
      if (label != string.Empty)
        dictionary.Add(key, label);
      TLogMessage.SendLog(LogCategory.UsageStatsCollectionAll, string.Format("End - {0}", "UsageStatistics_Custom_ScanSQL_SQL_Classification"));
      return dictionary;
    }

    public static void Collect_UsageStatistics_Custom_ScanSQL_Add_Job_Type()
    {
      // The cast holds because the called method always builds a Dictionary.
      Dictionary<string, string> commandDictionary = (Dictionary<string, string>) ScanSQLCustomUsageStatistics.UsageStatistics_Custom_ScanSQL_Add_Job_Type();
      // The event is sent even when the dictionary is empty.
      UserStatisticsCollector.Instance.SendFeatureEvent("ScanSQL", "Custom ScanSQL Add Job Type", commandDictionary);
    }

    public static void Collect_UsageStatistics_Custom_ScanSQL_SQL_Classification()
    {
      Dictionary<string, string> commandDictionary = (Dictionary<string, string>) ScanSQLCustomUsageStatistics.UsageStatistics_Custom_ScanSQL_SQL_Classification();
      // Sent under the same "ScanSQL" feature as the job-type event, with its own event name.
      UserStatisticsCollector.Instance.SendFeatureEvent("ScanSQL", "Custom ScanSQL SQL Classification", commandDictionary);
    }
  }
}
