/*
 * A status line for the host: a label fills the control and a marquee progress bar, docked right,
 * stays hidden until SetProgressbarVisible(true). On moves the control into a host panel.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>The texts the status bar shows.</summary>
    public enum TStatusBarID
    {
        ProcessingStatus
    }

    /// <summary>A status line with a text and a running progress bar, placed in a panel of the host.</summary>
    public class ucOraStatusBar : UserControl
    {
        private readonly Label FProcessingStatus = new Label();
        private readonly ProgressBar FProgress = new ProgressBar();

        public ucOraStatusBar()
        {
            FProcessingStatus.Dock = DockStyle.Fill;
            FProcessingStatus.TextAlign = ContentAlignment.MiddleLeft;
            // Marquee style animates without a value, so no progress is ever set.
            FProgress.Style = ProgressBarStyle.Marquee;
            FProgress.Dock = DockStyle.Right;
            FProgress.Width = 150;
            FProgress.Visible = false;
            Controls.Add(FProcessingStatus);
            Controls.Add(FProgress);
        }

        public void On(PanelControl aPanel)
        {
            // Does nothing for a null panel or when already placed there.
            if (aPanel == null || Parent == aPanel)
                return;
            Dock = DockStyle.Fill;
            aPanel.Controls.Add(this);
        }

        public void SetProgressbarVisible(bool aVisible)
        {
            FProgress.Visible = aVisible;
        }

        public void SetDisplayText(TStatusBarID aLabel, string aValue)
        {
            // A null value clears the label.
            FProcessingStatus.Text = aValue ?? string.Empty;
        }
    }
}
