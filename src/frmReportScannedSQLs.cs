/*
 * Builds a printable report for one scan job using the DevExpress report classes. The report
 * header shows the job, connection and classification summary, and each scanned SQL gets a group
 * heading and a detail band. Callers set ConnectionString and ReportJobDr, whose setters write
 * header cells directly, and ReportJob, which binds the job's SQL list as the data source. The
 * constructor reads scanner settings once to hide and restack optional detail sections. At print
 * time, BeforePrint handlers read the current TSQL row to fill text, plan images and positions,
 * and most of them switch the thread and resource cultures to the report culture, which the
 * matching AfterPrint handlers switch back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Globalization;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.DevExpressCtrls;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;

namespace Quest.Tuning.Oracle.Scanner
{
    public partial class frmReportScannedSQLs : OraReport
    {
        #region enum
        /// <summary>
        /// Chooses whether the header shows user comments and the classification summary; the
        /// constructor sets JobReport and nothing here switches to SQLReport.
        /// </summary>
        private enum TDisplayReportType
        {
            JobReport,
            SQLReport
        }
        #endregion

        #region Variables
        /// <summary>
        /// Becomes the report's Name in the constructor.
        /// </summary>
        private string C_ExportFileName = "Scanned Job Report";
        private ScanJob FJob;
        private DataRow FDrJob;
        private string FConnectionString;
        /// <summary>
        /// Read once at construction, so it fixes how DetailSQLInfo_BeforePrint renders every plan
        /// in this report instance.
        /// </summary>
        private TPlanImageMode ImgMode = TParaScan.Instance.ReportJobSQLImageModeSelectedValue.Value;
        /// <summary>
        /// Set by ReportJobDr; lblSQLPosValue_BeforePrint reads it to hide positions for File jobs,
        /// so ReportJobDr must be assigned before printing for that rule to apply.
        /// </summary>
        private TCommonScanJobType FJobType;
        /// <summary>
        /// Vertical gap in report units that AddTopBeforePrint and panOrgPlan_AfterPrint leave
        /// between a control's bottom edge and the next control.
        /// </summary>
        private const int SpaceSeparate = 30;
        private TDisplayReportType FDisplayType;

        #endregion

        #region Constructor

        public frmReportScannedSQLs()
        {
            // The three resource classes are pointed at the report culture, so strings read from
            // them while the report is built and filled come out in that culture.
            CultureInfo reportCulture = ReportCurrentUICulture;
            rcSQL_TempForReport.Culture = reportCulture;
            rcScannerUI_TempForReport.Culture = reportCulture;
            rcCommon_TempForReport.Culture = reportCulture;

            // Must run before the lines below, which resize and hide the controls it creates.
            InitializeComponent();
            Name = C_ExportFileName;
            PaperKind = PrintingSystem.PageSettings.PaperKind;
            // Going through the property runs its setter, which makes the comment and
            // classification summary controls visible.
            DisplayReportType = TDisplayReportType.JobReport;
            // Hides and removes detail controls according to the scanner settings;
            // SetComponentFont then only restyles the controls that remain.
            SetVisibilityAndLocation();
            SetComponentFont();
            Margins = new System.Drawing.Printing.Margins(65, 65, 65, 65);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The setter toggles four header controls together: all visible for JobReport, all hidden
        /// for SQLReport.
        /// </summary>
        private TDisplayReportType DisplayReportType
        {
            get
            {
                return FDisplayType;
            }
            set
            {
                FDisplayType = value;
                switch (FDisplayType)
                {
                    case TDisplayReportType.JobReport:
                        lblUserComments.Visible = true;
                        lblUserCommentsValue.Visible = true;
                        lblClassificationInfo.Visible = true;
                        tbClassificationSummary.Visible = true;
                        break;
                    case TDisplayReportType.SQLReport:
                        lblUserComments.Visible = false;
                        lblUserCommentsValue.Visible = false;
                        lblClassificationInfo.Visible = false;
                        tbClassificationSummary.Visible = false;
                        break;
                }
            }
        }

        public string ConnectionString
        {
            set
            {
                FConnectionString = value;
                string strHostString = string.Empty;
                // The three locals are passed by ref, so any value the parser leaves unchanged is
                // shown as its starting value: an empty string, or SYS for the mode.
                OraConnectMode connectMode = OraConnectMode.SYS;
                string strUserName = string.Empty;
                TConnectionManager.ReverseConnectionString(FConnectionString, ref strUserName, ref strHostString, ref connectMode);
                tbcHostStringValue.Text = strHostString;
                tbcConnectAsValue.Text = connectMode.ToString();
                tbcUserNameValue.Text = strUserName;
            }
        }

        /// <summary>
        /// Stores the job for GroupHeader1_BeforePrint and panSQLClassification_BeforePrint, which
        /// read FJob and therefore need it set before printing.
        /// </summary>
        public ScanJob ReportJob
        {
            set
            {
                FJob = value;
                // With no SQLs, the detail band is hidden and DataSource is left unset, so the
                // report prints only its header.
                if (FJob.SQLs.Count == 0)
                {
                    DetailSQLInfo.Visible = false;
                    return;
                }
                DataSource = FJob.SQLs;
                // The binding's field name comes from a resource string. lblSQLText_BeforePrint
                // still overwrites this label's text from the current row on each print.
                lblSQLText.DataBindings.Add("Text", DataSource, rcScannerCommon.OriginalSQLSQLText);
            }
        }

        public DataRow ReportJobDr
        {
            set
            {
                FDrJob = value;
                // colJobType, colJobSubType and colSchema are cast directly with no DBNull check,
                // unlike the count columns below, so the row must hold values in them.
                TCommonScanJobType JobType = (TCommonScanJobType)FDrJob["colJobType"];
                FJobType = JobType;
                // The boxed value must be a short for this unboxing to succeed; it is then widened
                // into the subtype enum.
                TCommonScanJobSubType JobSubType = (TCommonScanJobSubType)((short)FDrJob["colJobSubType"]);
                string strSchema = (string)FDrJob["colSchema"];
                tbcJobTypeValue.Text = TCommonScanJobType_ToString_TempForReport.Text(JobType);
                //CommonScannJobSubType
                if ((JobSubType != TCommonScanJobSubType.None) && (JobSubType != TCommonScanJobSubType.Empty))
                {
                    // Appends the subtype after an arrow, for example "<type text>-><subtype
                    // text>". None and Empty subtypes leave the type text alone.
                    tbcJobTypeValue.Text = tbcJobTypeValue.Text  + "->" + TCommonScanJobSubType_ToString_TempForReport.Text(JobSubType);
                }

                // An empty schema shows the default schema string instead of a blank cell.
                if (strSchema != string.Empty)
                {
                    tbcSchemaValue.Text = strSchema;
                }
                else
                {
                    tbcSchemaValue.Text = rsOracleCommon_TempForReport.DefaultSchema;
                }
                // None leaves the job name blank. File formats owner and name through
                // FileSeparater, Schema joins them with a dot, and the other types show the name
                // alone.
                switch (JobType)
                {
                    case TCommonScanJobType.None:
                        break;
                    case TCommonScanJobType.File:
                        tbcJobNameValue.Text = string.Format(rcScannerCommon.FileSeparater, (string)FDrJob["colObjectOwner"], (string)FDrJob["colObjectName"]);
                        break;
                    case TCommonScanJobType.Schema:
                        tbcJobNameValue.Text = (string)FDrJob["colObjectOwner"] + "." + (string)FDrJob["colObjectName"];
                        break;
                    case TCommonScanJobType.Repository:
                    case TCommonScanJobType.SQL:
                    case TCommonScanJobType.ActiveSession:
                    case TCommonScanJobType.SQLSet:
                    case TCommonScanJobType.Empty:
                        tbcJobNameValue.Text = (string)FDrJob["colObjectName"];
                        break;
                }

                // Each count stays 0 when its column is DBNull, so the total below never involves
                // a null.
                int Problem = 0;
                int Complex = 0;
                int Simple = 0;
                int Invalid = 0;

                if (FDrJob["colProblem_SQL"] != DBNull.Value)
                {
                    Problem = (int)FDrJob["colProblem_SQL"];
                }
                if (FDrJob["colComplex_SQL"] != DBNull.Value)
                {
                    Complex = (int)FDrJob["colComplex_SQL"];
                }
                if (FDrJob["colSimple_SQL"] != DBNull.Value)
                {
                    Simple = (int)FDrJob["colSimple_SQL"];
                }
                if (FDrJob["colInvalid_SQL"] != DBNull.Value)
                {
                    Invalid = (int)FDrJob["colInvalid_SQL"];
                }

                tbcProblematicValue.Text = DisplayFormat.ToDisplay(Problem);
                tbcComplexValue.Text = DisplayFormat.ToDisplay(Complex);
                tbcSimpleValue.Text = DisplayFormat.ToDisplay(Simple);
                tbcInvalidValue.Text = DisplayFormat.ToDisplay(Invalid);
                // The total is the plain sum of the four counts; for example, 3 + 5 + 10 + 2 shows
                // 20.
                tbcTotalValue.Text = DisplayFormat.ToDisplay(Problem + Complex + Simple + Invalid);
                
                int Elimated = 0;
                if (FDrJob["colEliDupSql"] != DBNull.Value)
                {
                    Elimated = (int)FDrJob["colEliDupSql"];
                }
                // Only the exact value 1 shows the eliminated text. Null, 0 and any other number
                // show the not-eliminated text.
                if (Elimated == 1)
                {
                    tbcElimatedDuplicateValue.Text = rcScannerUI_TempForReport.TElimatedDuplicate_True;
                }
                else
                {
                    tbcElimatedDuplicateValue.Text = rcScannerUI_TempForReport.TElimatedDuplicate_False;
                }

                //colStart_Time
                if (FDrJob["colStart_Time"] != DBNull.Value)
                {
                    // When the start time is null, the cell keeps the text it already had.
                    tbcTimeScannnedValue.Text = DisplayFormat.ToDisplay((DateTime)FDrJob["colStart_Time"]);
                }

                //colFile_Size
                if (FDrJob["colFile_Size"] != DBNull.Value)
                {
                    int lSize = (int)FDrJob["colFile_Size"];
                    // A negative size blanks the cell. Otherwise, for example, 120 is shown as
                    // "120" followed by the KB resource suffix.
                    if (lSize < 0)
                    {
                        tbcSizeValue.Text = "";
                    }
                    else
                    {
                        tbcSizeValue.Text = ((int)FDrJob["colFile_Size"]).ToString() + rcScannerCommon.KB;
                    }
                }

                //colDuration
                if (FDrJob["colDuration"] != DBNull.Value)
                {
                    // A null duration leaves the cell's existing text in place.
                    tbcDurationValue.Text = DisplayFormat.ToDisplayHMSMS((TimeSpan)FDrJob["colDuration"]);
                }

                //colComments
                if (FDrJob["colComments"] != DBNull.Value && (string)FDrJob["colComments"] != string.Empty)
                {
                    // Null or empty comments leave the label with its existing text.
                    lblUserCommentsValue.Text = (string)FDrJob["colComments"];
                }

                // Records when ReportJobDr was assigned, not when the report is printed.
                tbcGenerateTimeValue.Text = DisplayFormat.ToDisplay(System.DateTime.Now);
            }
        }



        #endregion

        #region Methods

        /// <summary>
        /// Set report content font
        /// </summary>
        private void SetComponentFont()
        {
            // The list is cleared before refilling, so calling this again does not add the same
            // names twice.
            ReportUIComponent_NoCustomFontNeeded.Clear();
            ReportUIComponent_NoCustomFontNeeded.Add(picSQLOptimizer.Name);
            ReportUIComponent_NoCustomFontNeeded.Add(lblSQLOptimizer.Name);
            ReportUIComponent_NoCustomFontNeeded.Add(lblForOracle.Name);
            ReportUIComponent_NoCustomFontNeeded.Add(xrPageInfo1.Name);
            ReportUIComponent_NoCustomFontNeeded.Add(lblSQLText.Name);
            ReportUIComponent_NoCustomFontNeeded.Add(lblConvertedSQLText.Name);
            ReportUIComponent_NoCustomFontNeeded.Add(chtClassify.Name);

            CustomFontUtil.Subscribe(CustomFontUserType.ReportFont, this);

            // When no ScannerReport font is configured, both SQL text labels keep their designer
            // fonts.
            System.Drawing.Font ReportFont = CustomFontUtil.GetFont(CustomFontUserType.ScannerReport);
            if (ReportFont != null)
            {
                // AdjustFontSizeByScale takes the font by ref, so fontSizeR is reset to ReportFont
                // before the second call. Each label is then scaled from the same starting font
                // against its own current font.
                System.Drawing.Font fontSizeR = ReportFont;
                CustomFontUtil.AdjustFontSizeByScale(CustomFontUserType.ScannerReport, lblSQLText.Font, ref fontSizeR);
                lblSQLText.Font = fontSizeR;
                fontSizeR = ReportFont;
                CustomFontUtil.AdjustFontSizeByScale(CustomFontUserType.ScannerReport, lblConvertedSQLText.Font, ref fontSizeR);
                lblConvertedSQLText.Font = fontSizeR;
            }
        }

        /// <summary>
        /// Moves aFront to sit SpaceSeparate below aCheckControl when that control is visible,
        /// otherwise to aDefaultTop, and shifts aBehind by the same amount.
        /// </summary>
        private void AddTopBeforePrint(XRControl aCheckControl, XRControl aFront, XRControl aBehind, int aDefaultTop)
        {
            int newTop = aDefaultTop;

            if (aCheckControl.Visible)
            {
                // For example, a check control with Top 100 and Height 50 gives a newTop of 180.
                newTop = aCheckControl.Top + aCheckControl.Height + SpaceSeparate;
            }

            int oldTop = aFront.Top;
            aFront.Top = newTop;
            // Continuing the example, if aFront was at 150 it moves down 30; aBehind.Top -= 150 -
            // 180 then also moves aBehind down 30, keeping the pair's spacing.
            aBehind.Top -= oldTop - aFront.Top;
        }
        /// <summary>
        /// Over name adjustment for control position
        /// </summary>
        /// <param name="aControls">Control list</param>
        /// <param name="aFront">Comparison of positions in front</param>
        /// <param name="aBehind">Lower comparison for position</param>
        private void AddTop(List<XRControl> aControls, XRControl aFront, XRControl aBehind)
        {
            // Every visible control in the list moves by aFront.Top - aBehind.Top. For example,
            // tops of 200 and 120 move them by 80. When both arguments are the same control, the
            // offset is 0 and nothing moves.
            int offset = aFront.Top - aBehind.Top;
            foreach (XRControl ct in aControls)
            {
                if (ct.Visible)
                {
                    ct.Top += offset;
                }
            }
        }
        /// <summary>
        /// Display hidden settings
        /// </summary>
        private void SetVisibilityAndLocation()
        {
            #region Selected SQLs Details Setting

            // Each section adds its controls to ControlList before its test, so an AddTop call
            // only shifts controls collected so far.
            List<XRControl> ControlList = new List<XRControl>();
            
            if (!TParaScan.Instance.ReportJobChartSQLClassification.Value)
            {
                panSQLClassification.Visible = false;
            }
            
            ControlList.Add(tbPAInformation);
            ControlList.Add(lblPAInformation);
            // The condition reduces to !(SelectedPA && PARepository): PA information is shown only
            // when both settings are on.
            if ((!TParaScan.Instance.ReportJobSQLPARepository.Value && TParaScan.Instance.ReportJobSQLSelectedPA.Value)
                || !TParaScan.Instance.ReportJobSQLSelectedPA.Value)
            {
                lblPAInformation.Visible = tbPAInformation.Visible = false;
                AddTop(ControlList, lblPAInformation, lblPAInformation);
            }

            ControlList.Add(lblSQLPosValue);
            ControlList.Add(lblSqlPosition);
            // The condition reduces to SelectedPA || !Position: the SQL position is shown only
            // when PA is not selected and Position is on. PA and position never show together.
            if ((!TParaScan.Instance.ReportJobSQLPosition.Value && !TParaScan.Instance.ReportJobSQLSelectedPA.Value) || TParaScan.Instance.ReportJobSQLSelectedPA.Value)
            {
                lblSQLPosValue.Visible = lblSqlPosition.Visible = false;
                AddTop(ControlList, lblSqlPosition, lblPAInformation);
            }
            ControlList.Add(lblClassificationValue);
            ControlList.Add(lblClassification);
            if (!TParaScan.Instance.ReportJobSQLClassifi.Value)
            {
                lblClassificationValue.Visible = lblClassification.Visible = false;
                AddTop(ControlList, lblClassification, lblSqlPosition);
            }

            //labels for org plan
            ControlList.Add(panOrgPlan);
            ControlList.Add(lblExecutionPlan);
            if (!TParaScan.Instance.ReportJobSQLExecutionPlan.Value)
            {
                lblExecutionPlan.Visible = panOrgPlan.Visible = false;
                AddTop(ControlList, lblExecutionPlan, lblClassification);
            }

            ControlList.Add(lblConvertedSQLText);
            ControlList.Add(lblConvertedSQL);
            if (!TParaScan.Instance.ReportJobSQLConversion.Value)
            {
                lblConvertedSQL.Visible = lblConvertedSQLText.Visible = false;
                AddTop(ControlList, lblConvertedSQL, lblExecutionPlan);
            }

            ControlList.Add(lblSQLText);
            ControlList.Add(lblOriginalSQL);
            if (!TParaScan.Instance.ReportJobSQLText.Value)
            {
                lblOriginalSQL.Visible = lblSQLText.Visible = false;
                AddTop(ControlList, lblOriginalSQL, lblConvertedSQL);
            }


            // Controls hidden above are taken out of the detail band altogether. Their fields
            // still exist, and panOrgPlan_AfterPrint and the BeforePrint handlers still touch
            // them.
            foreach (XRControl ct in ControlList)
            {
                if (!ct.Visible)
                {
                    DetailSQLInfo.Controls.Remove(ct);
                }
            }

            // Recomputes the same PA-or-position rule used above, to decide whether either of
            // those sections shows.
            bool isVisible = false;
            if (TParaScan.Instance.ReportJobSQLSelectedPA.Value)
            {
                isVisible = TParaScan.Instance.ReportJobSQLPARepository.Value;
            }
            else
            {
                isVisible = TParaScan.Instance.ReportJobSQLPosition.Value;
            }

            // With every per-SQL section switched off, the group heading is hidden as well,
            // leaving only the header.
            if (!isVisible && !TParaScan.Instance.ReportJobSQLClassifi.Value && !TParaScan.Instance.ReportJobSQLExecutionPlan.Value && !TParaScan.Instance.ReportJobSQLConversion.Value && !TParaScan.Instance.ReportJobSQLText.Value)
            {
                GroupHeader1.Visible = false;
            }
            DetailSQLInfo.Height = 0;
            #endregion            
        }

        private void DetailReport1_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
        }
        #endregion

        private void DetailSQLInfo_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Only when a language name is configured does the handler switch rcCommon and the
            // thread UI culture to the report culture; DetailSQLInfo_AfterPrint switches them
            // back.
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                rcCommon_TempForReport.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture = ReportCurrentUICulture;
            }
            System.Drawing.Image[] Pics = null;
            // Reads the row currently being printed from the bound SQL list; on null, the handler
            // returns and the controls keep what they last showed.
            TSQL SQLInfo = (TSQL)this.Report.GetCurrentRow();
            if (SQLInfo == null)
            {
                return;
            }
            bool isDbmsXPlanText = false;

            // Text modes fill lblOrgPlanText; every other mode, including values not listed,
            // renders plan images into panOrgPlan.
            switch (ImgMode)
            {
                case TPlanImageMode.TextOfDbms:
                    lblOrgPlanText.Visible = true;
                    lblOrgPlanText.Text = PlanImageArrayHelper.GetTextPlan(SQLInfo.PlanXML, lblOrgPlanText.Font, 6, TParaComm.Instance.LanguageName);
                    break;
                case TPlanImageMode.TextFormatted:
                case TPlanImageMode.TextBasic:
                case TPlanImageMode.TextTypical:
                case TPlanImageMode.TextAll:
                case TPlanImageMode.TextAdvanced:
                    lblOrgPlanText.Visible = true;
                    // When only the XML plan is present and non-empty, the label shows a
                    // not-available message instead of empty formatted text.
                    if (string.IsNullOrEmpty(SQLInfo.DBMSXPlan) && !string.IsNullOrEmpty(SQLInfo.PlanXML) && !PlanImageArrayHelper.IsEmptyPlanXml(SQLInfo.PlanXML))
                    {
                        lblOrgPlanText.Text = rcCommon_TempForReport.DBMSXPlanNotAvailable;
                    }
                    else
                    {
                        // Takes the font family of lblSQLText, which SetComponentFont may have
                        // replaced, and keeps the plan label's own size; made once, not per row.
                        if (lblOrgPlanText.Font.Name != lblSQLText.Font.Name)
                            lblOrgPlanText.Font = new System.Drawing.Font(lblSQLText.Font.Name, lblOrgPlanText.Font.Size);
                        lblOrgPlanText.Text = PlanImageArrayHelper.GetDBMSXPlanText(ImgMode, (SQLInfo.DBMSXPlan), lblOrgPlanText.Font, TParaComm.Instance.LanguageName);
                    }
                    // Set for all five formatted text modes and used at the end to keep plan notes
                    // hidden under text plans.
                    isDbmsXPlanText = true;
                    break;
                case TPlanImageMode.OutlinePlan:
                case TPlanImageMode.FullPlan:
                case TPlanImageMode.NoStat:
                case TPlanImageMode.BillBoards:
                case TPlanImageMode.Expanded:
                case TPlanImageMode.Unnest:
                case TPlanImageMode.Fused:
                default:
                    {
                        lblOrgPlanText.Visible = false;
                        // A fresh panel is built on every row. The loop below zeroes and hides
                        // everything already in panOrgPlan, including panels added for earlier
                        // rows, so only this row's panel is shown.
                        XRPanel panel = new XRPanel();
                        panel.Height = 0;
                        panOrgPlan.Height = 0;
                        foreach (XRControl ctr in panOrgPlan.Controls)
                        {
                            ctr.Height = 0;
                            ctr.Visible = false;
                        }
                        // With no XML plan or an Error classification, no images are added and the
                        // panel is just the 20-unit padding.
                        if (!String.IsNullOrEmpty(SQLInfo.PlanXML) && SQLInfo.Classification.ClassificationType != TClassificationType.Error)
                        {
                            // Images are produced to fit the width of panOrgPlan; NoStat mode
                            // passes true for the flag.
                            Pics = PlanImageArrayHelper.GetPlanImageArray(panOrgPlan.Width, SQLInfo.PlanXML, ImgMode == TPlanImageMode.NoStat, TParaComm.Instance.LanguageName);
                            for (int m = 0; m < Pics.Length; m++)
                            {
                                XRPictureBox picOrgPlan = new XRPictureBox();
                                panel.Controls.Add(picOrgPlan);
                                picOrgPlan.Image = Pics[m];
                                picOrgPlan.Sizing = DevExpress.XtraPrinting.ImageSizeMode.AutoSize;
                                // Images are stacked top to bottom. For example, heights of 300
                                // and 200 give tops of 0 and 300 and a panel height of 500, which
                                // becomes 520 with the padding below.
                                picOrgPlan.Top = panel.Height;
                                picOrgPlan.Left = 0;
                                panel.Height += picOrgPlan.Height;
                                picOrgPlan.Visible = true;
                            }

                        }
                        panel.Height += 20;
                        panOrgPlan.Controls.Add(panel);
                        panel.Location = new System.Drawing.Point(0, 0);
                        panel.Width = panOrgPlan.Width;
                        panel.BringToFront();
                        // The outer panel takes the new panel's height, so the space left for the
                        // plan matches this row's images.
                        panOrgPlan.Height = panel.Height;
                    }
                    break;
            }


            #region lblOriPlanNotes  Information
            // Notes sit directly under the plan panel and show only when they are non-empty, the
            // panel is visible and the plan is not a formatted text plan.
            lblOriPlanNotes1.Text = PlanImageArrayHelper.GetPlanNotes(SQLInfo.PlanXML, TParaComm.Instance.LanguageName);
            lblOriPlanNotes1.Visible = lblOriPlanNotes1.Text != string.Empty && panOrgPlan.Visible == true && !isDbmsXPlanText;
            lblOriPlanNotes1.LocationF = new System.Drawing.PointF(panOrgPlan.LocationF.X, panOrgPlan.LocationF.Y + panOrgPlan.HeightF);
            #endregion

        }

        private void lblSQLNameValue_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                rcScannerUI_TempForReport.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture = ReportCurrentUICulture;
            }
            // Position and size are reset on every print, giving each group heading the same fixed
            // box.
            lblSQLNameValue.LocationF = new System.Drawing.PointF(0f, 8f);
            lblSQLNameValue.SizeF = new System.Drawing.SizeF(967f, 25f);

            TSQL SQLInfo = (TSQL)this.Report.GetCurrentRow();
            if (SQLInfo == null)
            {
                return;
            }

            // SQLID is zero-based, so SQLID 0 prints as SQL 1. The group header also sorts and
            // groups by this field in ascending order.
            lblSQLNameValue.Text = string.Format(rcScannerUI_TempForReport.SqlName, ((SQLInfo.SQLID+1)).ToString());
        }

        private void lblConvertedSQLText_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            TSQL SQLInfo = (TSQL)this.Report.GetCurrentRow();
            if (SQLInfo == null)
            {
                return;
            }

            // Two line breaks are appended to leave blank space below the text. A null text clears
            // the label, so an earlier row's SQL is not repeated. ConvertedSQL itself must not be
            // null.
            if (SQLInfo.ConvertedSQL.SQLText != null)
            {
                lblConvertedSQLText.Text = SQLInfo.ConvertedSQL.SQLText + "\r\n\r\n";
            }
            else
            {
                lblConvertedSQLText.Text = string.Empty;
            }

        }

        private void lblDateValue_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The label's text serves as the format string, so its {0} is filled with today's long
            // date. ReportHeader_BeforePrint does the same, and once the placeholder is replaced a
            // second format has nothing left to fill.
            lblDateValue.Text = String.Format(lblDateValue.Text, DateTime.Now.ToLongDateString());
        }

        private void lblSQLText_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            TSQL SQLInfo = (TSQL)this.Report.GetCurrentRow();
            if (SQLInfo == null)
            {
                return;
            }

            // Replaces the bound text with the row's original SQL plus two line breaks; a null
            // text clears the label.
            if (SQLInfo.OriginalSQL.SQLText != null)
            {
                lblSQLText.Text = SQLInfo.OriginalSQL.SQLText + "\r\n\r\n";
            }
            else
            {
                lblSQLText.Text = string.Empty;
            }
        }

        private void GroupHeader1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // ReportJob must be set before printing. A job with no SQLs hides the SQL heading; a
            // heading hidden by the settings stays hidden.
            if (FJob.SQLs.Count == 0)
                GroupHeader1.Visible = false;
        }

        private void chtClassify_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            // The total is parsed back from the cell that panSQLClassification_BeforePrint fills,
            // so that handler must run before the chart draws its points.
            double total = DisplayFormat.ParseDouble(tbcSQLTotalValue.Text);
            if (total > 0)
            {
                // For example, 5 of 20 becomes 0.25 and is shown with the "p" format, about 25.00
                // % depending on culture. With a zero total, the designer label pattern is kept.
                e.LabelText = (e.SeriesPoint.Values[0] / total).ToString("p");
            }
        }

        private void panSQLClassification_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            int Problem = 0;
            int Complex = 0;
            int Simple = 0;
            int Invalid = 0;

            // Negative job counts are treated as 0, so neither the summary table nor the chart
            // gets a negative slice.
            Problem = (FJob.ProblemSqlNum > 0) ? FJob.ProblemSqlNum : 0;
            Complex = (FJob.ComplexSqlNum > 0) ? FJob.ComplexSqlNum : 0;
            Simple = (FJob.SimpleSqlNum > 0) ? FJob.SimpleSqlNum : 0;
            Invalid = (FJob.InvalidSqlNum > 0) ? FJob.InvalidSqlNum : 0;

            tbcSQLSimpleValue.Text = DisplayFormat.ToDisplay(Simple);
            tbcSQLComplexValue.Text = DisplayFormat.ToDisplay(Complex);
            tbcSQLProblematicValue.Text = DisplayFormat.ToDisplay(Problem);
            tbcSQLInvalidValue.Text = DisplayFormat.ToDisplay(Invalid);
            tbcSQLTotalValue.Text = DisplayFormat.ToDisplay(Problem + Complex + Simple + Invalid);

            // With a zero total, the real series is hidden and the chart switches to the grey
            // palette and the series named serNoData, with its legend hidden.
            if ( DisplayFormat.ParseDouble(tbcSQLTotalValue.Text) <= 0)
            {
                chtClassify.Series[0].Visible = false;
                chtClassify.Visible = true;
                
                chtClassify.PaletteName = "paletteNoData";

                Series ser = chtClassify.GetSeriesByName("serNoData");
                chtClassify.Legend.Visible = false;
                ser.Label.Visible = true;
                ser.Visible = true;
            }
            else
            {
                chtClassify.Series[0].Visible = true;
                // Points are cleared first so that printing again does not add a second set of
                // slices. Slice names come from the table's label cells, keeping chart and table
                // wording in step.
                chtClassify.Series[0].Points.Clear();
                chtClassify.Series[0].Points.Add(new SeriesPoint(tbcSQLProblematicLabel.Text, new double[] { Problem }));
                chtClassify.Series[0].Points.Add(new SeriesPoint(tbcSQLComplexLabel.Text, new double[] { Complex }));
                chtClassify.Series[0].Points.Add(new SeriesPoint(tbcSQLSimpleLabel.Text, new double[] { Simple }));
                chtClassify.Series[0].Points.Add(new SeriesPoint(tbcSQLInvalidLabel.Text, new double[] { Invalid }));
            }
        }

        /// <summary>
        /// After the plan panel prints, restacks classification, position and PA information
        /// beneath it. Each step uses the position set by the step before, so the order of these
        /// calls matters.
        /// </summary>
        private void panOrgPlan_AfterPrint(object sender, EventArgs e)
        {
            if (panOrgPlan.Visible)
            {
                int defaultTop = lblClassification.Top;
                // Classification goes SpaceSeparate below the plan, or keeps its current top when
                // the plan is hidden.
                AddTopBeforePrint(panOrgPlan, lblClassification, lblClassificationValue, defaultTop);

                defaultTop = (panOrgPlan.Top + panOrgPlan.Height + SpaceSeparate);
                // Position goes below the classification value, or directly below the plan when
                // that value is hidden.
                AddTopBeforePrint(lblClassificationValue, lblSqlPosition, lblSQLPosValue, defaultTop);

                if (lblClassificationValue.Visible)
                {
                    defaultTop = lblClassificationValue.Top + lblClassificationValue.Height + SpaceSeparate;
                }
                else
                {
                    defaultTop = panOrgPlan.Top + panOrgPlan.Height + SpaceSeparate;
                }
                // PA information goes below the position value if visible, otherwise below the
                // classification value, otherwise below the plan.
                AddTopBeforePrint(lblSQLPosValue, lblPAInformation, tbPAInformation, defaultTop);
            }
        }

        private void lblClassificationValue_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                rcSQL_TempForReport.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture = ReportCurrentUICulture;
            }
            TSQL SQLInfo = (TSQL)this.Report.GetCurrentRow();
            if (SQLInfo == null)
            {
                return;
            }

            // Shows the rule title, a blank line, then the rule description.
            lblClassificationValue.Text = SQLInfo.Classification.RuleTitle;
            lblClassificationValue.Text = lblClassificationValue.Text + Environment.NewLine + Environment.NewLine + SQLInfo.Classification.RuleDesc;
        }

        private void lblSQLPosValue_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                rcScannerUI_TempForReport.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture = ReportCurrentUICulture;
            }
            // For File jobs, the position label is hidden and nothing sets it visible again, so it
            // stays hidden for every remaining row.
            if (FJobType == TCommonScanJobType.File)
            {
                lblSQLPosValue.Visible = false;
                return;
            }

            TSQL SQLInfo = (TSQL)this.Report.GetCurrentRow();
            if (SQLInfo == null)
            {
                return;
            }

            string strSQLPos = "";
            if (SQLInfo.SQLPos.Line != -1 && SQLInfo.SQLPos.Column != -1)
            {
                strSQLPos = strSQLPos + string.Format(rcScannerUI_TempForReport.SQLIsLocatedAtLine0Column1, SQLInfo.SQLPos.Line, SQLInfo.SQLPos.Column);
            }

            lblSQLPosValue.Text = strSQLPos;
        }

        private void tbPAInformation_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            TSQL SQLInfo = (TSQL)this.Report.GetCurrentRow();

            if (SQLInfo == null)
                return;

            // All four PA fields must be non-empty; otherwise the cells are cleared, so a row
            // never shows the previous SQL's values.
            if (SQLInfo.PARepInfo != null && SQLInfo.PARepInfo.InstanceName != ""
                && SQLInfo.PARepInfo.OSUserName != "" && SQLInfo.PARepInfo.ProgramName != "" && SQLInfo.PARepInfo.ServerName != "")
            {

                tbcPAInstanceName.Text = SQLInfo.PARepInfo.InstanceName;
                // The host name cell shows the PA record's ServerName.
                tbcPAHostName.Text = SQLInfo.PARepInfo.ServerName;
                tbcPAOSUserName.Text = SQLInfo.PARepInfo.OSUserName;
                tbcPAProgramName.Text = SQLInfo.PARepInfo.ProgramName;
            }
            else
            {
                tbcPAInstanceName.Text = tbcPAHostName.Text = tbcPAOSUserName.Text = tbcPAProgramName.Text = string.Empty;
            }
        }

        private void frmReportScannedSQLs_OnAfterPrint()
        {
            // Runs after the whole report. When a language is configured, it returns the thread UI
            // culture and all three resource classes to the system culture.
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                CultureInfo systemCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = SystemCurrentUICulture;
                rcSQL_TempForReport.Culture = systemCulture;
                rcScannerUI_TempForReport.Culture = systemCulture;
                rcCommon_TempForReport.Culture = systemCulture;
            }
        }

        private void ReportHeader_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                rcCommon_TempForReport.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture = ReportCurrentUICulture;
            }
            // Fills the date label the same way as lblDateValue_BeforePrint; whichever runs first
            // replaces the placeholder.
            lblDateValue.Text = String.Format(lblDateValue.Text, DateTime.Now.ToLongDateString());
        }

        private void ReportHeader_AfterPrint(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                // Restores the rcCommon culture switched in ReportHeader_BeforePrint.
                rcCommon_TempForReport.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture = SystemCurrentUICulture;
            }
        }

        private void lblSQLNameValue_AfterPrint(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                // Restores the rcScannerUI culture switched in lblSQLNameValue_BeforePrint.
                rcScannerUI_TempForReport.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture = SystemCurrentUICulture;
            }
        }

        private void lblSQLPosValue_AfterPrint(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                // Restores the rcScannerUI culture switched in lblSQLPosValue_BeforePrint.
                rcScannerUI_TempForReport.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture = SystemCurrentUICulture;
            }
        }

        private void lblClassificationValue_AfterPrint(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                // Restores the rcSQL culture switched in lblClassificationValue_BeforePrint.
                rcSQL_TempForReport.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture = SystemCurrentUICulture;
            }
        }

        private void DetailSQLInfo_AfterPrint(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                // Restores the rcCommon culture switched in DetailSQLInfo_BeforePrint, so the
                // thread leaves each detail band in the system culture.
                rcCommon_TempForReport.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture = SystemCurrentUICulture;
            }
        }
    }
}
