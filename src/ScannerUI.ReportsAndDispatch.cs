/*
 * Routes scanner controller events to the screen and produces its reports. ExecuteInUI takes an
 * action code and a payload and turns them into job-progress flags on the scan-job grid or into UI
 * refreshes; it runs control work through Invoke only when the control's handle exists. JobReport
 * and SqlReport show an options dialog and dispatch a grid action. The controller's completion
 * callback then reaches GenerateJobReport or GenerateSQLReport, which preview a report for the
 * group's first job and mark that job's processing as finished. Shared state includes
 * FCurrentDrJob, set by RefreshCurrentScanJob and read by the report paths, and
 * FGenerateReportInfo, set by SqlReport and cleared when an SQL report cannot be generated.
 */
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.Common.DevExpressCtrls;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.Common;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

using DXL = DevExpress.XtraPrinting.Localization;

namespace Quest.Tuning.Oracle.Scanner
{
    public partial class ScannerUI : BaseUserControl
    {
        #region Methods

        /// <summary>
        /// Brings the detail panes in line with the focused job row; nothing happens when no row is
        /// focused.
        /// </summary>
        private void RefreshCurrentScanJob()
        {
            DataRow vDataRow = GetCurrentRowJob();
            if (vDataRow != null)
            {
                // A job that is scanning, aborting or being deleted has no stable SQL list, so the
                // panes are blanked instead of reloaded.
                if (((TListOfJobProcessing)vDataRow[grdcolJobProcessing.FieldName]).IsExistAny(new TListOfJobProcessing(TJobProcessing.Scanning, TJobProcessing.Aborting, TJobProcessing.Deleting)))
                {
                    // clear sql info view and sql list, because the job for scanning
                    Clear_SQLList();
                    Clear_SQLInfo();
                    htmlSQLInfo.UpdateAndGenerateHtml(HTMLFilePrefix.Scanner, BlankSQLInformation);
                }
                else
                    // update job state in object
                {
                    // The selected group's job list is replaced with one ScanJob for
                    // FCurrentJobID, so a request made through this group covers only the focused
                    // job; the report methods read index 0 of a group's job list.
                    Group vGroup = (Group)ucGroupList.SelectedGroup;
                    ScanJob vScanJob = new ScanJob() { JobID = FCurrentJobID };
                    vGroup.ScanJobs.Clear();
                    vGroup.ScanJobs.Add(vScanJob.JobID, vScanJob);
                    // The report paths (JobReport, SqlReport, GenerateJobReport,
                    // GenerateSQLReport) read FCurrentDrJob, so it must be set before any of them
                    // run.
                    FCurrentDrJob = vDataRow;
                    // The SQL list is requested only when a dispatcher delegate is assigned;
                    // without one, the group and the current row are still updated but no fetch is
                    // started.
                    if (ExecuteInController_Dispatcher != null)
                        Action_OnGrid(TAction.GetSQLList, TActionScope.CurrentRow);
                }
            }
        }

