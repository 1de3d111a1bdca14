/*
 * Holds one scanned SQL statement and converts it to and from an SQL XML element. Small immutable
 * holders carry the text, the classification, the source position and the repository session. TSQL
 * keeps each field null or -1 until it is set. toXML writes only the fields that were set.
 * FillDataFromXML overwrites only the fields found in the XML, so a TSQL can be built up from
 * several XML fragments in turn. Reading a property never marks a field as set, because missing
 * holders are returned as new defaults that are not stored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Foundation;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>
    /// Immutable wrapper around the statement text. SQLText may be null.
    /// </summary>
    public class TSQLText
    {
        public TSQLText(string aSQLText)
        {
            SQLText = aSQLText;
        }

        public string SQLText { get; private set; }
    }

    public class TSQLClassification
    {
        public TSQLClassification(TClassificationType aType, string aRuleTitle, string aRuleDesc)
        {
            ClassificationType = aType;
            // Null rule texts become empty strings, so readers and the XML writer never see null.
            RuleTitle = aRuleTitle ?? string.Empty;
            RuleDesc = aRuleDesc ?? string.Empty;
        }

        public TClassificationType ClassificationType { get; private set; }
        public string RuleTitle { get; private set; }
        public string RuleDesc { get; private set; }

        /// <summary>
        /// The name written in the XML: SIMPLE, COMPLEX, PROBLEMATIC, INVALID or UNKNOWN.
        /// </summary>
        public static string TypeToString(TClassificationType aType)
        {
            switch (aType)
            {
                case TClassificationType.SIMPLE: return "SIMPLE";
                case TClassificationType.COMPLEX: return "COMPLEX";
                case TClassificationType.PROBLEMATIC: return "PROBLEMATIC";
                case TClassificationType.INVALID: return "INVALID";
                default: return "UNKNOWN";
            }
        }

        /// <summary>
        /// The match ignores case, so "complex" gives COMPLEX. An empty or unknown name, such as a
        /// missing Type attribute, gives UNKNOWN.
        /// </summary>
        public static TClassificationType StringToType(string aText)
        {
            TClassificationType vType;
            if (Enum.TryParse(aText, true, out vType))
                return vType;
            return TClassificationType.UNKNOWN;
        }
    }

    /// <summary>
    /// Where the SQL starts in its source; -1 = not known.
    /// </summary>
    public class TSQLPosition
    {
        public TSQLPosition(int aLine, int aColumn)
        {
            Line = aLine;
            Column = aColumn;
        }

        public int Line { get; private set; }
        public int Column { get; private set; }
    }

    /// <summary>
    /// The session a repository SQL came from.
    /// </summary>
    public class TPARepositoryInfo
    {
        public TPARepositoryInfo(string aInstanceName, string aServerName, string aOSUserName, string aProgramName)
        {
            InstanceName = aInstanceName ?? string.Empty;
            ServerName = aServerName ?? string.Empty;
            OSUserName = aOSUserName ?? string.Empty;
            ProgramName = aProgramName ?? string.Empty;
        }

        public string InstanceName { get; private set; }
        public string ServerName { get; private set; }
        public string OSUserName { get; private set; }
        public string ProgramName { get; private set; }
    }

    /// <summary>
    /// One scanned SQL statement, read from and written to its SQL element.
    /// Fields never set are not written, so a request carries only what the
    /// caller set; reading merges the fields present into the object.
    /// </summary>
    public class TSQL
    {
        /// <summary>
        /// A null field means "never set". toXML relies on this to leave the element out, so the
        /// public getters below substitute defaults instead of assigning these fields.
        /// </summary>
        private int FSQLID;
        private string FSQLName;
        private string FUserComments;
        private TSQLText FOriginalSQL;
        private TSQLText FConvertedSQL;
        private TSQLClassification FClassification;
        private TSQLPosition FSQLPos;
        private double FSQLRunCost;
        private string FPlanXML;
        private string FDBMSXPlan;
        private List<THtmlPage> FSQLInfo;
        private TPARepositoryInfo FPARepInfo;

        public TSQL()
        {
            // -1 marks both an unknown ID and a missing cost. toXML leaves the cost out when it is
            // exactly -1, but it always writes SQLID.
            FSQLID = -1;
            FSQLRunCost = -1;
        }

        public TSQL(string aXML)
            : this()
        {
            FillDataFromXML(aXML);
        }

        public int SQLID { get { return FSQLID; } set { FSQLID = value; } }
        public string SQLName { get { return FSQLName ?? string.Empty; } set { FSQLName = value ?? string.Empty; } }
        public string UserComments { get { return FUserComments ?? string.Empty; } set { FUserComments = value ?? string.Empty; } }

        /// <summary>
        /// The default TSQLText(null) is created fresh and not stored, so reading OriginalSQL on an
        /// empty TSQL does not make toXML write an OriginalSQL element.
        /// </summary>
        public TSQLText OriginalSQL { get { return FOriginalSQL ?? new TSQLText(null); } set { FOriginalSQL = value; } }
        /// <summary>SQLText is null when the SQL was not converted.</summary>
        public TSQLText ConvertedSQL { get { return FConvertedSQL ?? new TSQLText(null); } set { FConvertedSQL = value; } }
        /// <summary>
        /// True only when the converted text is non-empty. FillDataFromXML turns an empty
        /// ConvertedSQL into null, so an empty element also reads as "no conversion".
        /// </summary>
        public bool HasConversion { get { return !string.IsNullOrEmpty(ConvertedSQL.SQLText); } }

        public TSQLClassification Classification
        {
            // An unset classification reads as UNKNOWN with empty rule texts, but it is still not
            // written.
            get { return FClassification ?? new TSQLClassification(TClassificationType.UNKNOWN, null, null); }
            set { FClassification = value; }
        }
        public TClassificationType ClassificationType { get { return Classification.ClassificationType; } }

        /// <summary>
        /// An unset position reads as line -1, column -1.
        /// </summary>
        public TSQLPosition SQLPos { get { return FSQLPos ?? new TSQLPosition(-1, -1); } set { FSQLPos = value; } }
        public int Line { get { return SQLPos.Line; } }
        public int Col { get { return SQLPos.Column; } }

        /// <summary>-1 = no cost.</summary>
        public double SQLRunCost { get { return FSQLRunCost; } set { FSQLRunCost = value; } }
        public string PlanXML { get { return FPlanXML ?? string.Empty; } set { FPlanXML = value; } }
        public string DBMSXPlan { get { return FDBMSXPlan ?? string.Empty; } set { FDBMSXPlan = value; } }

        /// <summary>The information pages (Title and html in XmlDoc).</summary>
        public List<THtmlPage> SQLInfo
        {
            // Unlike the other getters, this one stores the new list. toXML still skips an empty
            // list, so a read without any add writes nothing.
            get { return FSQLInfo ?? (FSQLInfo = new List<THtmlPage>()); }
            set { FSQLInfo = value; }
        }

        /// <summary>Null when the SQL has no repository information.</summary>
        public TPARepositoryInfo PARepInfo { get { return FPARepInfo; } set { FPARepInfo = value; } }

        /// <summary>
        /// One page per information page, named aPrefix + "Page1", "Page2", ..., with the page
        /// html in XmlDoc.
        /// </summary>
        public List<THtmlPage> SQLInfoToXMLs(string aPrefix)
        {
            // Copies Title and XmlDoc into new pages, so the returned list does not share page
            // objects with SQLInfo. For example, prefix "Plan" with two pages gives "PlanPage1"
            // and "PlanPage2".
            List<THtmlPage> vPages = new List<THtmlPage>();
            for (int i = 0; i < SQLInfo.Count; i++)
            {
                THtmlPage vPage = new THtmlPage(aPrefix + "Page" + (i + 1).ToString());
                vPage.Title = SQLInfo[i].Title;
                vPage.XmlDoc = SQLInfo[i].XmlDoc;
                vPages.Add(vPage);
            }
            return vPages;
        }

        /// <summary>
        /// The information pages carry their own texts, so nothing needs embedding.
        /// </summary>
        public static void EmbedLocalizableText(XmlWriter aWriter)
        {
        }

        public string toXML()
        {
            StringBuilder vSB = new StringBuilder();
            using (XmlWriter vWriter = XmlWriter.Create(vSB, TXMLOperator.InterWriteSettings))
            {
                vWriter.WriteStartElement("SQL");
                // SQLID is written even when it is -1, so every SQL element carries an ID.
                vWriter.WriteElementString("SQLID", FSQLID.ToString(CultureInfo.InvariantCulture));
                if (FSQLName != null)
                    CommonScanJob.WriteText(vWriter, "SQLName", FSQLName);
                if (FUserComments != null)
                    CommonScanJob.WriteText(vWriter, "UserComments", FUserComments);
                if (FOriginalSQL != null)
                    CommonScanJob.WriteText(vWriter, "OriginalSQL", FOriginalSQL.SQLText);
                if (FConvertedSQL != null)
                    CommonScanJob.WriteText(vWriter, "ConvertedSQL", FConvertedSQL.SQLText);
                if (FClassification != null)
                {
                    vWriter.WriteStartElement("Classification");
                    vWriter.WriteAttributeString("Type", TSQLClassification.TypeToString(FClassification.ClassificationType));
                    CommonScanJob.WriteText(vWriter, "RuleTitle", FClassification.RuleTitle);
                    CommonScanJob.WriteText(vWriter, "RuleDesc", FClassification.RuleDesc);
                    vWriter.WriteEndElement();
                }
                if (FSQLPos != null)
                {
                    vWriter.WriteStartElement("Position");
                    vWriter.WriteAttributeString("Line", FSQLPos.Line.ToString(CultureInfo.InvariantCulture));
                    vWriter.WriteAttributeString("Column", FSQLPos.Column.ToString(CultureInfo.InvariantCulture));
                    vWriter.WriteEndElement();
                }
                if (FSQLRunCost != -1)
                    vWriter.WriteElementString("Cost", FSQLRunCost.ToString("R", CultureInfo.InvariantCulture));
                if (FPlanXML != null)
                    CommonScanJob.WriteText(vWriter, "PlanXML", FPlanXML);
                if (FDBMSXPlan != null)
                    CommonScanJob.WriteText(vWriter, "DBMSXPlan", FDBMSXPlan);
                if (FSQLInfo != null && FSQLInfo.Count > 0)
                {
                    vWriter.WriteStartElement("SQLInfo");
                    foreach (THtmlPage vPage in FSQLInfo)
                    {
                        vWriter.WriteStartElement("Page");
                        vWriter.WriteAttributeString("Title", vPage.Title ?? string.Empty);
                        // The page html is HTML-encoded and then wrapped in CDATA. FillDataFromXML
                        // reverses this with HtmlDecode on the element's inner text.
                        vWriter.WriteCData(TXMLOperator.HtmlEncode(vPage.XmlDoc));
                        vWriter.WriteEndElement();
                    }
                    vWriter.WriteEndElement();
                }
                if (FPARepInfo != null)
                {
                    vWriter.WriteStartElement("PARepInfo");
                    vWriter.WriteAttributeString("InstanceName", FPARepInfo.InstanceName);
                    vWriter.WriteAttributeString("ServerName", FPARepInfo.ServerName);
                    vWriter.WriteAttributeString("OSUserName", FPARepInfo.OSUserName);
                    vWriter.WriteAttributeString("ProgramName", FPARepInfo.ProgramName);
                    vWriter.WriteEndElement();
                }
                vWriter.WriteEndElement();
            }
            // a leading newline keeps SQL elements written one after another apart
            return Environment.NewLine + vSB.ToString();
        }

        /// <summary>
        /// Takes the fields present in the first SQL element of aXML; the others keep their
        /// values. An empty ConvertedSQL means no conversion.
        /// </summary>
        public void FillDataFromXML(string aXML)
        {
            XmlDocument vDoc = new SecurityXmlDocument();
            vDoc.LoadXml(aXML);
            // A document whose root is SQL is read directly. Otherwise the first SQL element
            // anywhere in the document, in document order, is used: for <Job><SQL/><SQL/></Job>
            // this is the first one, and the others are ignored.
            XmlElement vSQL = vDoc.DocumentElement.Name == "SQL"
                ? vDoc.DocumentElement : vDoc.DocumentElement.SelectSingleNode("//SQL") as XmlElement;
            if (vSQL == null)
                return;

            string vText = CommonScanJob.ReadText(vSQL, "SQLID");
            int vInt;
            // The text is trimmed and parsed in invariant culture. An SQLID that cannot be parsed
            // keeps the old value.
            if (vText != null && int.TryParse(vText.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out vInt))
                FSQLID = vInt;
            // A missing element keeps the current value, which is what lets several reads merge
            // into one object.
            FSQLName = CommonScanJob.ReadText(vSQL, "SQLName") ?? FSQLName;
            FUserComments = CommonScanJob.ReadText(vSQL, "UserComments") ?? FUserComments;
            vText = CommonScanJob.ReadText(vSQL, "OriginalSQL");
            if (vText != null)
                FOriginalSQL = new TSQLText(vText);
            vText = CommonScanJob.ReadText(vSQL, "ConvertedSQL");
            if (vText != null)
                FConvertedSQL = new TSQLText(vText == string.Empty ? null : vText);

            XmlElement vElement = vSQL["Classification"];
            if (vElement != null)
                FClassification = new TSQLClassification(TSQLClassification.StringToType(vElement.GetAttribute("Type")),
                    CommonScanJob.ReadText(vElement, "RuleTitle"), CommonScanJob.ReadText(vElement, "RuleDesc"));

            vElement = vSQL["Position"];
            if (vElement != null)
                FSQLPos = new TSQLPosition(ReadInt(vElement.GetAttribute("Line")), ReadInt(vElement.GetAttribute("Column")));

            vText = CommonScanJob.ReadText(vSQL, "Cost");
            double vDouble;
            if (vText != null && double.TryParse(vText.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out vDouble))
                FSQLRunCost = vDouble;
            FPlanXML = CommonScanJob.ReadText(vSQL, "PlanXML") ?? FPlanXML;
            FDBMSXPlan = CommonScanJob.ReadText(vSQL, "DBMSXPlan") ?? FDBMSXPlan;

            vElement = vSQL["SQLInfo"];
            if (vElement != null)
            {
                // A present SQLInfo replaces the whole page list instead of appending to it. An
                // SQLInfo element with no pages leaves an empty list.
                FSQLInfo = new List<THtmlPage>();
                foreach (XmlNode vNode in vElement.ChildNodes)
                {
                    // Skips whitespace, comments and any child element that is not a Page.
                    if (vNode.NodeType != XmlNodeType.Element || vNode.Name != "Page")
                        continue;
                    THtmlPage vPage = new THtmlPage(string.Empty);
                    vPage.Title = ((XmlElement)vNode).GetAttribute("Title");
                    vPage.XmlDoc = TXMLOperator.HtmlDecode(vNode.InnerText);
                    FSQLInfo.Add(vPage);
                }
            }

            vElement = vSQL["PARepInfo"];
            if (vElement != null)
                FPARepInfo = new TPARepositoryInfo(vElement.GetAttribute("InstanceName"), vElement.GetAttribute("ServerName"),
                    vElement.GetAttribute("OSUserName"), vElement.GetAttribute("ProgramName"));
        }

        /// <summary>
        /// Unlike SQLID, the text is not trimmed here. "12" gives 12, while "", " 12" or "x" give
        /// -1.
        /// </summary>
        private static int ReadInt(string aText)
        {
            int vResult;
            return int.TryParse(aText, NumberStyles.Integer, CultureInfo.InvariantCulture, out vResult) ? vResult : -1;
        }
    }
}
