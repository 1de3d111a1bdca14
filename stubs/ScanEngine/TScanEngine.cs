// Stand-in for the native scan engine (QTScanLib.dll): answers the scanner's XML commands from its own repository file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using OracleStandIn;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Oracle.Common;

namespace QTScanLib
{
    /// <summary>
    /// A command that cannot be carried out; its text goes back as the error payload.
    /// </summary>
    internal class TEngineException : Exception
    {
        public TEngineException(string aMessage) : base(aMessage) { }
    }

    /// <summary>
    /// The scan engine. Execute takes one command document
    /// (&lt;Command Name="..." Type="Oracle"&gt;payload&lt;/Command&gt;) and reports every reply
    /// message, wrapped by TXMLOperator.WrapMessage, through aOnMessage. The repository is
    /// locked while it is read or written, never while a message is being delivered.
    /// </summary>
    public class TScanEngine
    {
        private const string C_DateFormat = "yyyy-MM-ddTHH:mm:ss";
        private const int C_SQLChunk = 200;

        private readonly Func<string, string> FOnMessage;

        public TScanEngine()
        {
        }

        private TScanEngine(Func<string, string> aOnMessage)
        {
            FOnMessage = aOnMessage;
        }

        /// <summary>
        /// Each call runs on its own instance, so concurrent or nested calls do not share state.
        /// </summary>
        public void Execute(string aCommandXML, Func<string, string> aOnMessage)
        {
            new TScanEngine(aOnMessage).Run(aCommandXML);
        }

        private void Run(string aCommandXML)
        {
            List<string> vOut = new List<string>();
            try
            {
                XElement vCommand = XElement.Parse(aCommandXML);
                string vName = vCommand.Attribute("Name") == null ? "" : vCommand.Attribute("Name").Value;
                XElement vPayload = vCommand.Elements().FirstOrDefault();
                if (vName == "ScanScanJob" || vName == "ScanAbortJob")
                {
                    Scan(vPayload, vName == "ScanAbortJob");
                    return;
                }
                lock (TScanRepository.Lock)
                {
                    TScanRepository r = TScanRepository.Load();
                    if (Run(r, vName, vPayload, vOut))
                        r.Save();
                }
            }
            catch (Exception e)
            {
                vOut.Clear();
                vOut.Add(TXMLOperator.WrapError(e.Message));
            }
            foreach (string vMessage in vOut)
                FOnMessage(vMessage);
            FOnMessage(TXMLOperator.WrapMessage(TMessageType.Complete, null));
        }

