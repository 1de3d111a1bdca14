// Stand-in for the DevExpress report/printing/chart suite: DevExpress.XtraCharts (a chart keeps its series and points; a report lists them as "argument: value" lines).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace DevExpress.XtraCharts
{
    // Values come only from resources (cast from resx); no member is named by the sources.
    public enum LegendAlignmentHorizontal { }
    public enum LegendAlignmentVertical { }
    public enum LegendDirection { LeftToRight }
    public enum PaletteScaleMode { Repeat }
    public enum PieSeriesLabelPosition { Inside, TwoColumns }

    public class Legend
    {
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; }
        public LegendAlignmentVertical AlignmentVertical { get; set; }
        public LegendDirection Direction { get; set; }
        public bool EquallySpacedItems { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class PaletteEntry
    {
        public PaletteEntry(Color color, Color color2) { Color = color; Color2 = color2; }
        internal Color Color, Color2;
    }

    public class Palette
    {
        /// <summary>
        /// scaleMode is ignored here, unlike DevExpress, where the palette keeps it as its
        /// ScaleMode.
        /// </summary>
        public Palette(string name, PaletteScaleMode scaleMode, PaletteEntry[] entries) { Name = name; Entries = entries; }
        internal string Name;
        internal PaletteEntry[] Entries;
    }

    public class PaletteRepository
    {
        private readonly Dictionary<string, Palette> FItems = new Dictionary<string, Palette>();
        public void Add(string name, Palette palette) { FItems[name] = palette; }
    }

    public class RectangularBorder
    {
        public Color Color { get; set; }
        public DevExpress.Utils.DefaultBoolean Visibility { get; set; }
    }

    public class SeriesLabelBase : ISupportInitialize
    {
        public Color BackColor { get; set; }
        public RectangularBorder Border { get; } = new RectangularBorder();
        public Color LineColor { get; set; }
        public DevExpress.Utils.DefaultBoolean LineVisibility { get; set; }
        public Color TextColor { get; set; }
        public string TextPattern { get; set; }
        public bool Visible { get; set; } = true;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PieSeriesLabel : SeriesLabelBase
    {
        public PieSeriesLabelPosition Position { get; set; }
    }

    public class SeriesViewBase : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PieSeriesView : SeriesViewBase { }

    public class SeriesBase
    {
        public SeriesLabelBase Label { get; set; } = new SeriesLabelBase();
        public SeriesViewBase View { get; set; }
        public string LegendTextPattern { get; set; }
    }

    public class Series : SeriesBase, ISupportInitialize
    {
        /// <summary>Set from the form's resources; GetSeriesByName looks it up.</summary>
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SeriesCollection
    {
        internal readonly List<Series> Items = new List<Series>();
        public Series this[int index] => Items[index];
    }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, double[] values) { Argument = argument; Values = values ?? new double[0]; }
        public SeriesPoint(object argument, object[] values, int id)
            : this(argument, (values ?? new object[0]).Select(v => Convert.ToDouble(v)).ToArray()) { }
        internal object Argument;
        public double[] Values { get; }
    }

    public class SeriesPointCollection
    {
        internal readonly List<SeriesPoint> Items = new List<SeriesPoint>();
        public void Clear() { Items.Clear(); }
        public int Add(SeriesPoint point) { Items.Add(point); return Items.Count - 1; }
        public void AddRange(SeriesPoint[] points) { Items.AddRange(points); }
    }

    public class CustomDrawSeriesPointEventArgs : EventArgs
    {
        internal CustomDrawSeriesPointEventArgs(SeriesPoint point) { SeriesPoint = point; }
        public string LabelText { get; set; }
        public SeriesPoint SeriesPoint { get; }
    }

    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);
}
