namespace Quest.Tuning.Common
{
    public static class TFileActions
    {
        /// <summary>File dialog filter for XML files.</summary>
        public static string FilterXml
        {
            get { return "XML files (*.xml)|*.xml|All files (*.*)|*.*"; }
        }
    }
}
