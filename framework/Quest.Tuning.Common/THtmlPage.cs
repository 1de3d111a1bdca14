namespace Quest.Tuning.Common
{
    /// <summary>
    /// One page of the SQL information view: its name (file prefix + page id), a title and the
    /// document (HTML, or the XML of the blank page) to show.
    /// </summary>
    public class THtmlPage
    {
        public THtmlPage(string aPageName)
        {
            PageName = aPageName;
            Title = string.Empty;
            XmlDoc = string.Empty;
        }

        public string PageName { get; set; }
        public string Title { get; set; }
        public string XmlDoc { get; set; }
    }

    public static class HTMLFilePrefix
    {
        public static string Scanner { get { return "Scanner"; } }
    }

    public static class C_HtmlCommon
    {
        public static string C_NotAvailable { get { return "N/A"; } }
    }

    /// <summary>
    /// Element and attribute names of the classification part of the SQL information XML.
    /// </summary>
    public static class C_Classification
    {
        public static string SQLClassification { get { return "SQLClassification"; } }
        public static string type { get { return "type"; } }
        public static string TypeString { get { return "TypeString"; } }
    }
}
