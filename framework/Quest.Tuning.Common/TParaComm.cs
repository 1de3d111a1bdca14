using System;
using System.IO;
using Quest.Tuning.Preferences;

namespace Quest.Tuning.Common
{
    /// <summary>Preferences shared by all modules.</summary>
    public class TParaComm
    {
        private static readonly TParaComm FInstance = new TParaComm();

        public static TParaComm Instance
        {
            get { return FInstance; }
        }

        /// <summary>
        /// Env var SCANNER_DATA_DIR if set, else the stored preference ScanDataDirectory, else
        /// LocalApplicationData/QuestTuning/ScanData. The folder is created when missing.
        /// </summary>
        public string ScanDataDirectory
        {
            get
            {
                string vDir = Environment.GetEnvironmentVariable("SCANNER_DATA_DIR");
                if (string.IsNullOrEmpty(vDir))
                    vDir = TParaBase.regHKCUParameter.GetValue("ScanDataDirectory") as string;
                if (string.IsNullOrEmpty(vDir))
                    vDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "QuestTuning", "ScanData");
                Directory.CreateDirectory(vDir);
                return vDir;
            }
        }

        /// <summary>The report language (stored preference LanguageName); empty = the system's.</summary>
        public string LanguageName
        {
            get { return TParaBase.regHKCUParameter.GetValue("LanguageName") as string ?? ""; }
        }
    }
}
