using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraBars;

namespace Quest.Tuning.Common
{
    /// <summary>Popup menus of grids and the "show captions" item of toolbars.</summary>
    public static class TCommonPopupActions
    {
        public static class GridView
        {
            /// <summary>
            /// Shows the grid's menu at the mouse. Over a row it always opens; elsewhere only when
            /// aAllowOutsideRows (for example, a group is selected so jobs can be added).
            /// </summary>
            public static void ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e, PopupMenu aMenu,
                Point aMousePosition, bool aAllowOutsideRows, bool aNoMouseButton)
            {
                if (aMenu == null || (!aAllowOutsideRows && (e.HitInfo == null || !e.HitInfo.InRow)))
                    return;
                aMenu.ShowPopup(aMousePosition);
            }

            public static void AttachMenu(BarManager aBarManager, PopupMenu aMenu, DevExpress.XtraGrid.Views.Grid.GridView aView)
            {
                aMenu.Manager = aBarManager;
            }
        }

        public static class ToolBar
        {
            private static readonly Dictionary<BarCheckItem, bool> FShowCaption = new Dictionary<BarCheckItem, bool>();

            /// <summary>Puts the stored "show captions" state on the item without running its handler.</summary>
            public static void DecideShowCaptionCheckState(BarCheckItem aItem, ItemClickEventHandler aHandler)
            {
                bool vChecked;
                if (!FShowCaption.TryGetValue(aItem, out vChecked) || aItem.Checked == vChecked)
                    return;
                aItem.CheckedChanged -= aHandler;
                aItem.Checked = vChecked;
                aItem.CheckedChanged += aHandler;
            }

            public static void SetShowCaptionItemInfo(BarCheckItem aItem, bool aChecked)
            {
                FShowCaption[aItem] = aChecked;
            }
        }
    }
}