        /// <summary>
        /// Runs one command against the repository; adds the messages to send (C is added by
        /// the caller) and returns true when the repository changed.
        /// </summary>
        private bool Run(TScanRepository r, string aName, XElement aPayload, List<string> aOut)
        {
            XElement vGroupEl = aPayload == null ? null : (aPayload.Name == "Group" ? aPayload : aPayload.Descendants("Group").FirstOrDefault());
            switch (aName)
            {
                case "ScanGetGroups":
                    aOut.Add(U());
                    aOut.Add(D(Xml(w =>
                    {
                        w.WriteStartElement("Groups");
                        foreach (TRepoGroup g in r.Groups)
                            WriteGroup(w, g, true, null, null, false);
                        w.WriteEndElement();
                    })));
                    return false;

                case "ScanCreateGroup":
                    {
                        Need(vGroupEl, "Group");
                        TRepoGroup g = new TRepoGroup()
                        {
                            ID = (r.NextGroupID++).ToString(CultureInfo.InvariantCulture),
                            Name = Val(vGroupEl, "Name") ?? "",
                            Desc = Val(vGroupEl, "Desc") ?? "",
                            ConnectionProfile = Val(vGroupEl, "ConnectionProfile") ?? "",
                            Modified = Now()
                        };
                        r.Groups.Add(g);
                        aOut.Add(D(GroupXml(g, true, null, null, false)));
                        return true;
                    }

                case "ScanModifyGroup":
                    {
                        TRepoGroup g = FindGroup(r, vGroupEl);
                        string vProfile = Val(vGroupEl, "ConnectionProfile");
                        if (vProfile != null && vProfile != g.ConnectionProfile)
                        {
                            // A new connection makes every scanned result stale.
                            foreach (TRepoJob j in g.Jobs)
                                j.ClearResults("Blank");
                            g.ConnectionProfile = vProfile;
                        }
                        g.Name = Val(vGroupEl, "Name") ?? g.Name;
                        g.Desc = Val(vGroupEl, "Desc") ?? g.Desc;
                        g.Modified = Now();
                        aOut.Add(D(GroupXml(g, true, null, null, false)));
                        return true;
                    }

                case "ScanDeleteGroup":
                    {
                        TRepoGroup g = FindGroup(r, vGroupEl);
                        r.Groups.Remove(g);
                        aOut.Add(D(GroupXml(g, true, null, null, false)));
                        return true;
                    }

                case "ScanCheckSQLs":
                    {
                        // Always the whole group: the group object the screen sends may hold a
                        // stale job list. The reply lists the jobs holding SQL; none -> empty ID.
                        TRepoGroup g = FindGroup(r, vGroupEl);
                        List<TRepoJob> vWithSql = g.Jobs.Where(j => j.SQLs.Count > 0).ToList();
                        if (vWithSql.Count == 0)
                            aOut.Add(D(Xml(w => { w.WriteStartElement("Group"); Text(w, "ID", ""); w.WriteEndElement(); })));
                        else
                            aOut.Add(D(GroupXml(g, false, vWithSql, null, false)));
                        return false;
                    }

                case "ScanGetJobs":
                    {
                        TRepoGroup g = FindGroup(r, vGroupEl);
                        aOut.Add(U());
                        aOut.Add(D(GroupXml(g, true, g.Jobs, null, false)));
                        return false;
                    }

                case "ScanAddJobs":
                    return AddJobs(r, aPayload, aOut);

                case "ScanModifyJob":
                    {
                        TRepoGroup g = FindGroup(r, vGroupEl);
                        XElement vJobEl = RequestJobs(vGroupEl).FirstOrDefault();
                        TRepoJob j = FindJob(g, vJobEl);
                        string vEli = vJobEl.Attribute("EliSQL") == null ? null : vJobEl.Attribute("EliSQL").Value;
                        string vSchema = Val(vJobEl, "ParsingSchema");
                        string vRemark = Val(vJobEl, "Remark");
                        int vEliValue;
                        bool vChanged = false;
                        if (vEli != null && int.TryParse(vEli, out vEliValue) && vEliValue != j.EliSQL)
                        {
                            j.EliSQL = vEliValue;
                            vChanged = true;
                        }
                        if (vSchema != null && vSchema != j.ParsingSchema)
                        {
                            j.ParsingSchema = vSchema;
                            vChanged = true;
                        }
                        if (vChanged)
                            j.ClearResults("Blank");
                        if (vRemark != null)
                            j.Remark = vRemark;
                        aOut.Add(D(GroupXml(g, false, new[] { j }, null, false)));
                        return true;
                    }

                case "ScanModifySQL":
                    {
                        // Only the SQL's name and comments change; the job's Remark in the
                        // request is ignored.
                        TRepoGroup g = FindGroup(r, vGroupEl);
                        XElement vJobEl = RequestJobs(vGroupEl).FirstOrDefault();
                        TRepoJob j = FindJob(g, vJobEl);
                        List<TRepoSql> vChanged = new List<TRepoSql>();
                        foreach (XElement vSqlEl in RequestSqls(vJobEl))
                        {
                            TRepoSql q = FindSql(j, vSqlEl);
                            q.Name = Val(vSqlEl, "SQLName") ?? q.Name;
                            q.Comments = Val(vSqlEl, "UserComments") ?? q.Comments;
                            vChanged.Add(q);
                        }
                        if (vChanged.Count == 0)
                            throw new TEngineException("No SQL named in the request.");
                        aOut.Add(D(GroupXml(g, false, new[] { j }, x => vChanged, false)));
                        return true;
                    }

                case "ScanDeleteJobs":
                case "ScanDeleteAllJobs":
                    {
                        TRepoGroup g = FindGroup(r, vGroupEl);
                        List<TRepoJob> vDeleted = new List<TRepoJob>();
                        if (aName == "ScanDeleteAllJobs")
                            vDeleted.AddRange(g.Jobs);
                        else
                        {
                            foreach (XElement vJobEl in RequestJobs(vGroupEl))
                            {
                                int vID;
                                TRepoJob j = int.TryParse(Val(vJobEl, "ID"), out vID) ? g.Job(vID) : null;
                                if (j != null && !vDeleted.Contains(j))
                                    vDeleted.Add(j);
                            }
                        }
                        g.Jobs.RemoveAll(j => vDeleted.Contains(j));
                        aOut.Add(U());
                        aOut.Add(D(GroupXml(g, false, vDeleted, null, false)));
                        return true;
                    }

                case "ScanGetSQLList":
                    {
                        TRepoGroup g = FindGroup(r, vGroupEl);
                        TRepoJob j = FindJob(g, RequestJobs(vGroupEl).FirstOrDefault());
                        aOut.Add(U());
                        int vFrom = 0;
                        do
                        {
                            List<TRepoSql> vChunk = j.SQLs.Skip(vFrom).Take(C_SQLChunk).ToList();
                            aOut.Add(D(GroupXml(g, false, new[] { j }, x => vChunk, false)));
                            vFrom += C_SQLChunk;
                        }
                        while (vFrom < j.SQLs.Count);
                        return false;
                    }

                case "ScanGetSQL":
                case "ScanGenerateScannedSQLReport":
                    {
                        TRepoGroup g = FindGroup(r, vGroupEl);
                        XElement vJobEl = RequestJobs(vGroupEl).FirstOrDefault();
                        TRepoJob j = FindJob(g, vJobEl);
                        List<TRepoSql> vSqls = RequestSqls(vJobEl).Select(x => FindSql(j, x)).ToList();
                        if (aName == "ScanGetSQL" && vSqls.Count == 0)
                            throw new TEngineException("No SQL named in the request.");
                        if (vSqls.Count == 0)
                            vSqls = j.SQLs;
                        if (aName != "ScanGetSQL")
                            aOut.Add(U());
                        aOut.Add(D(GroupXml(g, false, new[] { j }, x => vSqls, true)));
                        return false;
                    }

                case "ScanGetInspGroupIDJobID":
                case "ScanGetInspGroupIDJobIDSQLID":
                    {
                        TRepoGroup g = FindGroup(r, vGroupEl);
                        XElement vJobEl = RequestJobs(vGroupEl).FirstOrDefault();
                        TRepoJob j = FindJob(g, vJobEl);
                        if (JobKind(j.JobType) != "PUSHED_SQL")
                            throw new TEngineException("Job " + j.ID + " is not an Inspector job.");
                        TRepoJob vAnswer = j.Clone();
                        if (aName == "ScanGetInspGroupIDJobIDSQLID")
                        {
                            XElement vSqlEl = RequestSqls(vJobEl).FirstOrDefault();
                            if (vSqlEl == null)
                                throw new TEngineException("No SQL named in the request.");
                            vAnswer.FromSQLID = FindSql(j, vSqlEl).FromSQLID;
                        }
                        aOut.Add(D(GroupXml(g, false, new[] { vAnswer }, null, false)));
                        return false;
                    }

                case "ScanGetInspGroups":
                    aOut.Add(D(Xml(w =>
                    {
                        w.WriteStartElement("InspGroups");
                        foreach (TInspGroup ig in r.InspGroups)
                        {
                            w.WriteStartElement("InspGroup");
                            Text(w, "GroupID", ig.ID);
                            Text(w, "GroupName", ig.Name);
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    })));
                    return false;

                case "ScanGetInspGroupJobs":
                    {
                        XElement vIDEl = aPayload == null ? null : aPayload.DescendantsAndSelf("GroupID").FirstOrDefault();
                        string vID = vIDEl == null ? null : WebUtility.HtmlDecode(vIDEl.Value);
                        TInspGroup ig = r.InspGroup(vID);
                        if (ig == null)
                            throw new TEngineException("Unknown Inspector group '" + vID + "'.");
                        aOut.Add(D(Xml(w =>
                        {
                            w.WriteStartElement("InspJobs");
                            w.WriteAttributeString("GroupID", ig.ID);
                            foreach (TInspJob ij in ig.Jobs)
                            {
                                w.WriteStartElement("InspJob");
                                Text(w, "JobID", ij.ID);
                                Text(w, "JobName", ij.Name);
                                w.WriteEndElement();
                            }
                            w.WriteEndElement();
                        })));
                        return false;
                    }

                case "ScanWFSendToBMF":
                    return SendToBMF(r, vGroupEl, aOut);

                case "ScanWFSendToGI":
                    return SendToGI(r, vGroupEl, aOut);

                default:
                    throw new TEngineException("Unknown command '" + aName + "'.");
            }
        }

        #region Jobs

        private bool AddJobs(TScanRepository r, XElement aPayload, List<string> aOut)
        {
            if (aPayload == null || aPayload.Name != "ScanGroup")
                throw new TEngineException("ScanAddJobs needs a ScanGroup.");
            string vGroupID = WebUtility.HtmlDecode(Attr(aPayload, "GroupID"));
            TRepoGroup g = r.Group(vGroupID);
            if (g == null)
                throw new TEngineException("Unknown group '" + vGroupID + "'.");
            List<TRepoJob> vAdded = new List<TRepoJob>();
            foreach (XElement vJobEl in aPayload.Elements("Job"))
            {
                int vSize;
                TRepoJob j = new TRepoJob()
                {
                    ID = g.NextJobID++,
                    JobType = Attr(vJobEl, "JobType"),
                    SubType = Attr(vJobEl, "SubType"),
                    Size = int.TryParse(Attr(vJobEl, "Size"), out vSize) ? vSize : -1,
                    Name = Val(vJobEl, "Name") ?? "",
                    FromGroupID = Val(vJobEl, "FromGroupID") ?? "",
                    FromJobID = Val(vJobEl, "FromJobID") ?? "",
                    SchemaOrPath = Val(vJobEl, "SchemaOrPath") ?? "",
                    ParsingSchema = Val(vJobEl, "ParsingSchema") ?? ""
                };
                string vSource = JobKind(j.JobType) == "DB_OBJECT" ? OracleCatalog.ObjectSource(g.ConnectionProfile, j.SchemaOrPath, j.Name) : null;
                if (j.Size < 0 && JobKind(j.JobType) == "FILE" && File.Exists(Path.Combine(j.SchemaOrPath, j.Name)))
                    j.Size = CommonScanJob.SizeInKB(new FileInfo(Path.Combine(j.SchemaOrPath, j.Name)).Length);
                if (j.Size < 0 && vSource != null)
                    j.Size = CommonScanJob.SizeInKB(Encoding.UTF8.GetByteCount(vSource));
                g.Jobs.Add(j);
                vAdded.Add(j);
            }
            aOut.Add(U());
            aOut.Add(D(Xml(w =>
            {
                w.WriteStartElement("ScanGroup");
                w.WriteAttributeString("GroupID", g.ID);
                if (aPayload.Attribute("GroupSource") != null)
                    w.WriteAttributeString("GroupSource", aPayload.Attribute("GroupSource").Value);
                foreach (TRepoJob j in vAdded)
                {
                    w.WriteStartElement("Job");
                    if (j.JobType != "") w.WriteAttributeString("JobType", j.JobType);
                    if (j.SubType != "") w.WriteAttributeString("SubType", j.SubType);
                    w.WriteAttributeString("Size", j.Size.ToString(CultureInfo.InvariantCulture));
                    Text(w, "ID", j.ID.ToString(CultureInfo.InvariantCulture));
                    Text(w, "Name", j.Name);
                    Text(w, "FromGroupID", j.FromGroupID);
                    Text(w, "FromJobID", j.FromJobID);
                    Text(w, "SchemaOrPath", j.SchemaOrPath);
                    Text(w, "ParsingSchema", j.ParsingSchema);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            })));
            return true;
        }

        /// <summary>
        /// The BMF script: one XML file per Filename named in the request, listing each job's SQL.
        /// </summary>
        private bool SendToBMF(TScanRepository r, XElement aGroupEl, List<string> aOut)
        {
            TRepoGroup g = FindGroup(r, aGroupEl);
            List<KeyValuePair<string, TRepoJob>> vJobs = new List<KeyValuePair<string, TRepoJob>>();
            foreach (XElement vJobEl in RequestJobs(aGroupEl))
            {
                string vFile = Val(vJobEl, "Filename");
                if (string.IsNullOrEmpty(vFile))
                    throw new TEngineException("No BMF file name given.");
                vJobs.Add(new KeyValuePair<string, TRepoJob>(vFile, FindJob(g, vJobEl)));
            }
            aOut.Add(U());
            aOut.Add(D(GroupXml(g, false, vJobs.Select(p => WithStatus(p.Value, "Preparing", 50)), null, false)));
            foreach (IGrouping<string, KeyValuePair<string, TRepoJob>> vFile in vJobs.GroupBy(p => p.Key))
            {
                XmlWriterSettings vSettings = new XmlWriterSettings() { Indent = true, Encoding = new UTF8Encoding(false) };
                using (XmlWriter w = XmlWriter.Create(vFile.Key, vSettings))
                {
                    w.WriteStartElement("BMFScript");
                    w.WriteAttributeString("ConnectionProfile", g.ConnectionProfile);
                    w.WriteAttributeString("Created", Now());
                    foreach (TRepoJob j in vFile.Select(p => p.Value))
                    {
                        w.WriteStartElement("Job");
                        w.WriteAttributeString("GroupID", g.ID);
                        w.WriteAttributeString("JobID", j.ID.ToString(CultureInfo.InvariantCulture));
                        w.WriteAttributeString("Name", j.Name);
                        w.WriteAttributeString("JobType", j.JobType);
                        w.WriteAttributeString("ParsingSchema", ParsingUser(g, j));
                        foreach (TRepoSql q in j.SQLs)
                        {
                            w.WriteStartElement("Statement");
                            w.WriteAttributeString("SQLID", q.ID.ToString(CultureInfo.InvariantCulture));
                            w.WriteAttributeString("Name", q.Name);
                            w.WriteAttributeString("Classification", q.Class);
                            w.WriteString(q.Text);
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
            }
            aOut.Add(D(GroupXml(g, false, vJobs.Select(p => p.Value), null, false)));
            return false;
        }

        /// <summary>
        /// To the index optimizer: D with STATEMENTS (every statement that parses, with its
        /// parsing user), then D with the jobs and their status.
        /// </summary>
        private bool SendToGI(TScanRepository r, XElement aGroupEl, List<string> aOut)
        {
            TRepoGroup g = FindGroup(r, aGroupEl);
            List<TRepoJob> vJobs = RequestJobs(aGroupEl).Select(x => FindJob(g, x)).ToList();
            aOut.Add(U());
            if (vJobs.Any(j => j.SQLs.Any(q => q.Class != "INVALID")))
            {
                aOut.Add(D(Xml(w =>
                {
                    w.WriteStartElement("STATEMENTS");
                    foreach (TRepoJob j in vJobs)
                    {
                        foreach (TRepoSql q in j.SQLs.Where(x => x.Class != "INVALID"))
                        {
                            w.WriteStartElement("STATEMENT");
                            Text(w, "GROUPID", g.ID);
                            Text(w, "JOBID", j.ID.ToString(CultureInfo.InvariantCulture));
                            Text(w, "SQLID", q.ID.ToString(CultureInfo.InvariantCulture));
                            Text(w, "PARSINGUSER", ParsingUser(g, j));
                            Text(w, "SQLTEXT", q.Text);
                            w.WriteEndElement();
                        }
                    }
                    w.WriteEndElement();
                })));
            }
            aOut.Add(D(GroupXml(g, false, vJobs, null, false)));
            return false;
        }

        #endregion

        #region Scan

        private bool Send(TMessageType aType, string aPayload)
        {
            return FOnMessage(TXMLOperator.WrapMessage(aType, aPayload)) == "Abort";
        }

        private bool SendJob(TRepoGroup g, TRepoJob j)
        {
            return Send(TMessageType.Data, GroupXml(g, false, new[] { j }, null, false));
        }

        /// <summary>
        /// Scans the jobs of the request (the screen sends one per command). ScanAbortJob (a
        /// scan interrupted earlier) only marks the jobs Aborted.
        /// </summary>
        private void Scan(XElement aGroupEl, bool aAbortOnly)
        {
            TRepoGroup g;
            List<TRepoJob> vJobs;
            TScanRepository r;
            lock (TScanRepository.Lock)
            {
                r = TScanRepository.Load();
                try
                {
                    g = FindGroup(r, aGroupEl);
                    vJobs = RequestJobs(aGroupEl).Select(x => FindJob(g, x)).ToList();
                }
                catch (Exception e)
                {
                    FOnMessage(TXMLOperator.WrapError(e.Message));
                    Send(TMessageType.Complete, null);
                    return;
                }
            }
            bool vAbort = aAbortOnly || Send(TMessageType.UpdatingData, null);
            foreach (TRepoJob j in vJobs)
            {
                if (!vAbort)
                    vAbort = ScanJob(r, g, j);
                if (vAbort)
                {
                    j.ClearResults("Aborted");
                    Store(g, j);
                    SendJob(g, j);
                }
            }
            Send(TMessageType.Complete, null);
        }

        /// <summary>
        /// One job: opens its source, finds and analyses its statements, stores the result.
        /// Returns true when the screen asked to abort.
        /// </summary>
        private bool ScanJob(TScanRepository r, TRepoGroup g, TRepoJob j)
        {
            DateTime vStart = DateTime.Now;
            j.ClearResults("Blank");
            j.Start = vStart.ToString(C_DateFormat, CultureInfo.InvariantCulture);
            string vKind = JobKind(j.JobType);
            string vSchema = ParsingUser(g, j);
            j.Status = vKind == "DB_OBJECT" ? "OpeningDatabaseObject" : vKind == "PUSHED_SQL" ? "OpeningInspector" : "OpeningFile";
            if (SendJob(g, j))
                return true;

            List<TFoundStatement> vFound = new List<TFoundStatement>();
            List<string> vFromSqlIds = new List<string>();
            string vError = null, vErrorSub = "", vErrorText = "";
            try
            {
                if (j.ParsingSchema != "" && OracleCatalog.IsProfileValid(g.ConnectionProfile)
                    && !OracleCatalog.Schemas(g.ConnectionProfile).Any(s => string.Equals(s, j.ParsingSchema, StringComparison.OrdinalIgnoreCase)))
                {
                    vError = "UnableToSetSchema";
                    vErrorText = "Schema " + j.ParsingSchema + " does not exist.";
                }
                else if (vKind == "FILE")
                {
                    string vPath = Path.Combine(j.SchemaOrPath, j.Name);
                    if (!File.Exists(vPath))
                    {
                        vError = vErrorSub = "FileNotFound";
                        vErrorText = "File not found: " + vPath;
                    }
                    else
                    {
                        byte[] vBytes = File.ReadAllBytes(vPath);
                        j.Size = CommonScanJob.SizeInKB(vBytes.Length);
                        string vSub = SubKind(j.SubType);
                        if (vSub == "BINARY")
                        {
                            vFound = TSqlAnalyzer.FindStatements(TSqlAnalyzer.PrintableStrings(vBytes));
                            vFound.ForEach(s => { s.Line = -1; s.Column = -1; });
                        }
                        else
                        {
                            string vText = File.ReadAllText(vPath);
                            vFound = TSqlAnalyzer.FindStatements(vSub == "COBOL" ? TSqlAnalyzer.MaskCobol(vText) : vText);
                        }
                    }
                }
                else if (vKind == "DB_OBJECT")
                {
                    string vSource = OracleCatalog.ObjectSource(g.ConnectionProfile, j.SchemaOrPath, j.Name);
                    if (vSource == null)
                    {
                        vError = vErrorSub = "ObjectNotFound";
                        vErrorText = "Object not found: " + j.SchemaOrPath + "." + j.Name;
                    }
                    else
                    {
                        j.Size = CommonScanJob.SizeInKB(Encoding.UTF8.GetByteCount(vSource));
                        vFound = TSqlAnalyzer.FindStatements(vSource);
                    }
                }
                else if (vKind == "PUSHED_SQL")
                {
                    TInspGroup ig = r.InspGroup(j.FromGroupID);
                    TInspJob ij = ig == null ? null : ig.Jobs.Find(x => x.ID == j.FromJobID);
                    if (ij == null)
                    {
                        vError = vErrorSub = "InspectorNotFound";
                        vErrorText = "Inspector job not found: group " + j.FromGroupID + ", job " + j.FromJobID;
                    }
                    else
                    {
                        j.Size = CommonScanJob.SizeInKB(ij.SQLs.Sum(x => (long)Encoding.UTF8.GetByteCount(x.Value)));
                        foreach (KeyValuePair<string, string> vSql in ij.SQLs)
                        {
                            foreach (TFoundStatement s in TSqlAnalyzer.FindStatements(vSql.Value))
                            {
                                s.Line = -1;
                                s.Column = -1;
                                vFound.Add(s);
                                vFromSqlIds.Add(vSql.Key);
                            }
                        }
                    }
                }
                else
                {
                    vError = "Error";
                    vErrorSub = "Unknown";
                    vErrorText = "Unknown job type '" + j.JobType + "'.";
                }
            }
            catch (Exception e)
            {
                vError = "IOError";
                vErrorSub = "IO";
                vErrorText = e.Message;
            }

            if (vError == null)
            {
                j.Status = "ScanningSQL";
                j.Percent = 30;
                if (SendJob(g, j))
                    return true;
                j.Status = "AnalyzingSQL";
                HashSet<string> vSeen = new HashSet<string>();
                int vLastPercent = 30;
                j.NoPlan = j.Prob = j.Complex = j.Simple = 0;
                for (int k = 0; k < vFound.Count; k++)
                {
                    TFoundStatement s = vFound[k];
                    if (j.EliSQL == 1 && !vSeen.Add(TSqlAnalyzer.Normalize(s)))
                        continue;
                    TSqlAnalysis a = TSqlAnalyzer.Analyze(s.Tokens);
                    j.SQLs.Add(new TRepoSql()
                    {
                        ID = j.SQLs.Count, Text = s.Text, Class = a.Classification, RuleTitle = a.RuleTitle, RuleDesc = a.RuleDesc,
                        Line = s.Line, Column = s.Column, FromSQLID = k < vFromSqlIds.Count ? vFromSqlIds[k] : ""
                    });
                    switch (a.Classification)
                    {
                        case "INVALID": j.NoPlan++; break;
                        case "PROBLEMATIC": j.Prob++; break;
                        case "COMPLEX": j.Complex++; break;
                        default: j.Simple++; break;
                    }
                    j.Percent = 30 + (60 * (k + 1)) / vFound.Count;
                    if (j.Percent - vLastPercent >= 10)
                    {
                        vLastPercent = j.Percent;
                        if (SendJob(g, j))
                            return true;
                    }
                }
                j.Status = "FinalizingScanResult";
                j.Percent = 95;
                if (SendJob(g, j))
                    return true;
                j.Status = "Completed";
            }
            else
            {
                j.SQLs.Clear();
                j.NoPlan = j.Prob = j.Complex = j.Simple = -1;
                j.Status = vError;
                j.StatusSubType = vErrorSub;
                j.StatusText = vErrorText;
            }
            j.Percent = 100;
            j.Duration = (DateTime.Now - vStart).TotalDays;
            if (!Store(g, j))
            {
                FOnMessage(TXMLOperator.WrapError("Job " + j.ID + " was deleted during the scan."));
                return false;
            }
            SendJob(g, j);
            return false;
        }

        /// <summary>
        /// Writes a scanned job's results into the repository (read again: other commands may
        /// have changed it meanwhile). False when the group or job is gone.
        /// </summary>
        private bool Store(TRepoGroup g, TRepoJob j)
        {
            lock (TScanRepository.Lock)
            {
                TScanRepository r = TScanRepository.Load();
                TRepoGroup vGroup = r.Group(g.ID);
                int vIndex = vGroup == null ? -1 : vGroup.Jobs.FindIndex(x => x.ID == j.ID);
                if (vIndex < 0)
                    return false;
                TRepoJob vStored = vGroup.Jobs[vIndex];
                // Settings edited during the scan stay; results come from the scan.
                j.Remark = vStored.Remark;
                j.EliSQL = vStored.EliSQL;
                j.ParsingSchema = vStored.ParsingSchema;
                vGroup.Jobs[vIndex] = j;
                r.Save();
                return true;
            }
        }

        #endregion

        #region Request reading

        private static string Attr(XElement e, string aName)
        {
            XAttribute a = e.Attribute(aName);
            return a == null ? "" : a.Value;
        }

        /// <summary>
        /// The HTML-decoded text of a child element; null when it is absent.
        /// </summary>
        private static string Val(XElement aParent, string aName)
        {
            XElement e = aParent == null ? null : aParent.Element(aName);
            return e == null ? null : WebUtility.HtmlDecode(e.Value);
        }

        private static void Need(XElement e, string aName)
        {
            if (e == null)
                throw new TEngineException("The request has no " + aName + ".");
        }

        private static TRepoGroup FindGroup(TScanRepository r, XElement aGroupEl)
        {
            Need(aGroupEl, "Group");
            string vID = Val(aGroupEl, "ID");
            TRepoGroup g = r.Group(vID);
            if (g == null)
                throw new TEngineException("Unknown group '" + vID + "'.");
            return g;
        }

        private static IEnumerable<XElement> RequestJobs(XElement aGroupEl)
        {
            XElement vJobs = aGroupEl == null ? null : aGroupEl.Element("Jobs");
            return vJobs == null ? Enumerable.Empty<XElement>() : vJobs.Elements("Job");
        }

        private static IEnumerable<XElement> RequestSqls(XElement aJobEl)
        {
            XElement vSqls = aJobEl == null ? null : aJobEl.Element("SQLs");
            return vSqls == null ? Enumerable.Empty<XElement>() : vSqls.Elements("SQL");
        }

        private static TRepoJob FindJob(TRepoGroup g, XElement aJobEl)
        {
            Need(aJobEl, "Job");
            int vID;
            TRepoJob j = int.TryParse(Val(aJobEl, "ID"), out vID) ? g.Job(vID) : null;
            if (j == null)
                throw new TEngineException("Unknown job '" + Val(aJobEl, "ID") + "' in group '" + g.ID + "'.");
            return j;
        }

        private static TRepoSql FindSql(TRepoJob j, XElement aSqlEl)
        {
            int vID;
            TRepoSql q = int.TryParse(Val(aSqlEl, "SQLID"), out vID) ? j.SQLs.Find(x => x.ID == vID) : null;
            if (q == null)
                throw new TEngineException("Unknown SQL '" + Val(aSqlEl, "SQLID") + "' in job " + j.ID + ".");
            return q;
        }

        /// <summary>
        /// FILE, DB_OBJECT or PUSHED_SQL for a job type name or one of its aliases.
        /// </summary>
        private static string JobKind(string aJobType)
        {
            switch (aJobType)
            {
                case "FILE": case "File": case "SQLFile": case "AddScanSource": return "FILE";
                case "DB_OBJECT": case "Schema": case "AddScanDBObject": return "DB_OBJECT";
                case "PUSHED_SQL": case "SQLTuningSet": case "SQLSet": case "AddScanSGA": return "PUSHED_SQL";
                default: return "";
            }
        }

        private static string SubKind(string aSubType)
        {
            string s = (aSubType ?? "").ToUpperInvariant();
            if (s == "COBOL" || s == "SOURCECODECOBOL") return "COBOL";
            if (s == "BINARY" || s == "SOURCECODEBINARY") return "BINARY";
            return "SQLPLUS";
        }

        /// <summary>
        /// The job's parsing schema, else the connection's current schema.
        /// </summary>
        private static string ParsingUser(TRepoGroup g, TRepoJob j)
        {
            if (!string.IsNullOrEmpty(j.ParsingSchema))
                return j.ParsingSchema;
            return OracleCatalog.CurrentSchema(g.ConnectionProfile) ?? OracleCatalog.ProfileUser(g.ConnectionProfile) ?? "";
        }

        private static string Now()
        {
            return DateTime.Now.ToString(C_DateFormat, CultureInfo.InvariantCulture);
        }

        private static TRepoJob WithStatus(TRepoJob j, string aStatus, int aPercent)
        {
            TRepoJob c = j.Clone();
            c.Status = aStatus;
            c.StatusSubType = "";
            c.Percent = aPercent;
            return c;
        }

        #endregion

        #region Reply writing

        private static string U()
        {
            return TXMLOperator.WrapMessage(TMessageType.UpdatingData, null);
        }

        private static string D(string aPayload)
        {
            return TXMLOperator.WrapMessage(TMessageType.Data, aPayload);
        }

        private static string Xml(Action<XmlWriter> aWrite)
        {
            StringBuilder vXml = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(vXml, TXMLOperator.InterWriteSettings))
                aWrite(w);
            return vXml.ToString();
        }

        /// <summary>
        /// A value as CDATA of its HTML-encoded text.
        /// </summary>
        private static void Text(XmlWriter w, string aName, string aValue)
        {
            w.WriteStartElement(aName);
            w.WriteCData(TXMLOperator.HtmlEncode(aValue ?? ""));
            w.WriteEndElement();
        }

        private static string GroupXml(TRepoGroup g, bool aDetails, IEnumerable<TRepoJob> aJobs, Func<TRepoJob, IEnumerable<TRepoSql>> aSqls, bool aFullSql)
        {
            return Xml(w => WriteGroup(w, g, aDetails, aJobs, aSqls, aFullSql));
        }

        /// <summary>
        /// A Group: ID (and Name, Desc, ConnectionProfile, LastModified when aDetails), then
        /// Jobs last; each job with its own ID and Name, its SQLs last.
        /// </summary>
        private static void WriteGroup(XmlWriter w, TRepoGroup g, bool aDetails, IEnumerable<TRepoJob> aJobs, Func<TRepoJob, IEnumerable<TRepoSql>> aSqls, bool aFullSql)
        {
            w.WriteStartElement("Group");
            Text(w, "ID", g.ID);
            if (aDetails)
            {
                Text(w, "Name", g.Name);
                Text(w, "Desc", g.Desc);
                Text(w, "ConnectionProfile", g.ConnectionProfile);
                Text(w, "LastModified", g.Modified);
            }
            if (aJobs != null)
            {
                w.WriteStartElement("Jobs");
                foreach (TRepoJob j in aJobs)
                    WriteJob(w, g, j, aSqls == null ? null : aSqls(j), aFullSql);
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        private static void WriteJob(XmlWriter w, TRepoGroup g, TRepoJob j, IEnumerable<TRepoSql> aSqls, bool aFullSql)
        {
            w.WriteStartElement("Job");
            if (j.JobType != "") w.WriteAttributeString("JobType", j.JobType);
            if (j.SubType != "") w.WriteAttributeString("SubType", j.SubType);
            w.WriteAttributeString("EliSQL", j.EliSQL.ToString(CultureInfo.InvariantCulture));
            // Counts are always written (-1 = not scanned) so a reset replaces the old values.
            w.WriteAttributeString("NoPlan", j.NoPlan.ToString(CultureInfo.InvariantCulture));
            w.WriteAttributeString("Prob", j.Prob.ToString(CultureInfo.InvariantCulture));
            w.WriteAttributeString("Complex", j.Complex.ToString(CultureInfo.InvariantCulture));
            w.WriteAttributeString("Simple", j.Simple.ToString(CultureInfo.InvariantCulture));
            if (j.Start != "")
                w.WriteAttributeString("Start", j.Start);
            w.WriteAttributeString("Duration", j.Duration.ToString("0.###############", CultureInfo.InvariantCulture));
            w.WriteAttributeString("Size", j.Size.ToString(CultureInfo.InvariantCulture));
            Text(w, "ID", j.ID.ToString(CultureInfo.InvariantCulture));
            Text(w, "Name", j.Name);
            Text(w, "FromGroupID", j.FromGroupID);
            Text(w, "FromJobID", j.FromJobID);
            if (j.FromSQLID != "") Text(w, "FromSQLID", j.FromSQLID);
            Text(w, "SchemaOrPath", j.SchemaOrPath);
            Text(w, "ParsingSchema", j.ParsingSchema);
            Text(w, "Remark", j.Remark);
            w.WriteStartElement("Status");
            w.WriteAttributeString("Type", j.Status);
            w.WriteAttributeString("Percent", j.Percent.ToString(CultureInfo.InvariantCulture));
            w.WriteAttributeString("SubType", j.StatusSubType);
            w.WriteCData(TXMLOperator.HtmlEncode(j.StatusText));
            w.WriteEndElement();
            if (aSqls != null)
            {
                w.WriteStartElement("SQLs");
                foreach (TRepoSql q in aSqls)
                    WriteSql(w, g, j, q, aFullSql);
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        /// <summary>
        /// A SQL element, as TSQL reads it. The list form leaves out the text, plan and information pages.
        /// </summary>
        private static void WriteSql(XmlWriter w, TRepoGroup g, TRepoJob j, TRepoSql q, bool aFull)
        {
            w.WriteStartElement("SQL");
            Text(w, "SQLID", q.ID.ToString(CultureInfo.InvariantCulture));
            Text(w, "SQLName", q.Name);
            Text(w, "UserComments", q.Comments);
            TSqlAnalysis a = null;
            string vSchema = ParsingUser(g, j);
            if (aFull)
            {
                Text(w, "OriginalSQL", q.Text);
                Text(w, "ConvertedSQL", "");
                a = TSqlAnalyzer.Analyze(TSqlAnalyzer.Tokenize(q.Text));
            }
            w.WriteStartElement("Classification");
            w.WriteAttributeString("Type", q.Class);
            Text(w, "RuleTitle", q.RuleTitle);
            Text(w, "RuleDesc", q.RuleDesc);
            w.WriteEndElement();
            w.WriteStartElement("Position");
            w.WriteAttributeString("Line", q.Line.ToString(CultureInfo.InvariantCulture));
            w.WriteAttributeString("Column", q.Column.ToString(CultureInfo.InvariantCulture));
            w.WriteEndElement();
            Text(w, "Cost", "-1");
            if (aFull)
            {
                Text(w, "PlanXML", TSqlAnalyzer.PlanXml(a, vSchema));
                Text(w, "DBMSXPlan", TSqlAnalyzer.PlanText(a, vSchema));
                string vSource = JobKind(j.JobType) == "FILE" ? Path.Combine(j.SchemaOrPath, j.Name)
                    : JobKind(j.JobType) == "PUSHED_SQL" ? "Inspector group " + j.FromGroupID + ", job " + j.FromJobID + ", SQL " + q.FromSQLID
                    : j.SchemaOrPath + "." + j.Name;
                w.WriteStartElement("SQLInfo");
                foreach (KeyValuePair<string, string> vPage in TSqlAnalyzer.InfoPages(a, q.Line, q.Column, vSchema, vSource))
                {
                    w.WriteStartElement("Page");
                    w.WriteAttributeString("Title", vPage.Key);
                    w.WriteCData(TXMLOperator.HtmlEncode(vPage.Value));
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        #endregion
    }
}
