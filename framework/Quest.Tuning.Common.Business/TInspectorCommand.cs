namespace Quest.Tuning.Common.Business
{
    /// <summary>Engine command names of the Inspector look-ups.</summary>
    public static class TInspectorCommand
    {
        public const string GetGroups = "ScanGetInspGroups";
        public const string GetGroupJobs = "ScanGetInspGroupJobs";
    }
}
