namespace Quest.Tuning.Common.Business
{
    /// <summary>How SQL Lab treats SQL handed to it.</summary>
    public enum LabMode
    {
        Optimizer,
        SQLRewrite,
        PlanControl,
        Baseline
    }
}
