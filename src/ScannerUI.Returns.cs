/*
 * Reflects results from the scanner controller back into the form. Each Return_ method takes a
 * job, group, error or SQL object. Most of them pass grid and editor changes to the control's
 * thread with Invoke, after checking that the target control's handle exists, and then call
 * UpdateActions so the toolbar matches the new state. Job progress, add, delete and delete-all
 * results change rows of the scan-job table. SQL-list replies are matched against a command time
 * kept in FActionTime, so only replies to the newest request reach the SQL grid. A failed deletion
 * can prompt the user and dispatch the delete of the remaining jobs again through
 * ExecuteInController_Dispatcher.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraCharts;
using DevExpress.XtraBars;

using Quest.Tuning.Common.ParameterMgmt;
using Quest.Tuning.Common.SerializableObj;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Business.HotsqlArea;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.Common.Constants;
using Quest.Tuning.Common.DBGrid;
using Quest.Tuning.Common.TXML;
using Quest.Tuning.Oracle.Preferences;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.TargetDBManager;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Common.Business.DebugLog;
using System.Collections.Generic;

namespace Quest.Tuning.Oracle.Scanner
{
    public partial class ScannerUI
    {
        /// <summary>
        /// Only the first element of the progress list decides the extra work. If it is
        /// WaitingForScan and the job is the one on display, the SQL grid and the SQL details are
        /// cleared first. This stops SQLs from an earlier scan staying visible while the job
        /// rescans. The row's progress is then written through DataSet_UpdateScanJobProgress.
        /// </summary>
        private object Return_ScanJobScanningProgressUpdate(object  aScanJob, TListOfJobProcessing aJobProcessing)
        {
            TLogMessage.SendLog(LogCategory.UI_DEV_INTERNAL, "Do Return_ScanJobScanningProgressUpdate");

            // The aScanJob cast to ScanJob assumes the controller always passes a ScanJob here;
            // any other type throws InvalidCastException.
            if (aJobProcessing.ListOfElement[0] == TJobProcessing.WaitingForScan)
            {
                if (this.FCurrentJobID == ((ScanJob)aScanJob).JobID)
                {
                    // Jobs clear the SQLList
                    if (this.grdSQLList.IsHandleCreated)
                        this.grdSQLList.Invoke(new delegate_GeneralProc(this.Clear_SQLList));
                    if (this.sqlEditor.IsHandleCreated)
                        this.sqlEditor.Invoke(new delegate_GeneralProc(this.Clear_SQLInfo));
                }
            }
            // The progress update runs for every job, displayed or not, so each row's state stays
            // current in the job grid.
            if (this.grdScanJobs.IsHandleCreated)
                this.grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_UpdateScanJobProgress), aScanJob, aJobProcessing);

            if (IsHandleCreated)
            {
                // ScanCompleted and AbortCompleted are the two end states. When the finished job
                // is the current one, RefreshCurrentScanJob reloads its view with the final
                // results.
                if ((aJobProcessing.ListOfElement[0] == TJobProcessing.ScanCompleted) || (aJobProcessing.ListOfElement[0] == TJobProcessing.AbortCompleted))
                {
                    if (this.FCurrentJobID == ((ScanJob)aScanJob).JobID)
                    {
                        Invoke(new delegate_GeneralProc(this.RefreshCurrentScanJob));
                    }
                }
                // UpdateActions runs last, after the row state has changed, because the button
                // rules read progress from the job table.
                this.Invoke(new delegate_GeneralProc(this.UpdateActions));
            }
            return null;
        }

        /// <summary>
        /// Handles workflow progress like scanning progress but only writes the row through
        /// DataSet_UpdateWorkflowJobProgress. No SQL view is cleared or refreshed here.
        /// </summary>
        private object Return_ScanJobWorkflowProgressUpdate(object aScanJob, TListOfJobProcessing aJobProcessing)
        {
            TLogMessage.SendLog(LogCategory.UI_DEV_INTERNAL, "Do Return_ScanJobWorkflowProgressUpdate");

            if (this.grdScanJobs.IsHandleCreated)
                this.grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_UpdateWorkflowJobProgress), aScanJob, aJobProcessing);

            if (this.IsHandleCreated)
                this.Invoke(new delegate_GeneralProc(this.UpdateActions));

            return null;
        }
        /*incoming data : ScanJob aScanJob; TListOfJobProcessing */

        private object Return_ScanJobsWaitToDelete(object aGrp)
        {
            // aGrp must be a Group, or the cast in the loop throws.
            TLogMessage.SendLog(LogCategory.UI_DEV_INTERNAL, "Do Return_ScanJobsWaitToDelete");
            // Every job in the group is marked Deleting before the controller removes it, so the
            // rows show the pending delete and the button rules see it.
            foreach (ScanJob j in ((Group)aGrp).getScanJobsList())
            {
                if (this.grdScanJobs.IsHandleCreated)
                    this.grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_UpdateScanJobStatus), j, new TListOfJobProcessing(
                                new TJobProcessing[] { TJobProcessing.Deleting }));
            }
            if (this.IsHandleCreated)
                this.Invoke(new delegate_GeneralProc(this.UpdateActions));
            return null;
        }

        /// <summary>
        /// DataSet_ScanJobsDelete removes the group's rows on the grid's thread. UpdateActions and
        /// RefreshCurrentScanJob then run against the table without those rows.
        /// </summary>
        private object Return_ScanJobsDelete(object aGrp)
        {
            TLogMessage.SendLog(LogCategory.UI_DEV_INTERNAL, "Do Return_ScanJobsDelete");
            if (this.grdScanJobs.IsHandleCreated)
                this.grdScanJobs.Invoke(new delegate_DeleteJob(DataSet_ScanJobsDelete), aGrp);
            if (this.IsHandleCreated)
            {
                this.Invoke(new delegate_GeneralProc(this.UpdateActions));
                this.Invoke(new delegate_GeneralProc(this.RefreshCurrentScanJob));
            }
            return null;
        }

        /// <summary>
        /// The error object carries the job that failed and the group of jobs still waiting to be
        /// deleted after it. The failed job is always marked DeleteFailed. Whether the user is
        /// asked depends on that job row's colSkipDeleteError flag.
        /// </summary>
        private object Return_ScanJobsCannotDelete(object aError)
        {
            TScanDeleteJobError lError = (TScanDeleteJobError)aError;
            ScanJob lFailedJob = lError.JobFailedtoDelete;
            Group lScanJobsNotDelete = lError.JobsNotDeleted;

            DataRow lDataRow = FindJob(lFailedJob.JobID);
            IList<ScanJob> lJobsNotDeleted = lScanJobsNotDelete.getScanJobsList();

            if (this.grdScanJobs.IsHandleCreated)
                this.grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_UpdateScanJobStatus),
                    lFailedJob,
                    new TListOfJobProcessing(new TJobProcessing[] { TJobProcessing.DeleteFailed }));

            // If the failed job no longer has a row, the method returns here without prompting and
            // without refreshing the buttons.
            if (lDataRow == null) return null;

            // A true flag means the user already chose to skip errors for this row, so the dialog
            // is suppressed. UpdateActions and RefreshCurrentScanJob still run below.
            if ((bool)(lDataRow[colSkipDeleteError]) == false)
            {
                // If jobs remain, the user chooses Yes, No or Cancel. If none remain, a plain OK
                // message reports the last failure.
                if (lScanJobsNotDelete.getScanJobsList().Count > 0)
                {
                    DialogResult yn = Quest.Tuning.MessageBox.ShowMessage.Error(
                        String.Format(rcScannerUI.Error_Delete, lFailedJob.Name, lError.Message),
                        MessageBoxButtons.YesNoCancel);

                    switch (yn)
                    {
                        // Yes dispatches the delete of the remaining jobs again. Another failure
                        // among them comes back into this method and asks again.
                        case DialogResult.Yes:
                            ExecuteInController_Dispatcher(TScannerUIActions.ScanJob_Delete, lScanJobsNotDelete);
                            break;
                        // No sets colSkipDeleteError on each remaining row before dispatching the
                        // delete again. A later failure among those jobs then finds the flag true
                        // and skips the dialog. Rows that are detached or deleted are not written.
                        case DialogResult.No:
                            foreach (ScanJob j in lJobsNotDeleted)
                            {
                                DataRow lRow = FindJob(j.JobID);
                                if (lRow != null && lRow.RowState != DataRowState.Detached && lRow.RowState != DataRowState.Deleted)
                                    lRow[colSkipDeleteError] = true;
                            }
                            ExecuteInController_Dispatcher(TScannerUIActions.ScanJob_Delete, lScanJobsNotDelete);
                            break;
                        // Cancel dispatches nothing and marks each remaining job DeleteFailed, so
                        // none of them stays shown as Deleting.
                        case DialogResult.Cancel:
                            foreach (ScanJob j in lJobsNotDeleted)
                            {
                                if (this.grdScanJobs.IsHandleCreated)
                                    this.grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_UpdateScanJobStatus), j, new TListOfJobProcessing(
                                        new TJobProcessing[] { TJobProcessing.DeleteFailed }));
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    Quest.Tuning.MessageBox.ShowMessage.Error(
                        String.Format(rcScannerUI.Error_DeleteLast,
                            lFailedJob.Name, lError.Message),
                        MessageBoxButtons.OK);
                }
            }

            // Runs after any dialog closes, so the buttons and the current job view reflect the
            // user's choice.
            if (this.IsHandleCreated)
            {
                this.Invoke(new delegate_GeneralProc(this.UpdateActions));
                this.Invoke(new delegate_GeneralProc(this.RefreshCurrentScanJob));
            }
            return null;
        }

        /// <summary>
        /// Nothing is added yet at this stage; only the button state is recomputed, so the
        /// add-related pending state shows.
        /// </summary>
        private object Return_ScanJobWaitToAdd()
        {
            TLogMessage.SendLog(LogCategory.UI_DEV_INTERNAL, "Do Return_ScanJobWaitToAdd");
            if (IsHandleCreated)
                Invoke(new delegate_GeneralProc(this.UpdateActions));
            return null;
        }

        /// <summary>
        /// Converts each CommonScanJob of the added group into a ScanJob by copying its identifying
        /// fields. It then adds the job to the grid and to a group instance used for the optional
        /// automatic scan. Finally it focuses the last job row.
        /// </summary>
        private object Return_ScanJobAdd(object aGrp)
        {
            TLogMessage.SendLog(LogCategory.UI_DEV_INTERNAL, "Do Return_ScanJobAdd");
            CommonScanGroup lAddedGrp = (CommonScanGroup)aGrp;
            // Jobs added here go into the instance from SelectedGroup_NewInstance, and that
            // instance is what gets dispatched for scanning below.
            Group lPersistentGrp = (Group)ucGroupList.SelectedGroup_NewInstance;

            foreach (CommonScanJob curScanGroupJob in lAddedGrp.CommonScanJobs)
            {
                if (this.grdScanJobs.IsHandleCreated)
                {
                    ScanJob lJob = new ScanJob();
                    lJob.FromGroupID = curScanGroupJob.FromGroupID;
                    lJob.FromJobID = curScanGroupJob.FromJobID;
                    lJob.JobID = curScanGroupJob.JobID;
                    lJob.PathORSchema = curScanGroupJob.PathORSchema;
                    lJob.ParsingSchema = curScanGroupJob.ParsingSchema;
                    lJob.Name = curScanGroupJob.Name;
                    lJob.JobType = curScanGroupJob.JobType;
                    lJob.JobSubType = curScanGroupJob.JobSubType;
                    lJob.JobSize = curScanGroupJob.JobSize;

                    // A job is shown and collected only while its group is still the selected one.
                    // Jobs for another group are dropped from the view and never auto-scanned.
                    if (lAddedGrp.GroupID == this.ucGroupList.SelectedGroup.GroupID)
                    {
                        this.grdScanJobs.Invoke(new delegate_AddItem(DataSet_AddScanJob), lJob);
                        // The group keeps a copy from CloneWithoutSqls, keyed by JobID, while the
                        // grid receives the full lJob.
                        lPersistentGrp.ScanJobs.Add(lJob.JobID, lJob.CloneWithoutSqls());
                    }
                }
            }
            // The automatic scan needs two things: at least one collected job and the AutoScanJob
            // preference switched on.
            if (lPersistentGrp.ScanJobs.Count > 0 && TParaScan.Instance.AutoScanJob.Value)
            {
                // The license is checked twice: once before the prompt and once after it. If the
                // prompt does not produce a valid license, the method returns before scanning,
                // selecting a row or refreshing the buttons.
                if (!TConnectionManager.ValidLicense())
                    TConnectionManager.PromptLicense();
                if (!TConnectionManager.ValidLicense())
                    return null;

                // Every collected job must pass IsActionAllowed before the whole group is
                // dispatched. A concurrent-action refusal on any job cancels the scan for all of
                // them.
                foreach (ScanJob lJob in lPersistentGrp.getScanJobsList())
                {
                    bool lIsConcurrentActionError = false;
                    bool lIsDuplicateAction = false;
                    IsActionAllowed(TAction.ScanJob, lJob.JobID, ref lIsConcurrentActionError, ref lIsDuplicateAction);
                    // When the scan is not refused as a concurrent action, its pending marks are
                    // reset and it is queued as WaitingForScan unless it is a duplicate (already
                    // scanning or waiting); when it is refused as a concurrent action, the marks
                    // are cleared and the method returns before dispatching the scan.
                    if (!lIsConcurrentActionError)
                    {
                        if (!lIsDuplicateAction)
                        {
                            // Removing both WaitingForScan and Scanning before adding
                            // WaitingForScan leaves exactly one pending mark on the row, even if
                            // an earlier mark was still present.
                            this.grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_JobID), lJob.JobID,
                                new TListOfJobProcessing(new TJobProcessing[] { TJobProcessing.WaitingForScan, TJobProcessing.Scanning }));
                            this.grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_AddJobProgress_JobID), lJob.JobID, new TListOfJobProcessing(
                                        new TJobProcessing[] { TJobProcessing.WaitingForScan }));
                        }
                    }
                    else
                    {
                        this.grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_JobID), lJob.JobID,
                                        new TListOfJobProcessing(new TJobProcessing[] { TJobProcessing.WaitingForScan, TJobProcessing.Scanning }));
                        this.Invoke(new delegate_GeneralProc(this.UpdateActions));
                        return null;
                    }
                }
                // The whole group is dispatched once, after the loop, rather than one dispatch per
                // job.
                ExecuteInController_Dispatcher(TScannerUIActions.ScanJob_Scan, lPersistentGrp);
            }

            // The last data row is focused. For example, with 5 rows, handle 4 is passed to
            // SetJobListCurrentRow.
            if (this.grdScanJobs.IsHandleCreated)
            {
                if (this.grdViewScanJob.DataRowCount > 0)
                {
                    //////////////////////////////////////////
                    //Select last job row
                    this.grdScanJobs.Invoke(new delegate_GridViewShowRow(SetJobListCurrentRow), this.grdViewScanJob.DataRowCount - 1);
                    //////////////////////////////////////////
                }
            }
            if (this.IsHandleCreated)
                this.Invoke(new delegate_GeneralProc(this.UpdateActions));
            return null;
        }

        /// <summary>
        /// Data row handles run from 0 to DataRowCount minus 1. With 5 rows, index 4 gets focus,
        /// while 5 or minus 1 is ignored and focus is left unchanged.
        /// </summary>
        private void SetJobListCurrentRow(int RowHandleIndex)
        {
            if (grdViewScanJob != null && RowHandleIndex >= 0 && grdViewScanJob.DataRowCount > RowHandleIndex)
                grdViewScanJob.FocusedRowHandle = RowHandleIndex;
        }
        /// <summary>
        /// Clears the adding flag and decrements FAddJobCounter once per completed add. It then
        /// re-sorts the job view so newly added rows take their sorted positions.
        /// </summary>
        private object Return_ScanJobCompleteAdd()
        {
            TLogMessage.SendLog(LogCategory.UI_DEV_INTERNAL, "Do Return_ScanJobCompleteAdd");

            FIsAddingJob = false;
            FAddJobCounter--;

            if (this.IsHandleCreated)
            {
                this.Invoke(new delegate_GeneralProc(this.UpdateActions));
                this.Invoke(new delegate_GeneralProc(this.SortJobView));
            }

            return null;
        }

        /// <summary>
        /// An empty BeginSort and EndSort pair makes the grid apply its current sort again to all
        /// rows, including those just added.
        /// </summary>
        private void SortJobView()
        {
            this.grdViewScanJob.BeginSort();
            this.grdViewScanJob.EndSort();
        }

        /// <summary>
        /// Clears the SQL data before the batches of a new SQL-list reply arrive, so old rows are
        /// not mixed with new ones.
        /// </summary>
        private void Return_SQLsUpdateWait()
        {
            TLogMessage.SendLog(LogCategory.UI_DEV_INTERNAL, "Do Return_SQLsUpdate Wait");

            if (this.grdSQLList.IsHandleCreated)
                this.grdSQLList.Invoke(new delegate_GeneralProc(DataSet_ClearSQLs));
            if (this.IsHandleCreated)
                this.Invoke(new delegate_GeneralProc(this.UpdateActions));
        }

        /// <summary>
        /// Marks the end of a SQL-list reply. RemoveAction succeeds only when the reply's
        /// CommandTime matches the pending SQLList_Request, and it consumes that request. Batches
        /// that arrive after this point find no time stamp in Return_SQLsUpdate and are dropped.
        /// </summary>
        private void Return_SQLsUpdateComplete(object aGroup)
        {
            TLogMessage.SendLog(LogCategory.UI_DEV_INTERNAL, "Do Return_SQLsUpdate Complete");

            Group lGroup = (Group)aGroup;
            if (lGroup == null || lGroup.getScanJobsList().Count == 0)
                return;

            if (!FActionTime.RemoveAction(TScannerUIActions.SQLList_Request, lGroup.CommandTime))
                return;

            // Only the first job of the group is used, because a SQL-list request concerns a
            // single job.
            ScanJob lJob = lGroup.getScanJobsList()[0];

            // GettingSQLs is removed at job scope even when the job is no longer the current one,
            // so the busy mark always ends with the reply.
            if (this.grdScanJobs.IsHandleCreated)
                this.grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_Scope), TActionScope.Job, new TListOfJobProcessing(
                            new TJobProcessing[] { TJobProcessing.GettingSQLs }));

            if (lJob.JobID != this.FCurrentJobID)
                return;

            //Update Grid
            this.grdViewSQLList.ExpandAllGroups();

            // A job without SQLs gets the cached blank pages, which show the hint to add and scan
            // jobs.
            if (lJob.SQLs.Count == 0)
                this.htmlSQLInfo.UpdateAndGenerateHtml(HTMLFilePrefix.Scanner, this.BlankSQLInformation);

            if (this.IsHandleCreated)
                this.Invoke(new delegate_GeneralProc(this.UpdateActions));
        }

        /// <summary>
        /// Adds one batch of SQLs to the grid when the reply belongs to the newest request.
        /// GetActionTimeStamp returns -1 when no request is pending. For example, if requests were
        /// stamped 100 and then 200, batches stamped 100 are dropped.
        /// </summary>
        private void Return_SQLsUpdate(object aGroup)
        {
            TLogMessage.SendLog(LogCategory.UI_DEV_INTERNAL, "Do Return_SQLsUpdate");

            Group lGroup = (Group)aGroup;
            if (lGroup == null || lGroup.getScanJobsList().Count == 0)
                return;

            ScanJob lJob = lGroup.getScanJobsList()[0];

            long lIGroupTimeStamp = FActionTime.GetActionTimeStamp(TScannerUIActions.SQLList_Request);
            TLogMessage.SendLog(LogCategory.UI_DEV_INTERNAL, "Group time stamp : " + lIGroupTimeStamp.ToString());

            if (lIGroupTimeStamp == -1 ||
                lIGroupTimeStamp != lGroup.CommandTime)
                return;

            if (this.grdSQLList.IsHandleCreated)
                this.grdSQLList.Invoke(new delegate_AddItem(DataSet_AddSQLs), lJob.SQLs);

            if (this.IsHandleCreated)
                this.Invoke(new delegate_GeneralProc(this.UpdateActions));
        }
        /*incoming data : Group lGroup; TSQLs lSQLs */
        private object Return_SQLUpdated(object aSQL)
        {
            TLogMessage.SendLog(LogCategory.UI_DEV_INTERNAL, "Do Return_SQLUpdated");

            // aSQL must be a TSQL, or the cast throws.
            TSQL lSQL = (TSQL)aSQL;

            // A null original text clears the editor. Either way, the text is set directly when
            // the editor has no handle yet, because Invoke would fail without one.
            if (lSQL.OriginalSQL.SQLText == null)
            {
                if (this.sqlEditor.IsHandleCreated)
                    this.sqlEditor.Invoke(new delegate_GeneralProcWithParam(SetSQLEditorText_sqlEditor), string.Empty);
                else
                    this.SetSQLEditorText_sqlEditor(string.Empty);
            }
            else
            {
                if (this.sqlEditor.IsHandleCreated)
                    this.sqlEditor.Invoke(new delegate_GeneralProcWithParam(SetSQLEditorText_sqlEditor), lSQL.OriginalSQL.SQLText);
                else
                    this.SetSQLEditorText_sqlEditor(lSQL.OriginalSQL.SQLText);
            }

            // When converted text exists, it is written after the original, so the editor ends up
            // showing the converted statement.
            if (lSQL.ConvertedSQL.SQLText != null)
            {
                if (this.sqlEditor.IsHandleCreated)
                    this.sqlEditor.Invoke(new delegate_GeneralProcWithParam(SetSQLEditorText_sqlEditor), lSQL.ConvertedSQL.SQLText);
                else
                    this.SetSQLEditorText_sqlEditor(lSQL.ConvertedSQL.SQLText);
            }

            // The detail pages are regenerated from this SQL's own XML for the scanner prefix.
            this.htmlSQLInfo.UpdateAndGenerateHtml(HTMLFilePrefix.Scanner, lSQL.SQLInfoToXMLs(HTMLFilePrefix.Scanner));

            // Plan loading is wrapped in a try block. A failure only logs a warning, so the button
            // refresh below still runs.
            try
            {
                ucExplainPlan.Xml = lSQL.PlanXML;
                ucExplainPlan.ActualDBMSXPlan = lSQL.DBMSXPlan;
                // Without DBMS_XPLAN text, the plan panel is refreshed from the XML plan set
                // above.
                if (string.IsNullOrEmpty(lSQL.DBMSXPlan))
                    ucExplainPlan.RefreshPlanPanel();
            }
            catch (Exception)
            {
                TLogMessage.SendWarning(LogCategory.UI_DEV_INTERNAL, "Failed to set XML in QExplain!");
            }

            if (this.IsHandleCreated)
                this.Invoke(new delegate_GeneralProc(this.UpdateActions));

            return null;
        }

        /// <summary>
        /// Sets FIsDeletingAllJobs and marks every job of the currently selected group DeletingAll.
        /// It uses the group from ucGroupList, not a passed argument.
        /// </summary>
        private object Return_ScanJobsWaitToDeleteAll()
        {
            TLogMessage.SendLog(LogCategory.UI_DEV_INTERNAL, "Do Return_ScanJobsWaitToDeleteAll");
            FIsDeletingAllJobs = true;
            foreach (ScanJob j in ((Group)this.ucGroupList.SelectedGroup).getScanJobsList())
            {
                if (this.grdScanJobs.IsHandleCreated)
                    this.grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_UpdateScanJobStatus), j, new TListOfJobProcessing(
                                new TJobProcessing[] { TJobProcessing.DeletingAll }));
            }
            if (this.IsHandleCreated)
                this.Invoke(new delegate_GeneralProc(this.UpdateActions));
            return null;
        }
        /// <summary>
        /// Deletes the rows of the currently selected group through the same DataSet_ScanJobsDelete
        /// used for partial deletes. Unlike Return_ScanJobsDelete, it does not call
        /// RefreshCurrentScanJob.
        /// </summary>
        private object Return_ScanJobsDeleteAll()
        {
            TLogMessage.SendLog(LogCategory.UI_DEV_INTERNAL, "Do Return_ScanJobsDeleteAll");

            if (this.grdScanJobs.IsHandleCreated)
                this.grdScanJobs.Invoke(new delegate_DeleteJob(DataSet_ScanJobsDelete), this.ucGroupList.SelectedGroup);
            if (this.IsHandleCreated)
                this.Invoke(new delegate_GeneralProc(this.UpdateActions));
            return null;
        }

        /// <summary>
        /// Builds the placeholder pages shown when no SQL is available, the first time they are
        /// read, and caches them in FBlankSQLInformation. Later reads return the same list
        /// instance.
        /// </summary>
        public List<THtmlPage> BlankSQLInformation
        {
            get
            {
                if (FBlankSQLInformation == null)
                {
                    List<THtmlPage> ilstHtml = new List<THtmlPage>();
                    THtmlPage lPage = null;

                    StringBuilder lNoSQLSelectedXml = new StringBuilder();
                    using (XmlWriter w = XmlWriter.Create(lNoSQLSelectedXml, TXMLOperator.InterWriteSettings))
                    {
                        w.WriteStartDocument();
                        w.WriteStartElement("SQL");
                        // The SQL element gets the not-available ID and an empty classification
                        // type, so the page renders as a non-SQL entry carrying the hint text.
                        w.WriteAttributeString("ID", C_HtmlCommon.C_NotAvailable);
                        w.WriteStartElement(C_Classification.SQLClassification);
                        w.WriteAttributeString(C_Classification.type, string.Empty);

                        w.WriteStartElement(C_Classification.TypeString);
                        w.WriteCData(rcScannerUI.ClickAddScannerJobsAndScanToExtractSQLStatements);
                        w.WriteEndElement();
                        w.WriteEndElement();

                        // The localizable text is written inside the SQL element, before that
                        // element is closed.
                        TSQL.EmbedLocalizableText(w);
                        w.WriteEndElement();
                        w.WriteEndDocument();
                    }

                    String lPagePrefix = HTMLFilePrefix.Scanner;
                    // Page names are the scanner prefix followed by the HtmlPageID enum name, one
                    // for Page1 and one for Page2.
                    lPage = new THtmlPage(lPagePrefix + ucHtmlSQLInfo.HtmlPageID.Page1.ToString());
                    lPage.XmlDoc = lNoSQLSelectedXml.ToString();
                    ilstHtml.Add(lPage);

                    lPage = new THtmlPage(lPagePrefix + ucHtmlSQLInfo.HtmlPageID.Page2.ToString());
                    // Page2 has no content beyond an empty NO_DATA element.
                    lPage.XmlDoc = "<NO_DATA />";
                    ilstHtml.Add(lPage);

                    FBlankSQLInformation = ilstHtml;
                }
                return FBlankSQLInformation;
            }
        }

        /// <summary>
        /// Clears all the information about the SQL.
        /// </summary>
        private void Clear_SQLInfo()
        {
            // Setting FPrevCurrentSQLID to -1 marks that no SQL is selected. UpdateActions reads
            // -1 to disable the editor's open-SQL button.
            FPrevCurrentSQLID = -1;
            if (this.sqlEditor.IsHandleCreated)
                this.sqlEditor.Invoke(new delegate_GeneralProcWithParam(SetSQLEditorText_sqlEditor), string.Empty);
            else
                this.SetSQLEditorText_sqlEditor(string.Empty);
            // Failures while clearing the plan or the HTML pages are logged as warnings and do not
            // stop the caller.
            try
            {
                ucExplainPlan.Clear();
                ucExplainPlan.ClearDBMSXPlan();
                this.htmlSQLInfo.UpdateAndGenerateHtml(HTMLFilePrefix.Scanner, this.BlankSQLInformation);
                this.htmlSQLInfo.Clear(HTMLFilePrefix.Scanner);
            }
            catch (System.Exception exc)
            {
                TLogMessage.SendWarning(LogCategory.UI_DEV_INTERNAL, "Failed to clear XML in QExplain!\n" + exc.Message);
            }
        }

        /// <summary>
        /// Empties tblSqls and then calls DataSet_AddSQLs with null against the empty table.
        /// </summary>
        private void Clear_SQLList()
        {
            tblSqls.Clear();
            DataSet_AddSQLs(null);
        }
        #region actions
        /// <summary>
        /// Recomputes the enabled state of the toolbar buttons from the selected group, the focused
        /// job row, the multi-selection, loaded SQLs and job progress. It also updates the working
        /// bar and the status-bar job count. It touches controls directly, so the Return_ methods
        /// call it through Invoke.
        /// </summary>
        private void UpdateActions()
        {
            bool lbSqlsIsLoaded = IsContainSQLs(TActionScope.Sql, true);
            // A job counts as processing while its progress includes Scanning or WaitingForScan at
            // job scope.
            bool lbIsJobProcessing = HasJobsInProcess(TActionScope.Job, new TListOfJobProcessing(new TJobProcessing[] { TJobProcessing.Scanning, TJobProcessing.WaitingForScan }));

            DataRow lCurrentRow = GetCurrentRowJob();
            bool lbRowSelected = lCurrentRow != null;

            this.btnAddJob.Enabled = ucGroupList.SelectedGroup != null;

            this.btnScanMenu.Enabled = ucGroupList.SelectedGroup != null && this.grdViewScanJob.DataRowCount > 0;

            // Abort needs at least one row and a processing job. The non-short-circuit operator
            // evaluates both sides but gives the same result as the logical AND.
            this.btnScanAbort.Enabled = this.grdViewScanJob.DataRowCount > 0 & lbIsJobProcessing;

            // Aborting the current job also needs Scanning or WaitingForScan at SQL scope, in
            // addition to job scope.
            this.btnScanAbortCurrent.Enabled = lbIsJobProcessing && HasJobsInProcess(TActionScope.Sql,
                new TListOfJobProcessing(new TJobProcessing[] { TJobProcessing.Scanning, TJobProcessing.WaitingForScan }));

            // Some buttons follow the grid's multi-selection rather than the focused row, so they
            // work on all selected jobs.
            bool hasGridMultiSelected = GridMultiSelectBehavior.HasSelectedDataRowHandles(grdViewScanJob);
            btnScanMenu.Enabled = tblScanJob.Rows.Count > 0 && hasGridMultiSelected;
            btnDeleteSelected.Enabled = hasGridMultiSelected;

            this.btnAIMCurrentAtToolBar.Enabled = this.btnIndexCurrentAtToolBar.Enabled = (tblScanJob.Rows.Count > 0
                                                                                && tblScanJob.Rows.Count > 0) & hasGridMultiSelected & lbSqlsIsLoaded;
            this.btnBMFSelected.Enabled = this.tblScanJob.Rows.Count > 0 & hasGridMultiSelected & lbSqlsIsLoaded;

            // The scanned report requires a focused row with a status value. The combined report
            // button is enabled when either report is.
            this.btnScannedReport.Enabled = ucGroupList.SelectedGroup != null && lCurrentRow != null && lCurrentRow[this.grdcolStatus.FieldName] != null;
            this.btnSummaryReport.Enabled = ucGroupList.SelectedGroup != null & lbRowSelected;
            this.btnReport.Enabled = this.btnScannedReport.Enabled || this.btnSummaryReport.Enabled;

            // The job-type buttons are enabled only for SQLTuningSet jobs. The SQL-level button
            // also requires a selected SQL, meaning FPrevCurrentSQLID is not -1.
            if (!(lCurrentRow == null || lCurrentRow[grdcolJobType.FieldName] == null))
            {
                bool lbIsSQLTuningSetJob = lbRowSelected
                    && ((TCommonScanJobType)lCurrentRow[grdcolJobType.FieldName]) == TCommonScanJobType.SQLTuningSet;

                this.btnOpenJobInSQLInspector.Enabled = lbIsSQLTuningSetJob;
                this.sqlEditor.btnOpenSQLinSQLInspector.Enabled =
                    lbIsSQLTuningSetJob && FPrevCurrentSQLID != -1;
            }
            else
            {
                this.btnOpenJobInSQLInspector.Enabled = false;
                this.sqlEditor.btnOpenSQLinSQLInspector.Enabled = false;
            }

            // The working bar follows FIsThreadProcessing on every refresh.
            if (FIsThreadProcessing)
                ActivateWorkingBar();
            else
                DeactivateWorkingBar();

            SetDisplayText(TStatusBarID.ProcessingStatus, CountText());

            // The SQL report needs rows in tblSqls and at least one selected row in the SQL grid.
            bool lIsMultiSelectedGridSql = GridMultiSelectBehavior.HasSelectedDataRowHandles(grdViewSQLList);
            this.btnSQLReport.Enabled = this.tblSqls.Rows.Count > 0 && lIsMultiSelectedGridSql;
        }
        /// <summary>
        /// Returns an empty string when no group is selected. Otherwise it returns the formatted
        /// row count and a quantifier. For example, 3 rows give "3" followed by the plural job
        /// text, while 0 or 1 row takes the single form.
        /// </summary>
        private string CountText()
        {
            if (ucGroupList.SelectedGroup == null)
                return string.Empty;

            return DisplayFormat.ToDisplay(grdViewScanJob.DataRowCount) + " " + Quantifier(grdViewScanJob.DataRowCount);
        }

        /// <summary>
        /// The plural text is used only when count is above 1. A null resource string becomes an
        /// empty string.
        /// </summary>
        private string Quantifier(int count)
        {
            string quantifier = count > 1 ? rsOracleCommon.StatusText_JobMultiple : rsOracleCommon.StatusText_JobSingle;
            return quantifier == null ? String.Empty : quantifier;
        }
        #endregion
    }
}
