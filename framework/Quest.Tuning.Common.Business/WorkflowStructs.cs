namespace Quest.Tuning.Common.Business
{
    /// <summary>Statements of scanned jobs handed to the index optimizer or impact analysis.</summary>
    public struct WFSJobToUIAorAIM
    {
        public string StatsXML;
        public string ConProfile;
        public string ParsingUser;
        public TBaseCommon.ProductModule SourceModule;
    }

    /// <summary>An Inspector job to open in Inspector.</summary>
    public struct WFSOpenJobInInsp
    {
        public string GroupID;
        public string JobID;
    }

    /// <summary>An SQL of an Inspector job to open in Inspector.</summary>
    public struct WFSOpenSQLInInsp
    {
        public string GroupID;
        public string JobID;
        public string SQLID;
    }

    /// <summary>An SQL handed to SQL Lab.</summary>
    public struct WFSSQLToLab
    {
        public string ConnectionProfile;
        public string SetSchema;
        public string SQLText;
        public LabMode Mode;
    }

    /// <summary>An SQL handed to the optimization queue.</summary>
    public struct WFSSQLinQueue
    {
        public string ConnectionProfile;
        public string SetSchema;
        public TBaseCommon.ProductModule FromModule;
        public string SQLText;
        public string NameOfFileOrObject;
        public string PathOrOwner;
    }

    /// <summary>A module's answer to "may the program terminate?".</summary>
    public class WFSProgramTerminate
    {
        public TMessageLocation MessageFrom { get; set; }
        public string Message { get; set; }
        public bool AllowedToTerminate { get; set; }
    }
}
