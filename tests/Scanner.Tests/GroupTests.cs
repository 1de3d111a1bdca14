using System.Linq;
using Quest.Tuning.Oracle.Scanner;
using Xunit;

namespace Scanner.Tests
{
    [Collection("Scanner")]
    public class GroupTests
    {
        private readonly ScannerApp App = ScannerApp.Instance;

        private Group Listed(string aName)
        {
            Groups vGroups = (Groups)App.Ui(() => App.GroupList.Groups);
            return vGroups == null ? null : vGroups.FGroupCollection.FirstOrDefault(g => g.GroupName == aName);
        }

        private void RequestGroups()
        {
            App.Ui(() => App.Screen.ExecuteInController_Dispatcher(TScannerUIActions.ScanGroups_Request, new Groups()));
        }

        [Fact]
        public void TheGroupsAreListedAtStartUp()
        {
            App.WaitFor(() => Listed("Start-up group") != null, "the stored group in the group list");
            Assert.Equal("ConnectionProfile:SCOTT@ORCL", Listed("Start-up group").ConnectionProfile);
        }

        [Fact]
        public void AGroupIsAddedModifiedAndDeleted()
        {
            Group vGroup = App.AddGroup("Group to change");
            Assert.False(string.IsNullOrEmpty(vGroup.GroupID));

            vGroup.Description = "new description";
            vGroup.ConnectionProfile = "ConnectionProfile:HR@ORCL";
            object[] vArgs = new object[] { vGroup, null };
            Assert.True((bool)App.Ui(() => App.Call("ucGroupList_OnModifyGroup", vArgs)));
            RequestGroups();
            App.WaitFor(() => Listed("Group to change") != null && Listed("Group to change").Description == "new description", "the modified group");
            Assert.Equal("ConnectionProfile:HR@ORCL", Listed("Group to change").ConnectionProfile);

            vArgs = new object[] { vGroup, null };
            Assert.True((bool)App.Ui(() => App.Call("ucGroupList_OnDeleteGroup", vArgs)));
            RequestGroups();
            App.WaitFor(() => Listed("Start-up group") != null && Listed("Group to change") == null, "the group list without the deleted group");
        }
    }
}
