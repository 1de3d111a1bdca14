/*
 * Drives the editor and toolbar hand-off handlers of the scanner screen, checking through the
 * application log what each receiving module reports and what the BMF script file holds. Each test
 * builds a group with one scanned job using ScannedFileJob or ScannedInspectorJob, which also show
 * that job's first SQL in the editor. It then records the log length so that WaitForLog reads only
 * lines written afterwards. AnswerDialog arms a timer before a click to answer the modal dialog
 * the handler opens, and Busy reads the job row's processing markers to tell when a send has
 * ended.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Common.Dialog;
using Quest.Tuning.Oracle.Scanner;
using Xunit;

namespace Scanner.Tests
{
    /// <summary>The hand-offs to the other modules: what the module stand-ins log, and the BMF file.</summary>
    [Collection("Scanner")]
    public class HandOffTests
    {
        private readonly ScannerApp App = ScannerApp.Instance;

        /// <summary>
        /// Two statements per script, with {0} filled in by string.Format from the test's id. For
        /// example, 1501 gives "... WHERE o.id = 1501;", so each test's SQL text is distinct within
        /// the shared log.
        /// </summary>
        private const string Source =
            "SELECT o.id, c.name FROM orders o JOIN customers c ON c.id = o.customer_id WHERE o.id = {0};\n" +
            "SELECT name FROM customers WHERE id = {0};\n";

        [Fact]
        public void OptimizeInSQLLabHandsTheEditorTextToSQLLab()
        {
            ScannedFileJob("Lab group", "lab.sql", "HR", 1501);
            // The offset is taken after the scan, so lines logged while building and scanning the
            // group are not searched.
            long vFrom = App.LogLength();
            App.Ui(() => App.Call("sqlEditor_OnClickOptimizeInSQLabBtn"));
            App.Ui(() => App.Call("sqlEditor_OnClickOptimizeInSQLabBaselineBtn"));
            // Each of the two buttons logs one receipt line, so the wait needs two matches; the
            // lines differ in their Mode value.
            string vLog = WaitForLog(vFrom, "LocLab received WorkflowController_SQLLabOptimizeSQLs", 2);
            // SetSchema is the parsing schema HR that ScannedFileJob set on the job, and the SQL
            // text is the first statement with 1501 substituted.
            Assert.Contains("ConnectionProfile=ConnectionProfile:SCOTT@ORCL SetSchema=HR SQLText=SELECT o.id, c.name FROM orders o JOIN customers c ON c.id = o.customer_id WHERE o.id = 1501", vLog);
            Assert.Contains("Mode=Optimizer", vLog);
            Assert.Contains("Mode=Baseline", vLog);
        }

        [Fact]
        public void OptimizeInQueueHandsTheEditorTextToTheQueue()
        {
            ScannedFileJob("Queue group", "queue.sql", "HR", 1601);
            long vFrom = App.LogLength();
            App.Ui(() => App.Call("sqlEditor_OnClickOptimizeInOptimizationQueueBtn"));
            string vLog = WaitForLog(vFrom, "LocQueue received WorkfowController_SQLQueueOptimizeSQLs", 1);
            Assert.Contains("ConnectionProfile=ConnectionProfile:SCOTT@ORCL SetSchema=HR", vLog);
            Assert.Contains("SQLText=SELECT o.id, c.name FROM orders o JOIN customers c ON c.id = o.customer_id WHERE o.id = 1601", vLog);
        }

        [Fact]
        public void OpenInInspectorHandsTheInspectorIDsOfTheJobAndOfTheSQL()
        {
            // The job carries FromGroupID 7 and FromJobID 3, which the expected inspector lines
            // repeat as GroupID and JobID.
            ScannedInspectorJob("Inspector group");
            long vFrom = App.LogLength();
            App.Ui(() => App.Call("btnOpenJobInSQLInspector_ItemClick", null, null));
            App.Ui(() => App.Call("sqlEditor_OnClickOpenSQLinSQLInspector"));
            // Each expected line has its own wait on a distinct text, so the two hand-offs may be
            // logged in either order.
            Assert.Contains("LocInspector received WorkflowController_GotoInspectorPostJob: GroupID=7 JobID=3", WaitForLog(vFrom, "GotoInspectorPostJob", 1));
            Assert.Contains("LocInspector received WorkflowController_GotoInspectorPostSQL: GroupID=7 JobID=3 SQLID=11", WaitForLog(vFrom, "GotoInspectorPostSQL", 1));
        }

        [Fact]
        public void IndexOptimizerAndImpactAnalysisGetTheJobsStatements()
        {
            ScannedFileJob("Index group", "index.sql", "HR", 1801);
            long vFrom = App.LogLength();
            App.Ui(() => App.Call("btnIndexCurrentAtToolBar_ItemClick", null, null));
            string vLog = WaitForLog(vFrom, "UIA received WorkflowController_SendJobToGI", 1);
            // The send runs asynchronously; this waits until the index send has cleared the job's
            // processing marker before the second toolbar action on the same job.
            App.WaitFor(() => !Busy("index.sql"), "the end of the send");
            Assert.Contains("<SQLTEXT><![CDATA[SELECT name FROM customers WHERE id = 1801]]></SQLTEXT>", vLog);
            Assert.Contains("ConProfile=ConnectionProfile:SCOTT@ORCL ParsingUser=HR", vLog);
            // Both actions log a SendJobToGI receipt but under different prefixes, UIA and AIM, so
            // reusing the same vFrom still counts each one separately.
            App.Ui(() => App.Call("btnAIMCurrentAtToolBar_ItemClick", null, null));
            Assert.Contains("<SQLTEXT><![CDATA[SELECT name FROM customers WHERE id = 1801]]></SQLTEXT>", WaitForLog(vFrom, "AIM received WorkflowController_SendJobToGI", 1));
        }

        [Fact]
        public void BMFScriptFileHoldsTheJobsSQL()
        {
            ScannedFileJob("BMF group", "bmf.sql", "HR", 1901);
            // A fresh file name per run, so a file left over from another run cannot satisfy the
            // assertions.
            string vFile = App.FilePath("jobs-" + Guid.NewGuid().ToString("N") + ".xml");
            // With T as Form, any visible modal form other than the main window matches; the save
            // dialog's file name is preset first and the dialog is then accepted.
            AnswerDialog<Form>(f => f.AcceptButton.PerformClick(), vFile);
            App.Ui(() => App.Call("btnBMFSelected_ItemClick", null, null));
            // The file is read only after the job is Completed and holds no processing marker.
            App.WaitFor(() => Convert.ToInt32(App.JobRow("bmf.sql")["colStatus"]) == (int)TScanJobStatus.Completed && !Busy("bmf.sql"), "the end of the BMF script");
            string vText = File.ReadAllText(vFile);
            Assert.Contains("SELECT name FROM customers WHERE id = 1901", vText);
            Assert.Contains("Name=\"bmf.sql\"", vText);
        }

        [Fact]
        public void TooManyRowsAndCancelledDialogsSendNothingAndLeaveNoMarkers()
        {
            CommonScanJob vFirst = ScannerApp.FileJob(App.WriteSource("first.sql", string.Format(Source, 2001)), TCommonScanJobSubType.SQLplus);
            CommonScanJob vSecond = ScannerApp.FileJob(App.WriteSource("second.sql", string.Format(Source, 2002)), TCommonScanJobSubType.SQLplus);
            vSecond.ParsingSchema = "HR";
            Group vGroup = App.GroupWithJobs("Cancel group", vFirst, vSecond);
            App.Scan(vGroup, "first.sql", "second.sql");
            ShowFirstSql("first.sql");
            DevExpress.XtraGrid.Views.Grid.GridView vJobs = (DevExpress.XtraGrid.Views.Grid.GridView)App.Field("grdViewScanJob");
            // Both rows are selected, so the inspector action logs "Too many rows are selected"
            // instead of handing anything off.
            App.Ui(() => vJobs.SelectAll());
            long vFrom = App.LogLength();

            App.Ui(() => App.Call("btnOpenJobInSQLInspector_ItemClick", null, null));
            Assert.Contains("Too many rows are selected", WaitForLog(vFrom, "Too many rows are selected", 1));

            // Each answer is armed before its click; cancelling the connection-schema dialog and
            // then the save dialog is expected to end both actions without any hand-off.
            AnswerDialog<frmGetConnectionSchema>(f => f.CancelButton.PerformClick(), null);
            App.Ui(() => App.Call("btnIndexCurrentAtToolBar_ItemClick", null, null));
            string vFile = App.FilePath("cancelled-" + Guid.NewGuid().ToString("N") + ".xml");
            AnswerDialog<Form>(f => f.CancelButton.PerformClick(), vFile);
            App.Ui(() => App.Call("btnBMFSelected_ItemClick", null, null));

            // After the cancels, neither job may keep a processing marker and no BMF file may
            // exist.
            Assert.False(Busy("first.sql") || Busy("second.sql"));
            Assert.False(File.Exists(vFile));
            // Waiting for the CreateBMF grid-action line confirms the last handler ran before the
            // log is checked for any module's "received" line.
            string vLog = WaitForLog(vFrom, "Action_OnGrid: GridAction(CreateBMF)", 1);
            Assert.DoesNotContain("received", vLog);
        }

        #region helpers

        /// <summary>A group with one scanned file job (parsing schema aSchema), its first SQL shown in the editor.</summary>
        private void ScannedFileJob(string aGroup, string aName, string aSchema, int aID)
        {
            // Writes the script with aID substituted, wraps it in a SQLplus file job, makes that
            // job the group's only job, then scans it and shows its first SQL.
            CommonScanJob vJob = ScannerApp.FileJob(App.WriteSource(aName, string.Format(Source, aID)), TCommonScanJobSubType.SQLplus);
            vJob.ParsingSchema = aSchema;
            Group vGroup = App.GroupWithJobs(aGroup, vJob);
            App.Scan(vGroup, aName);
            ShowFirstSql(aName);
        }

        private void ScannedInspectorJob(string aGroup)
        {
            // A SQLTuningSet job with no source file; its FromGroupID and FromJobID are the values
            // the inspector hand-offs are expected to pass on.
            CommonScanJob vJob = new CommonScanJob();
            vJob.JobType = TCommonScanJobType.SQLTuningSet;
            vJob.FromGroupID = "7";
            vJob.FromJobID = "3";
            vJob.Name = "Top SQL";
            Group vGroup = App.GroupWithJobs(aGroup, vJob);
            App.Scan(vGroup, "Top SQL");
            ShowFirstSql("Top SQL");
        }

        /// <summary>Focuses and selects the job's row, as a click does, then its first SQL row.</summary>
        private void ShowFirstSql(string aJob)
        {
            DevExpress.XtraGrid.Views.Grid.GridView vJobs = (DevExpress.XtraGrid.Views.Grid.GridView)App.Field("grdViewScanJob");
            DevExpress.XtraGrid.Views.Grid.GridView vSqls = (DevExpress.XtraGrid.Views.Grid.GridView)App.Field("grdViewSQLList");
            App.Ui(() =>
            {
                // Finds the data row whose colObjectName equals the job name; First throws when no
                // row matches, which fails the test.
                int vHandle = Enumerable.Range(0, vJobs.DataRowCount).First(h => vJobs.GetDataRow(h)["colObjectName"].ToString() == aJob);
                // Clearing the selection first leaves the named job as the only selected row, as a
                // mouse click would.
                vJobs.ClearSelection();
                vJobs.FocusedRowHandle = vHandle;
                vJobs.SelectRow(vHandle);
            });
            App.WaitFor(() => App.Sqls.Rows.Count > 0 && !Busy(aJob), "the SQL of " + aJob);
            // Setting focus to -1 and then to 0 forces a focus change even when row 0 already had
            // focus, so the editor loads that SQL.
            App.Ui(() => { vSqls.FocusedRowHandle = -1; vSqls.FocusedRowHandle = 0; });
            App.WaitFor(() => ((SQLTextEditorCtrl)App.Field("sqlEditor")).SQLText != "", "the SQL text in the editor");
        }

        /// <summary>True while the job's row holds a processing marker.</summary>
        private bool Busy(string aJob)
        {
            // The cell holds DBNull when no marker was ever set; otherwise its ListOfElement
            // collection is read by reflection, and any element at all counts as busy.
            object vMarkers = App.JobRow(aJob)["colJobProcessing"];
            return vMarkers != DBNull.Value && ((System.Collections.ICollection)vMarkers.GetType().GetProperty("ListOfElement").GetValue(vMarkers, null)).Count > 0;
        }

        /// <summary>Once the next modal dialog of type T is open, answers it with aAnswer (on the UI thread).</summary>
        private void AnswerDialog<T>(Action<T> aAnswer, string aFileName) where T : Form
        {
            App.Ui(() =>
            {
                // A null file name leaves the save dialog untouched, which is how dialogs other
                // than the BMF save dialog are answered.
                if (aFileName != null)
                    ((SaveFileDialog)App.Field("BMFSaveFileDialog")).FileName = aFileName;
                // A Windows Forms timer ticks on the UI thread every 100 ms, so it keeps polling
                // while the handler's modal dialog blocks the click. The first match is answered
                // once, and the timer is disposed beforehand so no further tick fires.
                Timer vTimer = new Timer() { Interval = 100 };
                vTimer.Tick += delegate
                {
                    T vDialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f != App.Main && f.Visible && f.Modal);
                    if (vDialog == null)
                        return;
                    vTimer.Dispose();
                    aAnswer(vDialog);
                };
                vTimer.Start();
            });
        }

        /// <summary>The log written since aFrom, once it holds aCount lines containing aText.</summary>
        private string WaitForLog(long aFrom, string aText, int aCount)
        {
            // Declared outside the lambda so the text read on the final poll is what gets
            // returned.
            string vText = "";
            App.WaitFor(() =>
            {
                vText = App.LogSince(aFrom);
                // Counts newline-separated lines containing aText; for example, aCount 2 waits for
                // both lab receipts.
                return vText.Split('\n').Count(l => l.Contains(aText)) >= aCount;
            }, aText + " in the log");
            return vText;
        }

        #endregion
    }
}
