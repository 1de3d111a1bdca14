/*
 * Shows a list of groups with New, Edit and Delete, and leaves their storage to the owner's event
 * handlers while it tracks the chosen group in FSelectedGroup. Each row carries its IGroup in Tag,
 * and lookups compare groups by reference. The FFilling flag marks selection changes made by the
 * code itself so the selection handler ignores them. User clicks are deferred through BeginInvoke
 * to ApplyUserSelection, which can be vetoed by IsAllowChangeGroup and OnCheckAllowChangeGroup.
 * New and Edit open the nested frmGroupEdit dialog, which validates the values before writing them
 * into a group; the owner's handler then runs, and only if it returns true does the list update
 * Groups, its rows and the selection. The column flags rebuild headers and rows together so that
 * cells line up with the columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using OracleStandIn;
using Quest.Tuning.Common;
using Quest.Tuning.MessageBox;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>
    /// The list of groups (name, description, connection, last change) with New / Edit / Delete.
    /// The owner supplies Groups and does the work in the OnAddGroup / OnModifyGroup / OnDeleteGroup
    /// handlers; the list keeps the selection and reports it through OnSelectedGroupChanged.
    /// </summary>
    public class ucCommonGroupList : XtraUserControl
    {
        /// <summary>
        /// ProfileDisplay removes this prefix, so "ConnectionProfile:USER@DB" is shown as
        /// "USER@DB".
        /// </summary>
        private const string C_ProfilePrefix = "ConnectionProfile:";

        private ToolStrip tsGroups;
        private ToolStripButton btnAdd;
        private ToolStripButton btnModify;
        private ToolStripButton btnDelete;
        private ListView lvGroups;
        private HelpProvider FHelpProvider;

        private IGroups FGroups;
        private IGroup FSelectedGroup;
        /// <summary>
        /// True while the code clears or selects rows itself, so the selection handlers ignore
        /// those changes.
        /// </summary>
        private bool FFilling;
        private bool FIsAllowAmendGroup = true;
        private bool FIsAllowChangeGroup = true;
        private bool FIsGroupListReadOnly;
        /// <summary>
        /// With the defaults the visible columns are Group, Description, Connection and Last
        /// Modified.
        /// </summary>
        private bool FShowColumnGroupID;
        private bool FShowColumnGroupName = true;
        private bool FShowColumnDescription = true;
        private bool FShowColumnConnectionProfile;
        private bool FShowColumnConnectionProfileDisplay = true;
        private bool FShowColumnDisplayText;
        private bool FShowColumnModifyDT = true;
        private bool FShowDisplayTextForConnectionProfile = true;

        public event IGroupIUDEventHandler OnAddGroup;
        public event IGroupIUDEventHandler OnModifyGroup;
        public event IGroupIUDEventHandler OnDeleteGroup;
        public event IGroupCtrlEventHandler OnSelectedGroupChanged;
        public event IGroupCtrlIsAllowEventHandler OnCheckAllowChangeGroup;

        public ucCommonGroupList()
        {
            tsGroups = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            btnAdd = new ToolStripButton("New Group...");
            btnModify = new ToolStripButton("Edit...");
            btnDelete = new ToolStripButton("Delete");
            tsGroups.Items.AddRange(new ToolStripItem[] { btnAdd, btnModify, btnDelete });
            lvGroups = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
            this.Controls.Add(lvGroups);
            this.Controls.Add(tsGroups);
            this.Size = new Size(400, 200);

            btnAdd.Click += delegate { AddGroup(); };
            btnModify.Click += delegate { ModifyGroup(); };
            btnDelete.Click += delegate { DeleteGroup(); };
            lvGroups.ItemSelectionChanged += lvGroups_ItemSelectionChanged;
            lvGroups.DoubleClick += delegate { if (btnModify.Enabled) ModifyGroup(); };
            lvGroups.KeyDown += lvGroups_KeyDown;
            // Groups is still null here, so no rows are built, and UpdateButtons enables New but
            // leaves Edit and Delete off because nothing is selected.
            BuildColumns();
            UpdateButtons();
        }

        #region Properties

        public TOracleCommon.Layouts CurrentModule { get; set; }

        /// <summary>Edit and Delete are offered.</summary>
        public bool IsAllowAmendGroup { get { return FIsAllowAmendGroup; } set { FIsAllowAmendGroup = value; UpdateButtons(); } }

        /// <summary>The user may select another group.</summary>
        public bool IsAllowChangeGroup { get { return FIsAllowChangeGroup; } set { FIsAllowChangeGroup = value; } }

        /// <summary>No New, Edit or Delete.</summary>
        public bool IsGroupListReadOnly { get { return FIsGroupListReadOnly; } set { FIsGroupListReadOnly = value; UpdateButtons(); } }

        /// <summary>The group ID to select when the list is filled and nothing is selected yet.</summary>
        public string OldGroupId { get; set; }

        /// <summary>A table of the selected groups for the owner (not filled by the list).</summary>
        public DataTable SelectedDT { get; set; }

        /// <summary>
        /// These setters are write-only, and each one rebuilds both the columns and the rows, so
        /// setting several flags rebuilds several times.
        /// </summary>
        public bool ShowColumnGroupID { set { FShowColumnGroupID = value; BuildColumns(); } }
        public bool ShowColumnGroupName { set { FShowColumnGroupName = value; BuildColumns(); } }
        public bool ShowColumnDescription { set { FShowColumnDescription = value; BuildColumns(); } }
        public bool ShowColumnConnectionProfile { set { FShowColumnConnectionProfile = value; BuildColumns(); } }
        public bool ShowColumnConnectionProfileDisplay { set { FShowColumnConnectionProfileDisplay = value; BuildColumns(); } }
        public bool ShowColumnDisplayText { set { FShowColumnDisplayText = value; BuildColumns(); } }
        public bool ShowColumnModifyDT { set { FShowColumnModifyDT = value; BuildColumns(); } }

        /// <summary>Profiles are shown as USER@DATABASE instead of the whole profile string.</summary>
        public bool ShowDisplayTextForConnectionProfile { set { FShowDisplayTextForConnectionProfile = value; BuildColumns(); } }

        public Color TextColor { set { lvGroups.ForeColor = value; } }

        public IGroups Groups
        {
            get { return FGroups; }
            // Setting Groups does not redraw the list; RefreshGroupList has to be called
            // afterwards.
            set { FGroups = value; }
        }

        public IGroup SelectedGroup
        {
            get { return FSelectedGroup; }
            set
            {
                // Unlike SetSelected, this neither raises OnSelectedGroupChanged nor updates
                // OldGroupId; a group that is not in the list clears the row selection but is
                // still stored.
                FSelectedGroup = value;
                SelectItemOf(value);
                UpdateButtons();
            }
        }

        /// <summary>A copy of the selected group without its jobs (null when none is selected).</summary>
        public IGroup SelectedGroup_NewInstance
        {
            get
            {
                // The copy is made from the position found by reference, so a group not in Groups
                // gives null.
                int vIndex = IndexOf(FSelectedGroup);
                return vIndex < 0 ? null : FGroups.GetaCloneGroupWithoutJobs(vIndex);
            }
        }

        #endregion

        /// <summary>Shows Groups again, keeps the selected group and selects one when none is.</summary>
        public void RefreshGroupList()
        {
            // A call from another thread is re-run on the UI thread; without a window handle there
            // is nothing to marshal to, so the method runs directly.
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.Invoke(new MethodInvoker(RefreshGroupList));
                return;
            }
            // Matching by GroupID rather than by reference keeps the selection when Groups holds
            // new objects for the same groups.
            string vSelectedID = FSelectedGroup != null ? FSelectedGroup.GroupID : OldGroupId;
            IGroup vNewSelected = null;
            FFilling = true;
            lvGroups.BeginUpdate();
            lvGroups.Items.Clear();
            for (int i = 0; FGroups != null && i < FGroups.Count; i++)
            {
                IGroup vGroup = FGroups.GetGroup(i);
                lvGroups.Items.Add(NewItem(vGroup));
                // If two groups share the ID, the first one wins.
                if (vNewSelected == null && vSelectedID != null && vGroup.GroupID == vSelectedID)
                    vNewSelected = vGroup;
            }
            // Falls back to the first group; for example, if the selected ID "7" is gone from
            // three groups, group 0 is selected and reported, while an empty Groups leaves the
            // selection null.
            if (vNewSelected == null && FGroups != null && FGroups.Count > 0)
                vNewSelected = FGroups.GetGroup(0);
            lvGroups.EndUpdate();
            FFilling = false;
            // Runs after FFilling is reset; SetSelected reports a change only when the object
            // reference differs, so refilling with the same objects raises nothing.
            SetSelected(vNewSelected);
        }

        public void initHelp(HelpTopics aTopic)
        {
            // One HelpProvider is created on the first call and reused on later calls.
            if (FHelpProvider == null)
                FHelpProvider = new HelpProvider();
            FHelpProvider.HelpNamespace = TOracleCommon.GetOracleHelpFile();
            THelpFile.AssignHelpTopic(FHelpProvider, this, aTopic);
        }

        #region Add / modify / delete

        private void AddGroup()
        {
            // Without Groups or a handler, New does nothing.
            if (FGroups == null || OnAddGroup == null)
                return;
            // The owner can veto before the dialog opens.
            if (OnCheckAllowChangeGroup != null && !OnCheckAllowChangeGroup())
                return;
            IGroup vGroup = FGroups.GetNewGroup();
            // The dialog writes into vGroup only on OK; on Cancel the new group is dropped and
            // Groups is untouched.
            if (!frmGroupEdit.Edit(this, "New Group", vGroup, FGroups))
                return;
            object vReturn = null;
            // The handler may return a replacement group in vReturn (otherwise the edited one is
            // used); it is appended without a full refill and then selected, which raises
            // OnSelectedGroupChanged.
            if (OnAddGroup(vGroup, ref vReturn))
            {
                IGroup vAdded = (vReturn as IGroup) ?? vGroup;
                FGroups.AddGroup(vAdded);
                lvGroups.Items.Add(NewItem(vAdded));
                SetSelected(vAdded);
            }
        }

        private void ModifyGroup()
        {
            if (FSelectedGroup == null || OnModifyGroup == null)
                return;
            IGroup vOld = FSelectedGroup;
            // Editing a clone leaves the shown group untouched if the dialog is cancelled or the
            // owner rejects the change.
            IGroup vGroup = SelectedGroup_NewInstance;
            if (!frmGroupEdit.Edit(this, "Edit Group", vGroup, FGroups))
                return;
            // Null profile = connection unchanged; the owner then skips the "SQL will be removed" check.
            bool vProfileChanged = vGroup.ConnectionProfile != vOld.ConnectionProfile;
            if (!vProfileChanged)
                vGroup.ConnectionProfile = null;
            object vReturn = null;
            if (!OnModifyGroup(vGroup, ref vReturn))
                return;
            IGroup vNew = (vReturn as IGroup) ?? vGroup;
            // Values are copied into the original object so the row and the selection keep the
            // same reference; a null in the returned group falls back to the dialog's value, for
            // example a null GroupName keeps the typed name.
            vOld.GroupName = vNew.GroupName ?? vGroup.GroupName;
            vOld.Description = vNew.Description ?? vGroup.Description;
            // The profile is copied only when it changed, because otherwise vGroup's profile was
            // set to null above.
            if (vProfileChanged)
                vOld.ConnectionProfile = vNew.ConnectionProfile ?? vGroup.ConnectionProfile;
            // DateTime.MinValue stands for "no date", so the old date is kept.
            if (vNew.ModifyDT != DateTime.MinValue)
                vOld.ModifyDT = vNew.ModifyDT;
            ListViewItem vItem = ItemOf(vOld);
            // Replacing the row recomputes its cells, and SelectItemOf reselects it because the
            // new item starts unselected; no change event is raised since the group object is
            // unchanged.
            if (vItem != null)
                lvGroups.Items[vItem.Index] = NewItem(vOld);
            SelectItemOf(vOld);
        }

        private void DeleteGroup()
        {
            if (FSelectedGroup == null || OnDeleteGroup == null)
                return;
            IGroup vOld = FSelectedGroup;
            object vReturn = null;
            // The owner receives a copy, while vOld is kept so the original can be removed by
            // reference.
            if (!OnDeleteGroup(SelectedGroup_NewInstance, ref vReturn))
                return;
            // The owner may have refilled the list meanwhile.
            if (IndexOf(vOld) >= 0)
                FGroups.RemoveGroup(vOld);
            // With FSelectedGroup cleared, the refill looks up OldGroupId, which still holds the
            // deleted group's ID, so it normally falls back to the first remaining group and
            // reports it.
            FSelectedGroup = null;
            RefreshGroupList();
            // This is reached when the list ends up empty; SetSelected never reports null, so the
            // owner is told here that nothing is selected.
            if (FSelectedGroup == null)
            {
                UpdateButtons();
                if (OnSelectedGroupChanged != null)
                    OnSelectedGroupChanged(null);
            }
        }

        #endregion

        #region Selection

        private void lvGroups_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Ignores selection changes made by the code itself.
            if (FFilling)
                return;
            // Handled after the list has finished its own selection work.
            this.BeginInvoke(new MethodInvoker(ApplyUserSelection));
        }

        private void ApplyUserSelection()
        {
            // Checked again because a refill may have started between posting this call and
            // running it.
            if (FFilling)
                return;
            // Row tags hold the IGroup objects set by NewItem.
            IGroup vGroup = lvGroups.SelectedItems.Count > 0 ? (IGroup)lvGroups.SelectedItems[0].Tag : null;
            if (vGroup == null || vGroup == FSelectedGroup)
            {
                SelectItemOf(FSelectedGroup);   // clicking empty space keeps the selection
                return;
            }
            // If a change is not allowed, the current group's row is selected again so the list
            // matches FSelectedGroup; a null current group clears the selection.
            if (!FIsAllowChangeGroup || (OnCheckAllowChangeGroup != null && !OnCheckAllowChangeGroup()))
            {
                SelectItemOf(FSelectedGroup);
                return;
            }
            SetSelected(vGroup);
        }

        /// <summary>Selects aGroup and raises OnSelectedGroupChanged when it is another group.</summary>
        private void SetSelected(IGroup aGroup)
        {
            // Compared by reference, so an equal copy counts as a change.
            bool vChanged = aGroup != FSelectedGroup;
            FSelectedGroup = aGroup;
            if (aGroup != null)
                OldGroupId = aGroup.GroupID;
            SelectItemOf(aGroup);
            UpdateButtons();
            if (vChanged && aGroup != null && OnSelectedGroupChanged != null)
                OnSelectedGroupChanged(aGroup);
        }

        private void SelectItemOf(IGroup aGroup)
        {
            // Wrapped in FFilling so the selection change below does not come back through the
            // user-selection handler.
            FFilling = true;
            ListViewItem vItem = ItemOf(aGroup);
            if (vItem == null)
                lvGroups.SelectedItems.Clear();
            else
            {
                // MultiSelect is off, so selecting this row deselects any other.
                vItem.Selected = true;
                vItem.Focused = true;
                vItem.EnsureVisible();
            }
            FFilling = false;
        }

        private void lvGroups_KeyDown(object sender, KeyEventArgs e)
        {
            // The shortcuts follow the buttons' Enabled state, so the read-only and amend rules
            // also apply to the keyboard.
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled)
                AddGroup();
            else if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
                DeleteGroup();
            else if (e.KeyCode == Keys.F2 && btnModify.Enabled)
                ModifyGroup();
        }

        #endregion

        #region Helpers

        private void UpdateButtons()
        {
            btnAdd.Enabled = !FIsGroupListReadOnly;
            // Edit and Delete need a selected group, amending allowed, and a list that is not
            // read-only.
            btnModify.Enabled = btnDelete.Enabled = !FIsGroupListReadOnly && FIsAllowAmendGroup && FSelectedGroup != null;
        }

        private int IndexOf(IGroup aGroup)
        {
            // Uses reference equality, and returns -1 for null or for a group that is not found.
            for (int i = 0; aGroup != null && FGroups != null && i < FGroups.Count; i++)
                if (FGroups.GetGroup(i) == aGroup)
                    return i;
            return -1;
        }

        private ListViewItem ItemOf(IGroup aGroup)
        {
            foreach (ListViewItem vItem in lvGroups.Items)
                if (aGroup != null && vItem.Tag == aGroup)
                    return vItem;
            return null;
        }

        private void BuildColumns()
        {
            if (lvGroups == null)
                return;
            // The order of columns here must match the order of cells in NewItem, which tests the
            // same flags in the same sequence.
            lvGroups.Columns.Clear();
            if (FShowColumnGroupID) lvGroups.Columns.Add("ID", 50);
            if (FShowColumnGroupName) lvGroups.Columns.Add("Group", 140);
            if (FShowColumnDisplayText) lvGroups.Columns.Add("Group (Connection)", 200);
            if (FShowColumnDescription) lvGroups.Columns.Add("Description", 180);
            if (FShowColumnConnectionProfile) lvGroups.Columns.Add("Connection Profile", 180);
            if (FShowColumnConnectionProfileDisplay) lvGroups.Columns.Add("Connection", 130);
            if (FShowColumnModifyDT) lvGroups.Columns.Add("Last Modified", 130);
            // Rows are rebuilt because the number of cells changes with the columns.
            RefreshItems();
        }

        private void RefreshItems()
        {
            FFilling = true;
            lvGroups.BeginUpdate();
            lvGroups.Items.Clear();
            for (int i = 0; FGroups != null && i < FGroups.Count; i++)
                lvGroups.Items.Add(NewItem(FGroups.GetGroup(i)));
            lvGroups.EndUpdate();
            FFilling = false;
            // Reselects the current group after the refill without raising an event.
            SelectItemOf(FSelectedGroup);
        }

        private ListViewItem NewItem(IGroup aGroup)
        {
            List<string> vCells = new List<string>();
            if (FShowColumnGroupID) vCells.Add(aGroup.GroupID ?? "");
            if (FShowColumnGroupName) vCells.Add(aGroup.GroupName ?? "");
            // For example, the name "Sales" with the profile "ConnectionProfile:U@DB" gives "Sales
            // (U@DB)".
            if (FShowColumnDisplayText) vCells.Add((aGroup.GroupName ?? "") + " (" + ProfileDisplay(aGroup.ConnectionProfile) + ")");
            if (FShowColumnDescription) vCells.Add(aGroup.Description ?? "");
            // The raw profile string is shown when the display-text flag is off.
            if (FShowColumnConnectionProfile) vCells.Add(FShowDisplayTextForConnectionProfile ? ProfileDisplay(aGroup.ConnectionProfile) : (aGroup.ConnectionProfile ?? ""));
            if (FShowColumnConnectionProfileDisplay) vCells.Add(ProfileDisplay(aGroup.ConnectionProfile));
            // DateTime.MinValue shows as blank, and "g" is the short date and time of the current
            // culture.
            if (FShowColumnModifyDT) vCells.Add(aGroup.ModifyDT == DateTime.MinValue ? "" : aGroup.ModifyDT.ToString("g"));
            // With every column flag off, one cell holding the name still gives the item its text.
            if (vCells.Count == 0) vCells.Add(aGroup.GroupName ?? "");
            ListViewItem vItem = new ListViewItem(vCells.ToArray());
            vItem.Tag = aGroup;
            return vItem;
        }

        internal static string ProfileDisplay(string aProfile)
        {
            if (aProfile == null)
                return "";
            return aProfile.StartsWith(C_ProfilePrefix) ? aProfile.Substring(C_ProfilePrefix.Length) : aProfile;
        }

        #endregion

        /// <summary>The small dialog for a group's name, description and connection profile.</summary>
        private class frmGroupEdit : Form
        {
            private TextBox txtName;
            private TextBox txtDesc;
            private ComboBox cboProfile;
            /// <summary>
            /// Raw profile strings, parallel to the combo box items, which show display text.
            /// </summary>
            private string[] FProfiles;
            private IGroup FGroup;
            private IGroups FGroups;

            /// <summary>Shows the dialog for aGroup and writes the values into it on OK.</summary>
            public static bool Edit(IWin32Window aOwner, string aTitle, IGroup aGroup, IGroups aGroups)
            {
                // The form is disposed once the modal dialog returns.
                using (frmGroupEdit vForm = new frmGroupEdit(aTitle, aGroup, aGroups))
                    return vForm.ShowDialog(aOwner) == DialogResult.OK;
            }

            private frmGroupEdit(string aTitle, IGroup aGroup, IGroups aGroups)
            {
                FGroup = aGroup;
                FGroups = aGroups;
                this.Text = aTitle;
                this.FormBorderStyle = FormBorderStyle.FixedDialog;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.ShowInTaskbar = false;
                this.StartPosition = FormStartPosition.CenterParent;
                this.ClientSize = new Size(400, 196);

                Label vNameLabel = new Label { Text = "Name:", AutoSize = true, Location = new Point(12, 15) };
                txtName = new TextBox { Location = new Point(100, 12), Width = 288, MaxLength = 100, Text = aGroup.GroupName ?? "" };
                Label vDescLabel = new Label { Text = "Description:", AutoSize = true, Location = new Point(12, 44) };
                txtDesc = new TextBox { Location = new Point(100, 41), Size = new Size(288, 70), Multiline = true, ScrollBars = ScrollBars.Vertical, Text = aGroup.Description ?? "" };
                Label vProfileLabel = new Label { Text = "Connection:", AutoSize = true, Location = new Point(12, 125) };
                cboProfile = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 121), Width = 288 };
                Button btnOK = new Button { Text = "OK", Location = new Point(232, 160), Size = new Size(75, 25) };
                Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(313, 160), Size = new Size(75, 25) };
                this.Controls.AddRange(new Control[] { vNameLabel, txtName, vDescLabel, txtDesc, vProfileLabel, cboProfile, btnOK, btnCancel });
                this.AcceptButton = btnOK;
                this.CancelButton = btnCancel;

                List<string> vProfiles = new List<string>(OracleCatalog.ProfileNames());
                // A current profile that is missing from the catalog is put first so it can still
                // be shown and kept.
                if (!string.IsNullOrEmpty(aGroup.ConnectionProfile) && !vProfiles.Contains(aGroup.ConnectionProfile))
                    vProfiles.Insert(0, aGroup.ConnectionProfile);
                FProfiles = vProfiles.ToArray();
                foreach (string vProfile in FProfiles)
                    cboProfile.Items.Add(ProfileDisplay(vProfile));
                // IndexOf gives -1 when the group's profile is not in the array, such as a new
                // group with none, and Math.Max then selects the first entry.
                cboProfile.SelectedIndex = Math.Max(0, Array.IndexOf(FProfiles, aGroup.ConnectionProfile));
                if (FProfiles.Length == 0)
                    cboProfile.SelectedIndex = -1;
                // OK has no DialogResult of its own, so the dialog stays open until btnOK_Click
                // passes its checks and sets one.
                btnOK.Click += btnOK_Click;
            }

            private void btnOK_Click(object sender, EventArgs e)
            {
                string vName = txtName.Text.Trim();
                if (vName.Length == 0)
                {
                    ShowMessage.Error("Enter a group name.", MessageBoxButtons.OK);
                    txtName.Focus();
                    return;
                }
                for (int i = 0; FGroups != null && i < FGroups.Count; i++)
                {
                    IGroup vOther = FGroups.GetGroup(i);
                    // Names must be unique ignoring case, and the group's own ID is skipped;
                    // renaming to "sales" is refused when "Sales" exists under another ID.
                    if (vOther.GroupID != FGroup.GroupID && string.Equals(vOther.GroupName, vName, StringComparison.OrdinalIgnoreCase))
                    {
                        ShowMessage.Error("A group named '" + vName + "' already exists.", MessageBoxButtons.OK);
                        txtName.Focus();
                        return;
                    }
                }
                if (cboProfile.SelectedIndex < 0)
                {
                    ShowMessage.Error("Choose a connection profile.", MessageBoxButtons.OK);
                    return;
                }
                // Values are written only after every check has passed; the description is stored
                // untrimmed.
                FGroup.GroupName = vName;
                FGroup.Description = txtDesc.Text;
                FGroup.ConnectionProfile = FProfiles[cboProfile.SelectedIndex];
                // Setting DialogResult closes the modal dialog, and Edit then returns true.
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
