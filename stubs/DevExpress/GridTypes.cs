// Stand-in for the DevExpress WinForms suite: XtraGrid control, columns, options, event args and hit info.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public enum ColumnFilterMode { Value, DisplayText }
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    /// <summary>Hosts a DataGridView that its main view fills with the rows of DataSource/DataMember.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        readonly ViewRepositoryCollection viewCollection = new ViewRepositoryCollection();
        object dataSource; string dataMember; BaseView mainView;
        /// <summary>
        /// In this stub the rows are shown through a WinForms DataGridView, while XtraGrid draws
        /// its views itself without a DataGridView inside.
        /// </summary>
        internal readonly GridDataGridView Grid = new GridDataGridView();

        public GridControl() { Controls.Add(Grid); }
        public object DataSource { get { return dataSource; } set { dataSource = value; OnDataChanged(); } }
        public string DataMember { get { return dataMember; } set { dataMember = value; OnDataChanged(); } }
        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null && value.GridControl != this) value.GridControl = this; }
        }
        /// <summary>
        /// This stub always returns the main view, while in XtraGrid this can be a focused detail
        /// view of a master-detail grid.
        /// </summary>
        public BaseView FocusedView { get { return mainView; } }
        public object MenuManager { get; set; }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public ViewRepositoryCollection ViewCollection { get { return viewCollection; } }
        public void BeginUpdate() { ColumnView v = mainView as ColumnView; if (v != null) v.BeginDataUpdate(); }
        public void EndUpdate() { ColumnView v = mainView as ColumnView; if (v != null) v.EndDataUpdate(); }
        public void BeginInit() { }
        public void EndInit() { ColumnView v = mainView as ColumnView; if (v != null) v.EndInit(); }
        void OnDataChanged() { ColumnView v = mainView as ColumnView; if (v != null) v.OnDataSourceChanged(); }
    }

    internal class GridDataGridView : DataGridView
    {
        public GridDataGridView()
        {
            DoubleBuffered = true; Dock = DockStyle.Fill; ReadOnly = true; VirtualMode = false;
            AllowUserToAddRows = false; AllowUserToDeleteRows = false; AllowUserToResizeRows = false; AllowUserToOrderColumns = true;
            RowHeadersVisible = false; SelectionMode = DataGridViewSelectionMode.FullRowSelect; AutoGenerateColumns = false;
            BackgroundColor = SystemColors.Window; BorderStyle = BorderStyle.None; ShowCellToolTips = false; StandardTab = true;
        }
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) Add(v); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        readonly AppearanceObject appearanceCell = new AppearanceObject();
        readonly FormatInfo displayFormat = new FormatInfo();
        readonly OptionsColumn optionsColumn = new OptionsColumn();
        readonly OptionsColumnFilter optionsFilter = new OptionsColumnFilter();
        string caption, fieldName; int visibleIndex = -1, width = 75, groupIndex = -1; ColumnSortOrder sortOrder; RepositoryItem columnEdit;

        public GridColumn() { }
        internal ColumnView View { get; set; }
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }
        public AppearanceObject AppearanceCell { get { return appearanceCell; } }
        public string Caption { get { return caption; } set { caption = value; Changed(); } }
        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; Changed(); } }
        public FormatInfo DisplayFormat { get { return displayFormat; } }
        public string FieldName { get { return fieldName; } set { fieldName = value; Changed(); } }
        public ColumnFilterMode FilterMode { get; set; }
        public int GroupIndex
        {
            get { return groupIndex; }
            set { if (groupIndex == value) return; groupIndex = value; if (View != null) View.OnGroupChanged(); }
        }
        public string Name { get; set; }
        public OptionsColumn OptionsColumn { get { return optionsColumn; } }
        public OptionsColumnFilter OptionsFilter { get { return optionsFilter; } }
        public ColumnSortMode SortMode { get; set; }
        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set { if (sortOrder == value) return; sortOrder = value; if (View != null) View.OnSortChanged(); }
        }
        public UnboundColumnType UnboundType { get; set; }
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; Changed(); } }
        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                if (!value) { visibleIndex = -1; Changed(); return; }
                int max = -1;
                if (View != null) foreach (GridColumn c in View.Columns) max = Math.Max(max, c.visibleIndex);
                VisibleIndex = max + 1;
            }
        }
        public int Width { get { return width; } set { width = value; Changed(); } }
        public string GetCaption() { return string.IsNullOrEmpty(caption) ? fieldName : caption; }
        internal void SetWidthSilently(int value) { width = value; }
        internal void SetVisibleIndexSilently(int value) { visibleIndex = value; }
        void Changed() { if (View != null) View.OnColumnsChanged(); }
        public override string ToString() { return GetCaption(); }
    }

    public class OptionsColumn
    {
        public OptionsColumn() { AllowEdit = true; AllowFocus = true; AllowSize = true; ShowCaption = true; ShowInCustomizationForm = true; AllowGroup = DefaultBoolean.Default; AllowSort = DefaultBoolean.Default; }
        public bool AllowEdit { get; set; }
        public bool AllowFocus { get; set; }
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowSize { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; }
        public bool ShowInCustomizationForm { get; set; }
    }

    public class OptionsColumnFilter
    {
        /// <summary>
        /// AllowAutoFilter and AllowFilter both start as false in this stub, while in XtraGrid both
        /// default to true.
        /// </summary>
        public bool AllowAutoFilter { get; set; }
        public bool AllowFilter { get; set; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }
        public GridColumn this[string fieldName]
        {
            get { foreach (GridColumn c in this) if (c.FieldName == fieldName) return c; return null; }
        }
        public GridColumn ColumnByName(string name) { foreach (GridColumn c in this) if (c.Name == name) return c; return null; }
        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) Add(c); }
        protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, item); item.View = view; view.OnColumnsChanged(); }
        protected override void RemoveItem(int index) { this[index].View = null; base.RemoveItem(index); view.OnColumnsChanged(); }
    }

    public class GridColumnReadOnlyCollection : ReadOnlyCollection<GridColumn>
    {
        public GridColumnReadOnlyCollection(IList<GridColumn> list) : base(list) { }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum GridAnimationType { Default, AnimateAllContent, AnimateFocusedItem, NeverAnimate }

    public class ColumnViewOptionsSelection
    {
        public ColumnViewOptionsSelection() { EnableAppearanceFocusedCell = true; }
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool MultiSelect { get; set; }
    }

    public class ColumnViewOptionsBehavior
    {
        public ColumnViewOptionsBehavior() { Editable = true; AutoSelectAllInEditor = true; }
        public bool AutoSelectAllInEditor { get; set; }
        public bool Editable { get; set; }
    }

    public class GridColumnSortInfoCollection
    {
        readonly ColumnView view;
        internal GridColumnSortInfoCollection(ColumnView view) { this.view = view; }
        public int GroupCount { get { return view.GetGroupedColumns().Count; } }
    }

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
        { Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; Value = value; IsGetData = isGetData; }
        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object Row { get; private set; }
        public bool IsGetData { get; private set; }
        public bool IsSetData { get { return !IsGetData; } }
        public object Value { get; set; }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, int index1, int index2, object value1, object value2, ColumnSortOrder sortOrder)
        { Column = column; ListSourceRowIndex1 = index1; ListSourceRowIndex2 = index2; Value1 = value1; Value2 = value2; SortOrder = sortOrder; }
        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex1 { get; private set; }
        public int ListSourceRowIndex2 { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        public bool Handled { get; set; }
        public int Result { get; set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(GridColumn column, int rowHandle, object cellValue, string displayText, Graphics graphics, Rectangle bounds, AppearanceObject appearance)
        {
            Column = column; RowHandle = rowHandle; CellValue = cellValue; DisplayText = displayText; Graphics = graphics; Bounds = bounds;
            Appearance = appearance; Cache = new DevExpress.Utils.Drawing.GraphicsCache(graphics);
        }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; private set; }
        public int RowHandle { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public RowObjectCustomDrawEventArgs(object info, int rowHandle) { Info = info; RowHandle = rowHandle; }
        public object Info { get; private set; }
        public int RowHandle { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        public GridAnimationType AnimationType { get; set; }
    }

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) { RowHandle = rowHandle; Column = column; RepositoryItem = item; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridHitInfo hitInfo, Point point) { HitInfo = hitInfo; Point = point; Allow = true; }
        public GridHitInfo HitInfo { get; private set; }
        /// <summary>Mouse position in grid client coordinates.</summary>
        public Point Point { get; private set; }
        public bool Allow { get; set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridHitInfo(Point hitPoint, int rowHandle, GridColumn column, bool inRow, bool inColumn)
        { HitPoint = hitPoint; RowHandle = rowHandle; Column = column; InRow = inRow; InRowCell = inRow && column != null; InColumn = inColumn; }
        public Point HitPoint { get; private set; }
        public bool InRow { get; private set; }
        public bool InRowCell { get; private set; }
        public bool InColumn { get; private set; }
        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
    }

    public class GridGroupRowInfo
    {
        public GridGroupRowInfo(GridColumn column, int rowHandle, string groupText) { Column = column; RowHandle = rowHandle; GroupText = groupText; }
        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
        public string GroupText { get; set; }
    }
}

namespace DevExpress.XtraGrid.Menu { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Layout { internal static class NamespaceMarker { } }

namespace DevExpress.XtraTreeList { }
namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public TreeListColumn() { }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
    }
}
