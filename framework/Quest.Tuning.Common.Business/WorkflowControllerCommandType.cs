/*
 * Names the commands one controller sends another: closing all modules, asking whether the program
 * may terminate, terminating, moving to the background, and handing jobs or SQL to Inspector, SQL
 * Lab, the queue and GI.
 */
namespace Quest.Tuning.Common.Business
{
    /// <summary>Commands that controllers send to each other (TWinBaseController.ExecuteInControllerImmediately).</summary>
    public enum WorkflowControllerCommandType
    {
        WorkflowController_close_all,
        WorkflowController_can_terminate,
        WorkflowController_terminate,
        WorkflowController_ForceToBackground,
        WorkflowController_OnQutChecking,
        WorkflowController_SetActiveTabasScanner,
        WorkflowController_GotoInspectorPostJob,
        WorkflowController_GotoInspectorPostSQL,
        WorkflowController_SQLLabOptimizeSQLs,
        WorkfowController_SQLQueueOptimizeSQLs,
        WorkflowController_SendJobToGI
    }
}
