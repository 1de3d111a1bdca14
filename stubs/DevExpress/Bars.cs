// Stand-in for the DevExpress WinForms suite: XtraBars (bar manager, toolbars, bar items, popup menus) on ToolStrip.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ShowToolbarsContextMenuEventArgs : EventArgs
    {
        readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection(null);
        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }
    }
    public delegate void ShowToolbarsContextMenuEventHandler(object sender, ShowToolbarsContextMenuEventArgs e);

    /// <summary>Owns the bars and items of one container; shows each bar as a ToolStrip in the top dock control.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        readonly Bars bars;
        readonly BarDockControls dockControls = new BarDockControls();
        readonly BarItems items;
        readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        int initCount;
        Control form;

        public BarManager() { bars = new Bars(this); items = new BarItems(this); }
        public BarManager(IContainer container) : this() { container.Add(this); }
        public Bars Bars { get { return bars; } }
        public BarDockControls DockControls { get { return dockControls; } }
        public Control Form { get { return form; } set { form = value; Rebuild(); } }
        public object Images { get; set; }
        public BarItems Items { get { return items; } }
        public int MaxItemId { get; set; }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public event ShowToolbarsContextMenuEventHandler ShowToolbarsContextMenu;

        public void BeginInit() { initCount++; }
        public void EndInit() { if (--initCount <= 0) { initCount = 0; Rebuild(); } }

        internal Image GetImage(int index)
        {
            // Only an ImageList gives images in this stub; DevExpress also accepts its own image
            // collection types for Images.
            ImageList list = Images as ImageList;
            return list != null && index >= 0 && index < list.Images.Count ? list.Images[index] : null;
        }

        /// <summary>Recreates the ToolStrips of all bars in the top dock control (or the form when there is none).</summary>
        internal void Rebuild()
        {
            if (initCount > 0) return;
            // Every bar goes into the first dock control whatever its DockStyle, DockRow, DockCol
            // or FloatLocation. DevExpress instead docks each bar at the edge and position it
            // names, or floats it.
            Control host = dockControls.Count > 0 ? dockControls[0] : form;
            if (host == null) return;
            host.SuspendLayout();
            foreach (Bar bar in bars)
            {
                if (bar.ToolStrip == null)
                {
                    bar.ToolStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Stretch = false, CanOverflow = true };
                    bar.ToolStrip.MouseUp += ToolStripMouseUp;
                }
                bar.ToolStrip.Items.Clear();
                foreach (BarItemLink link in bar.ItemLinks) bar.ToolStrip.Items.AddRange(link.CreateToolStripItems());
                bar.ToolStrip.Visible = bar.Visible;
                if (bar.ToolStrip.Parent != host) host.Controls.Add(bar.ToolStrip);
                bar.ToolStrip.SendToBack();
            }
            host.ResumeLayout(true);
            UpdateDockHeight();
        }

        internal void UpdateDockHeight()
        {
            if (dockControls.Count == 0) return;
            int height = 0;
            foreach (Bar bar in bars) if (bar.ToolStrip != null && bar.Visible) height += bar.ToolStrip.PreferredSize.Height;
            dockControls[0].Height = height;
        }

        void ToolStripMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || ShowToolbarsContextMenu == null) return;
            ShowToolbarsContextMenuEventArgs args = new ShowToolbarsContextMenuEventArgs();
            ShowToolbarsContextMenu(this, args);
            if (args.ItemLinks.Count > 0) PopupMenu.Show(args.ItemLinks, ((Control)sender).PointToScreen(e.Location));
        }

        public void SaveLayoutToXml(string xmlFile) { using (Stream s = File.Create(xmlFile)) SaveLayoutToStream(s); }
        public void RestoreLayoutFromXml(string xmlFile) { if (File.Exists(xmlFile)) using (Stream s = File.OpenRead(xmlFile)) RestoreLayoutFromStream(s); }

        /// <summary>Writes the paint style the user chose for each item link (show captions or not).</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            // Only each link's paint style is written here, keyed by item name and link index.
            // DevExpress saves the whole bar layout, such as where each bar is docked and whether
            // it is shown.
            using (XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, CloseOutput = false }))
            {
                w.WriteStartElement("BarManager");
                foreach (BarItem item in items)
                    for (int i = 0; i < item.Links.Count; i++)
                    {
                        w.WriteStartElement("Link");
                        w.WriteAttributeString("Item", item.Name ?? "");
                        w.WriteAttributeString("Index", i.ToString());
                        w.WriteAttributeString("PaintStyle", item.Links[i].UserPaintStyle.ToString());
                        w.WriteEndElement();
                    }
                w.WriteEndElement();
            }
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            try { doc.Load(stream); } catch (XmlException) { return; }
            foreach (XmlElement e in doc.GetElementsByTagName("Link"))
            {
                BarItem item = items[e.GetAttribute("Item")];
                int index; BarItemPaintStyle style;
                if (item != null && int.TryParse(e.GetAttribute("Index"), out index) && index < item.Links.Count
                    && Enum.TryParse(e.GetAttribute("PaintStyle"), out style))
                    item.Links[index].UserPaintStyle = style;
            }
        }
    }

    public class Bars : Collection<Bar>
    {
        readonly BarManager manager;
        internal Bars(BarManager manager) { this.manager = manager; }
        public void AddRange(Bar[] bars) { foreach (Bar b in bars) Add(b); }
        protected override void InsertItem(int index, Bar item) { base.InsertItem(index, item); item.Manager = manager; manager.Rebuild(); }
    }

    public class BarDockControls : Collection<BarDockControl>
    {
        static readonly DockStyle[] docks = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
        /// <summary>The designer adds top, bottom, left, right in this order.</summary>
        protected override void InsertItem(int index, BarDockControl item)
        {
            base.InsertItem(index, item);
            if (Count <= 4) item.Dock = docks[Count - 1];
            // Non-top dock controls are collapsed to zero size because this stub never puts a bar
            // in them. DevExpress sizes each dock control to fit the bars docked at its edge.
            if (item.Dock != DockStyle.Top) { item.Width = 0; item.Height = 0; }
        }
    }

    public class BarItems : Collection<BarItem>
    {
        readonly BarManager manager;
        internal BarItems(BarManager manager) { this.manager = manager; }
        public BarItem this[string name]
        {
            get { foreach (BarItem i in this) if (i.Name == name) return i; return null; }
        }
        public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }
        protected override void InsertItem(int index, BarItem item) { base.InsertItem(index, item); item.Manager = manager; }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawSizeGrip { get; set; }
        public bool Hidden { get; set; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        readonly BarItemLinkCollection links;
        internal LinksInfo(BarItemLinkCollection links) { this.links = links; }
        public void AddRange(LinkPersistInfo[] infos) { foreach (LinkPersistInfo i in infos) Add(i); }
        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            links.Add(item.Item).BeginGroup = item.BeginGroup;
        }
    }

    public class Bar
    {
        readonly BarItemLinkCollection itemLinks;
        readonly LinksInfo linksPersistInfo;
        readonly BarOptions optionsBar = new BarOptions();
        bool visible = true;
        public Bar() { itemLinks = new BarItemLinkCollection(this); linksPersistInfo = new LinksInfo(itemLinks); }
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public Point FloatLocation { get; set; }
        public LinksInfo LinksPersistInfo { get { return linksPersistInfo; } }
        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }
        public int Offset { get; set; }
        public BarOptions OptionsBar { get { return optionsBar; } }
        public BarManager Manager { get; internal set; }
        internal ToolStrip ToolStrip { get; set; }
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (ToolStrip != null) ToolStrip.Visible = value;
                if (Manager != null) Manager.UpdateDockHeight();
            }
        }
        internal void Changed() { if (Manager != null) Manager.Rebuild(); }
    }

    /// <summary>One appearance of an item in a bar or menu; it owns the ToolStrip items that show it.</summary>
    public class BarItemLink
    {
        BarItemPaintStyle? userPaintStyle;
        bool beginGroup;
        internal readonly List<ToolStripItem> UIItems = new List<ToolStripItem>();
        internal BarItemLink(BarItem item, object owner) { Item = item; Owner = owner; }
        public BarItem Item { get; private set; }
        internal object Owner { get; private set; }
        public BarItemPaintStyle UserPaintStyle
        {
            get { return userPaintStyle ?? Item.PaintStyle; }
            set { userPaintStyle = value; Item.UpdateUI(); }
        }
        public int ImageIndex { get { return Item.ImageIndex; } }
        public bool BeginGroup
        {
            get { return beginGroup; }
            set { beginGroup = value; Bar bar = Owner as Bar; if (bar != null) bar.Changed(); }
        }

        internal ToolStripItem[] CreateToolStripItems()
        {
            UIItems.Clear();
            ToolStripItem ui = Item.CreateToolStripItem(this, Owner is Bar);
            UIItems.Add(ui);
            Item.UpdateLink(this, ui);
            return beginGroup ? new ToolStripItem[] { new ToolStripSeparator(), ui } : new ToolStripItem[] { ui };
        }
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        readonly object owner;
        internal BarItemLinkCollection(object owner) { this.owner = owner; }
        /// <summary>Adds a link to the item; links of bars and popup menus are also listed in the item's Links.</summary>
        public BarItemLink Add(BarItem item)
        {
            BarItemLink link = new BarItemLink(item, owner);
            base.Add(link);
            if (owner != null) item.Links.AddLink(link);
            Bar bar = owner as Bar;
            if (bar != null) bar.Changed();
            return link;
        }
        internal void AddLink(BarItemLink link) { base.Add(link); }
    }

    public class BarItem : Component
    {
        bool enabled = true; string caption; int imageIndex = -1; Image glyph;
        BarItemVisibility visibility; BarItemPaintStyle paintStyle;
        readonly BarItemLinkCollection links = new BarItemLinkCollection(null);

        public string Caption { get { return caption; } set { caption = value; UpdateUI(); } }
        public string Hint { get; set; }
        public Image Glyph { get { return glyph; } set { glyph = value; UpdateUI(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; UpdateUI(); } }
        public int Id { get; set; }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; UpdateUI(); } }
        public string Name { get; set; }
        public BarItemPaintStyle PaintStyle { get { return paintStyle; } set { paintStyle = value; UpdateUI(); } }
        /// <summary>
        /// The shortcut is only stored in this stub, so pressing the key does not click the item,
        /// unlike DevExpress, where an item shortcut invokes the item.
        /// </summary>
        public BarShortcut ItemShortcut { get; set; }
        public object Tag { get; set; }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; UpdateUI(); } }
        public BarManager Manager { get; internal set; }
        public BarItemLinkCollection Links { get { return links; } }
        public event ItemClickEventHandler ItemClick;

        internal virtual ToolStripItem CreateToolStripItem(BarItemLink link, bool inBar)
        {
            ToolStripItem ui = inBar ? (ToolStripItem)new ToolStripButton() : new ToolStripMenuItem();
            ui.Click += delegate { OnClick(link); };
            return ui;
        }

        internal virtual void OnClick(BarItemLink link) { PerformClick(link); }
        internal void PerformClick(BarItemLink link) { if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this, link)); }

        internal void UpdateUI() { foreach (BarItemLink l in links) foreach (ToolStripItem ui in l.UIItems) UpdateLink(l, ui); }

        internal virtual void UpdateLink(BarItemLink link, ToolStripItem ui)
        {
            Image image = glyph ?? (Manager != null ? Manager.GetImage(imageIndex) : null);
            ui.Text = caption;
            ui.Image = image;
            ui.ToolTipText = string.IsNullOrEmpty(Hint) ? caption : Hint;
            ui.Enabled = enabled;
            ui.Visible = visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;
            bool inBar = link.Owner is Bar;
            ui.DisplayStyle = !inBar || image == null ? (image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText)
                : link.UserPaintStyle == BarItemPaintStyle.CaptionGlyph || link.UserPaintStyle == BarItemPaintStyle.Caption
                    ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonStyle ButtonStyle { get; set; }
        public PopupMenu DropDownControl { get; set; }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inBar)
        {
            if (!inBar || ButtonStyle != BarButtonStyle.DropDown || DropDownControl == null) return base.CreateToolStripItem(link, inBar);
            ToolStripSplitButton ui = new ToolStripSplitButton();
            ui.ButtonClick += delegate { OnClick(link); };
            ui.DropDownOpening += delegate { ui.DropDown = PopupMenu.CreateMenu(DropDownControl.ItemLinks); };
            ui.DropDown = PopupMenu.CreateMenu(DropDownControl.ItemLinks);
            return ui;
        }
    }

    public class BarCheckItem : BarItem
    {
        bool isChecked;
        public BarCheckItem() { }
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                UpdateUI();
                if (CheckedChanged != null) CheckedChanged(this, new ItemClickEventArgs(this, null));
            }
        }
        public event ItemClickEventHandler CheckedChanged;

        internal override void OnClick(BarItemLink link) { Checked = !Checked; PerformClick(link); }

        internal override void UpdateLink(BarItemLink link, ToolStripItem ui)
        {
            base.UpdateLink(link, ui);
            ToolStripButton b = ui as ToolStripButton; if (b != null) b.Checked = isChecked;
            ToolStripMenuItem m = ui as ToolStripMenuItem; if (m != null) m.Checked = isChecked;
        }
    }

    /// <summary>Hosts an editor in a bar; a progress-bar repository item shows as a ToolStripProgressBar of EditValue.</summary>
    public class BarEditItem : BarItem
    {
        object editValue;
        public BarEditItem() { }
        public bool CanOpenEdit { get; set; }
        public RepositoryItem Edit { get; set; }
        public int Width { get; set; }
        public object EditValue { get { return editValue; } set { editValue = value; UpdateUI(); } }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inBar)
        {
            if (Edit is RepositoryItemProgressBar) return new ToolStripProgressBar { Width = Width > 0 ? Width : 150 };
            // Any editor other than a progress bar shows EditValue as read-only label text in this
            // stub. DevExpress hosts a working editor in the bar that the user can change.
            return new ToolStripLabel();
        }

        internal override void UpdateLink(BarItemLink link, ToolStripItem ui)
        {
            ToolStripProgressBar bar = ui as ToolStripProgressBar;
            if (bar == null) { base.UpdateLink(link, ui); ui.Text = Convert.ToString(editValue); return; }
            RepositoryItemProgressBar p = (RepositoryItemProgressBar)Edit;
            int v; int.TryParse(Convert.ToString(editValue), out v);
            bar.Minimum = p.Minimum; bar.Maximum = p.Maximum;
            bar.Value = Math.Max(p.Minimum, Math.Min(p.Maximum, v));
            bar.Visible = Visibility != BarItemVisibility.Never;
            bar.Enabled = Enabled;
        }
    }

    public class BarDockControl : Control
    {
        public BarDockControl() { }
    }

    /// <summary>A context menu of item links, shown as a ContextMenuStrip.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        readonly BarItemLinkCollection itemLinks;
        readonly LinksInfo linksPersistInfo;
        public PopupMenu() { itemLinks = new BarItemLinkCollection(this); linksPersistInfo = new LinksInfo(itemLinks); }
        public PopupMenu(IContainer container) : this() { container.Add(this); }
        public LinksInfo LinksPersistInfo { get { return linksPersistInfo; } }
        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public BarItemLink AddItem(BarItem item) { return itemLinks.Add(item); }
        public void ShowPopup(Point screenPoint)
        {
            if (Popup != null) Popup(this, EventArgs.Empty);
            ContextMenuStrip menu = Show(itemLinks, screenPoint);
            menu.Closed += delegate { if (CloseUp != null) CloseUp(this, EventArgs.Empty); };
        }
        public void BeginInit() { }
        public void EndInit() { }

        internal static ContextMenuStrip CreateMenu(IEnumerable<BarItemLink> links)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (BarItemLink link in links) menu.Items.AddRange(link.CreateToolStripItems());
            return menu;
        }

        internal static ContextMenuStrip Show(IEnumerable<BarItemLink> links, Point screenPoint)
        {
            ContextMenuStrip menu = CreateMenu(links);
            menu.Show(screenPoint);
            return menu;
        }
    }
}
