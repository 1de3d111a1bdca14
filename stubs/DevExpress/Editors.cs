// Stand-in for the DevExpress WinForms suite: XtraEditors (forms, panels, editors) and their repository items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Data
{
    /// <summary>Resolves a DataSource/DataMember pair (DataSet + table name, DataTable, DataView, IListSource, IList) to a list.</summary>
    internal static class ListSourceHelper
    {
        public static IList GetList(object dataSource, string dataMember)
        {
            DataSet ds = dataSource as DataSet;
            if (ds != null)
            {
                DataTable t = !string.IsNullOrEmpty(dataMember) && ds.Tables.Contains(dataMember) ? ds.Tables[dataMember]
                    : string.IsNullOrEmpty(dataMember) && ds.Tables.Count > 0 ? ds.Tables[0] : null;
                return t == null ? null : t.DefaultView;
            }
            IListSource ls = dataSource as IListSource;
            if (ls != null) return ls.GetList();
            return dataSource as IList;
        }

        public static object GetValue(object item, string field)
        {
            if (item == null || string.IsNullOrEmpty(field)) return null;
            DataRowView drv = item as DataRowView;
            if (drv != null) return drv.Row.Table.Columns.Contains(field) ? drv[field] : null;
            DataRow dr = item as DataRow;
            if (dr != null) return dr.Table.Columns.Contains(field) ? dr[field] : null;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(item).Find(field, true);
            return pd == null ? null : pd.GetValue(item);
        }
    }
}

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    internal static class AppearanceBinder
    {
        /// <summary>Copies the used colors and font of an appearance onto a control whenever it changes.</summary>
        public static void Bind(AppearanceObject appearance, Control control)
        {
            appearance.Changed += delegate
            {
                // Windows Forms throws on a BackColor with alpha below 255 unless the control
                // supports transparent back colors, which UserControl does. So this stub drops the
                // whole appearance on other controls, while DevExpress paints translucent colors
                // itself.
                if (!appearance.BackColor.IsEmpty && appearance.BackColor.A < 255 && !(control is UserControl)) return;
                if (!appearance.BackColor.IsEmpty && appearance.Options.UseBackColor) control.BackColor = appearance.BackColor;
                if (!appearance.ForeColor.IsEmpty && appearance.Options.UseForeColor) control.ForeColor = appearance.ForeColor;
                if (appearance.Font != null && appearance.Options.UseFont) control.Font = appearance.Font;
            };
        }
    }

    public class XtraForm : Form
    {
        readonly AppearanceObject appearance = new AppearanceObject();
        public XtraForm() { AppearanceBinder.Bind(appearance, this); }
        public AppearanceObject Appearance { get { return appearance; } }
    }

    public class XtraUserControl : UserControl
    {
        readonly AppearanceObject appearance = new AppearanceObject();
        public XtraUserControl() { AppearanceBinder.Bind(appearance, this); }
        public AppearanceObject Appearance { get { return appearance; } }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;
        readonly AppearanceObject appearance = new AppearanceObject();
        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; AppearanceBinder.Bind(appearance, this); }
        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            // Every style except NoBorder draws the same single-line border in this stub.
            // DevExpress draws each BorderStyles value in its own way.
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public AppearanceObject Appearance { get { return appearance; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        readonly AppearanceObject appearance = new AppearanceObject();
        public GroupControl() { AppearanceBinder.Bind(appearance, this); }
        public AppearanceObject Appearance { get { return appearance; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class TextEdit : TextBox
    {
        /// <summary>
        /// EditValue is kept only as the Text string here, so a number or date set in comes back as
        /// a string. DevExpress keeps the object that was assigned.
        /// </summary>
        public object EditValue { get { return Text; } set { Text = value == null || value is DBNull ? string.Empty : Convert.ToString(value); } }
    }

    public class CheckEdit : CheckBox
    {
        readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();
        public CheckEdit()
        {
            AppearanceBinder.Bind(properties.Appearance, this);
            properties.PropertiesChanged += delegate { Text = properties.Caption; AutoSize = properties.AutoWidth; };
        }
        public RepositoryItemCheckEdit Properties { get { return properties; } }
    }

    public class ComboBoxEdit : ComboBox
    {
        readonly RepositoryItemComboBox properties = new RepositoryItemComboBox();
        public ComboBoxEdit()
        {
            AppearanceBinder.Bind(properties.Appearance, this);
            properties.Items.Changed += delegate
            {
                string text = Text;
                Items.Clear();
                foreach (object o in properties.Items) Items.Add(o);
                Text = text;
            };
            properties.PropertiesChanged += delegate
            {
                DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            };
        }
        public RepositoryItemComboBox Properties { get { return properties; } }
        public object EditValue
        {
            get { return SelectedItem ?? Text; }
            set { int i = value == null ? -1 : Items.IndexOf(value); if (i >= 0) SelectedIndex = i; else Text = Convert.ToString(value); }
        }
    }

    public class SimpleButton : Button
    {
        readonly AppearanceObject appearance = new AppearanceObject();
        public SimpleButton() { AppearanceBinder.Bind(appearance, this); }
        public AppearanceObject Appearance { get { return appearance; } }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Close, Right, Left, Up, Down, OK, Plus, Minus, Undo, Redo, Delete, Ellipsis, Combo, DropDown, Glyph, Search, Clear, Separator }
    public enum ProgressViewStyle { Solid, Broken }
    public enum StyleIndeterminate { Unchecked, Grayed, Inactive }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; Enabled = true; Visible = true; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation,
            Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            // The arguments isLeft, imageLocation, shortcut, appearance, superTip and
            // enableImageTransparency are ignored in this stub. DevExpress applies them to the
            // button.
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; Image = image; ToolTip = toolTip; Tag = tag;
        }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public Image Image { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public override string ToString() { return Kind + (string.IsNullOrEmpty(Caption) ? "" : " " + Caption); }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { foreach (EditorButton b in buttons) Add(b); }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() { return Description; }
    }

    public class ImageComboBoxItemCollection : Collection<ImageComboBoxItem>
    {
        public new int Add(ImageComboBoxItem item) { base.Add(item); return Count - 1; }
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem i in this) if (object.Equals(i.Value, value) || (i.Value != null && value != null && !(value is DBNull) && i.Value.ToString() == value.ToString())) return i;
            return null;
        }
    }

    public class ComboBoxItemCollection : Collection<object>
    {
        public event EventHandler Changed;
        public void AddRange(object[] items) { foreach (object o in items) Items.Add(o); OnChanged(); }
        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
        void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
    }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; Visible = true; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo> { }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings shared by grid columns, bar items and standalone editors.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        readonly AppearanceObject appearance = new AppearanceObject();
        public string Name { get; set; }
        public AppearanceObject Appearance { get { return appearance; } }
        public event ChangingEventHandler EditValueChanging;
        internal event EventHandler PropertiesChanged;
        internal void OnPropertiesChanged() { if (PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty); }

        /// <summary>Raises EditValueChanging; returns false when a handler cancelled the change.</summary>
        internal bool RaiseEditValueChanging(object editor, object oldValue, object newValue)
        {
            if (EditValueChanging == null) return true;
            ChangingEventArgs e = new ChangingEventArgs(oldValue, newValue);
            EditValueChanging(editor, e);
            return !e.Cancel;
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem i in items) Add(i); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit() { }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        readonly EditorButtonCollection buttons = new EditorButtonCollection();
        public EditorButtonCollection Buttons { get { return buttons; } }
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object editor, EditorButton button) { if (ButtonClick != null) ButtonClick(editor, new ButtonPressedEventArgs(button)); }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public event CancelEventHandler QueryPopUp;
        /// <summary>Raises QueryPopUp; returns false when a handler cancelled the popup.</summary>
        internal bool RaiseQueryPopUp(object editor)
        {
            if (QueryPopUp == null) return true;
            CancelEventArgs e = new CancelEventArgs();
            QueryPopUp(editor, e);
            return !e.Cancel;
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        readonly AppearanceObject appearanceDisabled = new AppearanceObject();
        readonly ComboBoxItemCollection items = new ComboBoxItemCollection();
        TextEditStyles textEditStyle;
        public AppearanceObject AppearanceDisabled { get { return appearanceDisabled; } }
        public BorderStyles BorderStyle { get; set; }
        public KeyShortcut CloseUpKey { get; set; }
        public ComboBoxItemCollection Items { get { return items; } }
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
        public RepositoryItemMRUEdit() { }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        readonly ImageComboBoxItemCollection items = new ImageComboBoxItemCollection();
        public RepositoryItemImageComboBox() { }
        public new ImageComboBoxItemCollection Items { get { return items; } }
        /// <summary>ImageList whose images the items' ImageIndex refers to.</summary>
        public object SmallImages { get; set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        readonly LookUpColumnInfoCollection columns = new LookUpColumnInfoCollection();
        public RepositoryItemLookUpEdit() { NullText = "[EditValue is null]"; }
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string NullText { get; set; }
        public bool ShowHeader { get; set; }
        public LookUpColumnInfoCollection Columns { get { return columns; } }

        public void PopulateColumns()
        {
            columns.Clear();
            IList list = DevExpress.Data.ListSourceHelper.GetList(DataSource, null);
            ITypedList typed = list as ITypedList;
            if (typed == null) return;
            foreach (PropertyDescriptor pd in typed.GetItemProperties(null)) columns.Add(new LookUpColumnInfo(pd.Name, pd.DisplayName));
        }

        /// <summary>The (display, value) pairs of the data source.</summary>
        internal List<KeyValuePair<string, object>> GetItems()
        {
            List<KeyValuePair<string, object>> result = new List<KeyValuePair<string, object>>();
            IList list = DevExpress.Data.ListSourceHelper.GetList(DataSource, null);
            if (list == null) return result;
            foreach (object item in list)
            {
                object value = string.IsNullOrEmpty(ValueMember) ? item : DevExpress.Data.ListSourceHelper.GetValue(item, ValueMember);
                object display = string.IsNullOrEmpty(DisplayMember) ? value : DevExpress.Data.ListSourceHelper.GetValue(item, DisplayMember);
                result.Add(new KeyValuePair<string, object>(Convert.ToString(display), value));
            }
            return result;
        }

        internal string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return NullText;
            foreach (KeyValuePair<string, object> p in GetItems())
                if (object.Equals(p.Value, value) || Convert.ToString(p.Value) == Convert.ToString(value)) return p.Key;
            return Convert.ToString(value);
        }
    }

    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
        public RepositoryItemMemoExEdit() { }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption; bool autoWidth;
        public RepositoryItemCheckEdit() { ValueChecked = true; ValueUnchecked = false; }
        public bool AutoWidth { get { return autoWidth; } set { autoWidth = value; OnPropertiesChanged(); } }
        public string Caption { get { return caption; } set { caption = value; OnPropertiesChanged(); } }
        public StyleIndeterminate NullStyle { get; set; }
        public object ValueChecked { get; set; }
        public object ValueGrayed { get; set; }
        public object ValueUnchecked { get; set; }

        internal CheckState GetState(object value)
        {
            if (Same(value, ValueChecked)) return CheckState.Checked;
            if (Same(value, ValueUnchecked)) return CheckState.Unchecked;
            if (value == null || value is DBNull || Same(value, ValueGrayed))
                return NullStyle == StyleIndeterminate.Unchecked ? CheckState.Unchecked : CheckState.Indeterminate;
            return CheckState.Unchecked;
        }

        static bool Same(object a, object b)
        {
            if (a == null || b == null || a is DBNull || b is DBNull) return a == b || (a is DBNull && b is DBNull);
            return object.Equals(a, b) || a.ToString() == b.ToString();
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public RepositoryItemPictureEdit() { }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        ProgressViewStyle progressViewStyle;
        public RepositoryItemProgressBar() { Maximum = 100; }
        public int Minimum { get; set; }
        public int Maximum { get; set; }
        public ProgressViewStyle ProgressViewStyle { get { return progressViewStyle; } set { progressViewStyle = value; OnPropertiesChanged(); } }
    }
}
