using System.Xml;

namespace Quest.Tuning.Common.Foundation
{
    /// <summary>
    /// An XmlDocument that never resolves external resources (DTDs, entities).
    /// </summary>
    public class SecurityXmlDocument : XmlDocument
    {
        public SecurityXmlDocument()
        {
            XmlResolver = null;
        }
    }
}
