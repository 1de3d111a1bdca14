/*
 * Represents one scan job and converts it to and from XML. It combines the identity fields
 * inherited from CommonScanJob with the SQL statements found, per-category SQL counts, progress,
 * status and timing. FillfromXML reads the type and count attributes of the Job element, progress
 * and status from Message or Status elements, and names and IDs from simple child elements. It
 * passes the SQLs subtree to loadSQLs, which merges statements by SQLID. Fields absent from the
 * XML are left as they are, which lets Group merge a second copy of a job into an existing one.
 * toXML writes back type, identity, schema, comment, SQL and file name data, but not the counts,
 * status, progress, size or timing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

using Quest.Tuning.Common;
using Quest.Tuning.Oracle.Common;

namespace Quest.Tuning.Oracle.Scanner
{
    public class ScanJob : CommonScanJob
    {
        #region Xml Const
        /// <summary>
        /// These XML names are shared by toXML and FillfromXML, so renaming one changes what both
        /// the writer and the reader use.
        /// </summary>
        private const string C_Job_ElimatedSQL = "EliSQL";
        private const string C_Job_Comment = "Remark";
        private const string C_SQLs_Node = "SQLs";
        private const string C_SQL_Node = "SQL";
        private const string C_Job_FromSQLID = "FromSQLID";
        private const string C_Job_Filename = "Filename";
        #endregion

        #region attributes
        /// <summary>
        /// Holds SQL statements in the order first seen; loadSQLs keeps SQLIDs unique within the
        /// list.
        /// </summary>
        private List<TSQL> FSQLs;
        private string FFromSQLID;
        private string FFilename;
        /// <summary>
        /// Counts and progress use -1 to mean "not set", and toXML omits the EliSQL attribute while
        /// FEliminSQL is -1.
        /// </summary>
        private int FEliminSQL;
        private int FProgress;
        /// <summary>
        /// Status and its subtype start as NOTAssigned. FillfromXML sets FStatus to Blank whenever
        /// a status value cannot be parsed.
        /// </summary>
        private TScanJobStatus FStatus;
        private TScanJobStatusSubType FStatusSubType;
        private string FErrorMessage;
        /// <summary>
        /// The four SQL counts come from the NoPlan, Prob, Complex and Simple attributes of the Job
        /// element; toXML never writes them.
        /// </summary>
        private int FInvalidSqlNum;
        private int FProblemSqlNum;
        private int FComplexSqlNum;
        private int FSimpleSqlNum;
        private DateTime FStartScanTime;
        /// <summary>
        /// Set from the Duration attribute, which is read as a number of days.
        /// </summary>
        private TimeSpan FDurationScanTime;
        private string FComments;
        #endregion

        #region Constructor
        /// <summary>
        /// Every constructed job first takes its JobID from CommonScanJob.getCurrID(). An ID
        /// element in the XML, or the initializer in CloneWithoutSqls, overwrites it afterwards.
        /// </summary>
        public ScanJob()
        {
            this.FSQLs = new List<TSQL>();
            this.FName = null;
            this.FFromGroupID = null;
            this.FFromJobID = null;
            this.FFromSQLID = null;

            this.FJobID = CommonScanJob.getCurrID();
            this.FJobType = TCommonScanJobType.Undefined;
            this.FJobSubType = TCommonScanJobSubType.Undefined;
            this.FEliminSQL = -1;
            this.FProgress = -1;
            this.FStatus = TScanJobStatus.NOTAssigned;
            this.FStatusSubType = TScanJobStatusSubType.NOTAssigned;
            this.FInvalidSqlNum = -1;   //noPlan;
            this.FProblemSqlNum = -1;   //Prob;
            this.FComplexSqlNum = -1;   //Complex;
            this.FSimpleSqlNum = -1;    //Simple;
            // The inherited size field is filled only from the Size attribute and, like the
            // counts, is not written by toXML.
            this.FJobSize = -1;
            this.FStartScanTime = new DateTime();
            this.FDurationScanTime = new TimeSpan();
            this.FComments = null;

            this.FSchemaOrPath = null;
            this.FParsingSchema = null;
            this.FErrorMessage = null;

            this.FFilename = null;
         }

        /// <summary>
        /// Fills on top of the constructor defaults, so anything missing from the XML stays -1,
        /// null or NOTAssigned.
        /// </summary>
        public ScanJob(string aXML)
            : this()
        {
            FillfromXML(aXML);
        }
        #endregion

        #region Public Function
        public string FromSQLID 
        {
            get { return FFromSQLID; }
            set { FFromSQLID = value; }
        }

        public string Filename
        {
            get { return FFilename; }
            set { FFilename = value; }
        }

        public int EliminSQL
        {
            get { return FEliminSQL; }
            set { FEliminSQL = value; }
        }

        public int Progress
        {
            get { return FProgress; }
            set { FProgress = value; }
        }

        public TScanJobStatus Status
        {
            get { return FStatus; }
            set { FStatus = value; }
        }

        public int InvalidSqlNum
        {
            get { return FInvalidSqlNum; }
            set { FInvalidSqlNum = value; }
        }

        public int ProblemSqlNum
        {
            get { return FProblemSqlNum; }
            set { FProblemSqlNum = value; }
        }

        public int ComplexSqlNum
        {
            get { return FComplexSqlNum; }
            set { FComplexSqlNum = value; }
        }

        public int SimpleSqlNum
        {
            get { return FSimpleSqlNum; }
            set { FSimpleSqlNum = value; }
        }
       
        public DateTime StartScanTime
        {
            get { return this.FStartScanTime; }
            set { this.FStartScanTime = value; }
        }
        
        public TimeSpan DurationScanTime 
        {
            get { return this.FDurationScanTime; }
            set {  this.FDurationScanTime = value; }
        }

        public string Comments
        {
            get { return this.FComments; }
            set { this.FComments = value; }
        }

        /// <summary>
        /// Read-only. Only FillfromXML sets it, from the text of a Status element.
        /// </summary>
        public string ErrorMessage
        {
            get { return FErrorMessage; }
        }

        /// <summary>
        /// The setter replaces the list reference, which loadSQLs and toXML then use; toXML skips a
        /// null list.
        /// </summary>
        public List<TSQL> SQLs
        {
            get { return this.FSQLs; }
            set { this.FSQLs = value; }
        }
        #endregion

        #region overrode
        /// <summary>
        /// Attributes are written straight after the Job start tag because XmlWriter accepts
        /// attributes only before any child content. Moving them below a child element would make
        /// the writer throw.
        /// </summary>
        public override string toXML()
        {
            StringBuilder buffer = new StringBuilder();
            using (System.Xml.XmlWriter xmlWriter = System.Xml.XmlTextWriter.Create(buffer, TXMLOperator.InterWriteSettings))
            {
                xmlWriter.WriteStartDocument();

                xmlWriter.WriteStartElement("Job");
                //attributes
                if (FJobType != TCommonScanJobType.Undefined)
                {
                    // Written with CommonScanJobTypetoString but read back with a case-sensitive
                    // Enum.Parse, so a round trip keeps the type only when that method returns the
                    // enum member's name.
                    xmlWriter.WriteAttributeString("JobType", CommonScanJob.CommonScanJobTypetoString(FJobType));
                }

                if (FJobSubType != TCommonScanJobSubType.Undefined)
                {
                    xmlWriter.WriteAttributeString("SubType", CommonScanJob.CommonScabJobSubTypetoString(FJobSubType));
                }

                // FillfromXML reads the value back from the same EliSQL attribute.
                if (FEliminSQL != -1)
                {
                    xmlWriter.WriteAttributeString(C_Job_ElimatedSQL, FEliminSQL.ToString());
                }

                // Written only when non-negative. An ID that failed to parse is stored as 0 and is
                // therefore still written.
                if (FJobID >= 0)
                {
                    xmlWriter.WriteStartElement("ID");
                    xmlWriter.WriteCData(TXMLOperator.HtmlEncode(FJobID.ToString()));
                    xmlWriter.WriteEndElement();
                }

                if (FName != null)
                {
                    xmlWriter.WriteStartElement("Name");
                    xmlWriter.WriteCData(TXMLOperator.HtmlEncode(FName));
                    xmlWriter.WriteEndElement();
                }

                // The three From IDs go into CDATA without HtmlEncode, unlike Name and the other
                // text fields.
                if (FFromGroupID != null)
                {
                    xmlWriter.WriteStartElement("FromGroupID");
                    xmlWriter.WriteCData(FFromGroupID);
                    xmlWriter.WriteEndElement();
                }

                if (FFromJobID != null)
                {
                    xmlWriter.WriteStartElement("FromJobID");
                    xmlWriter.WriteCData(FFromJobID);
                    xmlWriter.WriteEndElement();
                }

                if (FFromSQLID != null)
                {
                    xmlWriter.WriteStartElement(C_Job_FromSQLID);
                    xmlWriter.WriteCData(FFromSQLID);
                    xmlWriter.WriteEndElement();
                }



                if (FSchemaOrPath != null)
                {
                    xmlWriter.WriteStartElement("SchemaOrPath");
                    xmlWriter.WriteCData(TXMLOperator.HtmlEncode(FSchemaOrPath));
                    xmlWriter.WriteEndElement();
                }

                if (FParsingSchema != null)
                {
                    xmlWriter.WriteStartElement("ParsingSchema");
                    xmlWriter.WriteCData(TXMLOperator.HtmlEncode(FParsingSchema));
                    xmlWriter.WriteEndElement();
                }

                if (FComments != null)
                {
                    xmlWriter.WriteStartElement(C_Job_Comment);
                    xmlWriter.WriteCData(TXMLOperator.HtmlEncode(FComments));
                    xmlWriter.WriteEndElement();
                }


                //sqls
                if (FSQLs != null && FSQLs.Count > 0)
                {
                    xmlWriter.WriteStartElement(C_SQLs_Node);
                    foreach (TSQL aSQL in FSQLs)
                    {
                        // Inserts each TSQL's own XML unchanged with WriteRaw, inside a SQLs
                        // element that is left out when the list is null or empty.
                        xmlWriter.WriteRaw(aSQL.toXML());
                    }
                    xmlWriter.WriteEndElement();
                }

                // Filename comes after SQLs here, but FillfromXML matches elements by name, so the
                // order of elements does not matter when reading.
                if (FFilename != null)
                {
                    xmlWriter.WriteStartElement(C_Job_Filename);
                    xmlWriter.WriteCData(TXMLOperator.HtmlEncode(FFilename));
                    xmlWriter.WriteEndElement();
                }

                xmlWriter.WriteEndDocument();

            }

            return buffer.ToString();
        }
        #endregion
        /// <summary>
        /// Moves through the nodes with Read and acts on recognised element names, skipping all
        /// others. Fields whose elements or attributes are absent keep their current values, which
        /// is what makes a repeated call a merge.
        /// </summary>
        public void FillfromXML(string aXML)
        {
            string tmpStr;
            // Status elements are processed only after a Job element has been read earlier in the
            // same input.
            Boolean jobElementSeen = false;
            using (System.Xml.XmlReader myReader = System.Xml.XmlReader.Create(new System.IO.StringReader(aXML)))
            {
                do
                {
                    myReader.MoveToContent();
                    if (myReader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        if (myReader.Name == "Job")
                        {
                            jobElementSeen = true;

                            //JobType:
                            tmpStr = myReader.GetAttribute("JobType");
                            if (tmpStr != null)
                            {
                                try
                                {
                                    // This parse is case-sensitive; a name that does not parse
                                    // falls back to Undefined.
                                    this.FJobType = (TCommonScanJobType)Enum.Parse(typeof(TCommonScanJobType), tmpStr);
                                }
                                catch (Exception)
                                {
                                    FJobType = TCommonScanJobType.Undefined;
                                }
                            }
                            //JobSubType:
                            tmpStr = myReader.GetAttribute("SubType");
                            if (tmpStr != null)
                            {
                                // Parsed case-insensitively and outside any try block, so a
                                // SubType value that is not an enum name throws ArgumentException
                                // out of FillfromXML.
                                this.FJobSubType = (TCommonScanJobSubType)Enum.Parse(typeof(TCommonScanJobSubType), tmpStr, true);
                            }

                            // FEliminSQL
                            tmpStr = myReader.GetAttribute(C_Job_ElimatedSQL);
                            if (tmpStr != null)
                            {
                                // TryParse stores 0 when the text is not a number, so a malformed
                                // attribute replaces the -1 default with 0. The same applies to
                                // the counts, Size, progress and ID below.
                                Int32.TryParse(tmpStr, out this.FEliminSQL);
                            }

                            // noPlan
                            tmpStr = myReader.GetAttribute("NoPlan");
                            if (tmpStr != null)
                            {
                                Int32.TryParse(tmpStr, out this.FInvalidSqlNum);
                            }

                            // Prob
                            tmpStr = myReader.GetAttribute("Prob");
                            if (tmpStr != null)
                            {
                                Int32.TryParse(tmpStr, out this.FProblemSqlNum);
                            }

                            // Complex
                            tmpStr = myReader.GetAttribute("Complex");
                            if (tmpStr != null)
                            {
                                Int32.TryParse(tmpStr, out this.FComplexSqlNum);
                            }

                            // Simple
                            tmpStr = myReader.GetAttribute("Simple");
                            if (tmpStr != null)
                            {
                                Int32.TryParse(tmpStr, out this.FSimpleSqlNum);
                            }

                            // Assigned on every Job element whether or not a Start attribute
                            // exists; the value then depends on what readAttributeToDateTime
                            // returns.
                            this.FStartScanTime = TXMLOperator.readAttributeToDateTime(myReader, "Start");
                            tmpStr = myReader.GetAttribute("Duration");

                            if (tmpStr != null)
                            {
                                Double tmpDouble = TCommon.TryParseDoubleWithConversion(tmpStr);
                                // The number is taken as days: Duration="0.5" gives 12 hours, and
                                // "1.25" gives 1 day 6 hours.
                                FDurationScanTime = TimeSpan.FromDays(tmpDouble);
                            }

                            tmpStr = myReader.GetAttribute("Size");
                            if (tmpStr != null)
                            {
                                Int32.TryParse(tmpStr, out this.FJobSize);
                            }
                        }
                        else if (myReader.Name == "Message")
                        {
                            // Message and Status both set FProgress and FStatus, so when both
                            // appear, the one later in the XML wins.
                            tmpStr = myReader.GetAttribute("TotalPercentage");
                            if (tmpStr != null)
                            {
                                Int32.TryParse(tmpStr, out this.FProgress);
                            }
                            tmpStr = TXMLOperator.readNodeValue(myReader);
                            try
                            {
                                // The element text must be a TScanJobStatus name; empty text or
                                // anything else that fails to parse becomes Blank.
                                FStatus = (TScanJobStatus)Enum.Parse(typeof(TScanJobStatus), tmpStr);
                            }
                            catch (Exception)
                            {
                                this.FStatus = TScanJobStatus.Blank;
                            }
                        }
                        else if (myReader.Name == "ID")
                        {
                            // Replaces the ID from getCurrID; Group uses the result as the
                            // dictionary key for this job.
                            Int32.TryParse(TXMLOperator.readNodeValue(myReader), out FJobID);
                        }
                        else if (myReader.Name == C_Job_Comment)
                        {
                            FComments = TXMLOperator.readNodeValue(myReader);
                        }
                       
                        else if (myReader.Name == "FromGroupID")
                        {
                            this.FFromGroupID = TXMLOperator.readNodeValue(myReader);
                        }
                        else if (myReader.Name == "FromJobID")
                        {
                            this.FFromJobID = TXMLOperator.readNodeValue(myReader);
                        }
                        else if (myReader.Name == C_Job_FromSQLID)
                        {
                            this.FFromSQLID = TXMLOperator.readNodeValue(myReader);
                        }
                        else if (myReader.Name == "Name")
                        {
                            this.FName = TXMLOperator.readNodeValue(myReader);
                        }
                        else if (myReader.Name == "SchemaOrPath")
                        {
                            this.FSchemaOrPath = TXMLOperator.readNodeValue(myReader);
                        }
                        else if (myReader.Name == "ParsingSchema")
                        {
                            this.FParsingSchema = TXMLOperator.readNodeValue(myReader);
                        }
                        else if (myReader.Name == "Status" && jobElementSeen != false)
                        {
                            tmpStr = myReader.GetAttribute("Type");
                            // A missing or empty Type attribute gives Blank directly, and a name
                            // that fails to parse also gives Blank.
                            if (tmpStr != null && tmpStr.Length > 0)
                            {
                                //at some cases, this tag is empty "<>", it just best effort to read its value
                                try
                                {
                                    FStatus = (TScanJobStatus)Enum.Parse(typeof(TScanJobStatus), tmpStr);
                                }
                                catch (Exception)
                                {
                                    FStatus = TScanJobStatus.Blank;
                                }
                            }
                            else
                            {
                                FStatus = TScanJobStatus.Blank;
                            }

                            tmpStr = myReader.GetAttribute("Percent");
                            if (tmpStr != null)
                            {
                                Int32.TryParse(tmpStr, out this.FProgress);
                            }
                            tmpStr = myReader.GetAttribute("SubType");
                            if (tmpStr != "" && tmpStr != null)
                            {
                                // Unlike Type, SubType has no fallback, so a value that is not an
                                // enum name throws.
                                FStatusSubType = (TScanJobStatusSubType)Enum.Parse(typeof(TScanJobStatusSubType), tmpStr);
                            }
                            // The element's text is stored as the error message whatever status
                            // was read.
                            FErrorMessage = TXMLOperator.readNodeValue(myReader);
                        }
                        else if (myReader.Name == C_Job_Filename)
                        {
                            FFilename = TXMLOperator.readNodeValue(myReader);
                        }
                        else if (myReader.Name == C_SQLs_Node)
                        {
                            // The SQLs subtree goes to loadSQLs as text and is merged into FSQLs
                            // by SQLID.
                            this.loadSQLs(Quest.Tuning.Common.TXMLOperator.readNodeTreeString(myReader));
                        }
                        else if (myReader.Name == "ConnectionProfileForPA")
                        {
                            // Sets the inherited field that Group.ConnectionProfileToArray reads
                            // as TelsanixPARepo_ConnectionProfileForPA; toXML does not write it
                            // back.
                            this.FTelsanixPARepo_ConnectionProfileForPA = Quest.Tuning.Common.TXMLOperator.readNodeValue(myReader);
                        }
                    }
                }
                while (myReader.Read());
            }
        }

        /// <summary>
        /// For each SQL element, builds a TSQL and looks in FSQLs for one with the same SQLID. A
        /// match is refilled from the same XML and the new object is dropped; otherwise the new
        /// object is appended. The lookup is a linear scan, so each new statement is compared with
        /// every stored one.
        /// </summary>
        private void loadSQLs(string aXML)
        {
            using (System.Xml.XmlReader myReader = System.Xml.XmlReader.Create(new StringReader(aXML)))
            {
                TSQL tmpSQL;
                do
                {
                    myReader.MoveToContent();
                    if (myReader.NodeType == System.Xml.XmlNodeType.Element && myReader.Name == C_SQL_Node)
                    {
                        string tmpXML = TXMLOperator.readNodeTreeString(myReader);
                        tmpSQL = new TSQL(tmpXML);
                        foreach (TSQL aSQL in this.FSQLs)
                        {
                            if (aSQL.SQLID == tmpSQL.SQLID)
                            {
                                aSQL.FillDataFromXML(tmpXML);
                                // Setting tmpSQL to null marks the statement as merged, so the
                                // append below is skipped.
                                tmpSQL = null;
                                break;
                            }
                        }

                        if (tmpSQL != null)
                        {
                            this.FSQLs.Add(tmpSQL);
                        }
                    }

                } while (myReader.Read());
            }
        }

        /// <summary>
        /// Copies only the properties listed in the initializer. Everything else takes the
        /// constructor defaults: an empty SQL list, -1 counts, progress and EliSQL, null FromSQLID,
        /// SchemaOrPath, Comments, Filename, error message and PA profile, and NOTAssigned status
        /// subtype. The copied JobID replaces the one the constructor took from getCurrID.
        /// </summary>
        public ScanJob CloneWithoutSqls()
        {
            return new ScanJob() 
            {
                JobID = this.JobID, 
                JobType = this.JobType, 
                JobSubType = this.JobSubType, 
                Name = this.Name, 
                StartScanTime = this.StartScanTime, 
                Status = this.Status, 
                FromGroupID = this.FromGroupID, 
                FromJobID = this.FromJobID,
                DurationScanTime = this.DurationScanTime,
                ParsingSchema = this.ParsingSchema
            };
        }
    }
}
