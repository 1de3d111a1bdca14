namespace Quest.Tuning.Common.Business
{
    /// <summary>The screen's entry for controller replies (aAction is the controller's action enum).</summary>
    public delegate object TExecuteInUI(object aAction, object aObject);

    /// <summary>The controller's entry for screen requests (aCommand is the screen's action enum).</summary>
    public delegate object TExecuteInController(object aCommand, object aMessage);
}
