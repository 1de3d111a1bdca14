using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Linq;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;

namespace Quest.Tuning.Common
{
    /// <summary>Checks a connection profile before a dispatcher runs its command.</summary>
    public delegate bool TDispatcherOraProfileCheckDelegate(string aConnectionProfile);

    /// <summary>What a dispatcher does at its next engine message: go on, or stop (abort).</summary>
    public enum TActionInDispatcher
    {
        Normal,
        NextMessage
    }

    /// <summary>
    /// Which command XML a controller builds: the command itself, or (RestoredXML) the one that
    /// tells the engine that a queued command was stopped before it ran.
    /// </summary>
    public enum TGetXMLType
    {
        NewXML,
        RestoredXML
    }

    /// <summary>One queued or running request of a controller: command, context and profiles.</summary>
    public class ADispatcher
    {
        internal readonly string[] Profiles;
        internal bool Immediate;
        internal bool Restored;

        internal ADispatcher(string[] aProfiles, object aCommand, object aContext, bool aImmediate)
        {
            Profiles = aProfiles ?? new string[0];
            Command = aCommand;
            Context = aContext;
            Immediate = aImmediate;
        }

        public object Command { get; private set; }

        public object Context { get; private set; }

        public TActionInDispatcher Action { get; set; }
    }

    /// <summary>
    /// Base of a module's controller. Requests given to ExecuteInDispatcher wait in a queue and
    /// run, one at a time per worker thread (aEngineCount threads), through the engine; each engine
    /// message goes to ProcessEngineRequest. ExecuteInEngine runs a command at once and returns
    /// its messages. Controllers reach each other through RegisterController and
    /// ExecuteInControllerImmediately.
    /// </summary>
    public abstract class TWinBaseController
    {
        private static readonly Dictionary<TMessageLocation, TWinBaseController> FControllers = new Dictionary<TMessageLocation, TWinBaseController>();

        private readonly TMessageLocation FLocation;
        private readonly TExecuteInUI FExecuteInUI;
        private readonly int FEngineCount;
        private readonly object FLock = new object();
        private readonly object FEngineLock = new object();
        private readonly List<ADispatcher> FQueue = new List<ADispatcher>();
        private readonly List<ADispatcher> FRunning = new List<ADispatcher>();
        private TSQLTuningBaseCOMWrapper[] FEngines;
        private TDispatcherOraProfileCheckDelegate FProfileCheck;

        /// <summary>aExecuteInUI may be null; aEngineCount 0 = no engine and no thread.</summary>
        protected TWinBaseController(TMessageLocation aLocation, TExecuteInUI aExecuteInUI, int aEngineCount)
        {
            FLocation = aLocation;
            FExecuteInUI = aExecuteInUI;
            FEngineCount = Math.Max(aEngineCount, 0);
            for (int i = 0; i < FEngineCount; i++)
            {
                Thread vThread = new Thread(DispatcherLoop);
                vThread.IsBackground = true;
                vThread.Name = aLocation + " dispatcher " + i;
                vThread.Start();
            }
        }

        /// <summary>Makes aController the receiver of ExecuteInControllerImmediately(aLocation, ...).</summary>
        public static void RegisterController(TMessageLocation aLocation, TWinBaseController aController)
        {
            lock (FControllers)
                FControllers[aLocation] = aController;
        }

        /// <summary>True while a dispatched request waits or runs.</summary>
        protected bool IsAnyJobInProcessing_BaseController
        {
            get
            {
                lock (FLock)
                    return FQueue.Count + FRunning.Count > 0;
            }
        }

        /// <summary>The check each non-empty profile of a dispatched request must pass before it runs.</summary>
        protected void SetDispatcherProfileCheckDelegate(TDispatcherOraProfileCheckDelegate aDelegate)
        {
            FProfileCheck = aDelegate;
        }

        /// <summary>Hands a reply to the screen (the delegate given to the constructor).</summary>
        protected void ExecuteInUI(object aAction, object aObject)
        {
            if (FExecuteInUI != null)
                FExecuteInUI(aAction, aObject);
        }

        /// <summary>Queues one request per command; aConnectionProfiles[i] is the profile of command i.</summary>
        protected void ExecuteInDispatcher(string[] aConnectionProfiles, object[] aCommands, object[] aContexts, bool aExecImmediately)
        {
            string[][] vProfiles = new string[aCommands.Length][];
            for (int i = 0; i < aCommands.Length; i++)
                vProfiles[i] = new string[] { aConnectionProfiles[i] };
            ExecuteInDispatcher(vProfiles, aCommands, aContexts, aExecImmediately);
        }

