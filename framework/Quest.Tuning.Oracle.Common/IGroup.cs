using System;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>
    /// A scan group as the group list shows it.
    /// </summary>
    public interface IGroup
    {
        string GroupID { get; set; }
        string GroupName { get; set; }
        string ConnectionProfile { get; set; }
        string Description { get; set; }
        DateTime ModifyDT { get; set; }
    }

    /// <summary>
    /// The list of scan groups behind the group list.
    /// </summary>
    public interface IGroups
    {
        int Count { get; }
        IGroup GetNewGroup();
        IGroup GetGroup(int Index);
        bool AddGroup(IGroup aGroup);
        bool RemoveGroup(IGroup aGroup);
        IGroup GetaCloneGroupWithoutJobs(int Index);
    }
}
