using System.Collections.Generic;
using System.Text;
using System.Xml;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Foundation;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>
    /// A saved Inspector group; ToXML gives the InspGroup element of the GetGroupJobs request.
    /// </summary>
    public class JobGroup
    {
        public string GroupID { get; set; }
        public string GroupName { get; set; }

        public string ToXML()
        {
            StringBuilder vSB = new StringBuilder();
            using (XmlWriter vWriter = XmlWriter.Create(vSB, TXMLOperator.InterWriteSettings))
            {
                vWriter.WriteStartElement("InspGroup");
                vWriter.WriteElementString("GroupID", GroupID ?? string.Empty);
                CommonScanJob.WriteText(vWriter, "GroupName", GroupName);
                vWriter.WriteEndElement();
            }
            return vSB.ToString();
        }
    }

    /// <summary>
    /// The Inspector groups of GetGroups replies (InspGroups / InspGroup).
    /// </summary>
    public class JobGroups
    {
        private List<JobGroup> FGroups = new List<JobGroup>();

        public List<JobGroup> Groups { get { return FGroups; } }

        /// <summary>
        /// Adds every InspGroup element of aXML.
        /// </summary>
        public void LoadFromXML(string aXML)
        {
            XmlDocument vDoc = new SecurityXmlDocument();
            vDoc.LoadXml(aXML);
            foreach (XmlElement vGroup in vDoc.GetElementsByTagName("InspGroup"))
            {
                JobGroup vJobGroup = new JobGroup();
                vJobGroup.GroupID = CommonScanJob.ReadText(vGroup, "GroupID") ?? string.Empty;
                vJobGroup.GroupName = CommonScanJob.ReadText(vGroup, "GroupName") ?? string.Empty;
                FGroups.Add(vJobGroup);
            }
        }
    }

    public class InspJob
    {
        public string GroupID { get; set; }
        public string JobID { get; set; }
        public string JobName { get; set; }
    }

    /// <summary>
    /// The jobs of Inspector groups from GetGroupJobs replies (InspJobs GroupID / InspJob).
    /// </summary>
    public class Jobs
    {
        private List<InspJob> FItems = new List<InspJob>();

        public List<InspJob> Items { get { return FItems; } }

        /// <summary>
        /// Adds every InspJob element of aXML, with the GroupID of its InspJobs parent.
        /// </summary>
        public void LoadInspJobsFromXML(string aXML)
        {
            XmlDocument vDoc = new SecurityXmlDocument();
            vDoc.LoadXml(aXML);
            foreach (XmlElement vJob in vDoc.GetElementsByTagName("InspJob"))
            {
                InspJob vInspJob = new InspJob();
                XmlElement vParent = vJob.ParentNode as XmlElement;
                vInspJob.GroupID = vParent == null ? string.Empty : vParent.GetAttribute("GroupID");
                vInspJob.JobID = CommonScanJob.ReadText(vJob, "JobID") ?? string.Empty;
                vInspJob.JobName = CommonScanJob.ReadText(vJob, "JobName") ?? string.Empty;
                FItems.Add(vInspJob);
            }
        }
    }
}