        /// <summary>
        /// Queues one request per command; aConnectionProfiles[i] holds the profiles of command i.
        /// aExecImmediately requests go before the waiting requests queued without it.
        /// </summary>
        protected void ExecuteInDispatcher(string[][] aConnectionProfiles, object[] aCommands, object[] aContexts, bool aExecImmediately)
        {
            if (FEngineCount == 0)
            {
                for (int i = 0; i < aCommands.Length; i++)
                    Deliver(new ADispatcher(aConnectionProfiles[i], aCommands[i], aContexts[i], true), ErrorMessage(FLocation + " has no engine."));
                return;
            }
            lock (FLock)
            {
                for (int i = 0; i < aCommands.Length; i++)
                    Enqueue(new ADispatcher(aConnectionProfiles[i], aCommands[i], aContexts[i], aExecImmediately));
                Monitor.PulseAll(FLock);
            }
        }

        /// <summary>Hands a command to the controller registered for aDestination (logged when there is none).</summary>
        protected void ExecuteInControllerImmediately(TMessageLocation aDestination, object aCommand, object aMessage)
        {
            TWinBaseController vController;
            lock (FControllers)
                FControllers.TryGetValue(aDestination, out vController);
            if (vController == null)
            {
                TLogMessage.SendLog(LogCategory.Application, "No controller for " + aDestination + "; " + aCommand + " from " + FLocation + " not delivered.");
                return;
            }
            vController.ProcessControllerRequest(aCommand, aMessage);
        }

        /// <summary>
        /// ProcessAbortRequest gets the waiting and running requests and sets those to stop to
        /// NextMessage. A running one makes the engine abort at its next message; a waiting one
        /// does not run its command but runs once more with TGetXMLType.RestoredXML (the engine then
        /// marks it aborted). Then Complete is reported for aCommand through ProcessEngineRequest.
        /// </summary>
        protected void AbortAndReturn(object aCommand, object aMessage)
        {
            List<ADispatcher> vDispatchers;
            lock (FLock)
            {
                vDispatchers = new List<ADispatcher>(FRunning);
                vDispatchers.AddRange(FQueue);
            }
            ProcessAbortRequest(aCommand, aMessage, vDispatchers);
            lock (FLock)
            {
                foreach (ADispatcher vDispatcher in FQueue.FindAll(d => d.Action == TActionInDispatcher.NextMessage))
                {
                    FQueue.Remove(vDispatcher);
                    if (vDispatcher.Restored)
                        continue;
                    vDispatcher.Restored = true;
                    vDispatcher.Immediate = true;
                    vDispatcher.Action = TActionInDispatcher.Normal;
                    Enqueue(vDispatcher);
                }
                Monitor.PulseAll(FLock);
            }
            Deliver(new ADispatcher(null, aCommand, aMessage, true), TXMLOperator.WrapMessage(TMessageType.Complete, ""));
        }

        /// <summary>
        /// Runs aXML in the engine now (on the caller's thread) and returns its messages in order.
        /// When the engine cannot run it, the list holds one error payload (TXMLOperator.WrapError).
        /// </summary>
        protected List<string> ExecuteInEngine(object aCommand, object aMessage, string aXML)
        {
            List<string> vResults = new List<string>();
            try
            {
                GetEngine(aCommand).Execute(aXML, m => { vResults.Add(m); return ""; });
            }
            catch (Exception ex)
            {
                TLogMessage.SendException(LogCategory.Exception, ex);
                vResults.Add(TXMLOperator.WrapError(ex.Message));
            }
            return vResults;
        }

        public abstract TSQLTuningBaseCOMWrapper[] ProcessCreateActualCOM();
        public abstract object ProcessUIRequest(object aCommand, object aMessage);
        public abstract object ProcessUIRequest_DispatcherLinkup(object aCommand, object aMessage);
        public abstract object ProcessUIRequest_Dispatcher(object aCommand, object aMessage);
        public abstract void ProcessUpdateActiveTab(string aXML);
        public abstract object ProcessControllerRequest(object aCommand, object aMessage);
        public abstract object ProcessBroadcastRequest(object aCommand, object aMessage);
        public abstract string ProcessGetXML(object aCommand, object aMessage, TGetXMLType aGetXMLType);
        public abstract void ProcessGetPreProcInfo(object aCommand, object aMessage, out object aPreCommand, out object aPreMessage);
        public abstract void ProcessHandlePrePrcess(object aCommand, object aMessage, object aMsgRtn);
        public abstract void ProcessPauseRequest(object aCommand, object aMessage, object aDispatcherList);
        public abstract void ProcessAbortHandle(object aDispatcherList);
        public abstract void ProcessAbortRequest(object aCommand, object aMessage, object aDispatcherList);
        public abstract void ProcessOnCompleteHandle(ref object aCommand, ref object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction);
        public abstract void ProcessOnProgressHandle(object aCommand, object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction);
        public abstract string ProcessEngineRequest(object aCommand, object aMessageSend, string aMessageReturn);
        public abstract int ProcessGetDispatcherQueue(object aCommand, object aContext);
        public abstract int ProcessGetEngineQueue(object aCommand, TSQLTuningBaseCOMWrapper[] aEngineList);
        public abstract void ProcessUsageStatisticsCollection(object aCommand, object aMessage);

