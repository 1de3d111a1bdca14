/*
 * Holds one scan group's ID, source and job list, read from and written back to a ScanGroup XML
 * element whose Job children are handled by CommonScanJob. Parsing tolerates a wrapping envelope
 * and a missing or unknown source. toXML writes each job's own XML raw inside the group element.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Foundation;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>
    /// The jobs to add to one scan group (ScanAddJobs request and reply):
    /// ScanGroup GroupID GroupSource with one Job element per CommonScanJob.
    /// </summary>
    public class CommonScanGroup
    {
        private string FGroupID;
        private TGroupSource FGroupSource;
        private List<CommonScanJob> FCommonScanJobs;

        public CommonScanGroup()
        {
            FGroupID = string.Empty;
            // ScanJobOnDemand is the only TGroupSource value, and it stays the source whenever the
            // XML gives none or an unknown one.
            FGroupSource = TGroupSource.ScanJobOnDemand;
            FCommonScanJobs = new List<CommonScanJob>();
        }

        /// <summary>
        /// Reads the first ScanGroup element found in aXML (an engine envelope may wrap it).
        /// </summary>
        public CommonScanGroup(string aXML)
            : this()
        {
            XmlDocument vDoc = new SecurityXmlDocument();
            vDoc.LoadXml(aXML);
            // A root named ScanGroup is used directly; otherwise the XPath //ScanGroup picks the
            // first ScanGroup in document order at any depth. If there is none, the group keeps
            // its defaults and has no jobs.
            XmlElement vGroup = vDoc.DocumentElement.Name == "ScanGroup"
                ? vDoc.DocumentElement : vDoc.DocumentElement.SelectSingleNode("//ScanGroup") as XmlElement;
            if (vGroup == null)
                return;
            FGroupID = vGroup.GetAttribute("GroupID");
            string vSource = vGroup.GetAttribute("GroupSource");
            if (vSource != string.Empty)
            {
                // Enum.Parse is case-sensitive here, and an unknown name throws ArgumentException,
                // which is caught so the default source remains.
                try { FGroupSource = (TGroupSource)Enum.Parse(typeof(TGroupSource), vSource); }
                catch (ArgumentException) { }
            }
            foreach (XmlNode vNode in vGroup.ChildNodes)
            {
                // Only direct Job children count, so Job elements nested deeper or under other
                // elements are ignored.
                if (vNode.NodeType == XmlNodeType.Element && vNode.Name == "Job")
                    FCommonScanJobs.Add(new CommonScanJob((XmlElement)vNode));
            }
        }

        public string GroupID
        {
            get { return FGroupID; }
            set { FGroupID = value; }
        }

        public TGroupSource GroupSource
        {
            get { return FGroupSource; }
            set { FGroupSource = value; }
        }

        public List<CommonScanJob> CommonScanJobs
        {
            get { return FCommonScanJobs; }
        }

        public object CloneWithoutJobs()
        {
            // Copies the ID and source into a new group whose job list is empty, not shared with
            // this one.
            CommonScanGroup vGroup = new CommonScanGroup();
            vGroup.FGroupID = FGroupID;
            vGroup.FGroupSource = FGroupSource;
            return vGroup;
        }

        public string toXML()
        {
            StringBuilder vSB = new StringBuilder();
            using (XmlWriter vWriter = XmlWriter.Create(vSB, TXMLOperator.InterWriteSettings))
            {
                vWriter.WriteStartElement("ScanGroup");
                vWriter.WriteAttributeString("GroupID", FGroupID ?? string.Empty);
                vWriter.WriteAttributeString("GroupSource", FGroupSource.ToString());
                foreach (CommonScanJob vJob in FCommonScanJobs)
                {
                    vWriter.WriteRaw(Environment.NewLine);
                    // Job XML goes in unescaped and unchecked, so it must already be a well-formed
                    // element.
                    vWriter.WriteRaw(vJob.toXML());
                }
                vWriter.WriteRaw(Environment.NewLine);
                vWriter.WriteEndElement();
            }
            return vSB.ToString();
        }
    }
}
