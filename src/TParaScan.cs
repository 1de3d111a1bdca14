/*
 * Holds the scanner options and the report options for scanned jobs, single SQL reports and group
 * reports in one shared object, TParaScan.Instance. Each option is read from the parameter store
 * through TConnectionManager when that instance is built. Flags are wrapped in ChkProp, the skip
 * count in SpeProp and the image modes in RadProp_Generic, and callers reach them through the
 * properties. Only ShowAddJobDesc is written back the moment it changes. The other values stay in
 * memory until a caller runs SaveValuesToReg, SaveJobReportOptions, SaveSQLReportOptions or
 * SaveGroupReportOptions, and each of those writes only its own group of keys. Flags are stored as
 * "T" or "F", and image modes as enum member names.
 */
using Microsoft.Win32;
using Quest.Tuning.Common;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;
using Quest.Tuning.Preferences;
using static Quest.Tuning.Preferences.TParaBase;
using System;

namespace Quest.Tuning.Oracle.Scanner
{
    sealed class TParaScan
    {
        /// <summary>
        /// Opened when the singleton is built. RegistryKey.CreateSubKey returns the Scanner subkey
        /// under the parameter key, creating it first if it does not exist yet.
        /// </summary>
        readonly private RegistryKey regHKCUScanner = Quest.Tuning.Preferences.TParaBase.regHKCUParameter.CreateSubKey(SCANNER);

        /// <summary>
        /// These strings are the captions given to the option wrappers. This class reads and writes
        /// every value by a ParameterKey, never by these texts, so changing a caption does not
        /// change which parameter is loaded or saved.
        /// </summary>
        private const string cSkipComments = "Skip SQL within comments";
        private const string cSkipDual = "Skip SQL that involves only SYS.DUAL table";
        private const string cWholeWord = "Whole word matching for the first SQL keyword";
        private const string cCharSkipped = "Number of characters skipped at the beginning of every line for all files";
        private const string cContinChar = "Contin Char";
        private const string cScanJob = "Scan when Job added";
        private const string cReportJobSQLText = "Scanned SQL Report - SQL Text";
        private const string cReportJobSQLExecutionPlan = "Scanned SQL Report - SQL Execution Plan";
        private const string cReportJobSQLClassifi = "Scanned SQL Report - SQL Classification";
        private const string cReportJobSQLConversion = "Scanned SQL Report - SQL Conversion";
        private const string cReportJobSQLPosition = "Scanned SQL Report - SQL Position";
        private const string cReportJobSQLPARepository = "Scanned SQL Report - SQL PI Repository";
        private const string cReportJobSQLSelectedPA = "Scanned SQL Report - Is Selected PA";
        private const string cReportJobChartSQLClassification = "Scanned SQL Report - Chart for SQL Classification";
        private const string cReportJobSQLImageModeSelectedValue = "Scanned SQL Report - Image Mode Selected Value";
        private const string cReportSQLText = "SQL Report - SQL Text";
        private const string cReportSQLExecutionPlan = "SQL Report - SQL Execution Plan";
        private const string cReportSQLClassifi = "SQL Report - SQL Classification";
        private const string cReportSQLConversion = "SQL Report - SQL Conversion";
        private const string cReportSQLPosition = "SQL Report - SQL Position";
        private const string cReportSQLPARepository = "SQL Report - SQL PI Repository";
        private const string cReportSQLSelectedPA = "SQL Report - Is Selected PA";
        private const string cReportSQLImageModeSelectedValue = "SQL Report - Image Mode Selected Value";
        private const string cReportGroupJobStatus = "Scanned Group Report - Chart for Job Status";
        private const string cReportGroupSQLClassification = "Scanned Group Report - Chart for SQL Classification";
        private const string cReportGroupJobType = "Scanned Group Report - Chart for Job Type";
        private const string cPrompt = "Prompt user";
        private const string cAlwaysAdd = "Always add";
        private const string cNeverAdd = "Never add";
        private const string SCANNER = "Scanner";
        private const string cShowAddJobDesc = "Show description in Add Job Wizard";

