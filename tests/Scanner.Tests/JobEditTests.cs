/*
 * Edits a file job's comment, parsing schema and duplicate-elimination cells through the grid's
 * editor handlers. The group is then selected again so the job row is rebuilt from what the engine
 * stored, and the three values are checked.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Scanner;
using Xunit;

namespace Scanner.Tests
{
    [Collection("Scanner")]
    public class JobEditTests
    {
        private readonly ScannerApp App = ScannerApp.Instance;

        /// <summary>
        /// Grid row handles are not data-source indices, so the row's index in App.Jobs is
        /// converted with GetRowHandle before the job is focused.
        /// </summary>
        private void FocusJob(string aName)
        {
            GridView vView = (GridView)App.Field("grdViewScanJob");
            App.Ui(() => { vView.FocusedRowHandle = vView.GetRowHandle(App.Jobs.Rows.IndexOf(App.JobRow(aName))); });
        }

        [Fact]
        public void EditingAJobsCommentSchemaAndEliminationStoresThem()
        {
            string vFile = App.WriteSource("edit.sql", "SELECT ename FROM emp WHERE empno = 1;\n");
            App.GroupWithJobs("Job edit group", ScannerApp.FileJob(vFile, TCommonScanJobSubType.SQLplus));
            FocusJob("edit.sql");
            DataRow vRow = App.JobRow("edit.sql");

            Assert.True(App.EditCell("repositoryItemMemoExEdit_Comments_EditValueChanging", vRow, "colComments", "nightly batch"));

            // Raising the schema lookup's QueryPopUp fills tblParsingSchema, which is then
            // expected to hold an empty entry followed by SCOTT and HR.
            App.Ui(() => App.Call("repositoryItemLookUpEdit_ParsingSchema_QueryPopUp", null, new System.ComponentModel.CancelEventArgs()));
            DataTable vSchemas = App.Ui(() => ((DataSet)App.Field("ScanDataSet")).Tables["tblParsingSchema"]);
            Assert.Equal(new[] { "", "SCOTT", "HR" }, App.Ui(() => vSchemas.Rows.Cast<DataRow>().Select(r => r["SchemaName_Value"].ToString()).ToArray()));
            Assert.True(App.EditCell("repositoryItemLookUpEdit_ParsingSchema_EditValueChanging", vRow, "colSchema", "HR"));
            // The elimination check edit is given 1, and after the reload the column must convert
            // back to 1.
            Assert.True(App.EditCell("repositoryItemCheckEdit_EliDupSQL_EditValueChanging", vRow, "colEliDupSql", 1));

            // what the engine stored comes back when the group's jobs are listed again
            App.SelectGroup("Job edit group", 1);
            vRow = App.JobRow("edit.sql");
            Assert.Equal("nightly batch", vRow["colComments"].ToString());
            Assert.Equal("HR", vRow["colSchema"].ToString());
            Assert.Equal(1, Convert.ToInt32(vRow["colEliDupSql"]));
        }
    }
}
