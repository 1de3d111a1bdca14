// Stand-in for the ActiproSoftware docking controls: plain WinForms containers that hold tool windows and show their titles.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.ComponentModel;

namespace ActiproSoftware.UIStudio.Dock
{
    public enum DocumentMdiStyle { Tabbed }

    /// <summary>Keeps the settings and the list of tool windows; the containers do the layout.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        public DocumentMdiStyle DocumentMdiStyle { get; set; }
        public Control HostContainerControl { get; set; }
        public bool TabbedMdiTabImagesVisible { get; set; }
        public bool ToolWindowsCanClose { get; set; }
        public bool ToolWindowsCanFloat { get; set; }
        public ToolWindowCollection ToolWindows { get; } = new ToolWindowCollection();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ToolWindowCollection
    {
        private readonly List<ToolWindow> FItems = new List<ToolWindow>();
        public int Count => FItems.Count;
        public ToolWindow this[int index] => FItems[index];
        internal void Add(ToolWindow aWindow) { if (!FItems.Contains(aWindow)) FItems.Add(aWindow); }
    }

    /// <summary>A window of the screen; its Text is the title its container shows.</summary>
    public class ToolWindow : Control
    {
        private DockManager FDockManager;
        public DefaultableBoolean CanClose { get; set; }
        public DefaultableBoolean CanFloat { get; set; }
        private Size FDockedSize;
        /// <summary>A size set once the window is placed (a restored layout) sizes its container; the designer's
        /// values, set before the window is placed, are kept but not applied.</summary>
        public Size DockedSize
        {
            get => FDockedSize;
            set { FDockedSize = value; (Parent as ToolWindowContainer)?.ApplyDockedSize(value); }
        }
        public string Key { get; set; }
        public DockManager DockManager
        {
            get => FDockManager;
            set { FDockManager = value; value?.ToolWindows.Add(this); }
        }
        internal string Title => string.IsNullOrEmpty(Text) ? (Key ?? Name) : Text;
    }

    /// <summary>Shows a title bar over its selected tool window and, with more than one, a tab per window at the bottom.</summary>
    public class ToolWindowContainer : Control
    {
        private const int CaptionHeight = 20, TabHeight = 22;
        private readonly List<ToolWindow> FWindows = new List<ToolWindow>();
        private ToolWindow FSelected;
        private bool FSwitching;

        public ToolWindowContainer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public DockManager DockManager { get; set; }

        /// <summary>Sizes this container so a window gets aSize (its title bar and tabs added).</summary>
        internal void ApplyDockedSize(Size aSize)
        {
            Size outer = new Size(aSize.Width, aSize.Height + CaptionHeight + (FWindows.Count > 1 ? TabHeight : 0));
            if (Parent is DockContainerContainer d)
                d.SetChildSize(this, outer);
            else if (Dock == DockStyle.Left || Dock == DockStyle.Right)
                Width = outer.Width;
            else if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
                Height = outer.Height;
        }

        internal void Select(ToolWindow aWindow)
        {
            FSwitching = true;
            foreach (ToolWindow w in FWindows)
                w.Visible = w == aWindow;
            FSwitching = false;
            FSelected = aWindow;
            PerformLayout();
            // A window hidden during the first layout lays its own children out now.
            aWindow?.PerformLayout();
            Invalidate();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (!(e.Control is ToolWindow tw))
                return;
            FWindows.Add(tw);
            tw.TextChanged += (s, a) => Invalidate();
            // A window made visible from code becomes the selected one.
            tw.VisibleChanged += (s, a) => { if (!FSwitching && tw.Visible && tw != FSelected) Select(tw); };
            if (FSelected == null)
                FSelected = tw;
            else
                tw.Visible = false;
            PerformLayout();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control is ToolWindow tw && FWindows.Remove(tw) && tw == FSelected)
                Select(FWindows.Count > 0 ? FWindows[0] : null);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            int tabs = FWindows.Count > 1 ? TabHeight : 0;
            Rectangle content = new Rectangle(0, CaptionHeight, Width, Math.Max(0, Height - CaptionHeight - tabs));
            foreach (ToolWindow w in FWindows)
                w.Bounds = content;
        }

