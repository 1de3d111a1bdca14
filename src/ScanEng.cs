/*
 * Provides a lazily created single instance of a COM-wrapper subclass aimed at a scanner library
 * file, a mapping from scan job status values to resource text, and a Groups collection built from
 * XML. Groups parses each Group element into both its raw XML string and a Group object, kept in
 * two lists. Later calls to AddGroup and RemoveGroup change only the object list. toXML writes
 * back only Path, while FillDatafromXML reads only Group elements and never sets Path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Quest.Tuning.Common;
using Quest.Tuning.Oracle.Common;
using System.Diagnostics;

namespace Quest.Tuning.Oracle.Scanner {
    //------------------------------------------------------------------

    public class TScanEng : TWinSQLTuningBaseCOMWrapper {
        /// <summary>
        /// Holds the one instance handed out by getScanEng; it is null until the first call.
        /// </summary>
        private static TScanEng FScanEng;

        /// <summary>
        /// Private, so instances come only from getScanEng; sets the inherited engine path to a
        /// library file given as a relative path.
        /// </summary>
        private TScanEng() :
            base() {
            FPathedEngine = @".\\QTScanLib.dll";
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static TScanEng getScanEng() {
            if (FScanEng == null) {
                FScanEng = new TScanEng();
            }
            return FScanEng;
        }
    }

    //-------------------------------------------------------------------

    public static class TScanJobStatus_ToString {
        /// <summary>
        /// Maps each listed status to its resource string; a value not covered by the switch leaves
        /// the result as the empty string.
        /// </summary>
        public static string Text(TScanJobStatus aStatus) {
            string vRes = "";

            switch (aStatus) {
                case TScanJobStatus.NOTAssigned: vRes = rcScannerCommon.TScanJobStatus_NOTAssigned; break;
                // The Blank status is shown with the New resource text, not a Blank one.
                case TScanJobStatus.Blank: vRes = rcScannerCommon.TScanJobStatus_New; break;
                case TScanJobStatus.WaitingForScan: vRes = rcScannerCommon.TScanJobStatus_WaitingForScan; break;
                case TScanJobStatus.Initializing: vRes = rcScannerCommon.TScanJobStatus_Initializing; break;
                case TScanJobStatus.UnableToSetSchema: vRes = rcScannerCommon.TScanJobStatus_UnableToSetSchema; break;
                case TScanJobStatus.OpeningFile: vRes = rcScannerCommon.TScanJobStatus_OpeningFile; break;
                case TScanJobStatus.OpeningDatabaseObject: vRes = rcScannerCommon.TScanJobStatus_OpeningDatabaseObject; break;
                case TScanJobStatus.OpeningInspector: vRes = rcScannerCommon.TScanJobStatus_OpeningInspector; break;
                case TScanJobStatus.ScanningSQL: vRes = rcScannerCommon.TScanJobStatus_ScanningSQL; break;
                case TScanJobStatus.AnalyzingSQL: vRes = rcScannerCommon.TScanJobStatus_AnalyzingSQL; break;
                case TScanJobStatus.FinalizingScanResult: vRes = rcScannerCommon.TScanJobStatus_FinalizingScanResult; break;
                case TScanJobStatus.Error: vRes = rcScannerCommon.TScanJobStatus_Error; break;
                case TScanJobStatus.FileNotFound: vRes = rcScannerCommon.TScanJobStatus_FileNotFound; break;
                case TScanJobStatus.ObjectNotFound: vRes = rcScannerCommon.TScanJobStatus_ObjectNotFound; break;
                case TScanJobStatus.InspectorNotFound: vRes = rcScannerCommon.TScanJobStatus_InspectorNotFound; break;
                case TScanJobStatus.PANotFound: vRes = rcScannerCommon.TScanJobStatus_PANotFound; break;
                case TScanJobStatus.Terminating: vRes = rcScannerCommon.TScanJobStatus_Terminating; break;
                case TScanJobStatus.Aborted: vRes = rcScannerCommon.TScanJobStatus_Aborted; break;
                case TScanJobStatus.Completed: vRes = rcScannerCommon.TScanJobStatus_Completed; break;
                case TScanJobStatus.Preparing: vRes = rcScannerCommon.TScanJobStatus_Preparing; break;
                case TScanJobStatus.OutofMemory: vRes = rcScannerCommon.TScanJobStatus_OutofMemory; break;
                case TScanJobStatus.OutofResource: vRes = rcScannerCommon.TScanJobStatus_OutofResource; break;
                case TScanJobStatus.IOError: vRes = rcScannerCommon.TScanJobStatus_IOError; break;
                case TScanJobStatus.Database: vRes = rcScannerCommon.TScanJobStatus_Database; break;
            }

            return vRes;
        }
    }

    //------------------------------------------------------------------

    public class Groups : IGroups {

        /// <summary>
        /// Raw XML of each Group element, in document order. Only FillDatafromXML fills it, so
        /// AddGroup and RemoveGroup leave it unchanged and its entries can stop matching
        /// FGroupCollection.
        /// </summary>
        private List<string> FGroupXMLs;
        /// <summary>
        /// Parsed Group objects. The field is public, so callers can change it without going
        /// through AddGroup or RemoveGroup.
        /// </summary>
        public List<Group> FGroupCollection;

        /// <summary>
        /// The last XML passed to FillDatafromXML, kept exactly as given.
        /// </summary>
        private string FOrgXML;
        private string FPath;

        public Groups(string aXML)
            : this() {    // Constructor delegating to another constructor (to initialize other vars)
            FillDatafromXML(aXML);    // Note that FillDatafromXML needs other vars to be initialized already
        }

        public Groups() {            
            FOrgXML = null;
            FPath = null;
            FGroupXMLs = new List<string>();
            FGroupCollection = new List<Group>();            
        }

        public List<string> GroupXMLs {
            get {
                return FGroupXMLs;
            }
        }

        /// <summary>
        /// Throws for an index outside 0 to Count-1, whereas GetGroup returns null in the same
        /// case.
        /// </summary>
        public Group this[int Index] {
            get {
                // to keep it similar as the Java ver.
                if (Index >= 0 && Index < FGroupCollection.Count) {
                    return FGroupCollection[Index];
                }
                else {
                    throw new Exception(rcScannerCommon.ExceptionOutOfBound);
                }
            }
        }

        public int Count {
            get {
                // to keep it similar as the Java ver.
                return FGroupCollection.Count;
            }
        }

        public string OrgXML {
            get {
                return FOrgXML;
            }
        }

        public string Path {
            get {
                return FPath;
            }
            set {
                FPath = value;
            }
        }

        /// <summary>
        /// Writes a Groups root holding only Path, HTML-encoded inside a CDATA section;
        /// WriteEndDocument closes the still-open Groups element.
        /// </summary>
        public string toXML() {
            StringBuilder vSB = new StringBuilder();
            XmlWriterSettings vSettings = TXMLOperator.InterWriteSettings;
            using (XmlWriter vWriter = XmlWriter.Create(vSB, vSettings)) {
                vWriter.WriteStartDocument();
                vWriter.WriteStartElement("Groups");
                vWriter.WriteStartElement("Path");
                vWriter.WriteCData(TXMLOperator.HtmlEncode(FPath));
                vWriter.WriteEndElement();

                // No need to write info in FGroupCollection

                vWriter.WriteEndDocument();
            }

            return vSB.ToString();
        }

        /// <summary>
        /// Appends rather than replaces: a second call adds its groups after the existing ones,
        /// while FOrgXML keeps only the latest input.
        /// </summary>
        public void FillDatafromXML(string aXML) {
            FOrgXML = aXML;

            XmlReader vReader = XmlReader.Create(new System.IO.StringReader(aXML));

            try {
                // If no Groups node is found, nothing is added, but FOrgXML has already been
                // replaced.
                if (TXMLOperator.gotoNode(vReader, "Groups")) {
                    while (!vReader.EOF) {
                        // MoveToContent skips whitespace and other non-content nodes, so the
                        // element test sees the next content node.
                        vReader.MoveToContent(); // get to start node
                        if ((vReader.NodeType == XmlNodeType.Element) && (vReader.Name == "Group"))
                        {
                            // Only the else branch calls Read, so the loop relies on this call
                            // moving the reader past the Group element.
                            string vXML = TXMLOperator.readNodeTreeString(vReader);
                            FGroupXMLs.Add(vXML); 
                            FGroupCollection.Add(new Group(vXML));                            
                        }
                        else {
                            // Any other node, including the Groups end tag, is stepped over, so
                            // scanning runs to the end of the input rather than stopping at the
                            // end of Groups.
                            vReader.Read();
                        }
                    }    // of while (!vReader.EOF)
                }    // of if (TXMLOperator.gotoNode(vReader, "Groups"))
            }
            finally {
                if (vReader != null)
                    vReader.Dispose();
            }
        }

        /// <summary>
        /// Returns a detached Group that joins the collection only once it is passed to AddGroup.
        /// </summary>
        public IGroup GetNewGroup() {
            return new Group();
        }

        public IGroup GetGroup(int Index) {
            IGroup vGroup = null;
            if (Index >= 0 && Index < FGroupCollection.Count) {
                vGroup = FGroupCollection[Index];
            }
            return vGroup;
        }


        /// <summary>
        /// Accepts only the concrete Group type; any other IGroup returns false and fails a debug
        /// assertion. GroupXMLs is not updated.
        /// </summary>
        public bool AddGroup(IGroup aGroup) {
            bool vRes = false;
            Debug.Assert(FGroupCollection != null);
            if (aGroup is Group) {
                FGroupCollection.Add((Group)aGroup);
                vRes = true;
            }
            else {
                // Shouldn't be here
                vRes = false;
                Debug.Assert(false);
            }

            return vRes;
        }

        /// <summary>
        /// The result of List.Remove is ignored, so this returns true for any Group, even one not
        /// in the list. Only the first matching entry is removed.
        /// </summary>
        public bool RemoveGroup(IGroup aGroup) {
            bool vRes = false;
            Debug.Assert(FGroupCollection != null);
            if (aGroup is Group) {
                FGroupCollection.Remove((Group)aGroup);
                vRes = true;
            }
            else {
                // Shouldn't be here
                vRes = false;
                Debug.Assert(false);
            }
            
            return vRes;
        }

        /// <summary>
        /// The checks amount to 0 &lt;= Index &lt; Count; for example, Count 3 accepts 0 to 2. An
        /// index out of range returns null.
        /// </summary>
        public IGroup GetaCloneGroupWithoutJobs(int Index) {
            Group vRes = null;
            if (Index >= 0 && FGroupCollection.Count != 0 && FGroupCollection.Count >= Index + 1) {
                vRes = (Group)FGroupCollection[Index].CloneWithoutJobs();
            }
            
            return vRes;
        }
    }
}
