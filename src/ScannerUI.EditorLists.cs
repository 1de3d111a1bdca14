/*
 * Fills the drop-down lists used by the scanner control's grid editors and checks connection
 * profiles. The job-status combo gets one entry per scan status, each pairing the status text with
 * its numeric value. The schema list is the tblParsingSchema table in ScanDataSet. It is fetched
 * through DBAccessHelper only when a group is selected and the table is empty, so a loaded list is
 * reused until ClearSchemaList empties it. When it loads, InitSchemaList also records which
 * connection profile the list came from. CheckConnection turns a pool validity check on one
 * profile into a true or false answer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Preferences;
using AST = ActiproSoftware.SyntaxEditor;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using ConnectionPool = Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager;
using ConnectionPoolLibrary = Quest.Tuning.Oracle.ConnectionPoolWrapper.TConnectionManager;


namespace Quest.Tuning.Oracle.Scanner
{
    public partial class ScannerUI : BaseUserControl
    {
        #region Private Methods

        // Initial status combo
        private void InitJobStatusImageCombo()
        {
            // A single item variable is reused for every status. Each Add stores the instance just
            // built before the variable is pointed at the next new item.
            DevExpress.XtraEditors.Controls.ImageComboBoxItem cbi;

            // Text color constant
            int BlackTextColor = -1;
            // All six of these hold -1, and each is passed as the third ImageComboBoxItem
            // constructor argument, which is the item's image index. With every value at -1, the
            // chosen name does not give an entry a different image.
            int BlueTextColor = -1;
            int GreenTextColor = -1;
            int YellowTextColor = -1;
            int PurpleTextColor = -1;
            int RedTextColor = -1;

            // NOT_ASSIGNED
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.NOTAssigned)
                , (Int16)TScanJobStatus.NOTAssigned, BlackTextColor);
            // The item's value is a boxed Int16, and the editor matches a cell to an entry by
            // comparing boxed values. The column data must therefore be Int16 as well, because a
            // boxed Int32 with the same number does not compare equal. Entries appear in the
            // drop-down in the order they are added here.
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // BLANK
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.Blank)
                , (Int16)TScanJobStatus.Blank, BlackTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // WAITING_FOR_SCAN
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.WaitingForScan)
                , (Int16)TScanJobStatus.WaitingForScan, YellowTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // UnableToSetSchema is grouped with the failure statuses and gets the same third
            // argument as Error.
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.UnableToSetSchema)
                , (Int16)TScanJobStatus.UnableToSetSchema, RedTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // OPENING_FILE
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.OpeningFile)
                , (Int16)TScanJobStatus.OpeningFile, BlueTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // OPENING_DATABASE_OBJECT
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.OpeningDatabaseObject)
                , (Int16)TScanJobStatus.OpeningDatabaseObject, BlueTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // OPENING_INSPECTOR
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.OpeningInspector)
                , (Int16)TScanJobStatus.OpeningInspector, BlueTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // Initializing gets the same argument as the opening stages listed just above it.
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.Initializing)
                , (Int16)TScanJobStatus.Initializing, BlueTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // SCANNING_SQL
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.ScanningSQL)
                , (Int16)TScanJobStatus.ScanningSQL, BlackTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // ANALYZING_SQL
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.AnalyzingSQL)
                , (Int16)TScanJobStatus.AnalyzingSQL, BlackTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // FINALIZING_SCAN_RESULT
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.FinalizingScanResult)
                , (Int16)TScanJobStatus.FinalizingScanResult, BlackTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // ERROR
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.Error)
                , (Int16)TScanJobStatus.Error, RedTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // FILE_NOT_FOUND
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.FileNotFound)
                , (Int16)TScanJobStatus.FileNotFound, RedTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // OBJECT_NOT_FOUND
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.ObjectNotFound)
                , (Int16)TScanJobStatus.ObjectNotFound, RedTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // INSPECTOR_NOT_FOUND
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.InspectorNotFound)
                , (Int16)TScanJobStatus.InspectorNotFound, RedTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // PANotFound is added between InspectorNotFound and Terminating, using the same
            // argument as the other not-found statuses.
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.PANotFound)
                , (Int16)TScanJobStatus.PANotFound, RedTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // TERMINATING
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.Terminating)
                , (Int16)TScanJobStatus.Terminating, BlackTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // ABORTED
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.Aborted)
                , (Int16)TScanJobStatus.Aborted, PurpleTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // COMPLETED
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.Completed)
                , (Int16)TScanJobStatus.Completed, GreenTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // PREPARING
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.Preparing)
                , (Int16)TScanJobStatus.Preparing, BlackTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // DATABASE
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.Database)
                , (Int16)TScanJobStatus.Database, RedTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // IOERROR
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.IOError)
                , (Int16)TScanJobStatus.IOError, RedTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // OUTOFMEMORY
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.OutofMemory)
                , (Int16)TScanJobStatus.OutofMemory, RedTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);

            // OUTOFRESOURCE
            cbi = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TScanJobStatus_ToString.Text(TScanJobStatus.OutofResource)
                , (Int16)TScanJobStatus.OutofResource, RedTextColor);
            this.repositoryItemImageComboBox_Status.Items.Add(cbi);
        }


        /// <summary>
        /// Clear out Schema drop down list data source
        /// </summary>
        private void ClearSchemaList()
        {
            // Emptying the rows is what makes InitSchemaList fetch again, because it only queries
            // when this table has no rows. The table's columns are kept, so the next load can add
            // rows directly.
            ScanDataSet.Tables["tblParsingSchema"].Clear();
        }

        /// <summary>
        /// Initialize Schema drop down combo list
        /// </summary>
        private void InitSchemaList()
        {
            // Both conditions must hold: with no selected group nothing happens, and a non-empty
            // table is treated as already loaded and left as is.
            if(ucGroupList.SelectedGroup != null)
                if (ScanDataSet.Tables["tblParsingSchema"].Rows.Count == 0)
                {
                    try
                    {
                        // The wait cursor is restored in the finally block even if the profile
                        // check or the schema fetch throws; the exception itself still propagates
                        // to the caller.
                        this.Cursor = Cursors.WaitCursor;

                        DataRow dr;
                        // The row count was just checked to be zero, so this Clear has no rows to
                        // remove on this path.
                        ScanDataSet.Tables["tblParsingSchema"].Clear();

                        // Get schema list
                        if (TDBAccessHelper.IsConnectionProfileValid(new string[] { DBAccessHelper.ConnProfileStr }, TBaseCommon.ProductModule.TableAnalysis, false, false) == 0)
                        {
                            // Reached only when the validity check returns 0. For any other
                            // result, the table stays empty and SetSchemaUIProperties still runs,
                            // so the next call tries the fetch again.
                            DataTable dt = (DataTable)DBAccessHelper.Schemas;

                            if (dt != null)
                            {
                                // Records which profile the cached list belongs to, and is set
                                // only when a schema table was actually returned.
                                FSchemaListInConnectionProfile = ucGroupList.SelectedGroup.ConnectionProfile;

                                // add a default 
                                dr = ScanDataSet.Tables["tblParsingSchema"].NewRow();
                                // The default entry is added before any schema rows, so it is
                                // always the first row of a loaded list, even when the fetched
                                // table has no rows.
                                dr["SchemaName_Display"] = rsOracleCommon.DefaultSchema;
                                dr["SchemaName_Value"] = "";
                                ScanDataSet.Tables["tblParsingSchema"].Rows.Add(dr);

                                foreach (DataRow drTemp in dt.Rows)
                                {
                                    dr = ScanDataSet.Tables["tblParsingSchema"].NewRow();
                                    // ParsingUser supplies both the shown text and the stored
                                    // value. The direct string cast throws InvalidCastException if
                                    // a row holds DBNull, which would stop the loop with the rows
                                    // added so far left in the table.
                                    dr["SchemaName_Display"] = (string)drTemp["ParsingUser"];
                                    dr["SchemaName_Value"] = (string)drTemp["ParsingUser"];
                                    ScanDataSet.Tables["tblParsingSchema"].Rows.Add(dr);
                                }
                            }
                        }

                        // Runs whether or not any rows were loaded, so the schema controls are
                        // refreshed after every attempted load.
                        SetSchemaUIProperties();
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
        }


        /// <summary>
        /// Check if connection is valid
        /// </summary>
        private bool CheckConnection(string aConnectionProfile)
        {
            // Checks a single profile for the PlanAnalysis module, while InitSchemaList checks
            // through a different helper for TableAnalysis. Only TErrorType.None counts as valid,
            // and every other error type returns false.
            if (ConnectionPool.IsConnectionProfileValid(new string[] { aConnectionProfile }, Quest.Tuning.Common.Business.TBaseCommon.ProductModule.PlanAnalysis) == TErrorType.None)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion



    }
}
