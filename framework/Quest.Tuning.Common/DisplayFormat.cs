using System;
using System.Globalization;

namespace Quest.Tuning.Common
{
    /// <summary>Numbers, dates and durations as shown to the user (current culture); the parsers read them back.</summary>
    public static class DisplayFormat
    {
        public static string ToDisplay(int aValue)
        {
            return aValue.ToString("N0", CultureInfo.CurrentCulture);
        }

        public static string ToDisplay(DateTime aValue)
        {
            return aValue.ToString("G", CultureInfo.CurrentCulture);
        }

        /// <summary>Hours:minutes:seconds, e.g. 01:02:03.</summary>
        public static string ToDisplayHMS(TimeSpan aValue)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", (int)aValue.TotalHours, aValue.Minutes, aValue.Seconds);
        }

        /// <summary>Hours:minutes:seconds.milliseconds, e.g. 01:02:03.045.</summary>
        public static string ToDisplayHMSMS(TimeSpan aValue)
        {
            return ToDisplayHMS(aValue) + string.Format(".{0:000}", aValue.Milliseconds);
        }

        public static bool TryParse(string aText, out int aValue)
        {
            return int.TryParse(aText, NumberStyles.Number, CultureInfo.CurrentCulture, out aValue);
        }

        /// <summary>The number in aText; 0 when it is none.</summary>
        public static double ParseDouble(string aText)
        {
            double vValue;
            return double.TryParse(aText, NumberStyles.Number, CultureInfo.CurrentCulture, out vValue) ? vValue : 0;
        }
    }
}
