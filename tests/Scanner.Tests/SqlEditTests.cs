/*
 * Edits a scanned SQL's name and comment through the grid editors' EditValueChanging handlers and
 * checks what the SQL list shows afterwards. Edit calls a handler with a TextEdit as sender and
 * writes the value only when the handler did not cancel. Listed selects the start-up group and
 * then the test's group again, so its one job is listed anew, then returns each SQL as
 * "name|comment" in SQLID order.
 */
using System;
using System.Data;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Xunit;

namespace Scanner.Tests
{
    [Collection("Scanner")]
    public class SqlEditTests
    {
        private readonly ScannerApp App = ScannerApp.Instance;

        private const string Source = "SELECT ename FROM emp WHERE empno = 1;\nSELECT dname FROM dept;\n";

        /// <summary>Edits the focused SQL row's cell as the grid's editor does (the editor is the sender); false when the handler cancelled.</summary>
        private bool Edit(string aHandler, string aColumn, string aNewValue)
        {
            // Every edit targets the statement with SQLID 0, the first in the file.
            DataRow vRow = App.Ui(() => App.Sqls.Rows.Cast<DataRow>().First(r => (int)r["colSQLID"] == 0));
            return App.EditCell(aHandler, vRow, aColumn, aNewValue, new TextEdit { Text = aNewValue });
        }

        private string[] Listed(string aGroup, string aFile)
        {
            App.SelectGroup("Start-up group", 0);
            App.SelectGroup(aGroup, 1);
            SqlTests.FocusJob(App, aFile);
            return App.Ui(() => App.Sqls.Rows.Cast<DataRow>().OrderBy(r => (int)r["colSQLID"]).Select(r => r["colSQLName"] + "|" + r["colUserComments"]).ToArray());
        }

        [Fact]
        public void RenamingAnSQLAndSettingItsCommentStoresThem()
        {
            SqlTests.ScannedJob(App, "SQL edit group", "sqledit.sql", Source);
            SqlTests.FocusSql(App, 0);

            Assert.True(Edit("repositoryItemTextEdit_SQLName_EditValueChanging", "colSQLName", "Employee lookup"));
            // Keeping its own name is no duplicate.
            Assert.True(Edit("repositoryItemTextEdit_SQLName_EditValueChanging", "colSQLName", "Employee lookup"));
            Assert.True(Edit("repositoryItemMemoExEdit_UserComments_EditValueChanging", "colUserComments", "checked by DBA"));

            // The second statement keeps its default name and an empty comment.
            Assert.Equal(new[] { "Employee lookup|checked by DBA", "SQL 2|" }, Listed("SQL edit group", "sqledit.sql"));
        }

        [Fact]
        public void ABlankOrAlreadyUsedSQLNameIsCancelledAndChangesNothing()
        {
            SqlTests.ScannedJob(App, "SQL name mistakes group", "sqlnames.sql", Source);
            SqlTests.FocusSql(App, 0);

            Assert.False(Edit("repositoryItemTextEdit_SQLName_EditValueChanging", "colSQLName", ""));
            Assert.False(Edit("repositoryItemTextEdit_SQLName_EditValueChanging", "colSQLName", "   "));
            // "SQL 2" already names the second statement, so the rename is a duplicate.
            Assert.False(Edit("repositoryItemTextEdit_SQLName_EditValueChanging", "colSQLName", "SQL 2"));

            // The cancelled edits left both default names as they were.
            Assert.Equal(new[] { "SQL 1|", "SQL 2|" }, Listed("SQL name mistakes group", "sqlnames.sql"));
        }
    }
}
