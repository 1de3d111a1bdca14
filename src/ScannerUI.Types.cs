/*
 * Declares static settings and nested helper types for the ScannerUI partial class. The settings
 * are the XML file names for the scanner's layout, bars and grids, the layout module, and a static
 * hover row handle. The helper types are a holder for a report's action scope, enumerations of job
 * processing states, user actions and SQL list modes, and delegate signatures that take an item, a
 * grid view, a row handle or nothing.
 */
using DevExpress.XtraGrid.Views.Grid;
using Quest.Tuning.Common;
using Quest.Tuning.Oracle.Common;

namespace Quest.Tuning.Oracle.Scanner
{
  public partial class ScannerUI : BaseUserControl
  {
    private static string fileScannerLayout = "ScannerLayout.xml";
    private static string filebarJobList = "ScannerJobBar.xml";
    private static string filebarSQLList = "ScannerSQLBar.xml";
    private static string filegridSQLList = "ScannerSQLGrid.xml";
    private static string filegridScanJob = "ScannerJobGrid.xml";
    /// <summary>
    /// Fixed to the Scanner layout for every instance.
    /// </summary>
    private static readonly TOracleCommon.Layouts FCurrentModule = TOracleCommon.Layouts.Scanner;
    /// <summary>
    /// Starts at -1 before any row is recorded; because it is static, all ScannerUI instances share
    /// it.
    /// </summary>
    private static int PreMouseHoverRowHandle = -1;

    /// <summary>
    /// Carries one TActionScope; the parameterless constructor leaves the scope at its default
    /// value.
    /// </summary>
    private class ReportInfo
    {
      private TActionScope FReportScope;

      public ReportInfo()
      {
      }

      public ReportInfo(TActionScope aScope)
      {
        this.FReportScope = aScope;
      }

      public TActionScope ReportScope
      {
        get
        {
          return this.FReportScope;
        }

        set
        {
          this.FReportScope = value;
        }
      }
    }

    /// <summary>
    /// Backed by short. None is -1, and no member has the value 6 or 11, so casting either number
    /// gives an unnamed value.
    /// </summary>
    private enum TJobProcessing : short
    {
      None = -1,
      Deleting = 0,
      Scanning = 1,
      WaitingForScan = 2,
      Aborting = 3,
      SendingToOptimize = 4,
      SendingToUIAorAIM = 5,
      CreatingBMF = 7,
      GenerateScannedSQL = 8,
      SendingToOptimizeCompleted = 9,
      SendingToUIAorAIMCompleted = 10,
      CreatingBMFCompleted = 12,
      ScanCompleted = 13,
      AbortCompleted = 14,
      DeletingAll = 15,
      DeleteFailed = 16,
      GettingSQLs = 17,
      GenerateScannedSQLCompleted = 18,
      GenareteGroupSummary = 19,
    }

    /// <summary>
    /// A typed list of processing states. The params constructor passes its arguments to the base
    /// class, so a caller can write new TListOfJobProcessing(Scanning, Aborting) in a single call.
    /// </summary>
    private class TListOfJobProcessing : TListOfElement<TJobProcessing>
    {
      public TListOfJobProcessing()
      {
      }

      public TListOfJobProcessing(params ScannerUI.TJobProcessing[] aElement)
        : base(aElement)
      {
      }
    }

    private enum TAction
    {
      AddUpdateDeleteGroup,
      AddJob,
      DeleteJob,
      DeleteAllJob,
      ScanJob,
      Abort,
      UpdateJob,
      SendJobToOptimizer,
      SendJobToUIA,
      SendJobToAIM,
      CreateBMF,
      GetSQLInfo,
      OpenJobInInspector,
      OpenSQLInInspector,
      OptimizeSQLInSQLab,
      OptimizeSQLInQueue,
      GenerateJobReport,
      GenerateSQLReport,
      GetSQLList,
      SetSchema,
      ChangeElimSQL,
      ChangeUserComment,
      GenerateGroupSummaryReport,
      OptimizeSQLInSQLabBaseline,
    }

    private delegate void delegate_AddItem(object aItem);

    private delegate void delegate_DeleteJob(object aItem);

    private delegate void delegate_GeneralProc();

    private delegate void delegate_GeneralProcWithParam(object aItem);

    private delegate void delegate_GenerateScannedSQLReport(object aItem);

    private delegate void delegate_GridViewShowFirstRow(GridView gv);

    private delegate void delegate_GridViewShowRow(int RowHandle);

    private delegate void delegate_UpdateJob(object aItem);

    /// <summary>
    /// Pairs an item with the set of processing states to apply to it.
    /// </summary>
    private delegate void delegate_UpdateJobProcessing(object aItem, TListOfJobProcessing aJobProcessing);

    /// <summary>
    /// Members follow the same order as TSQLListGroupColumn, so Classification is 0 and ID is 1 in
    /// both.
    /// </summary>
    private enum TSQLListView
    {
      Classification,
      ID,
    }

    private enum TSQLListGroupColumn
    {
      Classification,
      ID,
    }
  }
}
