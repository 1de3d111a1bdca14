/*
 * Exercises the scanner screen's job grid: listing a group's jobs, the licence check on the scan
 * button, skipping a job that is already scanning, aborting a scan and deleting selected jobs.
 * StartScan sends a scan request straight to the controller dispatcher instead of going through
 * the button. BigSource writes a 20,000-statement script, so the job stays in AnalyzingSQL long
 * enough to be observed. Status and Handle read the job's row from App.Jobs, and
 * ClickHelp.WaitIdle polls the screen's non-public FIsJobProcessing flag.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Scanner;
using Xunit;

namespace Scanner.Tests
{
    public static class ClickHelp
    {
        /// <summary>Waits until no job of the grid is busy (e.g. loading its SQL list after a focus change).</summary>
        public static void WaitIdle(ScannerApp App)
        {
            // The flag is a non-public instance property, so it is read by reflection on every
            // poll until it turns false.
            PropertyInfo vBusy = typeof(ScannerUI).GetProperty("FIsJobProcessing", BindingFlags.NonPublic | BindingFlags.Instance);
            App.WaitFor(() => !(bool)vBusy.GetValue(App.Screen), "no busy job");
        }
    }

    [Collection("Scanner")]
    public class JobListTests
    {
        private readonly ScannerApp App = ScannerApp.Instance;

        private GridView JobView { get { return (GridView)App.Field("grdViewScanJob"); } }

        private int Handle(string aJobName)
        {
            return App.Ui(() => JobView.GetRowHandle(App.Jobs.Rows.IndexOf(App.JobRow(aJobName))));
        }

        private TScanJobStatus Status(string aJobName)
        {
            return (TScanJobStatus)Convert.ToInt32(App.JobRow(aJobName)["colStatus"]);
        }

        private void StartScan(Group aGroup, string aJobName)
        {
            // The request is a job-less copy of the group holding one ScanJob with only the row's
            // job id and the FILE type, so that job alone is scanned.
            Group vRequest = (Group)aGroup.CloneWithoutJobs();
            ScanJob vJob = new ScanJob();
            vJob.JobID = (int)App.JobRow(aJobName)["colJobID"];
            vJob.JobType = TCommonScanJobType.FILE;
            vRequest.ScanJobs.Add(vJob.JobID, vJob);
            App.Ui(() => App.Screen.ExecuteInController_Dispatcher(TScannerUIActions.ScanJob_Scan, vRequest));
        }

        private string BigSource(string aName)
        {
            StringBuilder vText = new StringBuilder();
            // Each statement gets its loop index as id, from 0 to 19999, giving a script long
            // enough to catch the scan while it runs.
            for (int i = 0; i < 20000; i++)
                vText.Append("SELECT o.id, c.name FROM orders o JOIN customers c ON c.id = o.customer_id WHERE o.id = ").Append(i).Append(";\n");
            return App.WriteSource(aName, vText.ToString());
        }

        [Fact]
        public void SelectingAGroupListsItsJobsWithTheDefaultSchemaBlank()
        {
            CommonScanJob vOwn = ScannerApp.ObjectJob("SCOTT", "RAISE_SALARY", TCommonScanJobSubType.PROCEDURE);
            vOwn.ParsingSchema = "SCOTT";
            CommonScanJob vOther = ScannerApp.ObjectJob("HR", "EMP_PKG", TCommonScanJobSubType.PACKAGE);
            vOther.ParsingSchema = "HR";
            App.GroupWithJobs("List group", vOwn, vOther);
            // Selecting the start-up group first makes the next selection a change that lists the
            // new group's two jobs.
            App.SelectGroup("Start-up group", 0);

            App.SelectGroup("List group", 2);
            // The job with parsing schema SCOTT shows a blank schema, while HR is shown by name.
            Assert.Equal("", App.JobRow("RAISE_SALARY")["colSchema"].ToString());
            Assert.Equal("HR", App.JobRow("EMP_PKG")["colSchema"].ToString());
        }

        [Fact]
        public void TheScanButtonStopsAtTheLicenceAndARunningScanIsNotStartedTwice()
        {
            string vFile = BigSource("licence.sql");
            Group vGroup = App.GroupWithJobs("Licence group", ScannerApp.FileJob(vFile, TCommonScanJobSubType.SQLplus));
            App.Ui(() => JobView.SelectRow(Handle("licence.sql")));
            TScanJobStatus vBefore = Status("licence.sql");
            // With no licence installed, the click only logs the refusal to scanner.log; the
            // status is read again after half a second to show the job did not change.
            App.Ui(() => App.Call("btnScanMenu_ItemClick", null, null));
            Assert.Contains("No licence is installed", File.ReadAllText(App.FilePath("scanner.log")));
            Thread.Sleep(500);
            Assert.Equal(vBefore, Status("licence.sql"));

            // A job already scanning is skipped silently (no concurrent-action error).
            StartScan(vGroup, "licence.sql");
            App.WaitFor(() => Status("licence.sql") == TScanJobStatus.AnalyzingSQL, "the scan to run");
            // TAction is a non-public nested enum, so its ScanJob value is parsed by reflection;
            // entries 2 and 3 are read back after the call as the method's results.
            object[] vArgs = { Enum.Parse(typeof(ScannerUI).GetNestedType("TAction", BindingFlags.NonPublic), "ScanJob"), App.JobRow("licence.sql")["colJobID"], false, false };
            App.Ui(() => App.Call("IsActionAllowed", vArgs));
            Assert.False((bool)vArgs[2]);
            Assert.True((bool)vArgs[3]);
            App.WaitFor(() => ScannerApp.Finished(App.JobRow("licence.sql")), "the end of the scan");
            // Leaves the start-up group selected when the test ends.
            App.SelectGroup("Start-up group", 0);
        }

        [Fact]
        public void AbortingTheFocusedScanMarksItAborted()
        {
            string vFile = BigSource("abort.sql");
            Group vGroup = App.GroupWithJobs("Abort group", ScannerApp.FileJob(vFile, TCommonScanJobSubType.SQLplus));
            StartScan(vGroup, "abort.sql");
            App.WaitFor(() => Status("abort.sql") == TScanJobStatus.AnalyzingSQL, "the scan to run");
            // The abort button acts on the focused row, so focus is moved to the running job
            // first.
            App.Ui(() => JobView.FocusedRowHandle = Handle("abort.sql"));
            App.Ui(() => App.Call("btnScanAbortCurrent_ItemClick", null, null));
            App.WaitFor(() => ScannerApp.Finished(App.JobRow("abort.sql")), "the end of the scan");
            Assert.Equal(TScanJobStatus.Aborted, Status("abort.sql"));
        }

        [Fact]
        public void DeleteSelectedRemovesEverySelectedJob()
        {
            App.GroupWithJobs("Delete group",
                ScannerApp.ObjectJob("SCOTT", "RAISE_SALARY", TCommonScanJobSubType.PROCEDURE),
                ScannerApp.ObjectJob("SCOTT", "EMP_PKG", TCommonScanJobSubType.PACKAGE),
                ScannerApp.ObjectJob("SCOTT", "HIGH_EARNERS", TCommonScanJobSubType.FUNCTION));
            App.Ui(() =>
            {
                // One job is focused and another selected; both must be removed, leaving only
                // HIGH_EARNERS.
                JobView.FocusedRowHandle = Handle("RAISE_SALARY");
                JobView.SelectRow(Handle("EMP_PKG"));
            });
            // A focus change starts loading that job's SQL list, so the delete click waits until
            // no job is busy.
            ClickHelp.WaitIdle(App);
            App.Ui(() => App.Call("btnDeleteSelected_ItemClick", null, null));
            App.WaitFor(() => App.Jobs.Rows.Count == 1, "the selected jobs removed");
            Assert.Equal("HIGH_EARNERS", App.Jobs.Rows[0]["colObjectName"].ToString());
        }
    }
}
