namespace Quest.Tuning.Common.Business
{
    /// <summary>The modules (screens and their controllers) of the program.</summary>
    public enum TMessageLocation
    {
        LocController,
        LocScanner,
        DB_Scanner,
        SQLScanner,
        LocInspector,
        LocLab,
        LocQueue,
        LocIndexOptimizer,
        UIA,
        AIM
    }
}
