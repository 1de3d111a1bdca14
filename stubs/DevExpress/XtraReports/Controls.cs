// Stand-in for the DevExpress report/printing/chart suite: DevExpress.XtraReports.UI report controls (labels, tables, panels, pictures, charts) and their data bindings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class StylePriority
    {
        public bool UseBackColor { get; set; } = true;
        public bool UseBorderColor { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
    }

    /// <summary>One binding: a property of the control takes the value of DataMember (a dotted path) in the current row of DataSource.</summary>
    public class XRBinding
    {
        internal XRBinding(string propertyName, object dataSource, string dataMember)
        {
            PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember;
        }
        internal readonly string PropertyName, DataMember;
        internal readonly object DataSource;
    }

    public class XRBindingCollection
    {
        private readonly List<XRBinding> FItems = new List<XRBinding>();

        public XRBinding Add(string propertyName, object dataSource, string dataMember)
        {
            XRBinding b = new XRBinding(propertyName, dataSource, dataMember);
            FItems.Add(b);
            return b;
        }

        /// <summary>Sets the bound properties from the current rows; a member that cannot be found leaves the property as it is.</summary>
        internal void Apply(XRControl aControl)
        {
            foreach (XRBinding b in FItems)
            {
                if (!ReportData.TryMember(ReportData.CurrentRowOf(aControl, b.DataSource), b.DataMember, out object value))
                    continue;
                PropertyDescriptor p = TypeDescriptor.GetProperties(aControl).Find(b.PropertyName, true);
                if (p == null || p.IsReadOnly)
                    continue;
                if (p.PropertyType == typeof(string))
                    value = value == null ? "" : Convert.ToString(value);
                if (value == null || p.PropertyType.IsInstanceOfType(value))
                    p.SetValue(aControl, value);
            }
        }
    }

    public class XRControlCollection : IEnumerable
    {
        private readonly XRControl FOwner;
        private readonly List<XRControl> FItems = new List<XRControl>();
        internal XRControlCollection(XRControl aOwner) { FOwner = aOwner; }

        public void Add(XRControl control)
        {
            control.Parent?.Controls.Remove(control);
            FItems.Add(control);
            control.Parent = FOwner;
        }

        public void AddRange(XRControl[] controls) { foreach (XRControl c in controls) Add(c); }

        public void Remove(XRControl control)
        {
            if (FItems.Remove(control))
                control.Parent = null;
        }

        public void SetChildIndex(XRControl control, int index)
        {
            if (!FItems.Remove(control))
                return;
            FItems.Insert(Math.Max(0, Math.Min(index, FItems.Count)), control);
        }

        /// <summary>Enumerates a copy, so handlers may change the collection while it is walked.</summary>
        public IEnumerator GetEnumerator() => FItems.ToArray().GetEnumerator();

        internal XRControl[] Items => FItems.ToArray();
        /// <summary>Top to bottom, then left to right; equal positions keep their order.</summary>
        internal XRControl[] InReadingOrder => FItems.OrderBy(c => c.Top).ThenBy(c => c.LocationF.X).ToArray();
        internal void MoveToEnd(XRControl control) { if (FItems.Remove(control)) FItems.Add(control); }
    }

    public class XRControl : Component
    {
        private static readonly Font DefaultFont = new Font("Times New Roman", 9.75f);
        private PointF FLocation;
        private SizeF FSize = new SizeF(100, 25);
        private Font FFont;
        internal XRControl Parent;

        public XRControl()
        {
            Controls = new XRControlCollection(this);
        }

        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public int Top { get => (int)Math.Round(FLocation.Y); set => FLocation.Y = value; }
        public int Left { get => (int)Math.Round(FLocation.X); set => FLocation.X = value; }
        public int Height { get => (int)Math.Round(FSize.Height); set => FSize.Height = value; }
        public int Width { get => (int)Math.Round(FSize.Width); set => FSize.Width = value; }
        public Point Location { get => Point.Round(FLocation); set => FLocation = value; }
        public PointF LocationF { get => FLocation; set => FLocation = value; }
        public SizeF SizeF { get => FSize; set => FSize = value; }
        public float HeightF => FSize.Height;
        public string Text { get; set; } = "";
        /// <summary>The control's own font, else its container's.</summary>
        public Font Font { get => FFont ?? Parent?.Font ?? DefaultFont; set => FFont = value; }
        public BorderSide Borders { get; set; }
        public float BorderWidth { get; set; } = 1;
        public PaddingInfo Padding { get; set; }
        public bool KeepTogether { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
        public XRControlCollection Controls { get; }
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();

        /// <summary>The report or detail report this control belongs to (a report is its own).</summary>
        public XtraReportBase Report
        {
            get
            {
                XRControl c = this;
                while (c != null && !(c is XtraReportBase))
                    c = c.Parent;
                return (XtraReportBase)c;
            }
        }

        public void BringToFront() { Parent?.Controls.MoveToEnd(this); }

        public XRControl FindControl(string name, bool ignoreCase)
        {
            foreach (XRControl c in Controls)
            {
                if (string.Equals(c.Name, name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                    return c;
                XRControl found = c.FindControl(name, ignoreCase);
                if (found != null)
                    return found;
            }
            return null;
        }

        public event PrintEventHandler BeforePrint;
        public event EventHandler AfterPrint;

        /// <summary>Binds, raises BeforePrint (a handler may hide the control or cancel), writes the control, raises AfterPrint.</summary>
        internal void Print(ReportWriter w)
        {
            DataBindings.Apply(this);
            PrintEventArgs e = new PrintEventArgs();
            BeforePrint?.Invoke(this, e);
            if (!Visible || e.Cancel)
                return;
            Render(w);
            AfterPrint?.Invoke(this, EventArgs.Empty);
        }

        internal virtual void Render(ReportWriter w)
        {
            w.Text(Text);
            foreach (XRControl c in Controls.InReadingOrder)
                c.Print(w);
        }
    }

    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }
        public bool WordWrap { get; set; } = true;
    }

    public class XRTableCell : XRLabel { }

    public class XRTableCellCollection
    {
        private readonly XRTableRow FOwner;
        internal XRTableCellCollection(XRTableRow aOwner) { FOwner = aOwner; }
        public void AddRange(XRTableCell[] cells) { FOwner.Controls.AddRange(cells); }
    }

    /// <summary>Written as one line, its cells separated by " | ".</summary>
    public class XRTableRow : XRControl
    {
        public XRTableRow() { Cells = new XRTableCellCollection(this); }
        public XRTableCellCollection Cells { get; }

        internal override void Render(ReportWriter w)
        {
            List<string> cells = new List<string>();
            foreach (XRControl c in Controls.Items)
            {
                ReportWriter cell = new ReportWriter();
                c.Print(cell);
                cells.Add(string.Join(" ", cell.Lines.Select(l => l.Trim())));
            }
            if (cells.Any(c => c.Length > 0))
                w.Line(string.Join(" | ", cells));
        }
    }

    public class XRTableRowCollection
    {
        private readonly XRTable FOwner;
        internal XRTableRowCollection(XRTable aOwner) { FOwner = aOwner; }
        public void AddRange(XRTableRow[] rows) { FOwner.Controls.AddRange(rows); }
    }

    public class XRTable : XRControl, ISupportInitialize
    {
        public XRTable() { Rows = new XRTableRowCollection(this); }
        public XRTableRowCollection Rows { get; }
        public void BeginInit() { }
        public void EndInit() { }

        internal override void Render(ReportWriter w)
        {
            foreach (XRControl row in Controls.Items)
                row.Print(w);
        }
    }

    public class XRPanel : XRControl { }

    public class XRPictureBox : XRControl
    {
        private Image FImage;
        private ImageSizeMode FSizing;

        public Image Image { get => FImage; set { FImage = value; FitImage(); } }
        public ImageSizeMode Sizing { get => FSizing; set { FSizing = value; FitImage(); } }

        /// <summary>AutoSize makes the box the size of its image.</summary>
        private void FitImage()
        {
            if (FSizing == ImageSizeMode.AutoSize && FImage != null)
                SizeF = FImage.Size;
        }

        internal override void Render(ReportWriter w)
        {
            if (FImage != null)
                w.Line(string.Format("[picture {0} x {1}]", FImage.Width, FImage.Height));
        }
    }

    public class XRPageInfo : XRLabel
    {
        /// <summary>
        /// This always writes "Page 1" whatever the page. DevExpress prints the actual page number
        /// or other page information instead.
        /// </summary>
        internal override void Render(ReportWriter w) { w.Line("Page 1"); }
    }

    public class XRPageBreak : XRControl
    {
        internal override void Render(ReportWriter w) { w.Line(ReportWriter.PageBreakLine); }
    }

    /// <summary>A chart written as one "argument: value" line per point of each visible series.</summary>
    public class XRChart : XRControl, ISupportInitialize
    {
        public string AppearanceNameSerializable { get; set; }
        public Legend Legend { get; } = new Legend();
        public string PaletteName { get; set; }
        public PaletteRepository PaletteRepository { get; } = new PaletteRepository();
        public SeriesBase SeriesTemplate { get; } = new SeriesBase();
        public SeriesCollection Series { get; } = new SeriesCollection();

        public Series[] SeriesSerializable
        {
            get => Series.Items.ToArray();
            set { Series.Items.Clear(); Series.Items.AddRange(value); }
        }

        public Series GetSeriesByName(string name) => Series.Items.FirstOrDefault(s => s.Name == name);

        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;

        public void BeginInit() { }
        public void EndInit() { }

        internal override void Render(ReportWriter w)
        {
            foreach (Series s in Series.Items.Where(s => s.Visible))
                foreach (SeriesPoint p in s.Points.Items)
                {
                    CustomDrawSeriesPointEventArgs e = new CustomDrawSeriesPointEventArgs(p);
                    CustomDrawSeriesPoint?.Invoke(this, e);
                    string line = p.Argument + ": " + string.Join(", ", p.Values);
                    w.Line(string.IsNullOrEmpty(e.LabelText) ? line : line + "  (" + e.LabelText + ")");
                }
        }
    }
}
