/*
 * Hosts a sequence of pages, each a WizardMenuItem whose UserControl sits hidden in one shared
 * panel, and shows one page at a time. A derived form adds pages through AddWizardMenuItem from
 * its CreateWizardMenuItem override, and the constructor then opens the first visible page. The
 * Back and Next buttons and a click in the left-hand list all pass through BeforeClickMenuItem,
 * which can veto the move, before OnClickMenuItem swaps the page, the header text and the button
 * states. FCurrentItem counts over all pages, while list positions are shifted down by FirstItem
 * when the first page is hidden.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Quest.Tuning.Common
{
    /// <summary>
    /// A wizard form: the menu of pages on the left, the header (caption and description) and the
    /// current page on the right, the Back / Next / Finish / Cancel buttons at the bottom.
    /// A derived form fills the pages in CreateWizardMenuItem.
    /// </summary>
    public class frmWizardUI : XtraForm
    {
        /// <summary>
        /// One page: the caption and description shown in the header above it, the text of its
        /// entry in the left-hand list, and the control placed in the page area; any of them may be
        /// null.
        /// </summary>
        public class WizardMenuItem
        {
            public string HeaderCaption { get; set; }
            public string HeaderDesc { get; set; }
            public string ItemName { get; set; }
            public UserControl UserControl { get; set; }
        }

        /// <summary>
        /// OnClickMenuItem enables and disables the public buttons of this row, and BuildLayout
        /// wires its Back, Next and Finish events.
        /// </summary>
        protected ucWizardCommonBtnControl ucWizardCommonBtnControl1;
        /// <summary>
        /// Every page in the order added; an index into this list is the item number used by
        /// FCurrentItem, GoTo and OnClickMenuItem.
        /// </summary>
        private readonly List<WizardMenuItem> FItems = new List<WizardMenuItem>();
        private ListBox lstMenu;
        private Label lblCaption;
        private Label lblDesc;
        private Panel pnlPage;
        private bool FIsShowFirstPage = true;
        /// <summary>
        /// Stays -1 until a page has been shown, for example when CreateWizardMenuItem added no
        /// page.
        /// </summary>
        private int FCurrentItem = -1;
        /// <summary>
        /// Set while the code itself changes the list selection, so lstMenu_SelectedIndexChanged
        /// ignores that change instead of treating it as a user click.
        /// </summary>
        private bool FSelectingMenu;

        public frmWizardUI()
        {
            // The layout is built before the derived hooks run, so pnlPage and the button row
            // already exist when InitializeComponent and CreateWizardMenuItem add controls or
            // pages; these virtual calls run before the body of a derived class's constructor.
            BuildLayout();
            BeforeInitializeComponent();
            InitializeComponent();
            CreateWizardMenuItem();
            // Opens page 0, or page 1 when an earlier hook cleared IsShowFirstPage and there are
            // at least two pages; with no pages nothing is shown.
            OnClickMenuItem(FirstItem, true);
        }

        /// <summary>When false, the first page (an overview) is left out of the wizard.</summary>
        public bool IsShowFirstPage
        {
            get { return FIsShowFirstPage; }
            // Only stores the flag; the menu and the navigation bounds pick it up the next time
            // FillMenu, OnClickMenuItem or GoTo runs, so setting it in BeforeInitializeComponent
            // or InitializeComponent takes effect before any page is listed.
            set { FIsShowFirstPage = value; }
        }

        protected virtual void InitializeComponent()
        {
        }

        protected virtual void BeforeInitializeComponent()
        {
        }

        protected virtual void CreateWizardMenuItem()
        {
        }

        /// <summary>Return false to keep the wizard open.</summary>
        public virtual bool BeforeClickFinish()
        {
            return true;
        }

        /// <summary>Return false to stay on the current page.</summary>
        public virtual bool BeforeClickMenuItem(int aItemNumber)
        {
            return true;
        }

        /// <summary>Adds a page; the item's values are copied, so one item may be reused.</summary>
        protected void AddWizardMenuItem(WizardMenuItem aItem)
        {
            // Only the four property values are copied; the UserControl reference itself is
            // shared, and from here on that control is a child of this form's pnlPage.
            WizardMenuItem vItem = new WizardMenuItem();
            vItem.HeaderCaption = aItem.HeaderCaption;
            vItem.HeaderDesc = aItem.HeaderDesc;
            vItem.ItemName = aItem.ItemName;
            vItem.UserControl = aItem.UserControl;
            FItems.Add(vItem);
            if (vItem.UserControl != null)
            {
                // New pages start hidden; OnClickMenuItem makes one page visible at a time.
                vItem.UserControl.Visible = false;
                vItem.UserControl.Dock = DockStyle.Fill;
                this.pnlPage.Controls.Add(vItem.UserControl);
            }
            // The whole list is rebuilt on each add, and the current selection is kept.
            FillMenu();
        }

        /// <summary>Shows page aItemNumber (counted over all pages); aSelectMenuItem also marks it in the menu.</summary>
        protected void OnClickMenuItem(int aItemNumber, bool aSelectMenuItem)
        {
            // Out-of-range numbers, including a hidden first page, are ignored, so FCurrentItem
            // and the header keep their values.
            if (aItemNumber < FirstItem || aItemNumber >= FItems.Count)
                return;
            WizardMenuItem vItem = FItems[aItemNumber];
            FCurrentItem = aItemNumber;
            this.lblCaption.Text = vItem.HeaderCaption;
            this.lblDesc.Text = vItem.HeaderDesc;
            // Hides every other page, not just the previous one.
            foreach (WizardMenuItem vOther in FItems)
            {
                if (vOther.UserControl != null && vOther != vItem)
                    vOther.UserControl.Visible = false;
            }
            if (vItem.UserControl != null)
                vItem.UserControl.Visible = true;
            if (aSelectMenuItem)
            {
                FSelectingMenu = true;
                // List position is the item number minus FirstItem: with the first page hidden,
                // item 3 sits at position 2.
                this.lstMenu.SelectedIndex = aItemNumber - FirstItem;
                FSelectingMenu = false;
            }
            // Back is off on the first visible page and Next on the last; Finish is never changed
            // here. With four pages and FirstItem 1, item 1 gives Back off and Next on, and item 3
            // gives Back on and Next off.
            this.ucWizardCommonBtnControl1.btnBack.Enabled = aItemNumber > FirstItem;
            this.ucWizardCommonBtnControl1.btnNext.Enabled = aItemNumber < FItems.Count - 1;
        }

        private int FirstItem
        {
            // The first page is hidden only when IsShowFirstPage is false and there are at least
            // two pages, so a one-page wizard still shows its only page.
            get { return (FIsShowFirstPage || FItems.Count < 2) ? 0 : 1; }
        }

        private void BuildLayout()
        {
            this.ucWizardCommonBtnControl1 = new ucWizardCommonBtnControl();
            this.ucWizardCommonBtnControl1.Dock = DockStyle.Bottom;
            // Back and Next step by one from the current page through GoTo, so the same bounds
            // check and veto apply as for a list click.
            this.ucWizardCommonBtnControl1.OnClickBack += delegate { GoTo(FCurrentItem - 1); };
            this.ucWizardCommonBtnControl1.OnClickNext += delegate { GoTo(FCurrentItem + 1); };
            this.ucWizardCommonBtnControl1.OnClickFinish += ClickFinish;

            this.lstMenu = new ListBox();
            this.lstMenu.Dock = DockStyle.Left;
            this.lstMenu.Width = 150;
            this.lstMenu.IntegralHeight = false;
            this.lstMenu.ItemHeight = 24;
            // Owner drawn, so lstMenu_DrawItem paints each entry with a left margin at the fixed
            // 24 pixel height.
            this.lstMenu.DrawMode = DrawMode.OwnerDrawFixed;
            this.lstMenu.DrawItem += lstMenu_DrawItem;
            this.lstMenu.SelectedIndexChanged += lstMenu_SelectedIndexChanged;

            this.lblCaption = new Label();
            this.lblCaption.Dock = DockStyle.Top;
            this.lblCaption.Height = 24;
            this.lblCaption.Font = new Font(this.Font, FontStyle.Bold);
            this.lblCaption.Padding = new Padding(6, 6, 0, 0);
            this.lblDesc = new Label();
            this.lblDesc.Dock = DockStyle.Top;
            this.lblDesc.Height = 30;
            this.lblDesc.Padding = new Padding(12, 2, 0, 0);
            Panel vHeader = new Panel();
            vHeader.Dock = DockStyle.Top;
            vHeader.Height = 56;
            vHeader.BackColor = SystemColors.Window;
            vHeader.Controls.Add(this.lblDesc);
            // Added after lblDesc so it is docked first and sits on top, because WinForms docks
            // controls from the last added to the first.
            vHeader.Controls.Add(this.lblCaption);

            this.pnlPage = new Panel();
            this.pnlPage.Dock = DockStyle.Fill;
            this.pnlPage.Padding = new Padding(6);

            Panel vRight = new Panel();
            vRight.Dock = DockStyle.Fill;
            vRight.Controls.Add(this.pnlPage);
            // By the same order, the header takes the top edge before the page panel fills what
            // remains.
            vRight.Controls.Add(vHeader);

            this.Controls.Add(vRight);
            this.Controls.Add(this.lstMenu);
            // Added last, so the button row takes the bottom edge first, the menu on the left
            // stops above it, and vRight fills the rest.
            this.Controls.Add(this.ucWizardCommonBtnControl1);

            this.ClientSize = new Size(720, 480);
            this.MinimumSize = new Size(560, 380);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
        }

        private void FillMenu()
        {
            // Without this guard, the Clear and Add calls below would raise SelectedIndexChanged
            // as if the user had picked an item.
            FSelectingMenu = true;
            this.lstMenu.Items.Clear();
            for (int i = FirstItem; i < FItems.Count; i++)
                this.lstMenu.Items.Add(FItems[i].ItemName ?? "");
            // Restores the selection lost by Clear; before any page is shown, FCurrentItem is -1
            // and nothing is selected.
            if (FCurrentItem >= FirstItem && FCurrentItem < FItems.Count)
                this.lstMenu.SelectedIndex = FCurrentItem - FirstItem;
            FSelectingMenu = false;
        }

        private void GoTo(int aItemNumber)
        {
            if (aItemNumber < FirstItem || aItemNumber >= FItems.Count)
                return;
            // A false BeforeClickMenuItem leaves the page, the list selection and the buttons
            // unchanged.
            if (BeforeClickMenuItem(aItemNumber))
                OnClickMenuItem(aItemNumber, true);
        }

        private void lstMenu_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is negative while the list is empty or just cleared.
            if (FSelectingMenu || this.lstMenu.SelectedIndex < 0)
                return;
            int vItem = this.lstMenu.SelectedIndex + FirstItem;
            // Clicking the entry already shown does not ask BeforeClickMenuItem again.
            if (vItem == FCurrentItem)
                return;
            // On a veto, the list selection is put back on the page still shown, through the same
            // guarded path as any code-driven selection.
            if (BeforeClickMenuItem(vItem))
                OnClickMenuItem(vItem, false);
            else
                OnClickMenuItem(FCurrentItem, true);
        }

        private void lstMenu_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The index is -1 when an empty list is drawn.
            if (e.Index < 0)
                return;
            bool vSelected = (e.State & DrawItemState.Selected) != 0;
            using (Brush vBack = new SolidBrush(vSelected ? SystemColors.Highlight : this.lstMenu.BackColor))
                e.Graphics.FillRectangle(vBack, e.Bounds);
            // Each entry is a string put there by FillMenu; the text starts 8 pixels in and is
            // centred vertically in its 24 pixel row.
            TextRenderer.DrawText(e.Graphics, (string)this.lstMenu.Items[e.Index], this.lstMenu.Font,
                new Rectangle(e.Bounds.X + 8, e.Bounds.Y, e.Bounds.Width - 8, e.Bounds.Height),
                vSelected ? SystemColors.HighlightText : this.lstMenu.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }

        private void ClickFinish()
        {
            // Finish closes the form with DialogResult.OK unless the derived form vetoes it; the
            // button stays enabled on every page.
            if (BeforeClickFinish())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
