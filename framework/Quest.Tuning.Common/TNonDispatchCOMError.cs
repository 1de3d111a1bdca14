using System;
using System.Xml;

namespace Quest.Tuning.Common
{
    /// <summary>
    /// A command the engine could not carry out, read from the error payload
    /// EngineMessage Type="Data" / EngineError Code="n" (built by TXMLOperator.WrapError).
    /// </summary>
    public class TNonDispatchCOMError : Exception
    {
        private string FMessage;
        private int FCode;

        public TNonDispatchCOMError()
        {
            FMessage = string.Empty;
            FCode = 0;
        }

        public override string Message
        {
            get { return FMessage; }
        }

        public int Code
        {
            get { return FCode; }
        }

        /// <summary>
        /// True only for the error payload; then Message and Code are set. Every other XML
        /// (normal payloads, malformed text) gives false.
        /// </summary>
        public virtual bool loadXML(string aXML)
        {
            if (string.IsNullOrEmpty(aXML))
                return false;
            try
            {
                XmlDocument vDoc = new Foundation.SecurityXmlDocument();
                vDoc.LoadXml(aXML);
                XmlElement vRoot = vDoc.DocumentElement;
                if (vRoot == null || vRoot.Name != TXMLOperator.C_Envelope)
                    return false;
                XmlElement vError = null;
                foreach (XmlNode vNode in vRoot.ChildNodes)
                {
                    if (vNode.NodeType == XmlNodeType.Element)
                    {
                        vError = vNode as XmlElement;
                        break;
                    }
                }
                if (vError == null || vError.Name != TXMLOperator.C_Error)
                    return false;
                int.TryParse(vError.GetAttribute(TXMLOperator.C_ErrorCode), out FCode);
                FMessage = TXMLOperator.HtmlDecode(vError.InnerText);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }
    }
}
