/*
 * Turns feature-usage events into Info lines of the UsageStatsCollectionAll log category through
 * TLogMessage.SendLog, with the single shared instance reached through Instance. A plain event
 * becomes one line, with its optional properties added to it. An enter/exit pair is tied together
 * by the value SendFeatureEnterEvent returns, which the caller hands back to SendFeatureExitEvent
 * so the exit line can carry the elapsed time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;

namespace Quest.Tuning.Common.Business.CollectUserStatistics
{
    /// <summary>
    /// Records feature-usage events in the local log (category UsageStatsCollectionAll).
    /// Nothing is sent anywhere.
    /// </summary>
    public class UserStatisticsCollector
    {
        private static readonly UserStatisticsCollector FInstance = new UserStatisticsCollector();

        public static UserStatisticsCollector Instance
        {
            get { return FInstance; }
        }

        public void SendFeatureEvent(string aFeature, string aEvent)
        {
            SendFeatureEvent(aFeature, aEvent, null);
        }

        public void SendFeatureEvent(string aFeature, string aEvent, IDictionary<string, string> aProperties)
        {
            StringBuilder vText = new StringBuilder("Feature event " + aFeature + " / " + aEvent);
            // Properties are appended in the dictionary's enumeration order, e.g. {"Rows":"3"}
            // gives "Feature event Scan / Start; Rows=3".
            if (aProperties != null)
                foreach (KeyValuePair<string, string> vPair in aProperties)
                    vText.Append("; ").Append(vPair.Key).Append("=").Append(vPair.Value);
            TLogMessage.SendLog(LogCategory.UsageStatsCollectionAll, vText.ToString());
        }

        /// <summary>Records the start of a feature; the returned id (the start time) goes to SendFeatureExitEvent.</summary>
        public object SendFeatureEnterEvent(string aFeature, string aEvent)
        {
            TLogMessage.SendLog(LogCategory.UsageStatsCollectionAll, "Feature enter " + aFeature + " / " + aEvent);
            // The id is the start time in UTC; the exit also reads UTC, so a local clock change
            // between the two calls does not skew the duration.
            return DateTime.UtcNow;
        }

        public void SendFeatureExitEvent(object aEventId, string aFeature, string aEvent)
        {
            // A DateTime id started 1.5 s earlier gives "; 1500 ms" (fraction truncated by the
            // cast); any other id, null included, gives no duration.
            string vDuration = aEventId is DateTime ? "; " + (long)(DateTime.UtcNow - (DateTime)aEventId).TotalMilliseconds + " ms" : "";
            TLogMessage.SendLog(LogCategory.UsageStatsCollectionAll, "Feature exit " + aFeature + " / " + aEvent + vDuration);
        }
    }

    /// <summary>Base of a module's own usage-event builders.</summary>
    public class TUsageStatisticsCommon
    {
    }
}
