using System;
using System.Globalization;
using System.Net;
using System.Text;
using System.Xml;
using Quest.Tuning.Common.Business;

namespace Quest.Tuning.Common
{
    /// <summary>
    /// XML helpers shared by the module and the scan engine: reading values, dates and subtrees,
    /// and the engine message envelope (EngineMessage Type="...").
    /// </summary>
    public static class TXMLOperator
    {
        public const string C_DateFormat = "yyyy-MM-ddTHH:mm:ss";
        public const string C_Envelope = "EngineMessage";
        public const string C_EnvelopeType = "Type";
        public const string C_Error = "EngineError";
        public const string C_ErrorCode = "Code";

        /// <summary>
        /// No XML declaration, so documents can be written raw into a parent; newlines and
        /// indentation between elements (readers skip one node after a subtree).
        /// </summary>
        public static XmlWriterSettings InterWriteSettings
        {
            get
            {
                XmlWriterSettings vSettings = new XmlWriterSettings();
                vSettings.OmitXmlDeclaration = true;
                vSettings.ConformanceLevel = ConformanceLevel.Auto;
                vSettings.Indent = true;
                vSettings.IndentChars = " ";
                vSettings.Encoding = new UTF8Encoding(false);
                return vSettings;
            }
        }

        public static string HtmlEncode(string aText)
        {
            if (aText == null)
                return string.Empty;
            return WebUtility.HtmlEncode(aText);
        }

        public static string HtmlDecode(string aText)
        {
            if (aText == null)
                return null;
            return WebUtility.HtmlDecode(aText);
        }

        /// <summary>
        /// Moves forward to the next element named aNodeName (the current node included).
        /// </summary>
        public static bool gotoNode(XmlReader aReader, string aNodeName)
        {
            if (aReader.ReadState == ReadState.Initial)
                aReader.Read();
            while (!aReader.EOF)
            {
                if (aReader.NodeType == XmlNodeType.Element && aReader.Name == aNodeName)
                    return true;
                aReader.Read();
            }
            return false;
        }

        /// <summary>
        /// The text of the current element (HTML-decoded). The reader stays on the element's end
        /// tag (or on the element when it is empty), so the caller's Read() goes to the next node.
        /// </summary>
        public static string readNodeValue(XmlReader aReader)
        {
            if (aReader.NodeType == XmlNodeType.Attribute)
                return HtmlDecode(aReader.Value);
            if (aReader.NodeType != XmlNodeType.Element)
                return HtmlDecode(aReader.Value);
            if (aReader.IsEmptyElement)
                return string.Empty;

            int vDepth = aReader.Depth;
            StringBuilder vText = new StringBuilder();
            while (aReader.Read())
            {
                if (aReader.NodeType == XmlNodeType.EndElement && aReader.Depth == vDepth)
                    break;
                if (aReader.NodeType == XmlNodeType.Text || aReader.NodeType == XmlNodeType.CDATA
                    || aReader.NodeType == XmlNodeType.Whitespace || aReader.NodeType == XmlNodeType.SignificantWhitespace)
                    vText.Append(aReader.Value);
            }
            return HtmlDecode(vText.ToString());
        }

        /// <summary>
        /// The outer XML of the current element; the reader is left on the node after it.
        /// </summary>
        public static string readNodeTreeString(XmlReader aReader)
        {
            aReader.MoveToContent();
            return aReader.ReadOuterXml();
        }

        public static DateTime ToDateTime(string aText)
        {
            DateTime vResult;
            if (string.IsNullOrEmpty(aText))
                return new DateTime();
            aText = aText.Trim();
            if (DateTime.TryParseExact(aText, C_DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out vResult))
                return vResult;
            if (DateTime.TryParse(aText, CultureInfo.InvariantCulture, DateTimeStyles.None, out vResult))
                return vResult;
            return new DateTime();
        }

        public static string DateTimeToString(DateTime aValue)
        {
            return aValue.ToString(C_DateFormat, CultureInfo.InvariantCulture);
        }

        public static DateTime readNodeValueToDateTime(XmlReader aReader)
        {
            return ToDateTime(readNodeValue(aReader));
        }

        /// <summary>
        /// An absent or unreadable attribute gives new DateTime().
        /// </summary>
        public static DateTime readAttributeToDateTime(XmlReader aReader, string aAttributeName)
        {
            return ToDateTime(aReader.GetAttribute(aAttributeName));
        }

        /// <summary>
        /// Wraps one engine message: EngineMessage Type="aType" with the payload (its XML
        /// declaration dropped) inside.
        /// </summary>
        public static string WrapMessage(TMessageType aType, string aPayloadXML)
        {
            string vPayload = aPayloadXML ?? string.Empty;
            vPayload = vPayload.Trim();
            if (vPayload.StartsWith("<?xml"))
            {
                int vEnd = vPayload.IndexOf("?>");
                vPayload = vEnd < 0 ? string.Empty : vPayload.Substring(vEnd + 2).TrimStart();
            }
            return "<" + C_Envelope + " " + C_EnvelopeType + "=\"" + aType.ToString() + "\">" + vPayload + "</" + C_Envelope + ">";
        }

        /// <summary>
        /// The error payload of a command that failed (a Data message holding EngineError).
        /// </summary>
        public static string WrapError(string aText, int aCode = 1)
        {
            string vPayload = "<" + C_Error + " " + C_ErrorCode + "=\"" + aCode.ToString(CultureInfo.InvariantCulture) + "\"><![CDATA["
                + HtmlEncode(aText) + "]]></" + C_Error + ">";
            return WrapMessage(TMessageType.Data, vPayload);
        }

        /// <summary>
        /// The Type of an EngineMessage envelope; anything else (no envelope, unknown type,
        /// malformed XML) counts as Error.
        /// </summary>
        public static TMessageType getMessageType(string aXML)
        {
            if (string.IsNullOrEmpty(aXML))
                return TMessageType.Error;
            try
            {
                using (XmlReader vReader = XmlReader.Create(new System.IO.StringReader(aXML)))
                {
                    if (vReader.MoveToContent() == XmlNodeType.Element && vReader.Name == C_Envelope)
                    {
                        string vType = vReader.GetAttribute(C_EnvelopeType);
                        if (!string.IsNullOrEmpty(vType))
                            return (TMessageType)Enum.Parse(typeof(TMessageType), vType);
                    }
                }
            }
            catch (Exception)
            {
            }
            return TMessageType.Error;
        }
    }
}
