namespace Quest.Tuning.Oracle.Common
{
    /// <summary>Add, modify or delete of a group in ucCommonGroupList; aReturnObject gets the group the handler got back. Return true on success.</summary>
    public delegate bool IGroupIUDEventHandler(IGroup aGroup, ref object aReturnObject);

    /// <summary>The selected group of ucCommonGroupList changed (null = none).</summary>
    public delegate void IGroupCtrlEventHandler(IGroup aGroup);

    /// <summary>Asked before ucCommonGroupList changes its selected group; false keeps the current one.</summary>
    public delegate bool IGroupCtrlIsAllowEventHandler();
}
