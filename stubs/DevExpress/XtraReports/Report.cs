// Stand-in for the DevExpress report/printing/chart suite: DevExpress.XtraReports.UI bands and reports; a report is produced as plain text and previewed in a modal form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    // 0 is the unnamed "no page break".
    public enum PageBreak { BeforeBandExceptFirstEntry = 1 }
    public enum XRColumnSortOrder { Ascending }

    public class DataSourceRowEventArgs : EventArgs { }

    public class Band : XRControl
    {
        public PageBreak PageBreak { get; set; }

        /// <summary>A band with controls is written as a "[name]" line and its controls below it.</summary>
        internal override void Render(ReportWriter w)
        {
            if (PageBreak == PageBreak.BeforeBandExceptFirstEntry && !w.FirstEntry(this))
                w.Line(ReportWriter.PageBreakLine);
            if (Controls.Items.Length == 0)
                return;
            XtraReportBase report = Report;
            string title = Name ?? GetType().Name;
            w.Line(this is DetailBand && report != null && report.FRowIndex >= 0 ? "[" + title + " - row " + (report.FRowIndex + 1) + "]" : "[" + title + "]");
            w.Indent++;
            base.Render(w);
            w.Indent--;
        }
    }

    public class BandCollection
    {
        private readonly XtraReportBase FOwner;
        internal BandCollection(XtraReportBase aOwner) { FOwner = aOwner; }
        public void AddRange(Band[] bands) { FOwner.Controls.AddRange(bands); }
    }

    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }
    public class DetailBand : Band { }
    public class PageHeaderBand : Band { }
    public class PageFooterBand : Band { }
    public class ReportHeaderBand : Band { }

    public class GroupField
    {
        public GroupField(string fieldName, XRColumnSortOrder sortOrder) { FieldName = fieldName; }
        internal readonly string FieldName;
    }

    public class GroupFieldCollection
    {
        internal readonly List<GroupField> Items = new List<GroupField>();
        public void AddRange(GroupField[] fields) { Items.AddRange(fields); }
    }

    public class GroupHeaderBand : Band
    {
        public GroupFieldCollection GroupFields { get; } = new GroupFieldCollection();

        internal string KeyOf(object aRow) =>
            string.Join("\u0001", GroupFields.Items.Select(f => ReportData.TryMember(aRow, f.FieldName, out object v) ? Convert.ToString(v) : ""));
    }

    /// <summary>A report or detail report: header bands once, then per row of DataSource the group headers (when their
    /// fields change), detail bands and detail reports, then the footer bands. Without a DataSource the body prints once.</summary>
    public class XtraReportBase : Band
    {
        internal object FCurrentRow;
        internal int FRowIndex = -1;

        public XtraReportBase() { Bands = new BandCollection(this); }

        public BandCollection Bands { get; }
        public object DataSource { get; set; }

        /// <summary>The row being printed; a detail report without data of its own gives its parent's row.</summary>
        public object GetCurrentRow() => FRowIndex >= 0 ? FCurrentRow : Parent?.Report?.GetCurrentRow();

        internal override void Render(ReportWriter w)
        {
            Band[] bands = Controls.Items.OfType<Band>().ToArray();
            GroupHeaderBand[] groups = bands.OfType<GroupHeaderBand>().ToArray();
            bool nested = Parent != null;
            if (nested) w.Indent++;
            PrintAll<TopMarginBand>(bands, w);
            PrintAll<ReportHeaderBand>(bands, w);
            PrintAll<PageHeaderBand>(bands, w);
            List<object> rows = ReportData.Rows(DataSource);
            if (rows == null)
            {
                foreach (GroupHeaderBand g in groups) g.Print(w);
                PrintBody(bands, w);
            }
            else
            {
                // Rows are sorted by the group fields (ascending, stable).
                foreach (GroupField f in groups.SelectMany(g => g.GroupFields.Items).Reverse())
                    rows = rows.OrderBy(r => ReportData.TryMember(r, f.FieldName, out object v) ? v : null, Comparer<object>.Default).ToList();
                Dictionary<GroupHeaderBand, string> lastKeys = new Dictionary<GroupHeaderBand, string>();
                try
                {
                    for (int i = 0; i < rows.Count; i++)
                    {
                        FCurrentRow = rows[i];
                        FRowIndex = i;
                        foreach (GroupHeaderBand g in groups)
                        {
                            string key = g.KeyOf(rows[i]);
                            if (i == 0 || lastKeys[g] != key) g.Print(w);
                            lastKeys[g] = key;
                        }
                        PrintBody(bands, w);
                    }
                }
                finally
                {
                    FCurrentRow = null;
                    FRowIndex = -1;
                }
            }
            PrintAll<PageFooterBand>(bands, w);
            PrintAll<BottomMarginBand>(bands, w);
            if (nested) w.Indent--;
        }

        private static void PrintAll<T>(Band[] aBands, ReportWriter w) where T : Band
        {
            foreach (T b in aBands.OfType<T>()) b.Print(w);
        }

        private static void PrintBody(Band[] aBands, ReportWriter w)
        {
            PrintAll<DetailBand>(aBands, w);
            PrintAll<DetailReportBand>(aBands, w);
        }
    }

    public class DetailReportBand : XtraReportBase { }

    public class XtraReport : XtraReportBase, ISupportInitialize
    {
        private List<string> FDocument;

        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
        public PrintingSystemBase PrintingSystem { get; } = new PrintingSystemBase();
        public string Version { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Produces the document: binds, raises the print events and collects the text of every band.</summary>
        public void CreateDocument()
        {
            ReportWriter w = new ReportWriter();
            Print(w);
            FDocument = w.Lines;
        }

        /// <summary>The document's text (created first if needed), as the preview shows it.</summary>
        public string DocumentText
        {
            get
            {
                if (FDocument == null)
                    CreateDocument();
                return string.Join(Environment.NewLine, FDocument);
            }
        }

        /// <summary>Shows the document (created first if needed) in a modal read-only preview.</summary>
        public void ShowPreviewDialog()
        {
            using (Form f = CreatePreviewForm())
                f.ShowDialog();
        }

        public void ShowPreview()
        {
            Form f = CreatePreviewForm();
            f.FormClosed += (s, e) => f.Dispose();
            f.Show();
        }

        private Form CreatePreviewForm()
        {
            Form f = new Form
            {
                Text = "Preview - " + (Name ?? GetType().Name),
                Size = new Size(900, 700),
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false,
                MinimizeBox = false
            };
            TextBox box = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                WordWrap = false,
                ScrollBars = ScrollBars.Both,
                Dock = DockStyle.Fill,
                BackColor = SystemColors.Window,
                Font = new Font(FontFamily.GenericMonospace, 9f),
                Text = DocumentText
            };
            f.Controls.Add(box);
            f.Shown += (s, e) => box.Select(0, 0);
            return f;
        }
    }

    /// <summary>Collects the lines of a document.</summary>
    internal class ReportWriter
    {
        internal const string PageBreakLine = "-------- page break --------";
        internal readonly List<string> Lines = new List<string>();
        internal int Indent;
        private readonly HashSet<Band> FEntered = new HashSet<Band>();

        internal bool FirstEntry(Band aBand) => FEntered.Add(aBand);
        internal void Line(string aText) { Lines.Add(new string(' ', Indent * 2) + aText); }

        internal void Text(string aText)
        {
            if (string.IsNullOrWhiteSpace(aText))
                return;
            foreach (string l in aText.Replace("\r\n", "\n").TrimEnd('\n').Split('\n'))
                Line(l);
        }
    }

    /// <summary>Rows of a data source and values of a member path in a row.</summary>
    internal static class ReportData
    {
        /// <summary>null when there is no data source; a DataSet gives its first table.</summary>
        internal static List<object> Rows(object aDataSource)
        {
            object ds = aDataSource;
            if (ds == null)
                return null;
            if (ds is DataSet set)
                ds = set.Tables.Count > 0 ? set.Tables[0] : null;
            if (ds is IListSource ls)
                ds = ls.GetList();
            if (ds is IEnumerable e && !(ds is string))
                return e.Cast<object>().ToList();
            return ds == null ? new List<object>() : new List<object> { ds };
        }

        /// <summary>The row a binding to aDataSource reads: the current row of the enclosing report printing that source,
        /// else the nearest report's row, else the source's first row.</summary>
        internal static object CurrentRowOf(XRControl aControl, object aDataSource)
        {
            for (XtraReportBase r = aControl.Report; r != null; r = r.Parent?.Report)
                if (r.FRowIndex >= 0 && ReferenceEquals(r.DataSource, aDataSource))
                    return r.FCurrentRow;
            if (aDataSource == null)
                return aControl.Report?.GetCurrentRow();
            return Rows(aDataSource)?.FirstOrDefault();
        }

        /// <summary>Follows a dotted path of columns/properties (a leading table name of a DataSet path is skipped).</summary>
        internal static bool TryMember(object aRow, string aPath, out object aValue)
        {
            aValue = aRow;
            if (aRow == null)
                return false;
            if (string.IsNullOrEmpty(aPath))
                return true;
            foreach (string part in aPath.Split('.'))
            {
                if (aValue is DataRowView view)
                    aValue = view.Row;
                if (aValue is DataRow row)
                {
                    if (row.Table.Columns.Contains(part))
                        aValue = row[part];
                    else if (row.Table.TableName != part)
                        return false;
                    continue;
                }
                if (aValue == null || aValue == DBNull.Value)
                    return false;
                PropertyDescriptor p = TypeDescriptor.GetProperties(aValue).Find(part, true);
                if (p == null)
                    return false;
                aValue = p.GetValue(aValue);
            }
            if (aValue == DBNull.Value)
                aValue = null;
            return true;
        }
    }
}

// A namespace is only seen by other assemblies when it holds a type, so each gets an internal marker.
namespace DevExpress.XtraReports { internal static class NamespaceMarker { } }
namespace DevExpress.XtraReports.Parameters { internal static class NamespaceMarker { } }
namespace DevExpress.XtraReports.UserDesigner { internal static class NamespaceMarker { } }
