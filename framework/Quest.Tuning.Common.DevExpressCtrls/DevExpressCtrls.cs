using System;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.DebugLog;

namespace Quest.Tuning.Common.DevExpressCtrls
{
    /// <summary>The program's group box.</summary>
    public class DevExpressGroupControl : GroupControl
    {
    }

    /// <summary>The program's button. Buttons of one dialog share an AutosizeGroupID.</summary>
    public class DevExpressSimpleButton : SimpleButton
    {
        public string AutosizeGroupID { private get; set; }
    }

    /// <summary>The program's combo box.</summary>
    public class DevExpressComboBoxEdit : ComboBoxEdit
    {
    }

    /// <summary>
    /// Base of the program's reports. ShowPreviewDialogCustom opens the report's preview (print and
    /// export are there) and raises OnAfterPrint once the preview is closed, so the report can put
    /// back what it changed for printing (the UI culture). With no user to see it (SCANNER_NO_DIALOGS=1,
    /// as for message boxes) the document is made and its text logged instead.
    /// </summary>
    public class DevExpressXtraReport : XtraReport
    {
        public delegate void delegate_OnBeforeAfterPrintReport();

        public event delegate_OnBeforeAfterPrintReport OnAfterPrint;

        public void ShowPreviewDialogCustom()
        {
            try
            {
                if (Environment.GetEnvironmentVariable("SCANNER_NO_DIALOGS") == "1")
                    TLogMessage.SendLog(LogCategory.UIEvent, "Report preview '" + (Name ?? GetType().Name) + "':" + Environment.NewLine + DocumentText);
                else
                    ShowPreviewDialog();
            }
            finally
            {
                if (OnAfterPrint != null)
                    OnAfterPrint();
            }
        }
    }
}