        /// <summary>
        /// Binds the parsing-schema lookup editor to tblParsingSchema, showing SchemaName_Display
        /// and storing SchemaName_Value. A missing table or column, or fewer than two generated
        /// columns, raises an exception that is shown in an error box instead of being passed to
        /// the caller.
        /// </summary>
        private void SetSchemaUIProperties()
        {
            try
            {
                repositoryItemLookUpEdit_ParsingSchema.DataSource = ScanDataSet.Tables["tblParsingSchema"];
                repositoryItemLookUpEdit_ParsingSchema.DisplayMember = "SchemaName_Display";
                repositoryItemLookUpEdit_ParsingSchema.ValueMember = "SchemaName_Value";
                // PopulateColumns builds one lookup column per data-source column, so the index on
                // the next line refers to the table's second column.
                repositoryItemLookUpEdit_ParsingSchema.PopulateColumns();
                repositoryItemLookUpEdit_ParsingSchema.Columns[1].Visible = false;
                repositoryItemLookUpEdit_ParsingSchema.ShowHeader = false;
                // An empty NullText leaves the cell blank when its value matches no schema.
                repositoryItemLookUpEdit_ParsingSchema.NullText = "";
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Takes object and casts it to string; a null argument gives a null SQL text, and any
        /// non-string value throws InvalidCastException.
        /// </summary>
        private void SetSQLEditorText_sqlEditor(object aSQLText)
        {
            sqlEditor.SQLText = (string)aSQLText;
        }

        /// <summary>
        /// True only when the value is non-null, its text is not empty, it parses through
        /// DisplayFormat.TryParse and the result is above zero. For example, a value that parses to
        /// 3 gives true, while 0, a negative number or unparseable text gives false.
        /// </summary>
        private bool IsPositiveSQLCount(object o)
        {
            int vCount;
            if (o != null && o.ToString() != "" && DisplayFormat.TryParse(o.ToString(), out vCount) && vCount > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true at the first row in scope that has any positive SQL count, and false for an
        /// empty scope. With aIsCountValidSQLOnly set, the invalid-SQL column is ignored, so a row
        /// whose only SQL is invalid (say invalid 4, the others 0) counts as having none.
        /// </summary>
        private bool IsContainSQLs(TActionScope aActionScope, bool aIsCountValidSQLOnly)
        {
            foreach (DataRow vDr in GridMultiSelectBehavior.GetRows<DataRow>(grdViewScanJob,
                                                                             aActionScope,
                                                                             GetCurrentRowJob))
            {
                if (!aIsCountValidSQLOnly)
                    if (IsPositiveSQLCount(vDr[colInvalid_sql]))
                        return true;

                if (IsPositiveSQLCount(vDr[colProblem_sql]))
                    return true;

                if (IsPositiveSQLCount(vDr[colSimple_sql]))
                    return true;

                if (IsPositiveSQLCount(vDr[colComplex_sql]))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks only the rows picked by aActionScope (current row or multi-selection), not the
        /// whole table, and returns true as soon as one row carries any of the given processing
        /// flags.
        /// </summary>
        private bool HasJobsInProcess(TActionScope aActionScope, TListOfJobProcessing aJobProcessing)
        {
            foreach (DataRow vDr in GridMultiSelectBehavior.GetRows<DataRow>(grdViewScanJob,
                                                                             aActionScope,
                                                                             GetCurrentRowJob))
            {
                // Reading a field of a deleted or detached DataRow through the indexer throws, so
                // those rows are skipped before the column is accessed.
                if (vDr.RowState != DataRowState.Detached && vDr.RowState != DataRowState.Deleted)
                {
                    TListOfJobProcessing vJobProcessing = (TListOfJobProcessing)vDr[colJobProcessing];
                    // A row with no processing list is treated as idle.
                    if (vJobProcessing != null && vJobProcessing.IsExistAny(aJobProcessing))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Each table is cleared and its grid refreshed in the same pass, so the grids never show
        /// rows from a table that has already been emptied; the SQL editor and plan view are reset
        /// as well.
        /// </summary>
        private void ClearAllViews()
        {
            tblScanJob.Clear();
            grdViewScanJob.RefreshData();

            tblSqls.Clear();
            grdSQLList.Refresh();

            sqlEditor.SQLText = string.Empty;
            ucExplainPlan.Clear();
        }

        /// <summary>
        /// The help file is assigned before the per-control topics, which open inside it. The group
        /// list and job grid share one topic, and the group list also registers its own
        /// primary-grid topic through its initHelp.
        /// </summary>
        public void initHelp()
        {
            hpScanner.HelpNamespace = TOracleCommon.GetOracleHelpFile();
            THelpFile.AssignHelpTopic(hpScanner, ucGroupList, HelpTopics.SecondGridScanner);
            THelpFile.AssignHelpTopic(hpScanner, grdScanJobs, HelpTopics.SecondGridScanner);
            THelpFile.AssignHelpTopic(hpScanner, grdSQLList, HelpTopics.SQLList);
            THelpFile.AssignHelpTopic(hpScanner, sqlEditor, HelpTopics.SQLTextEditor);
            THelpFile.AssignHelpTopic(hpScanner, ucExplainPlan, HelpTopics.SqlPlan);
            THelpFile.AssignHelpTopic(hpScanner, htmlSQLInfo, HelpTopics.SQLInformation);
            ucGroupList.initHelp(HelpTopics.PrimaryGrid);
        }

        /// <summary>
        /// Despite its name, this is a setter that only records whether the scanner tab is the
        /// selected one.
        /// </summary>
        public void IsTabSelected(bool aIsSelected) { FIsTabSelected = aIsSelected; }

        /// <summary>
        /// Unlike HasJobsInProcess, this scans every row of tblScanJob regardless of grid selection
        /// and returns false when the table is null or has no matching row.
        /// </summary>
        private bool IsAnyJobInProcess(TListOfJobProcessing aJobProcess)
        {
            if (tblScanJob != null)
            {
                foreach (DataRow vRow in tblScanJob.Rows)
                {
                    if (vRow.RowState != DataRowState.Detached && vRow.RowState != DataRowState.Deleted &&
                        ((TListOfJobProcessing)vRow[colJobProcessing]).IsExistAny(aJobProcess))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The summary is built from the grid's current rows before the report form is created, and
        /// the preview dialog is disposed when it closes.
        /// </summary>
        private void GenerateGroupSummaryReport()
        {
            using (frmGroupSummaryReport report = new frmGroupSummaryReport(GetDataForSummaryReport()))
                report.ShowPreviewDialogCustom();
        }

        /// <summary>
        /// Called on the UI thread through ExecuteInUI once the controller finishes the job report;
        /// the payload must be a Group whose job list has at least one entry, and only entry 0 is
        /// reported.
        /// </summary>
        private void GenerateJobReport(object aGroup)
        {
            Group vGroup = (Group)aGroup;
            using (frmReportScannedSQLs report = new frmReportScannedSQLs())
            {
                report.ReportJob = vGroup.getScanJobsList()[0];
                report.ReportJobDr = FCurrentDrJob;
                report.ConnectionString = vGroup.ConnectionProfile;
                report.ShowPreviewDialogCustom();
            }

            // The preview dialog is modal, so the job's GenerateScannedSQLCompleted flag is
            // applied only after the user closes it; Invoke runs only when the grid handle exists,
            // because Invoke on a control without a handle throws.
            if (grdScanJobs.IsHandleCreated)
                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_UpdateJobProgress), vGroup.getScanJobsList()[0], new TListOfJobProcessing(TJobProcessing.GenerateScannedSQLCompleted));
        }

        /// <summary>
        /// Same flow as GenerateJobReport, except that the progress flag is applied inside the
        /// using block, after the dialog closes but before the report form is disposed.
        /// </summary>
        private void GenerateSQLReport(object aGroup)
        {
            Group vGroup = (Group)aGroup;
            using (frmSQLReport report = new frmSQLReport())
            {
                report.ReportJob = vGroup.getScanJobsList()[0];
                report.ReportJobDr = FCurrentDrJob;
                report.ConnectionString = vGroup.ConnectionProfile;
                report.ShowPreviewDialogCustom();

                if (grdScanJobs.IsHandleCreated)
                    grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_UpdateJobProgress), vGroup.getScanJobsList()[0], new TListOfJobProcessing(TJobProcessing.GenerateScannedSQLCompleted));
            }
        }

        /// <summary>
        /// The group fields are filled only when a group is selected; otherwise they keep their
        /// defaults and only the per-row counts are gathered.
        /// </summary>
        private TScanGroupSummary GetDataForSummaryReport()
        {
            TScanGroupSummary vScanGroupSummary = new TScanGroupSummary();
            if (ucGroupList.SelectedGroup != null)
            {
                vScanGroupSummary.GroupID = ucGroupList.SelectedGroup.GroupID;
                vScanGroupSummary.GroupName = ucGroupList.SelectedGroup.GroupName;
                // Drops the first 18 characters of the connection profile; a profile shorter than
                // that makes Substring throw ArgumentOutOfRangeException.
                vScanGroupSummary.GroupConn = ucGroupList.SelectedGroup.ConnectionProfile.Substring(18);
                vScanGroupSummary.ModifyDate = ucGroupList.SelectedGroup.ModifyDT;
                vScanGroupSummary.UserComment = ucGroupList.SelectedGroup.Description;
            }

            // Iterates view row indexes, so rows hidden by a grid filter are not counted, and the
            // order follows the view's sort.
            for (int i = 0; i < grdViewScanJob.DataRowCount; i++)
            {
                DataRow vJobDataRow = grdViewScanJob.GetDataRow(i);
                if (vJobDataRow != null &&
                    vJobDataRow.RowState != DataRowState.Deleted &&
                    vJobDataRow.RowState != DataRowState.Detached)
                {
                    // Only positive, non-null counts are added. For example, two rows with simple
                    // counts 3 and 4 give NumOfSQLSimple 7, and a row holding -1 or DBNull is
                    // skipped.
                    if (vJobDataRow[colSimple_sql] != DBNull.Value && (int)vJobDataRow[colSimple_sql] > 0)
                        vScanGroupSummary.NumOfSQLSimple = vScanGroupSummary.NumOfSQLSimple + (int)vJobDataRow[colSimple_sql];

                    if (vJobDataRow[colComplex_sql] != DBNull.Value && (int)vJobDataRow[colComplex_sql] > 0)
                        vScanGroupSummary.NumOfSQLComplex = vScanGroupSummary.NumOfSQLComplex + (int)vJobDataRow[colComplex_sql];

                    if (vJobDataRow[colInvalid_sql] != DBNull.Value && (int)vJobDataRow[colInvalid_sql] > 0)
                        vScanGroupSummary.NumOfSQLInvalid = vScanGroupSummary.NumOfSQLInvalid + (int)vJobDataRow[colInvalid_sql];

                    if (vJobDataRow[colProblem_sql] != DBNull.Value && (int)vJobDataRow[colProblem_sql] > 0)
                        vScanGroupSummary.NumOfSQLProblematic = vScanGroupSummary.NumOfSQLProblematic + (int)vJobDataRow[colProblem_sql];

                    if (vJobDataRow[colStatus] != DBNull.Value)
                        switch ((TScanJobStatus)(Int16)vJobDataRow[colStatus])
                        {
                            case TScanJobStatus.Completed:
                                ++vScanGroupSummary.NumOfJobsCompleted;
                                break;
                            case TScanJobStatus.Aborted:
                                ++vScanGroupSummary.NumOfJobsAborted;
                                break;
                            case TScanJobStatus.UnableToSetSchema:
                            case TScanJobStatus.Error:
                            case TScanJobStatus.FileNotFound:
                            case TScanJobStatus.ObjectNotFound:
                            case TScanJobStatus.InspectorNotFound:
                            case TScanJobStatus.OutofMemory:
                            case TScanJobStatus.OutofResource:
                            case TScanJobStatus.Database:
                            case TScanJobStatus.IOError:
                            case TScanJobStatus.PANotFound:
                                ++vScanGroupSummary.NumOfJobsError;
                                break;
                            case TScanJobStatus.Blank:
                                ++vScanGroupSummary.NumOfJobsBlank;
                                break;
                            // Any status not listed, including in-progress states such as
                            // ScanningSQL, is counted as blank, so a summary taken during a scan
                            // shows running jobs under the blank count.
                            default:
                                ++vScanGroupSummary.NumOfJobsBlank;
                                break;
                        }

                    // A row is counted by type only when both the type and the subtype are
                    // present; otherwise it adds to none of the type counters, including
                    // OthersCount.
                    if (vJobDataRow[colJobType] != DBNull.Value && vJobDataRow[colJobSubType] != DBNull.Value)
                    {
                        // The job type is unboxed straight to the enum while the subtype goes
                        // through Int16, so the two columns must hold values of those exact stored
                        // types.
                        switch ((TCommonScanJobType)vJobDataRow[colJobType])
                        {
                            case TCommonScanJobType.FILE:
                                switch ((TCommonScanJobSubType)(Int16)vJobDataRow[colJobSubType])
                                {
                                    case TCommonScanJobSubType.BINARY:
                                        ++vScanGroupSummary.BinaryFileCount;
                                        break;
                                    case TCommonScanJobSubType.COBOL:
                                        ++vScanGroupSummary.CobolFileCount;
                                        break;
                                    case TCommonScanJobSubType.SQLplus:
                                        ++vScanGroupSummary.SQLPlusFileCount;
                                        break;
                                    default:
                                        ++vScanGroupSummary.OthersCount;
                                        break;
                                }
                                break;
                            case TCommonScanJobType.DB_OBJECT:
                                switch ((TCommonScanJobSubType)(Int16)vJobDataRow[colJobSubType])
                                {
                                    case TCommonScanJobSubType.PROCEDURE:
                                        ++vScanGroupSummary.DBObjectProcedureCount;
                                        break;
                                    case TCommonScanJobSubType.PACKAGE:
                                        ++vScanGroupSummary.DBObjectPackageCount;
                                        break;
                                    case TCommonScanJobSubType.FUNCTION:
                                        ++vScanGroupSummary.DBObjectFunctionCount;
                                        break;
                                    case TCommonScanJobSubType.MATERIALIZED_VIEW:
                                        ++vScanGroupSummary.DBObjectMViewCount;
                                        break;
                                    case TCommonScanJobSubType.TRIGGER:
                                        ++vScanGroupSummary.DBObjectTriggerCount;
                                        break;
                                    case TCommonScanJobSubType.VIEW:
                                        ++vScanGroupSummary.DBObjectViewCount;
                                        break;
                                    default:
                                        ++vScanGroupSummary.OthersCount;
                                        break;
                                }
                                break;
                            case TCommonScanJobType.PUSHED_SQL:
                                // A pushed-SQL job counts as an inspector only when its subtype
                                // equals INSPECTOR; every other subtype goes to OthersCount.
                                if ((Int16)vJobDataRow[colJobSubType] == (Int16)TCommonScanJobSubType.INSPECTOR)
                                    ++vScanGroupSummary.InspectorCount;
                                else
                                    ++vScanGroupSummary.OthersCount;
                                break;
                            default:
                                ++vScanGroupSummary.OthersCount;
                                break;
                        }
                    }
                }
            }

            return vScanGroupSummary;
        }

        /// <summary>
        /// Folds the many job statuses into four image categories: in progress shows NotReady,
        /// Completed shows Ready, the failure statuses (the same set the summary counts as errors)
        /// show Error, and Aborted shows Aborted. Blank and any unlisted status keep None.
        /// </summary>
        private byte[] GetStatusImage(TScanJobStatus st)
        {
            TJobStatus_Image.StatusImageIdx vImageStatusType = TJobStatus_Image.StatusImageIdx.None;

            switch (st)
            {
                case TScanJobStatus.WaitingForScan:
                case TScanJobStatus.OpeningFile:
                case TScanJobStatus.OpeningDatabaseObject:
                case TScanJobStatus.OpeningInspector:
                case TScanJobStatus.ScanningSQL:
                case TScanJobStatus.AnalyzingSQL:
                case TScanJobStatus.FinalizingScanResult:
                case TScanJobStatus.Terminating:
                case TScanJobStatus.Preparing:
                case TScanJobStatus.Initializing:
                    vImageStatusType = TJobStatus_Image.StatusImageIdx.NotReady;
                    break;
                case TScanJobStatus.Completed:
                    vImageStatusType = TJobStatus_Image.StatusImageIdx.Ready;
                    break;
                case TScanJobStatus.UnableToSetSchema:
                case TScanJobStatus.Error:
                case TScanJobStatus.FileNotFound:
                case TScanJobStatus.ObjectNotFound:
                case TScanJobStatus.InspectorNotFound:
                case TScanJobStatus.OutofMemory:
                case TScanJobStatus.OutofResource:
                case TScanJobStatus.Database:
                case TScanJobStatus.IOError:
                case TScanJobStatus.PANotFound:
                    vImageStatusType = TJobStatus_Image.StatusImageIdx.Error;
                    break;
                case TScanJobStatus.Aborted:
                    vImageStatusType = TJobStatus_Image.StatusImageIdx.Aborted;
                    break;
                default:
                    break;
            }

            return TJobStatus_Image.GetStatusImageByteArray(vImageStatusType);
        }

        /// <summary>
        /// Row handles change when grouping changes, so the focused row's data-source index is
        /// saved first and turned back into a handle afterwards to keep focus on the same record.
        /// </summary>
        private void GridColumnGroup(GridView aView, int aColumnIndex, bool aIsGroupByThisColumn)
        {
            int vFocusedRowIndex = aView.GetDataSourceRowIndex(aView.FocusedRowHandle);

            // BeginSort and EndSort wrap the group change so the view re-sorts once rather than on
            // every property change.
            aView.BeginSort();

            // Setting GroupIndex to the current group count appends the column as the innermost
            // group level; for example, with one column already grouped it becomes level 1.
            // Setting it to -1 removes it from grouping.
            if (aIsGroupByThisColumn)
                aView.Columns[aColumnIndex].GroupIndex = aView.SortInfo.GroupCount;
            else
                aView.Columns[aColumnIndex].GroupIndex = -1;

            aView.EndSort();
            // Expanding all groups keeps the restored focused row visible instead of hidden inside
            // a collapsed group.
            aView.ExpandAllGroups();

            // reget focused row
            aView.FocusedRowHandle = aView.GetRowHandle(vFocusedRowIndex);
        }

        /// <summary>
        /// Both toggles are cleared first so that at most one ends up checked; any group column
        /// other than Classification or ID leaves both unchecked.
        /// </summary>
        private void CheckButtonStatus(TSQLListGroupColumn aGroupColumn)
        {
            chkSQLListClassification.Checked = false;
            chkSQLListPosition.Checked = false;

            switch (aGroupColumn)
            {
                case TSQLListGroupColumn.Classification:
                    chkSQLListClassification.Checked = true;
                    break;
                case TSQLListGroupColumn.ID:
                    chkSQLListPosition.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// The job type is read as text from FCurrentDrJob and parsed back to the enum, so
        /// FCurrentDrJob must be set and hold a valid type name or number, otherwise Enum.Parse
        /// throws. Only OK on the options dialog dispatches the report request for the current row.
        /// </summary>
        private void JobReport()
        {
            using (var frm = new frmScannedSQLReportOptions((TCommonScanJobType)Enum.Parse(typeof(TCommonScanJobType), FCurrentDrJob[colJobType].ToString())))
                if (frm.ShowDialog(this) == DialogResult.OK)
                    Action_OnGrid(TAction.GenerateJobReport, TActionScope.CurrentRow);
        }

        /// <summary>
        /// The chosen scope is not passed in the dispatch, which always targets the current row; it
        /// travels in FGenerateReportInfo instead.
        /// </summary>
        private void SqlReport(TActionScope aActionScope)
        {
            using (var frm = new frmSQLReportOption((TCommonScanJobType)Enum.Parse(typeof(TCommonScanJobType), FCurrentDrJob[colJobType].ToString())))
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    FGenerateReportInfo = new ReportInfo(aActionScope);
                    Action_OnGrid(TAction.GenerateSQLReport, TActionScope.CurrentRow);
                }
        }

        /// <summary>
        /// Entry point for controller notifications. The action code selects the handling and
        /// bObject carries its payload: a Group, a ScanJob or an opaque object passed on unchanged.
        /// Control updates go through Invoke, so the method can be called from a thread other than
        /// the UI thread. Cases that only invoke return null.
        /// </summary>
        public override object ExecuteInUI(object aAction, object bObject)
        {
            TLogMessage.SendLog(LogCategory.ProcessAnalyzer, "ExecuteInUI");

            object vResult = null;

            TScannerControllerActions vAction = (TScannerControllerActions)aAction;

            switch (vAction)
            {
                case TScannerControllerActions.ScanJobs_CompleteAbort:
                    {
                        Group vGroup = (Group)bObject;
                        // Every job in the group is marked AbortCompleted; vResult holds only the
                        // result of the last job's update, and stays null for a group with no
                        // jobs.
                        for (int t = 0; t < vGroup.ScanJobs.Count; t++)
                        {
                            ScanJob vScanJob = vGroup.getScanJobsList()[t];
                            vResult = Return_ScanJobScanningProgressUpdate(vScanJob, new TListOfJobProcessing(TJobProcessing.AbortCompleted));
                        }

                        if (this.IsHandleCreated)
                            this.Invoke(new delegate_GeneralProc(UpdateActions));
                    }
                    break;
                case TScannerControllerActions.ScanJobs_CompleteAbort_ClearAbortingJobProgress:
                    {
                        Group vGroup = (Group)bObject;
                        for (int t = 0; t < vGroup.ScanJobs.Count; t++)
                        {
                            ScanJob vScanJob = vGroup.getScanJobsList()[t];

                            // When an abort completes with cleanup, the Aborting, Scanning and
                            // WaitingForScan flags are stripped from each job's grid row rather
                            // than replaced with a completion flag.
                            if (grdScanJobs.IsHandleCreated)
                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_JobID), vScanJob.JobID,
                new TListOfJobProcessing(TJobProcessing.Aborting, TJobProcessing.Scanning, TJobProcessing.WaitingForScan));
                        }

                        if (this.IsHandleCreated)
                            this.Invoke(new delegate_GeneralProc(UpdateActions));
                    }
                    break;
                case TScannerControllerActions.ScanJobs_WaitToUpdate:
                    vResult = Return_ScanJobsWaitToUpdate();
                    break;
                case TScannerControllerActions.ScanJobs_Update:
                    vResult = Return_ScanJobsUpdate(bObject);
                    break;
                case TScannerControllerActions.ScanJobs_CompleteUpdate:
                    vResult = Return_ScanJobsCompleteUpdate();
                    break;
                case TScannerControllerActions.ScanGroups_WaitToUpdate:
                    vResult = Return_GroupsWaitingUpdate();
                    break;
                case TScannerControllerActions.ScanGroups_Update:
                    vResult = Return_GroupsUpdate(bObject);
                    break;
                case TScannerControllerActions.ScanGroups_CompleteUpdate:
                    vResult = Return_GroupsCompleteUpdate();
                    break;
                case TScannerControllerActions.ScanGroups_CannotbeRetrieved:
                    vResult = Return_GroupsCannotbeRetrievedUpdate(bObject);
                    break;
                case TScannerControllerActions.ScanJob_WaitToScan:
                    vResult = Return_ScanJobScanningProgressUpdate((ScanJob)bObject, new TListOfJobProcessing(TJobProcessing.WaitingForScan));
                    break;
                case TScannerControllerActions.ScanJob_Scanning:
                    vResult = Return_ScanJobScanningProgressUpdate((ScanJob)bObject, new TListOfJobProcessing(TJobProcessing.Scanning));
                    break;
                // A job that could not be dispatched gets the same ScanCompleted flag as a
                // finished scan, which clears it from the in-progress state.
                case TScannerControllerActions.ScanJob_CannotDispatchToScan:
                    vResult = Return_ScanJobScanningProgressUpdate((ScanJob)bObject, new TListOfJobProcessing(TJobProcessing.ScanCompleted));
                    break;
                case TScannerControllerActions.ScanJob_CompleteScan:
                    vResult = Return_ScanJobScanningProgressUpdate((ScanJob)bObject, new TListOfJobProcessing(TJobProcessing.ScanCompleted));
                    break;
                case TScannerControllerActions.ScanJob_CannotScan:
                    vResult = Return_ScanJobCannotbeScannedUpdate(bObject);
                    break;
                case TScannerControllerActions.ScanJobs_WaittoDelete:
                    vResult = Return_ScanJobsWaitToDelete(bObject);
                    break;
                case TScannerControllerActions.ScanJobs_Delete:
                    vResult = Return_ScanJobsDelete(bObject);
                    break;
                case TScannerControllerActions.ScanJobs_CannotDelete:
                    vResult = Return_ScanJobsCannotDelete(bObject);
                    break;
                case TScannerControllerActions.ScanJobs_WaittoDeleteALL:
                    vResult = Return_ScanJobsWaitToDeleteAll();
                    break;
                case TScannerControllerActions.ScanJobs_DeleteALL:
                    vResult = Return_ScanJobsDeleteAll();
                    break;
                case TScannerControllerActions.ScanJobs_CompleteDeleteALL:
                    vResult = Return_ScanJobsCompleteDeleteAll();
                    break;
                case TScannerControllerActions.ScanJobs_CannotDeleteALL:
                    // A failed delete-all leaves the rows in place and removes the Deleting and
                    // DeletingAll flags from every row, not just the selected ones.
                    if (grdScanJobs.IsHandleCreated)
                        grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_Scope),
                                       TActionScope.AllRows,
                                       new TListOfJobProcessing(TJobProcessing.Deleting, TJobProcessing.DeletingAll));
                    break;
                case TScannerControllerActions.ScanJob_WaitToAdd:
                    vResult = Return_ScanJobWaitToAdd();
                    break;
                case TScannerControllerActions.ScanJob_Add:
                    vResult = Return_ScanJobAdd(bObject);
                    break;
                // A failed add is closed out the same way as a successful one, so the waiting
                // state set by ScanJob_WaitToAdd ends either way.
                case TScannerControllerActions.ScanJob_CompleteAdd:
                case TScannerControllerActions.ScanJob_CannotBeAdded:
                    vResult = Return_ScanJobCompleteAdd();
                    break;
                case TScannerControllerActions.Report_Job_Complete:
                    // Invoke is synchronous, so UpdateActions runs only after the report preview
                    // opened by GenerateJobReport has been closed.
                    if (this.IsHandleCreated)
                        this.Invoke(new delegate_GenerateScannedSQLReport(GenerateJobReport), bObject);
                    if (this.IsHandleCreated)
                        this.Invoke(new delegate_GeneralProc(UpdateActions));
                    break;
                case TScannerControllerActions.Report_Job_CannotGenerate:
                    if (this.IsHandleCreated)
                        this.Invoke(new delegate_GeneralProc(UpdateActions));
                    break;
                case TScannerControllerActions.Report_SQL_Complete:
                    if (this.IsHandleCreated)
                        this.Invoke(new delegate_GenerateScannedSQLReport(GenerateSQLReport), bObject);
                    if (this.IsHandleCreated)
                        this.Invoke(new delegate_GeneralProc(UpdateActions));
                    break;
                case TScannerControllerActions.Report_SQL_CannotGenerate:
                    // Clearing the stored report info means a later SQL report starts only after
                    // SqlReport sets it again.
                    FGenerateReportInfo = null;
                    if (this.IsHandleCreated)
                        this.Invoke(new delegate_GeneralProc(UpdateActions));
                    break;
                case TScannerControllerActions.SQLList_Update:
                    if (this.IsHandleCreated)
                        this.Invoke(new delegate_GeneralProcWithParam(Return_SQLsUpdate), bObject);
                    break;
                case TScannerControllerActions.SQLList_WaitToUpdate:
                    if (this.IsHandleCreated)
                        this.Invoke(new delegate_GeneralProc(Return_SQLsUpdateWait));
                    break;
                case TScannerControllerActions.SQLList_CompleteUpdate:
                    if (this.IsHandleCreated)
                        this.Invoke(new delegate_GeneralProcWithParam(Return_SQLsUpdateComplete), bObject);
                    break;

                case TScannerControllerActions.CreateBMFScript_Wait:
                case TScannerControllerActions.CreateBMFScript_Processing:
                    // Both the wait and processing notifications are decided by the job's status:
                    // Preparing marks the step as in progress, and any other status marks it as
                    // completed.
                    if (((ScanJob)bObject).Status == TScanJobStatus.Preparing)
                        vResult = Return_ScanJobWorkflowProgressUpdate(bObject, new TListOfJobProcessing(TJobProcessing.CreatingBMF));
                    else
                        vResult = Return_ScanJobWorkflowProgressUpdate(bObject, new TListOfJobProcessing(TJobProcessing.CreatingBMFCompleted));
                    break;
                case TScannerControllerActions.DoUIAorAIM_Wait:
                case TScannerControllerActions.DoUIAorAIM_Processing:
                    if (((ScanJob)bObject).Status == TScanJobStatus.Preparing)
                        vResult = Return_ScanJobWorkflowProgressUpdate(bObject, new TListOfJobProcessing(TJobProcessing.SendingToUIAorAIM));
                    else
                        vResult = Return_ScanJobWorkflowProgressUpdate(bObject, new TListOfJobProcessing(TJobProcessing.SendingToUIAorAIMCompleted));
                    break;

                // SaveLayout is called directly on the calling thread, without Invoke, unlike the
                // other cases that touch the UI.
                case TScannerControllerActions.CloseAll_Request:
                    SaveLayout();
                    break;
                default:
                    break;
            }
            return vResult;
        }
        #endregion Methods
    }
}
