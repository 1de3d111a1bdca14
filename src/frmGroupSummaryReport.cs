/*
 * Builds the whole report in the constructor by stacking labels and charts into a single header
 * band. FTop is the running vertical position: each line adds 25 and each chart 200. AddSection
 * takes alternating caption and count arguments, prints one line per pair and builds a pie series
 * from them. Whether each section gets its chart comes from the stored TParaScan settings.
 */
using System;
using DevExpress.XtraCharts;
using DevExpress.XtraReports.UI;
using Quest.Tuning.Oracle.Common;

namespace Quest.Tuning.Oracle.Scanner.Report {
    // The module's report namespace (imported by ScannerUI.Methods.cs); the reports live beside the screen.
}

namespace Quest.Tuning.Oracle.Scanner {
    /// <summary>
    /// The group summary report: the group's details, its jobs counted by status and by type, and its
    /// SQL counted by classification, with the charts chosen in frmScannedGroupReportOption.
    /// </summary>
    public class frmGroupSummaryReport : OraReport {
        private readonly ReportHeaderBand FHeader = new ReportHeaderBand();
        /// <summary>
        /// Top of the next control in the header band; only ever grows.
        /// </summary>
        private int FTop = 0;

        public frmGroupSummaryReport(TScanGroupSummary aSummary) {
            Bands.AddRange(new Band[] { FHeader });
            AddLine("Scanned Group Summary Report", "");
            AddLine("Group:", aSummary.GroupName);
            AddLine("Connection:", aSummary.GroupConn);
            AddLine("Last modified:", aSummary.ModifyDate.ToString());
            AddLine("Comments:", aSummary.UserComment);

            AddSection("Jobs by status", TParaScan.Instance.ReportGroupJobStatus.Value,
                "Completed", aSummary.NumOfJobsCompleted, "Aborted", aSummary.NumOfJobsAborted,
                "Error", aSummary.NumOfJobsError, "Not scanned", aSummary.NumOfJobsBlank,
                "Total", aSummary.NumOfJobsTotal);
            AddSection("Jobs by type", TParaScan.Instance.ReportGroupJobType.Value,
                "SQL*Plus files", aSummary.SQLPlusFileCount, "COBOL files", aSummary.CobolFileCount,
                "Binary files", aSummary.BinaryFileCount, "Procedures", aSummary.DBObjectProcedureCount,
                "Packages", aSummary.DBObjectPackageCount, "Functions", aSummary.DBObjectFunctionCount,
                "Triggers", aSummary.DBObjectTriggerCount, "Views", aSummary.DBObjectViewCount,
                "Materialized views", aSummary.DBObjectMViewCount, "Inspector jobs", aSummary.InspectorCount,
                "Others", aSummary.OthersCount);
            AddSection("SQL by classification", TParaScan.Instance.ReportGroupSQLClassification.Value,
                "Simple", aSummary.NumOfSQLSimple, "Complex", aSummary.NumOfSQLComplex,
                "Problematic", aSummary.NumOfSQLProblematic, "Invalid", aSummary.NumOfSQLInvalid,
                "Total", aSummary.NumOfSQLTotal);
        }

        private void AddLine(string aCaption, string aValue) {
            XRLabel vLabel = new XRLabel();
            vLabel.Top = FTop;
            // An empty value prints the caption alone, as for titles and section headings.
            vLabel.Text = aValue == "" ? aCaption : aCaption + " " + aValue;
            FHeader.Controls.Add(vLabel);
            FTop += 25;
        }

        /// <summary>One line per (caption, count) pair, then a pie chart of the counts when aChart is set.</summary>
        private void AddSection(string aTitle, bool aChart, params object[] aCaptionsAndCounts) {
            AddLine(aTitle, "");
            Series vSeries = new Series();
            // Arguments come in pairs: a caption string, then its count as an int, which the casts
            // below require.
            for (int i = 0; i < aCaptionsAndCounts.Length; i += 2) {
                AddLine("    " + aCaptionsAndCounts[i], aCaptionsAndCounts[i + 1].ToString());
                // Total and zero counts are printed but left out of the pie, so the slices are
                // only the parts; e.g. Completed 3, Aborted 0, Total 3 gives three lines and one
                // slice.
                if ((string)aCaptionsAndCounts[i] != "Total" && (int)aCaptionsAndCounts[i + 1] > 0)
                    vSeries.Points.Add(new SeriesPoint(aCaptionsAndCounts[i], new double[] { (int)aCaptionsAndCounts[i + 1] }));
            }
            // The series is built every time, but a chart is added only when the section's setting
            // is on.
            if (aChart) {
                XRChart vChart = new XRChart();
                vChart.Name = aTitle;
                vChart.Top = FTop;
                // The chart shows only this section's series, named after the section title.
                vChart.SeriesSerializable = new Series[] { vSeries };
                FHeader.Controls.Add(vChart);
                FTop += 200;
            }
        }
    }
}
