namespace Quest.Tuning.Oracle.Scanner
{
    partial class frmReportScannedSQLs
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportScannedSQLs));
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel1 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView1 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel2 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.SeriesPoint seriesPoint1 = new DevExpress.XtraCharts.SeriesPoint("No Data", new object[] { ((object)(0D)) }, 0);
            DevExpress.XtraCharts.PieSeriesView pieSeriesView2 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel3 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView3 = new DevExpress.XtraCharts.PieSeriesView();
            this.DetailSQLInfo = new DevExpress.XtraReports.UI.DetailBand();
            this.lblOriPlanNotes1 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblClassification = new DevExpress.XtraReports.UI.XRLabel();
            this.lblClassificationValue = new DevExpress.XtraReports.UI.XRLabel();
            this.lblSqlPosition = new DevExpress.XtraReports.UI.XRLabel();
            this.lblSQLPosValue = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPAInformation = new DevExpress.XtraReports.UI.XRLabel();
            this.tbPAInformation = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow17 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcPAInstanceName = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow18 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcPAHostName = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow19 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcPAOSUserName = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow20 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcPAProgramName = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblConvertedSQLText = new DevExpress.XtraReports.UI.XRLabel();
            this.lblConvertedSQL = new DevExpress.XtraReports.UI.XRLabel();
            this.lblOriginalSQL = new DevExpress.XtraReports.UI.XRLabel();
            this.lblExecutionPlan = new DevExpress.XtraReports.UI.XRLabel();
            this.lblSQLText = new DevExpress.XtraReports.UI.XRLabel();
            this.panOrgPlan = new DevExpress.XtraReports.UI.XRPanel();
            this.lblOrgPlanText = new DevExpress.XtraReports.UI.XRLabel();
            this.lblSQLNameValue = new DevExpress.XtraReports.UI.XRLabel();
            this.lblScannerReport = new DevExpress.XtraReports.UI.XRLabel();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.picSQLOptimizer = new DevExpress.XtraReports.UI.XRPictureBox();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.lblSQLOptimizer = new DevExpress.XtraReports.UI.XRLabel();
            this.panSQLClassification = new DevExpress.XtraReports.UI.XRPanel();
            this.chtClassify = new DevExpress.XtraReports.UI.XRChart();
            this.lblNumOfSQLByClassification = new DevExpress.XtraReports.UI.XRLabel();
            this.lblByClassification = new DevExpress.XtraReports.UI.XRLabel();
            this.tblClassification = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow21 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcSQLClassification = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcNumOfSQL = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRowProblematic = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcSQLProblematicLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcSQLProblematicValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRowComplex = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcSQLComplexLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcSQLComplexValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRowSimple = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcSQLSimpleLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcSQLSimpleValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRowInvalid = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcSQLInvalidLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcSQLInvalidValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow26 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcSQLTotalLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcSQLTotalValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrPageBreak1 = new DevExpress.XtraReports.UI.XRPageBreak();
            this.xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow13 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcJobTypeLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcJobTypeValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow16 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcJobNameLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcJobNameValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow10 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcElimatedDuplicatedSQLLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcElimatedDuplicateValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow15 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcTimeScannedLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcTimeScannnedValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow14 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcDurationLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcDurationValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow12 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcSizeLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcSizeValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow11 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcGenerateTimeLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcGenerateTimeValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.lblDateValue = new DevExpress.XtraReports.UI.XRLabel();
            this.lblForOracle = new DevExpress.XtraReports.UI.XRLabel();
            this.lblUserCommentsValue = new DevExpress.XtraReports.UI.XRLabel();
            this.lblUserComments = new DevExpress.XtraReports.UI.XRLabel();
            this.lblClassificationInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.tbClassificationSummary = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcProblematic = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcProblematicValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow9 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcComplex = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcComplexValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow8 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcSimple = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcSimpleValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcInvalid = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcInvalidValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcTotalValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbConnectionInfo = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcUserName = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcUserNameValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcHostString = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcHostStringValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcConnectAs = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcConnectAsValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tbcSchema = new DevExpress.XtraReports.UI.XRTableCell();
            this.tbcSchemaValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblConnectionInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.lblOriPlanNotes = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this.tbPAInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chtClassify)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblClassification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbClassificationSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbConnectionInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // DetailSQLInfo
            // 
            resources.ApplyResources(this.DetailSQLInfo, "DetailSQLInfo");
            this.DetailSQLInfo.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblOriPlanNotes1,
            this.lblClassification,
            this.lblClassificationValue,
            this.lblSqlPosition,
            this.lblSQLPosValue,
            this.lblPAInformation,
            this.tbPAInformation,
            this.lblConvertedSQLText,
            this.lblConvertedSQL,
            this.lblOriginalSQL,
            this.lblExecutionPlan,
            this.lblSQLText,
            this.panOrgPlan});
            this.DetailSQLInfo.Name = "DetailSQLInfo";
            this.DetailSQLInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.DetailSQLInfo.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
            this.DetailSQLInfo.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.DetailSQLInfo_BeforePrint);
            this.DetailSQLInfo.AfterPrint += new System.EventHandler(this.DetailSQLInfo_AfterPrint);
            // 
            // lblOriPlanNotes1
            // 
            resources.ApplyResources(this.lblOriPlanNotes1, "lblOriPlanNotes1");
            this.lblOriPlanNotes1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblOriPlanNotes1.Multiline = true;
            this.lblOriPlanNotes1.Name = "lblOriPlanNotes1";
            this.lblOriPlanNotes1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblOriPlanNotes1.StylePriority.UseFont = false;
            // 
            // lblClassification
            // 
            resources.ApplyResources(this.lblClassification, "lblClassification");
            this.lblClassification.Name = "lblClassification";
            this.lblClassification.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // lblClassificationValue
            // 
            resources.ApplyResources(this.lblClassificationValue, "lblClassificationValue");
            this.lblClassificationValue.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblClassificationValue.Multiline = true;
            this.lblClassificationValue.Name = "lblClassificationValue";
            this.lblClassificationValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblClassificationValue.StylePriority.UseFont = false;
            this.lblClassificationValue.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblClassificationValue_BeforePrint);
            this.lblClassificationValue.AfterPrint += new System.EventHandler(this.lblClassificationValue_AfterPrint);
            // 
            // lblSqlPosition
            // 
            resources.ApplyResources(this.lblSqlPosition, "lblSqlPosition");
            this.lblSqlPosition.Name = "lblSqlPosition";
            this.lblSqlPosition.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // lblSQLPosValue
            // 
            resources.ApplyResources(this.lblSQLPosValue, "lblSQLPosValue");
            this.lblSQLPosValue.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblSQLPosValue.Multiline = true;
            this.lblSQLPosValue.Name = "lblSQLPosValue";
            this.lblSQLPosValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblSQLPosValue.StylePriority.UseFont = false;
            this.lblSQLPosValue.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblSQLPosValue_BeforePrint);
            this.lblSQLPosValue.AfterPrint += new System.EventHandler(this.lblSQLPosValue_AfterPrint);
            // 
            // lblPAInformation
            // 
            resources.ApplyResources(this.lblPAInformation, "lblPAInformation");
            this.lblPAInformation.Name = "lblPAInformation";
            this.lblPAInformation.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // tbPAInformation
            // 
            resources.ApplyResources(this.tbPAInformation, "tbPAInformation");
            this.tbPAInformation.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.tbPAInformation.Name = "tbPAInformation";
            this.tbPAInformation.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            this.tbPAInformation.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow17,
            this.xrTableRow18,
            this.xrTableRow19,
            this.xrTableRow20});
            this.tbPAInformation.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.tbPAInformation_BeforePrint);
            // 
            // xrTableRow17
            // 
            resources.ApplyResources(this.xrTableRow17, "xrTableRow17");
            this.xrTableRow17.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.tbcPAInstanceName});
            this.xrTableRow17.Name = "xrTableRow17";
            this.xrTableRow17.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // xrTableCell1
            // 
            resources.ApplyResources(this.xrTableCell1, "xrTableCell1");
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell1.StylePriority.UseFont = false;
            // 
            // tbcPAInstanceName
            // 
            resources.ApplyResources(this.tbcPAInstanceName, "tbcPAInstanceName");
            this.tbcPAInstanceName.Name = "tbcPAInstanceName";
            this.tbcPAInstanceName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcPAInstanceName.StylePriority.UseFont = false;
            // 
            // xrTableRow18
            // 
            resources.ApplyResources(this.xrTableRow18, "xrTableRow18");
            this.xrTableRow18.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell3,
            this.tbcPAHostName});
            this.xrTableRow18.Name = "xrTableRow18";
            this.xrTableRow18.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // xrTableCell3
            // 
            resources.ApplyResources(this.xrTableCell3, "xrTableCell3");
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell3.StylePriority.UseFont = false;
            // 
            // tbcPAHostName
            // 
            resources.ApplyResources(this.tbcPAHostName, "tbcPAHostName");
            this.tbcPAHostName.Name = "tbcPAHostName";
            this.tbcPAHostName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcPAHostName.StylePriority.UseFont = false;
            // 
            // xrTableRow19
            // 
            resources.ApplyResources(this.xrTableRow19, "xrTableRow19");
            this.xrTableRow19.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell5,
            this.tbcPAOSUserName});
            this.xrTableRow19.Name = "xrTableRow19";
            this.xrTableRow19.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // xrTableCell5
            // 
            resources.ApplyResources(this.xrTableCell5, "xrTableCell5");
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell5.StylePriority.UseFont = false;
            // 
            // tbcPAOSUserName
            // 
            resources.ApplyResources(this.tbcPAOSUserName, "tbcPAOSUserName");
            this.tbcPAOSUserName.Name = "tbcPAOSUserName";
            this.tbcPAOSUserName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcPAOSUserName.StylePriority.UseFont = false;
            // 
            // xrTableRow20
            // 
            resources.ApplyResources(this.xrTableRow20, "xrTableRow20");
            this.xrTableRow20.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell7,
            this.tbcPAProgramName});
            this.xrTableRow20.Name = "xrTableRow20";
            this.xrTableRow20.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // xrTableCell7
            // 
            resources.ApplyResources(this.xrTableCell7, "xrTableCell7");
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell7.StylePriority.UseFont = false;
            // 
            // tbcPAProgramName
            // 
            resources.ApplyResources(this.tbcPAProgramName, "tbcPAProgramName");
            this.tbcPAProgramName.Name = "tbcPAProgramName";
            this.tbcPAProgramName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcPAProgramName.StylePriority.UseFont = false;
            // 
            // lblConvertedSQLText
            // 
            resources.ApplyResources(this.lblConvertedSQLText, "lblConvertedSQLText");
            this.lblConvertedSQLText.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblConvertedSQLText.Multiline = true;
            this.lblConvertedSQLText.Name = "lblConvertedSQLText";
            this.lblConvertedSQLText.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblConvertedSQLText.StylePriority.UseFont = false;
            this.lblConvertedSQLText.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblConvertedSQLText_BeforePrint);
            // 
            // lblConvertedSQL
            // 
            resources.ApplyResources(this.lblConvertedSQL, "lblConvertedSQL");
            this.lblConvertedSQL.Name = "lblConvertedSQL";
            this.lblConvertedSQL.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // lblOriginalSQL
            // 
            resources.ApplyResources(this.lblOriginalSQL, "lblOriginalSQL");
            this.lblOriginalSQL.Name = "lblOriginalSQL";
            this.lblOriginalSQL.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // lblExecutionPlan
            // 
            resources.ApplyResources(this.lblExecutionPlan, "lblExecutionPlan");
            this.lblExecutionPlan.Name = "lblExecutionPlan";
            this.lblExecutionPlan.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // lblSQLText
            // 
            resources.ApplyResources(this.lblSQLText, "lblSQLText");
            this.lblSQLText.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblSQLText.Multiline = true;
            this.lblSQLText.Name = "lblSQLText";
            this.lblSQLText.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblSQLText.StylePriority.UseFont = false;
            this.lblSQLText.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblSQLText_BeforePrint);
            // 
            // panOrgPlan
            // 
            resources.ApplyResources(this.panOrgPlan, "panOrgPlan");
            this.panOrgPlan.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.panOrgPlan.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblOrgPlanText});
            this.panOrgPlan.KeepTogether = false;
            this.panOrgPlan.Name = "panOrgPlan";
            this.panOrgPlan.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.panOrgPlan.AfterPrint += new System.EventHandler(this.panOrgPlan_AfterPrint);
            // 
            // lblOrgPlanText
            // 
            this.lblOrgPlanText.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblOrgPlanText.BorderWidth = 1F;
            resources.ApplyResources(this.lblOrgPlanText, "lblOrgPlanText");
            this.lblOrgPlanText.Multiline = true;
            this.lblOrgPlanText.Name = "lblOrgPlanText";
            this.lblOrgPlanText.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblOrgPlanText.StylePriority.UseBorderColor = false;
            this.lblOrgPlanText.StylePriority.UseBorders = false;
            this.lblOrgPlanText.StylePriority.UseBorderWidth = false;
            this.lblOrgPlanText.StylePriority.UseFont = false;
            this.lblOrgPlanText.StylePriority.UseForeColor = false;
            this.lblOrgPlanText.StylePriority.UseTextAlignment = false;
            // 
            // lblSQLNameValue
            // 
            resources.ApplyResources(this.lblSQLNameValue, "lblSQLNameValue");
            this.lblSQLNameValue.KeepTogether = true;
            this.lblSQLNameValue.Name = "lblSQLNameValue";
            this.lblSQLNameValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblSQLNameValue.StylePriority.UseBackColor = false;
            this.lblSQLNameValue.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblSQLNameValue_BeforePrint);
            this.lblSQLNameValue.AfterPrint += new System.EventHandler(this.lblSQLNameValue_AfterPrint);
            // 
            // lblScannerReport
            // 
            resources.ApplyResources(this.lblScannerReport, "lblScannerReport");
            this.lblScannerReport.Name = "lblScannerReport";
            this.lblScannerReport.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // PageHeader
            // 
            resources.ApplyResources(this.PageHeader, "PageHeader");
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // picSQLOptimizer
            // 
            resources.ApplyResources(this.picSQLOptimizer, "picSQLOptimizer");
            this.picSQLOptimizer.Image = ((System.Drawing.Image)(resources.GetObject("picSQLOptimizer.Image")));
            this.picSQLOptimizer.Name = "picSQLOptimizer";
            this.picSQLOptimizer.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.picSQLOptimizer.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // PageFooter
            // 
            resources.ApplyResources(this.PageFooter, "PageFooter");
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPageInfo1});
            this.PageFooter.Name = "PageFooter";
            this.PageFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // xrPageInfo1
            // 
            resources.ApplyResources(this.xrPageInfo1, "xrPageInfo1");
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // ReportHeader
            // 
            resources.ApplyResources(this.ReportHeader, "ReportHeader");
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblSQLOptimizer,
            this.panSQLClassification,
            this.xrPageBreak1,
            this.xrTable2,
            this.lblInfo,
            this.lblDateValue,
            this.lblForOracle,
            this.lblUserCommentsValue,
            this.lblUserComments,
            this.lblClassificationInfo,
            this.tbClassificationSummary,
            this.tbConnectionInfo,
            this.lblConnectionInfo,
            this.lblScannerReport,
            this.picSQLOptimizer});
            this.ReportHeader.Name = "ReportHeader";
            this.ReportHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.ReportHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
            this.ReportHeader.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ReportHeader_BeforePrint);
            this.ReportHeader.AfterPrint += new System.EventHandler(this.ReportHeader_AfterPrint);
            // 
            // lblSQLOptimizer
            // 
            resources.ApplyResources(this.lblSQLOptimizer, "lblSQLOptimizer");
            this.lblSQLOptimizer.Name = "lblSQLOptimizer";
            this.lblSQLOptimizer.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblSQLOptimizer.StylePriority.UseTextAlignment = false;
            this.lblSQLOptimizer.WordWrap = false;
            // 
            // panSQLClassification
            // 
            this.panSQLClassification.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.chtClassify,
            this.lblNumOfSQLByClassification,
            this.lblByClassification,
            this.tblClassification});
            resources.ApplyResources(this.panSQLClassification, "panSQLClassification");
            this.panSQLClassification.Name = "panSQLClassification";
            this.panSQLClassification.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.panSQLClassification.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.panSQLClassification_BeforePrint);
            // 
            // chtClassify
            // 
            this.chtClassify.AppearanceNameSerializable = "Northern Lights";
            resources.ApplyResources(this.chtClassify, "chtClassify");
            this.chtClassify.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.chtClassify.Legend.AlignmentHorizontal = ((DevExpress.XtraCharts.LegendAlignmentHorizontal)(resources.GetObject("chtClassify.Legend.AlignmentHorizontal")));
            this.chtClassify.Legend.AlignmentVertical = ((DevExpress.XtraCharts.LegendAlignmentVertical)(resources.GetObject("chtClassify.Legend.AlignmentVertical")));
            this.chtClassify.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            this.chtClassify.Legend.EquallySpacedItems = false;
            this.chtClassify.Legend.Name = "Default Legend";
            this.chtClassify.Name = "chtClassify";
            this.chtClassify.PaletteName = "User Defined1";
            this.chtClassify.PaletteRepository.Add("paletteNoData", new DevExpress.XtraCharts.Palette("paletteNoData", DevExpress.XtraCharts.PaletteScaleMode.Repeat, new DevExpress.XtraCharts.PaletteEntry[] {
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.Silver, System.Drawing.Color.Silver)}));
            this.chtClassify.PaletteRepository.Add("User Defined", new DevExpress.XtraCharts.Palette("User Defined", DevExpress.XtraCharts.PaletteScaleMode.Repeat, new DevExpress.XtraCharts.PaletteEntry[] {
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(51)))), ((int)(((byte)(51))))), System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))))),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(255))))), System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))))),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(103)))), ((int)(((byte)(0))))), System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(103)))), ((int)(((byte)(0)))))),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128))))), System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))))),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(140)))), ((int)(((byte)(140))))), System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(140)))), ((int)(((byte)(140))))))}));
            this.chtClassify.PaletteRepository.Add("User Defined1", new DevExpress.XtraCharts.Palette("User Defined1", DevExpress.XtraCharts.PaletteScaleMode.Repeat, new DevExpress.XtraCharts.PaletteEntry[] {
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.Red, System.Drawing.Color.Red),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(255)))), ((int)(((byte)(1))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(255)))), ((int)(((byte)(1)))))),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(179))))), System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))))),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(177)))), ((int)(((byte)(255))))), System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(177)))), ((int)(((byte)(255)))))),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(211)))), ((int)(((byte)(236))))), System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(211)))), ((int)(((byte)(236)))))),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(181))))), System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(181)))))),
                new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(213)))), ((int)(((byte)(187))))), System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(213)))), ((int)(((byte)(187))))))}));
            pieSeriesLabel1.Border.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            pieSeriesLabel1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            pieSeriesLabel1.LineVisibility = DevExpress.Utils.DefaultBoolean.True;
            pieSeriesLabel1.Position = DevExpress.XtraCharts.PieSeriesLabelPosition.TwoColumns;
            pieSeriesLabel1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            pieSeriesLabel1.TextPattern = "{A:G}: {VP:P2}";
            series1.Label = pieSeriesLabel1;
            series1.LegendTextPattern = "{A}";
            resources.ApplyResources(series1, "series1");
            series1.View = pieSeriesView1;
            pieSeriesLabel2.BackColor = System.Drawing.Color.Transparent;
            pieSeriesLabel2.Border.Visibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(pieSeriesLabel2, "pieSeriesLabel2");
            pieSeriesLabel2.LineVisibility = DevExpress.Utils.DefaultBoolean.False;
            pieSeriesLabel2.Position = DevExpress.XtraCharts.PieSeriesLabelPosition.Inside;
            pieSeriesLabel2.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series2.Label = pieSeriesLabel2;
            resources.ApplyResources(series2, "series2");
            series2.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
            seriesPoint1});
            series2.View = pieSeriesView2;
            series2.Visible = false;
            this.chtClassify.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1,
        series2};
            pieSeriesLabel3.LineVisibility = DevExpress.Utils.DefaultBoolean.True;
            this.chtClassify.SeriesTemplate.Label = pieSeriesLabel3;
            this.chtClassify.SeriesTemplate.View = pieSeriesView3;
            this.chtClassify.CustomDrawSeriesPoint += new DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler(this.chtClassify_CustomDrawSeriesPoint);
            // 
            // lblNumOfSQLByClassification
            // 
            resources.ApplyResources(this.lblNumOfSQLByClassification, "lblNumOfSQLByClassification");
            this.lblNumOfSQLByClassification.Name = "lblNumOfSQLByClassification";
            this.lblNumOfSQLByClassification.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // lblByClassification
            // 
            resources.ApplyResources(this.lblByClassification, "lblByClassification");
            this.lblByClassification.Name = "lblByClassification";
            this.lblByClassification.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblByClassification.StylePriority.UseBackColor = false;
            // 
            // tblClassification
            // 
            resources.ApplyResources(this.tblClassification, "tblClassification");
            this.tblClassification.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.tblClassification.BorderWidth = 1F;
            this.tblClassification.Name = "tblClassification";
            this.tblClassification.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            this.tblClassification.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow21,
            this.xrTableRowProblematic,
            this.xrTableRowComplex,
            this.xrTableRowSimple,
            this.xrTableRowInvalid,
            this.xrTableRow26});
            // 
            // xrTableRow21
            // 
            this.xrTableRow21.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcSQLClassification,
            this.tbcNumOfSQL});
            resources.ApplyResources(this.xrTableRow21, "xrTableRow21");
            this.xrTableRow21.Name = "xrTableRow21";
            this.xrTableRow21.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcSQLClassification
            // 
            resources.ApplyResources(this.tbcSQLClassification, "tbcSQLClassification");
            this.tbcSQLClassification.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tbcSQLClassification.Name = "tbcSQLClassification";
            this.tbcSQLClassification.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSQLClassification.StylePriority.UseBackColor = false;
            this.tbcSQLClassification.StylePriority.UseFont = false;
            // 
            // tbcNumOfSQL
            // 
            resources.ApplyResources(this.tbcNumOfSQL, "tbcNumOfSQL");
            this.tbcNumOfSQL.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.tbcNumOfSQL.Name = "tbcNumOfSQL";
            this.tbcNumOfSQL.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcNumOfSQL.StylePriority.UseBackColor = false;
            this.tbcNumOfSQL.StylePriority.UseFont = false;
            // 
            // xrTableRowProblematic
            // 
            this.xrTableRowProblematic.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcSQLProblematicLabel,
            this.tbcSQLProblematicValue});
            resources.ApplyResources(this.xrTableRowProblematic, "xrTableRowProblematic");
            this.xrTableRowProblematic.Name = "xrTableRowProblematic";
            this.xrTableRowProblematic.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcSQLProblematicLabel
            // 
            resources.ApplyResources(this.tbcSQLProblematicLabel, "tbcSQLProblematicLabel");
            this.tbcSQLProblematicLabel.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tbcSQLProblematicLabel.Name = "tbcSQLProblematicLabel";
            this.tbcSQLProblematicLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSQLProblematicLabel.StylePriority.UseFont = false;
            // 
            // tbcSQLProblematicValue
            // 
            this.tbcSQLProblematicValue.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            resources.ApplyResources(this.tbcSQLProblematicValue, "tbcSQLProblematicValue");
            this.tbcSQLProblematicValue.Name = "tbcSQLProblematicValue";
            this.tbcSQLProblematicValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSQLProblematicValue.StylePriority.UseFont = false;
            // 
            // xrTableRowComplex
            // 
            this.xrTableRowComplex.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcSQLComplexLabel,
            this.tbcSQLComplexValue});
            resources.ApplyResources(this.xrTableRowComplex, "xrTableRowComplex");
            this.xrTableRowComplex.Name = "xrTableRowComplex";
            this.xrTableRowComplex.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcSQLComplexLabel
            // 
            resources.ApplyResources(this.tbcSQLComplexLabel, "tbcSQLComplexLabel");
            this.tbcSQLComplexLabel.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tbcSQLComplexLabel.Name = "tbcSQLComplexLabel";
            this.tbcSQLComplexLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSQLComplexLabel.StylePriority.UseFont = false;
            // 
            // tbcSQLComplexValue
            // 
            this.tbcSQLComplexValue.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            resources.ApplyResources(this.tbcSQLComplexValue, "tbcSQLComplexValue");
            this.tbcSQLComplexValue.Name = "tbcSQLComplexValue";
            this.tbcSQLComplexValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSQLComplexValue.StylePriority.UseFont = false;
            // 
            // xrTableRowSimple
            // 
            this.xrTableRowSimple.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcSQLSimpleLabel,
            this.tbcSQLSimpleValue});
            resources.ApplyResources(this.xrTableRowSimple, "xrTableRowSimple");
            this.xrTableRowSimple.Name = "xrTableRowSimple";
            this.xrTableRowSimple.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcSQLSimpleLabel
            // 
            resources.ApplyResources(this.tbcSQLSimpleLabel, "tbcSQLSimpleLabel");
            this.tbcSQLSimpleLabel.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tbcSQLSimpleLabel.Name = "tbcSQLSimpleLabel";
            this.tbcSQLSimpleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSQLSimpleLabel.StylePriority.UseFont = false;
            // 
            // tbcSQLSimpleValue
            // 
            this.tbcSQLSimpleValue.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            resources.ApplyResources(this.tbcSQLSimpleValue, "tbcSQLSimpleValue");
            this.tbcSQLSimpleValue.Name = "tbcSQLSimpleValue";
            this.tbcSQLSimpleValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSQLSimpleValue.StylePriority.UseFont = false;
            // 
            // xrTableRowInvalid
            // 
            this.xrTableRowInvalid.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcSQLInvalidLabel,
            this.tbcSQLInvalidValue});
            resources.ApplyResources(this.xrTableRowInvalid, "xrTableRowInvalid");
            this.xrTableRowInvalid.Name = "xrTableRowInvalid";
            this.xrTableRowInvalid.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcSQLInvalidLabel
            // 
            resources.ApplyResources(this.tbcSQLInvalidLabel, "tbcSQLInvalidLabel");
            this.tbcSQLInvalidLabel.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tbcSQLInvalidLabel.Name = "tbcSQLInvalidLabel";
            this.tbcSQLInvalidLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSQLInvalidLabel.StylePriority.UseFont = false;
            // 
            // tbcSQLInvalidValue
            // 
            this.tbcSQLInvalidValue.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            resources.ApplyResources(this.tbcSQLInvalidValue, "tbcSQLInvalidValue");
            this.tbcSQLInvalidValue.Name = "tbcSQLInvalidValue";
            this.tbcSQLInvalidValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSQLInvalidValue.StylePriority.UseFont = false;
            // 
            // xrTableRow26
            // 
            this.xrTableRow26.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcSQLTotalLabel,
            this.tbcSQLTotalValue});
            resources.ApplyResources(this.xrTableRow26, "xrTableRow26");
            this.xrTableRow26.Name = "xrTableRow26";
            this.xrTableRow26.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcSQLTotalLabel
            // 
            resources.ApplyResources(this.tbcSQLTotalLabel, "tbcSQLTotalLabel");
            this.tbcSQLTotalLabel.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tbcSQLTotalLabel.Name = "tbcSQLTotalLabel";
            this.tbcSQLTotalLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSQLTotalLabel.StylePriority.UseFont = false;
            // 
            // tbcSQLTotalValue
            // 
            resources.ApplyResources(this.tbcSQLTotalValue, "tbcSQLTotalValue");
            this.tbcSQLTotalValue.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tbcSQLTotalValue.Name = "tbcSQLTotalValue";
            this.tbcSQLTotalValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSQLTotalValue.StylePriority.UseFont = false;
            // 
            // xrPageBreak1
            // 
            resources.ApplyResources(this.xrPageBreak1, "xrPageBreak1");
            this.xrPageBreak1.Name = "xrPageBreak1";
            // 
            // xrTable2
            // 
            resources.ApplyResources(this.xrTable2, "xrTable2");
            this.xrTable2.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow13,
            this.xrTableRow16,
            this.xrTableRow10,
            this.xrTableRow15,
            this.xrTableRow14,
            this.xrTableRow12,
            this.xrTableRow11});
            // 
            // xrTableRow13
            // 
            this.xrTableRow13.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcJobTypeLabel,
            this.tbcJobTypeValue});
            resources.ApplyResources(this.xrTableRow13, "xrTableRow13");
            this.xrTableRow13.Name = "xrTableRow13";
            this.xrTableRow13.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcJobTypeLabel
            // 
            resources.ApplyResources(this.tbcJobTypeLabel, "tbcJobTypeLabel");
            this.tbcJobTypeLabel.Name = "tbcJobTypeLabel";
            this.tbcJobTypeLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcJobTypeLabel.StylePriority.UseFont = false;
            // 
            // tbcJobTypeValue
            // 
            resources.ApplyResources(this.tbcJobTypeValue, "tbcJobTypeValue");
            this.tbcJobTypeValue.Name = "tbcJobTypeValue";
            this.tbcJobTypeValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcJobTypeValue.StylePriority.UseFont = false;
            // 
            // xrTableRow16
            // 
            this.xrTableRow16.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcJobNameLabel,
            this.tbcJobNameValue});
            resources.ApplyResources(this.xrTableRow16, "xrTableRow16");
            this.xrTableRow16.Name = "xrTableRow16";
            this.xrTableRow16.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcJobNameLabel
            // 
            resources.ApplyResources(this.tbcJobNameLabel, "tbcJobNameLabel");
            this.tbcJobNameLabel.Name = "tbcJobNameLabel";
            this.tbcJobNameLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcJobNameLabel.StylePriority.UseFont = false;
            // 
            // tbcJobNameValue
            // 
            resources.ApplyResources(this.tbcJobNameValue, "tbcJobNameValue");
            this.tbcJobNameValue.Name = "tbcJobNameValue";
            this.tbcJobNameValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcJobNameValue.StylePriority.UseFont = false;
            // 
            // xrTableRow10
            // 
            this.xrTableRow10.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcElimatedDuplicatedSQLLabel,
            this.tbcElimatedDuplicateValue});
            resources.ApplyResources(this.xrTableRow10, "xrTableRow10");
            this.xrTableRow10.Name = "xrTableRow10";
            this.xrTableRow10.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcElimatedDuplicatedSQLLabel
            // 
            resources.ApplyResources(this.tbcElimatedDuplicatedSQLLabel, "tbcElimatedDuplicatedSQLLabel");
            this.tbcElimatedDuplicatedSQLLabel.Name = "tbcElimatedDuplicatedSQLLabel";
            this.tbcElimatedDuplicatedSQLLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcElimatedDuplicatedSQLLabel.StylePriority.UseFont = false;
            // 
            // tbcElimatedDuplicateValue
            // 
            resources.ApplyResources(this.tbcElimatedDuplicateValue, "tbcElimatedDuplicateValue");
            this.tbcElimatedDuplicateValue.Name = "tbcElimatedDuplicateValue";
            this.tbcElimatedDuplicateValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcElimatedDuplicateValue.StylePriority.UseFont = false;
            // 
            // xrTableRow15
            // 
            this.xrTableRow15.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcTimeScannedLabel,
            this.tbcTimeScannnedValue});
            resources.ApplyResources(this.xrTableRow15, "xrTableRow15");
            this.xrTableRow15.Name = "xrTableRow15";
            this.xrTableRow15.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcTimeScannedLabel
            // 
            resources.ApplyResources(this.tbcTimeScannedLabel, "tbcTimeScannedLabel");
            this.tbcTimeScannedLabel.Name = "tbcTimeScannedLabel";
            this.tbcTimeScannedLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcTimeScannedLabel.StylePriority.UseFont = false;
            // 
            // tbcTimeScannnedValue
            // 
            resources.ApplyResources(this.tbcTimeScannnedValue, "tbcTimeScannnedValue");
            this.tbcTimeScannnedValue.Name = "tbcTimeScannnedValue";
            this.tbcTimeScannnedValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcTimeScannnedValue.StylePriority.UseFont = false;
            // 
            // xrTableRow14
            // 
            this.xrTableRow14.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcDurationLabel,
            this.tbcDurationValue});
            resources.ApplyResources(this.xrTableRow14, "xrTableRow14");
            this.xrTableRow14.Name = "xrTableRow14";
            this.xrTableRow14.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcDurationLabel
            // 
            resources.ApplyResources(this.tbcDurationLabel, "tbcDurationLabel");
            this.tbcDurationLabel.Name = "tbcDurationLabel";
            this.tbcDurationLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcDurationLabel.StylePriority.UseFont = false;
            // 
            // tbcDurationValue
            // 
            resources.ApplyResources(this.tbcDurationValue, "tbcDurationValue");
            this.tbcDurationValue.Name = "tbcDurationValue";
            this.tbcDurationValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcDurationValue.StylePriority.UseFont = false;
            // 
            // xrTableRow12
            // 
            this.xrTableRow12.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcSizeLabel,
            this.tbcSizeValue});
            resources.ApplyResources(this.xrTableRow12, "xrTableRow12");
            this.xrTableRow12.Name = "xrTableRow12";
            this.xrTableRow12.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcSizeLabel
            // 
            resources.ApplyResources(this.tbcSizeLabel, "tbcSizeLabel");
            this.tbcSizeLabel.Name = "tbcSizeLabel";
            this.tbcSizeLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSizeLabel.StylePriority.UseFont = false;
            // 
            // tbcSizeValue
            // 
            resources.ApplyResources(this.tbcSizeValue, "tbcSizeValue");
            this.tbcSizeValue.Name = "tbcSizeValue";
            this.tbcSizeValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSizeValue.StylePriority.UseFont = false;
            // 
            // xrTableRow11
            // 
            this.xrTableRow11.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcGenerateTimeLabel,
            this.tbcGenerateTimeValue});
            resources.ApplyResources(this.xrTableRow11, "xrTableRow11");
            this.xrTableRow11.Name = "xrTableRow11";
            this.xrTableRow11.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcGenerateTimeLabel
            // 
            resources.ApplyResources(this.tbcGenerateTimeLabel, "tbcGenerateTimeLabel");
            this.tbcGenerateTimeLabel.Name = "tbcGenerateTimeLabel";
            this.tbcGenerateTimeLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcGenerateTimeLabel.StylePriority.UseFont = false;
            // 
            // tbcGenerateTimeValue
            // 
            resources.ApplyResources(this.tbcGenerateTimeValue, "tbcGenerateTimeValue");
            this.tbcGenerateTimeValue.Name = "tbcGenerateTimeValue";
            this.tbcGenerateTimeValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcGenerateTimeValue.StylePriority.UseFont = false;
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // lblDateValue
            // 
            resources.ApplyResources(this.lblDateValue, "lblDateValue");
            this.lblDateValue.Name = "lblDateValue";
            this.lblDateValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblDateValue.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblDateValue_BeforePrint);
            // 
            // lblForOracle
            // 
            resources.ApplyResources(this.lblForOracle, "lblForOracle");
            this.lblForOracle.Name = "lblForOracle";
            this.lblForOracle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblForOracle.WordWrap = false;
            // 
            // lblUserCommentsValue
            // 
            resources.ApplyResources(this.lblUserCommentsValue, "lblUserCommentsValue");
            this.lblUserCommentsValue.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblUserCommentsValue.Multiline = true;
            this.lblUserCommentsValue.Name = "lblUserCommentsValue";
            this.lblUserCommentsValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblUserCommentsValue.StylePriority.UseFont = false;
            // 
            // lblUserComments
            // 
            resources.ApplyResources(this.lblUserComments, "lblUserComments");
            this.lblUserComments.Name = "lblUserComments";
            this.lblUserComments.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // lblClassificationInfo
            // 
            resources.ApplyResources(this.lblClassificationInfo, "lblClassificationInfo");
            this.lblClassificationInfo.Name = "lblClassificationInfo";
            this.lblClassificationInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // tbClassificationSummary
            // 
            resources.ApplyResources(this.tbClassificationSummary, "tbClassificationSummary");
            this.tbClassificationSummary.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.tbClassificationSummary.Name = "tbClassificationSummary";
            this.tbClassificationSummary.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            this.tbClassificationSummary.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow3,
            this.xrTableRow9,
            this.xrTableRow8,
            this.xrTableRow7,
            this.xrTableRow6});
            // 
            // xrTableRow3
            // 
            resources.ApplyResources(this.xrTableRow3, "xrTableRow3");
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcProblematic,
            this.tbcProblematicValue});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcProblematic
            // 
            resources.ApplyResources(this.tbcProblematic, "tbcProblematic");
            this.tbcProblematic.Name = "tbcProblematic";
            this.tbcProblematic.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcProblematic.StylePriority.UseFont = false;
            // 
            // tbcProblematicValue
            // 
            resources.ApplyResources(this.tbcProblematicValue, "tbcProblematicValue");
            this.tbcProblematicValue.Name = "tbcProblematicValue";
            this.tbcProblematicValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcProblematicValue.StylePriority.UseFont = false;
            // 
            // xrTableRow9
            // 
            resources.ApplyResources(this.xrTableRow9, "xrTableRow9");
            this.xrTableRow9.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcComplex,
            this.tbcComplexValue});
            this.xrTableRow9.Name = "xrTableRow9";
            this.xrTableRow9.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcComplex
            // 
            resources.ApplyResources(this.tbcComplex, "tbcComplex");
            this.tbcComplex.Name = "tbcComplex";
            this.tbcComplex.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcComplex.StylePriority.UseFont = false;
            // 
            // tbcComplexValue
            // 
            resources.ApplyResources(this.tbcComplexValue, "tbcComplexValue");
            this.tbcComplexValue.Name = "tbcComplexValue";
            this.tbcComplexValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcComplexValue.StylePriority.UseFont = false;
            // 
            // xrTableRow8
            // 
            resources.ApplyResources(this.xrTableRow8, "xrTableRow8");
            this.xrTableRow8.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcSimple,
            this.tbcSimpleValue});
            this.xrTableRow8.Name = "xrTableRow8";
            this.xrTableRow8.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcSimple
            // 
            resources.ApplyResources(this.tbcSimple, "tbcSimple");
            this.tbcSimple.Name = "tbcSimple";
            this.tbcSimple.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSimple.StylePriority.UseFont = false;
            // 
            // tbcSimpleValue
            // 
            resources.ApplyResources(this.tbcSimpleValue, "tbcSimpleValue");
            this.tbcSimpleValue.Name = "tbcSimpleValue";
            this.tbcSimpleValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSimpleValue.StylePriority.UseFont = false;
            // 
            // xrTableRow7
            // 
            resources.ApplyResources(this.xrTableRow7, "xrTableRow7");
            this.xrTableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcInvalid,
            this.tbcInvalidValue});
            this.xrTableRow7.Name = "xrTableRow7";
            this.xrTableRow7.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcInvalid
            // 
            resources.ApplyResources(this.tbcInvalid, "tbcInvalid");
            this.tbcInvalid.Name = "tbcInvalid";
            this.tbcInvalid.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcInvalid.StylePriority.UseFont = false;
            // 
            // tbcInvalidValue
            // 
            resources.ApplyResources(this.tbcInvalidValue, "tbcInvalidValue");
            this.tbcInvalidValue.Name = "tbcInvalidValue";
            this.tbcInvalidValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcInvalidValue.StylePriority.UseFont = false;
            // 
            // xrTableRow6
            // 
            resources.ApplyResources(this.xrTableRow6, "xrTableRow6");
            this.xrTableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcTotal,
            this.tbcTotalValue});
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcTotal
            // 
            resources.ApplyResources(this.tbcTotal, "tbcTotal");
            this.tbcTotal.Name = "tbcTotal";
            this.tbcTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcTotal.StylePriority.UseFont = false;
            // 
            // tbcTotalValue
            // 
            resources.ApplyResources(this.tbcTotalValue, "tbcTotalValue");
            this.tbcTotalValue.Name = "tbcTotalValue";
            this.tbcTotalValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcTotalValue.StylePriority.UseFont = false;
            // 
            // tbConnectionInfo
            // 
            resources.ApplyResources(this.tbConnectionInfo, "tbConnectionInfo");
            this.tbConnectionInfo.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.tbConnectionInfo.Name = "tbConnectionInfo";
            this.tbConnectionInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            this.tbConnectionInfo.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.xrTableRow5,
            this.xrTableRow2,
            this.xrTableRow4});
            // 
            // xrTableRow1
            // 
            resources.ApplyResources(this.xrTableRow1, "xrTableRow1");
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcUserName,
            this.tbcUserNameValue});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcUserName
            // 
            resources.ApplyResources(this.tbcUserName, "tbcUserName");
            this.tbcUserName.Name = "tbcUserName";
            this.tbcUserName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcUserName.StylePriority.UseFont = false;
            // 
            // tbcUserNameValue
            // 
            resources.ApplyResources(this.tbcUserNameValue, "tbcUserNameValue");
            this.tbcUserNameValue.Name = "tbcUserNameValue";
            this.tbcUserNameValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcUserNameValue.StylePriority.UseFont = false;
            // 
            // xrTableRow5
            // 
            resources.ApplyResources(this.xrTableRow5, "xrTableRow5");
            this.xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcHostString,
            this.tbcHostStringValue});
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcHostString
            // 
            resources.ApplyResources(this.tbcHostString, "tbcHostString");
            this.tbcHostString.Name = "tbcHostString";
            this.tbcHostString.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcHostString.StylePriority.UseFont = false;
            // 
            // tbcHostStringValue
            // 
            resources.ApplyResources(this.tbcHostStringValue, "tbcHostStringValue");
            this.tbcHostStringValue.Name = "tbcHostStringValue";
            this.tbcHostStringValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcHostStringValue.StylePriority.UseFont = false;
            // 
            // xrTableRow2
            // 
            resources.ApplyResources(this.xrTableRow2, "xrTableRow2");
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcConnectAs,
            this.tbcConnectAsValue});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcConnectAs
            // 
            resources.ApplyResources(this.tbcConnectAs, "tbcConnectAs");
            this.tbcConnectAs.Name = "tbcConnectAs";
            this.tbcConnectAs.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcConnectAs.StylePriority.UseFont = false;
            // 
            // tbcConnectAsValue
            // 
            resources.ApplyResources(this.tbcConnectAsValue, "tbcConnectAsValue");
            this.tbcConnectAsValue.Name = "tbcConnectAsValue";
            this.tbcConnectAsValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcConnectAsValue.StylePriority.UseFont = false;
            // 
            // xrTableRow4
            // 
            resources.ApplyResources(this.xrTableRow4, "xrTableRow4");
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tbcSchema,
            this.tbcSchemaValue});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            // 
            // tbcSchema
            // 
            resources.ApplyResources(this.tbcSchema, "tbcSchema");
            this.tbcSchema.Name = "tbcSchema";
            this.tbcSchema.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSchema.StylePriority.UseFont = false;
            // 
            // tbcSchemaValue
            // 
            resources.ApplyResources(this.tbcSchemaValue, "tbcSchemaValue");
            this.tbcSchemaValue.Name = "tbcSchemaValue";
            this.tbcSchemaValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.tbcSchemaValue.StylePriority.UseFont = false;
            // 
            // lblConnectionInfo
            // 
            resources.ApplyResources(this.lblConnectionInfo, "lblConnectionInfo");
            this.lblConnectionInfo.Name = "lblConnectionInfo";
            this.lblConnectionInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail1});
            resources.ApplyResources(this.DetailReport, "DetailReport");
            this.DetailReport.Name = "DetailReport";
            // 
            // Detail1
            // 
            resources.ApplyResources(this.Detail1, "Detail1");
            this.Detail1.Name = "Detail1";
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblSQLNameValue});
            resources.ApplyResources(this.GroupHeader1, "GroupHeader1");
            this.GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("SQLID", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.GroupHeader1.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.GroupHeader1_BeforePrint);
            // 
            // topMarginBand1
            // 
            resources.ApplyResources(this.topMarginBand1, "topMarginBand1");
            this.topMarginBand1.Name = "topMarginBand1";
            // 
            // bottomMarginBand1
            // 
            resources.ApplyResources(this.bottomMarginBand1, "bottomMarginBand1");
            this.bottomMarginBand1.Name = "bottomMarginBand1";
            // 
            // lblOriPlanNotes
            // 
            resources.ApplyResources(this.lblOriPlanNotes, "lblOriPlanNotes");
            this.lblOriPlanNotes.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblOriPlanNotes.Multiline = true;
            this.lblOriPlanNotes.Name = "lblOriPlanNotes";
            this.lblOriPlanNotes.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblOriPlanNotes.StylePriority.UseBorderColor = false;
            this.lblOriPlanNotes.StylePriority.UseFont = false;
            // 
            // frmReportScannedSQLs
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.DetailSQLInfo,
            this.PageHeader,
            this.PageFooter,
            this.ReportHeader,
            this.GroupHeader1});
            resources.ApplyResources(this, "$this");
            this.Version = "16.1";
            this.OnAfterPrint += new Quest.Tuning.Common.DevExpressCtrls.DevExpressXtraReport.delegate_OnBeforeAfterPrintReport(this.frmReportScannedSQLs_OnAfterPrint);
            this.Controls.SetChildIndex(this.GroupHeader1, 0);
            this.Controls.SetChildIndex(this.ReportHeader, 0);
            this.Controls.SetChildIndex(this.PageFooter, 0);
            this.Controls.SetChildIndex(this.PageHeader, 0);
            this.Controls.SetChildIndex(this.DetailSQLInfo, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tbPAInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chtClassify)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblClassification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbClassificationSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbConnectionInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand DetailSQLInfo;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRPictureBox picSQLOptimizer;
        private DevExpress.XtraReports.UI.XRLabel lblScannerReport;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.XRLabel lblSQLText;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRPanel panOrgPlan;
        private DevExpress.XtraReports.UI.XRLabel lblSQLNameValue;
        private DevExpress.XtraReports.UI.XRLabel lblConnectionInfo;
        private DevExpress.XtraReports.UI.XRTable tbConnectionInfo;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell tbcUserName;
        private DevExpress.XtraReports.UI.XRTableCell tbcUserNameValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell tbcConnectAs;
        private DevExpress.XtraReports.UI.XRTableCell tbcConnectAsValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell tbcSchema;
        private DevExpress.XtraReports.UI.XRTableCell tbcSchemaValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell tbcHostString;
        private DevExpress.XtraReports.UI.XRTableCell tbcHostStringValue;
        private DevExpress.XtraReports.UI.XRLabel lblClassificationInfo;
        private DevExpress.XtraReports.UI.XRTable tbClassificationSummary;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell tbcProblematic;
        private DevExpress.XtraReports.UI.XRTableCell tbcProblematicValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow9;
        private DevExpress.XtraReports.UI.XRTableCell tbcComplex;
        private DevExpress.XtraReports.UI.XRTableCell tbcComplexValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow8;
        private DevExpress.XtraReports.UI.XRTableCell tbcSimple;
        private DevExpress.XtraReports.UI.XRTableCell tbcSimpleValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow7;
        private DevExpress.XtraReports.UI.XRTableCell tbcInvalid;
        private DevExpress.XtraReports.UI.XRTableCell tbcInvalidValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        private DevExpress.XtraReports.UI.XRTableCell tbcTotal;
        private DevExpress.XtraReports.UI.XRTableCell tbcTotalValue;
        private DevExpress.XtraReports.UI.XRLabel lblUserComments;
        private DevExpress.XtraReports.UI.XRLabel lblUserCommentsValue;
        private DevExpress.XtraReports.UI.XRLabel lblExecutionPlan;
        private DevExpress.XtraReports.UI.XRLabel lblConvertedSQLText;
        private DevExpress.XtraReports.UI.XRLabel lblConvertedSQL;
        private DevExpress.XtraReports.UI.XRLabel lblOriginalSQL;
        private DevExpress.XtraReports.UI.XRLabel lblForOracle;
        private DevExpress.XtraReports.UI.XRLabel lblDateValue;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRLabel lblInfo;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow13;
        private DevExpress.XtraReports.UI.XRTableCell tbcJobTypeLabel;
        private DevExpress.XtraReports.UI.XRTableCell tbcJobTypeValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow16;
        private DevExpress.XtraReports.UI.XRTableCell tbcJobNameLabel;
        private DevExpress.XtraReports.UI.XRTableCell tbcJobNameValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow10;
        private DevExpress.XtraReports.UI.XRTableCell tbcElimatedDuplicatedSQLLabel;
        private DevExpress.XtraReports.UI.XRTableCell tbcElimatedDuplicateValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow15;
        private DevExpress.XtraReports.UI.XRTableCell tbcTimeScannedLabel;
        private DevExpress.XtraReports.UI.XRTableCell tbcTimeScannnedValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow14;
        private DevExpress.XtraReports.UI.XRTableCell tbcDurationLabel;
        private DevExpress.XtraReports.UI.XRTableCell tbcDurationValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow12;
        private DevExpress.XtraReports.UI.XRTableCell tbcSizeLabel;
        private DevExpress.XtraReports.UI.XRTableCell tbcSizeValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow11;
        private DevExpress.XtraReports.UI.XRTableCell tbcGenerateTimeLabel;
        private DevExpress.XtraReports.UI.XRTableCell tbcGenerateTimeValue;
        private DevExpress.XtraReports.UI.XRLabel lblClassification;
        private DevExpress.XtraReports.UI.XRLabel lblClassificationValue;
        private DevExpress.XtraReports.UI.XRLabel lblSqlPosition;
        private DevExpress.XtraReports.UI.XRLabel lblSQLPosValue;
        private DevExpress.XtraReports.UI.XRLabel lblPAInformation;
        private DevExpress.XtraReports.UI.XRTable tbPAInformation;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell tbcPAInstanceName;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell tbcPAHostName;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow19;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell tbcPAOSUserName;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow20;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell tbcPAProgramName;
        private DevExpress.XtraReports.UI.XRPanel panSQLClassification;
        private DevExpress.XtraReports.UI.XRChart chtClassify;
        private DevExpress.XtraReports.UI.XRLabel lblNumOfSQLByClassification;
        private DevExpress.XtraReports.UI.XRLabel lblByClassification;
        private DevExpress.XtraReports.UI.XRTable tblClassification;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow21;
        private DevExpress.XtraReports.UI.XRTableCell tbcSQLClassification;
        private DevExpress.XtraReports.UI.XRTableCell tbcNumOfSQL;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRowSimple;
        private DevExpress.XtraReports.UI.XRTableCell tbcSQLSimpleLabel;
        private DevExpress.XtraReports.UI.XRTableCell tbcSQLSimpleValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRowComplex;
        private DevExpress.XtraReports.UI.XRTableCell tbcSQLComplexLabel;
        private DevExpress.XtraReports.UI.XRTableCell tbcSQLComplexValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRowProblematic;
        private DevExpress.XtraReports.UI.XRTableCell tbcSQLProblematicLabel;
        private DevExpress.XtraReports.UI.XRTableCell tbcSQLProblematicValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRowInvalid;
        private DevExpress.XtraReports.UI.XRTableCell tbcSQLInvalidLabel;
        private DevExpress.XtraReports.UI.XRTableCell tbcSQLInvalidValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow26;
        private DevExpress.XtraReports.UI.XRTableCell tbcSQLTotalLabel;
        private DevExpress.XtraReports.UI.XRTableCell tbcSQLTotalValue;
        private DevExpress.XtraReports.UI.XRPageBreak xrPageBreak1;
        private DevExpress.XtraReports.UI.XRLabel lblSQLOptimizer;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
        private DevExpress.XtraReports.UI.XRLabel lblOrgPlanText;
        private DevExpress.XtraReports.UI.XRLabel lblOriPlanNotes;
        private DevExpress.XtraReports.UI.XRLabel lblOriPlanNotes1;
    }
}
