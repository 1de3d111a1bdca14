/*
 * Checks the group list against the engine. The stored start-up group must appear once the
 * application starts. A group added through ScannerApp is then changed and deleted by calling the
 * group-list handlers by name on the UI thread. After each step the groups are requested again,
 * and the test waits until the list shows the change.
 */
using Quest.Tuning.Oracle.Scanner;
using Xunit;

namespace Scanner.Tests
{
    [Collection("Scanner")]
    public class GroupTests
    {
        private readonly ScannerApp App = ScannerApp.Instance;

        [Fact]
        public void TheGroupsAreListedAtStartUp()
        {
            App.WaitFor(() => App.Listed("Start-up group") != null, "the stored group in the group list");
            Assert.Equal("ConnectionProfile:SCOTT@ORCL", App.Listed("Start-up group").ConnectionProfile);
        }

        [Fact]
        public void AGroupIsAddedModifiedAndDeleted()
        {
            Group vGroup = App.AddGroup("Group to change");
            Assert.False(string.IsNullOrEmpty(vGroup.GroupID));

            vGroup.Description = "new description";
            vGroup.ConnectionProfile = "ConnectionProfile:HR@ORCL";
            // The handlers take the group and a second argument passed as null. A new array of the
            // same shape is built again before the delete call.
            object[] vArgs = new object[] { vGroup, null };
            Assert.True((bool)App.Ui(() => App.Call("ucGroupList_OnModifyGroup", vArgs)));
            // The handler only reports success, so the list is refreshed by requesting the groups
            // and polling until the new description arrives.
            App.RequestGroups();
            App.WaitFor(() => App.Listed("Group to change") != null && App.Listed("Group to change").Description == "new description", "the modified group");
            Assert.Equal("ConnectionProfile:HR@ORCL", App.Listed("Group to change").ConnectionProfile);

            vArgs = new object[] { vGroup, null };
            Assert.True((bool)App.Ui(() => App.Call("ucGroupList_OnDeleteGroup", vArgs)));
            App.RequestGroups();
            App.WaitFor(() => App.Listed("Start-up group") != null && App.Listed("Group to change") == null, "the group list without the deleted group");
        }
    }
}
