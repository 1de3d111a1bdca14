namespace Quest.Tuning.Common
{
    /// <summary>Click of a wizard or editor button; the sender is implied by the event.</summary>
    public delegate void WizardCommonBtnEventHandler();
}
