namespace Quest.Tuning.Oracle.Common
{
    /// <summary>Gets the Inspector jobs of one Inspector group (the add-job wizard's Inspector page).</summary>
    public delegate Jobs GetInspectorJobDelegate(JobGroup aSelectedInspectorGroup);

    /// <summary>Gets the saved Inspector groups (the add-job wizard's Inspector page).</summary>
    public delegate JobGroups GetInspectorGroupsDelegate();
}
