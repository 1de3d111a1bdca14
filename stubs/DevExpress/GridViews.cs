// Stand-in for the DevExpress WinForms suite: XtraGrid views (row order, focus, selection, drawing, editing, layout).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        GridControl gridControl;
        public GridControl GridControl
        {
            get { return gridControl; }
            set { if (gridControl == value) return; gridControl = value; if (value != null && value.MainView != this) value.MainView = this; OnGridControlChanged(); }
        }
        public string Name { get; set; }
        public bool IsFocusedView { get { return gridControl != null && gridControl.ContainsFocus; } }
        public void Focus() { if (gridControl != null) gridControl.Grid.Focus(); }
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseUp;
        internal void RaiseMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { if (MouseMove != null) MouseMove(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { if (MouseUp != null) MouseUp(this, e); }
        internal virtual void OnGridControlChanged() { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    /// <summary>
    /// Keeps the row order of the data source (row handle = position in the sorted order; grouping is shown as
    /// sorting by the group columns), the focused row and the selection, and shows them in the control's DataGridView.
    /// </summary>
    public class ColumnView : BaseView
    {
        readonly GridColumnCollection columns;
        readonly ColumnViewOptionsSelection optionsSelection = new ColumnViewOptionsSelection();
        readonly ColumnViewOptionsBehavior optionsBehavior = new ColumnViewOptionsBehavior();
        readonly GridColumnSortInfoCollection sortInfo;
        IList list; IBindingList boundList;
        List<int> rows = new List<int>();
        bool dirty = true, columnsDirty = true, syncing, invokePending, groupChanged, initializing;
        int updateCount, focusedHandle = GridControl.InvalidRowHandle, mouseDownRow = -1;
        object focusedKey;
        readonly HashSet<object> selected = new HashSet<object>();
        Control editor; int editRow; GridColumn editColumn; RepositoryItem editItem; List<object> editValues;
        readonly Dictionary<byte[], Image> imageCache = new Dictionary<byte[], Image>();

        public ColumnView() { columns = new GridColumnCollection(this); sortInfo = new GridColumnSortInfoCollection(this); }
        public GridColumnCollection Columns { get { return columns; } }
        public object Images { get; set; }
        public ColumnViewOptionsSelection OptionsSelection { get { return optionsSelection; } }
        public ColumnViewOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }
        public GridColumnSortInfoCollection SortInfo { get { return sortInfo; } }
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event SelectionChangedEventHandler SelectionChanged;

        public override void BeginInit() { initializing = true; }
        public override void EndInit() { initializing = false; columnsDirty = true; dirty = true; EnsureRows(); }

        DataGridView Dgv { get { return GridControl == null ? null : GridControl.Grid; } }

        #region rows
        public int DataRowCount { get { EnsureRows(); return rows.Count; } }
        /// <summary>
        /// In this stub this equals DataRowCount because there are no group rows, while in XtraGrid
        /// RowCount also counts the visible group rows.
        /// </summary>
        public int RowCount { get { return DataRowCount; } }
        public bool IsValidRowHandle(int rowHandle) { EnsureRows(); return rowHandle >= 0 && rowHandle < rows.Count; }
        /// <summary>
        /// In this stub every valid handle is a data row, while XtraGrid gives group rows negative
        /// handles, for which it returns false.
        /// </summary>
        public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }
        public int GetDataSourceRowIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? rows[rowHandle] : GridControl.InvalidRowHandle; }
        public int GetRowHandle(int dataSourceIndex) { EnsureRows(); int i = rows.IndexOf(dataSourceIndex); return i < 0 ? GridControl.InvalidRowHandle : i; }
        public object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) ? list[rows[rowHandle]] : null; }
        public DataRow GetDataRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            DataRowView drv = row as DataRowView;
            return drv != null ? drv.Row : row as DataRow;
        }
        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }
        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            if (!IsValidRowHandle(rowHandle)) return null;
            GridColumn c = columns[fieldName];
            return c != null ? GetListValue(rows[rowHandle], c) : ListSourceHelper.GetValue(list[rows[rowHandle]], fieldName);
        }
        public object GetRowCellValue(int rowHandle, GridColumn column) { return IsValidRowHandle(rowHandle) && column != null ? GetListValue(rows[rowHandle], column) : null; }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }
        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) { return GetDisplayText(GetEditor(rowHandle, column), column, GetRowCellValue(rowHandle, column)); }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValidRowHandle(rowHandle) || column == null) return;
            object item = list[rows[rowHandle]];
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, new CustomColumnDataEventArgs(column, rows[rowHandle], item, value, false));
                return;
            }
            DataRowView drv = item as DataRowView;
            DataRow dr = drv != null ? drv.Row : item as DataRow;
            if (dr != null)
            {
                DataColumn dc = dr.Table.Columns[column.FieldName];
                if (dc == null) return;
                dr[dc] = value == null ? DBNull.Value : value is DBNull || dc.DataType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, dc.DataType);
                return;
            }
            PropertyDescriptor pd = TypeDescriptor.GetProperties(item).Find(column.FieldName, true);
            if (pd != null && !pd.IsReadOnly) pd.SetValue(item, value);
        }

        object GetListValue(int listIndex, GridColumn column)
        {
            object item = list[listIndex];
            if (column.UnboundType == UnboundColumnType.Bound) return ListSourceHelper.GetValue(item, column.FieldName);
            CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, listIndex, item, null, true);
            if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, e);
            return e.Value;
        }

        static object KeyOf(object item) { DataRowView drv = item as DataRowView; return drv != null ? drv.Row : item; }
        object KeyAt(int handle) { return KeyOf(list[rows[handle]]); }
        #endregion

        #region data updates and order
        public void BeginDataUpdate() { updateCount++; }
        public void EndDataUpdate() { if (updateCount > 0) updateCount--; if (updateCount == 0) { dirty = true; EnsureRows(); } }
        public void BeginUpdate() { BeginDataUpdate(); }
        public void EndUpdate() { EndDataUpdate(); }
        public void BeginSort() { BeginDataUpdate(); }
        public void EndSort() { EndDataUpdate(); }
        public void RefreshData() { dirty = true; EnsureRows(); if (Dgv != null) Dgv.Invalidate(); }
        public void MoveFirst() { if (DataRowCount > 0) FocusedRowHandle = 0; }

        internal void OnDataSourceChanged() { dirty = true; columnsDirty = true; EnsureRows(); }
        internal void OnColumnsChanged() { columnsDirty = true; if (!initializing && updateCount == 0) EnsureRows(); }
        internal void OnSortChanged() { dirty = true; if (!initializing && updateCount == 0) EnsureRows(); }
        internal void OnGroupChanged() { groupChanged = true; OnSortChanged(); }
        internal override void OnGridControlChanged() { AttachGrid(); OnDataSourceChanged(); }

        internal List<GridColumn> GetGroupedColumns()
        {
            List<GridColumn> result = new List<GridColumn>();
            foreach (GridColumn c in columns) if (c.GroupIndex >= 0) result.Add(c);
            result.Sort((a, b) => a.GroupIndex.CompareTo(b.GroupIndex));
            return result;
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            dirty = true;
            GridControl g = GridControl;
            if (updateCount > 0 || g == null || !g.IsHandleCreated || invokePending) return;
            invokePending = true;
            g.BeginInvoke(new MethodInvoker(delegate { invokePending = false; EnsureRows(); }));
        }

        /// <summary>Recomputes the row order when the data or the sorting changed, then updates the DataGridView.</summary>
        void EnsureRows()
        {
            if (initializing || updateCount > 0 || (!dirty && !columnsDirty)) return;
            if (GridControl != null && GridControl.InvokeRequired) return;
            if (dirty)
            {
                dirty = false;
                IList newList = GridControl == null ? null : ListSourceHelper.GetList(GridControl.DataSource, GridControl.DataMember);
                if (newList != list)
                {
                    if (boundList != null) boundList.ListChanged -= OnListChanged;
                    list = newList; boundList = list as IBindingList;
                    if (boundList != null) boundList.ListChanged += OnListChanged;
                }
                int count = list == null ? 0 : list.Count;
                // while sorting, handles equal list indexes so comparers may use them either way
                rows = new List<int>(count);
                for (int i = 0; i < count; i++) rows.Add(i);
                List<GridColumn> order = GetGroupedColumns();
                foreach (GridColumn c in columns) if (c.GroupIndex < 0 && c.SortOrder != ColumnSortOrder.None) order.Add(c);
                if (order.Count > 0)
                {
                    List<int> sorted = new List<int>(rows);
                    sorted.Sort((a, b) => Compare(order, a, b));
                    rows = sorted;
                }
            }
            SyncGrid();
            if (groupChanged)
            {
                groupChanged = false;
                GridView gv = this as GridView;
                if (gv != null) gv.RaiseEndGrouping();
            }
        }

        int Compare(List<GridColumn> order, int a, int b)
        {
            foreach (GridColumn c in order)
            {
                ColumnSortOrder so = c.SortOrder == ColumnSortOrder.None ? ColumnSortOrder.Ascending : c.SortOrder;
                object v1 = GetListValue(a, c), v2 = GetListValue(b, c);
                CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(c, a, b, v1, v2, so);
                if (c.GroupIndex >= 0) RaiseCustomColumnGroup(e);
                if (!e.Handled && c.SortMode == XtraGrid.ColumnSortMode.Custom && CustomColumnSort != null) CustomColumnSort(this, e);
                int r;
                if (e.Handled) r = e.Result;
                else if (c.SortMode == XtraGrid.ColumnSortMode.DisplayText)
                    r = string.Compare(GetDisplayText(c.ColumnEdit, c, v1), GetDisplayText(c.ColumnEdit, c, v2), StringComparison.CurrentCultureIgnoreCase);
                else r = CompareValues(v1, v2);
                if (so == ColumnSortOrder.Descending) r = -r;
                if (r != 0) return r;
            }
            return a.CompareTo(b);
        }

        static int CompareValues(object v1, object v2)
        {
            bool n1 = v1 == null || v1 is DBNull, n2 = v2 == null || v2 is DBNull;
            if (n1 || n2) return n1 == n2 ? 0 : n1 ? -1 : 1;
            if (v1.GetType() == v2.GetType() && v1 is IComparable) return ((IComparable)v1).CompareTo(v2);
            return string.Compare(v1.ToString(), v2.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        internal virtual void RaiseCustomColumnGroup(CustomColumnSortEventArgs e) { }
        #endregion

        #region focus and selection
        public int FocusedRowHandle
        {
            get { EnsureRows(); return focusedHandle; }
            set
            {
                EnsureRows();
                if (!IsValidRowHandle(value)) return;
                CloseEditor();
                int prev = focusedHandle;
                focusedHandle = value; focusedKey = KeyAt(value);
                selected.Clear(); selected.Add(focusedKey);
                SyncGrid();
                if (prev != value) RaiseFocusedRowChanged(prev, value);
                RaiseSelectionChanged(CollectionChangeAction.Refresh, value);
            }
        }

        public bool IsRowSelected(int rowHandle) { return IsValidRowHandle(rowHandle) && selected.Contains(KeyAt(rowHandle)); }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        public int[] GetSelectedRows()
        {
            EnsureRows();
            List<int> result = new List<int>();
            for (int i = 0; i < rows.Count; i++) if (selected.Contains(KeyAt(i))) result.Add(i);
            return result.ToArray();
        }
        public void SelectRow(int rowHandle) { ChangeSelection(rowHandle, true); }
        public void UnselectRow(int rowHandle) { ChangeSelection(rowHandle, false); }
        public void SelectAll()
        {
            EnsureRows();
            for (int i = 0; i < rows.Count; i++) selected.Add(KeyAt(i));
            SyncGrid(); RaiseSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }
        public void ClearSelection()
        {
            EnsureRows();
            if (selected.Count == 0) return;
            selected.Clear(); SyncGrid(); RaiseSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        void ChangeSelection(int rowHandle, bool select)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            if (!optionsSelection.MultiSelect && select) selected.Clear();
            bool changed = select ? selected.Add(KeyAt(rowHandle)) : selected.Remove(KeyAt(rowHandle));
            if (!changed) return;
            SyncGrid();
            RaiseSelectionChanged(select ? CollectionChangeAction.Add : CollectionChangeAction.Remove, rowHandle);
        }

        void RaiseFocusedRowChanged(int prev, int now) { if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, now)); }
        void RaiseSelectionChanged(CollectionChangeAction action, int row) { if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs(action, row)); }

        /// <summary>Shows the current row order, focus and selection in the DataGridView (keeps the focused data row).</summary>
        void SyncGrid()
        {
            int prev = focusedHandle;
            int count = rows.Count;
            int now = GridControl.InvalidRowHandle;
            if (focusedKey != null) for (int i = 0; i < count; i++) if (KeyAt(i) == focusedKey) { now = i; break; }
            if (now < 0 && count > 0) now = prev >= 0 ? Math.Min(prev, count - 1) : 0;
            focusedHandle = now;
            object oldKey = focusedKey;
            focusedKey = now >= 0 ? KeyAt(now) : null;
            HashSet<object> present = new HashSet<object>();
            for (int i = 0; i < count; i++) present.Add(KeyAt(i));
            selected.RemoveWhere(k => !present.Contains(k));
            if (selected.Count == 0 && focusedKey != null && focusedKey != oldKey) selected.Add(focusedKey);

            DataGridView dgv = Dgv;
            if (dgv != null)
            {
                syncing = true;
                try
                {
                    if (columnsDirty) BuildColumns();
                    dgv.MultiSelect = optionsSelection.MultiSelect;
                    int target = dgv.ColumnCount > 0 ? count : 0;
                    if (dgv.RowCount != target)
                    {
                        HideEditor();
                        // Clearing first: shrinking RowCount removes the rows one by one, which is slow on a long list.
                        if (target < dgv.RowCount) dgv.Rows.Clear();
                        dgv.RowCount = target;
                    }
                    if (target > 0 && now >= 0)
                    {
                        int col = dgv.CurrentCell != null ? dgv.CurrentCell.ColumnIndex : FirstDisplayedColumn(dgv);
                        if (dgv.CurrentCell == null || dgv.CurrentCell.RowIndex != now) dgv.CurrentCell = dgv[col, now];
                    }
                    for (int i = 0; i < target; i++)
                    {
                        bool sel = selected.Contains(KeyAt(i));
                        if (dgv.Rows[i].Selected != sel) dgv.Rows[i].Selected = sel;
                    }
                    dgv.Invalidate();
                }
                finally { syncing = false; }
            }
            if (focusedKey != oldKey && (prev != now || oldKey != null)) RaiseFocusedRowChanged(prev, now);
        }

        static int FirstDisplayedColumn(DataGridView dgv)
        {
            DataGridViewColumn c = dgv.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            return c == null ? 0 : c.Index;
        }
        #endregion

        #region DataGridView
        void BuildColumns()
        {
            columnsDirty = false;
            DataGridView dgv = Dgv;
            List<GridColumn> visible = new List<GridColumn>();
            foreach (GridColumn c in columns) if (c.Visible) visible.Add(c);
            visible.Sort((a, b) => a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : a.AbsoluteIndex.CompareTo(b.AbsoluteIndex));
            HideEditor();
            dgv.Rows.Clear();
            dgv.Columns.Clear();
            foreach (GridColumn c in visible)
            {
                DataGridViewTextBoxColumn dc = new DataGridViewTextBoxColumn();
                dc.HeaderText = c.OptionsColumn.ShowCaption ? c.GetCaption() : string.Empty;
                dc.Width = Math.Max(c.Width, 5);
                dc.Tag = c;
                dc.Name = c.Name ?? c.FieldName;
                dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                dc.Resizable = c.OptionsColumn.AllowSize && !c.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
                dc.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending
                    : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                dgv.Columns.Add(dc);
            }
        }

        void AttachGrid()
        {
            DataGridView dgv = Dgv;
            if (dgv == null || dgv.Tag == this) return;
            dgv.Tag = this;
            dgv.CellPainting += OnCellPainting;
            GridControl.HandleCreated += delegate { ResyncLater(); };
            GridControl.VisibleChanged += delegate { ResyncLater(); };
            dgv.CurrentCellChanged += delegate
            {
                if (syncing) return;
                if (dgv.CurrentCell == null || !UserDriven) { ResyncLater(); return; }
                int now = dgv.CurrentCell == null ? GridControl.InvalidRowHandle : dgv.CurrentCell.RowIndex;
                if (now == focusedHandle || now >= rows.Count) return;
                HideEditor();
                int prev = focusedHandle;
                focusedHandle = now; focusedKey = now >= 0 ? KeyAt(now) : null;
                RaiseFocusedRowChanged(prev, now);
            };
            dgv.SelectionChanged += delegate
            {
                if (syncing) return;
                if (!UserDriven) { ResyncLater(); return; }
                selected.Clear();
                foreach (DataGridViewRow r in dgv.SelectedRows) if (r.Index < rows.Count) selected.Add(KeyAt(r.Index));
                RaiseSelectionChanged(CollectionChangeAction.Refresh, focusedHandle);
            };
            dgv.MouseDown += (s, e) =>
            {
                DataGridView.HitTestInfo ht = dgv.HitTest(e.X, e.Y);
                mouseDownRow = ht.Type == DataGridViewHitTestType.Cell && ht.RowIndex == focusedHandle ? ht.RowIndex : -1;
                RaiseMouseDown(e);
                if (e.Button == MouseButtons.Right && ht.Type == DataGridViewHitTestType.Cell && !IsRowSelected(ht.RowIndex)) FocusedRowHandle = ht.RowIndex;
            };
            dgv.MouseMove += (s, e) => RaiseMouseMove(e);
            dgv.MouseUp += (s, e) =>
            {
                RaiseMouseUp(e);
                GridView gv = this as GridView;
                if (e.Button == MouseButtons.Right && gv != null) gv.RaisePopupMenuShowing(new PopupMenuShowingEventArgs(CalcHitInfoCore(e.X, e.Y), e.Location));
            };
            dgv.CellMouseClick += (s, e) =>
            {
                if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0 || Control.ModifierKeys != Keys.None) return;
                GridColumn c = dgv.Columns[e.ColumnIndex].Tag as GridColumn;
                if (GetEditor(e.RowIndex, c) is RepositoryItemCheckEdit || e.RowIndex == mouseDownRow) ShowEditor();
            };
            dgv.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && !(GetEditor(e.RowIndex, CurrentColumn) is RepositoryItemCheckEdit)) ShowEditor(); };
            dgv.KeyDown += (s, e) => { if (e.KeyCode == Keys.F2) { ShowEditor(); e.Handled = true; } };
            dgv.ColumnHeaderMouseClick += (s, e) =>
            {
                GridColumn c = dgv.Columns[e.ColumnIndex].Tag as GridColumn;
                if (e.Button != MouseButtons.Left || c == null || c.OptionsColumn.AllowSort == DefaultBoolean.False) return;
                ColumnSortOrder next = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                BeginSort();
                if (Control.ModifierKeys != Keys.Shift) foreach (GridColumn o in columns) if (o != c && o.GroupIndex < 0) o.SortOrder = ColumnSortOrder.None;
                c.SortOrder = next;
                columnsDirty = true;
                EndSort();
            };
            dgv.ColumnWidthChanged += (s, e) => { GridColumn c = e.Column.Tag as GridColumn; if (!syncing && c != null) c.SetWidthSilently(e.Column.Width); };
            dgv.ColumnDisplayIndexChanged += (s, e) =>
            {
                if (syncing) return;
                foreach (DataGridViewColumn dc in dgv.Columns) { GridColumn c = dc.Tag as GridColumn; if (c != null) c.SetVisibleIndexSilently(dc.DisplayIndex); }
            };
            dgv.Scroll += delegate { HideEditor(); };
        }

        /// <summary>The DataGridView resets its current cell and selection on its own (handle creation, layout); only mouse or keyboard changes count.</summary>
        bool UserDriven { get { return Control.MouseButtons != MouseButtons.None || (Dgv != null && Dgv.ContainsFocus); } }

        bool resyncPending;
        void ResyncLater()
        {
            GridControl g = GridControl;
            if (resyncPending || g == null || !g.IsHandleCreated) return;
            resyncPending = true;
            g.BeginInvoke(new MethodInvoker(delegate { resyncPending = false; if (dirty || columnsDirty) EnsureRows(); else SyncGrid(); }));
        }

        GridColumn CurrentColumn { get { DataGridView d = Dgv; return d == null || d.CurrentCell == null ? null : d.Columns[d.CurrentCell.ColumnIndex].Tag as GridColumn; } }

        public GridHitInfo CalcHitInfoCore(int x, int y)
        {
            DataGridView dgv = Dgv;
            if (dgv == null) return new GridHitInfo(new Point(x, y), GridControl.InvalidRowHandle, null, false, false);
            DataGridView.HitTestInfo ht = dgv.HitTest(x, y);
            GridColumn c = ht.ColumnIndex >= 0 ? dgv.Columns[ht.ColumnIndex].Tag as GridColumn : null;
            bool inRow = ht.Type == DataGridViewHitTestType.Cell && ht.RowIndex < rows.Count;
            return new GridHitInfo(new Point(x, y), inRow ? ht.RowIndex : GridControl.InvalidRowHandle, c, inRow, ht.Type == DataGridViewHitTestType.ColumnHeader);
        }

        internal RepositoryItem GetEditor(int rowHandle, GridColumn column)
        {
            if (column == null) return null;
            GridView gv = this as GridView;
            return gv != null ? gv.RaiseCustomRowCellEdit(rowHandle, column) : column.ColumnEdit;
        }

        internal string GetDisplayText(RepositoryItem item, GridColumn column, object value)
        {
            RepositoryItemImageComboBox ic = item as RepositoryItemImageComboBox;
            if (ic != null) { var i = ic.Items.GetItem(value); return i != null ? i.Description : Convert.ToString(value); }
            RepositoryItemLookUpEdit lu = item as RepositoryItemLookUpEdit;
            if (lu != null) return lu.GetDisplayText(value);
            if (item is RepositoryItemCheckEdit || item is RepositoryItemPictureEdit || item is RepositoryItemProgressBar) return string.Empty;
            if (value is byte[] || value is Image) return string.Empty;
            return column.DisplayFormat.GetDisplayText(value);
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            DataGridView dgv = Dgv;
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= rows.Count) return;
            GridColumn column = dgv.Columns[e.ColumnIndex].Tag as GridColumn;
            if (column == null) return;
            int h = e.RowIndex;
            bool isSelected = selected.Contains(KeyAt(h));
            Rectangle cell = e.CellBounds;
            AppearanceObject a = new AppearanceObject();
            a.Assign(column.AppearanceCell);
            if (a.Font == null) a.Font = dgv.Font;
            if (isSelected || a.ForeColor.IsEmpty) a.ForeColor = isSelected ? SystemColors.HighlightText : dgv.ForeColor;
            Color back = isSelected ? SystemColors.Highlight : column.AppearanceCell.BackColor.IsEmpty ? dgv.DefaultCellStyle.BackColor : column.AppearanceCell.BackColor;
            using (Brush b = new SolidBrush(back)) e.Graphics.FillRectangle(b, cell);
            using (Pen p = new Pen(dgv.GridColor))
            {
                e.Graphics.DrawLine(p, cell.Left, cell.Bottom - 1, cell.Right - 1, cell.Bottom - 1);
                e.Graphics.DrawLine(p, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
            }
            Rectangle bounds = new Rectangle(cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
            object value = GetRowCellValue(h, column);
            RepositoryItem item = GetEditor(h, column);
            RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(column, h, value, GetDisplayText(item, column, value), e.Graphics, bounds, a);
            GridView gv = this as GridView;
            Region clip = e.Graphics.Clip;
            e.Graphics.SetClip(bounds);
            if (gv != null) gv.RaiseCustomDrawCell(args);
            if (!args.Handled)
            {
                Rectangle text = DrawEditor(e.Graphics, item, value, bounds, a);
                a.DrawString(args.Cache, args.DisplayText, Rectangle.Inflate(text, -2, 0));
            }
            e.Graphics.Clip = clip;
            e.Handled = true;
        }

        /// <summary>Draws the non-text part of a cell editor; returns the bounds left for the text.</summary>
        Rectangle DrawEditor(Graphics g, RepositoryItem item, object value, Rectangle bounds, AppearanceObject a)
        {
            RepositoryItemCheckEdit ce = item as RepositoryItemCheckEdit;
            if (ce != null)
            {
                CheckState st = ce.GetState(value);
                ButtonState bs = st == CheckState.Checked ? ButtonState.Checked : st == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal;
                ControlPaint.DrawCheckBox(g, bounds.X + (bounds.Width - 13) / 2, bounds.Y + (bounds.Height - 13) / 2, 13, 13, bs | ButtonState.Flat);
                return Rectangle.Empty;
            }
            RepositoryItemProgressBar pb = item as RepositoryItemProgressBar;
            if (pb != null)
            {
                int v; int.TryParse(Convert.ToString(value), out v);
                Rectangle r = Rectangle.Inflate(bounds, -2, -3);
                int range = Math.Max(1, pb.Maximum - pb.Minimum);
                g.DrawRectangle(SystemPens.ControlDark, r);
                g.FillRectangle(SystemBrushes.Highlight, r.X + 1, r.Y + 1, Math.Max(0, Math.Min(r.Width - 1, (r.Width - 1) * (v - pb.Minimum) / range)), r.Height - 1);
                return Rectangle.Empty;
            }
            Image image = null;
            RepositoryItemImageComboBox ic = item as RepositoryItemImageComboBox;
            if (ic != null)
            {
                var ci = ic.Items.GetItem(value);
                ImageList il = ic.SmallImages as ImageList;
                if (ci != null && il != null && ci.ImageIndex >= 0 && ci.ImageIndex < il.Images.Count) image = il.Images[ci.ImageIndex];
                if (image == null) return bounds;
                g.DrawImage(image, bounds.X + 1, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                return new Rectangle(bounds.X + image.Width + 2, bounds.Y, bounds.Width - image.Width - 2, bounds.Height);
            }
            image = value as Image ?? ImageFromBytes(value as byte[]);
            if (image != null)
            {
                float scale = Math.Min(1f, Math.Min((float)bounds.Width / image.Width, (float)bounds.Height / image.Height));
                int w = (int)(image.Width * scale), hgt = (int)(image.Height * scale);
                g.DrawImage(image, bounds.X + (bounds.Width - w) / 2, bounds.Y + (bounds.Height - hgt) / 2, w, hgt);
                return Rectangle.Empty;
            }
            return bounds;
        }

        Image ImageFromBytes(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0) return null;
            Image image;
            if (imageCache.TryGetValue(bytes, out image)) return image;
            try { image = Image.FromStream(new MemoryStream(bytes)); } catch (ArgumentException) { image = null; }
            if (imageCache.Count > 200) imageCache.Clear();
            imageCache[bytes] = image;
            return image;
        }
        #endregion

        #region editing
        bool CanEdit(GridColumn c, RepositoryItem item)
        {
            return c != null && optionsBehavior.Editable && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly
                && !(item is RepositoryItemPictureEdit) && !(item is RepositoryItemProgressBar) && !(item is RepositoryItemImageComboBox);
        }

        /// <summary>Opens the editor of the focused cell: toggles a check box, or shows a text box / drop-down list over the cell.</summary>
        public void ShowEditor()
        {
            DataGridView dgv = Dgv;
            GridColumn c = CurrentColumn;
            int h = FocusedRowHandle;
            if (dgv == null || c == null || !IsValidRowHandle(h)) return;
            RepositoryItem item = GetEditor(h, c);
            if (!CanEdit(c, item)) return;
            HideEditor();
            object value = GetRowCellValue(h, c);
            RepositoryItemCheckEdit ce = item as RepositoryItemCheckEdit;
            if (ce != null)
            {
                object next = ce.GetState(value) == CheckState.Checked ? ce.ValueUnchecked : ce.ValueChecked;
                Commit(h, c, item, this, value, next);
                return;
            }
            Rectangle r = dgv.GetCellDisplayRectangle(dgv.CurrentCell.ColumnIndex, dgv.CurrentCell.RowIndex, false);
            RepositoryItemPopupBase popup = item as RepositoryItemPopupBase;
            RepositoryItemLookUpEdit lu = item as RepositoryItemLookUpEdit;
            RepositoryItemComboBox cb = item as RepositoryItemComboBox;
            editRow = h; editColumn = c; editItem = item; editValues = null;
            if (lu != null || (cb != null && cb.TextEditStyle != XtraEditors.Controls.TextEditStyles.Standard))
            {
                if (popup != null && !popup.RaiseQueryPopUp(this)) return;
                ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = r, Font = dgv.Font };
                editValues = new List<object>();
                if (lu != null) foreach (var p in lu.GetItems()) { box.Items.Add(p.Key); editValues.Add(p.Value); }
                else foreach (object o in cb.Items) { box.Items.Add(o); editValues.Add(o); }
                for (int i = 0; i < editValues.Count; i++) if (Convert.ToString(editValues[i]) == Convert.ToString(value)) box.SelectedIndex = i;
                box.SelectionChangeCommitted += delegate { CloseEditor(); };
                editor = box;
            }
            else
            {
                TextEdit text = new TextEdit { Bounds = r, Font = dgv.Font, BorderStyle = BorderStyle.FixedSingle };
                text.EditValue = value;
                if (cb != null) text.AutoCompleteCustomSource.AddRange(Array.ConvertAll(new List<object>(cb.Items).ToArray(), Convert.ToString));
                editor = text;
            }
            editor.PreviewKeyDown += (s, e) => { if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) e.IsInputKey = true; };   // else the grid takes them
            editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape) { HideEditor(); dgv.Focus(); e.Handled = true; }
                else if (e.KeyCode == Keys.Enter) { CloseEditor(); dgv.Focus(); e.Handled = true; }
            };
            editor.Leave += delegate { CloseEditor(); };
            dgv.Controls.Add(editor);
            editor.Focus();
            if (editor is TextEdit && optionsBehavior.AutoSelectAllInEditor) ((TextEdit)editor).SelectAll();
        }

        public void HideEditor()
        {
            Control e = editor;
            editor = null;
            if (e == null) return;
            if (e.Parent != null) e.Parent.Controls.Remove(e);
            e.Dispose();
        }

        /// <summary>Posts the editor value to the row (EditValueChanging may cancel it) and closes the editor.</summary>
        public void CloseEditor()
        {
            Control e = editor;
            if (e == null) return;
            editor = null;
            object value;
            ComboBox box = e as ComboBox;
            if (box != null) value = box.SelectedIndex >= 0 ? editValues[box.SelectedIndex] : null;
            else value = e.Text;
            if (e.Parent != null) e.Parent.Controls.Remove(e);
            if (box != null || !(editItem is RepositoryItemLookUpEdit)) Commit(editRow, editColumn, editItem, e, GetRowCellValue(editRow, editColumn), value);
            e.Dispose();
        }
        /// <summary>
        /// In this stub this closes the editor, while in XtraGrid PostEditor saves the edited value
        /// and leaves the editor open.
        /// </summary>
        public void PostEditor() { CloseEditor(); }
        /// <summary>
        /// This stub always returns true, while in XtraGrid the result is false when the row fails
        /// validation.
        /// </summary>
        public bool UpdateCurrentRow() { CloseEditor(); return true; }

        void Commit(int h, GridColumn c, RepositoryItem item, object editorObject, object oldValue, object newValue)
        {
            if (!IsValidRowHandle(h)) return;
            if (object.Equals(oldValue, newValue) || ((oldValue == null || oldValue is DBNull) && newValue is string && (string)newValue == "")
                || (oldValue != null && newValue != null && oldValue.ToString() == newValue.ToString() && oldValue.GetType() == newValue.GetType())) return;
            if (newValue is string && oldValue != null && !(oldValue is DBNull) && !(oldValue is string))
            {
                try { newValue = Convert.ChangeType(newValue, oldValue.GetType()); } catch (Exception) { return; }
            }
            if (item != null && !item.RaiseEditValueChanging(editorObject, oldValue, newValue)) { if (Dgv != null) Dgv.Invalidate(); return; }
            try { SetRowCellValue(h, c, newValue); }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException) { }
            if (Dgv != null) Dgv.Invalidate();
        }
        #endregion

        #region layout
        /// <summary>
        /// The XML written here is a GridLayout element with one Column element per column, which
        /// is not the XtraGrid layout format.
        /// </summary>
        public void SaveLayoutToXml(string xmlFile) { using (Stream s = File.Create(xmlFile)) SaveLayoutToStream(s); }
        public void RestoreLayoutFromXml(string xmlFile) { if (File.Exists(xmlFile)) using (Stream s = File.OpenRead(xmlFile)) RestoreLayoutFromStream(s); }

        /// <summary>Writes each column's order, width, visibility, grouping and sorting.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            using (XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, CloseOutput = false }))
            {
                w.WriteStartElement("GridLayout");
                foreach (GridColumn c in columns)
                {
                    w.WriteStartElement("Column");
                    w.WriteAttributeString("Name", c.Name ?? c.FieldName ?? "");
                    w.WriteAttributeString("VisibleIndex", c.VisibleIndex.ToString());
                    w.WriteAttributeString("Width", c.Width.ToString());
                    w.WriteAttributeString("GroupIndex", c.GroupIndex.ToString());
                    w.WriteAttributeString("SortOrder", c.SortOrder.ToString());
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            try { doc.Load(stream); } catch (XmlException) { return; }
            BeginDataUpdate();
            foreach (XmlElement e in doc.GetElementsByTagName("Column"))
            {
                string name = e.GetAttribute("Name");
                GridColumn c = columns.ColumnByName(name) ?? columns[name];
                if (c == null) continue;
                int v; ColumnSortOrder so;
                if (int.TryParse(e.GetAttribute("VisibleIndex"), out v)) c.VisibleIndex = v;
                if (int.TryParse(e.GetAttribute("Width"), out v) && v > 0) c.Width = v;
                if (int.TryParse(e.GetAttribute("GroupIndex"), out v)) c.GroupIndex = v;
                if (Enum.TryParse(e.GetAttribute("SortOrder"), out so)) c.SortOrder = so;
            }
            columnsDirty = true;
            EndDataUpdate();
        }
        #endregion
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : DevExpress.XtraGrid.Views.Base.ColumnView
    {
        readonly GridOptionsView optionsView = new GridOptionsView();
        public GridView() { }
        public GridColumnReadOnlyCollection GroupedColumns { get { return new GridColumnReadOnlyCollection(GetGroupedColumns()); } }
        public GridOptionsView OptionsView { get { return optionsView; } }
        /// <summary>
        /// This stub only stores the value and never draws a preview section, while XtraGrid shows
        /// that field below each row when previews are turned on.
        /// </summary>
        public string PreviewFieldName { get; set; }
        /// <summary>Groups are shown as sorting by the group columns, so there is nothing to expand.</summary>
        public void ExpandAllGroups() { }
        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfoCore(x, y); }
        public GridHitInfo CalcHitInfo(Point point) { return CalcHitInfoCore(point.X, point.Y); }
        public event DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler CustomColumnGroup;
        public event DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler CustomDrawCell;
        /// <summary>
        /// This stub never raises this event because it draws no group rows, while XtraGrid raises
        /// it for each group row it paints.
        /// </summary>
        public event DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event EventHandler EndGrouping;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        internal override void RaiseCustomColumnGroup(DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e) { if (CustomColumnGroup != null) CustomColumnGroup(this, e); }
        internal void RaiseCustomDrawCell(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) { if (CustomDrawCell != null) CustomDrawCell(this, e); }
        internal void RaiseEndGrouping() { if (EndGrouping != null) EndGrouping(this, EventArgs.Empty); }
        internal void RaisePopupMenuShowing(PopupMenuShowingEventArgs e) { if (PopupMenuShowing != null) PopupMenuShowing(this, e); }
        internal RepositoryItem RaiseCustomRowCellEdit(int rowHandle, GridColumn column)
        {
            if (CustomRowCellEdit == null) return column.ColumnEdit;
            CustomRowCellEditEventArgs e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit(this, e);
            return e.RepositoryItem;
        }
    }
}
