/*
 * Checks that changing the parsing schema or duplicate elimination of a job that already has
 * scanned SQL logs a Warning message box. The change must also empty the SQL list and zero the
 * job's four SQL counters. The job is scanned, edited, scanned again and edited again, so each
 * edit starts from a job that has SQL.
 */
using System;
using System.Data;
using System.IO;
using DevExpress.XtraEditors.Controls;
using Quest.Tuning.Common;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Scanner;
using Xunit;

namespace Scanner.Tests
{
    [Collection("Scanner")]
    public class JobEditWarningTests
    {
        private readonly ScannerApp App = ScannerApp.Instance;

        /// <summary>
        /// Edits the scanned job's cell through the handler (as the grid does) and returns what it
        /// logged; asserts the edit went through and the job's SQL was dropped.
        /// </summary>
        private string EditDropsSql(string aHandler, string aColumn, object aNewValue)
        {
            long vFrom = App.LogLength();
            DataRow vRow = App.JobRow("warn.sql");
            Assert.True(App.EditCell(aHandler, vRow, aColumn, aNewValue));
            App.WaitFor(() => App.Sqls.Rows.Count == 0, "the SQL list emptied");
            // The four counters are read in one UI call and joined with '|', so "0|0|0|0" means
            // the problem, complex, simple and invalid counts are all zero.
            Assert.Equal("0|0|0|0", App.Ui(() => vRow["colProblem_sql"] + "|" + vRow["colComplex_sql"] + "|" + vRow["colSimple_sql"] + "|" + vRow["colInvalid_sql"]));
            return App.LogSince(vFrom);
        }

        [Fact]
        public void ChangingTheSchemaOrEliminationOfAJobWithSQLAsksAndDropsItsSQL()
        {
            SqlTests.ScannedJob(App, "Job edit warning group", "warn.sql", "SELECT ename FROM emp WHERE empno = 1;\nDELETE FROM dept;\n");
            Assert.Contains("Message box 'Warning'", EditDropsSql("repositoryItemLookUpEdit_ParsingSchema_EditValueChanging", "colSchema", "HR"));

            // The schema edit dropped the SQL, so the job is scanned again in the selected group
            // before the elimination edit.
            App.Scan((Group)App.Ui(() => App.GroupList.SelectedGroup), "warn.sql");
            App.WaitFor(() => App.Sqls.Rows.Count > 0, "the SQL list after the new scan");
            Assert.Contains("Message box 'Warning'", EditDropsSql("repositoryItemCheckEdit_EliDupSQL_EditValueChanging", "colEliDupSql", 1));
        }
    }
}
