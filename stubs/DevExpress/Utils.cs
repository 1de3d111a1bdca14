// Stand-in for the DevExpress WinForms suite: DevExpress.Data and DevExpress.Utils (appearance, formats, tool tips, drawing).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, int.MinValue) { }
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; private set; }
        public int ControllerRow { get; private set; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum WordWrap { Default, Wrap, NoWrap }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Colors, font and text options; the controls map them onto their WinForms counterparts.</summary>
    public class AppearanceObject
    {
        Color backColor = Color.Empty, foreColor = Color.Empty; Font font;
        readonly AppearanceOptions options = new AppearanceOptions();
        readonly TextOptions textOptions = new TextOptions();
        public event EventHandler Changed;
        public Color BackColor { get { return backColor; } set { backColor = value; options.UseBackColor = true; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; options.UseForeColor = true; OnChanged(); } }
        public Font Font { get { return font; } set { font = value; options.UseFont = value != null; OnChanged(); } }
        public LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
        public AppearanceOptions Options { get { return options; } }
        public TextOptions TextOptions { get { return textOptions; } }
        void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        /// <summary>
        /// Copies only the colors, font and text options. The Use flags, GradientMode and Image
        /// keep their old values, unlike DevExpress, whose Assign copies the whole appearance.
        /// </summary>
        internal void Assign(AppearanceObject source)
        {
            backColor = source.backColor; foreColor = source.foreColor; font = source.font;
            textOptions.HAlignment = source.textOptions.HAlignment; textOptions.WordWrap = source.textOptions.WordWrap;
        }

        public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            using (StringFormat format = new StringFormat())
            {
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = textOptions.HAlignment == HorzAlignment.Far ? StringAlignment.Far
                    : textOptions.HAlignment == HorzAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                if (textOptions.WordWrap != WordWrap.Wrap) format.FormatFlags |= StringFormatFlags.NoWrap;
                format.Trimming = StringTrimming.EllipsisCharacter;
                DrawString(cache, text, bounds, format);
            }
        }

        public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds, StringFormat format)
        {
            if (cache == null || cache.Graphics == null || string.IsNullOrEmpty(text)) return;
            Color color = foreColor.IsEmpty ? SystemColors.ControlText : foreColor;
            using (Brush brush = new SolidBrush(color))
                cache.Graphics.DrawString(text, font ?? Control.DefaultFont, brush, bounds, format);
        }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
        public SerializableAppearanceObject() { }
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }

        /// <summary>Formats a value with FormatString ("n0", "{0:n2} KB", ...); no format = ToString().</summary>
        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            // FormatType is ignored here, so a FormatString applies even under FormatType.None.
            // DevExpress leaves the value unformatted in that case.
            string fs = FormatString;
            if (string.IsNullOrEmpty(fs)) return Convert.ToString(value);
            try { return fs.Contains("{") ? string.Format(fs, value) : string.Format("{0:" + fs + "}", value); }
            catch (FormatException) { return Convert.ToString(value); }
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
    }

    public class SuperToolTip { }

    /// <summary>Shows hints next to the mouse pointer through a WinForms ToolTip.</summary>
    public class ToolTipController : Component
    {
        readonly ToolTip toolTip = new ToolTip();
        string current; Control target;
        public ToolTipController() { }

        public void ShowHint(string toolTip)
        {
            if (string.IsNullOrEmpty(toolTip)) { HideHint(); return; }
            Control form = Form.ActiveForm ?? (Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null);
            if (form == null || (toolTip == current && form == target)) return;
            current = toolTip; target = form;
            Point p = form.PointToClient(Cursor.Position);
            this.toolTip.Show(toolTip, form, p.X + 12, p.Y + 20, 5000);
        }

        public void HideHint()
        {
            if (target != null && !target.IsDisposed) toolTip.Hide(target);
            current = null; target = null;
        }

        protected override void Dispose(bool disposing) { if (disposing) toolTip.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Wraps the Graphics of a paint operation.</summary>
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; private set; }
    }
}

namespace DevExpress.Utils.Menu { internal static class NamespaceMarker { } }
