/*
 * Appends timestamped lines to a log file and to Trace through one private Write that all four
 * public methods share. The methods differ only in the level word they pass. A static lock
 * serializes the writes so lines from several threads do not interleave in the file. The file path
 * is worked out again on every write, so a change to SCANNER_LOG_FILE takes effect on the next
 * line.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Quest.Tuning.Common.Business.DebugLog;

namespace Quest.Tuning.Common.DebugLog
{
    /// <summary>
    /// Writes lines "time [level] category: text" to the log file (env var SCANNER_LOG_FILE, else
    /// LocalApplicationData/QuestTuning/Logs/scanner.log) and to Trace. Logging never throws.
    /// </summary>
    public static class TLogMessage
    {
        private static readonly object FLock = new object();

        public static void SendLog(LogCategory aCategory, string aMessage)
        {
            Write("Info", aCategory, aMessage);
        }

        public static void SendError(LogCategory aCategory, string aMessage)
        {
            Write("Error", aCategory, aMessage);
        }

        public static void SendWarning(LogCategory aCategory, string aMessage)
        {
            Write("Warning", aCategory, aMessage);
        }

        public static void SendException(LogCategory aCategory, Exception aException)
        {
            // A null exception is logged as empty text rather than skipped.
            Write("Exception", aCategory, aException == null ? "" : aException.ToString());
        }

        private static string LogFile()
        {
            string vPath = Environment.GetEnvironmentVariable("SCANNER_LOG_FILE");
            if (string.IsNullOrEmpty(vPath))
                vPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "QuestTuning", "Logs", "scanner.log");
            return vPath;
        }

        private static void Write(string aLevel, LogCategory aCategory, string aText)
        {
            // The line is built outside the lock with an invariant-culture timestamp, so its
            // format does not depend on the user's regional settings.
            string vLine = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)
                + " [" + aLevel + "] " + aCategory + ": " + aText;
            lock (FLock)
            {
                try
                {
                    Trace.WriteLine(vLine);
                    string vPath = LogFile();
                    // GetFullPath matters for a relative setting: with
                    // SCANNER_LOG_FILE=scanner.log, GetDirectoryName alone gives an empty string
                    // and CreateDirectory would throw; the full path resolves to the working
                    // directory.
                    string vDir = Path.GetDirectoryName(Path.GetFullPath(vPath));
                    // CreateDirectory does nothing when the folder already exists, so it is safe
                    // to call on every line.
                    Directory.CreateDirectory(vDir);
                    File.AppendAllText(vPath, vLine + Environment.NewLine);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
