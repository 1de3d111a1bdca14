/*
 * Tests drive the shared ScannerApp to check the scanner screen's SQL list and its SQL detail
 * views. ScannedJob writes a source file, creates a group holding it as a file job, scans it and
 * focuses its row so the SQL list fills. FocusSql then picks one listed statement by its SQLID.
 * Controls are fetched by private field name, every control access goes through App.Ui, and
 * WaitFor polls for content that appears later.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Quest.Tuning.Common;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Scanner;
using Xunit;

namespace Scanner.Tests
{
    /// <summary>
    /// In xUnit, classes in the same collection never run in parallel, and WizardTests shares this
    /// collection and the single ScannerApp.Instance.
    /// </summary>
    [Collection("Scanner")]
    public class SqlTests
    {
        private readonly ScannerApp App = ScannerApp.Instance;

        private const string Source =
            "SELECT o.id, c.name FROM orders o JOIN customers c ON c.id = o.customer_id WHERE o.id = 1;\n" +
            "SELECT name FROM customers WHERE id = 2;\n" +
            "DELETE FROM orders;\n";

        /// <summary>A group with one scanned file job, focused in the job grid, its SQL list loaded.</summary>
        internal static void ScannedJob(ScannerApp aApp, string aGroup, string aFile, string aSource)
        {
            Group vGroup = aApp.GroupWithJobs(aGroup, ScannerApp.FileJob(aApp.WriteSource(aFile, aSource), TCommonScanJobSubType.SQLplus));
            // FocusJob blocks until the SQL list has rows, so the scan must happen first.
            aApp.Scan(vGroup, aFile);
            FocusJob(aApp, aFile);
        }

        internal static void FocusJob(ScannerApp aApp, string aName)
        {
            GridView vView = (GridView)aApp.Field("grdViewScanJob");
            // FocusedRowHandle takes a grid row handle rather than a data-table index, so the
            // job's index in Jobs is mapped through GetRowHandle.
            aApp.Ui(() => { vView.FocusedRowHandle = vView.GetRowHandle(aApp.Jobs.Rows.IndexOf(aApp.JobRow(aName))); });
            aApp.WaitFor(() => aApp.Sqls.Rows.Count > 0, "the SQL list of " + aName);
        }

        internal static void FocusSql(ScannerApp aApp, int aSQLID)
        {
            GridView vView = (GridView)aApp.Field("grdViewSQLList");
            // First throws if no row has this colSQLID. Unlike FocusJob this does not wait, so
            // callers wait for the effects themselves.
            aApp.Ui(() => { vView.FocusedRowHandle = vView.GetRowHandle(aApp.Sqls.Rows.IndexOf(aApp.Sqls.Rows.Cast<DataRow>().First(r => (int)r["colSQLID"] == aSQLID))); });
        }

        private static IEnumerable<Control> Descendants(Control aControl)
        {
            // Walks depth first, yielding each child before its own descendants; aControl itself
            // is never yielded.
            foreach (Control vChild in aControl.Controls)
            {
                yield return vChild;
                foreach (Control vGrandChild in Descendants(vChild))
                    yield return vGrandChild;
            }
        }

        [Fact]
        public void FocusingAScannedJobListsItsSQLAndGroupsItByClassOrPosition()
        {
            ScannedJob(App, "SQL list group", "list.sql", Source);

            // Each row is flattened to "name|classification|line|column" so the whole list can be
            // compared, in order, in one assertion.
            string[] vRows = App.Ui(() => App.Sqls.Rows.Cast<DataRow>().Select(r =>
                r["colSQLName"] + "|" + r["colSQLClassification"] + "|" + r["colLine"] + "|" + r["colColumn"]).ToArray());
            Assert.Equal(new[] { "SQL 1|Complex|1|1", "SQL 2|Simple|2|1", "SQL 3|Problematic|3|1" }, vRows);

            BarCheckItem vByClass = (BarCheckItem)App.Field("chkSQLListClassification");
            BarCheckItem vByPosition = (BarCheckItem)App.Field("chkSQLListPosition");
            GridColumn vClassColumn = (GridColumn)App.Field("grdcolSQLClassification");
            // Setting Checked does not run the handler here, so the ItemClick handler is invoked
            // by name with null sender and arguments.
            App.Ui(() => { vByClass.Checked = true; App.Call("chkSQLListClassification_ItemClick", null, null); });
            // GroupIndex 0 means the classification column is the first grouping level.
            Assert.Equal(0, App.Ui(() => vClassColumn.GroupIndex));
            Assert.False(App.Ui(() => vByPosition.Checked));
            App.Ui(() => { vByPosition.Checked = true; App.Call("chkSQLListPosition_ItemClick", null, null); });
            // Switching to position order sets GroupIndex back to -1, removing the grouping, and
            // unchecks the classification item.
            Assert.Equal(-1, App.Ui(() => vClassColumn.GroupIndex));
            Assert.False(App.Ui(() => vByClass.Checked));
        }

        [Fact]
        public void FocusingAnSQLShowsItsTextInformationAndPlan()
        {
            ScannedJob(App, "SQL view group", "view.sql", Source);
            // As the wait below shows, SQLID 1 is the second statement, listed as SQL 2.
            FocusSql(App, 1);

            SQLTextEditorCtrl vEditor = (SQLTextEditorCtrl)App.Field("sqlEditor");
            App.WaitFor(() => vEditor.SQLText.Contains("FROM customers WHERE id = 2"), "the SQL text");
            // Only the existence of at least one tab page, at any depth in the info panel, is
            // asserted.
            string[] vInfoTabs = App.Ui(() => Descendants((Control)App.Field("htmlSQLInfo")).OfType<TabPage>().Select(t => t.Text).ToArray());
            Assert.NotEmpty(vInfoTabs);
            Control vPlan = (Control)App.Field("ucExplainPlan");
            // Single() demands exactly one TreeView and, below, exactly one TextBox inside the
            // plan control.
            App.WaitFor(() => Descendants(vPlan).OfType<TreeView>().Single().Nodes.Count > 0, "the plan tree");
            // Upper-casing makes the match independent of how the plan text cases the table name.
            Assert.Contains("CUSTOMERS", App.Ui(() => Descendants(vPlan).OfType<TextBox>().Single().Text).ToUpperInvariant());
        }
    }
}
