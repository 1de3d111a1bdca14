using System;
using Microsoft.Win32;

namespace Quest.Tuning.Preferences
{
    /// <summary>
    /// Stored preferences: values under HKCU\Software\QuestTuning\Parameters (Mono keeps the
    /// registry in files under the user's home), and the property holders of option dialogs.
    /// </summary>
    public class TParaBase
    {
        private static readonly object FLock = new object();
        private static RegistryKey FParameterKey;

        /// <summary>Preference names; each is stored as a value of that name under regHKCUParameter.</summary>
        public enum ParameterKey
        {
            SkipComments,
            SkipDual,
            WholeWord,
            CharSkipped,
            ContinChar,
            AutoScanJob,
            ShowAddJobDesc,
            ReportJobSQLText,
            ReportJobSQLExecutionPlan,
            ReportJobSQLClassifi,
            ReportJobSQLConversion,
            ReportJobSQLPosition,
            ReportJobSQLPARepository,
            ReportJobSQLSelectedPA,
            ReportJobChartSQLClassifi,
            ReportJobSQLImageModeSelectedValue,
            ReportSQLText,
            ReportSQLExecutionPlan,
            ReportSQLClassifi,
            ReportSQLConversion,
            ReportSQLPosition,
            ReportSQLPARepository,
            ReportSQLSelectedPA,
            ReportSQLImageModeSelectedValue,
            ReportGroupJobStatus,
            ReportGroupSQLClass,
            ReportGroupJobType
        }

        /// <summary>HKCU\Software\QuestTuning\Parameters (created when missing).</summary>
        public static RegistryKey regHKCUParameter
        {
            get
            {
                lock (FLock)
                {
                    if (FParameterKey == null)
                        FParameterKey = Registry.CurrentUser.CreateSubKey(@"Software\QuestTuning\Parameters");
                    return FParameterKey;
                }
            }
        }

        /// <summary>A check box option (aName is its display text).</summary>
        public class ChkProp
        {
            public ChkProp(string aName, bool aValue)
            {
                Value = aValue;
            }

            public bool Value { get; set; }
        }

        /// <summary>A number option kept within aMin..aMax (aName is its display text, aStep the spin step).</summary>
        public class SpeProp
        {
            private readonly int FValue;

            public SpeProp(string aName, int aValue, int aMin, int aMax, int aStep)
            {
                FValue = Math.Min(Math.Max(aValue, aMin), aMax);
            }

            public int Value
            {
                get { return FValue; }
            }
        }

        /// <summary>A choice among the values of T (aName is its display text).</summary>
        public class RadProp_Generic<T>
        {
            public RadProp_Generic(string aName, T aValue)
            {
                Value = aValue;
            }

            public T Value { get; set; }
        }
    }
}
