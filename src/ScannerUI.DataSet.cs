/*
 * Keeps two DataTables, tblScanJob for scan jobs and tblSqls for scanned SQL statements, in step
 * with ScanJob, Group and TSQL objects, and reacts to the stages of loading groups and jobs. Grid
 * changes go through Control.Invoke on grdScanJobs or on the control itself, so the delegates run
 * on the thread that owns those controls and the caller waits until they finish. Each job row is
 * found by JobID through FindJob, and its processing markers are swapped by a remove call and then
 * an add call (DataSet_RemoveAllJobProgress_JobID, then DataSet_AddJobProgress_JobID). Loading
 * follows a start, batch, finish pattern. The start handler resets the list and raises a flag,
 * each batch handler adds items, and the finish handler clears the flag. UpdateActions runs after
 * every stage so that the available actions follow FIsGettingGroupList, FIsGettingScanJobList and
 * FIsDeletingAllJobs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ActiproSoftware.Products.SyntaxEditor;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using Quest.Tuning.Common;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.Common.Foundation;
using Quest.Tuning.Message_Box;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Preferences;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;

namespace Quest.Tuning.Oracle.Scanner
{
	public partial class ScannerUI : BaseUserControl
    {
        /// <summary>
        /// Empties the job table, doing nothing while tblScanJob is still null. The loading
        /// handlers call it through grdScanJobs.Invoke, so the clear happens on the grid's thread.
        /// </summary>
        private void DataSet_ClearScanJobs()
        {
            if (tblScanJob != null)
            {
                tblScanJob.Clear();
            }
        }

        /// <summary>
        /// Same null-guarded clear, applied to the table that holds the scanned SQL rows.
        /// </summary>
        private void DataSet_ClearSQLs()
        {
            if (tblSqls != null)
            {
                tblSqls.Clear();
            }
        }

        /// <summary>
        /// Appends one grid row built from a ScanJob. aItem must be a ScanJob, or the cast throws.
        /// If a row with the same JobID already exists, the method returns and changes nothing, so
        /// adding the same job twice leaves a single row. Changes to an existing row go through the
        /// update methods instead.
        /// </summary>
        private void DataSet_AddScanJob(object aItem)
        {
            DataTable aTable = this.tblScanJob;

            // The row is created before the duplicate check, but it joins the table only at the
            // final Rows.Add. On the duplicate path it is never attached and the table is left as
            // it was.
            DataRow vNewRow = aTable.NewRow();

            ScanJob vScanJob = (ScanJob)aItem;

            DataRow vRow = FindJob(vScanJob.JobID);

            if (vRow != null)
            {
                // should not reach here
                return;
            }

            vNewRow[this.colJobID] = vScanJob.JobID;
            vNewRow[this.colJobType] = vScanJob.JobType;
            vNewRow[this.colJobSubType] = vScanJob.JobSubType;
            vNewRow[this.colObjectOwner] = vScanJob.PathORSchema;
            vNewRow[this.colObjectName] = vScanJob.Name;

            // The schema cell is left blank when the parsing schema is empty, null, or equal to
            // CommandCurrentSchema, so only an explicitly different schema is shown.
            if (vScanJob.ParsingSchema == string.Empty || vScanJob.ParsingSchema == null || vScanJob.ParsingSchema == CommandCurrentSchema)
            {
                vNewRow[this.colSchema] = string.Empty;
            }
            else
            {
                vNewRow[this.colSchema] = vScanJob.ParsingSchema;
            }

            // Negative elimination values are stored as zero. For example, -1 becomes 0 and 5
            // stays 5, so the cell never shows a negative number.
            if (vScanJob.EliminSQL < 0)
            {
                vNewRow[this.colEliDupSql] = 0;
            }
            else
            {
                vNewRow[this.colEliDupSql] = vScanJob.EliminSQL;
            }
            vNewRow[this.colStatus] = vScanJob.Status;

            // Every new row starts with an empty processing list. The progress methods below later
            // fill and empty it through the add and remove helpers, keyed by JobID.
            vNewRow[this.colJobProcessing] = new TListOfJobProcessing();
            vNewRow[this.colProgress] = vScanJob.Progress;

            // Each count is written only when it is zero or more. A negative count leaves the cell
            // unassigned, so the cell keeps whatever default its column gives a new row.
            if (vScanJob.InvalidSqlNum >= 0)
            {
                vNewRow[this.colInvalid_sql] = vScanJob.InvalidSqlNum;
            }
            if (vScanJob.ProblemSqlNum >= 0)
            {
                vNewRow[this.colProblem_sql] = vScanJob.ProblemSqlNum;
            }
            if (vScanJob.ComplexSqlNum >= 0)
            {
                vNewRow[this.colComplex_sql] = vScanJob.ComplexSqlNum;
            }
            if (vScanJob.SimpleSqlNum >= 0)
            {
                vNewRow[this.colSimple_sql] = vScanJob.SimpleSqlNum;
            }
            if (vScanJob.JobSize >= 0)
            {
                vNewRow[this.colFile_size] = vScanJob.JobSize;
            }

            vNewRow[this.colStart_time] = vScanJob.StartScanTime;

            vNewRow[this.colDuration] = vScanJob.DurationScanTime;

            vNewRow[this.colComments] = vScanJob.Comments;

            // hide edit column in each, SkipDeleteError
            vNewRow[this.colSkipDeleteError] = false;

            // The connection profile is set only when the row is created. DataSet_UpdateScanJob
            // never rewrites it, and neither does SkipDeleteError.
            vNewRow[this.colConnectionProfileForPA] = vScanJob.TelsanixPARepo_ConnectionProfileForPA;

            // The row is attached only after every cell is filled, so the grid never sees a
            // half-built job.
            aTable.Rows.Add(vNewRow);
        }

        /// <summary>
        /// Rewrites the cells of an existing job row from a ScanJob. An unknown JobID returns
        /// silently. The processing list, SkipDeleteError and the connection profile are left
        /// untouched here.
        /// </summary>
        private void DataSet_UpdateScanJob(object aItem)
        {
            ScanJob vScanJob = (ScanJob)aItem;

            // The row must exist
            DataRow vFoundRow = FindJob(vScanJob.JobID);

            if (vFoundRow == null)
            {
                return;
            }

            vFoundRow[this.colJobType] = vScanJob.JobType;
            vFoundRow[this.colJobSubType] = vScanJob.JobSubType;
            vFoundRow[this.colObjectOwner] = vScanJob.PathORSchema;
            vFoundRow[this.colObjectName] = vScanJob.Name;

            // Unlike the add path, there is no comparison with CommandCurrentSchema here. A
            // parsing schema equal to it is therefore shown as text after an update.
            if (vScanJob.ParsingSchema == string.Empty || vScanJob.ParsingSchema == null)
            {
                vFoundRow[this.colSchema] = string.Empty;
            }
            else
            {
                vFoundRow[this.colSchema] = vScanJob.ParsingSchema;
            }

            if (vScanJob.EliminSQL < 0)
            {
                vFoundRow[this.colEliDupSql] = 0;
            }
            else
            {
                vFoundRow[this.colEliDupSql] = vScanJob.EliminSQL;
            }
            vFoundRow[this.colStatus] = vScanJob.Status;

            vFoundRow[this.colProgress] = vScanJob.Progress;

            // A negative count does not overwrite the cell, so the last known value survives. For
            // example, a row showing 12 invalid SQLs still shows 12 after an update that carries
            // -1.
            if (vScanJob.InvalidSqlNum >= 0)
            {
                vFoundRow[this.colInvalid_sql] = vScanJob.InvalidSqlNum;
            }
            if (vScanJob.ProblemSqlNum >= 0)
            {
                vFoundRow[this.colProblem_sql] = vScanJob.ProblemSqlNum;
            }
            if (vScanJob.ComplexSqlNum >= 0)
            {
                vFoundRow[this.colComplex_sql] = vScanJob.ComplexSqlNum;
            }
            if (vScanJob.SimpleSqlNum >= 0)
            {
                vFoundRow[this.colSimple_sql] = vScanJob.SimpleSqlNum;
            }
            if (vScanJob.JobSize >= 0)
            {
                vFoundRow[this.colFile_size] = vScanJob.JobSize;
            }

            vFoundRow[this.colStart_time] = vScanJob.StartScanTime;

            vFoundRow[this.colDuration] = vScanJob.DurationScanTime;

            vFoundRow[this.colComments] = vScanJob.Comments;
        }

        /// <summary>
        /// Handles the scan stage of a job. It swaps the scan markers (waiting, scanning, aborting)
        /// shown in the row, then refreshes status, progress, counts and times. The kind of
        /// processing is taken from the first element of aJobProcessing only.
        /// </summary>
        private void DataSet_UpdateScanJobProgress(object aItem, TListOfJobProcessing aJobProcessing)
        {
            ScanJob vScanJob = (ScanJob)aItem;

            // The row must exist
            DataRow vFoundRow = FindJob(vScanJob.JobID);

            if (vFoundRow == null)
            {
                return;
            }

            // Every case first removes all three scan markers and then adds at most one new
            // marker, so a row never shows two scan stages at once. The completed cases only
            // remove markers.
            switch (aJobProcessing.ListOfElement[0])
            {
                case TJobProcessing.WaitingForScan:
                    // When the grid has no handle yet, the marker change is skipped, but the cell
                    // updates below the switch still run.
                    if (grdScanJobs.IsHandleCreated)
                    {
                        // remove all the progress of waiting for scan, running scan, aborting
                        grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_JobID),
                            vScanJob.JobID,
                            new TListOfJobProcessing(
                            TJobProcessing.WaitingForScan,
                            TJobProcessing.Scanning,
                            TJobProcessing.Aborting
                            ));

                        // display waiting for scan progress
                        grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_AddJobProgress_JobID),
                            vScanJob.JobID,
                            new TListOfJobProcessing(TJobProcessing.WaitingForScan));
                    }
                    break;

                // Aborting replaces whichever scan marker was shown with the aborting marker. It
                // uses the same remove-then-add order as the other cases.
                case TJobProcessing.Aborting:
                    if (grdScanJobs.IsHandleCreated)
                    {
                        // remove all the progress of waiting for scan, running scan, aborting
                        grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_JobID),
                            vScanJob.JobID,
                            new TListOfJobProcessing(
                            TJobProcessing.WaitingForScan,
                            TJobProcessing.Scanning,
                            TJobProcessing.Aborting
                            ));

                        // add aborting progress
                        grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_AddJobProgress_JobID),
                            vScanJob.JobID,
                            new TListOfJobProcessing(TJobProcessing.Aborting));
                    }
                    break;

                // AbortCompleted only clears the scan markers, which leaves the row with none of
                // the three.
                case TJobProcessing.AbortCompleted:
                    if (grdScanJobs.IsHandleCreated)
                    {
                        // remove all the progress of waiting for scan, running scan, aborting
                        grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_JobID),
                            vScanJob.JobID,
                            new TListOfJobProcessing(
                            TJobProcessing.WaitingForScan,
                            TJobProcessing.Scanning,
                            TJobProcessing.Aborting
                            ));
                    }
                    break;

                // Scanning replaces any waiting or aborting marker with the scanning marker.
                case TJobProcessing.Scanning:
                    if (grdScanJobs.IsHandleCreated)
                    {
                        // remove all the progress of waiting for scan, running scan, aborting
                        grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_JobID), vScanJob.JobID,
                            new TListOfJobProcessing(
                            TJobProcessing.WaitingForScan,
                            TJobProcessing.Scanning,
                            TJobProcessing.Aborting
                            ));

                        // display running scan progress
                        grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_AddJobProgress_JobID),
                            vScanJob.JobID,
                            new TListOfJobProcessing(TJobProcessing.Scanning));
                    }
                    break;

                // ScanCompleted clears the scan markers without adding one. The finished state
                // then shows through the status cell instead of a marker.
                case TJobProcessing.ScanCompleted:
                    if (grdScanJobs.IsHandleCreated)
                    {
                        // remove all the progress of waiting for scan, running scan, aborting
                        grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_JobID),
                            vScanJob.JobID,
                            new TListOfJobProcessing(
                            TJobProcessing.WaitingForScan,
                            TJobProcessing.Scanning,
                            TJobProcessing.Aborting
                            ));
                    }
                    break;

                // Any other processing kind leaves the markers unchanged but still falls through
                // to the status and progress updates.
                default:
                    break;
            }

            // Check result
            if (vScanJob.Status == TScanJobStatus.Completed &&
                ((vFoundRow[this.colStatus].ToString() == TScanJobStatus.UpgradingCompleted.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.PatchingCompleted.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.TSAECompleted.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.TSAECompletedOneOrMorePhase.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.Recommended.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.Analyzed.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.SendingToAIM.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.SendingToUI.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.AutoAcceptCompleted.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.ImpactAnalysisCompleted.ToString())))
            {
                // Do nothing
            }
            else
            {
                // This branch is reached by any status other than Completed. It is also reached by
                // Completed when the row holds a status outside the ten listed ones.
                vFoundRow[this.colStatus] = vScanJob.Status;
            }

            // Progress and the two time cells are always overwritten. The counts are written only
            // when they are zero or more, as in the other update paths.
            vFoundRow[this.colProgress] = vScanJob.Progress;

            if (vScanJob.InvalidSqlNum >= 0)
            {
                vFoundRow[this.colInvalid_sql] = vScanJob.InvalidSqlNum;
            }
            if (vScanJob.ProblemSqlNum >= 0)
            {
                vFoundRow[this.colProblem_sql] = vScanJob.ProblemSqlNum;
            }
            if (vScanJob.ComplexSqlNum >= 0)
            {
                vFoundRow[this.colComplex_sql] = vScanJob.ComplexSqlNum;
            }
            if (vScanJob.SimpleSqlNum >= 0)
            {
                vFoundRow[this.colSimple_sql] = vScanJob.SimpleSqlNum;
            }
            if (vScanJob.JobSize >= 0)
            {
                vFoundRow[this.colFile_size] = vScanJob.JobSize;
            }

            vFoundRow[this.colStart_time] = vScanJob.StartScanTime;

            vFoundRow[this.colDuration] = vScanJob.DurationScanTime;
        }

        /// <summary>
        /// Handles the phase that generates the scanned SQL. It only swaps the GenerateScannedSQL
        /// marker and never writes cells. The row lookup serves only to stop when the job is no
        /// longer listed.
        /// </summary>
        private void DataSet_UpdateJobProgress(object aItem, TListOfJobProcessing aJobProcessing)
        {
            ScanJob vScanJob = (ScanJob)aItem;

            // The row must exist
            DataRow vFoundRow = FindJob(vScanJob.JobID);

            if (vFoundRow == null)
            {
                return;
            }

            switch (aJobProcessing.ListOfElement[0])
            {
                case TJobProcessing.GenerateScannedSQL:
                    // Without a grid handle, the method returns at once, because there is no work
                    // after the switch.
                    if (!grdScanJobs.IsHandleCreated)
                    {
                        return;
                    }
                    // Remove all progresses
                    grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_JobID),
                        vScanJob.JobID,
                        new TListOfJobProcessing(
                        TJobProcessing.GenerateScannedSQL
                        ));

                    // Display progress
                    grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_AddJobProgress_JobID),
                        vScanJob.JobID,
                        new TListOfJobProcessing(TJobProcessing.GenerateScannedSQL));
                    return;

                // The completed notice removes the marker and adds nothing, which leaves the row
                // without a generation marker.
                case TJobProcessing.GenerateScannedSQLCompleted:
                    if (grdScanJobs.IsHandleCreated)
                    {
                        // Remove all progresses
                        grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_JobID),
                            vScanJob.JobID,
                            new TListOfJobProcessing(
                            TJobProcessing.GenerateScannedSQL
                            ));
                    }
                    return;

                // Processing kinds not handled here are ignored.
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles the workflow phases, BMF creation and sending. The marker change happens only
        /// when the row does not already show any of the requested items. Afterwards the status
        /// guard runs and progress is refreshed, whether or not a marker changed.
        /// </summary>
        private void DataSet_UpdateWorkflowJobProgress(object aItem, TListOfJobProcessing aJobProcessing)
        {
            ScanJob vScanJob = (ScanJob)aItem;

            // The row must exist
            DataRow vFoundRow = FindJob(vScanJob.JobID);

            if (vFoundRow == null)
            {
                return;
            }

            // This reads the row's current processing list. For example, if the row already shows
            // CreatingBMF and another CreatingBMF notice arrives, the remove and add calls are
            // skipped. Completed notices normally pass this check, because their own values are
            // never added as markers.
            bool vAlreadyShowsProcessing = GetCurrentJobProcess(vScanJob.JobID).IsExistAny(aJobProcessing);

            if (grdScanJobs.IsHandleCreated)
            {
                if (!vAlreadyShowsProcessing)
                {
                    switch (aJobProcessing.ListOfElement[0])
                    {
                        // Creating BMF clears any earlier BMF marker and then shows a fresh one.
                        // Removing first keeps the row to a single CreatingBMF entry.
                        case TJobProcessing.CreatingBMF:
                            if (!grdScanJobs.IsHandleCreated)
                            {
                                break;
                            }
                            // Remove all progresses
                            grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_JobID),
                                vScanJob.JobID,
                                new TListOfJobProcessing(
                                TJobProcessing.CreatingBMF
                                ));

                            // Display progress
                            grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_AddJobProgress_JobID),
                                vScanJob.JobID,
                                new TListOfJobProcessing(TJobProcessing.CreatingBMF));
                            break;

                        // The BMF completion notice removes the CreatingBMF marker and adds
                        // nothing in its place.
                        case TJobProcessing.CreatingBMFCompleted:
                            if (!grdScanJobs.IsHandleCreated)
                            {
                                break;
                            }
                            // remove progress
                            grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_JobID),
                                vScanJob.JobID,
                                new TListOfJobProcessing(TJobProcessing.CreatingBMF));
                            break;

                        // Sending follows the same remove-then-add order, using the
                        // SendingToUIAorAIM marker.
                        case TJobProcessing.SendingToUIAorAIM:
                            if (!grdScanJobs.IsHandleCreated)
                            {
                                break;
                            }
                            // Remove all progresses
                            grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_JobID),
                                vScanJob.JobID,
                                new TListOfJobProcessing(
                                TJobProcessing.SendingToUIAorAIM
                                ));

                            // Display progress
                            grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_AddJobProgress_JobID),
                                vScanJob.JobID,
                                new TListOfJobProcessing(TJobProcessing.SendingToUIAorAIM));
                            break;

                        // The sending completion notice only removes the SendingToUIAorAIM marker.
                        case TJobProcessing.SendingToUIAorAIMCompleted:
                            if (grdScanJobs.IsHandleCreated)
                            {
                                // remove progress
                                grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_RemoveAllJobProgress_JobID),
                                    vScanJob.JobID,
                                    new TListOfJobProcessing(TJobProcessing.SendingToUIAorAIM));
                            }
                            break;

                        default:
                            break;
                    }
                }
            }

            // Check Result (Only for display the status back to registered after a certain status)
            if (vScanJob.Status == TScanJobStatus.Completed &&
                ((vFoundRow[this.colStatus].ToString() == TScanJobStatus.UpgradingCompleted.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.PatchingCompleted.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.TSAECompleted.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.TSAECompletedOneOrMorePhase.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.Recommended.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.Analyzed.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.SendingToAIM.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.SendingToUI.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.AutoAcceptCompleted.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.ImpactAnalysisCompleted.ToString())))
            {
                // Do nothing
            }
            else
            {
                vFoundRow[this.colStatus] = vScanJob.Status;
            }

            // Progress is refreshed even when the marker step was skipped because the row already
            // showed the processing.
            vFoundRow[this.colProgress] = vScanJob.Progress;
        }

        /// <summary>
        /// Handles deletion notices. Here the status cell is updated before the markers, so the
        /// status still changes when the grid has no handle and the method returns early.
        /// </summary>
        private void DataSet_UpdateScanJobStatus(object aItem, TListOfJobProcessing aJobProcessing)
        {
            ScanJob vScanJob = (ScanJob)aItem;

            // The row must exist
            DataRow vFoundRow = FindJob(vScanJob.JobID);

            if (vFoundRow == null)
            {
                return;
            }

            // Check Result (Only for display the status back to registered after a certain status)
            if (vScanJob.Status == TScanJobStatus.Completed &&
                ((vFoundRow[this.colStatus].ToString() == TScanJobStatus.UpgradingCompleted.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.PatchingCompleted.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.TSAECompleted.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.TSAECompletedOneOrMorePhase.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.Recommended.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.Analyzed.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.SendingToAIM.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.SendingToUI.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.AutoAcceptCompleted.ToString()) ||
                    (vFoundRow[this.colStatus].ToString() == TScanJobStatus.ImpactAnalysisCompleted.ToString())))
            {
                // Do nothing
            }
            else
            {
                vFoundRow[this.colStatus] = vScanJob.Status;
            }

            // The first element of aJobProcessing picks the deletion stage. Both delete markers
            // are removed before anything is added.
            switch (aJobProcessing.ListOfElement[0])
            {
                // DeletingAll clears both Deleting and DeletingAll and then shows only the
                // DeletingAll marker.
                case TJobProcessing.DeletingAll:
                    if (!grdScanJobs.IsHandleCreated)
                    {
                        return;
                    }
                    // Remove all progresses
                    grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                            DataSet_RemoveAllJobProgress_JobID),
                        vScanJob.JobID,
                        new TListOfJobProcessing(
                        TJobProcessing.Deleting,
                        TJobProcessing.DeletingAll
                        ));

                    // Display progress
                    grdScanJobs.Invoke(new delegate_UpdateJobProcessing(DataSet_AddJobProgress_JobID),
                        vScanJob.JobID,
                        new TListOfJobProcessing(TJobProcessing.DeletingAll));
                    return;

                case TJobProcessing.Deleting:
                    if (!grdScanJobs.IsHandleCreated)
                    {
                        return;
                    }
                    // Remove all progresses
                    grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                            DataSet_RemoveAllJobProgress_JobID),
                        vScanJob.JobID,
                        new TListOfJobProcessing(
                        TJobProcessing.Deleting,
                        TJobProcessing.DeletingAll
                        ));

                    // Display progress
                    grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                            DataSet_AddJobProgress_JobID),
                        vScanJob.JobID,
                        new TListOfJobProcessing(new TJobProcessing[1])
                        );
                    return;

                // A failed delete only removes the delete markers. The row itself stays in the
                // table, showing whatever status was written above.
                case TJobProcessing.DeleteFailed:
                    if (grdScanJobs.IsHandleCreated)
                    {
                        // remove progress
                        grdScanJobs.Invoke(new delegate_UpdateJobProcessing(
                                DataSet_RemoveAllJobProgress_JobID),
                            vScanJob.JobID,
                            new TListOfJobProcessing(
                            TJobProcessing.Deleting,
                            TJobProcessing.DeletingAll
                            ));
                    }
                    return;

                default:
                    break;
            }
        }

        /// <summary>
        /// Removes the rows of every job in a group, found by JobID. Jobs without a row are
        /// skipped, and so are rows already marked Deleted or Detached, which the table no longer
        /// holds as live rows.
        /// </summary>
        private void DataSet_ScanJobsDelete(object aGrp)
        {
            Group vGrp = (Group)aGrp;

            // BeginDataUpdate and EndDataUpdate bracket the loop, so the grid view refreshes once
            // for the whole batch instead of once for each removed row.
            this.grdViewScanJob.BeginDataUpdate();

            foreach (ScanJob vSJ in vGrp.getScanJobsList())
            {
                DataRow vFoundRow = FindJob(vSJ.JobID);
                if (vFoundRow != null)
                {
                    if (vFoundRow.RowState != DataRowState.Deleted && vFoundRow.RowState != DataRowState.Detached)
                    {
                        this.tblScanJob.Rows.Remove(vFoundRow);
                    }
                }
            }

            this.grdViewScanJob.EndDataUpdate();
        }

        /// <summary>
        /// Appends SQL rows from a List of TSQL. A null aItem adds nothing. Each statement becomes
        /// one row with localized text for its flags and classification.
        /// </summary>
        private void DataSet_AddSQLs(object aItem)
        {
            DataTable aTable = this.tblSqls;

            if (aItem != null)
            {
                this.grdViewScanJob.BeginDataUpdate();

                foreach (TSQL s in (aItem as List<TSQL>))
                {
                    DataRow NewSQLs = aTable.NewRow();

                    // The displayed label numbers statements from one, using SQLID + 1. For
                    // example, SQLID 0 is formatted into rcScannerUI.SqlName as "1".
                    NewSQLs[this.colSQL] = string.Format(rcScannerUI.SqlName,  (s.SQLID + 1).ToString());

                    // When the statement has no name, the name cell reuses the same generated
                    // label as the column above.
                    NewSQLs[this.colSQLName] = (s.SQLName == string.Empty) ? string.Format(rcScannerUI.SqlName, (s.SQLID + 1).ToString()) : s.SQLName;

                    NewSQLs[colSQLID] = s.SQLID;

                    // The conversion flag is stored as localized text rather than as a boolean.
                    if (s.HasConversion)
                    {
                        NewSQLs[colHasConversion] = rcScannerUI.True;
                    }
                    else
                    {
                        NewSQLs[colHasConversion] = rcScannerUI.False;
                    }

                    // The classification is stored as localized text, and
                    // ClassificationStringToType maps that text back. Any value other than the
                    // four listed cases leaves the cell unassigned.
                    switch (s.ClassificationType)
                    {
                        case TClassificationType.COMPLEX:
                            NewSQLs[colSQLClassification] = rcScannerUI.Complex;
                            break;

                        case TClassificationType.PROBLEMATIC:
                            NewSQLs[colSQLClassification] = rcScannerUI.Problematic;
                            break;

                        case TClassificationType.SIMPLE:
                            NewSQLs[colSQLClassification] = rcScannerUI.Simple;
                            break;

                        case TClassificationType.INVALID:
                            NewSQLs[colSQLClassification] = rcScannerUI.Invalid;
                            break;
                    }

                    // Line and column pass through DisplayFormat.ToDisplay before being stored, so
                    // the cells hold display values rather than the raw positions.
                    NewSQLs[colLine] = DisplayFormat.ToDisplay(s.Line);
                    NewSQLs[colColumn] = DisplayFormat.ToDisplay(s.Col);
                    NewSQLs[colUserComments] = s.UserComments.ToString();

                    // A cost of -1 is left out, so the cost cell stays unassigned for that
                    // statement.
                    if (s.SQLRunCost != -1)
                    {
                        NewSQLs[colCost] = s.SQLRunCost;
                    }

                    aTable.Rows.Add(NewSQLs);
                }

                this.grdViewScanJob.EndDataUpdate();
            }
        }

        /// <summary>
        /// Turns the localized classification text stored by DataSet_AddSQLs back into the enum. It
        /// compares in the order Complex, Invalid, Problematic, Simple. Text that matches none of
        /// them, null included, gives UNKNOWN.
        /// </summary>
        private TClassificationType ClassificationStringToType(string str)
        {
            if (str == rcScannerUI.Complex)
            {
                return TClassificationType.COMPLEX;
            }

            if (str == rcScannerUI.Invalid)
            {
                return TClassificationType.INVALID;
            }

            if (str == rcScannerUI.Problematic)
            {
                return TClassificationType.PROBLEMATIC;
            }

            if (str == rcScannerUI.Simple)
            {
                return TClassificationType.SIMPLE;
            }

            return TClassificationType.UNKNOWN;
        }

        /// <summary>
        /// Moves focus to the first row of the given view. The completion handlers call it through
        /// a delegate on the grid's thread.
        /// </summary>
        private void GridView_ShowFirstRow(GridView gv)
        {
            gv.MoveFirst();
        }

        /// <summary>
        /// Starts a group-list load. It drops the current groups and raises FIsGettingGroupList,
        /// then refreshes the actions on the control's thread if the handle still exists.
        /// </summary>
        private object Return_GroupsWaitingUpdate()
        {
            TLogMessage.SendLog(LogCategory.PACCELERATOR, "Do Return_GroupsWaitingUpdate");

            // The list is set to null so that the next Return_GroupsUpdate treats its batch as the
            // first one and assigns it directly.
            this.ucGroupList.Groups = null;
            this.FIsGettingGroupList = true;

            // Check if the user closed during the sending back

            if (this.IsHandleCreated)
            {
                Invoke(new delegate_GeneralProc(this.UpdateActions));
            }
            return null;
        }

        /// <summary>
        /// Receives one batch of groups. The first batch after the reset becomes the list, and
        /// later batches are appended group by group. For example, a reset followed by batches of 3
        /// and 2 groups leaves 5 groups. aGroups must be a Groups object, or vGrps is null and the
        /// loop fails.
        /// </summary>
        private object Return_GroupsUpdate(object aGroups)
        {
            TLogMessage.SendLog(LogCategory.PACCELERATOR, "Do Return_GroupsUpdate");

            Groups vGrps = (aGroups as Groups);

            if (this.ucGroupList.Groups == null)
            {
                this.ucGroupList.Groups = vGrps;
            }
            else
            {
                for (int i = 0; i < vGrps.Count; i++)
                {
                    this.ucGroupList.Groups.AddGroup(vGrps.GetGroup(i));
                }
            }

            // The list view is refreshed after each batch, so groups appear while loading is still
            // running.
            this.ucGroupList.RefreshGroupList();

            if (this.IsHandleCreated)
            {
                Invoke(new delegate_GeneralProc(this.UpdateActions));
            }
            return null;
        }

        /// <summary>
        /// Finishes a group-list load. If no batch arrived, an empty Groups is put in place so the
        /// list is never left null. FIsGettingGroupList is cleared before UpdateActions runs, so
        /// the actions see that loading has finished.
        /// </summary>
        private object Return_GroupsCompleteUpdate()
        {
            TLogMessage.SendLog(LogCategory.PACCELERATOR, "Do Return_GroupsCompleteUpdate");

            // Make sure the list is always available
            if (this.ucGroupList.Groups == null)
            {
                this.ucGroupList.Groups = new Groups();
            }

            FIsGettingGroupList = false;

            if (this.IsHandleCreated)
            {
                Invoke(new delegate_GeneralProc(this.UpdateActions));
            }

            // Make sure the list is always available
            if (this.ucGroupList.Groups == null)
            {
                this.ucGroupList.Groups = new Groups();
            }

            return null;
        }

        /// <summary>
        /// Starts a job-list load. It raises FIsGettingScanJobList, empties the job table on the
        /// grid's thread, and then refreshes the actions.
        /// </summary>
        private object Return_ScanJobsWaitToUpdate()
        {
            TLogMessage.SendLog(LogCategory.PACCELERATOR, "Do Return_ScanJobsWaitToUpdate");
            this.FIsGettingScanJobList = true;
            if (this.grdScanJobs.IsHandleCreated)
            {
                grdScanJobs.Invoke(new delegate_GeneralProc(this.DataSet_ClearScanJobs));
            }

            // Check if the user closed during the sending back
            if (this.IsHandleCreated)
            {
                Invoke(new delegate_GeneralProc(this.UpdateActions));
            }
            return null;
        }

        /// <summary>
        /// Receives a group's jobs and adds each one to the grid on the grid's thread. A job is
        /// added only when its group is the one currently selected in ucGroupList, so jobs of other
        /// groups are dropped. Duplicate JobIDs are ignored by DataSet_AddScanJob.
        /// </summary>
        private object Return_ScanJobsUpdate(object aGrp)
        {
            TLogMessage.SendLog(LogCategory.PACCELERATOR, "Do Return_ScanJobsUpdate");

            Group vGrp = (Group)aGrp;
            
            foreach (ScanJob vJob in vGrp.getScanJobsList())
            {
                // The selected group is re-read for every job. If the selection changes during the
                // loop, the remaining jobs of the old group are no longer added.
                if (vGrp.GroupID == this.ucGroupList.SelectedGroup.GroupID && this.grdScanJobs.IsHandleCreated)
                {
                    this.grdScanJobs.Invoke(new delegate_AddItem(DataSet_AddScanJob), vJob);
                }
            }

            if (this.IsHandleCreated)
            {
                this.Invoke(new delegate_GeneralProc(this.UpdateActions));
            }

            return null;
        }

        /// <summary>
        /// Finishes a job-list load. The flag is cleared first, so it is reset even when the
        /// control's handle is gone and the method returns early.
        /// </summary>
        private object Return_ScanJobsCompleteUpdate()
        {
            TLogMessage.SendLog(LogCategory.PACCELERATOR, "Do Return_ScanJobsCompleteUpdate");

            FIsGettingScanJobList = false;

            // Check if the user closed during the sending back
            if (!this.IsHandleCreated)
                return null;

            // With rows present, the first row is focused. With an empty table, the SQL
            // information pane is reset to BlankSQLInformation so that no earlier job's details
            // remain.
            if (tblScanJob.Rows.Count != 0)
            {
                this.grdScanJobs.Invoke(new delegate_GridViewShowFirstRow(this.GridView_ShowFirstRow), this.grdViewScanJob);
            }
            else
            {
                // Clear the HTML
                this.htmlSQLInfo.UpdateAndGenerateHtml(HTMLFilePrefix.Scanner, this.BlankSQLInformation);
            }

            this.Invoke(new delegate_GeneralProc(this.UpdateActions));

            return null;
        }

        /// <summary>
        /// Finishes a delete-all request. It empties the job table on the grid's thread, refreshes
        /// the grid view, clears FIsDeletingAllJobs and then updates the actions.
        /// </summary>
        private object Return_ScanJobsCompleteDeleteAll()
        {
            TLogMessage.SendLog(LogCategory.PACCELERATOR, "Do Return_ScanJobsCompleteDeleteAll");

            if (grdScanJobs.IsHandleCreated)
            {
                grdScanJobs.Invoke(new delegate_GeneralProc(DataSet_ClearScanJobs));
                grdViewScanJob.RefreshData();
            }

            this.FIsDeletingAllJobs = false;

            // Check if the user closed during the sending back
            if (this.IsHandleCreated)
            {
                Invoke(new delegate_GeneralProc(this.UpdateActions));
            }
            return null;
        }

        /// <summary>
        /// Handles a failed group-list load. It clears FIsGettingGroupList so that actions waiting
        /// on loading become available again, focuses the first job row if any rows exist, and
        /// refreshes the actions.
        /// </summary>
        private object Return_GroupsCannotbeRetrievedUpdate(object AErrorObj)
        {
            TLogMessage.SendLog(LogCategory.PACCELERATOR, "Do Return_GroupsCannotbeRetrievedUpdate");

            TNonDispatchCOMError vError = (TNonDispatchCOMError)AErrorObj;

            FIsGettingGroupList = false;

            if (tblScanJob.Rows.Count != 0)
            {
                this.grdScanJobs.Invoke(new delegate_GridViewShowFirstRow(this.GridView_ShowFirstRow), this.grdViewScanJob);
            }

            this.Invoke(new delegate_GeneralProc(this.UpdateActions));

            return null;
        }

        /// <summary>
        /// Handles a job that could not be scanned by only refreshing the actions. The table and
        /// the row markers are left as they are.
        /// </summary>
        private object Return_ScanJobCannotbeScannedUpdate(object AErrorObj)
        {
            TLogMessage.SendLog(LogCategory.PACCELERATOR, "Do Return_ScanJobCannotbeScannedUpdate");

            this.Invoke(new delegate_GeneralProc(this.UpdateActions));

            return null;
        }
    }
}
