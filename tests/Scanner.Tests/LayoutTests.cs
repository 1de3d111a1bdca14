/*
 * Checks that a grid column's width, widened by 40 before the close-all command, comes back when
 * the screen reloads its layout.
 */
using DevExpress.XtraGrid.Columns;
using Quest.Tuning.Common.Business;
using Xunit;

namespace Scanner.Tests
{
    [Collection("Scanner")]
    public class LayoutTests
    {
        private readonly ScannerApp App = ScannerApp.Instance;

        [Fact]
        public void AColumnWidthSavedOnCloseAllIsLoadedAgain()
        {
            GridColumn vColumn = (GridColumn)App.Field("grdcolObjectName");
            int vWidth = App.Ui(() => vColumn.Width);
            App.Ui(() => vColumn.Width = vWidth + 40);
            App.Ui(() => App.Controller.ProcessControllerRequest(WorkflowControllerCommandType.WorkflowController_close_all, null));
            // Resetting the width first means only LoadLayout can bring back the widened value.
            App.Ui(() => vColumn.Width = vWidth);
            App.Ui(() => App.Screen.LoadLayout());
            Assert.Equal(vWidth + 40, App.Ui(() => vColumn.Width));
            // Restores the width for later tests that share the program.
            App.Ui(() => vColumn.Width = vWidth);
        }
    }
}
