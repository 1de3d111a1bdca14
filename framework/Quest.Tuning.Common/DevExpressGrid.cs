namespace Quest.Tuning.Common
{
    /// <summary>The program's grid control.</summary>
    public class DevExpressGridControl : DevExpress.XtraGrid.GridControl
    {
    }

    /// <summary>The program's grid view.</summary>
    public class DevExpressGridView : DevExpress.XtraGrid.Views.Grid.GridView
    {
    }
}
