/*
 * Turns a grid command on scan jobs into controller requests. Action_OnGrid walks the job rows
 * that the given scope picks from grdViewScanJob, builds a ScanJob for each usable row, and
 * gathers them in one Group that it hands (or a request built from it) to
 * ExecuteInController_Dispatcher. While collecting, it keeps per-job progress markers current on
 * the UI thread through grdScanJobs.Invoke: it first removes the states an action replaces and
 * then adds the new one. It removes them again when the user cancels a dialog or IsActionAllowed
 * reports a conflict. Queue and lab optimization are sent row by row inside the loop, the other
 * actions once after it, and the two delete actions ask for confirmation last.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ActiproSoftware.Docking.WinForms;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.Shared.WinForms;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.Foundation.SyntaxEditorHelper;
using Quest.Tuning.Common.Controller;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Common.Dialog;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;
using Quest.Tuning.Preferences;

namespace Quest.Tuning.Oracle.Scanner
{
    public partial class ScannerUI : BaseUserControl
    {
        #region ActionClick events

        /// <summary>
        /// Handles a grid command in three stages: a license gate for ScanJob, a loop that filters
        /// rows and collects them into groupScanJob, and a final stage that sends the group and,
        /// for deletes, asks for confirmation. Several paths end the whole command with return
        /// rather than skipping one row: a failed license, a failed profile or connection check, an
        /// unusable SQL row in a report, a conflict from IsActionAllowed, an empty group and a
        /// cancelled dialog. Only the conflict path and the path that runs to the end call
        /// UpdateActions.
        /// </summary>
        private void Action_OnGrid(TAction AGridAction, TActionScope AScope)
        {
            // The action and scope are logged at debug level before any check runs, so an attempt
            // that stops at the license gate or on an empty selection still leaves an entry.
            TLogMessage.SendLog(LogCategory.Debug, string.Format("Action_OnGrid: GridAction({0}), Scope({1})",
                                                                 AGridAction.ToString(), AScope.ToString()));

            // Only ScanJob needs a license. ValidLicense is asked twice: the prompt appears only
            // when the first check fails, and the second check decides whether the prompt fixed
            // it. A failure returns before the grid editor is closed and before the group's job
            // list is cleared, so nothing has changed yet.
            if (AGridAction == TAction.ScanJob)
            {
                if (!TConnectionManager.ValidLicense())
                    TConnectionManager.PromptLicense();
                // if user didn't enter a valid license in the prompt, don't continue.
                if (!TConnectionManager.ValidLicense())
                    return;
            }

            // tempJob starts as an empty ScanJob and is replaced by a fresh one for each collected
            // row, so no job data carries from one row to the next.
            ScanJob tempJob = new ScanJob();
            // CloseEditor and UpdateCurrentRow push any value still being edited in the job grid
            // into its data row. The cells read below, such as schema, job ID and status, then
            // match what the user sees and not the value from before the edit.
            grdViewScanJob.CloseEditor();
            grdViewScanJob.UpdateCurrentRow();

            // Both delete actions take the group from SelectedGroup, and every other action takes
            // it from SelectedGroup_NewInstance. Either way the result is cast to Group, and its
            // ScanJobs collection is cleared next, so it holds only the jobs of this command.
            Group groupScanJob = null;
            if (AGridAction == TAction.DeleteAllJob || AGridAction == TAction.DeleteJob)
            {
                groupScanJob = (Group)ucGroupList.SelectedGroup;
            }
            else
            {
                groupScanJob = (Group)ucGroupList.SelectedGroup_NewInstance;
            }

            // might be left over from a previous command, if the user aborted on a warning 
            groupScanJob.ScanJobs.Clear();

            // The two lists gather the connection profiles and the distinct schemas for
            // SendJobToUIA and SendJobToAIM. After the loop, their sizes decide whether the user
            // must pick a profile and schema in a dialog. For every other action they stay empty.
            List<string> list_DBProfileForSendToUIAorAIM = new List<string>();
            List<string> list_SchemaForSendToUIAorAIM = new List<string>();

            if (AGridAction == TAction.SendJobToUIA || AGridAction == TAction.SendJobToAIM)
            {
                // The profile list gets exactly one entry, the selected group's profile, and
                // nothing in the loop adds another. Its count therefore stays at one, and whether
                // the dialog opens after the loop depends on the schema count alone.
                list_DBProfileForSendToUIAorAIM.Add(ucGroupList.SelectedGroup.ConnectionProfile);
            }

            // rowsVisited counts every row the enumeration yields, before the null, state and
            // status filters. Example for DeleteAllJob: if the first yielded row is already
            // deleted, rowsVisited becomes 1 on a row that is skipped. Every later row then has a
            // count of 2 or more and is skipped too, so the group stays empty and the command ends
            // at the empty-group check.
            int rowsVisited = 0;
            // GetRows receives the job view, the scope and GetCurrentRowJob, and each item it
            // yields is used as a DataRow. Rows that are null, detached or deleted are filtered
            // just below and add nothing to the group.
            foreach (DataRow jobRow in GridMultiSelectBehavior.GetRows<DataRow>(grdViewScanJob, AScope, GetCurrentRowJob))
            {
                rowsVisited += 1;
                //check row state and validity. user may delete many rows without grid refresh so rows may be deleted already when the event occurs
                if (((jobRow != null && jobRow.RowState != DataRowState.Detached) &&
                     (jobRow.RowState != DataRowState.Deleted)))
                {
                    // if job was aborted, but changed back to WaitingForScan right before abort button pressed, ignore
                    if (AGridAction == TAction.Abort)
                    {
                        // The status cell is converted to an int and cast to TScanJobStatus. Only
                        // the seven statuses listed fall through to break and go on to be aborted.
                        // Any other status reaches default, where continue skips the row with no
                        // marker and no job entry. Example: with three rows selected and one in a
                        // status outside the list, only the other two are collected for the abort.
                        TScanJobStatus status = (TScanJobStatus) Convert.ToInt32(jobRow[colStatus]);
                        switch (status)
                        {
                            case TScanJobStatus.WaitingForScan:
                            case TScanJobStatus.ScanningSQL:
                            case TScanJobStatus.AnalyzingSQL:
                            case TScanJobStatus.OpeningInspector:
                            case TScanJobStatus.OpeningFile:
                            case TScanJobStatus.OpeningDatabaseObject:
                            case TScanJobStatus.FinalizingScanResult:
                                break;                                
                            default:
                                continue;                               
                        }                        
                    }

                    // For DeleteAllJob only the first row visited (rowsVisited == 1) is handled,
                    // because the confirmed delete below marks every row of tblScanJob. Later rows
                    // are skipped. For every other action each row is handled.
                    if ((AGridAction == TAction.DeleteAllJob && rowsVisited == 1) ||
                       AGridAction != TAction.DeleteAllJob)
                    {
                        // Both flags are reset to false for each row, so a result from an earlier
                        // row cannot carry over. IsActionAllowed may set either one through ref.
                        bool isConcurrentActionError = false;
                        bool isDuplicateAction = false;
                        // IsActionAllowed fills both flags for this job ID. When isConcurrentActionError comes
                        // back false, the row is collected and the loop goes on to the next row.
                        // When it comes back true, the markers of the jobs collected so far are
                        // removed and the command ends. isDuplicateAction makes a job drop out silently
                        // while the other rows go on.
                        IsActionAllowed(AGridAction, jobRow[colJobID], ref isConcurrentActionError, ref isDuplicateAction);
                        // When ExecuteInController_Dispatcher is null, this whole block is skipped
                        // and control falls to the return at the end of the row branch. The
                        // command then ends after the first handled row, with no job collected, no
                        // marker set and nothing sent.
                        if (ExecuteInController_Dispatcher != null)
                        {
                            if (!isConcurrentActionError)
                            {
                                if (isDuplicateAction)
                                {
                                    // A duplicate row is dropped before the connection-profile
                                    // check and before any marker or job entry is made. The loop
                                    // then moves on to the next row.
                                    continue;
                                }
                                else
                                {
                                    switch (AGridAction)
                                    {
                                        case TAction.ScanJob:
                                        case TAction.SendJobToUIA:
                                        case TAction.SendJobToAIM:
                                        case TAction.OptimizeSQLInSQLab:
                                        case TAction.SetSchema:
                                        case TAction.OptimizeSQLInSQLabBaseline:
                                            // For the six actions listed, the selected group's
                                            // connection profile is checked once per collected
                                            // row, though the profile is the same each time. A
                                            // non-zero result from IsConnectionProfileValid ends
                                            // the whole command, not just this row: this row is
                                            // never added, and jobs collected from earlier rows
                                            // are not sent. Actions such as Abort, CreateBMF or
                                            // the deletes skip this check.
                                            if (TDBAccessHelper.IsConnectionProfileValid(new string[]{ucGroupList.SelectedGroup.ConnectionProfile}, TBaseCommon.ProductModule.SQLScanner, false, false) != 0)
                                                return;
                                            break;
                                    }
                                    
                                }                                

                                tempJob = new ScanJob();
                                // The direct cast unboxes the cell, so the JobID cell must hold a
                                // boxed int. A long or a DBNull in that cell throws
                                // InvalidCastException instead of converting.
                                tempJob.JobID = (int)jobRow[colJobID];
                                tempJob.JobType = (TCommonScanJobType)jobRow[colJobType];

                                // ParsingSchema is filled only for ScanJob, which later sends it
                                // with ScanJob_Scan. Other actions that need the schema read the
                                // schema column themselves.
                                if (AGridAction == TAction.ScanJob)    //set only in scan job for now
                                {
                                    tempJob.ParsingSchema = jobRow[colSchema].ToString();
                                }

                                // Jobs are stored keyed by JobID. The delete, BMF, inspector and
                                // send stages later walk these entries through the Keys collection
                                // or through getScanJobsList by index.
                                if (!groupScanJob.ScanJobs.ContainsValue(tempJob))
                                {
                                    groupScanJob.ScanJobs.Add(tempJob.JobID, tempJob);
                                }

                                if (AGridAction == TAction.SendJobToUIA || AGridAction == TAction.SendJobToAIM)
                                {
                                    // Each distinct schema is kept once. Example: three selected
                                    // rows with schemas A, A and B give the list [A, B] with count
                                    // 2, which later opens the profile-and-schema dialog. Rows all
                                    // in schema A give [A], and the send goes straight to A.
                                    if (!list_SchemaForSendToUIAorAIM.Contains(jobRow[colSchema].ToString()))
                                    {
                                        list_SchemaForSendToUIAorAIM.Add(jobRow[colSchema].ToString());
                                    }
                                }

                                if ((AGridAction == TAction.GenerateSQLReport) ||
                                    (AGridAction == TAction.GenerateJobReport))
                                {
                                    // A job report takes every SQL row of the job. An SQL
                                    // report uses the scope that FGenerateReportInfo holds, which
                                    // can cover several SQL rows.
                                    TActionScope reportScope = (AGridAction == TAction.GenerateJobReport)
                                                                    ? TActionScope.All
                                                                    : FGenerateReportInfo.ReportScope;

                                    // The SQL rows come from grdViewSQLList, not from the job row,
                                    // so every collected job gets the same SQL IDs from that view.
                                    // Unlike the job loop, which skips an unusable row, a null,
                                    // detached or deleted SQL row here ends the whole command with
                                    // return, so no report request is sent.
                                    foreach (DataRow sqlRow in GridMultiSelectBehavior.GetRows<DataRow>(grdViewSQLList,
                                                                                                        reportScope,
                                                                                                        GetCurrentRowSQL))
                                    {
                                        //check row state and validity. user may delete many rows without grid refresh so rows may be deleted already when the event occurs
                                        if ((sqlRow == null || sqlRow.RowState == DataRowState.Detached) ||
                                            (sqlRow.RowState == DataRowState.Deleted))
                                            return;
                                        TSQL tempSQL = new TSQL();
                                        // Only the SQL ID is set on each TSQL. Convert.ToInt32
                                        // accepts any convertible numeric cell, unlike the
                                        // unboxing cast used for the job ID.
                                        tempSQL.SQLID = System.Convert.ToInt32(sqlRow[colSQLID]);
                                        tempJob.SQLs.Add(tempSQL);
                                    }
                                }

                                // Marker updates go through grdScanJobs.Invoke, which runs each
                                // delegate on the thread that owns the grid's handle and waits
                                // until it returns, so a remove call finishes before the matching
                                // add call starts. When the grid has no window handle, the outer
                                // IsHandleCreated test skips all marker calls for this row.
                                if (grdScanJobs.IsHandleCreated)
                                {
                                    // Actions without a case here, such as SendJobToOptimizer, the
                                    // inspector and optimization actions, SetSchema and
                                    // GenerateGroupSummaryReport, get no progress marker during
                                    // collection.
                                    switch (AGridAction)
                                    {
                                        // For Abort, the job first loses any Aborting, Scanning or
                                        // WaitingForScan marker and then gets a single Aborting
                                        // marker. A job that was waiting or scanning therefore
                                        // shows only the abort state.
                                        case TAction.Abort:
                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                       DataSet_RemoveAllJobProgress_JobID),
                                                                   new object[]
                                                                       {
                                                                           tempJob.JobID,
                                                                           new TListOfJobProcessing(new TJobProcessing[]
                                                                                                        {
                                                                                                            TJobProcessing.
                                                                                                                Aborting,
                                                                                                            TJobProcessing.
                                                                                                                Scanning,
                                                                                                            TJobProcessing.
                                                                                                                WaitingForScan
                                                                                                        })
                                                                       });

                                            // Each Invoke repeats the handle test on its own, so
                                            // the add call is skipped if the handle is gone after
                                            // the remove call.
                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                       DataSet_AddJobProgress_JobID),
                                                                   new object[]
                                                                       {
                                                                           tempJob.JobID,
                                                                           new TListOfJobProcessing(new TJobProcessing[]
                                                                                                        {
                                                                                                            TJobProcessing.
                                                                                                                Aborting
                                                                                                        })
                                                                       });
                                            break;
                                        // CreateBMF removes any CreatingBMF marker and then adds
                                        // CreatingBMF again, so the job shows that state whether
                                        // or not it had it before.
                                        case TAction.CreateBMF:
                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                       DataSet_RemoveAllJobProgress_JobID),
                                                                   new object[]
                                                                       {
                                                                           tempJob.JobID,
                                                                           new TListOfJobProcessing(new TJobProcessing[]
                                                                                                        {
                                                                                                            TJobProcessing.
                                                                                                                CreatingBMF
                                                                                                        })
                                                                       });
                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                       DataSet_AddJobProgress_JobID),
                                                                   new object[]
                                                                       {
                                                                           tempJob.JobID,
                                                                           new TListOfJobProcessing(new TJobProcessing[]
                                                                                                        {
                                                                                                            TJobProcessing
                                                                                                                .CreatingBMF
                                                                                                        })
                                                                       });
                                            break;
    
                                        // This case runs only for the first visited row, because
                                        // DeleteAllJob handles just that row in the loop. The
                                        // DeletingAll marker for every other row of tblScanJob is
                                        // set after the user confirms, and it is removed from all
                                        // rows when the user answers No.
                                        case TAction.DeleteAllJob:
                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                       DataSet_RemoveAllJobProgress_JobID),
                                                                   new object[]
                                                                       {
                                                                           tempJob.JobID,
                                                                           new TListOfJobProcessing(new TJobProcessing[]
                                                                                                        {
                                                                                                            TJobProcessing.
                                                                                                                DeletingAll
                                                                                                        })
                                                                       });
                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                       DataSet_AddJobProgress_JobID),
                                                                   new object[]
                                                                       {
                                                                           tempJob.JobID,
                                                                           new TListOfJobProcessing(new TJobProcessing[]
                                                                                                        {
                                                                                                            TJobProcessing.
                                                                                                                DeletingAll
                                                                                                        })
                                                                       });

                                            break;
                                        // DeleteJob passes an array of length one whose element is
                                        // left at TJobProcessing's default value, both to the
                                        // remove call and to the add call. No named state appears
                                        // in this case.
                                        case TAction.DeleteJob:
                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                       DataSet_RemoveAllJobProgress_JobID),
                                                                   new object[]
                                                                       {
                                                                           tempJob.JobID, new TListOfJobProcessing(new TJobProcessing[1])
                                                                       });

                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                       DataSet_AddJobProgress_JobID),
                                                                   new object[]
                                                                       {
                                                                           tempJob.JobID, new TListOfJobProcessing(new TJobProcessing[1])
                                                                       });
                                            break;
                                        // Both report actions use the GenerateScannedSQL state, so
                                        // a job report and an SQL report mark the job the same
                                        // way.
                                        case TAction.GenerateJobReport:
                                        case TAction.GenerateSQLReport:
                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                       DataSet_RemoveAllJobProgress_JobID),
                                                                   new object[]
                                                                       {
                                                                           tempJob.JobID,
                                                                           new TListOfJobProcessing(new TJobProcessing[]
                                                                       {
                                                                    TJobProcessing.GenerateScannedSQL
                                                                       })
                                                                       });
                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_AddJobProgress_JobID), new object[] {tempJob.JobID, new TListOfJobProcessing(new TJobProcessing[]
                                                                       {
                                                                    TJobProcessing.GenerateScannedSQL
                                                                       })});
                                            break;
                                        case TAction.GetSQLInfo:
                                        case TAction.GetSQLList:
                                            // GetSQLInfo and GetSQLList remove GettingSQLs through
                                            // DataSet_RemoveJobProgress_Scope, passing
                                            // TActionScope.CurrentJob instead of the job ID. They
                                            // then add GettingSQLs by job ID, like the other
                                            // cases.
                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                       DataSet_RemoveJobProgress_Scope),
                                                                   new object[]
                                                                       {
                                                                           TActionScope.CurrentJob,
                                                                           new TListOfJobProcessing(new TJobProcessing[]
                                                                                                        {
                                                                                                            TJobProcessing.
                                                                                                                GettingSQLs
                                                                                                        })
                                                                       });
                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                       DataSet_AddJobProgress_JobID),
                                                                   new object[]
                                                                       {
                                                                           tempJob.JobID,
                                                                           new TListOfJobProcessing(new TJobProcessing[]
                                                                                                        {
                                                                                                            TJobProcessing.
                                                                                                                GettingSQLs
                                                                                                        })
                                                                       });
                                            break;
                                        // ScanJob clears both WaitingForScan and Scanning and adds
                                        // back only WaitingForScan, so a job that showed Scanning
                                        // shows WaitingForScan after this call.
                                        case TAction.ScanJob:
                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                       DataSet_RemoveAllJobProgress_JobID),
                                                                   new object[]
                                                                       {
                                                                           tempJob.JobID,
                                                                           new TListOfJobProcessing(new TJobProcessing[]
                                                                                                        {
                                                                                                        TJobProcessing.
                                                                                                            WaitingForScan,
                                                                                                        TJobProcessing.
                                                                                                            Scanning
                                                                                                        })
                                                                           });
                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                       DataSet_AddJobProgress_JobID),
                                                                   new object[]
                                                                       {
                                                                           tempJob.JobID,
                                                                           new TListOfJobProcessing(new TJobProcessing[]
                                                                                                        {
                                                                                                         TJobProcessing.WaitingForScan
                                                                                                        })
                                                                           });
                                            break;
                                        // Both send actions share the SendingToUIAorAIM state. The
                                        // destination depot is chosen after the loop, not here.
                                        case TAction.SendJobToUIA:
                                        case TAction.SendJobToAIM:
                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                       DataSet_RemoveAllJobProgress_JobID),
                                                                   new object[]
                                                                       {
                                                                           tempJob.JobID,
                                                                           new TListOfJobProcessing(new TJobProcessing[]
                                                                                                        {
                                                                                                            TJobProcessing.
                                                                                                                SendingToUIAorAIM
                                                                                                        })
                                                                       });
                                            if (grdScanJobs.IsHandleCreated)
                                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                       DataSet_AddJobProgress_JobID),
                                                                   new object[]
                                                                       {
                                                                           tempJob.JobID,
                                                                           new TListOfJobProcessing(new TJobProcessing[]
                                                                                                        {
                                                                                                            TJobProcessing.
                                                                                                                SendingToUIAorAIM
                                                                                                        })
                                                                       });
                                            break;
                                    }
                                }

                                // Queue and lab optimization are sent inside the loop, one request
                                // per collected row. Every row sends the same sqlEditor text,
                                // paired with that row's schema. The job is still added to
                                // groupScanJob, but the after-loop switch has no case for these
                                // actions, so nothing is sent twice.
                                switch (AGridAction)
                                {
                                    case TAction.OptimizeSQLInQueue:
                                        WFSSQLinQueue objOptimizeSQLinQueue;
                                        objOptimizeSQLinQueue = new WFSSQLinQueue();
                                        objOptimizeSQLinQueue.ConnectionProfile = ucGroupList.SelectedGroup.ConnectionProfile;
                                        objOptimizeSQLinQueue.SetSchema = jobRow[colSchema].ToString();
                                        // Only the queue request records SQLScanner as the module
                                        // it came from. The lab request further down sets no
                                        // FromModule.
                                        objOptimizeSQLinQueue.FromModule = TBaseCommon.ProductModule.SQLScanner;

                                        // A selection counts only if it holds something other than
                                        // whitespace. Example: a selection of three spaces trims
                                        // to empty, so the full SQLText is sent instead. A
                                        // selected statement is sent as selected, without
                                        // trimming.
                                        if (sqlEditor.SelectedText.Trim() != string.Empty)
                                        {
                                            objOptimizeSQLinQueue.SQLText = sqlEditor.SelectedText;
                                        }
                                        else
                                        {
                                            objOptimizeSQLinQueue.SQLText = sqlEditor.SQLText;
                                        }

                                        // The SQL name comes from the current SQL row's colSQLName
                                        // cell when that row exists and the cell is non-empty.
                                        // Otherwise rcScannerUI.SqlName is formatted with
                                        // FPrevCurrentSQLID + 1. Example: no current SQL row and
                                        // an FPrevCurrentSQLID of 4 give the format argument "5".
                                        DataRow drCurrentSQLID = GetCurrentRowSQL() as DataRow;
                                        string sSQLName = string.Empty;
                                        if (!(drCurrentSQLID==null) && drCurrentSQLID["colSQLName"].ToString() != string.Empty)
                                        {
                                            sSQLName = drCurrentSQLID["colSQLName"].ToString();
                                        }
                                        else
                                        {
                                            sSQLName = string.Format(rcScannerUI.SqlName, (FPrevCurrentSQLID + 1).ToString());
                                        }
                                        // The name passed on combines the job row's object name
                                        // and the SQL name through the
                                        // rcScannerUI.NameOfFileOrObject format. The job row's
                                        // owner column becomes PathOrOwner.
                                        objOptimizeSQLinQueue.NameOfFileOrObject = string.Format(rcScannerUI.NameOfFileOrObject, jobRow[colObjectName].ToString(), sSQLName); 
                                        objOptimizeSQLinQueue.PathOrOwner = jobRow[colObjectOwner].ToString();
                                        ExecuteInController_Dispatcher.Invoke(TScannerUIActions.ScanJob_DoOptimizeSQLinQueue,
                                                                              objOptimizeSQLinQueue);
                                        break;
                                    case TAction.OptimizeSQLInSQLab:
                                    case TAction.OptimizeSQLInSQLabBaseline:
                                        // have to check connection now, since the check connection inside the statisticslabsession requires statistics analyzer license to be checked first
                                        if (!CheckConnection(ucGroupList.SelectedGroup.ConnectionProfile))
                                                return;
                                        WFSSQLToLab objOptimizeSQLinSQLab;
                                        objOptimizeSQLinSQLab = new WFSSQLToLab();
                                        objOptimizeSQLinSQLab.ConnectionProfile = ucGroupList.SelectedGroup.ConnectionProfile;
                                        objOptimizeSQLinSQLab.SetSchema = jobRow[colSchema].ToString();
                                        if (sqlEditor.SelectedText.Trim() != string.Empty)
                                        {
                                            objOptimizeSQLinSQLab.SQLText = sqlEditor.SelectedText;
                                        }
                                        else
                                        {
                                            objOptimizeSQLinSQLab.SQLText = sqlEditor.SQLText;
                                        }
                                        // The lab request is the same for both actions except for
                                        // Mode: OptimizeSQLInSQLab sets LabMode.Optimizer, and
                                        // OptimizeSQLInSQLabBaseline sets LabMode.Baseline. Unlike
                                        // the queue request, it carries no name, owner or module.
                                        switch (AGridAction)
                                        {
                                            case TAction.OptimizeSQLInSQLab:
                                                objOptimizeSQLinSQLab.Mode = LabMode.Optimizer;
                                                break;
                                            case TAction.OptimizeSQLInSQLabBaseline:
                                                objOptimizeSQLinSQLab.Mode = LabMode.Baseline;
                                                break;                                        
                                        }
                                        ExecuteInController_Dispatcher.Invoke(TScannerUIActions.ScanJob_DoOptimizeSQLinSQLab,
                                                                              objOptimizeSQLinSQLab);
                                        break;
                                }
                                // continue skips the return below. This is how a successfully
                                // handled row lets the loop go on to the next row.
                                continue;
                            }

                            // Conflict path: IsActionAllowed set isConcurrentActionError for the
                            // current row. That row was never collected, so only jobs gathered
                            // from earlier rows lose the marker this action added, and no add
                            // calls run. Example: for ScanJob over three rows where the third
                            // conflicts, the first two jobs lose WaitingForScan and Scanning, the
                            // third is untouched, and nothing is sent.
                            for (int i = 0; i < groupScanJob.ScanJobs.Count; i++)
                            {
                                switch (AGridAction)
                                {
                                    case TAction.Abort:
                                        if (grdScanJobs.IsHandleCreated)
                                            grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                   DataSet_RemoveAllJobProgress_JobID),
                                                               new object[]
                                                                   {
                                                                       groupScanJob.getScanJobsList()[i].JobID,
                                                                       new TListOfJobProcessing(new TJobProcessing[]
                                                                                                    {
                                                                                                        TJobProcessing.
                                                                                                            Aborting,
                                                                                                    })
                                                                       });
                                        break;
                                    case TAction.CreateBMF:
                                        if (grdScanJobs.IsHandleCreated)
                                            grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                   DataSet_RemoveAllJobProgress_JobID),
                                                               new object[]
                                                                   {
                                                                       groupScanJob.getScanJobsList()[i].JobID,
                                                                       new TListOfJobProcessing(new TJobProcessing[]
                                                                                                    {
                                                                                                        TJobProcessing.
                                                                                                            CreatingBMF,
                                                                                                    })
                                                                       });
                                        break;
                                    case TAction.DeleteAllJob:
                                        if (grdScanJobs.IsHandleCreated)
                                            grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                   DataSet_RemoveAllJobProgress_JobID),
                                                               new object[]
                                                                   {
                                                                       groupScanJob.getScanJobsList()[i].JobID,
                                                                       new TListOfJobProcessing(new TJobProcessing[]
                                                                                                    {
                                                                                                        TJobProcessing.
                                                                                                            DeletingAll,
                                                                                                    })
                                                                       });
                                        break;
                                    case TAction.DeleteJob:
                                        if (grdScanJobs.IsHandleCreated)
                                            grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                   DataSet_RemoveAllJobProgress_JobID),
                                                               new object[]
                                                                   {
                                                                       groupScanJob.getScanJobsList()[i].JobID,
                                                                       new TListOfJobProcessing(new TJobProcessing[1])
                                                                       });
                                        break;
                                    case TAction.GenerateJobReport:
                                    case TAction.GenerateSQLReport:
                                        if (grdScanJobs.IsHandleCreated)
                                            grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                   DataSet_RemoveAllJobProgress_JobID),
                                                               new object[]
                                                                   {
                                                                       groupScanJob.getScanJobsList()[i].JobID,
                                                                       new TListOfJobProcessing(new TJobProcessing[]
                                                                                                    {
                                                                                                        TJobProcessing.
                                                                                                            GenerateScannedSQL,
                                                                                                    })
                                                                       });
                                        break;
                                    case TAction.GetSQLInfo:
                                    case TAction.GetSQLList:
                                        // Here GettingSQLs is removed by job ID for each collected
                                        // job, unlike the scope-based removal made during
                                        // collection.
                                        if (grdScanJobs.IsHandleCreated)
                                            grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                   DataSet_RemoveAllJobProgress_JobID),
                                                               new object[]
                                                                   {
                                                                       groupScanJob.getScanJobsList()[i].JobID,
                                                                       new TListOfJobProcessing(new TJobProcessing[]
                                                                                                    {
                                                                                                        TJobProcessing.
                                                                                                            GettingSQLs,
                                                                                                    })
                                                                       });
                                        break;
                                    case TAction.ScanJob:
                                        if (grdScanJobs.IsHandleCreated)
                                            grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                   DataSet_RemoveAllJobProgress_JobID),
                                                               new object[]
                                                                   {
                                                                       groupScanJob.getScanJobsList()[i].JobID,
                                                                       new TListOfJobProcessing(new TJobProcessing[]
                                                                                                    {
                                                                                                    TJobProcessing.
                                                                                                        WaitingForScan,
                                                                                                    TJobProcessing.
                                                                                                        Scanning
                                                                                                    })
                                                                       });
                                        break;
                                    case TAction.SendJobToUIA:
                                    case TAction.SendJobToAIM:
                                        if (grdScanJobs.IsHandleCreated)
                                            grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                                   DataSet_RemoveAllJobProgress_JobID),
                                                               new object[]
                                                                   {
                                                                       groupScanJob.getScanJobsList()[i].JobID,
                                                                       new TListOfJobProcessing(new TJobProcessing[]
                                                                                                    {
                                                                                                        TJobProcessing.
                                                                                                            SendingToUIAorAIM
                                                                                                    })
                                                                       });
                                        break;
                                }
                            }
                            // UpdateActions is invoked on the control's thread before the conflict
                            // path returns, as it is at the normal end of the method.
                            if(this.IsHandleCreated)
                                this.Invoke(new delegate_GeneralProc(UpdateActions));
                        }
                        // if user clicked an action button, user intended to perform the action on all the jobs.
                        // so we not only should check job by job, but also make sure the whole job list is
                        // validated before execution.
                        return;
                    }
                }
            }

            // No usable row was collected, for example because every row was filtered out or
            // dropped as a duplicate. The command ends here without a request and without
            // UpdateActions.
            if (groupScanJob.ScanJobs.Count <= 0)
                return;

            // Batch stage: one request carries the whole group. OptimizeSQLInQueue, both lab
            // actions, SetSchema, GetSQLInfo and the two deletes have no case here. The deletes
            // are handled after this switch.
            switch (AGridAction)
            {
                case TAction.ScanJob:
                    // The scan request sends the group whose jobs each carry the ParsingSchema
                    // read from their own row.
                    ExecuteInController_Dispatcher.Invoke(TScannerUIActions.ScanJob_Scan, groupScanJob);
                    break;

                case TAction.SendJobToOptimizer:
                    // SendJobToOptimizer gets no marker and no profile check during collection.
                    // The whole group goes to ScanJob_DoOptimize as it is.
                    ExecuteInController_Dispatcher.Invoke(TScannerUIActions.ScanJob_DoOptimize, groupScanJob);
                    break;

                case TAction.OpenJobInInspector:
                    // ExecuteInController is called synchronously and its result is cast to Group.
                    // That group's ScanJobs supply FromGroupID and FromJobID for the inspector
                    // request. When ExecuteInController is null, nothing is sent for this action.
                    if (ExecuteInController != null)
                    {
                        WFSOpenJobInInsp objOpenJobInInsp;
                        objOpenJobInInsp = new WFSOpenJobInInsp();

                        Group MergedGroup =
                            (Group)
                            ExecuteInController.Invoke(TScannerUIActions.InspectorJob_RequestGroupIDJobID,
                                                       groupScanJob);

                        // Each pass overwrites GroupID and JobID, so the request carries the IDs
                        // from the last key enumerated. With a single selected job, that is simply
                        // that job.
                        foreach (int key in MergedGroup.ScanJobs.Keys)
                        {
                            objOpenJobInInsp.GroupID = MergedGroup.ScanJobs[key].FromGroupID;
                            objOpenJobInInsp.JobID = MergedGroup.ScanJobs[key].FromJobID;
                        }

                        ExecuteInController_Dispatcher.Invoke(TScannerUIActions.ScanJob_DoOpenJobInInspector, objOpenJobInInsp);
                    }
                    break;

                case TAction.OpenSQLInInspector:
                    if (ExecuteInController != null)
                    {
                        WFSOpenSQLInInsp objOpenSQLInInsp;
                        objOpenSQLInInsp = new WFSOpenSQLInInsp();

                        // The SQL to open is FPrevCurrentSQLID. The same TSQL object is added to
                        // every collected job before the group is sent for the ID lookup.
                        TSQL objSQL = new TSQL();
                        objSQL.SQLID = FPrevCurrentSQLID;

                        foreach (int key in groupScanJob.ScanJobs.Keys)
                        {
                            groupScanJob.ScanJobs[key].SQLs.Add(objSQL);
                        }
                        {
                            Group MergedGroup =
                                (Group)
                                ExecuteInController.Invoke(TScannerUIActions.InspectorJob_RequestGroupIDJobIDSQLID,
                                                           groupScanJob);

                            // As with the job lookup, the last key enumerated supplies GroupID,
                            // JobID and SQLID for the request.
                            foreach (int key in MergedGroup.ScanJobs.Keys)
                            {
                                objOpenSQLInInsp.GroupID = MergedGroup.ScanJobs[key].FromGroupID;
                                objOpenSQLInInsp.JobID = MergedGroup.ScanJobs[key].FromJobID;
                                objOpenSQLInInsp.SQLID = MergedGroup.ScanJobs[key].FromSQLID;
                            }
                            ExecuteInController_Dispatcher.Invoke(TScannerUIActions.ScanJob_DoOpenSQLInInspector,
                                                                  objOpenSQLInInsp);
                        }
                    }
                    break;

                case TAction.SendJobToUIA:
                case TAction.SendJobToAIM:                        
                    string selectedConProfile;
                    string selectedSchema;
                    // destinationDepot starts at UIA, and the switch sets it from the action.
                    // selectedConProfile and selectedSchema are assigned in both branches below
                    // before they are used.
                    TMessageLocation destinationDepot = TMessageLocation.UIA;
                    switch (AGridAction)
                    {                            
                        case TAction.SendJobToUIA:      
                            destinationDepot = TMessageLocation.UIA;
                            break;
                        case TAction.SendJobToAIM:
                            destinationDepot = TMessageLocation.AIM;
                            break;
                    }
                    // The dialog opens only when there is a choice to make, which in practice
                    // means more than one schema. Example: rows in schemas A and B give a schema
                    // count of 2, so the dialog opens and receives the profile list, SQLScanner as
                    // the source and the chosen depot. With one schema, both values come straight
                    // from the lists.
                    if (list_DBProfileForSendToUIAorAIM.Count > 1 || list_SchemaForSendToUIAorAIM.Count > 1)
                    {
                        using (frmGetConnectionSchema frmopt =
                        new frmGetConnectionSchema(list_DBProfileForSendToUIAorAIM, TMessageLocation.SQLScanner,
                                                   destinationDepot))
                        {
                            // A cancelled dialog removes the SendingToUIAorAIM marker from every
                            // collected job. The command then ends without a request and without
                            // UpdateActions.
                            if (frmopt.ShowDialog(this) != DialogResult.OK)
                            {
                                if(grdScanJobs.IsHandleCreated)
                                {
                                    for (int i = 0; i < groupScanJob.ScanJobs.Count; i++)
                                    {
                                        grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                           DataSet_RemoveAllJobProgress_JobID),
                                                       new object[]
                                                           {
                                                               groupScanJob.getScanJobsList()[i].JobID,
                                                               new TListOfJobProcessing(new TJobProcessing[]
                                                                                            {
                                                                                                TJobProcessing.SendingToUIAorAIM
                                                                                            })
                                                               });
                                    }
                                }
                                return;
                            }
                            // The dialog's choices are read before the using block disposes the
                            // form, and they are used in place of the list entries.
                            selectedConProfile = frmopt.SelectedConProfile;
                            selectedSchema = frmopt.SelectedSchema;
                        }                            
                    }
                    else
                    {
                        // Without the dialog, the SendingToUIAorAIM markers are removed before the
                        // request is sent. On the dialog's OK path they stay as they were set
                        // during collection.
                        if (grdScanJobs.IsHandleCreated)
                        {
                            for (int i = 0; i < groupScanJob.ScanJobs.Count; i++)
                            {
                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                       DataSet_RemoveAllJobProgress_JobID),
                                                   new object[]
                                                       {
                                                           groupScanJob.getScanJobsList()[i].JobID,
                                                           new TListOfJobProcessing(new TJobProcessing[]
                                                                                            {
                                                                                            TJobProcessing.SendingToUIAorAIM
                                                                                            })
                                                           });
                            }
                        }
                        // Both lists have an entry at index 0 here. The profile list got its entry
                        // for every send action, and the group is non-empty only if a send row was
                        // collected, which also added its schema.
                        selectedConProfile = list_DBProfileForSendToUIAorAIM[0];
                        selectedSchema = list_SchemaForSendToUIAorAIM[0];
                    }

                    // The group records the destination and travels inside a Struct_UIAorAIM
                    // together with the chosen profile and schema. Because sendRequest is a local
                    // struct filled field by field, every one of its fields must be assigned
                    // before it can be passed.
                    groupScanJob.WorkflowDestination = destinationDepot;
                    Struct_UIAorAIM sendRequest;
                    sendRequest.Group = groupScanJob;
                    sendRequest.ConProfile = selectedConProfile;
                    sendRequest.Schema = selectedSchema;
                    ExecuteInController_Dispatcher.Invoke(TScannerUIActions.ScanJob_DoUIAorAIM,
                                                          sendRequest);                        
                    break;
                case TAction.CreateBMF:
                    // The BMF path checks the database connection through DBAccessHelper before
                    // the save dialog is shown. If the check fails, the command ends before the
                    // dialog opens.
                    if (!DBAccessHelper.CheckConnection())
                        return;
                    // Cancelling the save dialog removes the CreatingBMF marker from every
                    // collected job and ends the command.
                    if (BMFSaveFileDialog.ShowDialog(this) != DialogResult.OK)
                    {
                        if (grdScanJobs.IsHandleCreated)
                        {
                            for (int i = 0; i < groupScanJob.ScanJobs.Count; i++)
                            {
                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                       DataSet_RemoveAllJobProgress_JobID),
                                                   new object[]
                                                       {
                                                           groupScanJob.getScanJobsList()[i].JobID,
                                                           new TListOfJobProcessing(new TJobProcessing[]
                                                                                        {
                                                                                            TJobProcessing.CreatingBMF
                                                                                        })
                                                           });
                            }
                        }
                        return;
                    }
                    // OpenFile creates the chosen file, or truncates an existing one, and the
                    // stream is closed at once, so the file exists at that path before the
                    // controller receives its name.
                    BMFSaveFileDialog.OpenFile().Close();
                    // Every collected job gets the same file name, and the group takes the
                    // selected group's connection profile before the request goes out.
                    foreach (int key in groupScanJob.ScanJobs.Keys)
                    {
                        groupScanJob.ScanJobs[key].Filename = BMFSaveFileDialog.FileName;
                    }
                    groupScanJob.ConnectionProfile = ucGroupList.SelectedGroup.ConnectionProfile;
                    ExecuteInController_Dispatcher.Invoke(TScannerUIActions.ScanJob_DoCreateBMFScript, groupScanJob);
                    break;
                case TAction.Abort:
                    // The abort request holds only the rows that passed the status filter. Rows in
                    // other statuses are not in the group.
                    ExecuteInController_Dispatcher.Invoke(TScannerUIActions.ScanJob_AbortScanning, groupScanJob);
                    break;

                case TAction.GenerateJobReport:
                    // The two report requests differ only in the action sent. The SQL IDs gathered
                    // from grdViewSQLList travel in each job's SQLs.
                    ExecuteInController_Dispatcher.Invoke(TScannerUIActions.GenerateJobReport_Request,
                                                          groupScanJob);
                    break;
                case TAction.GenerateSQLReport:
                    ExecuteInController_Dispatcher.Invoke(TScannerUIActions.GenerateSQLReport_Request,
                                                          groupScanJob);
                    break;
                case TAction.GenerateGroupSummaryReport:
                    // GenerateGroupSummaryReport takes no argument here. It runs once whatever
                    // rows were collected, as long as at least one was.
                    GenerateGroupSummaryReport();
                    break;

                case TAction.GetSQLList:
                    // AddAction registers SQLList_Request with FActionTime and returns a long.
                    // That value is logged and stored on the group as CommandTime before the
                    // request goes out, so the request carries the same value that was registered.
                    long commandTime = FActionTime.AddAction(TScannerUIActions.SQLList_Request);
                    TLogMessage.SendLog(LogCategory.Debug, "Set timestamp : " + commandTime.ToString());
                    groupScanJob.CommandTime = commandTime;
                    ExecuteInController_Dispatcher.Invoke(TScannerUIActions.SQLList_Request, groupScanJob);
                    break;
            }

            
            // DeleteAllJob reaches this point with one job, from the first visited row. The answer
            // decides whether every row of tblScanJob is marked DeletingAll or the DeletingAll
            // marker is removed from every row, including the one set for the first row during
            // collection.
            if (groupScanJob.ScanJobs.Count > 0 && AGridAction == TAction.DeleteAllJob)
            {
                if (MessageBox.ShowMessage.Warning(rcScannerUI.WantToContinue,
                                                   rcScannerUI.ConfirmJobDelete, rcScannerUI.DeleteAllJobs,
                                                   MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // On Yes, each row of tblScanJob, including rows outside the selection, gets a
                    // remove-then-add of DeletingAll. The handle check is repeated for each row.
                    foreach (DataRow jobRow in tblScanJob.Rows)
                    {
                        if (grdScanJobs.IsHandleCreated)
                        {
                            grdScanJobs.Invoke(
                                new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_JobID),
                                new object[]
                                    {
                                        jobRow[colJobID],
                                        new TListOfJobProcessing(new TJobProcessing[]
                                                                     {
                                                                         TJobProcessing.DeletingAll
                                                                     })
                                    });
                            grdScanJobs.Invoke(
                                new delegate_UpdateJobProcessing(DataSet_AddJobProgress_JobID),
                                new object[]
                                    {
                                        jobRow[colJobID],
                                        new TListOfJobProcessing(new TJobProcessing[]
                                                                     {
                                                                         TJobProcessing.DeletingAll
                                                                     })
                                    });
                        }
                    }
                    // ScanJob_DeleteALL receives the group holding only the first visited job, not
                    // one job per row of tblScanJob.
                    ExecuteInController_Dispatcher.Invoke(TScannerUIActions.ScanJob_DeleteALL, groupScanJob);
                }
                else
                {
                    foreach (DataRow jobRow in tblScanJob.Rows)
                    {
                        if (grdScanJobs.IsHandleCreated)
                        {
                            grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                   DataSet_RemoveAllJobProgress_JobID), new object[]
                                                                                            {
                                                                                                jobRow[colJobID],
                                                                                                new
                                                                                                TListOfJobProcessing
                                                                                                    (new TJobProcessing
                                                                                                         [] 
                                                                                          { 
                                                                                              TJobProcessing.
                                                                                                  DeletingAll 
                                                                                          })
                                                                   });
                        }
                    }
                }
            }
            else if (groupScanJob.ScanJobs.Count > 0 && AGridAction == TAction.DeleteJob)
            {
                // DeleteJob asks with the DeleteSelectedJobs text and, on Yes, sends all collected
                // jobs in one request.
                if (MessageBox.ShowMessage.Warning(rcScannerUI.WantToContinue,
                                                   rcScannerUI.ConfirmJobDelete, rcScannerUI.DeleteSelectedJobs,
                                                   MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    ExecuteInController_Dispatcher.Invoke(TScannerUIActions.ScanJob_Delete, groupScanJob);
                }
                else
                {
                    // On No, the remove call runs for each collected job with the same one-element
                    // default array used when the job was marked, and nothing is sent.
                    foreach (ScanJob job in groupScanJob.getScanJobsList())
                    {
                        if (grdScanJobs.IsHandleCreated)
                        {
                            grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                                   DataSet_RemoveAllJobProgress_JobID), new object[]
                                                                                            {
                                                                                                job.JobID,
                                                                                                new
                                                                                                TListOfJobProcessing
                                                                                                    (new TJobProcessing[1])
                                                                   });
                        }
                    }
                }
            }

            
            // UpdateActions runs on the control's thread at the end of every path that does not
            // return early, including both delete answers.
            if (this.IsHandleCreated)
                this.Invoke(new delegate_GeneralProc(UpdateActions));
            
        }
        #endregion
    }
}
