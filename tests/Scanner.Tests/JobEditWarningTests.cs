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

        private string LogSince(long aOffset)
        {
            using (FileStream vStream = new FileStream(App.FilePath("scanner.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                vStream.Seek(aOffset, SeekOrigin.Begin);
                return new StreamReader(vStream).ReadToEnd();
            }
        }

        /// <summary>
        /// Edits the scanned job's cell through the handler (as the grid does) and returns what it
        /// logged; asserts the edit went through and the job's SQL was dropped.
        /// </summary>
        private string EditDropsSql(string aHandler, string aColumn, object aNewValue)
        {
            long vFrom = new FileInfo(App.FilePath("scanner.log")).Length;
            DataRow vRow = App.JobRow("warn.sql");
            Assert.True(App.Ui(() =>
            {
                ChangingEventArgs vArgs = new ChangingEventArgs(vRow[aColumn], aNewValue);
                App.Call(aHandler, null, vArgs);
                if (!vArgs.Cancel)
                    vRow[aColumn] = aNewValue;
                return !vArgs.Cancel;
            }));
            App.WaitFor(() => App.Sqls.Rows.Count == 0, "the SQL list emptied");
            Assert.Equal("0|0|0|0", App.Ui(() => vRow["colProblem_sql"] + "|" + vRow["colComplex_sql"] + "|" + vRow["colSimple_sql"] + "|" + vRow["colInvalid_sql"]));
            return LogSince(vFrom);
        }

        [Fact]
        public void ChangingTheSchemaOrEliminationOfAJobWithSQLAsksAndDropsItsSQL()
        {
            SqlTests.ScannedJob(App, "Job edit warning group", "warn.sql", "SELECT ename FROM emp WHERE empno = 1;\nDELETE FROM dept;\n");
            Assert.Contains("Message box 'Warning'", EditDropsSql("repositoryItemLookUpEdit_ParsingSchema_EditValueChanging", "colSchema", "HR"));

            App.Scan((Group)App.Ui(() => App.GroupList.SelectedGroup), "warn.sql");
            App.WaitFor(() => App.Sqls.Rows.Count > 0, "the SQL list after the new scan");
            Assert.Contains("Message box 'Warning'", EditDropsSql("repositoryItemCheckEdit_EliDupSQL_EditValueChanging", "colEliDupSql", 1));
        }
    }
}
