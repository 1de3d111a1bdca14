/*
 * Drives the screen's three report buttons against a freshly scanned group and reads each report's
 * text back from the program log. ScannedGroup writes a three-statement file and makes a group
 * with that file job and an unscanned object job. It then scans only the file and makes it the
 * current job. RunReport clicks a button without blocking, presses OK in the options dialog, and
 * cuts the logged preview text out from its marker to the next timestamped line. The tests assert
 * on that text, on refusal messages in the log, and on whether OK is enabled.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Regex = System.Text.RegularExpressions.Regex;
using Match = System.Text.RegularExpressions.Match;
using RegexOptions = System.Text.RegularExpressions.RegexOptions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Scanner;
using Xunit;

namespace Scanner.Tests
{
    [Collection("Scanner")]
    public class ReportTests
    {
        private readonly ScannerApp App = ScannerApp.Instance;

        /// <summary>
        /// The job report test expects these three statements to count as one problematic, one
        /// complex and one simple.
        /// </summary>
        private const string Source =
            "SELECT name FROM customers WHERE id = 2;\n" +
            "SELECT o.id, c.name FROM orders o JOIN customers c ON c.id = o.customer_id WHERE o.id = 1;\n" +
            "DELETE FROM orders;\n";

        /// <summary>A group with a scanned file job (three SQL) and an unscanned object job; the file job is current.</summary>
        private Group ScannedGroup(string aName)
        {
            // The file job's directory and name are taken from the returned path.
            string vFile = App.WriteSource(aName + ".sql", Source);
            Group vGroup = App.GroupWithJobs(aName,
                ScannerApp.FileJob(vFile, TCommonScanJobSubType.SQLplus),
                ScannerApp.ObjectJob("SCOTT", "HIGH_EARNERS", TCommonScanJobSubType.FUNCTION));
            // Only the file job is scanned, so the object job stays not scanned; the summary
            // report counts it that way.
            App.Scan(vGroup, aName + ".sql");
            // Row 0 is the file job, the first one added.
            SelectJobs(0);
            // The wait needs both the three SQL rows and a non-null FCurrentDrJob, so a report
            // started right after finds the file job loaded.
            App.WaitFor(() => App.Sqls.Rows.Count == 3 && App.Ui(() => App.Field("FCurrentDrJob") != null), "the SQL list of the scanned job");
            return vGroup;
        }

        private GridView View(string aName) { return (GridView)App.Field(aName); }

        /// <summary>Focuses the first given job row and selects the given ones, as clicks do.</summary>
        private void SelectJobs(params int[] aRows)
        {
            App.Ui(() =>
            {
                GridView vView = View("grdViewScanJob");
                // Clearing first keeps rows selected by an earlier call from staying selected;
                // aRows must not be empty, since aRows[0] is read.
                vView.ClearSelection();
                vView.FocusedRowHandle = aRows[0];
                foreach (int i in aRows)
                    vView.SelectRow(i);
            });
        }

        /// <summary>
        /// Clicks the report button (on the UI thread, without waiting for its modal dialog), presses OK in the
        /// options dialog and returns the text of the report the preview was given.
        /// </summary>
        private string RunReport(string aButtonHandler, string aReportName)
        {
            // The log length is taken before the click, so only text logged by this run is
            // searched.
            long vStart = App.LogLength();
            // BeginInvoke rather than Invoke, because the handler opens a modal dialog and Invoke
            // would not return until it closed, leaving nothing to press OK.
            App.Main.BeginInvoke((Action)(() => App.Call(aButtonHandler, null, null)));
            Form vOptions = null;
            // A name containing "Option" matches each options dialog used here, for example
            // frmScannedSQLReportOptions and frmSQLReportOption.
            App.WaitFor(() => (vOptions = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name.Contains("Option"))) != null, "the report options dialog");
            App.Ui(() =>
            {
                Button vOk = ScannerApp.Private<Button>(vOptions, "btnOk");
                // With the default options, OK must be enabled.
                Assert.True(vOk.Enabled);
                vOk.PerformClick();
            });
            string vMarker = "Report preview '" + aReportName + "':";
            App.WaitFor(() => App.LogSince(vStart).Contains(vMarker), "the preview of " + aReportName);
            string vText = App.LogSince(vStart);
            // Drops everything up to and including the marker, leaving the report text.
            vText = vText.Substring(vText.IndexOf(vMarker) + vMarker.Length);
            // The report ends where the next log line starts, recognised by a line beginning with
            // a timestamp pattern (four digits, two dashed pairs, a space, two digits and a
            // colon); without one, the rest of the log is the report.
            Match vNextLine = Regex.Match(vText, @"^\d{4}-\d\d-\d\d \d\d:", RegexOptions.Multiline);
            return vNextLine.Success ? vText.Substring(0, vNextLine.Index) : vText;
        }

        [Fact]
        public void TheJobReportShowsAllTheJobsSQLWithItsCounts()
        {
            Group vGroup = ScannedGroup("Job report group");
            string vReport = RunReport("btnScannedSQLReport_ItemClick", "Scanned Job Report");

            Assert.Contains("Job Name: | ", vReport);
            Assert.Contains("Job report group.sql", vReport);
            // The source is well under a kilobyte, and the report shows it as 1K.
            Assert.Contains("Size: | 1K bytes", vReport);
            Assert.Contains("SQL 3", vReport);
            Assert.Contains("SELECT name FROM customers WHERE id = 2", vReport);
            Assert.Contains("SELECT o.id, c.name FROM orders o JOIN customers c ON c.id = o.customer_id WHERE o.id = 1", vReport);
            Assert.Contains("DELETE FROM orders", vReport);
            // Each class counts one statement, so the total is 3.
            Assert.Contains("Problematic | 1", vReport);
            Assert.Contains("Complex | 1", vReport);
            Assert.Contains("Simple | 1", vReport);
            Assert.Contains("Total | 3", vReport);

            // An object's SQL is reported with its line and column.
            App.Scan(vGroup, "HIGH_EARNERS");
            // Row 1 is the object job; once scanned, its SQL list holds one statement.
            SelectJobs(1);
            App.WaitFor(() => App.Sqls.Rows.Count == 1, "the SQL list of the object job");
            vReport = RunReport("btnScannedSQLReport_ItemClick", "Scanned Job Report");
            Assert.Contains("Job Name: | SCOTT.HIGH_EARNERS", vReport);
            // For an object job the report gives the statement's line and column in the object.
            Assert.Contains("The SQL is located at line 4, column 3.", vReport);
        }

        [Fact]
        public void TheSQLReportShowsTheSelectedSQLOnly()
        {
            ScannedGroup("SQL report group");
            App.Ui(() =>
            {
                // Selects the second and third statements only, so the first must be missing from
                // the report.
                GridView vView = View("grdViewSQLList");
                vView.ClearSelection();
                vView.SelectRow(1);
                vView.SelectRow(2);
            });
            string vReport = RunReport("btnSQLReport_ItemClick", "Scanned SQL Report");

            // The SQL report names a file job by its directory, a comma and the file name.
            Assert.Contains("Job Name: | " + Path.GetDirectoryName(App.FilePath("SQL report group.sql")) + ", SQL report group.sql", vReport);
            Assert.DoesNotContain("SELECT name FROM customers WHERE id = 2", vReport);
            Assert.Contains("SELECT o.id, c.name FROM orders o JOIN customers c ON c.id = o.customer_id WHERE o.id = 1", vReport);
            Assert.Contains("DELETE FROM orders", vReport);
        }

        [Fact]
        public void TheSummaryReportCountsTheGroupsJobsAndSQL()
        {
            ScannedGroup("Summary report group");
            // The summary report's marker uses its form name, not a title.
            string vReport = RunReport("btnSummaryReport_ItemClick", "frmGroupSummaryReport");

            Assert.Contains("Group: Summary report group", vReport);
            // The file job completed and the object job was not scanned, which makes a total of 2;
            // \s+ accepts any spacing between the fields.
            Assert.Matches(@"Completed 1\s+Aborted 0\s+Error 0\s+Not scanned 1\s+Total 2", vReport);
            Assert.Matches(@"SQL\*Plus files 1[\s\S]*Functions 1", vReport);
            // One statement falls in each of three classes and none is invalid, which totals the
            // file's 3.
            Assert.Matches(@"Simple 1\s+Complex 1\s+Problematic 1\s+Invalid 0\s+Total 3", vReport);
        }

        [Fact]
        public void ReportsRefuseWhatTheyCannotReport()
        {
            ScannedGroup("Refused report group");

            // Two jobs selected: the job report warns and stops; one job without SQL: an error.
            long vStart = App.LogLength();
            // These calls use Invoke directly because no dialog is expected, and the log is read
            // once the call returns.
            SelectJobs(0, 1);
            App.Ui(() => App.Call("btnScannedSQLReport_ItemClick", null, null));
            Assert.Contains("Too many rows are selected", App.LogSince(vStart));
            // The object job was never scanned, so it has no SQL to report.
            SelectJobs(1);
            App.Ui(() => App.Call("btnScannedSQLReport_ItemClick", null, null));
            Assert.Contains("No scanned SQL statements found", App.LogSince(vStart));
            // Neither refusal reached a preview.
            Assert.DoesNotContain("Report preview", App.LogSince(vStart));

            // A job the engine could not read (IOError) counts as an error, as its grid image shows.
            App.Ui(() => App.JobRow("HIGH_EARNERS")["colStatus"] = (short)TScanJobStatus.IOError);
            // After the object job's status is set to IOError, it counts under Error instead of
            // Not scanned.
            Assert.Matches(@"Completed 1\s+Aborted 0\s+Error 1\s+Not scanned 0", RunReport("btnSummaryReport_ItemClick", "frmGroupSummaryReport"));

            // Every option unchecked: OK is disabled.
            App.Ui(() =>
            {
                // Each options dialog is built directly for file jobs and disposed after its
                // check.
                foreach (Form vForm in new Form[] { new frmScannedSQLReportOptions(TCommonScanJobType.FILE), new frmSQLReportOption(TCommonScanJobType.FILE), new frmScannedGroupReportOption() })
                    using (vForm)
                    {
                        // The option check boxes are the CheckEdits inside baseTableLayoutPanel2.
                        foreach (CheckEdit vCheck in ScannerApp.Private<Control>(vForm, "baseTableLayoutPanel2").Controls.OfType<CheckEdit>())
                            vCheck.Checked = false;
                        // The form name in the message identifies which dialog failed.
                        Assert.False(ScannerApp.Private<Button>(vForm, "btnOk").Enabled, vForm.Name);
                    }
            });

            // A group without jobs: the summary report is refused.
            Group vEmpty = App.AddGroup("Empty report group");
            // AddGroup alone does not list the group, so it is added to the list and the list is
            // refreshed, as GroupWithJobs does.
            App.Ui(() => { App.GroupList.Groups.AddGroup(vEmpty); App.GroupList.RefreshGroupList(); });
            App.SelectGroup("Empty report group", 0);
            // A fresh offset, so only the summary handler's messages are searched.
            vStart = App.LogLength();
            App.Ui(() => App.Call("btnSummaryReport_ItemClick", null, null));
            Assert.Contains("No job found in this job scan group", App.LogSince(vStart));
        }
    }
}
