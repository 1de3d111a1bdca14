/*
 * Keeps one scan group, meaning its ID, name, description, connection profile, path and
 * modification time, together with its scan jobs keyed by job ID, and converts it to and from XML.
 * FillDatafromXML walks the XML from the Group element onward. It passes the Jobs subtree to
 * loadScanJobs, which builds a ScanJob for each Job element and either adds it or merges it into
 * the job already stored under that ID. Fields missing from the XML keep their current values, so
 * a second FillDatafromXML call on the same instance merges rather than replaces. toXML writes a
 * subset of the fields back and embeds each job's own XML; the other methods look up, list or copy
 * the job dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using Quest.Tuning.Common;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Common.Business;


namespace Quest.Tuning.Oracle.Scanner
{
    public class Group : IGroup
    {
        /// <summary>
        /// The parser and the writer both use this element name for the job list, and loadScanJobs
        /// stops reading at its closing tag.
        /// </summary>
        private const string C_Jobs_Node = "Jobs";
        #region Attr
        private string FGroupID;
        private string FGroupName;
        private string FConnectionProfile;
        private string FDescription;
        private DateTime FModifyDT;
        private string FPath;
        /// <summary>
        /// Jobs are keyed by ScanJob.JobID. loadScanJobs relies on this key to merge a repeated job
        /// into the existing entry instead of adding a second one.
        /// </summary>
        private Dictionary<int, ScanJob> FScanJobs;
        /// <summary>
        /// Holds the raw text last passed to FillDatafromXML. It is stored before parsing, so it is
        /// kept even when the input has no Group element.
        /// </summary>
        private string FOrgXML;
        #region Cloud Related
        public TMessageLocation WorkflowDestination;
        #endregion Cloud Related
        #endregion
        /// <summary>
        /// Starts at -1 and only changes through the CommandTime setter; nothing in this class
        /// reads it otherwise.
        /// </summary>
        private long FCommandTime;

        #region Constructor
        /// <summary>
        /// String fields start as null, ModifyDT as default(DateTime) and the job dictionary as
        /// empty, so toXML on a fresh group writes only an empty Group element.
        /// </summary>
        public Group()
        {
            this.FModifyDT = new DateTime();
            this.FGroupID = null;
            this.FConnectionProfile = null;
            this.FDescription = null;
            this.FGroupName = null;
            this.FPath = null;
            this.FScanJobs = new Dictionary<int, ScanJob>();
            this.FOrgXML = null;
            this.FCommandTime = -1;
        }

        /// <summary>
        /// Runs the default constructor first, so any field the XML does not mention keeps its
        /// default value.
        /// </summary>
        public Group(string aXML)
            : this()
        {
            //load all the xml attributes
            FillDatafromXML(aXML);

        }

        #endregion

        #region Private Functions

        private int FindIndexOfScanJob(int aScanJobID)
        {
            for (int i = 0; i < FScanJobs.Count; i++)
            {
                if (FScanJobs[i].JobID == aScanJobID)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Receives the Jobs subtree as a string and reads until the closing Jobs tag or the end of
        /// input. Each Job element becomes a new ScanJob. If the dictionary already holds that
        /// JobID, the stored job is refilled from the same XML and the new object is discarded, so
        /// the stored job keeps its SQLs and any fields the new XML lacks.
        /// </summary>
        private void loadScanJobs(string aXML)
        {
            ScanJob tempScanJob = null;
            string tempXML= string.Empty;
           

            using (XmlReader myReader = XmlReader.Create(new StringReader(aXML)))
            {
                while ((!myReader.EOF) && ((myReader.NodeType != XmlNodeType.EndElement) || (myReader.Name != C_Jobs_Node)))
                {
                    myReader.MoveToContent();
                    if ((myReader.NodeType == XmlNodeType.Element) && (myReader.Name == "Job"))
                    {
                        tempXML = string.Empty;
                        tempXML = TXMLOperator.readNodeTreeString( myReader);
                        // The constructor parses the ID element, so the key is known before the
                        // lookup. A Job with no ID element keeps the ID from
                        // CommonScanJob.getCurrID(), and one whose ID text is not a number gets 0.
                        tempScanJob = new ScanJob(tempXML);
                        if (FScanJobs.ContainsKey(tempScanJob.JobID))
                        {
                            //doing merge actions
                            FScanJobs[tempScanJob.JobID].FillfromXML(tempXML);
                        }
                        else
                        {
                            FScanJobs.Add(tempScanJob.JobID, tempScanJob);
                        }
                    }
                    else 
                        myReader.Read();
                }
            }
        }

        #endregion

        #region Public Function

        /// <summary>
        /// Sets each field whose element name it recognises and ignores all other elements. If
        /// gotoNode finds no Group element, only OrgXML changes. Fields whose elements are absent
        /// keep their current values.
        /// </summary>
        public void FillDatafromXML(string aXML)
        {
            using (System.Xml.XmlReader myReader = System.Xml.XmlReader.Create(new System.IO.StringReader(aXML)))
            {
                this.FOrgXML = aXML;
                if (TXMLOperator.gotoNode(myReader, "Group"))
                {
                    do
                    {
                        myReader.MoveToContent();
                        if (myReader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            if (myReader.Name == "ID")
                            {
                                this.FGroupID = TXMLOperator.readNodeValue(myReader);
                            }
                            else if (myReader.Name == "Name")
                            {
                                this.FGroupName = TXMLOperator.readNodeValue(myReader);
                            }
                            else if (myReader.Name == "Desc")
                            {
                                this.FDescription = TXMLOperator.readNodeValue(myReader);
                            }
                            else if (myReader.Name == "ConnectionProfile")
                            {
                                this.FConnectionProfile = TXMLOperator.readNodeValue(myReader);
                            }
                            else if (myReader.Name == "LastModified" || myReader.Name == "ModifiedDT")
                            {
                                //2014-11-25T01:45:00
                                this.FModifyDT = TXMLOperator.readNodeValueToDateTime(myReader);
                            }
                            else if (myReader.Name == "TimeStamp")
                            {
                                // LastModified, ModifiedDT and TimeStamp all write FModifyDT, so
                                // whichever of them comes last in the XML decides the value.
                                this.FModifyDT = TXMLOperator.readNodeValueToDateTime(myReader);
                            }
                            else if (myReader.Name == "Path")
                            {
                                this.FPath = TXMLOperator.readNodeValue(myReader);
                            }
                            else if (myReader.Name == C_Jobs_Node)
                            {
                                // The whole Jobs subtree goes to loadScanJobs as text; jobs
                                // already in the dictionary are merged there, not duplicated.
                                loadScanJobs(TXMLOperator.readNodeTreeString(myReader));
                            }
                        }
                    }
                    while (myReader.Read());
                }
            }
        }
        #endregion

        #region Property
        public string GroupName
        {
            get { return this.FGroupName; }
            set { this.FGroupName = value; }
        }

        public string GroupID
        {
            get { return this.FGroupID; }
            set { this.FGroupID = value; }
        }
         
        public string ConnectionProfile
        {
            get { return this.FConnectionProfile; }
            set { this.FConnectionProfile = value; }
        }

        public string Description
        {
            get { return this.FDescription; }
            set { this.FDescription = value; }
        }

        public string Path
        {
            get { return this.FPath; }
            set { this.FPath = value; }
        }

        public System.DateTime ModifyDT
        {
            get { return this.FModifyDT; }
            set { this.FModifyDT = value; }
        }
        #endregion

        #region new function
        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made through it affect lookups and
        /// toXML. The setter replaces the dictionary, and toXML skips the Jobs element when the
        /// dictionary is null or empty.
        /// </summary>
        public Dictionary<int, ScanJob> ScanJobs {
            get { return this.FScanJobs; }
            set { this.FScanJobs = value; }
        }

        /// <summary>
        /// Returns null rather than throwing when no job has the given ID.
        /// </summary>
        public ScanJob getScanJobs(int aJobID)
        {
            if (this.FScanJobs.ContainsKey(aJobID))
            {
                return FScanJobs[aJobID];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Read-only. Only FillDatafromXML sets it, so it stays null for a group that was never
        /// loaded from XML.
        /// </summary>
        public string OrgXML
        {
            get { return this.FOrgXML; }
        }

        public long CommandTime
        {
            get { return this.FCommandTime; }
            set { this.FCommandTime = value; }
        }
        #endregion

        /// <summary>
        /// Writes only ID, Name, Desc, ConnectionProfile and Jobs, each only when it is non-null,
        /// or non-empty for the jobs. Path, ModifyDT and CommandTime are not written, so these
        /// values are lost when a group goes through toXML and back through the XML constructor.
        /// </summary>
        public string toXML()
        {
            StringBuilder buffer = new StringBuilder();
            using (System.Xml.XmlWriter xmlWriter = System.Xml.XmlTextWriter.Create(buffer, TXMLOperator.InterWriteSettings))
            {
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement("Group");
                 
                if (FGroupID != null)
                {
                    xmlWriter.WriteStartElement("ID");
                    xmlWriter.WriteCData(TXMLOperator.HtmlEncode(FGroupID));
                    xmlWriter.WriteEndElement();
                }

                if (FGroupName != null)
                {
                    xmlWriter.WriteStartElement("Name");
                    xmlWriter.WriteCData(TXMLOperator.HtmlEncode(FGroupName));
                    xmlWriter.WriteEndElement();
                }

                if (FDescription != null)
                {
                    xmlWriter.WriteStartElement("Desc");
                    xmlWriter.WriteCData(TXMLOperator.HtmlEncode(FDescription));
                    xmlWriter.WriteEndElement();
                }

                if (FConnectionProfile != null)
                {
                    xmlWriter.WriteStartElement("ConnectionProfile");
                    xmlWriter.WriteCData(TXMLOperator.HtmlEncode(FConnectionProfile));
                    xmlWriter.WriteEndElement();
                }
              
                if (FScanJobs != null && FScanJobs.Count > 0)
                {
                    xmlWriter.WriteStartElement(C_Jobs_Node);
                    foreach (ScanJob aScanJob in FScanJobs.Values)
                    {
                        // Inserts each job's XML unchanged with WriteRaw, so this writer does not
                        // escape it. Jobs appear in dictionary enumeration order.
                        xmlWriter.WriteRaw(aScanJob.toXML());
                    }
                    xmlWriter.WriteEndElement();
                }

                xmlWriter.WriteEndDocument();
            }

            return buffer.ToString();
        }
        
        /// <summary>
        /// Builds a new list on every call. Adding or removing items in it leaves the group
        /// unchanged, but the ScanJob objects inside are the group's own.
        /// </summary>
        public List<ScanJob> getScanJobsList()
        {
            List<ScanJob> returnList = new List<ScanJob>();
            foreach (ScanJob aJob in this.FScanJobs.Values)
            {
                returnList.Add(aJob);
            }
            return returnList;
        }
		
		public bool ContainsJob(int JobID)
		{
			return FScanJobs.ContainsKey(JobID);
		}

        /// <summary>
        /// clone a group without scanjobs
        /// </summary>
        /// <returns></returns>
		public IGroup CloneWithoutJobs() 
		{
		    // The object initializer can set private fields directly because it runs inside Group.
		    // The copy gets a new empty job dictionary, OrgXML null, CommandTime -1 and
		    // WorkflowDestination at its default value.
		    return new Group()
		    {
		        FGroupID = this.FGroupID,
		        FConnectionProfile = this.FConnectionProfile, 
		        FDescription = this.FDescription, 
		        FGroupName = this.FGroupName, 
		        FPath = this.FPath, 
		        ModifyDT = this.FModifyDT
		    };
        }

        // connection profile to array
        public String[][] ConnectionProfileToArray()
        {
               // Builds one two-element row per job, in getScanJobsList order. Column 0 always
               // holds the group's profile. Column 1 holds the job's
               // TelsanixPARepo_ConnectionProfileForPA when the job type is TelsanixPARepository
               // and that value is non-null, and the group's profile otherwise. For example, group
               // profile P1 with one such job holding P2 and one plain job gives
               // [[P1,P2],[P1,P1]]; a group with no jobs gives an empty array.
               int i = 0;
               // The outer array is sized from the dictionary count, which matches the length of
               // the list iterated below as long as the dictionary does not change in between.
               String[][] returnConnectionProfiles = new String[this.FScanJobs.Count][];
               foreach (var scanJob in this.getScanJobsList())
               {
                   returnConnectionProfiles[i] = new String[2];
                   returnConnectionProfiles[i][0] = this.ConnectionProfile;
                   if (scanJob.JobType == TCommonScanJobType.TelsanixPARepository && scanJob.TelsanixPARepo_ConnectionProfileForPA != null)
                       returnConnectionProfiles[i][1] = scanJob.TelsanixPARepo_ConnectionProfileForPA;
                   else
                       returnConnectionProfiles[i][1] = this.ConnectionProfile;
                   i++;
               }
               return returnConnectionProfiles;
        }
    }
}
