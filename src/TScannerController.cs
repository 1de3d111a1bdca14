/*
 * Connects the scanner screens to the scan engine: UI commands become XML command envelopes, and
 * engine replies become UI actions. ProcessUIRequest runs a command synchronously through
 * ExecuteInEngine and parses the results itself, while ProcessUIRequest_Dispatcher only queues
 * work, and ProcessGetXML builds the envelope for those queued commands. ProcessEngineRequest
 * passes each reply, with its command and the context that was queued, to HandleXMLReturn, which
 * picks a return handler; each handler maps the reply's message type (UpdatingData, Error, Data,
 * Complete) to a TScannerControllerActions value sent through ExecuteInUI. One instance is shared
 * through getScannerController, and FJobsDeleted carries deleted jobs from reply to reply within
 * one delete run. Workflow requests are forwarded to other modules' controllers through
 * ExecuteInControllerImmediately.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Xml;
using Quest.Tuning.Interface.UI;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common;
using Quest.Tuning.Common.DebugLog;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.Common;
using System.Windows.Forms;
using Quest.Tuning.Common.Business.CollectUserStatistics;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;
using Quest.Tuning.Common.Business.DebugLog;
using System.IO;
using System.Xml.Schema;

namespace Quest.Tuning.Oracle.Scanner
{
    /// <summary>
    /// Scanner controller built on TWinBaseController; the overrides below supply the base
    /// controller's per-command hooks for UI, dispatcher, engine, controller and abort requests,
    /// and the private methods do the work for each command.
    /// </summary>
    public class TScannerController : TWinBaseController
    {
        /// <summary>
        /// Names used by attachtoXMLCommand to build the envelope: a root element named "Command"
        /// whose "Name" attribute selects the engine operation and whose "Type" attribute is always
        /// set to C_CommandOracle.
        /// </summary>
        private const String C_Command = "Command";
        private const String C_CommandName = "Name";
        private const String C_CommandType = "Type";
        private const string C_CommandOracle = "Oracle";

        /// <summary>
        /// Reports the base controller's in-processing flag; ProcessControllerRequest reads the
        /// same flag to decide whether the program may terminate.
        /// </summary>
        public bool IsAnyJobInProcessing
        {
            get
            {
                return base.IsAnyJobInProcessing_BaseController;
            }
        }

        private enum TScannerCommandType
        {
            Invalid,
            Groups,
            Group,
            ScanJobs,
            ScanJob,
            ScanJob_Progress,
            ScanJob_Complete,
            SQLs,
            SQL
        };
        private enum StatusType
        {
            Idle, Scanning
        }
        /// <summary>
        /// The single shared instance, created on the first call to getScannerController and never
        /// replaced afterwards.
        /// </summary>
        private static TScannerController FScannerController = null;

        /// <summary>
        /// Jobs confirmed deleted so far in the current ScanJob_Delete run, keyed by JobID.
        /// ProcessGetXML empties it when it builds a delete command, returnScanJobDelete adds to it
        /// on each Data reply and empties it on Complete, so an error partway through can report
        /// what was already deleted.
        /// </summary>
        private Group FJobsDeleted;

        /// <summary>
        /// Private, so instances come only from getScannerController. Registers
        /// TConnectionManager.FormCheckProfile as the dispatcher's profile check as part of
        /// construction, before anything can be queued through this instance.
        /// </summary>
        private TScannerController(Quest.Tuning.Common.Business.TExecuteInUI aExecuteInUI)
            : base(TMessageLocation.LocScanner, aExecuteInUI, 1)
        {
            FJobsDeleted = new Group();
            base.SetDispatcherProfileCheckDelegate(new TDispatcherOraProfileCheckDelegate(TConnectionManager.FormCheckProfile));
        }

        ~TScannerController()
        {

        }
        /// <summary>
        /// Returns the shared controller, creating it on the first call; aExecuteInUI is used only
        /// by that first call, and the argument of every later call is ignored.
        /// </summary>
        public static TScannerController getScannerController(Quest.Tuning.Common.Business.TExecuteInUI aExecuteInUI)
        {
            if (FScannerController == null)
            {
                FScannerController = new TScannerController(aExecuteInUI);
            }
            return FScannerController;
        }
        /// <summary>
        /// Handles each reply to ScanGroups_Request. Progress, dispatch-error and completion states
        /// hand back the Groups that was queued, whereas Data builds a fresh Groups from the reply
        /// XML, so the UI receives the new data as a separate object rather than as an updated
        /// aGroups.
        /// </summary>
        private void returnScanGroups(Groups aGroups, string aXML)
        {
            TMessageType messType = TXMLOperator.getMessageType(aXML);
            switch (messType)
            {

                case TMessageType.UpdatingData:
                    ExecuteInUI(TScannerControllerActions.ScanGroups_WaitToUpdate, aGroups);
                    break;
                case TMessageType.Error:
                    ExecuteInUI(TScannerControllerActions.ScanGroups_CannotDispatchToRetrieve, aGroups);
                    break;
                case TMessageType.Data:
                    // A Data reply may still be an engine error document; isErrorMessage
                    // recognises it, and the handler reports that error and returns before any
                    // parsing is attempted.
                    Exception error = this.isErrorMessage(aXML);
                    if (error != null)
                    {
                        ExecuteInUI(TScannerControllerActions.ScanGroups_CannotbeRetrieved, error);
                        return;
                    }
                    Groups groups = new Groups(aXML);
                    ExecuteInUI(TScannerControllerActions.ScanGroups_Update, groups);
                    break;
                case TMessageType.Complete:
                    ExecuteInUI(TScannerControllerActions.ScanGroups_CompleteUpdate, aGroups);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles each reply to ScanJob_Delete, moving jobs out of aGroup as the engine confirms
        /// them. For example, deleting jobs 1, 2 and 3 with a first Data reply listing 1 and 2
        /// leaves FJobsDeleted holding 1 and 2 and aGroup holding 3; an error reply after that
        /// reports 1 and 2 as deleted and 3 as not deleted.
        /// </summary>
        private void returnScanJobDelete(Group aGroup, string aXML)
        {
            List<ScanJob> ivScanJobList = null;
            TMessageType messageType = TXMLOperator.getMessageType(aXML);
            switch (messageType)
            {

                case TMessageType.UpdatingData:
                    ExecuteInUI(TScannerControllerActions.ScanJobs_WaittoDelete, aGroup);
                    break;
                case TMessageType.Error:
                    ExecuteInUI(TScannerControllerActions.ScanJobs_CannotDispatchToDelete, aGroup);
                    break;
                case TMessageType.Data:
                    // An error payload names the job that failed; the jobs not yet deleted stay
                    // in aGroup, so the UI can retry them.
                    TScanDeleteJobError deleteError = this.isScanDeleteErrorMessage(aXML);
                    if (deleteError != null)
                    {
                        // The error object is given both job sets here, so the UI receives the
                        // deleted and the remaining jobs together in one object.
                        deleteError.JobsDeleted = FJobsDeleted;
                        deleteError.JobsNotDeleted = aGroup;
                        ExecuteInUI(TScannerControllerActions.ScanJobs_CannotDelete, deleteError);
                        return;
                    }
                    Group DeletedJobList = new Group(aXML);
                    ExecuteInUI(TScannerControllerActions.ScanJobs_Delete, DeletedJobList);
                    ivScanJobList = DeletedJobList.getScanJobsList();
                    // Each job named in the reply is added to FJobsDeleted and removed from aGroup
                    // by its JobID, so across several Data replies aGroup shrinks to the jobs
                    // still pending.
                    for (int i = 0; i < ivScanJobList.Count; i++)
                    {
                        FJobsDeleted.ScanJobs.Add(DeletedJobList.getScanJobsList()[i].JobID, DeletedJobList.getScanJobsList()[i]);
                        aGroup.ScanJobs.Remove(DeletedJobList.getScanJobsList()[i].JobID);
                    }
                    break;
                case TMessageType.Complete:
                    ExecuteInUI(TScannerControllerActions.ScanJobs_CompleteDelete, aGroup);
                    // Emptied after the completion notice so the next delete run starts from
                    // nothing; ProcessGetXML also clears it when the next delete command is built.
                    FJobsDeleted.ScanJobs.Clear();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles replies to ScanJob_DeleteALL. Unlike returnScanJobDelete it keeps no
        /// FJobsDeleted record and leaves aGroup unchanged; a Data reply is parsed into a new Group
        /// that is passed to the UI as the deleted list.
        /// </summary>
        private void returnScanJobDeleteALL(Group aGroup, string aXML)
        {
            TMessageType messType = TXMLOperator.getMessageType(aXML);
            switch (messType)
            {

                case TMessageType.UpdatingData:
                    ExecuteInUI(TScannerControllerActions.ScanJobs_WaittoDeleteALL, aGroup);
                    break;
                case TMessageType.Error:
                    ExecuteInUI(TScannerControllerActions.ScanJobs_CannotDispatchToDeleteALL, aGroup);
                    break;
                case TMessageType.Data:
                    Exception error = this.isErrorMessage(aXML);
                    if (error != null)
                    {
                        ExecuteInUI(TScannerControllerActions.ScanJobs_CannotDeleteALL, error);
                        return;
                    }
                    Group DeletedJobList = new Group(aXML);
                    ExecuteInUI(TScannerControllerActions.ScanJobs_DeleteALL, DeletedJobList);
                    break;
                case TMessageType.Complete:
                    ExecuteInUI(TScannerControllerActions.ScanJobs_CompleteDeleteALL, aGroup);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles replies to ScanJobs_Request by filling the queued Group in place from each Data
        /// reply, so ScanJobs_Update and ScanJobs_CompleteUpdate both hand the UI the same object
        /// the request was made with.
        /// </summary>
        private void returnScanJobsINGroup(Group aGroup, string aXML)
        {
            TMessageType messType = TXMLOperator.getMessageType(aXML);
            switch (messType)
            {
                case TMessageType.UpdatingData:
                    ExecuteInUI(TScannerControllerActions.ScanJobs_WaitToUpdate, aGroup);
                    break;
                case TMessageType.Error:
                    ExecuteInUI(TScannerControllerActions.ScanGroups_CannotDispatchToRetrieve, aGroup);
                    break;
                case TMessageType.Data:
                    Exception error = this.isErrorMessage(aXML);
                    if (error != null)
                    {
                        ExecuteInUI(TScannerControllerActions.ScanJobs_CannotDispatchToRetreve, error);
                        return;
                    }
                    // Each Data reply is merged into the queued group rather than replacing it, so
                    // several Data replies build up one group.
                    aGroup.FillDatafromXML(aXML);
                    ExecuteInUI(TScannerControllerActions.ScanJobs_Update, aGroup);
                    break;
                case TMessageType.Complete:
                    ExecuteInUI(TScannerControllerActions.ScanJobs_CompleteUpdate, aGroup);
                    break;
                default:
                    break;
            }
            ;
        }

        /// <summary>
        /// Logs every abort reply and reacts only to Complete or Aborted, telling the UI to clear
        /// abort progress for the group; progress, error and data replies produce no UI action at
        /// all.
        /// </summary>
        private void returnAbortScan(Group aGroup, string aXML)
        {
            TLogMessage.SendLog(LogCategory.ScanSQL, "returnAbortScan: " + aXML);
            TMessageType messType = TXMLOperator.getMessageType(aXML);

            if (((messType == TMessageType.Complete) || (messType == TMessageType.Aborted)) == true)
            {
                ExecuteInUI(TScannerControllerActions.ScanJobs_CompleteAbort_ClearAbortingJobProgress, aGroup);
            }

        }

        /// <summary>
        /// Handles replies to ScanJob_Insert. ScanJob_CannotBeAdded is sent both for a dispatch
        /// error, carrying the CommonScanGroup, and for an error document in a Data reply, carrying
        /// the Exception, so the UI side of that action receives either type.
        /// </summary>
        private void returnScanJobInsert(CommonScanGroup aGroup, string aXML)
        {
            TMessageType messageType = TXMLOperator.getMessageType(aXML);
            switch (messageType)
            {
                case TMessageType.UpdatingData:
                    ExecuteInUI(TScannerControllerActions.ScanJob_WaitToAdd, aGroup);
                    break;
                case TMessageType.Error:
                    ExecuteInUI(TScannerControllerActions.ScanJob_CannotBeAdded, aGroup);
                    break;
                case TMessageType.Data:
                    Exception error = this.isErrorMessage(aXML);
                    if (error != null)
                    {
                        ExecuteInUI(TScannerControllerActions.ScanJob_CannotBeAdded, error);
                        return;
                    }
                    // The added jobs come from a new CommonScanGroup parsed from the reply, not
                    // from the group that was queued.
                    ExecuteInUI(TScannerControllerActions.ScanJob_Add, new CommonScanGroup(aXML));
                    break;
                case TMessageType.Complete:
                    ExecuteInUI(TScannerControllerActions.ScanJob_CompleteAdd, aGroup);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Handles replies to ScanJob_DoCreateBMFScript one job at a time: UpdatingData sends a
        /// wait action for each job in the queued group, and Data sends a processing action for
        /// each job in the group parsed from the reply. Error and Complete replies fall to the
        /// default case and send nothing.
        /// </summary>
        private void ReturnCreateBMFScript(Group aGroup, string aXML)
        {
            TMessageType messType = TXMLOperator.getMessageType(aXML);
            switch (messType)
            {
                case TMessageType.UpdatingData:
                    foreach (ScanJob s in aGroup.getScanJobsList())
                    {
                        ExecuteInUI(TScannerControllerActions.CreateBMFScript_Wait, s);
                    }
                    break;
                case TMessageType.Data:
                    Exception error = this.isErrorMessage(aXML);
                    if (error != null)
                    {
                        ExecuteInUI(TScannerControllerActions.CreateBMFScript_Error, error);
                        return;
                    }
                    Group returnedGroup = new Group(aXML);
                    foreach (ScanJob s in returnedGroup.getScanJobsList())
                    {
                        ExecuteInUI(TScannerControllerActions.CreateBMFScript_Processing, s);
                    }
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Collects the contents of every STATEMENTS element in the reply, in document order, into
        /// one STATEMENTS document returned through aStatsXML. For example, two sections holding
        /// &lt;A/&gt; and &lt;B/&gt; give
        /// "&lt;STATEMENTS&gt;&lt;A/&gt;&lt;B/&gt;&lt;/STATEMENTS&gt;". Returns true only when
        /// something was collected, so a reply whose STATEMENTS elements are all empty counts as
        /// having none.
        /// </summary>
        private bool IsUIAorAIMxml(string aXML, ref string aStatsXML)
        {
            aStatsXML = String.Empty;

            using (var stringReader = new StringReader(aXML))
            using (XmlReader myReader = XmlReader.Create(stringReader))
            {
                // The first Read positions the reader; each pass of the loop then uses
                // MoveToContent to skip the declaration, whitespace and comments before testing
                // for an element.
                myReader.Read();
                StringBuilder XMLContainer = new StringBuilder();

                do
                {
                    myReader.MoveToContent();
                    if (myReader.NodeType == XmlNodeType.Element)
                    {
                        // A failure while reading a section is logged here and not rethrown from
                        // this block.
                        try
                        {
                            switch (myReader.Name)
                            {
                                case "STATEMENTS":
                                    // Read through a subtree reader, which leaves the reader on
                                    // the section's end, so the following Read reaches a section
                                    // placed right after it.
                                    using (XmlReader vSection = myReader.ReadSubtree())
                                    {
                                        vSection.MoveToContent();
                                        XMLContainer.Append(vSection.ReadInnerXml());
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            //probably missing content but should resume anyway
                            TLogMessage.SendException(LogCategory.ScanSQL, ex);
                        }
                    }
                } while (myReader.Read());

                aStatsXML = XMLContainer.ToString();
            }

            // Wrapping happens only when something was found, so aStatsXML stays empty otherwise
            // and the return value can test it directly.
            if (aStatsXML != string.Empty)
            {
                aStatsXML = String.Format("<STATEMENTS>{0}</STATEMENTS>", aStatsXML);
                TLogMessage.SendLog(LogCategory.ScanSQL, aStatsXML);
            }

            return aStatsXML != string.Empty;
        }

        private string GetFirstParsingUser(string aXML)
        {
            using (var stringReader = new StringReader(aXML))
            using (XmlReader myReader = XmlReader.Create(stringReader))
            {
                myReader.Read();

                do
                {
                    myReader.MoveToContent();
                    if (myReader.NodeType == XmlNodeType.Element)
                    {
                        try
                        {
                            switch (myReader.Name)
                            {
                                case "PARSINGUSER":
                                    return TXMLOperator.readNodeValue(myReader);
                                default:
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            //probably missing content but should resume anyway
                            TLogMessage.SendException(LogCategory.ScanSQL, ex);

                        }
                    }
                } while (myReader.Read());
            }

            return string.Empty;
        }

        /// <summary>
        /// Handles replies to ScanJob_DoUIAorAIM. A Data reply that carries STATEMENTS sections is
        /// not shown per job; it is forwarded as a WFSJobToUIAorAIM to the controller named by the
        /// group's WorkflowDestination, together with the profile and schema from the queued
        /// request. Any other Data reply sends one processing action per returned job.
        /// </summary>
        private void ReturnDoUIAorAIM(Struct_UIAorAIM aGI, string aXML)
        {
            TMessageType messType = TXMLOperator.getMessageType(aXML);
            switch (messType)
            {
                case TMessageType.UpdatingData:
                    foreach (ScanJob s in aGI.Group.getScanJobsList())
                    {
                        ExecuteInUI(TScannerControllerActions.DoUIAorAIM_Wait, s);
                    }
                    break;
                case TMessageType.Data:

                    Exception error = this.isErrorMessage(aXML);
                    if (error != null)
                    {
                        ExecuteInUI(TScannerControllerActions.DoUIAorAIM_Error, error);
                        return;
                    }

                    // For scanned SQLS linked to UI XMl, call WFS to get details

                    string StatsXML = "";

                    if (IsUIAorAIMxml(aXML, ref StatsXML) == true)
                    {
                        //using statistics tool
                        WFSJobToUIAorAIM g2uia;

                        // g2uia is a struct local declared without new, so C# requires every one
                        // of its fields to be assigned before it is passed on; a field added to
                        // WFSJobToUIAorAIM must be set here as well.
                        g2uia.StatsXML = StatsXML;
                        g2uia.ConProfile = aGI.ConProfile;
                        // The parsing user sent onward is the schema chosen in the original
                        // request, not a value read from the reply.
                        g2uia.ParsingUser = aGI.Schema;
                        g2uia.SourceModule = TBaseCommon.ProductModule.Scanner;

                        // The target controller comes from aGI.Group.WorkflowDestination, set by
                        // whoever built the request; the same field decides the usage event in
                        // ProcessUsageStatisticsCollection.
                        this.ExecuteInControllerImmediately(aGI.Group.WorkflowDestination, WorkflowControllerCommandType.WorkflowController_SendJobToGI, g2uia);
                        // Ends the case here, so a forwarded reply skips the per-job processing
                        // actions below.
                        break;
                    }


                    Group returnedGroup = new Group(aXML);
                    foreach (ScanJob s in returnedGroup.getScanJobsList())
                    {
                        ExecuteInUI(TScannerControllerActions.DoUIAorAIM_Processing, s);
                    }
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Handles GenerateJobReport_Request replies after logging each one in full. A Data reply
        /// is loaded into the first job of the queued group, so that group must hold at least one
        /// job, and the UI then receives the same group.
        /// </summary>
        private void ReturnGenerateJobReport(Group aGroup, string aXML)
        {
            TLogMessage.SendLog(LogCategory.ScanSQL, "ReturnGenerateJobReport: " + aXML);
            TMessageType messType = TXMLOperator.getMessageType(aXML);
            switch (messType)
            {

                case TMessageType.UpdatingData:
                    ExecuteInUI(TScannerControllerActions.Report_Job_WaitToGenerate, aGroup);
                    break;
                case TMessageType.Data:
                    Exception error = this.isErrorMessage(aXML);
                    if (error != null)
                    {
                        ExecuteInUI(TScannerControllerActions.Report_Job_CannotGenerate, error);
                        return;
                    }
                    aGroup.getScanJobsList()[0].FillfromXML(aXML);
                    ExecuteInUI(TScannerControllerActions.Report_Job_Update, aGroup);
                    break;
                case TMessageType.Error:
                    ExecuteInUI(TScannerControllerActions.Report_Job_CannotGenerate, aGroup);
                    break;
                case TMessageType.Complete:
                    ExecuteInUI(TScannerControllerActions.Report_Job_Complete, aGroup);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Same flow as ReturnGenerateJobReport but with the Report_SQL actions; both reports go to
        /// the engine under one command name and are told apart here only by which request was
        /// queued.
        /// </summary>
        private void ReturnGenerateSQLReport(Group aGroup, string aXML)
        {
            TLogMessage.SendLog(LogCategory.ScanSQL, "ReturnGenerateSQLReport: " + aXML);
            TMessageType messType = TXMLOperator.getMessageType(aXML);
            switch (messType)
            {

                case TMessageType.UpdatingData:
                    ExecuteInUI(TScannerControllerActions.Report_SQL_WaitToGenerate, aGroup);
                    break;
                case TMessageType.Error:
                    ExecuteInUI(TScannerControllerActions.Report_SQL_CannotGenerate, aGroup);
                    break;
                case TMessageType.Data:
                    Exception error = this.isErrorMessage(aXML);
                    if (error != null)
                    {
                        ExecuteInUI(TScannerControllerActions.Report_SQL_CannotGenerate, error);
                        return;
                    }
                    aGroup.getScanJobsList()[0].FillfromXML(aXML);
                    ExecuteInUI(TScannerControllerActions.Report_SQL_Update, aGroup);
                    break;
                case TMessageType.Complete:
                    ExecuteInUI(TScannerControllerActions.Report_SQL_Complete, aGroup);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles replies to SQLList_Request queued through the dispatcher; the synchronous
        /// SQLList_Request in ProcessUIRequest parses its results separately.
        /// </summary>
        private void ReturnGetSQLList(Group aGroup, string aXML)
        {
            TLogMessage.SendLog(LogCategory.ScanSQL, "ReturnGetSQLListSQLReport: " + aXML);
            TMessageType messType = TXMLOperator.getMessageType(aXML);
            switch (messType)
            {

                case TMessageType.UpdatingData:
                    ExecuteInUI(TScannerControllerActions.SQLList_WaitToUpdate, aGroup);
                    break;
                case TMessageType.Error:
                    ExecuteInUI(TScannerControllerActions.SQLList_CannotUpdate, aGroup);
                    break;
                case TMessageType.Data:
                    Exception error = this.isErrorMessage(aXML);
                    if (error != null)
                    {
                        ExecuteInUI(TScannerControllerActions.SQLList_CannotUpdate, error);
                        return;
                    }
                    //filling in the query result can be iterated into: SQL IDs, XMLs and other queryable data
                    //grab the SQL ID only here
                    aGroup.getScanJobsList()[0].SQLs.Clear();
                    aGroup.getScanJobsList()[0].FillfromXML(aXML);
                    ExecuteInUI(TScannerControllerActions.SQLList_Update, aGroup);
                    break;
                case TMessageType.Complete:
                    ExecuteInUI(TScannerControllerActions.SQLList_CompleteUpdate, aGroup);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles one job's share of a ScanJob_Scan reply; HandleXMLReturn calls it once for each
        /// job in the queued context. There is no default case, so message types other than the
        /// four below do nothing.
        /// </summary>
        private void returnScanJob(ScanJob aScanJob, string aXML)
        {
            TLogMessage.SendLog(LogCategory.ScanSQL, "returnScanJob: " + aXML);
            TMessageType messType = TXMLOperator.getMessageType(aXML);
            switch (messType)
            {
                case TMessageType.UpdatingData:
                    // The status is set on the job object itself, so the UI sees WaitingForScan
                    // when it reads the job passed with the wait action.
                    aScanJob.Status = TScanJobStatus.WaitingForScan;
                    ExecuteInUI(TScannerControllerActions.ScanJob_WaitToScan, aScanJob);
                    break;
                case TMessageType.Error:
                    ExecuteInUI(TScannerControllerActions.ScanJob_CannotDispatchToScan, aScanJob);
                    break;
                case TMessageType.Data:
                    Exception error = this.isErrorMessage(aXML);
                    if (error != null)
                    {
                        ExecuteInUI(TScannerControllerActions.ScanJob_CannotScan, error);
                        return;
                    }
                    // The reply is merged into the queued ScanJob, which the Scanning action then
                    // carries to the UI.
                    aScanJob.FillfromXML(aXML);
                    ExecuteInUI(TScannerControllerActions.ScanJob_Scanning, aScanJob);
                    break;
                case TMessageType.Complete:
                    ExecuteInUI(TScannerControllerActions.ScanJob_CompleteScan, aScanJob);
                    // On completion one usage event is sent per classified SQL; the static
                    // CurrentSQLClassification is set before every collect call, so those two
                    // statements must stay in this order. For example, SimpleSqlNum 3 and
                    // ComplexSqlNum 1 send three Simple events and then one Complex event; a count
                    // of zero sends none for that class.
                    for (int i = 0; i < aScanJob.SimpleSqlNum; i++)
                    {
                        ScanSQLCustomUsageStatistics.CurrentSQLClassification = TClassificationType.Simple;
                        ScanSQLCustomUsageStatistics.Collect_UsageStatistics_Custom_ScanSQL_SQL_Classification();
                    }
                    for (int i = 0; i < aScanJob.ComplexSqlNum; i++)
                    {
                        ScanSQLCustomUsageStatistics.CurrentSQLClassification = TClassificationType.Complex;
                        ScanSQLCustomUsageStatistics.Collect_UsageStatistics_Custom_ScanSQL_SQL_Classification();
                    }
                    for (int i = 0; i < aScanJob.InvalidSqlNum; i++)
                    {
                        ScanSQLCustomUsageStatistics.CurrentSQLClassification = TClassificationType.Invalid;
                        ScanSQLCustomUsageStatistics.Collect_UsageStatistics_Custom_ScanSQL_SQL_Classification();
                    }
                    for (int i = 0; i < aScanJob.ProblemSqlNum; i++)
                    {
                        ScanSQLCustomUsageStatistics.CurrentSQLClassification = TClassificationType.Problem;
                        ScanSQLCustomUsageStatistics.Collect_UsageStatistics_Custom_ScanSQL_SQL_Classification();
                    }
                    break;
            }
        }

        private void returnSQLs(Group aGroup, string aXML)
        {
            aGroup.FillDatafromXML(aXML);
            ExecuteInUI(TScannerControllerActions.SQLs_Update, aGroup);
            ExecuteInUI(TScannerControllerActions.SQLs_CompleteUpdate, aGroup);
        }

        private void returnSQL(string aXML)
        {
            ExecuteInUI(TScannerControllerActions.SQL_Updated, new TSQL(aXML));
        }

        private void returnComplete(int JobRequestID)
        {

        }

        /// <summary>
        /// Queues ScanGroups_Request as one dispatcher entry with an empty profile name and the
        /// Groups as its context; the last argument is the execute-immediately flag, as in
        /// ExecuteDispatchCommand.
        /// </summary>
        private void getScanGroups(Groups aGroups)
        {
            base.ExecuteInDispatcher(new string[] { "" }, new object[] { TScannerUIActions.ScanGroups_Request }, new object[] { aGroups }, true);
        }

        /// <summary>
        /// Goes through ExecuteDispatchCommand in single mode, so the whole group becomes one
        /// immediate dispatcher entry with an empty profile name.
        /// </summary>
        private void DeleteScanJobs(Group aGroup)
        {
            this.ExecuteDispatchCommand(aGroup, TScannerUIActions.ScanJob_Delete, false, true);
        }

        /// <summary>
        /// Queued directly rather than through ExecuteDispatchCommand, as one immediate entry with
        /// an empty profile name.
        /// </summary>
        private void DeleteALLScanJobs(Group aGroup)
        {
            base.ExecuteInDispatcher(new string[] { "" }, new object[] { TScannerUIActions.ScanJob_DeleteALL }, new object[] { aGroup }, true);
        }

        /// <summary>
        /// Uses the CommonScanGroup overload of ExecuteDispatchCommand in single mode: one
        /// immediate entry with an empty profile name.
        /// </summary>
        private void InsertScanJobs(CommonScanGroup aGroup)
        {
            this.ExecuteDispatchCommand(aGroup, TScannerUIActions.ScanJob_Insert, false, true);
        }

        /// <summary>
        /// Single-mode dispatch; ScanJob_DoCreateBMFScript reaches the default branch there and so
        /// runs under the group's own ConnectionProfile.
        /// </summary>
        private void CreateBMFScript(Group aGroup)
        {
            this.ExecuteDispatchCommand(aGroup, TScannerUIActions.ScanJob_DoCreateBMFScript, false, true);
        }

        /// <summary>
        /// The profile comes from aGI.ConProfile rather than from the group inside aGI, and the
        /// whole structure is queued as the context so ReturnDoUIAorAIM can read its schema and
        /// destination.
        /// </summary>
        private void DoUIAorAIM(Struct_UIAorAIM aGI)
        {
            base.ExecuteInDispatcher(new string[] { aGI.ConProfile }, new object[] { TScannerUIActions.ScanJob_DoUIAorAIM }, new object[] { aGI }, true);
        }

        private void getScanJobs(Group aGroup)
        {
            base.ExecuteInDispatcher(new string[] { "" }, new object[] { TScannerUIActions.ScanJobs_Request }, new object[] { aGroup }, true);
        }
        /// <summary>
        /// Queued with an empty profile name; each reply reaches ReturnGetSQLList through
        /// HandleXMLReturn.
        /// </summary>
        private void GetSQLList(Group aGroup)
        {
            base.ExecuteInDispatcher(new string[] { "" }, new object[] { TScannerUIActions.SQLList_Request }, new object[] { aGroup }, true);
        }
        /// <summary>
        /// Handed to the base controller's abort handling; the engine's answer comes back through
        /// HandleXMLReturn to returnAbortScan, and ProcessAbortRequest holds the rule for which
        /// queued scan entries are moved on.
        /// </summary>
        private void AbortScan(Group aGroup)
        {
            base.AbortAndReturn(TScannerUIActions.ScanJob_AbortScanning, aGroup);
        }

        private string getSQL(Group aGroup)
        {
            return aGroup.toXML();
        }

        /// <summary>
        /// Queues a Group command either as one dispatcher entry (single mode) or as one entry per
        /// job (batch mode). The profile for each entry depends on the action: delete and report
        /// requests use an empty name, ScanJob_Scan uses the group's profile array from
        /// ConnectionProfileToArray, and any other action uses the group's single
        /// ConnectionProfile.
        /// </summary>
        private void ExecuteDispatchCommand(Group aGroup, TScannerUIActions aAction, bool aBatchMode, bool aExecImmediately)
        {
            if (!aBatchMode)
            {
                switch (aAction)
                {

                    case TScannerUIActions.ScanJob_Delete:
                    case TScannerUIActions.GenerateJobReport_Request:
                    case TScannerUIActions.GenerateSQLReport_Request:
                        base.ExecuteInDispatcher(new string[] { "" }, new object[] { aAction }, new object[] { aGroup }, aExecImmediately);
                        break;

                    default:
                        if (aAction == TScannerUIActions.ScanJob_Scan)
                            base.ExecuteInDispatcher(aGroup.ConnectionProfileToArray(), new object[] { aAction }, new object[] { aGroup }, aExecImmediately);
                        else
                            base.ExecuteInDispatcher(new string[] { aGroup.ConnectionProfile }, new object[] { aAction }, new object[] { aGroup }, aExecImmediately);
                        break;
                }
            }
            else
            {
                // Parallel arrays: index i of each holds the profile, action and context for job
                // i. Only one of the two profile arrays is filled, depending on whether the action
                // is ScanJob_Scan, and only that one is passed to the dispatcher.
                String[] connectionList = new string[aGroup.ScanJobs.Count];
                String[][] connectionListscan = new string[aGroup.ScanJobs.Count][];
                Object[] actionList = new object[aGroup.ScanJobs.Count];
                Object[] contextList = new object[aGroup.ScanJobs.Count];

                int index = 0;
                foreach (ScanJob job in aGroup.getScanJobsList())
                {
                    // Each job gets its own sub-group carrying the parent's GroupID and
                    // ConnectionProfile, so every entry, and every reply to it, concerns exactly
                    // one job. For example, scanning a group of three jobs queues three entries,
                    // each with a one-job group as context.
                    Group subGroup = new Group();
                    subGroup.GroupID = aGroup.GroupID;
                    subGroup.ConnectionProfile = aGroup.ConnectionProfile;
                    subGroup.ScanJobs.Add(job.JobID, job);

                    switch (aAction)
                    {

                        case TScannerUIActions.ScanJob_Delete:
                        case TScannerUIActions.GenerateJobReport_Request:
                        case TScannerUIActions.GenerateSQLReport_Request:
                            connectionList[index] = "";
                            break;

                        default:
                            // For a scan, each entry takes the first element of the sub-group's
                            // ConnectionProfileToArray result, which is itself a string array,
                            // matching the jagged array passed for scans below.
                            if (aAction == TScannerUIActions.ScanJob_Scan)
                                connectionListscan[index] = subGroup.ConnectionProfileToArray()[0];
                            else
                                connectionList[index] = subGroup.ConnectionProfile;
                            break;
                    }


                    actionList[index] = aAction;
                    contextList[index] = subGroup;
                    index++;
                }

                // Scans pass the jagged profile array and every other action the flat one, so the
                // dispatcher overload used follows the action.
                if (aAction != TScannerUIActions.ScanJob_Scan)
                {
                    base.ExecuteInDispatcher(connectionList, actionList, contextList, aExecImmediately);
                }
                else
                {
                    base.ExecuteInDispatcher(connectionListscan, actionList, contextList, aExecImmediately);

                }

                connectionListscan = null;
                connectionList = null;
                actionList = null;
                contextList = null;
            }
        }

        /// <summary>
        /// CommonScanGroup version, where every entry uses an empty profile name. In batch mode
        /// each job is put into a CloneWithoutJobs copy of the group, giving one single-job entry
        /// per job; in single mode the whole group is one entry.
        /// </summary>
        private void ExecuteDispatchCommand(CommonScanGroup aGroup, TScannerUIActions aAction, bool aBatchMode, bool aExecImmediately)
        {
            if (!aBatchMode)
            {
                base.ExecuteInDispatcher(new string[] { "" }, new object[] { aAction }, new object[] { aGroup }, aExecImmediately);
            }
            else
            {
                List<String> connectionList = new List<string>();
                ArrayList actionList = new ArrayList();
                ArrayList contextList = new ArrayList();

                foreach (CommonScanJob ivJob in aGroup.CommonScanJobs)
                {
                    CommonScanGroup subGroup = (CommonScanGroup)aGroup.CloneWithoutJobs();
                    subGroup.CommonScanJobs.Add(ivJob);

                    connectionList.Add("");
                    actionList.Add(aAction);
                    contextList.Add(subGroup);
                }

                base.ExecuteInDispatcher(connectionList.ToArray(), actionList.ToArray(), contextList.ToArray(), aExecImmediately);
                connectionList = null;
                actionList = null;
                contextList = null;
            }
        }

        /// <summary>
        /// The only batch-mode call here, and not immediate: each job in the group is queued as its
        /// own dispatcher entry.
        /// </summary>
        private void scanScanJob(Group aGroup)
        {
            ExecuteDispatchCommand(aGroup, TScannerUIActions.ScanJob_Scan, true, false);
        }

        private string addScanGroup(Group aGroup)
        {
            return aGroup.toXML();
        }

        /// <summary>
        /// Workflow hand-offs: these forward the prepared structure straight to another module's
        /// controller (the Inspector here, the Lab and the Queue below) without going through the
        /// scan engine.
        /// </summary>
        private void OpenJobInInspector(WFSOpenJobInInsp aWFStruct)
        {
            base.ExecuteInControllerImmediately(TMessageLocation.LocInspector, WorkflowControllerCommandType.WorkflowController_GotoInspectorPostJob, aWFStruct);
        }

        private void OpenSQLInInspector(WFSOpenSQLInInsp aWFStruct)
        {
            base.ExecuteInControllerImmediately(TMessageLocation.LocInspector, WorkflowControllerCommandType.WorkflowController_GotoInspectorPostSQL, aWFStruct);
        }

        private void OptimizeSQLinSQLab(WFSSQLToLab aWFStruct)
        {
            base.ExecuteInControllerImmediately(TMessageLocation.LocLab, WorkflowControllerCommandType.WorkflowController_SQLLabOptimizeSQLs, aWFStruct);
        }

        /// <summary>
        /// Both report requests are queued as one immediate entry with an empty profile name;
        /// ProcessGetXML and attachtoXMLCommand give them the same engine command.
        /// </summary>
        private void GenerateJobReport(Group aGroup)
        {
            this.ExecuteDispatchCommand(aGroup, TScannerUIActions.GenerateJobReport_Request, false, true);
        }
        private void GenerateSQLReport(Group aGroup)
        {
            this.ExecuteDispatchCommand(aGroup, TScannerUIActions.GenerateSQLReport_Request, false, true);
        }

        private void OptimizeSQLinQueue(WFSSQLinQueue aWFStruct)
        {
            base.ExecuteInControllerImmediately(TMessageLocation.LocQueue, WorkflowControllerCommandType.WorkfowController_SQLQueueOptimizeSQLs, aWFStruct);
        }

        /// <summary>
        /// Tries to load the reply as an engine error document; when loadXML accepts it, the loaded
        /// TNonDispatchCOMError is returned as the Exception, otherwise null, so callers test for
        /// null before parsing data.
        /// </summary>
        private Exception isErrorMessage(string aXML)
        {
            TNonDispatchCOMError ivScanCOMError = new TNonDispatchCOMError();

            if (ivScanCOMError.loadXML(aXML) == true)
            {
                return ivScanCOMError;
            }

            return null;
        }
        /// <summary>
        /// Delete-specific variant returning TScanDeleteJobError, whose deleted and not-deleted job
        /// lists are filled in afterwards by returnScanJobDelete.
        /// </summary>
        private TScanDeleteJobError isScanDeleteErrorMessage(string aXML)
        {
            TScanDeleteJobError ivScanCOMError = new TScanDeleteJobError();

            if (ivScanCOMError.loadXML(aXML) == true)
            {
                return ivScanCOMError;
            }

            return null;
        }

        private XmlDocument encodeGetSQLs(ScanJob aScanJob)
        {
            return null;
        }

        private void decodeSQLs(XmlNode aNode)
        {
        }

        private void decodeSQL(XmlNode aNode)
        {

        }

        private void decodeScanJob(XmlNode aNode)
        {

        }

        private void decodeScanJobs(XmlNode aNode)
        {

        }

        private void returnScanningStatus(int JobID, string aStatus)
        {
            ScanJob ivScanJob = new ScanJob();
            ivScanJob.JobID = JobID;
            ExecuteInUI(TScannerControllerActions.ScanJob_Scanning, ivScanJob);
        }

        private void SaveLayout(String strFileName, Control sender)
        {
            SaveLayout SaveL = new SaveLayout();
            SaveL.SaveFormLayout(strFileName, sender);
        }
        private void LoadLayout(String strFileName, Control sender)
        {
            SaveLayout SaveL = new SaveLayout();
            SaveL.LoadFormLayout(strFileName, sender);
        }

        /// <summary>
        /// Wraps a payload in the engine's command envelope. For example, ScanJob_Delete with a
        /// group document gives a Command element with Name "ScanDeleteJobs" and Type "Oracle"
        /// holding a copy of that document's root element. An empty aXML gives the envelope with no
        /// child, and an action missing from the switch gets no Name attribute.
        /// </summary>
        private string attachtoXMLCommand(object aCommand, string aXML)
        {
            Quest.Tuning.Common.Foundation.SecurityXmlDocument xmlDoc = new Quest.Tuning.Common.Foundation.SecurityXmlDocument();
            if (aXML != "")
            {
                xmlDoc.LoadXml(aXML);
            }
            // The payload's root is kept while a new document is built for the envelope; the root
            // is copied into that document at the end.
            XmlNode content = xmlDoc.DocumentElement;

            //create a command node
            xmlDoc = null;
            xmlDoc = new Quest.Tuning.Common.Foundation.SecurityXmlDocument();
            XmlElement root = xmlDoc.CreateElement(C_Command);
            xmlDoc.AppendChild(root);

            TScannerUIActions ivAction = (TScannerUIActions)aCommand;
            switch (ivAction)
            {
                case TScannerUIActions.SQLs_Check:
                    root.SetAttribute(C_CommandName, "ScanCheckSQLs");
                    break;
                case TScannerUIActions.ScanGroup_Add:
                    root.SetAttribute(C_CommandName, "ScanCreateGroup");
                    break;
                case TScannerUIActions.ScanGroup_Modify:
                    root.SetAttribute(C_CommandName, "ScanModifyGroup");
                    break;
                case TScannerUIActions.ScanGroup_Delete:
                    root.SetAttribute(C_CommandName, "ScanDeleteGroup");
                    break;
                case TScannerUIActions.ScanGroups_Request:
                    root.SetAttribute(C_CommandName, "ScanGetGroups");
                    break;
                case TScannerUIActions.ScanJob_Insert:
                    root.SetAttribute(C_CommandName, "ScanAddJobs");
                    break;
                case TScannerUIActions.ScanJob_Update:
                    root.SetAttribute(C_CommandName, "ScanModifyJob");
                    break;
                case TScannerUIActions.ScanSQL_Update:
                    root.SetAttribute(C_CommandName, "ScanModifySQL");
                    break;
                case TScannerUIActions.ScanJobs_Request:
                    root.SetAttribute(C_CommandName, "ScanGetJobs");
                    break;
                case TScannerUIActions.ScanJob_Delete:
                    root.SetAttribute(C_CommandName, "ScanDeleteJobs");
                    break;
                case TScannerUIActions.ScanJob_DeleteALL:
                    root.SetAttribute(C_CommandName, "ScanDeleteAllJobs");
                    break;
                case TScannerUIActions.ScanJob_Scan:
                    root.SetAttribute(C_CommandName, "ScanScanJob");
                    break;
                case TScannerUIActions.ScanJob_UpdateAbortedJob:
                    root.SetAttribute(C_CommandName, "ScanAbortJob");
                    break;
                case TScannerUIActions.SQLList_Request:
                    root.SetAttribute(C_CommandName, "ScanGetSQLList");
                    break;
                case TScannerUIActions.SQL_Request:
                    root.SetAttribute(C_CommandName, "ScanGetSQL");
                    break;
                case TScannerUIActions.InspectorGroups_Request:
                    root.SetAttribute(C_CommandName, TInspectorCommand.GetGroups);
                    break;
                case TScannerUIActions.InspectorJobs_Request:
                    root.SetAttribute(C_CommandName, TInspectorCommand.GetGroupJobs);
                    break;
                case TScannerUIActions.ScanJob_DoCreateBMFScript:
                    root.SetAttribute(C_CommandName, "ScanWFSendToBMF");
                    break;
                case TScannerUIActions.ScanJob_DoUIAorAIM:
                    root.SetAttribute(C_CommandName, "ScanWFSendToGI");
                    break;
                case TScannerUIActions.InspectorJob_RequestGroupIDJobID:
                    root.SetAttribute(C_CommandName, "ScanGetInspGroupIDJobID");
                    break;
                case TScannerUIActions.InspectorJob_RequestGroupIDJobIDSQLID:
                    root.SetAttribute(C_CommandName, "ScanGetInspGroupIDJobIDSQLID");
                    break;
                // Both report kinds share one engine command; only the queued request and its
                // return handler differ.
                case TScannerUIActions.GenerateJobReport_Request:
                case TScannerUIActions.GenerateSQLReport_Request:
                    root.SetAttribute(C_CommandName, "ScanGenerateScannedSQLReport");
                    break;
            }
            // Set after the switch so every envelope carries the Type attribute, whichever Name
            // was chosen or none.
            root.SetAttribute(C_CommandType, C_CommandOracle);
            if (content != null)
            {
                // A node belongs to the XmlDocument that created it, so the payload root must be
                // imported, deeply with all its descendants, before it can be appended to the
                // envelope.
                root.AppendChild(xmlDoc.ImportNode(content, true));
            }
            return xmlDoc.OuterXml;
        }


        /// <summary>
        /// Routes a dispatcher reply to the handler for its command; aMessage is the context that
        /// was queued with the command, so its type follows the command. Commands without a case
        /// here, such as the workflow hand-offs, get no reply handling.
        /// </summary>
        private void HandleXMLReturn(object aCommand, object aMessage, string aXMLReturn)
        {
            TScannerUIActions ivCommand = (TScannerUIActions)aCommand;

            switch (ivCommand)
            {
                case TScannerUIActions.ScanGroups_Request:
                    returnScanGroups((Groups)aMessage, aXMLReturn);
                    break;
                case TScannerUIActions.ScanJob_Delete:
                    returnScanJobDelete((Group)aMessage, aXMLReturn);
                    break;
                case TScannerUIActions.ScanJob_DeleteALL:
                    returnScanJobDeleteALL((Group)aMessage, aXMLReturn);
                    break;
                case TScannerUIActions.ScanJobs_Request:
                    returnScanJobsINGroup((Group)aMessage, aXMLReturn);
                    break;
                case TScannerUIActions.ScanJob_Scan:
                    // Each job in the context receives the same reply; since batch-mode scanning
                    // puts one job in each context, a reply updates just that job.
                    foreach (ScanJob ivScanJob in ((Group)aMessage).ScanJobs.Values)
                    {
                        returnScanJob(ivScanJob, aXMLReturn);
                    }
                    break;
                case TScannerUIActions.ScanJob_AbortScanning:
                    returnAbortScan((Group)aMessage, aXMLReturn);
                    break;
                case TScannerUIActions.ScanJob_Insert:
                    returnScanJobInsert((CommonScanGroup)aMessage, aXMLReturn);
                    break;
                case TScannerUIActions.ScanJob_DoCreateBMFScript:
                    ReturnCreateBMFScript((Group)aMessage, aXMLReturn);
                    break;
                case TScannerUIActions.ScanJob_DoUIAorAIM:
                    ReturnDoUIAorAIM((Struct_UIAorAIM)aMessage, aXMLReturn);
                    break;
                case TScannerUIActions.SQLList_Request:
                    ReturnGetSQLList((Group)aMessage, aXMLReturn);
                    break;
                case TScannerUIActions.GenerateJobReport_Request:
                    ReturnGenerateJobReport((Group)aMessage, aXMLReturn);
                    break;
                case TScannerUIActions.GenerateSQLReport_Request:
                    ReturnGenerateSQLReport((Group)aMessage, aXMLReturn);
                    break;
                default:
                    break;
            }
        }

        #region External Usage Statistics Collection
        /// <summary>
        /// Each method below sends one feature event in the "ScanSQL" category;
        /// ProcessUsageStatisticsCollection decides which ones to send.
        /// </summary>
        private void UsageStatistics_ScanSQL_Main_Scan()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("ScanSQL", "Main ScanSQL Scan");
        }

        private void UsageStatistics_ScanSQL_CreateBMFScript()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("ScanSQL", "ScanSQL CreateBMFScript");
        }

        private void UsageStatistics_ScanSQL_Report_Job()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("ScanSQL", "ScanSQL Report Job");
        }

        private void UsageStatistics_ScanSQL_Report_SQL()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("ScanSQL", "ScanSQL Report SQL");
        }

        private void UsageStatistics_Workflow_ScanSQL_to_InspectSGA()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("ScanSQL", "Workflow ScanSQL to InspectSGA");
        }

        private void UsageStatistics_Workflow_ScanSQL_to_OptimizeIndexes()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("ScanSQL", "Workflow ScanSQL to OptimizeIndexes");
        }

        private void UsageStatistics_MajorUse_ScanSQL()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("ScanSQL", "MajorUse ScanSQL");
        }

        private void UsageStatistics_Workflow_ScanSQL_to_BatchOptimize()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("ScanSQL", "Workflow ScanSQL to BatchOptimize");
        }

        private void UsageStatistics_Workflow_ScanSQL_to_SQLRewrite()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("ScanSQL", "Workflow ScanSQL to SQLRewrite");
        }

        private void UsageStatistics_Workflow_ScanSQL_to_PlanControl()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("ScanSQL", "Workflow ScanSQL to PlanControl");
        }
        #endregion

        /// <summary>
        /// The controller drives a single engine, the instance returned by TScanEng.getScanEng.
        /// </summary>
        public override TSQLTuningBaseCOMWrapper[] ProcessCreateActualCOM()
        {
            return new TSQLTuningBaseCOMWrapper[]{
                TScanEng.getScanEng ()};
        }

        /// <summary>
        /// Synchronous path: builds the payload for the command, wraps it with attachtoXMLCommand,
        /// runs it through ExecuteInEngine and parses the result strings into the object returned
        /// to the UI. Error results are handled first: ScanGroup_Add shows a message box and
        /// returns null, SQL_Request only logs and returns null, and any other command rethrows the
        /// error.
        /// </summary>
        public override object ProcessUIRequest(object aCommand, object aMessage)
        {
            TScannerUIActions ivCommand = (TScannerUIActions)aCommand;

            String aXML = "";
            String aInXML = "";
            Exception lvException;
            Group lvGroup = null;
            JobGroups lvJobGroups = null;
            Jobs lvJobs = null;
            object aMessageReturn = null;

            switch (ivCommand)
            {
                case TScannerUIActions.SQLs_Check:
                case TScannerUIActions.ScanGroup_Add:
                case TScannerUIActions.ScanGroup_Delete:
                case TScannerUIActions.ScanGroup_Modify:
                case TScannerUIActions.ScanJob_Update:
                case TScannerUIActions.ScanSQL_Update:
                case TScannerUIActions.SQLList_Request:
                case TScannerUIActions.SQL_Request:
                case TScannerUIActions.InspectorJob_RequestGroupIDJobID:
                case TScannerUIActions.InspectorJob_RequestGroupIDJobIDSQLID:
                    // These commands must be passed a Group; its XML is the payload, and lvGroup
                    // is kept so later cases can load results back into the same object.
                    lvGroup = (Group)aMessage;
                    aXML = lvGroup.toXML();
                    break;

                case TScannerUIActions.InspectorJobs_Request:
                    aXML = ((JobGroup)aMessage).ToXML();
                    break;
                // Insert sends the CommonScanGroup's XML but collects its result into a new, empty
                // Group.
                case TScannerUIActions.ScanJob_Insert:
                    aXML = ((CommonScanGroup)aMessage).toXML();
                    lvGroup = new Group();
                    break;
                default:
                    break;
            }

            // Commands with no payload case above send an empty payload, which attachtoXMLCommand
            // turns into a bare Command element.
            aInXML = this.attachtoXMLCommand(aCommand, aXML);
            List<String> ivResults = this.ExecuteInEngine(aCommand, aMessage, aInXML);
            //let's check for errors
            foreach (String ivResult in ivResults)
            {
                // Every result is checked before any is parsed, so one error result stops the
                // whole request even when other results hold data.
                lvException = this.isErrorMessage(ivResult);
                if (lvException != null)
                {
                    switch (ivCommand)
                    {
                        case TScannerUIActions.ScanGroup_Add:
                            TLogMessage.SendError(LogCategory.Scanner, lvException.Message);
                            ShowMessage.Error(String.Format(rcScannerCommon.FailedToCreateAJobGroup, lvException.Message), MessageBoxButtons.OK);
                            return null;
                        case TScannerUIActions.SQL_Request:
                            TLogMessage.SendError(LogCategory.Scanner, lvException.Message);
                            return null;
                        default:
                            throw lvException;
                    }
                }
            }

            switch (ivCommand)
            {
                case TScannerUIActions.ScanGroup_Delete:
                    // Only the first result is read for a group delete, and a new Group is built
                    // from it rather than reusing the one sent.
                    aMessageReturn = new Group(ivResults[0].ToString());
                    break;
                case TScannerUIActions.SQLList_Request:
                    if (lvGroup == null)
                    {
                        // unlike ScanGroups_Request, SQLList_Request's results need to load into 1 Group only
                        lvGroup = new Group();
                    }
                    // Loads every result except the last into one group; with results A, B and C
                    // only A and B are read.
                    for (int i = 0; i < ivResults.Count - 1; i++)
                    { // add result of each query 

                        lvGroup.FillDatafromXML(ivResults[i].ToString());

                    }
                    aMessageReturn = lvGroup;
                    break;
                case TScannerUIActions.ScanGroup_Add:
                case TScannerUIActions.ScanGroup_Modify:
                case TScannerUIActions.ScanJob_Update:
                case TScannerUIActions.ScanSQL_Update:
                case TScannerUIActions.InspectorJob_RequestGroupIDJobID:
                case TScannerUIActions.InspectorJob_RequestGroupIDJobIDSQLID:
                    if (lvGroup == null)
                    {
                        lvGroup = new Group();
                    }
                    // Only the first result is loaded, into the Group the caller passed in when
                    // there was one.
                    lvGroup.FillDatafromXML(ivResults[0].ToString());
                    aMessageReturn = lvGroup;
                    break;
                case TScannerUIActions.SQL_Request:
                    // copy the sql over to lvGroup
                    foreach (string ivResult in ivResults)
                    {
                        // lvGroup is the caller's Group, assigned in the first switch for
                        // SQL_Request, so every result is merged into it; at least one job holding
                        // one SQL must come back for the value returned below.
                        lvGroup.FillDatafromXML(ivResult);
                    }
                    //return the first sql in the 1st job
                    aMessageReturn = lvGroup.getScanJobsList()[0].SQLs[0];
                    break;

                case TScannerUIActions.SQLs_Check:
                    lvGroup = new Group(ivResults[0].ToString());
                    // An empty GroupID in the parsed result leaves aMessageReturn unset, so the
                    // method yields null.
                    if (lvGroup.GroupID != "")
                        aMessageReturn = lvGroup;
                    break;

                case TScannerUIActions.ScanJob_Insert:
                    // The fresh Group is emptied and then filled from the first result only.
                    lvGroup.ScanJobs.Clear();
                    lvGroup.FillDatafromXML(ivResults[0].ToString());
                    aMessageReturn = lvGroup;
                    break;
                case TScannerUIActions.InspectorGroups_Request:
                    lvJobGroups = new JobGroups();
                    // Same every-but-the-last rule as SQLList_Request: each result before the last
                    // is loaded into one JobGroups.
                    for (int i = 0; i < ivResults.Count - 1; i++)
                    { // add result of each query 

                        lvJobGroups.LoadFromXML(ivResults[i]);

                    }
                    aMessageReturn = lvJobGroups;
                    break;
                case TScannerUIActions.InspectorJobs_Request:
                    lvJobs = new Jobs();
                    // Likewise, each result before the last is loaded into one Jobs.
                    for (int i = 0; i < ivResults.Count - 1; i++)
                    {
                        lvJobs.LoadInspJobsFromXML(ivResults[i]);
                    }
                    aMessageReturn = lvJobs;
                    break;
                // ScanJobs_Request and any unlisted command still run in the engine but return
                // null.
                case TScannerUIActions.ScanJobs_Request:
                default:
                    break;
            }

            return aMessageReturn;
        }

        public override object ProcessUIRequest_DispatcherLinkup(object aCommand, object aMessage)
        {
            return null;
        }

        /// <summary>
        /// This is the asynchronous path, which only queues work in the dispatcher. Results come
        /// back through ProcessEngineRequest and HandleXMLReturn, and the method always returns
        /// null.
        /// </summary>
        public override object ProcessUIRequest_Dispatcher(object aCommand, object aMessage)
        {
            TScannerUIActions ivCommand = (TScannerUIActions)aCommand;

            switch (ivCommand)
            {
                // Scanning is queued per job through scanScanJob; the other commands here queue
                // the whole object as a single entry.
                case TScannerUIActions.ScanJob_Scan:
                    scanScanJob((Group)aMessage);
                    break;

                case TScannerUIActions.ScanGroups_Request:
                    getScanGroups((Groups)aMessage);
                    break;

                case TScannerUIActions.ScanJob_Delete:
                    DeleteScanJobs((Group)aMessage);
                    break;

                case TScannerUIActions.ScanJobs_Request:
                    getScanJobs((Group)aMessage);
                    break;

                case TScannerUIActions.ScanJob_AbortScanning:
                    AbortScan((Group)aMessage);
                    break;
                case TScannerUIActions.ScanJob_DeleteALL:
                    DeleteALLScanJobs((Group)aMessage);
                    break;

                case TScannerUIActions.ScanJob_Insert:
                    InsertScanJobs((CommonScanGroup)aMessage);
                    break;

                // On this path usage statistics are recorded only for the three workflow
                // hand-offs: the Inspector job view, the queue and the Lab.
                case TScannerUIActions.ScanJob_DoOpenJobInInspector:
                    ProcessUsageStatisticsCollection(aCommand, aMessage);
                    OpenJobInInspector((WFSOpenJobInInsp)aMessage);
                    break;

                case TScannerUIActions.ScanJob_DoOpenSQLInInspector:
                    OpenSQLInInspector((WFSOpenSQLInInsp)aMessage);
                    break;

                case TScannerUIActions.ScanJob_DoCreateBMFScript:
                    CreateBMFScript((Group)aMessage);
                    break;

                case TScannerUIActions.ScanJob_DoUIAorAIM:
                    DoUIAorAIM((Struct_UIAorAIM)aMessage);
                    break;
                case TScannerUIActions.ScanJob_DoOptimizeSQLinQueue:
                    ProcessUsageStatisticsCollection(aCommand, aMessage);
                    OptimizeSQLinQueue((WFSSQLinQueue)aMessage);
                    break;
                case TScannerUIActions.ScanJob_DoOptimizeSQLinSQLab:
                    ProcessUsageStatisticsCollection(aCommand, aMessage);
                    OptimizeSQLinSQLab((WFSSQLToLab)aMessage);
                    break;
                case TScannerUIActions.GenerateJobReport_Request:
                    GenerateJobReport((Group)aMessage);
                    break;
                case TScannerUIActions.GenerateSQLReport_Request:
                    GenerateSQLReport((Group)aMessage);
                    break;
                case TScannerUIActions.SQLList_Request:
                    GetSQLList((Group)aMessage);
                    break;
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Ignores aXML and asks the main controller to mark the scanner tab as active.
        /// </summary>
        public override void ProcessUpdateActiveTab(string aXML)
        {
            this.ExecuteInControllerImmediately(TMessageLocation.LocController, WorkflowControllerCommandType.WorkflowController_SetActiveTabasScanner, null);
        }

        /// <summary>
        /// Handles requests from the workflow controller. Only can_terminate returns a value: a
        /// WFSProgramTerminate that allows termination only while no job is in processing.
        /// terminate forwards aMessage to the engine as the XML, so it must be a string;
        /// ForceToBackground sends the same SetActiveTabasScanner request as
        /// ProcessUpdateActiveTab.
        /// </summary>
        public override object ProcessControllerRequest(object aCommand, object aMessage)
        {
            WorkflowControllerCommandType ivCMD = (WorkflowControllerCommandType)aCommand;

            switch (ivCMD)
            {
                // close_all is passed straight to the UI as CloseAll_Request, with no payload.
                case WorkflowControllerCommandType.WorkflowController_close_all:
                    this.ExecuteInUI(TScannerControllerActions.CloseAll_Request, null);
                    break;
                case WorkflowControllerCommandType.WorkflowController_can_terminate:
                    return new WFSProgramTerminate()
                    {
                        MessageFrom = TMessageLocation.LocScanner,
                        Message = "",
                        AllowedToTerminate = !base.IsAnyJobInProcessing_BaseController
                    };

                case WorkflowControllerCommandType.WorkflowController_terminate:
                    base.ExecuteInEngine(ivCMD, aMessage, (String)aMessage);
                    break;

                case WorkflowControllerCommandType.WorkflowController_ForceToBackground:
                    this.ExecuteInControllerImmediately(TMessageLocation.LocController, WorkflowControllerCommandType.WorkflowController_SetActiveTabasScanner, null);
                    break;
                case WorkflowControllerCommandType.WorkflowController_OnQutChecking:
                    break;
                default:
                    break;
            }

            return null;

        }

        public override object ProcessBroadcastRequest(object aCommand, object aMessage)
        {
            return null;
        }

        /// <summary>
        /// Builds the command envelope for dispatcher-queued commands. Most serialise the queued
        /// object and wrap it under the same action; ScanJob_Scan with RestoredXML is wrapped as
        /// ScanJob_UpdateAbortedJob instead, giving the "ScanAbortJob" command. Commands not listed
        /// return an empty string.
        /// </summary>
        public override string ProcessGetXML(object aCommand, object aMessage, TGetXMLType aGetXMLType)
        {
            String aXML = "";

            TScannerUIActions ivCommand = (TScannerUIActions)aCommand;


            switch (ivCommand)
            {
                case TScannerUIActions.ScanJob_Scan:
                    if (aGetXMLType == TGetXMLType.RestoredXML)
                    {
                        aXML = ((Group)aMessage).toXML();
                        aXML = this.attachtoXMLCommand(TScannerUIActions.ScanJob_UpdateAbortedJob, aXML);
                    }
                    else
                    {
                        aXML = ((Group)aMessage).toXML();
                        aXML = this.attachtoXMLCommand(TScannerUIActions.ScanJob_Scan, aXML);
                    }
                    break;
                case TScannerUIActions.ScanGroups_Request:
                    // ScanGroups_Request carries no payload, so aXML is still empty and the
                    // envelope has no child element.
                    aXML = this.attachtoXMLCommand(TScannerUIActions.ScanGroups_Request, aXML);
                    break;
                case TScannerUIActions.ScanJob_Delete:
                    // Clearing here starts each delete run with an empty record before its first
                    // reply arrives.
                    FJobsDeleted.ScanJobs.Clear();
                    aXML = ((Group)aMessage).toXML();
                    aXML = this.attachtoXMLCommand(TScannerUIActions.ScanJob_Delete, aXML);
                    break;
                case TScannerUIActions.ScanJob_DeleteALL:
                    aXML = ((Group)aMessage).toXML();
                    aXML = this.attachtoXMLCommand(TScannerUIActions.ScanJob_DeleteALL, aXML);
                    break;
                case TScannerUIActions.ScanJobs_Request:
                    aXML = ((Group)aMessage).toXML();
                    aXML = this.attachtoXMLCommand(TScannerUIActions.ScanJobs_Request, aXML);
                    break;
                case TScannerUIActions.ScanJob_Insert:
                    aXML = ((CommonScanGroup)aMessage).toXML();
                    aXML = this.attachtoXMLCommand(TScannerUIActions.ScanJob_Insert, aXML);
                    break;
                case TScannerUIActions.ScanJob_DoCreateBMFScript:
                    aXML = ((Group)aMessage).toXML();
                    aXML = this.attachtoXMLCommand(TScannerUIActions.ScanJob_DoCreateBMFScript, aXML);
                    break;
                case TScannerUIActions.ScanJob_DoUIAorAIM:
                    // Only the group inside the structure is sent; its ConProfile and Schema stay
                    // in the queued context for ReturnDoUIAorAIM.
                    aXML = ((Struct_UIAorAIM)aMessage).Group.toXML();
                    aXML = this.attachtoXMLCommand(TScannerUIActions.ScanJob_DoUIAorAIM, aXML);
                    break;
                case TScannerUIActions.GenerateJobReport_Request:
                    aXML = ((Group)aMessage).toXML();
                    aXML = this.attachtoXMLCommand(TScannerUIActions.GenerateJobReport_Request, aXML);
                    break;
                case TScannerUIActions.GenerateSQLReport_Request:
                    aXML = ((Group)aMessage).toXML();
                    aXML = this.attachtoXMLCommand(TScannerUIActions.GenerateSQLReport_Request, aXML);
                    break;
                case TScannerUIActions.SQLList_Request:
                    aXML = ((Group)aMessage).toXML();
                    aXML = this.attachtoXMLCommand(TScannerUIActions.SQLList_Request, aXML);
                    break;

                default:
                    break;
            }
            return aXML;
        }

        /// <summary>
        /// No pre-processing step: both outputs are always null.
        /// </summary>
        public override void ProcessGetPreProcInfo(object aCommand, object aMessage, out object aPreCommand, out object aPreMessage)
        {
            aPreCommand = null;
            aPreMessage = null;
        }

        public override void ProcessHandlePrePrcess(object aCommand, object aMessage, object aMsgRtn)
        {

        }
        public override void ProcessPauseRequest(object aCommand, object aMessage, object aDispatcherList)
        {
        }

        public override void ProcessAbortHandle(object aDispatcherList)
        {

        }
        /// <summary>
        /// For ScanJob_AbortScanning, each queued dispatcher running ScanJob_Scan whose context
        /// group contains any job of the abort group has its Action set to NextMessage. For
        /// example, aborting job 5 while scan entries hold job 4 and job 5 changes only the second.
        /// Other commands are ignored.
        /// </summary>
        public override void ProcessAbortRequest(object aCommand, object aMessage, object aDispatcherList)
        {
            TScannerUIActions ivCommand = (TScannerUIActions)aCommand;
            List<ADispatcher> ivDispatcherList = ((List<ADispatcher>)aDispatcherList);
            if (ivCommand == TScannerUIActions.ScanJob_AbortScanning)
            {
                foreach (ADispatcher ivDispatcher in ivDispatcherList)
                {
                    List<ScanJob> ivJobList = ((Group)aMessage).getScanJobsList();

                    if ((TScannerUIActions)ivDispatcher.Command == TScannerUIActions.ScanJob_Scan)
                    {
                        foreach (ScanJob ivJob in ivJobList)
                        {
                            // Matching is by JobID through ContainsJob on the entry's context;
                            // further matches in the same entry set the same value again.
                            if (((Group)ivDispatcher.Context).ContainsJob(ivJob.JobID))
                            {
                                ivDispatcher.Action = TActionInDispatcher.NextMessage;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets the caller's command and message variables to null through the ref parameters,
        /// whatever the reply.
        /// </summary>
        public override void ProcessOnCompleteHandle(ref object aCommand, ref object aMessage, String aXMLReturn, TActionInDispatcher DispatcherAction)
        {
            aCommand = null;
            aMessage = null;
        }

        public override void ProcessOnProgressHandle(object aCommand, object aMessage, String aXMLReturn, TActionInDispatcher DispatcherAction)
        {
        }

        /// <summary>
        /// Every dispatcher reply is routed through HandleXMLReturn with the context that was
        /// queued; the string returned is always empty.
        /// </summary>
        public override string ProcessEngineRequest(object aCommand, object aMessageSend, String aMessageReturn)
        {
            this.HandleXMLReturn(aCommand, aMessageSend, aMessageReturn);
            return "";
        }

        public override int ProcessGetDispatcherQueue(object aCommand, object aContext)
        {
            return 0;
        }

        public override int ProcessGetEngineQueue(object aCommand, TSQLTuningBaseCOMWrapper[] aEngineList)
        {
            return 0;
        }
        #region External Usage Statistics Collection
        /// <summary>
        /// Maps a command to usage events. A scan sends two events; DoUIAorAIM sends one only when
        /// its destination is the index optimizer; a Lab hand-off sends one only for SQLRewrite or
        /// PlanControl mode. Unlisted commands send nothing.
        /// </summary>
        public override void ProcessUsageStatisticsCollection(object aCommand, object aMessage)
        {
            TScannerUIActions ivCommand = (TScannerUIActions)aCommand;
            switch (ivCommand)
            {
                case TScannerUIActions.ScanJob_DoCreateBMFScript:
                    UsageStatistics_ScanSQL_CreateBMFScript();
                    break;

                case TScannerUIActions.GenerateJobReport_Request:
                    UsageStatistics_ScanSQL_Report_Job();
                    break;

                case TScannerUIActions.GenerateSQLReport_Request:
                    UsageStatistics_ScanSQL_Report_SQL();
                    break;

                case TScannerUIActions.ScanJob_Scan:
                    // A scan counts both as a ScanSQL scan and as a major use of the feature.
                    UsageStatistics_ScanSQL_Main_Scan();
                    UsageStatistics_MajorUse_ScanSQL();
                    break;

                case TScannerUIActions.ScanJob_DoOpenJobInInspector:
                    UsageStatistics_Workflow_ScanSQL_to_InspectSGA();
                    break;

                case TScannerUIActions.ScanJob_DoUIAorAIM:
                    // The type test guards the cast, so a message of any other type sends no
                    // event.
                    if (aMessage is Struct_UIAorAIM)
                    {
                        if (((Struct_UIAorAIM)aMessage).Group.WorkflowDestination == TMessageLocation.LocIndexOptimizer)
                            UsageStatistics_Workflow_ScanSQL_to_OptimizeIndexes();
                    }
                    break;

                case TScannerUIActions.ScanJob_DoOptimizeSQLinQueue:
                    UsageStatistics_Workflow_ScanSQL_to_BatchOptimize();
                    break;

                case TScannerUIActions.ScanJob_DoOptimizeSQLinSQLab:
                    // A null message sends no event; otherwise only the SQLRewrite and PlanControl
                    // modes are counted.
                    if (aMessage != null)
                    {
                        LabMode labMode = ((WFSSQLToLab)aMessage).Mode;
                        if (labMode == LabMode.SQLRewrite)
                        {
                            UsageStatistics_Workflow_ScanSQL_to_SQLRewrite();
                        }
                        else if (labMode == LabMode.PlanControl)
                        {
                            UsageStatistics_Workflow_ScanSQL_to_PlanControl();
                        }
                    }
                    break;

            }
        }
        #endregion

    }

}