        /// <summary>
        /// Field initializers run in textual order when Instance is created, once on first use of
        /// the type. Each option therefore reflects the parameter store at that moment, and nothing
        /// in this class reads the store again afterwards.
        /// </summary>
        ChkProp FSkipComments = new ChkProp(cSkipComments, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.SkipComments));
        ChkProp FAutoScanJob = new ChkProp(cScanJob, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.AutoScanJob));
        ChkProp FSkipDual = new ChkProp(cSkipDual, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.SkipDual));
        ChkProp FWholeWord = new ChkProp(cWholeWord, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.WholeWord));
        /// <summary>
        /// Unlike the flags, this option is read as an integer. SaveValuesToReg writes it back as
        /// decimal text, so a Value of 3 is stored as "3".
        /// </summary>
        SpeProp FCharSkipped = new SpeProp(cCharSkipped, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetIntParameterValue(TParaBase.ParameterKey.CharSkipped), 0, 9, 1);
        /// <summary>
        /// Kept as a plain bool rather than a ChkProp because its setter writes through to the
        /// store at once. None of the Save methods touches it.
        /// </summary>
        bool FShowAddJobDesc = Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ShowAddJobDesc);
        /// <summary>
        /// Kept as the raw stored string, with no conversion. Its setter changes only memory, and
        /// SaveValuesToReg writes it back.
        /// </summary>
        string FContinChar = Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.ContinChar);
        ChkProp FReportJobSQLClassifi = new ChkProp(cReportJobSQLClassifi, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportJobSQLClassifi));
        ChkProp FReportJobSQLConversion = new ChkProp(cReportJobSQLConversion, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportJobSQLConversion));
        ChkProp FReportJobSQLExecutionPlan = new ChkProp(cReportJobSQLExecutionPlan, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportJobSQLExecutionPlan));
        ChkProp FReportJobSQLPosition = new ChkProp(cReportJobSQLPosition, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportJobSQLPosition));
        ChkProp FReportJobSQLPARepository = new ChkProp(cReportJobSQLPARepository, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportJobSQLPARepository));
        ChkProp FReportJobSQLText = new ChkProp(cReportJobSQLText, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportJobSQLText));
        ChkProp FReportJobSQLSelectedPA = new ChkProp(cReportJobSQLSelectedPA, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportJobSQLSelectedPA));
        /// <summary>
        /// The property name ends in Classification, but the key is ReportJobChartSQLClassifi.
        /// SaveJobReportOptions writes to that same key, so load and save stay paired; a maintainer
        /// searching for the key must use the shorter name.
        /// </summary>
        ChkProp FReportJobChartSQLClassification = new ChkProp(cReportJobChartSQLClassification, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportJobChartSQLClassifi));
        /// <summary>
        /// Enum.TryParse turns the stored text back into a TPlanImageMode. If parsing fails, for
        /// example when the stored value is null, empty or not a member name, the option falls back
        /// to TPlanImageMode.Local. TryParse also accepts a plain integer string such as "7", even
        /// when no member has that value, so such text passes through as that number. The out
        /// variable lives only inside this initializer.
        /// </summary>
        RadProp_Generic<TPlanImageMode> FReportJobSQLImageModeSelectedValue = System.Enum.TryParse(Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.ReportJobSQLImageModeSelectedValue), out TPlanImageMode vJobReportImageMode) ? new RadProp_Generic<TPlanImageMode>(cReportJobSQLImageModeSelectedValue, vJobReportImageMode) : new RadProp_Generic<TPlanImageMode>(cReportJobSQLImageModeSelectedValue, TPlanImageMode.Local);
        ChkProp FReportSQLClassifi = new ChkProp(cReportSQLClassifi, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportSQLClassifi));
        ChkProp FReportSQLConversion = new ChkProp(cReportSQLConversion, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportSQLConversion));
        ChkProp FReportSQLExecutionPlan = new ChkProp(cReportSQLExecutionPlan, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportSQLExecutionPlan));
        ChkProp FReportSQLPosition = new ChkProp(cReportSQLPosition, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportSQLPosition));
        ChkProp FReportSQLPARepository = new ChkProp(cReportSQLPARepository, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportSQLPARepository));
        ChkProp FReportSQLText = new ChkProp(cReportSQLText, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportSQLText));
        ChkProp FReportSQLSelectedPA = new ChkProp(cReportSQLSelectedPA, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportSQLSelectedPA));
        /// <summary>
        /// Uses the same parse rule, with the same fallback to Local, as the job report mode. It
        /// reads the separate ReportSQLImageModeSelectedValue key, so the two report kinds keep
        /// independent image modes.
        /// </summary>
        RadProp_Generic<TPlanImageMode> FReportSQLImageModeSelectedValue = System.Enum.TryParse(Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetStrParameterValue(TParaBase.ParameterKey.ReportSQLImageModeSelectedValue), out TPlanImageMode vSQLReportImageMode) ? new RadProp_Generic<TPlanImageMode>(cReportSQLImageModeSelectedValue, vSQLReportImageMode) : new RadProp_Generic<TPlanImageMode>(cReportSQLImageModeSelectedValue, TPlanImageMode.Local);
        ChkProp FReportGroupJobStatus = new ChkProp(cReportGroupJobStatus, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportGroupJobStatus));
        /// <summary>
        /// The property is named ReportGroupSQLClassification, but both this load and
        /// SaveGroupReportOptions use the key ReportGroupSQLClass.
        /// </summary>
        ChkProp FReportGroupSQLClassification = new ChkProp(cReportGroupSQLClassification, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportGroupSQLClass));
        ChkProp FReportGroupJobType = new ChkProp(cReportGroupJobType, Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager.GetBolParameterValue(TParaBase.ParameterKey.ReportGroupJobType));

        /// <summary>
        /// The single shared instance. Because it is a static readonly initializer, every parameter
        /// read above happens during type initialization. An exception from any of those reads
        /// therefore surfaces to the first caller as a TypeInitializationException.
        /// </summary>
        public static readonly TParaScan Instance = new TParaScan();

        /// <summary>
        /// The constructor is private, so every caller shares Instance and its in-memory values.
        /// The body is empty because the field initializers do all the loading.
        /// </summary>
        private TParaScan()
        {
        }

        /// <summary>
        /// This class does not store the value. Each read forwards to TParaComm.Instance, so it
        /// shows whatever that object holds at the time of the call.
        /// </summary>
        public string ScanDataDirectory
        {
            get
            {
                return TParaComm.Instance.ScanDataDirectory;
            }
        }

        /// <summary>
        /// The scanner option getters below return the fields that SaveValuesToReg reads. Whatever
        /// Value these fields hold when that method runs is what gets stored.
        /// </summary>
        public ChkProp SkipComments
        {
            get
            {
                return FSkipComments;
            }
        }

        public ChkProp AutoScanJob
        {
            get
            {
                return FAutoScanJob;
            }
        }

        public ChkProp SkipDual
        {
            get
            {
                return FSkipDual;
            }
        }

        public ChkProp WholeWord
        {
            get
            {
                return FWholeWord;
            }
        }

        /// <summary>
        /// The integer behind the skip count is saved only by SaveValuesToReg, inside its own try
        /// block.
        /// </summary>
        public SpeProp CharSkipped
        {
            get
            {
                return FCharSkipped;
            }
        }

        /// <summary>
        /// This property has a getter only, so the field cannot be swapped from outside. The stored
        /// result is whatever Value this field holds when SaveJobReportOptions runs.
        /// </summary>
        public ChkProp ReportJobSQLText
        {
            get
            {
                return FReportJobSQLText;
            }
        }

        public ChkProp ReportJobSQLExecutionPlan
        {
            get
            {
                return FReportJobSQLExecutionPlan;
            }
        }

        public ChkProp ReportJobSQLClassifi
        {
            get
            {
                return FReportJobSQLClassifi;
            }
        }

        public ChkProp ReportJobSQLConversion
        {
            get
            {
                return FReportJobSQLConversion;
            }
        }

        public ChkProp ReportJobSQLPosition
        {
            get
            {
                return FReportJobSQLPosition;
            }
        }
        public ChkProp ReportJobSQLPARepository
        {
            get
            {
                return FReportJobSQLPARepository;
            }
        }
        /// <summary>
        /// Unlike most report options, this one has a setter that replaces the whole field.
        /// SaveJobReportOptions reads the field at save time, so the Value of the replacement is
        /// what reaches the store.
        /// </summary>
        public ChkProp ReportJobSQLSelectedPA
        {
            get
            {
                return FReportJobSQLSelectedPA;
            }
            set
            {
                FReportJobSQLSelectedPA = value;
            }
        }
        public ChkProp ReportJobChartSQLClassification
        {
            get
            {
                return FReportJobChartSQLClassification;
            }
        }
        /// <summary>
        /// This field can also be replaced. The saved text is the current field's Value.ToString(),
        /// which for an enum is the member name that TryParse reads back at the next load.
        /// </summary>
        public RadProp_Generic<TPlanImageMode> ReportJobSQLImageModeSelectedValue
        {
            get
            {
                return FReportJobSQLImageModeSelectedValue;
            }
            set
            {
                FReportJobSQLImageModeSelectedValue = value;
            }
        }
        /// <summary>
        /// The single SQL report options mirror the job report set but use separate ReportSQL keys.
        /// Saving one report kind never writes the other kind's keys.
        /// </summary>
        public ChkProp ReportSQLText
        {
            get
            {
                return FReportSQLText;
            }
        }

        public ChkProp ReportSQLExecutionPlan
        {
            get
            {
                return FReportSQLExecutionPlan;
            }
        }

        public ChkProp ReportSQLClassifi
        {
            get
            {
                return FReportSQLClassifi;
            }
        }

        public ChkProp ReportSQLConversion
        {
            get
            {
                return FReportSQLConversion;
            }
        }

        public ChkProp ReportSQLPosition
        {
            get
            {
                return FReportSQLPosition;
            }
        }
        public ChkProp ReportSQLPARepository
        {
            get
            {
                return FReportSQLPARepository;
            }
        }
        public ChkProp ReportSQLSelectedPA
        {
            get
            {
                return FReportSQLSelectedPA;
            }
            set
            {
                FReportSQLSelectedPA = value;
            }
        }
        public RadProp_Generic<TPlanImageMode> ReportSQLImageModeSelectedValue
        {
            get
            {
                return FReportSQLImageModeSelectedValue;
            }
            set
            {
                FReportSQLImageModeSelectedValue = value;
            }
        }
        /// <summary>
        /// All three group report options have setters. None of the setters writes to the store;
        /// only SaveGroupReportOptions does.
        /// </summary>
        public ChkProp ReportGroupJobStatus
        {
            get
            {
                return FReportGroupJobStatus;
            }
            set
            {
                FReportGroupJobStatus = value;
            }
        }

        public ChkProp ReportGroupSQLClassification
        {
            get
            {
                return FReportGroupSQLClassification;
            }
            set
            {
                FReportGroupSQLClassification = value;
            }
        }
        public ChkProp ReportGroupJobType
        {
            get
            {
                return FReportGroupJobType;
            }
            set
            {
                FReportGroupJobType = value;
            }
        }

        /// <summary>
        /// This is the only option here that persists immediately. An actual change writes "T" or
        /// "F" under the ShowAddJobDesc key.
        /// </summary>
        public bool ShowAddJobDesc
        {
            get
            {
                return FShowAddJobDesc;
            }

            set
            {
                // Skips the write when the value is unchanged, so setting true twice in a row
                // calls the store only once.
                if (FShowAddJobDesc != value)
                {
                    FShowAddJobDesc = value;
                    // Uses the same "T"/"F" encoding that the Save methods use for ChkProp flags
                    // and that GetBolParameterValue reads at load.
                    if (FShowAddJobDesc)
                        TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ShowAddJobDesc, "T");
                    else
                        TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ShowAddJobDesc, "F");
                }
            }
        }

        /// <summary>
        /// Setting this changes only memory. The new text reaches the store on the next call to
        /// SaveValuesToReg.
        /// </summary>
        public string ContinChar
        {
            get
            {
                return FContinChar;
            }

            set
            {
                if (FContinChar != value)
                {
                    FContinChar = value;
                }
            }
        }

        /// <summary>
        /// Writes the scanner options: the four flags SkipComments, SkipDual, WholeWord and
        /// AutoScanJob, then the skip count, then the continuation text. The report options and
        /// ShowAddJobDesc are not written here.
        /// </summary>
        public void SaveValuesToReg()
        {
            // Each flag maps to "T" when true and "F" when false. These writes are not wrapped in
            // a try, so an exception from one of them ends the method and leaves the later keys
            // unwritten.
            if (FSkipComments.Value)
            {
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.SkipComments, "T");
            }
            else
            {
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.SkipComments, "F");
            }
            if (FSkipDual.Value)
            {
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.SkipDual, "T");
            }
            else
            {
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.SkipDual, "F");
            }
            if (FWholeWord.Value)
            {
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.WholeWord, "T");
            }
            else
            {
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.WholeWord, "F");
            }
            if (FAutoScanJob.Value)
            {
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AutoScanJob, "T");
            }
            else
            {
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.AutoScanJob, "F");
            }
            // A failure while storing the skip count is caught and ignored. ContinChar below is
            // still written, but the caller gets no sign that the count was not saved.
            try
            {
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.CharSkipped, FCharSkipped.Value.ToString());
            }
            catch (System.Exception)
            {
            }
            // Written exactly as held in memory, outside any try. An exception here propagates to
            // the caller.
            TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ContinChar, FContinChar);
        }

        /// <summary>
        /// Writes the eight job report flags as "T" or "F", then the job image mode. No write is
        /// guarded, so an exception stops the method and the remaining keys are left unwritten.
        /// </summary>
        public void SaveJobReportOptions()
        {
            if (FReportJobSQLClassifi.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobSQLClassifi, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobSQLClassifi, "F");

            if (FReportJobSQLConversion.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobSQLConversion, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobSQLConversion, "F");

            if (FReportJobSQLExecutionPlan.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobSQLExecutionPlan, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobSQLExecutionPlan, "F");

            if (FReportJobSQLPosition.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobSQLPosition, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobSQLPosition, "F");

            if (FReportJobSQLPARepository.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobSQLPARepository, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobSQLPARepository, "F");

            if (FReportJobSQLText.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobSQLText, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobSQLText, "F");
            // The selected-PA flag may have been replaced through its setter. The field is read
            // here, so the current object's Value is the one stored.
            if (FReportJobSQLSelectedPA.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobSQLSelectedPA, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobSQLSelectedPA, "F");

            // The chart flag is saved under ReportJobChartSQLClassifi, the same key it was loaded
            // from.
            if (FReportJobChartSQLClassification.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobChartSQLClassifi, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobChartSQLClassifi, "F");

            // Saved as the enum's name through ToString. For example, TPlanImageMode.Local is
            // written as "Local", which the TryParse in the field initializer turns back into the
            // same member.
            TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportJobSQLImageModeSelectedValue, FReportJobSQLImageModeSelectedValue.Value.ToString());
        }

        /// <summary>
        /// Follows the same pattern as SaveJobReportOptions for the single SQL report: seven flags,
        /// then the image mode, each under its own ReportSQL key. This group has no chart flag.
        /// </summary>
        public void SaveSQLReportOptions()
        {
            if (FReportSQLClassifi.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportSQLClassifi, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportSQLClassifi, "F");

            if (FReportSQLConversion.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportSQLConversion, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportSQLConversion, "F");

            if (FReportSQLExecutionPlan.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportSQLExecutionPlan, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportSQLExecutionPlan, "F");

            if (FReportSQLPosition.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportSQLPosition, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportSQLPosition, "F");

            if (FReportSQLPARepository.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportSQLPARepository, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportSQLPARepository, "F");

            if (FReportSQLText.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportSQLText, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportSQLText, "F");
            // As with the job report, the field may have been replaced through the setter, and its
            // current Value is the one written.
            if (FReportSQLSelectedPA.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportSQLSelectedPA, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportSQLSelectedPA, "F");

            // The SQL report image mode goes to its own key, so this write leaves the stored job
            // report mode unchanged.
            TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportSQLImageModeSelectedValue, FReportSQLImageModeSelectedValue.Value.ToString());
        }

        /// <summary>
        /// Writes only the three group chart flags, as "T" or "F". This report kind has no image
        /// mode. As in the other Save methods, an exception stops the remaining writes.
        /// </summary>
        public void SaveGroupReportOptions()
        {
            if (FReportGroupJobStatus.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportGroupJobStatus, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportGroupJobStatus, "F");

            // Stored under ReportGroupSQLClass, the same key used when this option was loaded.
            if (FReportGroupSQLClassification.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportGroupSQLClass, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportGroupSQLClass, "F");

            if (FReportGroupJobType.Value)
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportGroupJobType, "T");
            else
                TConnectionManager.SetParameterValue(TParaBase.ParameterKey.ReportGroupJobType, "F");
        }
    }
}
