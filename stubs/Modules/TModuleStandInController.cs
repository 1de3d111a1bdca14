// Stand-in for the other modules of the larger program that the scanner hands work to (SQL Lab, the
// optimization queue, Inspector, the index optimizer and impact analysis): a controller that the start
// registers for the module's TMessageLocation and that writes every request that arrives to the log.
using System;
using System.Reflection;
using System.Text;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;

namespace Quest.Tuning.Modules
{
    public class TModuleStandInController : TWinBaseController
    {
        private readonly TMessageLocation FLocation;

        public TModuleStandInController(TMessageLocation aLocation)
            : base(aLocation, null, 0)
        {
            FLocation = aLocation;
        }

        public override object ProcessControllerRequest(object aCommand, object aMessage)
        {
            TLogMessage.SendLog(LogCategory.Application, FLocation + " received " + aCommand + Describe(aMessage));
            return null;
        }

        /// <summary>The public fields and properties of a message, one "name=value" each.</summary>
        private static string Describe(object aMessage)
        {
            if (aMessage == null)
                return "";
            StringBuilder vText = new StringBuilder(":");
            foreach (MemberInfo vMember in aMessage.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                object vValue = vMember is FieldInfo ? ((FieldInfo)vMember).GetValue(aMessage)
                    : vMember is PropertyInfo && ((PropertyInfo)vMember).GetIndexParameters().Length == 0 ? ((PropertyInfo)vMember).GetValue(aMessage, null)
                    : null;
                if (vMember is FieldInfo || vMember is PropertyInfo)
                    vText.Append(" ").Append(vMember.Name).Append("=").Append(vValue);
            }
            return vText.ToString();
        }

        public override TSQLTuningBaseCOMWrapper[] ProcessCreateActualCOM() { return new TSQLTuningBaseCOMWrapper[0]; }
        public override object ProcessUIRequest(object aCommand, object aMessage) { return ProcessControllerRequest(aCommand, aMessage); }
        public override object ProcessUIRequest_DispatcherLinkup(object aCommand, object aMessage) { return null; }
        public override object ProcessUIRequest_Dispatcher(object aCommand, object aMessage) { return ProcessControllerRequest(aCommand, aMessage); }
        public override void ProcessUpdateActiveTab(string aXML) { }
        public override object ProcessBroadcastRequest(object aCommand, object aMessage) { return null; }
        public override string ProcessGetXML(object aCommand, object aMessage, TGetXMLType aGetXMLType) { return ""; }
        public override void ProcessGetPreProcInfo(object aCommand, object aMessage, out object aPreCommand, out object aPreMessage) { aPreCommand = null; aPreMessage = null; }
        public override void ProcessHandlePrePrcess(object aCommand, object aMessage, object aMsgRtn) { }
        public override void ProcessPauseRequest(object aCommand, object aMessage, object aDispatcherList) { }
        public override void ProcessAbortHandle(object aDispatcherList) { }
        public override void ProcessAbortRequest(object aCommand, object aMessage, object aDispatcherList) { }
        public override void ProcessOnCompleteHandle(ref object aCommand, ref object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction) { }
        public override void ProcessOnProgressHandle(object aCommand, object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction) { }
        public override string ProcessEngineRequest(object aCommand, object aMessageSend, string aMessageReturn) { return ""; }
        public override int ProcessGetDispatcherQueue(object aCommand, object aContext) { return 0; }
        public override int ProcessGetEngineQueue(object aCommand, TSQLTuningBaseCOMWrapper[] aEngineList) { return 0; }
        public override void ProcessUsageStatisticsCollection(object aCommand, object aMessage) { }
    }
}
