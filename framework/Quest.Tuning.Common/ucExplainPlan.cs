/*
 * Displays an engine execution plan in two tabs: a tree rebuilt from the plan XML, and a read-only
 * monospace text box holding the DBMS_XPLAN text. Setters and clearing methods hand their work to
 * OnUIThread, so callers on a worker thread queue the change on the control's thread. FillTree
 * parses the stored XML through PlanXml, whose StepText builds each node label, and stores each
 * step's ID in the node's Tag so a double click can raise ShowPlanStep with it. The selected tab
 * can be saved to, and restored from, a small XML file in the layout directory.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;

namespace Quest.Tuning.Common
{
    /// <summary>
    /// Shows an execution plan: the plan XML (Plan/Step elements) as a tree of steps on the first
    /// tab and the DBMS_XPLAN text on the second. F1 asks for help on the plan, a double click on
    /// a step asks for help on that step.
    /// </summary>
    public class ucExplainPlan : XtraUserControl
    {
        /// <summary>
        /// ShowPlanHelp receives a help topic number, while ShowPlanStep receives the ID attribute
        /// of the clicked step.
        /// </summary>
        public delegate void ShowPlanHelpHandler(int TopicId);
        public delegate void ShowPlanStepHandler(int TopicId);

        public event ShowPlanHelpHandler ShowPlanHelp;
        public event ShowPlanStepHandler ShowPlanStep;

        private readonly TabControl FTabs = new TabControl();
        private readonly TreeView FTree = new TreeView();
        private readonly TextBox FDBMSXPlan = new TextBox();
        /// <summary>
        /// The last plan XML set; FillTree reads it, so RefreshPlanPanel redraws the same plan.
        /// </summary>
        private string FXml = string.Empty;

        public ucExplainPlan()
        {
            FTree.Dock = DockStyle.Fill;
            FTree.HideSelection = false;
            FTree.KeyDown += Tree_KeyDown;
            FTree.NodeMouseDoubleClick += Tree_NodeMouseDoubleClick;
            FDBMSXPlan.Multiline = true;
            FDBMSXPlan.ReadOnly = true;
            // With WordWrap off and both scroll bars on, each line of the plan text stays on one
            // row.
            FDBMSXPlan.WordWrap = false;
            FDBMSXPlan.ScrollBars = ScrollBars.Both;
            FDBMSXPlan.BackColor = SystemColors.Window;
            FDBMSXPlan.Font = new Font(FontFamily.GenericMonospace, 9f);
            FDBMSXPlan.Dock = DockStyle.Fill;

            TabPage vPlanPage = new TabPage("Plan");
            vPlanPage.Controls.Add(FTree);
            TabPage vTextPage = new TabPage("DBMS_XPLAN");
            vTextPage.Controls.Add(FDBMSXPlan);
            FTabs.TabPages.Add(vPlanPage);
            FTabs.TabPages.Add(vTextPage);
            FTabs.Dock = DockStyle.Fill;
            Controls.Add(FTabs);
        }

        public bool ShowAllPlanTablesButton { private get; set; }
        public bool ShowAllPlanTablesChecked { private get; set; }

        /// <summary>The plan XML; the tree shows it at once. Setters may be called from any thread.</summary>
        public string Xml
        {
            set
            {
                // Null becomes empty, so FillTree finds no plan and leaves the tree empty.
                string vXml = value ?? string.Empty;
                OnUIThread(() => { FXml = vXml; FillTree(); });
            }
        }

        /// <summary>The DBMS_XPLAN text; a non-empty text brings its tab to the front.</summary>
        public string ActualDBMSXPlan
        {
            set
            {
                // Line ends are first collapsed to LF and then all expanded to CRLF, which the
                // multi-line TextBox needs to break lines; a CRLF b LF c becomes a CRLF b CRLF c,
                // and the first break is not doubled.
                string vText = (value ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n");
                OnUIThread(() =>
                {
                    FDBMSXPlan.Text = vText;
                    // An empty text leaves the selected tab alone.
                    if (vText.Length > 0)
                        FTabs.SelectedIndex = 1;
                });
            }
        }

        /// <summary>Rebuilds the tree from the plan XML and brings it to the front.</summary>
        public void RefreshPlanPanel()
        {
            // Unlike the Xml setter, this also switches to the Plan tab.
            OnUIThread(() => { FillTree(); FTabs.SelectedIndex = 0; });
        }

        public void Clear()
        {
            // Leaves the DBMS_XPLAN text in place; ClearDBMSXPlan clears that separately.
            OnUIThread(() => { FXml = string.Empty; FTree.Nodes.Clear(); });
        }

        public void ClearDBMSXPlan()
        {
            OnUIThread(() => FDBMSXPlan.Text = string.Empty);
        }

        /// <summary>Runs the change on the control's thread (queued when called from another thread).</summary>
        private void OnUIThread(MethodInvoker aChange)
        {
            // BeginInvoke returns at once, so the caller goes on before the change is made;
            // changes queued from one thread run in the order they were made. Without a handle,
            // the change runs immediately on the calling thread.
            if (InvokeRequired && IsHandleCreated)
                BeginInvoke(aChange);
            else
                aChange();
        }

        /// <summary>Restores the tab the user last looked at.</summary>
        public void LoadPlanUserPreference(string aFileName)
        {
            // A missing file, unreadable file, malformed XML or access error leaves the current
            // tab as it is.
            try
            {
                string vFile = Path.Combine(SaveLoadLayout.LayoutDirectory, aFileName);
                if (!File.Exists(vFile))
                    return;
                XmlDocument vDoc = new XmlDocument();
                vDoc.Load(vFile);
                int vTab;
                // A missing, non-numeric or out-of-range Tab attribute is ignored, and the root
                // element's name is not checked.
                if (vDoc.DocumentElement != null && int.TryParse(vDoc.DocumentElement.GetAttribute("Tab"), out vTab)
                    && vTab >= 0 && vTab < FTabs.TabCount)
                    FTabs.SelectedIndex = vTab;
            }
            catch (Exception e) when (e is IOException || e is XmlException || e is UnauthorizedAccessException)
            {
            }
        }

        public void SavePlanUserPreference(string aFileName, object aUnused)
        {
            try
            {
                // Creates the directory if it does not exist, so the first save works; IO and
                // access failures are swallowed, so a failed save is silent.
                Directory.CreateDirectory(SaveLoadLayout.LayoutDirectory);
                XmlDocument vDoc = new XmlDocument();
                XmlElement vRoot = vDoc.CreateElement("PlanPreference");
                // When the DBMS_XPLAN tab is selected this writes PlanPreference with Tab="1", the
                // attribute LoadPlanUserPreference reads back.
                vRoot.SetAttribute("Tab", FTabs.SelectedIndex.ToString());
                vDoc.AppendChild(vRoot);
                vDoc.Save(Path.Combine(SaveLoadLayout.LayoutDirectory, aFileName));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
            }
        }

        private void FillTree()
        {
            // BeginUpdate and EndUpdate suppress repainting while the nodes are rebuilt.
            FTree.BeginUpdate();
            FTree.Nodes.Clear();
            // Empty or malformed XML gives null and an empty tree; a root element of any name is
            // accepted.
            XmlElement vPlan = PlanXml.Load(FXml);
            if (vPlan != null)
                AddSteps(FTree.Nodes, vPlan);
            FTree.ExpandAll();
            FTree.EndUpdate();
        }

        private static void AddSteps(TreeNodeCollection aNodes, XmlElement aParent)
        {
            // Only direct Step children become nodes; any other element, and everything under it,
            // is skipped, so steps must nest directly inside steps to form the tree.
            foreach (XmlNode vChild in aParent.ChildNodes)
            {
                XmlElement vStep = vChild as XmlElement;
                if (vStep == null || vStep.Name != "Step")
                    continue;
                TreeNode vNode = aNodes.Add(PlanXml.StepText(vStep, true));
                // An absent ID gives an empty Tag, which Tree_NodeMouseDoubleClick cannot parse,
                // so that node raises no event.
                vNode.Tag = vStep.GetAttribute("ID");
                AddSteps(vNode.Nodes, vStep);
            }
        }

        private void Tree_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1 && ShowPlanHelp != null)
            {
                // F1 is consumed only when a ShowPlanHelp handler is attached; otherwise the key
                // passes on.
                e.Handled = true;
                ShowPlanHelp((int)HelpTopics.SqlPlan);
            }
        }

        private void Tree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            int vID;
            // Raised only when there is a handler and the Tag parses as an int.
            if (ShowPlanStep != null && int.TryParse(e.Node.Tag as string, out vID))
                ShowPlanStep(vID);
        }
    }

    /// <summary>Reads the plan XML of the engine: Plan/Step with ID, Operation, Options, Object, Cost, Cardinality.</summary>
    internal static class PlanXml
    {
        /// <summary>The Plan element, or null when the text is empty or not XML.</summary>
        public static XmlElement Load(string aXml)
        {
            // Whitespace-only text counts as empty.
            if (string.IsNullOrWhiteSpace(aXml))
                return null;
            try
            {
                XmlDocument vDoc = new XmlDocument();
                vDoc.LoadXml(aXml);
                // Returns the root element whatever its name; only XmlException is caught here.
                return vDoc.DocumentElement;
            }
            catch (XmlException)
            {
                return null;
            }
        }

        public static string StepText(XmlElement aStep, bool aWithStatistics)
        {
            // Absent attributes read as empty strings, and Trim removes the space left when
            // Options is empty.
            string vText = (aStep.GetAttribute("Operation") + " " + aStep.GetAttribute("Options")).Trim();
            string vObject = aStep.GetAttribute("Object");
            if (vObject.Length > 0)
                vText += " " + vObject;
            if (aWithStatistics)
            {
                // Built right to left: Cost 3 with Cardinality 14 gives Cost=3, Card=14, Cost
                // alone gives Cost=3, and neither gives an empty string and no brackets, so a full
                // label reads TABLE ACCESS FULL EMP  (Cost=3, Card=14).
                string vStats = Join("Cost", aStep.GetAttribute("Cost"), Join("Card", aStep.GetAttribute("Cardinality"), string.Empty));
                if (vStats.Length > 0)
                    vText += "  (" + vStats + ")";
            }
            return vText;
        }

        private static string Join(string aName, string aValue, string aRest)
        {
            // An empty value drops both its name and the separating comma.
            if (aValue.Length == 0)
                return aRest;
            return aName + "=" + aValue + (aRest.Length > 0 ? ", " + aRest : string.Empty);
        }
    }
}
