// Stand-in for the native scan engine: its repository of groups, jobs, scanned SQL and Inspector jobs in one XML file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace QTScanLib
{
    internal class TRepoSql
    {
        public int ID;
        public string Name = "";
        public string Comments = "";
        public string Text = "";
        public string Class = "SIMPLE";
        public string RuleTitle = "";
        public string RuleDesc = "";
        public int Line = -1;
        public int Column = -1;
        public string FromSQLID = "";
    }

    internal class TRepoJob
    {
        public int ID;
        public string JobType = "";
        public string SubType = "";
        public int EliSQL;
        public int Size = -1;
        public string Name = "", SchemaOrPath = "", ParsingSchema = "", Remark = "";
        public string FromGroupID = "", FromJobID = "", FromSQLID = "";
        public string Status = "Blank";
        public string StatusSubType = "";
        public string StatusText = "";
        public int Percent;
        public int NoPlan = -1, Prob = -1, Complex = -1, Simple = -1;
        public string Start = "";
        public double Duration;
        public List<TRepoSql> SQLs = new List<TRepoSql>();

        public TRepoJob Clone()
        {
            TRepoJob c = (TRepoJob)MemberwiseClone();
            c.SQLs = new List<TRepoSql>(SQLs);
            return c;
        }

        /// <summary>
        /// Drops the scanned SQL and resets counts and status (a new job, or its scan settings changed).
        /// </summary>
        public void ClearResults(string aStatus)
        {
            SQLs.Clear();
            // no SQL left, so the counts are 0 (the screen keeps the counts it had when sent -1)
            NoPlan = Prob = Complex = Simple = 0;
            Status = aStatus;
            StatusSubType = "";
            StatusText = "";
            Percent = 0;
            Start = "";
            Duration = 0;
        }
    }

    internal class TRepoGroup
    {
        public string ID = "", Name = "", Desc = "", ConnectionProfile = "", Modified = "";
        public int NextJobID;
        public List<TRepoJob> Jobs = new List<TRepoJob>();

        public TRepoJob Job(int aID)
        {
            return Jobs.Find(j => j.ID == aID);
        }
    }

    internal class TInspJob
    {
        public string ID = "", Name = "";
        public List<KeyValuePair<string, string>> SQLs = new List<KeyValuePair<string, string>>(); // (SQL ID, text)
    }

    internal class TInspGroup
    {
        public string ID = "", Name = "";
        public List<TInspJob> Jobs = new List<TInspJob>();
    }

    /// <summary>
    /// The engine's repository: ScanRepository.xml in the scan data directory
    /// (TParaComm.Instance.ScanDataDirectory, read again for every command). Loaded and saved
    /// whole, under Lock. Format (attributes hold the short values, elements the texts):
    /// <code>
    /// &lt;ScanRepository NextGroupID="2"&gt;
    ///   &lt;Group ID="1" Name="Sources" Desc="" ConnectionProfile="ConnectionProfile:SCOTT@ORCL" Modified="2024-05-01T10:00:00" NextJobID="1"&gt;
    ///     &lt;Job ID="0" JobType="FILE" SubType="SQLplus" EliSQL="0" Size="120" Name="orders.sql" SchemaOrPath="/src"
    ///          ParsingSchema="" Remark="" FromGroupID="" FromJobID="" FromSQLID="" Status="Completed" StatusSubType=""
    ///          StatusText="" Percent="100" NoPlan="0" Prob="1" Complex="0" Simple="1" Start="2024-05-01T10:01:00" Duration="0.00001"&gt;
    ///       &lt;SQL ID="0" Name="" Comments="" Class="SIMPLE" RuleTitle="" RuleDesc="" Line="3" Column="1" FromSQLID=""&gt;select ...&lt;/SQL&gt;
    ///     &lt;/Job&gt;
    ///   &lt;/Group&gt;
    ///   &lt;InspGroup ID="1" Name="Production"&gt;              (Inspector groups; a test writes these)
    ///     &lt;InspJob ID="3" Name="Top SQL"&gt;
    ///       &lt;SQL ID="0"&gt;select * from emp where empno = :1&lt;/SQL&gt;
    ///     &lt;/InspJob&gt;
    ///   &lt;/InspGroup&gt;
    /// &lt;/ScanRepository&gt;
    /// </code>
    /// Every attribute is optional (defaults: empty text, -1 counts, Status Blank).
    /// </summary>
    internal class TScanRepository
    {
        public static readonly object Lock = new object();
        public const string C_FileName = "ScanRepository.xml";

        public int NextGroupID = 1;
        public List<TRepoGroup> Groups = new List<TRepoGroup>();
        public List<TInspGroup> InspGroups = new List<TInspGroup>();

        public static string FilePath
        {
            get
            {
                string vDir = Quest.Tuning.Common.TParaComm.Instance.ScanDataDirectory;
                Directory.CreateDirectory(vDir);
                return Path.Combine(vDir, C_FileName);
            }
        }

        public TRepoGroup Group(string aID)
        {
            return Groups.Find(g => g.ID == aID);
        }

        public TInspGroup InspGroup(string aID)
        {
            return InspGroups.Find(g => g.ID == aID);
        }

        private static string S(XElement e, string aName)
        {
            XAttribute a = e.Attribute(aName);
            return a == null ? "" : a.Value;
        }

        private static int I(XElement e, string aName, int aDefault)
        {
            int v;
            return int.TryParse(S(e, aName), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : aDefault;
        }

        public static TScanRepository Load()
        {
            TScanRepository r = new TScanRepository();
            string vPath = FilePath;
            if (!File.Exists(vPath))
                return r;
            XElement vRoot = XDocument.Load(vPath).Root;
            r.NextGroupID = I(vRoot, "NextGroupID", 1);
            foreach (XElement g in vRoot.Elements("Group"))
            {
                TRepoGroup vGroup = new TRepoGroup()
                {
                    ID = S(g, "ID"), Name = S(g, "Name"), Desc = S(g, "Desc"), ConnectionProfile = S(g, "ConnectionProfile"),
                    Modified = S(g, "Modified"), NextJobID = I(g, "NextJobID", 0)
                };
                foreach (XElement j in g.Elements("Job"))
                {
                    double vDuration;
                    double.TryParse(S(j, "Duration"), NumberStyles.Float, CultureInfo.InvariantCulture, out vDuration);
                    TRepoJob vJob = new TRepoJob()
                    {
                        ID = I(j, "ID", 0), JobType = S(j, "JobType"), SubType = S(j, "SubType"), EliSQL = I(j, "EliSQL", 0),
                        Size = I(j, "Size", -1), Name = S(j, "Name"), SchemaOrPath = S(j, "SchemaOrPath"),
                        ParsingSchema = S(j, "ParsingSchema"), Remark = S(j, "Remark"), FromGroupID = S(j, "FromGroupID"),
                        FromJobID = S(j, "FromJobID"), FromSQLID = S(j, "FromSQLID"),
                        Status = S(j, "Status") == "" ? "Blank" : S(j, "Status"), StatusSubType = S(j, "StatusSubType"),
                        StatusText = S(j, "StatusText"), Percent = I(j, "Percent", 0), NoPlan = I(j, "NoPlan", -1),
                        Prob = I(j, "Prob", -1), Complex = I(j, "Complex", -1), Simple = I(j, "Simple", -1),
                        Start = S(j, "Start"), Duration = vDuration
                    };
                    foreach (XElement q in j.Elements("SQL"))
                    {
                        vJob.SQLs.Add(new TRepoSql()
                        {
                            ID = I(q, "ID", 0), Name = S(q, "Name"), Comments = S(q, "Comments"), Text = q.Value,
                            Class = S(q, "Class") == "" ? "SIMPLE" : S(q, "Class"), RuleTitle = S(q, "RuleTitle"),
                            RuleDesc = S(q, "RuleDesc"), Line = I(q, "Line", -1), Column = I(q, "Column", -1), FromSQLID = S(q, "FromSQLID")
                        });
                    }
                    vGroup.Jobs.Add(vJob);
                    vGroup.NextJobID = Math.Max(vGroup.NextJobID, vJob.ID + 1);
                }
                r.Groups.Add(vGroup);
                int vNumeric;
                if (int.TryParse(vGroup.ID, out vNumeric))
                    r.NextGroupID = Math.Max(r.NextGroupID, vNumeric + 1);
            }
            foreach (XElement g in vRoot.Elements("InspGroup"))
            {
                TInspGroup vGroup = new TInspGroup() { ID = S(g, "ID"), Name = S(g, "Name") };
                foreach (XElement j in g.Elements("InspJob"))
                {
                    TInspJob vJob = new TInspJob() { ID = S(j, "ID"), Name = S(j, "Name") };
                    int vIndex = 0;
                    foreach (XElement q in j.Elements("SQL"))
                    {
                        string vID = S(q, "ID") == "" ? vIndex.ToString(CultureInfo.InvariantCulture) : S(q, "ID");
                        vJob.SQLs.Add(new KeyValuePair<string, string>(vID, q.Value));
                        vIndex++;
                    }
                    vGroup.Jobs.Add(vJob);
                }
                r.InspGroups.Add(vGroup);
            }
            return r;
        }

        public void Save()
        {
            XElement vRoot = new XElement("ScanRepository", new XAttribute("NextGroupID", NextGroupID));
            foreach (TRepoGroup g in Groups)
            {
                XElement vGroup = new XElement("Group", new XAttribute("ID", g.ID), new XAttribute("Name", g.Name),
                    new XAttribute("Desc", g.Desc), new XAttribute("ConnectionProfile", g.ConnectionProfile),
                    new XAttribute("Modified", g.Modified), new XAttribute("NextJobID", g.NextJobID));
                foreach (TRepoJob j in g.Jobs)
                {
                    XElement vJob = new XElement("Job", new XAttribute("ID", j.ID), new XAttribute("JobType", j.JobType),
                        new XAttribute("SubType", j.SubType), new XAttribute("EliSQL", j.EliSQL), new XAttribute("Size", j.Size),
                        new XAttribute("Name", j.Name), new XAttribute("SchemaOrPath", j.SchemaOrPath),
                        new XAttribute("ParsingSchema", j.ParsingSchema), new XAttribute("Remark", j.Remark),
                        new XAttribute("FromGroupID", j.FromGroupID), new XAttribute("FromJobID", j.FromJobID),
                        new XAttribute("FromSQLID", j.FromSQLID), new XAttribute("Status", j.Status),
                        new XAttribute("StatusSubType", j.StatusSubType), new XAttribute("StatusText", j.StatusText),
                        new XAttribute("Percent", j.Percent), new XAttribute("NoPlan", j.NoPlan), new XAttribute("Prob", j.Prob),
                        new XAttribute("Complex", j.Complex), new XAttribute("Simple", j.Simple), new XAttribute("Start", j.Start),
                        new XAttribute("Duration", j.Duration.ToString("R", CultureInfo.InvariantCulture)));
                    foreach (TRepoSql q in j.SQLs)
                    {
                        vJob.Add(new XElement("SQL", new XAttribute("ID", q.ID), new XAttribute("Name", q.Name),
                            new XAttribute("Comments", q.Comments), new XAttribute("Class", q.Class),
                            new XAttribute("RuleTitle", q.RuleTitle), new XAttribute("RuleDesc", q.RuleDesc),
                            new XAttribute("Line", q.Line), new XAttribute("Column", q.Column),
                            new XAttribute("FromSQLID", q.FromSQLID), q.Text));
                    }
                    vGroup.Add(vJob);
                }
                vRoot.Add(vGroup);
            }
            foreach (TInspGroup g in InspGroups)
            {
                XElement vGroup = new XElement("InspGroup", new XAttribute("ID", g.ID), new XAttribute("Name", g.Name));
                foreach (TInspJob j in g.Jobs)
                {
                    XElement vJob = new XElement("InspJob", new XAttribute("ID", j.ID), new XAttribute("Name", j.Name));
                    foreach (KeyValuePair<string, string> q in j.SQLs)
                        vJob.Add(new XElement("SQL", new XAttribute("ID", q.Key), q.Value));
                    vGroup.Add(vJob);
                }
                vRoot.Add(vGroup);
            }
            string vPath = FilePath;
            string vTemp = vPath + ".tmp";
            new XDocument(vRoot).Save(vTemp);
            if (File.Exists(vPath))
                File.Delete(vPath);
            File.Move(vTemp, vPath);
        }
    }
}
