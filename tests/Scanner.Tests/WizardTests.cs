/*
 * Tests drive the add-job wizard, built the same way the scanner screen builds it and shown
 * modelessly so its pages load. All steps run on the UI thread. ShowPage picks menu entries until
 * the wanted page is visible, the test then fills or checks private fields on that page, and
 * Finish clicks the wizard's Finish button. An accepted wizard's AddJobGroup is then sent to the
 * screen's insert action, and the resulting rows are checked in the job table. A refused finish is
 * detected because the wizard stays visible with DialogResult None.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Scanner;
using Xunit;

namespace Scanner.Tests
{
    [Collection("Scanner")]
    public class WizardTests
    {
        private readonly ScannerApp App = ScannerApp.Instance;

        private TDelegate ScreenMethod<TDelegate>(string aName)
        {
            // GetMethod returns null for an unknown name, and CreateDelegate throws if the
            // signature does not fit TDelegate.
            MethodInfo m = typeof(ScannerUI).GetMethod(aName, BindingFlags.NonPublic | BindingFlags.Instance);
            // The delegate is bound to the live App.Screen. The cast goes through object because
            // C# does not allow a direct cast from Delegate to an unconstrained type parameter.
            return (TDelegate)(object)Delegate.CreateDelegate(typeof(TDelegate), App.Screen, m);
        }

        /// <summary>The wizard as btnAddJob_ItemClick builds it, shown (not modal) so its pages load.</summary>
        private frmAddJobWizard OpenWizard(Group aGroup)
        {
            return App.Ui(() =>
            {
                frmAddJobWizard vWizard = new frmAddJobWizard(aGroup,
                    ScreenMethod<GetInspectorGroupsDelegate>("GetInspectorGroups"),
                    ScreenMethod<GetInspectorJobDelegate>("GetInspectorJobs"));
                // Show with an owner, not ShowDialog, so the call returns and the test can keep
                // working the form.
                vWizard.Show(App.Main);
                return vWizard;
            });
        }

        private static UserControl Page(frmAddJobWizard aWizard, string aField)
        {
            return ScannerApp.Private<UserControl>(aWizard, aField);
        }

        /// <summary>Shows the page the way a click on its menu entry does.</summary>
        private static void ShowPage(frmAddJobWizard aWizard, UserControl aPage)
        {
            ListBox vMenu = ScannerApp.Private<ListBox>(aWizard, "lstMenu");
            // The loop stops as soon as aPage turns visible; if no entry shows it, it ends after
            // the last item with the page still hidden.
            for (int i = 0; i < vMenu.Items.Count && !aPage.Visible; i++)
                vMenu.SelectedIndex = i;
        }

        private static void Check(ListView aList, string aText)
        {
            // First throws when no item carries this text.
            aList.Items.Cast<ListViewItem>().First(i => i.Text == aText).Checked = true;
        }

        private static void Finish(frmAddJobWizard aWizard)
        {
            // PerformClick runs the Finish handler synchronously, so its outcome can be read right
            // after.
            ScannerApp.Private<Quest.Tuning.Common.ucWizardCommonBtnControl>(aWizard, "ucWizardCommonBtnControl1").btnFinish.PerformClick();
        }

        [Fact]
        public void TheWizardAddsFileObjectAndInspectorJobs()
        {
            string vFile = App.WriteSource("wizard.sql", "SELECT name FROM customers WHERE id = 2;\n");
            // The group starts empty, so the later count of three rows is exactly the file, object
            // and inspector jobs added here.
            Group vGroup = App.GroupWithJobs("Wizard group");
            frmAddJobWizard vWizard = OpenWizard(vGroup);
            App.Ui(() =>
            {
                UserControl vSource = Page(vWizard, "AddJobWizardSourceCodeCtrl");
                ShowPage(vWizard, vSource);
                // Filling txtPath and clicking btnAdd adds the file the same way a user would.
                ScannerApp.Private<TextBox>(vSource, "txtPath").Text = vFile;
                ScannerApp.Private<Button>(vSource, "btnAdd").PerformClick();

                UserControl vObjects = Page(vWizard, "AddJobWizardDatabaseObjectsCtrl");
                ShowPage(vWizard, vObjects);
                Check(ScannerApp.Private<ListView>(vObjects, "lvObjects"), "RAISE_SALARY");

                UserControl vInspector = Page(vWizard, "AddJobWizardSQLInspectorCtrl");
                ShowPage(vWizard, vInspector);
                Check(ScannerApp.Private<ListView>(vInspector, "lvJobs"), "Top SQL");

                Finish(vWizard);
            });
            Assert.Equal(DialogResult.OK, App.Ui(() => vWizard.DialogResult));
            // Finish only fills AddJobGroup; the jobs are inserted by dispatching ScanJob_Insert
            // on the screen with it.
            App.Ui(() => App.Screen.ExecuteInController_Dispatcher(TScannerUIActions.ScanJob_Insert, vWizard.AddJobGroup));
            App.WaitFor(() => App.Jobs.Rows.Count == 3, "the three added jobs");

            Assert.Equal(TCommonScanJobType.FILE, (TCommonScanJobType)App.JobRow("wizard.sql")["colJobType"]);
            // For a file job, the owner column holds the folder the source file was written to.
            Assert.Equal(App.Folder, App.JobRow("wizard.sql")["colObjectOwner"].ToString());
            Assert.Equal("SCOTT", App.JobRow("RAISE_SALARY")["colObjectOwner"].ToString());
            Assert.Equal(TCommonScanJobType.PUSHED_SQL, (TCommonScanJobType)App.JobRow("Top SQL")["colJobType"]);
        }

        [Fact]
        public void FinishWithoutJobsOrWithABadProfileKeepsTheWizardOpen()
        {
            Group vGroup = App.GroupWithJobs("Wizard mistakes");
            frmAddJobWizard vWizard = OpenWizard(vGroup);
            App.Ui(() =>
            {
                // Nothing is checked on this page, so Finish has no job to add.
                ShowPage(vWizard, Page(vWizard, "AddJobWizardSQLInspectorCtrl"));
                Finish(vWizard);
            });
            // No job: an error, back on the first job page (database objects), still open.
            Assert.True(App.Ui(() => vWizard.Visible && Page(vWizard, "AddJobWizardDatabaseObjectsCtrl").Visible));
            Assert.Equal(DialogResult.None, App.Ui(() => vWizard.DialogResult));

            // A profile nobody knows: the wizard stays open even with a job chosen.
            Group vUnknown = new Group();
            // Only GroupID and ConnectionProfile are set, so the unknown profile is the difference
            // being tested.
            vUnknown.GroupID = vGroup.GroupID;
            vUnknown.ConnectionProfile = "ConnectionProfile:NOBODY@NOWHERE";
            frmAddJobWizard vBad = OpenWizard(vUnknown);
            App.Ui(() =>
            {
                UserControl vInspector = Page(vBad, "AddJobWizardSQLInspectorCtrl");
                ShowPage(vBad, vInspector);
                Check(ScannerApp.Private<ListView>(vInspector, "lvJobs"), "Top SQL");
                Finish(vBad);
            });
            // A visible wizard with DialogResult None shows that Finish was refused.
            Assert.True(App.Ui(() => vBad.Visible));
            Assert.Equal(DialogResult.None, App.Ui(() => vBad.DialogResult));
            // Both wizards were shown modelessly, so they are closed explicitly here.
            App.Ui(() => { vWizard.Close(); vBad.Close(); });
        }
    }
}
