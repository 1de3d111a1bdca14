/*
 * Builds a row of four fixed-size buttons (Back, Next, Finish and Cancel) and lays them out from
 * the right edge each time the control is resized. Each click is passed on as a parameterless
 * event when a handler is attached. The buttons are public fields, so a host such as frmWizardUI
 * can enable or disable them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Quest.Tuning.Common
{
    /// <summary>The Back / Next / Finish / Cancel row at the bottom of a wizard.</summary>
    public class ucWizardCommonBtnControl : UserControl
    {
        public SimpleButton btnBack;
        public SimpleButton btnNext;
        public SimpleButton btnFinish;
        public SimpleButton btnCancel;

        public event WizardCommonBtnEventHandler OnClickBack;
        public event WizardCommonBtnEventHandler OnClickNext;
        public event WizardCommonBtnEventHandler OnClickFinish;
        public event WizardCommonBtnEventHandler OnClickCancel;

        public ucWizardCommonBtnControl()
        {
            this.btnBack = NewButton("< &Back", 0);
            this.btnNext = NewButton("&Next >", 1);
            this.btnFinish = NewButton("&Finish", 2);
            this.btnCancel = NewButton("Cancel", 3);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            // Each event is raised only when a handler is attached, so a button that is not wired
            // does nothing beyond its own Click.
            this.btnBack.Click += delegate { if (OnClickBack != null) OnClickBack(); };
            this.btnNext.Click += delegate { if (OnClickNext != null) OnClickNext(); };
            this.btnFinish.Click += delegate { if (OnClickFinish != null) OnClickFinish(); };
            this.btnCancel.Click += delegate { if (OnClickCancel != null) OnClickCancel(); };
            this.Height = 40;
            this.Resize += delegate { PlaceButtons(); };
            PlaceButtons();
        }

        private SimpleButton NewButton(string aText, int aIndex)
        {
            SimpleButton vButton = new SimpleButton();
            vButton.Text = aText;
            vButton.Size = new Size(80, 25);
            // Tab order follows creation: Back, Next, Finish, Cancel.
            vButton.TabIndex = aIndex;
            this.Controls.Add(vButton);
            return vButton;
        }

        private void PlaceButtons()
        {
            // Right-aligned, with a gap between Finish and Cancel.
            int vX = this.ClientSize.Width - 8;
            // Buttons are 25 pixels high, so at the 40 pixel control height they sit at y = 7.
            int vY = (this.ClientSize.Height - 25) / 2;
            foreach (SimpleButton vButton in new SimpleButton[] { btnCancel, btnFinish, btnNext, btnBack })
            {
                vX -= vButton.Width;
                vButton.Location = new Point(vX, vY);
                // For a 400 pixel width: Cancel at x 312, Finish at 216, Next at 130 and Back at
                // 44, with 16 pixels before Cancel and 6 between the others.
                vX -= (vButton == btnCancel) ? 16 : 6;
            }
        }
    }
}
