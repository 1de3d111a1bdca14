/*
 * Holds the SQL as given and shows a copy with normalized line breaks, so reading SQLText returns
 * the original text until the user edits it. Setting SQLText also re-enables or disables the three
 * optimize buttons. Each toolbar click goes through Raise, which calls the matching event when it
 * has subscribers. The Show* setters only change whether the toolbar or a button is visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quest.Tuning.Common
{
    /// <summary>
    /// Shows one SQL text in a monospace text box under a toolbar whose buttons hand the SQL on:
    /// optimize in SQL Lab, optimize as baseline, add to the optimization queue, open in Inspector.
    /// Each button raises its event; the screen decides what to send.
    /// </summary>
    public class SQLTextEditorCtrl : UserControl
    {
        private readonly ToolStrip FToolBar = new ToolStrip();
        private readonly TextBox FEditor = new TextBox();
        private readonly ToolStripButton btnOptimizeInSQLab = new ToolStripButton("Optimize in SQL Lab");
        private readonly ToolStripButton btnOptimizeInSQLabBaseline = new ToolStripButton("Optimize as Baseline");
        private readonly ToolStripButton btnOptimizeInQueue = new ToolStripButton("Add to Optimization Queue");
        /// <summary>
        /// UpdateButtons never touches this button, unlike the other three, so it stays enabled
        /// even when there is no SQL.
        /// </summary>
        public ToolStripButton btnOpenSQLinSQLInspector = new ToolStripButton("Open in Inspector");
        /// <summary>
        /// Never null: the SQLText setter maps null to an empty string, and UpdateButtons relies on
        /// that when it trims this field.
        /// </summary>
        private string FSQLText = string.Empty;

        public event WizardCommonBtnEventHandler OnClickOptimizeInOptimizationQueueBtn;
        public event WizardCommonBtnEventHandler OnClickOptimizeInSQLabBtn;
        public event WizardCommonBtnEventHandler OnClickOptimizeInSQLabBaselineBtn;
        public event WizardCommonBtnEventHandler OnClickOpenSQLinSQLInspector;

        public SQLTextEditorCtrl()
        {
            FEditor.Multiline = true;
            FEditor.WordWrap = false;
            FEditor.ScrollBars = ScrollBars.Both;
            FEditor.Font = new Font(FontFamily.GenericMonospace, 9f);
            FEditor.BackColor = SystemColors.Window;
            FEditor.Dock = DockStyle.Fill;

            // Each lambda reads the event field at click time, so handlers subscribed after
            // construction are still raised.
            btnOptimizeInSQLab.Click += (s, e) => Raise(OnClickOptimizeInSQLabBtn);
            btnOptimizeInSQLabBaseline.Click += (s, e) => Raise(OnClickOptimizeInSQLabBaselineBtn);
            btnOptimizeInQueue.Click += (s, e) => Raise(OnClickOptimizeInOptimizationQueueBtn);
            btnOpenSQLinSQLInspector.Click += (s, e) => Raise(OnClickOpenSQLinSQLInspector);
            FToolBar.GripStyle = ToolStripGripStyle.Hidden;
            FToolBar.Items.AddRange(new ToolStripItem[] { btnOptimizeInSQLab, btnOptimizeInSQLabBaseline, btnOptimizeInQueue, btnOpenSQLinSQLInspector });
            FToolBar.Dock = DockStyle.Top;

            // In WinForms the last control added is docked first, so the toolbar takes the top
            // strip and the Fill editor gets the rest; adding them in the other order would let
            // the editor cover the whole control.
            Controls.Add(FEditor);
            Controls.Add(FToolBar);
            // FSQLText is still empty here, so the three optimize buttons start disabled.
            UpdateButtons();
        }

        /// <summary>
        /// Setting true makes SQLText return the box's text instead of the stored original.
        /// </summary>
        public bool Modified { set { FEditor.Modified = value; } }

        public bool ReadOnly
        {
            set
            {
                FEditor.ReadOnly = value;
                // A read-only TextBox otherwise shows the gray control color; this keeps the
                // normal window background.
                FEditor.BackColor = SystemColors.Window;
            }
        }

        public bool ShowOpenInSQLInspectorMenuItem { set { btnOpenSQLinSQLInspector.Visible = value; } }
        public bool ShowOptimizeBatchMenuItem { private get; set; }
        public bool ShowOptimizeGroupMenuItem { private get; set; }
        public bool ShowOptimizeInQueueBtn { set { btnOptimizeInQueue.Visible = value; } }
        public bool ShowOptimizeInSQLabBtn { set { btnOptimizeInSQLab.Visible = value; } }
        public bool ShowSavetoRepositoryBtn { private get; set; }
        public bool ShowToolBar { set { FToolBar.Visible = value; } }

        /// <summary>Shows the "Optimize as Baseline" button beside the default SQL Lab optimization.</summary>
        public bool ShowOptimizeWithDefault { set { btnOptimizeInSQLabBaseline.Visible = value; } }

        /// <summary>The SQL as it was given (the text box shows it with Windows line breaks) or as the user edited it.</summary>
        public string SQLText
        {
            // The box's text is returned only after an edit; in that case it has CRLF line breaks
            // even if the given SQL used LF.
            get { return FEditor.Modified ? FEditor.Text : FSQLText; }
            set
            {
                FSQLText = value ?? string.Empty;
                // Folding CRLF to LF first keeps existing CRLF from doubling, e.g. "a\nb\r\nc"
                // becomes "a\r\nb\r\nc"; a multiline TextBox breaks lines only on CRLF.
                FEditor.Text = FSQLText.Replace("\r\n", "\n").Replace("\n", "\r\n");
                // Clears the edit flag so the getter returns the given string until the user
                // types.
                FEditor.Modified = false;
                UpdateButtons();
            }
        }

        public string SelectedText
        {
            get { return FEditor.SelectedText; }
        }

        private void UpdateButtons()
        {
            // Whitespace-only SQL counts as none; the check uses the SQL last given, not the
            // user's edits.
            bool vHasSQL = FSQLText.Trim().Length > 0;
            btnOptimizeInSQLab.Enabled = vHasSQL;
            btnOptimizeInSQLabBaseline.Enabled = vHasSQL;
            btnOptimizeInQueue.Enabled = vHasSQL;
        }

        private static void Raise(WizardCommonBtnEventHandler aHandler)
        {
            // An event with no subscribers is null, so it is checked before the call.
            if (aHandler != null)
                aHandler();
        }
    }
}
