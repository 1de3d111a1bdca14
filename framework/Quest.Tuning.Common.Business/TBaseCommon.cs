namespace Quest.Tuning.Common.Business
{
    public static class TBaseCommon
    {
        /// <summary>The module a request comes from (connection checks, workflow hand-offs).</summary>
        public enum ProductModule
        {
            Scanner,
            SQLScanner,
            PlanAnalysis,
            TableAnalysis
        }
    }
}