        private IEnumerable<KeyValuePair<ToolWindow, Rectangle>> TabRects()
        {
            int x = 2;
            foreach (ToolWindow w in FWindows)
            {
                int width = TextRenderer.MeasureText(w.Title ?? "", Font).Width + 16;
                yield return new KeyValuePair<ToolWindow, Rectangle>(w, new Rectangle(x, Height - TabHeight, width, TabHeight - 2));
                x += width + 2;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Control);
            Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
            using (Brush b = new SolidBrush(SystemColors.ActiveCaption))
                g.FillRectangle(b, caption);
            TextRenderer.DrawText(g, FSelected?.Title ?? "", Font, new Rectangle(4, 0, Width - 8, CaptionHeight), SystemColors.ActiveCaptionText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            if (FWindows.Count < 2)
                return;
            foreach (var tab in TabRects())
            {
                g.FillRectangle(tab.Key == FSelected ? SystemBrushes.Window : SystemBrushes.ControlLight, tab.Value);
                g.DrawRectangle(SystemPens.ControlDark, tab.Value);
                TextRenderer.DrawText(g, tab.Key.Title ?? "", Font, tab.Value, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (FWindows.Count < 2)
                return;
            foreach (var tab in TabRects())
                if (tab.Value.Contains(e.Location) && tab.Key != FSelected)
                    Select(tab.Key);
        }
    }

    /// <summary>Lays its child containers out side by side (Horizontal) or stacked (Vertical), with draggable gaps
    /// between them. Children with a set size (dragged or restored) keep it; the others share the rest equally.</summary>
    public class DockContainerContainer : Control
    {
        private const int Gap = 4, MinSize = 40;
        private readonly Dictionary<Control, float> FSizes = new Dictionary<Control, float>();
        private ToolWindow FSelectedToolWindow;
        private int FDragGap = -1;
        private int FDragStart;

        public DockManager DockManager { get; set; }
        public Orientation Orientation { get; set; } = Orientation.Horizontal;

        public ToolWindow SelectedToolWindow
        {
            get => FSelectedToolWindow;
            set { FSelectedToolWindow = value; if (value?.Parent is ToolWindowContainer c) c.Select(value); }
        }

        private bool Horizontal => Orientation == Orientation.Horizontal;
        private int Length => Horizontal ? Width : Height;

        internal void SetChildSize(Control aChild, Size aSize)
        {
            FSizes[aChild] = Horizontal ? aSize.Width : aSize.Height;
            PerformLayout();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // The outermost container fills what its host leaves free, unless the host docked it otherwise.
            if (Parent != null && !(Parent is DockContainerContainer) && Dock == DockStyle.None)
                Dock = DockStyle.Fill;
        }

        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); PerformLayout(); }

        protected override void OnLayout(LayoutEventArgs e)
        {
            int n = Controls.Count;
            if (n == 0)
                return;
            int avail = Math.Max(0, Length - Gap * (n - 1));
            float[] want = new float[n];
            float setSum = 0;
            int free = 0;
            for (int i = 0; i < n; i++)
            {
                if (FSizes.TryGetValue(Controls[i], out float size)) { want[i] = size; setSum += size; }
                else { want[i] = -1; free++; }
            }
            float share = free > 0 ? Math.Max(avail - setSum, MinSize * free) / free : 0;
            float total = 0;
            for (int i = 0; i < n; i++) { if (want[i] < 0) want[i] = share; total += want[i]; }
            // Scaled so the children always fill the container exactly.
            int pos = 0;
            for (int i = 0; i < n; i++)
            {
                int size = i == n - 1 ? Math.Max(0, Length - pos) : (int)(total > 0 ? avail * want[i] / total : 0);
                Controls[i].Bounds = Horizontal ? new Rectangle(pos, 0, size, Height) : new Rectangle(0, pos, Width, size);
                pos += size + Gap;
            }
        }

        private int GapAt(Point p)
        {
            int v = Horizontal ? p.X : p.Y;
            for (int i = 0; i < Controls.Count - 1; i++)
            {
                Rectangle b = Controls[i].Bounds;
                int end = Horizontal ? b.Right : b.Bottom;
                if (v >= end && v < end + Gap)
                    return i;
            }
            return -1;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            FDragGap = GapAt(e.Location);
            FDragStart = Horizontal ? e.X : e.Y;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = FDragGap >= 0 || GapAt(e.Location) >= 0 ? (Horizontal ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
            if (FDragGap < 0)
                return;
            // Moving a gap gives one neighbour the pixels the other loses; every child keeps its current size.
            Control a = Controls[FDragGap], b = Controls[FDragGap + 1];
            int delta = (Horizontal ? e.X : e.Y) - FDragStart;
            int sa = (Horizontal ? a.Width : a.Height) + delta, sb = (Horizontal ? b.Width : b.Height) - delta;
            if (sa < MinSize || sb < MinSize)
                return;
            foreach (Control c in Controls)
                FSizes[c] = Horizontal ? c.Width : c.Height;
            FSizes[a] = sa;
            FSizes[b] = sb;
            FDragStart += delta;
            PerformLayout();
        }

        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); FDragGap = -1; }
    }

    /// <summary>Holds windows that are hidden at a side; it takes no room while it holds none.</summary>
    public class AutoHideContainer : Control
    {
        public AutoHideTabStripPanel AutoHideTabStripPanel { get; set; }
        public DockManager DockManager { get; set; }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (Controls.Count == 0) { width = 0; height = 0; }
            base.SetBoundsCore(x, y, width, height, specified);
        }
    }

    /// <summary>The side strip of hidden windows; it takes no room while it holds none.</summary>
    public class AutoHideTabStripPanel : Control
    {
        public DockManager DockManager { get; set; }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (Controls.Count == 0) { width = 0; height = 0; }
            base.SetBoundsCore(x, y, width, height, specified);
        }
    }
}