        /// <summary>Immediate requests go after the immediate ones already waiting, others at the end. Call under FLock.</summary>
        private void Enqueue(ADispatcher aDispatcher)
        {
            int vPos = aDispatcher.Immediate ? FQueue.FindIndex(d => !d.Immediate) : -1;
            FQueue.Insert(vPos < 0 ? FQueue.Count : vPos, aDispatcher);
        }

        private void DispatcherLoop()
        {
            while (true)
            {
                ADispatcher vDispatcher;
                lock (FLock)
                {
                    while (FQueue.Count == 0)
                        Monitor.Wait(FLock);
                    vDispatcher = FQueue[0];
                    FQueue.RemoveAt(0);
                    FRunning.Add(vDispatcher);
                }
                try
                {
                    Run(vDispatcher);
                }
                catch (Exception ex)
                {
                    TLogMessage.SendException(LogCategory.Exception, ex);
                }
                finally
                {
                    lock (FLock)
                        FRunning.Remove(vDispatcher);
                }
            }
        }

        /// <summary>Profile check, command XML, engine run (every message to ProcessEngineRequest), then ProcessOnCompleteHandle.</summary>
        private void Run(ADispatcher aDispatcher)
        {
            string vLast = "";
            try
            {
                if (!aDispatcher.Restored)
                    CollectUsageStatistics(aDispatcher);
                string vBadProfile = InvalidProfile(aDispatcher.Profiles);
                if (vBadProfile != null)
                {
                    vLast = ErrorMessage("The connection profile '" + vBadProfile + "' is not valid.");
                    Deliver(aDispatcher, vLast);
                }
                else
                {
                    string vXML = ProcessGetXML(aDispatcher.Command, aDispatcher.Context, aDispatcher.Restored ? TGetXMLType.RestoredXML : TGetXMLType.NewXML);
                    GetEngine(aDispatcher.Command).Execute(vXML, m => { vLast = m; return Deliver(aDispatcher, m); });
                }
            }
            catch (Exception ex)
            {
                TLogMessage.SendException(LogCategory.Exception, ex);
                vLast = ErrorMessage(ex.Message);
                Deliver(aDispatcher, vLast);
            }

            object vCommand = aDispatcher.Command;
            object vContext = aDispatcher.Context;
            ProcessOnCompleteHandle(ref vCommand, ref vContext, vLast, aDispatcher.Action);
            if (vCommand != null)
                ExecuteInDispatcher(new string[][] { aDispatcher.Profiles }, new object[] { vCommand }, new object[] { vContext }, true);
        }

        /// <summary>Records the usage event of a request; a failure there does not stop the request.</summary>
        private void CollectUsageStatistics(ADispatcher aDispatcher)
        {
            try
            {
                ProcessUsageStatisticsCollection(aDispatcher.Command, aDispatcher.Context);
            }
            catch (Exception ex)
            {
                TLogMessage.SendException(LogCategory.UsageStatsCollectionAll, ex);
            }
        }

        /// <summary>Hands one message to ProcessEngineRequest; the reply for the engine is "Abort" once the dispatcher is stopped.</summary>
        private string Deliver(ADispatcher aDispatcher, string aMessage)
        {
            string vReply = "";
            try
            {
                vReply = ProcessEngineRequest(aDispatcher.Command, aDispatcher.Context, aMessage);
            }
            catch (Exception ex)
            {
                TLogMessage.SendException(LogCategory.Exception, ex);
            }
            return aDispatcher.Action == TActionInDispatcher.NextMessage ? "Abort" : (vReply ?? "");
        }

        /// <summary>The first non-empty profile that fails the profile check; null when all pass.</summary>
        private string InvalidProfile(string[] aProfiles)
        {
            TDispatcherOraProfileCheckDelegate vCheck = FProfileCheck;
            if (vCheck == null)
                return null;
            foreach (string vProfile in aProfiles)
                if (!string.IsNullOrEmpty(vProfile) && !vCheck(vProfile))
                    return vProfile;
            return null;
        }

        private TSQLTuningBaseCOMWrapper GetEngine(object aCommand)
        {
            TSQLTuningBaseCOMWrapper[] vEngines;
            lock (FEngineLock)
            {
                if (FEngines == null && FEngineCount > 0)
                    FEngines = ProcessCreateActualCOM();
                vEngines = FEngines;
            }
            if (vEngines == null || vEngines.Length == 0)
                throw new InvalidOperationException(FLocation + " has no engine.");
            int vIndex = ProcessGetEngineQueue(aCommand, vEngines);
            return vEngines[vIndex >= 0 && vIndex < vEngines.Length ? vIndex : 0];
        }

        /// <summary>A message of Type Error (the request could not be dispatched) with the reason.</summary>
        private static string ErrorMessage(string aText)
        {
            XElement vError = new XElement(TXMLOperator.C_Error, new XAttribute(TXMLOperator.C_ErrorCode, 1), new XCData(TXMLOperator.HtmlEncode(aText)));
            return TXMLOperator.WrapMessage(TMessageType.Error, vError.ToString());
        }
    }
}
