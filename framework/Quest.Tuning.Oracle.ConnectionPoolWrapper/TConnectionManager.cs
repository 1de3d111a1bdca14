using System;
using System.Collections.Generic;
using System.Globalization;
using OracleStandIn;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Preferences;

namespace Quest.Tuning.Oracle.ConnectionPoolWrapper
{
    public enum OraConnectMode
    {
        Normal,
        SYS
    }

    /// <summary>
    /// Stored preferences and the connection profiles of the Oracle stand-in (OracleCatalog).
    /// No licence is installed: ValidLicense is always false.
    /// </summary>
    public static class TConnectionManager
    {
        /// <summary>Values used where nothing is stored ("T"/"F" for flags); keys not listed default to "".</summary>
        private static readonly Dictionary<TParaBase.ParameterKey, string> FDefaults = new Dictionary<TParaBase.ParameterKey, string>
        {
            { TParaBase.ParameterKey.SkipComments, "T" },
            { TParaBase.ParameterKey.SkipDual, "T" },
            { TParaBase.ParameterKey.WholeWord, "T" },
            { TParaBase.ParameterKey.CharSkipped, "0" },
            { TParaBase.ParameterKey.AutoScanJob, "F" },
            { TParaBase.ParameterKey.ShowAddJobDesc, "T" },
            { TParaBase.ParameterKey.ReportJobSQLText, "T" },
            { TParaBase.ParameterKey.ReportJobSQLExecutionPlan, "T" },
            { TParaBase.ParameterKey.ReportJobSQLClassifi, "T" },
            { TParaBase.ParameterKey.ReportJobSQLConversion, "T" },
            { TParaBase.ParameterKey.ReportJobSQLPosition, "T" },
            { TParaBase.ParameterKey.ReportJobSQLPARepository, "T" },
            { TParaBase.ParameterKey.ReportJobSQLSelectedPA, "F" },
            { TParaBase.ParameterKey.ReportJobChartSQLClassifi, "T" },
            { TParaBase.ParameterKey.ReportSQLText, "T" },
            { TParaBase.ParameterKey.ReportSQLExecutionPlan, "T" },
            { TParaBase.ParameterKey.ReportSQLClassifi, "T" },
            { TParaBase.ParameterKey.ReportSQLConversion, "T" },
            { TParaBase.ParameterKey.ReportSQLPosition, "T" },
            { TParaBase.ParameterKey.ReportSQLPARepository, "T" },
            { TParaBase.ParameterKey.ReportSQLSelectedPA, "F" },
            { TParaBase.ParameterKey.ReportGroupJobStatus, "T" },
            { TParaBase.ParameterKey.ReportGroupSQLClass, "T" },
            { TParaBase.ParameterKey.ReportGroupJobType, "T" }
        };

        public static string GetStrParameterValue(TParaBase.ParameterKey aKey)
        {
            string vValue = TParaBase.regHKCUParameter.GetValue(aKey.ToString()) as string;
            if (vValue == null && !FDefaults.TryGetValue(aKey, out vValue))
                vValue = "";
            return vValue;
        }

        /// <summary>True for a stored "T" (or "True"/"1").</summary>
        public static bool GetBolParameterValue(TParaBase.ParameterKey aKey)
        {
            string vValue = GetStrParameterValue(aKey).Trim();
            return vValue.Equals("T", StringComparison.OrdinalIgnoreCase) || vValue.Equals("True", StringComparison.OrdinalIgnoreCase) || vValue == "1";
        }

        /// <summary>The stored integer; 0 when the stored text is not one.</summary>
        public static int GetIntParameterValue(TParaBase.ParameterKey aKey)
        {
            int vValue;
            return int.TryParse(GetStrParameterValue(aKey), NumberStyles.Integer, CultureInfo.InvariantCulture, out vValue) ? vValue : 0;
        }

        public static void SetParameterValue(TParaBase.ParameterKey aKey, string aValue)
        {
            TParaBase.regHKCUParameter.SetValue(aKey.ToString(), aValue ?? "");
            TParaBase.regHKCUParameter.Flush();
        }

        /// <summary>No licence is installed, so this is always false.</summary>
        public static bool ValidLicense()
        {
            return false;
        }

        /// <summary>Tells the user that no licence is installed.</summary>
        public static void PromptLicense()
        {
            ShowMessage.Error("No licence is installed. Scanning is not available.", "Licence");
        }

        /// <summary>The schema a session of the profile starts in (the profile's user).</summary>
        public static string GetCurrentSchema(string aConnectionProfile)
        {
            return OracleCatalog.CurrentSchema(aConnectionProfile);
        }

        /// <summary>
        /// Splits "ConnectionProfile:USER@DATABASE" into user and database (host string); user SYS
        /// connects as SYS, every other user Normal.
        /// </summary>
        public static void ReverseConnectionString(string aConnectionString, ref string aUserName, ref string aHostString, ref OraConnectMode aConnectMode)
        {
            string vText = aConnectionString ?? "";
            if (vText.StartsWith(OracleCatalog.ProfilePrefix, StringComparison.Ordinal))
                vText = vText.Substring(OracleCatalog.ProfilePrefix.Length);
            int vAt = vText.LastIndexOf('@');
            aUserName = vAt < 0 ? vText : vText.Substring(0, vAt);
            aHostString = vAt < 0 ? "" : vText.Substring(vAt + 1);
            aConnectMode = aUserName.Equals("SYS", StringComparison.OrdinalIgnoreCase) ? OraConnectMode.SYS : OraConnectMode.Normal;
        }

        /// <summary>The dispatcher's profile check: true for a profile of the catalog (no message box).</summary>
        public static bool FormCheckProfile(string aConnectionProfile)
        {
            bool vValid = !string.IsNullOrEmpty(aConnectionProfile) && OracleCatalog.IsProfileValid(aConnectionProfile);
            if (!vValid)
                TLogMessage.SendWarning(LogCategory.Application, "Connection profile '" + aConnectionProfile + "' is not valid.");
            return vValid;
        }

        /// <summary>TErrorType.None when every profile is valid; else shows an error and returns InvalidConnectionProfile.</summary>
        public static TErrorType IsConnectionProfileValid(string[] aConnectionProfiles, TBaseCommon.ProductModule aModule)
        {
            foreach (string vProfile in aConnectionProfiles ?? new string[0])
            {
                if (string.IsNullOrEmpty(vProfile) || !OracleCatalog.IsProfileValid(vProfile))
                {
                    ShowMessage.Error("The connection profile '" + vProfile + "' is not valid: no such user and database are known.", "Connection");
                    return TErrorType.InvalidConnectionProfile;
                }
            }
            return TErrorType.None;
        }
    }
}
