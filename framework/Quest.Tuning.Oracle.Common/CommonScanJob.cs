/*
 * Models one scan job and converts it to and from a Job XML element, storing text fields as
 * HTML-encoded CDATA and writing type and subtype as enum names. LoadFromXML overlays only what
 * the element contains onto the current values. The XML constructor therefore starts from the
 * parameterless defaults: ID and size -1, type and subtype Undefined. The static WriteText and
 * ReadText are shared with the Inspector group and job classes of this namespace, so their
 * encoding must stay symmetrical. getCurrID hands out process-wide numbers from one shared
 * counter.
 */
using System;
using System.Text;
using System.Threading;
using System.Xml;
using Quest.Tuning.Common;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>
    /// A scan job as the add-job wizard builds it and the ScanAddJobs reply returns it:
    /// Job JobType SubType Size with ID, Name, FromGroupID, FromJobID, SchemaOrPath, ParsingSchema.
    /// For FILE jobs SchemaOrPath is the folder and Name the file; for DB_OBJECT jobs the owner and
    /// the object; for PUSHED_SQL jobs FromGroupID/FromJobID name the Inspector group/job.
    /// </summary>
    public class CommonScanJob
    {
        /// <summary>
        /// Shared by every instance and thread; only getCurrID changes it, and it starts again from
        /// 0 in each process.
        /// </summary>
        private static int FCurrID = 0;

        protected string FName;
        protected string FFromGroupID;
        protected string FFromJobID;
        protected int FJobID;
        protected TCommonScanJobType FJobType;
        protected TCommonScanJobSubType FJobSubType;
        protected int FJobSize;
        protected string FSchemaOrPath;
        protected string FParsingSchema;
        /// <summary>
        /// Filled only from a ConnectionProfileForPA element by LoadFromXML; toXML writes no such
        /// element, and the property has no setter.
        /// </summary>
        protected string FTelsanixPARepo_ConnectionProfileForPA;

        public CommonScanJob()
        {
            // -1 marks an ID and a size not yet known, and toXML still writes them as "-1".
            FJobID = -1;
            FJobType = TCommonScanJobType.Undefined;
            FJobSubType = TCommonScanJobSubType.Undefined;
            FJobSize = -1;
        }

        public CommonScanJob(XmlElement aJob)
            : this()
        {
            LoadFromXML(aJob);
        }

        /// <summary>
        /// A new number on every call (1, 2, 3, ...), thread-safe.
        /// </summary>
        public static int getCurrID()
        {
            return Interlocked.Increment(ref FCurrID);
        }

        /// <summary>
        /// The enum name, read back by Enum.Parse; aliased values give their main name.
        /// </summary>
        public static string CommonScanJobTypetoString(TCommonScanJobType aType)
        {
            switch (aType)
            {
                // Aliases share the value of their main name, so the FILE case also catches File,
                // AWR and AddScanSource. AWR therefore becomes "FILE", which Enum.Parse reads back
                // as the same value.
                case TCommonScanJobType.FILE: return "FILE";
                case TCommonScanJobType.DB_OBJECT: return "DB_OBJECT";
                case TCommonScanJobType.PUSHED_SQL: return "PUSHED_SQL";
                default: return aType.ToString();
            }
        }

        public static string CommonScabJobSubTypetoString(TCommonScanJobSubType aSubType)
        {
            // Aliases such as None or DBObjectView land on their main names, "Undefined" and
            // "VIEW". INSPECTOR has no case, so it falls to ToString and gives "INSPECTOR".
            switch (aSubType)
            {
                case TCommonScanJobSubType.Undefined: return "Undefined";
                case TCommonScanJobSubType.SQLplus: return "SQLplus";
                case TCommonScanJobSubType.COBOL: return "COBOL";
                case TCommonScanJobSubType.BINARY: return "BINARY";
                case TCommonScanJobSubType.PROCEDURE: return "PROCEDURE";
                case TCommonScanJobSubType.PACKAGE: return "PACKAGE";
                case TCommonScanJobSubType.FUNCTION: return "FUNCTION";
                case TCommonScanJobSubType.TRIGGER: return "TRIGGER";
                case TCommonScanJobSubType.VIEW: return "VIEW";
                case TCommonScanJobSubType.MATERIALIZED_VIEW: return "MATERIALIZED_VIEW";
                default: return aSubType.ToString();
            }
        }

        public int JobID { get { return FJobID; } set { FJobID = value; } }
        public TCommonScanJobType JobType { get { return FJobType; } set { FJobType = value; } }
        public TCommonScanJobSubType JobSubType { get { return FJobSubType; } set { FJobSubType = value; } }
        public string Name { get { return FName; } set { FName = value; } }
        public string FromGroupID { get { return FFromGroupID; } set { FFromGroupID = value; } }
        public string FromJobID { get { return FFromJobID; } set { FFromJobID = value; } }
        public string ParsingSchema { get { return FParsingSchema; } set { FParsingSchema = value; } }
        public string PathORSchema { get { return FSchemaOrPath; } set { FSchemaOrPath = value; } }
        public int JobSize { get { return FJobSize; } set { FJobSize = value; } }

        /// <summary>JobSize's unit, which the module's reports print as kilobytes: a byte count in kilobytes, rounded up.</summary>
        public static int SizeInKB(long aBytes)
        {
            // Rounds up by adding 1023 before integer division: 0 bytes gives 0, 1 and 1024 bytes
            // give 1, and 1025 gives 2. Results above int.MaxValue kilobytes are clamped to
            // int.MaxValue.
            return (int)Math.Min(int.MaxValue, (aBytes + 1023) / 1024);
        }
        public string TelsanixPARepo_ConnectionProfileForPA { get { return FTelsanixPARepo_ConnectionProfileForPA; } }

        /// <summary>
        /// One Job element (no XML declaration); null texts are written empty.
        /// </summary>
        public virtual string toXML()
        {
            StringBuilder vSB = new StringBuilder();
            using (XmlWriter vWriter = XmlWriter.Create(vSB, TXMLOperator.InterWriteSettings))
            {
                vWriter.WriteStartElement("Job");
                // Undefined type and subtype are left out entirely, while Size and ID are always
                // written.
                if (FJobType != TCommonScanJobType.Undefined)
                    vWriter.WriteAttributeString("JobType", CommonScanJobTypetoString(FJobType));
                if (FJobSubType != TCommonScanJobSubType.Undefined)
                    vWriter.WriteAttributeString("SubType", CommonScabJobSubTypetoString(FJobSubType));
                vWriter.WriteAttributeString("Size", FJobSize.ToString());
                vWriter.WriteElementString("ID", FJobID.ToString());
                WriteText(vWriter, "Name", FName);
                WriteText(vWriter, "FromGroupID", FFromGroupID);
                WriteText(vWriter, "FromJobID", FFromJobID);
                WriteText(vWriter, "SchemaOrPath", FSchemaOrPath);
                WriteText(vWriter, "ParsingSchema", FParsingSchema);
                vWriter.WriteEndElement();
            }
            return vSB.ToString();
        }

        internal static void WriteText(XmlWriter aWriter, string aName, string aValue)
        {
            aWriter.WriteStartElement(aName);
            // Values are HTML-encoded inside CDATA, and ReadText undoes this with HtmlDecode, so
            // the two must change together.
            aWriter.WriteCData(TXMLOperator.HtmlEncode(aValue));
            aWriter.WriteEndElement();
        }

        /// <summary>
        /// HTML-decoded text of the child aName, or null when there is none.
        /// </summary>
        internal static string ReadText(XmlElement aParent, string aName)
        {
            // The indexer returns the first child element with that exact name, so any repeats
            // after it are ignored.
            XmlElement vChild = aParent[aName];
            return vChild == null ? null : TXMLOperator.HtmlDecode(vChild.InnerText);
        }

        /// <summary>
        /// Takes the fields present in a Job element; absent ones keep their values.
        /// </summary>
        public void LoadFromXML(XmlElement aJob)
        {
            string vText = aJob.GetAttribute("JobType");
            if (vText != string.Empty)
            {
                // The type name is matched case-sensitively, while SubType below is matched
                // ignoring case. An unknown name in either resets the field to Undefined rather
                // than keeping its old value.
                try { FJobType = (TCommonScanJobType)Enum.Parse(typeof(TCommonScanJobType), vText); }
                catch (ArgumentException) { FJobType = TCommonScanJobType.Undefined; }
            }
            vText = aJob.GetAttribute("SubType");
            if (vText != string.Empty)
            {
                try { FJobSubType = (TCommonScanJobSubType)Enum.Parse(typeof(TCommonScanJobSubType), vText, true); }
                catch (ArgumentException) { FJobSubType = TCommonScanJobSubType.Undefined; }
            }
            vText = aJob.GetAttribute("Size");
            // A Size that is present but not a number sets FJobSize to 0, because TryParse writes
            // its out argument on failure; the same holds for ID below.
            if (vText != string.Empty)
                int.TryParse(vText, out FJobSize);
            vText = ReadText(aJob, "ID");
            if (vText != null)
                int.TryParse(vText, out FJobID);
            // The ?? keeps the current value only when ReadText returns null, that is, when the
            // element is absent.
            FName = ReadText(aJob, "Name") ?? FName;
            FFromGroupID = ReadText(aJob, "FromGroupID") ?? FFromGroupID;
            FFromJobID = ReadText(aJob, "FromJobID") ?? FFromJobID;
            FSchemaOrPath = ReadText(aJob, "SchemaOrPath") ?? FSchemaOrPath;
            FParsingSchema = ReadText(aJob, "ParsingSchema") ?? FParsingSchema;
            FTelsanixPARepo_ConnectionProfileForPA = ReadText(aJob, "ConnectionProfileForPA") ?? FTelsanixPARepo_ConnectionProfileForPA;
        }
    }
}
