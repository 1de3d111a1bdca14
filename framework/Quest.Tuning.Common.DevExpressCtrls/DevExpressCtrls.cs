using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;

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
    /// back what it changed for printing (the UI culture).
    /// </summary>
    public class DevExpressXtraReport : XtraReport
    {
        public delegate void delegate_OnBeforeAfterPrintReport();

        public event delegate_OnBeforeAfterPrintReport OnAfterPrint;

        public void ShowPreviewDialogCustom()
        {
            try
            {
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
