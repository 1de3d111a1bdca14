/*
 * Builds a printable report of scanned SQL statements. A header band shows connection and job
 * details, and a detail band repeats for each SQL row with its name, original and converted text,
 * execution plan, classification, source position and PA details. The constructor hides sections
 * that the scan preferences turn off and shifts the remaining ones. Three setters fill the data:
 * ConnectionString, ReportJobDr and ReportJob. During printing, each BeforePrint handler reads the
 * current TSQL row through GetCurrentRow and fills its labels, switching the thread UI culture and
 * one resource class to the report culture when a language name is set. The matching AfterPrint
 * handler switches them back to the system culture. FJob and FJobType are shared between the
 * setters and the print handlers, so ReportJobDr and ReportJob should both be assigned before the
 * report prints.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.Parameters;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Common.Foundation;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Foundation;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;
using Quest.Tuning.Preferences;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;
using DevExpress.XtraReports.UserDesigner;
using static Quest.Tuning.Common.DevExpressCtrls.DevExpressXtraReport;
using Quest.Tuning.MessageBox;

namespace Quest.Tuning.Oracle.Scanner
{
	public partial class frmSQLReport : OraReport
	{
		#region private & constant
		/// <summary>
		/// Assigned by ReportJob. GroupHeader1_BeforePrint dereferences it on every group, so
		/// ReportJob must be set before printing starts.
		/// </summary>
		private ScanJob FJob;
        private DataRow FDrJob;
        private string FConnectionString;
		/// <summary>
		/// Copied from the job row in ReportJobDr. lblSQLPosValue_BeforePrint reads it to hide the
		/// position text for SchemaPlus jobs.
		/// </summary>
		private TCommonScanJobType FJobType;
		/// <summary>
		/// Assigned to Name in the constructor, so it becomes the report's name.
		/// </summary>
		private  string C_ExportFileName = "Scanned SQL Report";
		private TDisplayReportType FDisplayType;
		/// <summary>
		/// Read once, when the report instance is created. Later preference changes do not affect a
		/// report that already exists. It selects which branch of Detail_BeforePrint renders the
		/// plan.
		/// </summary>
		private TPlanImageMode ImgMode = TParaScan.Instance.ReportSQLImageModeSelectedValue.Value;
		/// <summary>
		/// Gap left between the bottom of one control and the top of the next section when
		/// AddTopBeforePrint moves controls.
		/// </summary>
		const int SpaceSeparate = 30;

		#region UI
		
		/// <summary>
		/// JobReport shows the user comments and classification summary in the header, and
		/// SQLReport hides them. The DisplayReportType setter applies that choice.
		/// </summary>
		private enum TDisplayReportType
		{
			JobReport,
			SQLReport
		}
        #endregion

		#endregion

		#region data source constructor
        //For Scanner Report
        public frmSQLReport()
		{
            // The report culture is taken from the base class and given to both resource classes
            // used by the header and detail labels.
            CultureInfo culture = base.ReportCurrentUICulture;

            rcScannerUI_TempForReport.Culture = culture;
            rcCommon_TempForReport.Culture = culture;
            InitializeComponent();

            this.Name = C_ExportFileName;
            // Copies the paper kind from the printing system's current page settings onto the
            // report.
            PaperKind = PrintingSystem.PageSettings.PaperKind;
            // Assigning the property runs its setter, which toggles the header controls. This
            // constructor always picks SQLReport, so the comments and classification summary start
            // hidden.
            DisplayReportType = TDisplayReportType.SQLReport;
            // Must follow InitializeComponent, because it removes already-created controls from
            // DetailBand and moves the others.
            SetVisibilityAndLocation();
            SetComponentFont();

            // Margins of 65 on every side replace whatever the designer resources set.
            this.Margins = new System.Drawing.Printing.Margins(65,65,65,65);
		}
		#endregion

		#region properties
        /// <summary>
        /// The getter returns the stored mode. The setter also updates the visibility of the four
        /// header controls, so assigning the property is the way to switch modes.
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
                        this.lblUserComments.Visible = true;
                        this.lblUserCommentsValue.Visible = true;
                        this.lblClassificationInfo.Visible = true;
                        this.tbClassificationSummary.Visible = true;
                        break;
                    case TDisplayReportType.SQLReport:
                        this.lblUserComments.Visible = false;
                        this.lblUserCommentsValue.Visible = false;
                        this.lblClassificationInfo.Visible = false;
                        this.tbClassificationSummary.Visible = false;
                        break;
                }
            }
        }
        //For Scanner Report
        public string ConnectionString
        {
            // Write-only. ReverseConnectionString splits the string into user name, host string
            // and connect mode through its ref arguments, which are initialized first so they hold
            // values before the call. The connect mode is shown by its enum name.
            set
            {
                FConnectionString = value;
                string hostString = string.Empty;
                OraConnectMode connectMode = OraConnectMode.Normal;
                string userName = string.Empty;
                TConnectionManager.ReverseConnectionString(FConnectionString, ref userName, ref hostString, ref connectMode);
                tbcHostStringValue.Text = hostString;
                tbcConnectAsValue.Text = connectMode.ToString();
                tbcUserNameValue.Text = userName;
            }
        }
        /// <summary>
        /// Write-only. With an empty SQLs collection the detail band is hidden and no data source
        /// is set, so no detail rows print. Otherwise each item of the collection becomes one
        /// report row.
        /// </summary>
        public ScanJob ReportJob
        {
            set
            {
                FJob = value;
                if (FJob.SQLs.Count == 0)
                {
                    this.DetailBand.Visible = false;
                    return;
                }
                this.DataSource = FJob.SQLs;
                // Binds the label's Text to the field named by OriginalSQLSQLText.
                // lblSQLText_BeforePrint still writes the text itself for every row.
                this.lblSQLText.DataBindings.Add("Text", this.DataSource, rcScannerCommon.OriginalSQLSQLText);
            }
        }
        /// <summary>
        /// Write-only. It fills the header tables from one job row. colJobSubType must hold a boxed
        /// Int16 because of the double cast, and colSchema must be a string; a DBNull in either
        /// throws on the cast.
        /// </summary>
        public DataRow ReportJobDr
        {
            set
            {
                FDrJob = value;
                TCommonScanJobType type = (TCommonScanJobType)FDrJob["colJobType"];
                FJobType = type;
                TCommonScanJobSubType subtype = (TCommonScanJobSubType)((Int16)FDrJob["colJobSubType"]);
                string schema = (string)FDrJob["colSchema"];
                tbcJobTypeValue.Text = Quest.Tuning.Oracle.Common.TCommonScanJobType_ToString_TempForReport.Text(type);
                // When the subtype is neither Unspecified nor None, its name is merged with the
                // type name through the JobTypeValue format string.
                if (subtype != TCommonScanJobSubType.Unspecified && subtype != TCommonScanJobSubType.None)
                {
                    this.tbcJobTypeValue.Text = string.Format(rcScannerCommon.JobTypeValue, this.tbcJobTypeValue.Text, Quest.Tuning.Oracle.Common.TCommonScanJobSubType_ToString_TempForReport.Text(subtype));
                }
                // An empty schema column shows the default-schema text from the common resources
                // instead.
                if (schema != string.Empty)
                {
                    tbcSchemaValue.Text = schema;
                }
                else
                {
                    tbcSchemaValue.Text = rsOracleCommon_TempForReport.DefaultSchema;
                }
                // The job name depends on the type. AWR formats owner and name with FileSeparater,
                // Schema joins owner and name with a dot, and the listed types show only the
                // object name. Any other type leaves the cell as the designer set it.
                switch (type)
                {
                    case TCommonScanJobType.AWR:
                        tbcJobNameValue.Text = string.Format(rcScannerCommon.FileSeparater, (string)FDrJob["colObjectOwner"], (string)FDrJob["colObjectName"]);
                        break;
                    case TCommonScanJobType.Schema:
                        tbcJobNameValue.Text = (string)FDrJob["colObjectOwner"] + "." + (string)FDrJob["colObjectName"];
                        break;
                    case TCommonScanJobType.Unspecified:
                    case TCommonScanJobType.SQLTune:
                    case TCommonScanJobType.ASH:
                    case TCommonScanJobType.SQLFile:
                    case TCommonScanJobType.Cursor:
                        tbcJobNameValue.Text = (string)FDrJob["colObjectName"];
                        break;
                    default:
                        break;
                }
                // Each count stays 0 when its column is DBNull. The total is the plain sum: for
                // example 3 problematic, 5 complex, 10 simple and 2 invalid give 20.
                int problematic = 0;
                int complex = 0;
                int simple = 0;
                int invalid = 0;
                if (FDrJob["colProblem_SQL"] != DBNull.Value)
                {
                    problematic = (int)FDrJob["colProblem_SQL"];
                }
                if (FDrJob["colComplex_SQL"] != DBNull.Value)
                {
                    complex = (int)FDrJob["colComplex_SQL"];
                }
                if (FDrJob["colSimple_SQL"] != DBNull.Value)
                {
                    simple = (int)FDrJob["colSimple_SQL"];
                }
                if (FDrJob["colInvalid_SQL"] != DBNull.Value)
                {
                    invalid = (int)FDrJob["colInvalid_SQL"];
                }
                this.tbcProblematicValue.Text = DisplayFormat.ToDisplay(problematic);
                this.tbcComplexValue.Text = DisplayFormat.ToDisplay(complex);
                this.tbcSimpleValue.Text = DisplayFormat.ToDisplay(simple);
                this.tbcInvalidValue.Text = DisplayFormat.ToDisplay(invalid);
                this.tbcTotalValue.Text = DisplayFormat.ToDisplay(problematic + complex + simple + invalid);
                int elimatedDuplicated = 0;
                if (FDrJob["colEliDupSql"] != DBNull.Value)
                {
                    elimatedDuplicated = (int)FDrJob["colEliDupSql"];
                }
                // Only the stored value 1 counts as true. A DBNull (read as 0) and any other
                // number show the false text.
                if (elimatedDuplicated == 1)
                {
                    tbcElimatedDuplicateValue.Text = rcScannerUI_TempForReport.TElimatedDuplicate_True;
                }
                else
                {
                    tbcElimatedDuplicateValue.Text = rcScannerUI_TempForReport.TElimatedDuplicate_False;
                }
                if (FDrJob["colStart_Time"] != DBNull.Value)
                {
                    tbcTimeScannnedValue.Text = DisplayFormat.ToDisplay((DateTime)FDrJob["colStart_Time"]);
                }
                if (FDrJob["colFile_Size"] != DBNull.Value)
                {
                    // A negative size shows an empty cell. A size such as 120 shows "120" followed
                    // by the KB suffix from resources. A DBNull size leaves the cell untouched.
                    if ((int)FDrJob["colFile_Size"] < 0)
                    {
                        tbcSizeValue.Text = "";
                    }
                    else
                    {
                        tbcSizeValue.Text = ((int)FDrJob["colFile_Size"]).ToString() + rcScannerCommon.KB;
                    }
                }
                if (FDrJob["colDuration"] != DBNull.Value)
                {
                    tbcDurationValue.Text = DisplayFormat.ToDisplayHMSMS((TimeSpan)FDrJob["colDuration"]);
                }
                // The comment label is overwritten only when the column holds a non-empty string.
                // Otherwise it keeps its designer text.
                if (FDrJob["colComments"] != DBNull.Value && (string)FDrJob["colComments"] != string.Empty)
                {
                    lblUserCommentsValue.Text = (string)FDrJob["colComments"];
                }
                
                // Records when this setter ran, not when the report is printed, formatted with the
                // current culture.
                tbcGenerateTimeValue.Text = System.DateTime.Now.ToString();
            }
        }
        #endregion

        #region others
        /// <summary>
        /// Registers control names in ReportUIComponent_NoCustomFontNeeded, then subscribes the
        /// report to custom font changes. If a FormScanMain font exists, both SQL text labels
        /// receive it, scaled against each label's current font.
        /// </summary>
        private void SetComponentFont()
        {
            ReportUIComponent_NoCustomFontNeeded.Clear();
            ReportUIComponent_NoCustomFontNeeded.Add("picSQLOptimizer");
            ReportUIComponent_NoCustomFontNeeded.Add("lblSQLOptimizer");
            ReportUIComponent_NoCustomFontNeeded.Add("lblForOracle");
            ReportUIComponent_NoCustomFontNeeded.Add("lblSQLText");
            ReportUIComponent_NoCustomFontNeeded.Add("lblConvertedSQLText");
            ReportUIComponent_NoCustomFontNeeded.Add("xrPageInfo1");

            CustomFontUtil.Subscribe(CustomFontUserType.FormReport, this);
            Font customFont = CustomFontUtil.GetFont(CustomFontUserType.FormScanMain);
            if (customFont != null)
            {
                // adjustedFont is reset to the custom font before each call because it is passed
                // by ref and the call may replace it.
                Font adjustedFont = customFont;
                CustomFontUtil.AdjustFontSizeByScale(CustomFontUserType.FormScanMain, this.lblSQLText.Font, ref adjustedFont);
                this.lblSQLText.Font = adjustedFont;

                adjustedFont = customFont;
                CustomFontUtil.AdjustFontSizeByScale(CustomFontUserType.FormScanMain, this.lblConvertedSQLText.Font, ref adjustedFont);
                this.lblConvertedSQLText.Font = adjustedFont;
            }
        }
        //Use postion of FcheckControl' bottom as new top of FFront, FBehind will be changed according.
        private void AddTopBeforePrint(XRControl aCheckControl, XRControl aFront, XRControl aBehind, int aDefaultTop)
        {
            // Moves aFront to just below aCheckControl when that control is visible, or to
            // aDefaultTop when it is not, and moves aBehind by the same amount. Example: a check
            // control at top 100 with height 50 gives 100 + 50 + 30 = 180. If aFront was at 200 it
            // moves to 180, and an aBehind at 230 moves by -20 to 210.
            int oldTop = 0;
            int newtop = aDefaultTop;

            if (aCheckControl.Visible == true)
            {
                newtop = aCheckControl.Top + aCheckControl.Height + SpaceSeparate;
            }

            oldTop = aFront.Top;

            aFront.Top = newtop;
            aBehind.Top = aBehind.Top - (oldTop - aFront.Top);            
        }

        //Use difference between FFront & FBehind as new top of other FControls
        private void AddTop(List<XRControl> aControls, XRControl aFront, XRControl aBehind)
        {
            // Adds the distance aFront.Top - aBehind.Top to every visible control in the list;
            // hidden controls keep their positions. Example: aFront at 400 and aBehind at 250 move
            // each visible control down by 150.
            int offset = aFront.Top - aBehind.Top;
            foreach (XRControl con in aControls)
            {
                if (con.Visible == true)
                {
                    con.Top = con.Top + offset;
                }
            }
        }
        private void SetVisibilityAndLocation()
        {
            // The list grows as each section is handled. A later AddTop call therefore also shifts
            // the visible controls of sections already added.
            List<XRControl> cons = new List<XRControl>();
            //remove Performance Analyzer Information section
            cons.Add(this.tbPAInformation);
            cons.Add(this.lblPAInformation);
            // The PA section stays only when both SelectedPA and PARepository are true. Every
            // other combination hides it.
            if ((TParaScan.Instance.ReportSQLPARepository.Value == false && TParaScan.Instance.ReportSQLSelectedPA.Value == true) ||
                TParaScan.Instance.ReportSQLSelectedPA.Value == false)
            {
                this.lblPAInformation.Visible = this.tbPAInformation.Visible = false;
                AddTop(cons, lblPAInformation, lblPAInformation);
            }
            //remove SQL Position section
            cons.Add(this.lblSQLPosValue);
            cons.Add(this.lblSqlPosition);
            // The position section stays only when SelectedPA is false and ReportSQLPosition is
            // true. Because of this, it and the PA section are never shown together.
            if ((TParaScan.Instance.ReportSQLPosition.Value == false && TParaScan.Instance.ReportSQLSelectedPA.Value == false) ||
                TParaScan.Instance.ReportSQLSelectedPA.Value == true)
            {
                this.lblSQLPosValue.Visible = this.lblSqlPosition.Visible = false;
                AddTop(cons, lblSqlPosition, lblPAInformation);
            }
            //remove Classification Result section
            cons.Add(this.lblClassificationValue);
            cons.Add(this.lblClassification);
            if (TParaScan.Instance.ReportSQLClassifi.Value == false)
            {
                this.lblClassificationValue.Visible = this.lblClassification.Visible = false;
                AddTop(cons, lblClassification, lblSqlPosition);
            }
            //remove Optimization Plan section
            cons.Add(this.panOrgPlan);
            cons.Add(this.lblExecutionPlan);
            if (TParaScan.Instance.ReportSQLExecutionPlan.Value == false)
            {
                this.lblExecutionPlan.Visible = this.panOrgPlan.Visible = false;
                AddTop(cons, lblExecutionPlan, lblClassification);
            }
            //remove SQL Converted Result section
            cons.Add(this.lblConvertedSQLText);
            cons.Add(this.lblConvertedSQL);
            if (TParaScan.Instance.ReportSQLConversion.Value == false)
            {
                this.lblConvertedSQL.Visible = this.lblConvertedSQLText.Visible = false;
                AddTop(cons, lblConvertedSQL, lblExecutionPlan);
            }
            //remove SQL Text section
            cons.Add(this.lblSQLText);
            cons.Add(this.lblOriginalSQL);
            if (TParaScan.Instance.ReportSQLText.Value == false)
            {
                this.lblOriginalSQL.Visible = this.lblSQLText.Visible = false;
                AddTop(cons, lblOriginalSQL, lblConvertedSQL);
            }

            // Hidden controls are removed from the band after all moves are done, so they are not
            // part of the printed layout.
            foreach (XRControl con in cons)
            {
                if (con.Visible == false)
                {
                    this.DetailBand.Controls.Remove(con);
                }
            }
            this.DetailBand.Height = 0;
        }

        #endregion

        #region 

        private void DetailReport1_DataSourceRowChanged(object sender, DevExpress.XtraReports.UI.DataSourceRowEventArgs e)
        {
        }

        /// <summary>
        /// Runs once per detail row. It renders the plan either as text or as a stack of images,
        /// depending on ImgMode, then places the optimization note under the plan panel.
        /// </summary>
        private void Detail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                rcCommon_TempForReport.Culture = Thread.CurrentThread.CurrentUICulture = ReportCurrentUICulture;
            }
            Image[] aImage = null;
	        // A null current row returns before anything is updated, so the labels keep whatever
	        // the previous row set.
	        TSQL aSQL = ((TSQL)(this.Report.GetCurrentRow()));
	        if (aSQL == null)
	        {
	            return;
	        }
			bool isDbmsXPlanText = false;

	        #region image indicator

		    switch (ImgMode) 
		    {
                case TPlanImageMode.LineText:
                case TPlanImageMode.LineTextBasic:
                case TPlanImageMode.LineTextTypical:
                case TPlanImageMode.LineTextSerial:
                case TPlanImageMode.LineTextAll:
                case TPlanImageMode.LineTextAdvanced:
				    {
					    lblOrgPlanText.Visible = true;
					    // If there is no DBMS_XPLAN text but the plan XML is present and not an
					    // empty plan, a "not available" message replaces the plan text.
					    if (string.IsNullOrEmpty(aSQL.DBMSXPlan) && !string.IsNullOrEmpty(aSQL.PlanXML) && !PlanImageArrayHelper.IsEmptyPlanXml(aSQL.PlanXML))
					    {
						    lblOrgPlanText.Text = rcCommon_TempForReport.DBMSXPlanNotAvailable;
					    }
					    else
					    {
                            // The plan text uses the SQL text's font family (possibly the custom
                            // font) at the plan label's own size; made once, not per row.
                            if (lblOrgPlanText.Font.Name != lblSQLText.Font.Name)
                                lblOrgPlanText.Font = new Font(lblSQLText.Font.Name, lblOrgPlanText.Font.Size);
                            lblOrgPlanText.Text = PlanImageArrayHelper.GetDBMSXPlanText(ImgMode, aSQL.DBMSXPlan, lblOrgPlanText.Font, TParaComm.Instance.LanguageName);
					    }

					    // Marks the DBMS_XPLAN text modes so the plan note is not shown below the
					    // text.
					    isDbmsXPlanText = true;
					    break;
				    }
                case TPlanImageMode.OutLineText:
			        {
				        lblOrgPlanText.Visible = true;
				        // The outline text is built from the plan XML in the label's font. Unlike
				        // the modes above, it does not set isDbmsXPlanText, so the note can still
				        // appear.
				        lblOrgPlanText.Text = PlanImageArrayHelper.GetTextPlan(aSQL.PlanXML, lblOrgPlanText.Font, 6, TParaComm.Instance.LanguageName);
				        break;
			        }
                // Any image mode hides the text label and collapses the plan panel. It then builds
                // a fresh inner panel for this row's images.
                default:
			        {
				        lblOrgPlanText.Visible = false;
				        XRPanel aImagePanel = new XRPanel();
				        aImagePanel.Height = 0;
				        this.panOrgPlan.Height = 0;

				        // Panels added for earlier rows stay in panOrgPlan.Controls. Zeroing and
				        // hiding them leaves only the new panel visible for the current row.
				        foreach (DevExpress.XtraReports.UI.XRControl aControl in this.panOrgPlan.Controls)
				        {
					        aControl.Height = 0;
					        aControl.Visible = false;
				        }

                        // Images are built only when plan XML exists and the classification is not
                        // NotPinpointed. Otherwise the new panel stays empty apart from the
                        // padding added below.
                        if (!String.IsNullOrEmpty(aSQL.PlanXML) && aSQL.Classification.ClassificationType != TClassificationType.NotPinpointed)
				        {
					        //Get the plan image array
					        aImage = PlanImageArrayHelper.GetPlanImageArray(this.panOrgPlan.Width, aSQL.PlanXML, ImgMode == TPlanImageMode.WholePlan, TParaComm.Instance.LanguageName);
					        // The images are stacked vertically: each box starts where the panel
					        // currently ends, and the panel grows by that box's height. Example:
					        // images 300 and 150 high get tops 0 and 300, and the panel becomes
					        // 450 high.
					        for (int i = 0; i < aImage.Length; i++)
					        {
						        XRPictureBox aImageBox = new XRPictureBox();
						        aImagePanel.Controls.Add(aImageBox);
						        aImageBox.Image = aImage[i];
						        aImageBox.Sizing = DevExpress.XtraPrinting.ImageSizeMode.AutoSize;
						        aImageBox.Top = aImagePanel.Height;
						        aImageBox.Left = 0;
						        aImagePanel.Height = aImagePanel.Height + aImageBox.Height;
						        aImageBox.Visible = true;
					        }
				        }

				        // Adds 20 units of padding under the images. With the example above, the
				        // panel and panOrgPlan both end at 470.
				        aImagePanel.Height += 20;
				        this.panOrgPlan.Controls.Add(aImagePanel);
				        aImagePanel.Location = new Point(0, 0);
				        aImagePanel.Width = this.panOrgPlan.Width;
				        
				        aImagePanel.BringToFront();
				        this.panOrgPlan.Height = aImagePanel.Height;

				        break;
			        }
		    }
            #endregion

		    #region Optimized or not optimized note
            // The note is computed from the plan XML for every row. It is shown only when it is
            // non-empty, the plan panel is visible and the mode is not a DBMS_XPLAN text mode. It
            // is placed directly under the panel's height as just updated.
            this.lblOrgPlanNotes.Text = PlanImageArrayHelper.GetPlanNotes(aSQL.PlanXML, TParaComm.Instance.LanguageName);
            this.lblOrgPlanNotes.Visible = this.lblOrgPlanNotes.Text != string.Empty && this.panOrgPlan.Visible && !isDbmsXPlanText;
            this.lblOrgPlanNotes.LocationF = new PointF(this.panOrgPlan.LocationF.X, this.panOrgPlan.LocationF.Y + this.panOrgPlan.HeightF);
            #endregion
        }

        /// <summary>
        /// Uses the current row's SQLID plus one, so a SQLID of 0 prints as "1" in the SqlName
        /// format.
        /// </summary>
        private void lblSQLNameValue_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                rcScannerUI_TempForReport.Culture = Thread.CurrentThread.CurrentUICulture = ReportCurrentUICulture;
            }
            TSQL aSQL = ((TSQL)(this.Report.GetCurrentRow()));
            if (aSQL == null)
            {
                return;
            }

            this.lblSQLNameValue.Text = string.Format(rcScannerUI_TempForReport.SqlName, (aSQL.SQLID + 1).ToString());
        }

        /// <summary>
        /// Appends two CRLF pairs to the converted text to leave a blank gap after it. A null text
        /// clears the label for the row.
        /// </summary>
        private void lblConvertedSQLText_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            TSQL aSQL = ((TSQL)(this.Report.GetCurrentRow()));
            if (aSQL == null)
            {
                return;
            }
            if (aSQL.ConvertedSQL.SQLText != null)
            {
                this.lblConvertedSQLText.Text = aSQL.ConvertedSQL.SQLText + "\r\n\r\n";
            }
            else
            {
                this.lblConvertedSQLText.Text = string.Empty;
            }
        }

        /// <summary>
        /// Uses the label's current text as the format string and fills its placeholder with
        /// today's long date.
        /// </summary>
        private void lblDateValue_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            this.lblDateValue.Text = string.Format(this.lblDateValue.Text, System.DateTime.Now.ToLongDateString());
        }

        /// <summary>
        /// Same treatment as the converted text: the original text plus two CRLF pairs, or empty
        /// when the text is null.
        /// </summary>
        private void lblSQLText_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            TSQL aSQL = ((TSQL)(this.Report.GetCurrentRow()));
            if (aSQL == null)
            {
                return;
            }
            if (aSQL.OriginalSQL.SQLText != null)
            {
                this.lblSQLText.Text = aSQL.OriginalSQL.SQLText + "\r\n\r\n";
            }
            else
            {
                this.lblSQLText.Text = string.Empty;
            }
        }

        /// <summary>
        /// Shows the group header only when the job has SQL rows. FJob must already be set through
        /// ReportJob.
        /// </summary>
        private void GroupHeader1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            GroupHeader1.Visible = (FJob.SQLs.Count > 0);
        }
        /// <summary>
        /// After the plan panel prints, it moves the classification, position and PA sections so
        /// each starts below the section above it. A section that is hidden is skipped and the next
        /// one starts below whatever is visible.
        /// </summary>
        private void panOrgPlan_AfterPrint(object sender, EventArgs e)
        {
            if (this.panOrgPlan.Visible)
            {
                // The panel is visible in this branch, so the classification label lands at panel
                // bottom + 30. The default top is only used when the check control is hidden.
                int defaultTop = this.lblClassification.Top;
                AddTopBeforePrint(this.panOrgPlan, this.lblClassification, this.lblClassificationValue, defaultTop);

                defaultTop = panOrgPlan.Top + panOrgPlan.Height + SpaceSeparate;
                AddTopBeforePrint(this.lblClassificationValue, this.lblSqlPosition, this.lblSQLPosValue, defaultTop);

                // The PA section falls back to below the classification value when it is visible,
                // or below the plan panel when it is not.
                if (lblClassificationValue.Visible)
                    defaultTop = this.lblClassificationValue.Top + this.lblClassificationValue.Height + SpaceSeparate;
                else
                    defaultTop = panOrgPlan.Top + panOrgPlan.Height + SpaceSeparate;
                AddTopBeforePrint(this.lblSQLPosValue, this.lblPAInformation, this.tbPAInformation, defaultTop);
            }
        }
        /// <summary>
        /// Shows the rule title, a blank line, then the rule description, using the SQL resources
        /// in the report culture.
        /// </summary>
        private void lblClassificationValue_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                rcSQL_TempForReport.Culture = Thread.CurrentThread.CurrentUICulture = ReportCurrentUICulture;
            }
            TSQL aSQL = ((TSQL)(this.Report.GetCurrentRow()));
            if (aSQL == null)
            {
                return;
            }
            this.lblClassificationValue.Text = aSQL.Classification.RuleTitle;
            this.lblClassificationValue.Text = this.lblClassificationValue.Text + System.Environment.NewLine + System.Environment.NewLine + aSQL.Classification.RuleDesc;
        }

        /// <summary>
        /// For SchemaPlus jobs the label is hidden and never shown again. FJobType does not change
        /// while the report prints.
        /// </summary>
        private void lblSQLPosValue_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (FJobType == TCommonScanJobType.SchemaPlus)
            {
                this.lblSQLPosValue.Visible = false;
                return;
            }
            else
            {
			    if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
			    {
				    rcScannerUI_TempForReport.Culture = Thread.CurrentThread.CurrentUICulture = ReportCurrentUICulture;
			    }
			    TSQL aSQL = ((TSQL)(this.Report.GetCurrentRow()));
			    if (aSQL == null)
			    {
				    return;
			    }
			    string positionText = "";
                // A line or column of -1 leaves the text empty. Otherwise both values go into the
                // localized "line, column" format.
                if (aSQL.SQLPos.Line != -1 && aSQL.SQLPos.Column != -1)
                {
                    positionText = positionText + string.Format(rcScannerUI_TempForReport.SQLIsLocatedAtLine0Column1, aSQL.SQLPos.Line, aSQL.SQLPos.Column);
                }
                this.lblSQLPosValue.Text = positionText;
            }
        }

        private void tbPAInformation_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

            TSQL aSQL = ((TSQL)(this.Report.GetCurrentRow()));
            if (aSQL == null)
            {
                return;
            }
            // The PA cells are filled only when all four fields are non-empty, and cleared
            // otherwise.
            if (aSQL.PARepInfo != null && aSQL.PARepInfo.InstanceName != "" && aSQL.PARepInfo.OSUserName != "" && aSQL.PARepInfo.ProgramName != "" && aSQL.PARepInfo.ServerName != "")
            {
                this.tbcPAInstanceName.Text = aSQL.PARepInfo.InstanceName;
                this.tbcPAHostName.Text = aSQL.PARepInfo.ServerName;
                this.tbcPAOSUserName.Text = aSQL.PARepInfo.OSUserName;
                this.tbcPAProgramName.Text = aSQL.PARepInfo.ProgramName;
            }
            else
            {
                // Clearing the cells keeps the previous row's PA values from carrying over to this
                // one.
                this.tbcPAInstanceName.Text = this.tbcPAHostName.Text = this.tbcPAOSUserName.Text = this.tbcPAProgramName.Text = string.Empty;
            }
        }

        /// <summary>
        /// Runs after the whole report has printed. It resets the thread and both resource classes
        /// to the system culture when a language name is set.
        /// </summary>
        private void frmSQLReport_OnAfterPrint()
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                CultureInfo culture = Thread.CurrentThread.CurrentUICulture = SystemCurrentUICulture;
                rcScannerUI_TempForReport.Culture = culture;
                rcCommon_TempForReport.Culture = culture;
            }
        }
        #endregion

        /// <summary>
        /// Switches to the report culture for the header, then fills the date placeholder in
        /// lblDateValue from the label's current text.
        /// </summary>
        private void ReportHeader_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                rcCommon_TempForReport.Culture = Thread.CurrentThread.CurrentUICulture = ReportCurrentUICulture;
            }
            this.lblDateValue.Text = string.Format(this.lblDateValue.Text, System.DateTime.Now.ToLongDateString());

        }

        /// <summary>
        /// Pairs with ReportHeader_BeforePrint. Under the same language-name condition, it restores
        /// the system culture to the thread and the common resources.
        /// </summary>
        private void ReportHeader_AfterPrint(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                rcCommon_TempForReport.Culture = Thread.CurrentThread.CurrentUICulture  = SystemCurrentUICulture;
            }
        }

        /// <summary>
        /// Pairs with lblSQLNameValue_BeforePrint and restores the system culture for the scanner
        /// UI resources.
        /// </summary>
        private void lblSQLNameValue_AfterPrint(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                rcScannerUI_TempForReport.Culture = Thread.CurrentThread.CurrentUICulture =  SystemCurrentUICulture;
            }
        }

        /// <summary>
        /// Pairs with lblSQLPosValue_BeforePrint and undoes its culture switch.
        /// </summary>
        private void lblSQLPosValue_AfterPrint(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                rcScannerUI_TempForReport.Culture = Thread.CurrentThread.CurrentUICulture = SystemCurrentUICulture;
            }
        }

        /// <summary>
        /// Pairs with lblClassificationValue_BeforePrint and restores the SQL resources and thread
        /// to the system culture.
        /// </summary>
        private void lblClassificationValue_AfterPrint(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                rcSQL_TempForReport.Culture = Thread.CurrentThread.CurrentUICulture = SystemCurrentUICulture;
            }
        }

        /// <summary>
        /// Pairs with Detail_BeforePrint. Once the detail row has printed, the common resources and
        /// thread return to the system culture.
        /// </summary>
        private void Detail_AfterPrint(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TParaComm.Instance.LanguageName))
            {
                rcCommon_TempForReport.Culture = Thread.CurrentThread.CurrentUICulture  = SystemCurrentUICulture;
            }
        }
	}
}
