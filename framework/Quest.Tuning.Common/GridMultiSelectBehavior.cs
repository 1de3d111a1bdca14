using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Quest.Tuning.Common
{
    /// <summary>
    /// The rows an action works on. All/AllRows/Job: every data row. Selected/SelectedRows/Auto/Sql:
    /// the selected rows (the focused row when none is selected). Current/CurrentRow/CurrentJob:
    /// the screen's current row (its GetCurrentRow delegate). CurrentFocused/FocusedRowOnly: the
    /// focused row.
    /// </summary>
    public enum TActionScope
    {
        All,
        AllRows,
        Auto,
        Current,
        CurrentFocused,
        CurrentJob,
        CurrentRow,
        FocusedRowOnly,
        Job,
        Selected,
        SelectedRows,
        Sql
    }

    /// <summary>Multi-row selection in a grid view: the rows of a scope and the rules for focus and selection changes.</summary>
    public static class GridMultiSelectBehavior
    {
        public delegate T GetCurrentRow<T>();
        public delegate bool IsCurrentRow(int aRowHandle);

        public enum WarningType
        {
            TooMany
        }

        public static IEnumerable<T> GetRows<T>(GridView aView, TActionScope aScope, GetCurrentRow<T> aGetCurrentRow)
        {
            switch (aScope)
            {
                case TActionScope.All:
                case TActionScope.AllRows:
                case TActionScope.Job:
                    for (int i = 0; i < aView.DataRowCount; i++)
                        foreach (T vRow in RowAt<T>(aView, i))
                            yield return vRow;
                    break;
                case TActionScope.Current:
                case TActionScope.CurrentRow:
                case TActionScope.CurrentJob:
                    T vCurrent = aGetCurrentRow != null ? aGetCurrentRow() : default(T);
                    if (vCurrent != null)
                        yield return vCurrent;
                    break;
                case TActionScope.CurrentFocused:
                case TActionScope.FocusedRowOnly:
                    foreach (T vRow in RowAt<T>(aView, aView.FocusedRowHandle))
                        yield return vRow;
                    break;
                default:
                    if (!HasSelectedDataRowHandles(aView))
                    {
                        foreach (T vRow in RowAt<T>(aView, aView.FocusedRowHandle))
                            yield return vRow;
                        break;
                    }
                    for (int i = 0; i < aView.DataRowCount; i++)
                        if (aView.IsRowSelected(i))
                            foreach (T vRow in RowAt<T>(aView, i))
                                yield return vRow;
                    break;
            }
        }

        public static bool HasSelectedDataRowHandles(GridView aView)
        {
            return CountSelected(aView) > 0;
        }

        /// <summary>A right click on a row outside the selection makes that row the only selected one, so the menu acts on it.</summary>
        public static void InterceptMouseDown(object sender, MouseEventArgs e, GridView aView, PopupMenu aMenu)
        {
            if (e.Button != MouseButtons.Right)
                return;
            GridHitInfo vHit = aView.CalcHitInfo(e.X, e.Y);
            if (vHit.InRow && aView.IsDataRow(vHit.RowHandle) && !aView.IsRowSelected(vHit.RowHandle))
            {
                aView.ClearSelection();
                aView.FocusedRowHandle = vHit.RowHandle;
            }
        }

        /// <summary>The current row has changed when the focused row is selected but is not the screen's current row.</summary>
        public static void InterceptSelectionChanged(GridView aView, DevExpress.Data.SelectionChangedEventArgs e, IsCurrentRow aIsCurrentRow, out bool aIsCurrentRowChanged)
        {
            int vFocused = aView.FocusedRowHandle;
            aIsCurrentRowChanged = aView.IsDataRow(vFocused) && aView.IsRowSelected(vFocused)
                && aIsCurrentRow != null && !aIsCurrentRow(vFocused);
        }

        /// <summary>
        /// While Ctrl or Shift extends the selection, focus may land on a row that is not selected;
        /// that focus change does not make the row current.
        /// </summary>
        public static void InterceptFocusedRowChanged(GridView aView, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e, out bool aIsIntercepted)
        {
            aIsIntercepted = (Control.ModifierKeys & (Keys.Control | Keys.Shift)) != 0
                && aView.IsDataRow(e.FocusedRowHandle) && !aView.IsRowSelected(e.FocusedRowHandle);
        }

        /// <summary>Shows a warning and returns true when the action needs one row but several are selected.</summary>
        public static bool WarningSingleOnly(GridView aView, WarningType aWarningType)
        {
            if (CountSelected(aView) <= 1)
                return false;
            Quest.Tuning.MessageBox.ShowMessage.Warning("Too many rows are selected. Select only one row for this action.", MessageBoxButtons.OK);
            return true;
        }

        private static int CountSelected(GridView aView)
        {
            int vCount = 0;
            for (int i = 0; i < aView.DataRowCount; i++)
                if (aView.IsDataRow(i) && aView.IsRowSelected(i))
                    vCount++;
            return vCount;
        }

        private static IEnumerable<T> RowAt<T>(GridView aView, int aRowHandle)
        {
            if (!aView.IsDataRow(aRowHandle))
                yield break;
            object vRow = typeof(T) == typeof(DataRow) ? aView.GetDataRow(aRowHandle) : aView.GetRow(aRowHandle);
            if (vRow is T)
                yield return (T)vRow;
        }
    }
}
