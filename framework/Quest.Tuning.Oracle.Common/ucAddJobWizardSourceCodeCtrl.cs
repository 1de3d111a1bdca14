/*
 * Lets the user build a list of source files, each tagged with one of three scan types, and turns
 * that list into a group of file-scan jobs. Files come in through the path box (Add button or
 * Enter) or through a multi-select open dialog filtered by the chosen type. AddFile checks that
 * the file exists and turns the path into a full path, then either retags a row already listed or
 * appends a new one. Each row keeps the full path in its Tag and the type name in its third
 * column, and AddGroupJob_SourceCodeFile maps that name back to a subtype through the parallel
 * arrays. PlaceControls positions the controls from the client size at construction and on every
 * resize.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quest.Tuning.MessageBox;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>Wizard page: source files to scan, each with its file type (SQL*Plus, COBOL or binary).</summary>
    public class ucAddJobWizardSourceCodeCtrl : UserControl
    {
        /// <summary>
        /// FTypeNames, FTypes and FFilters are parallel, so the combo box index picks all three and
        /// they must keep the same order and length; for example, index 1 gives "COBOL", the COBOL
        /// subtype and the COBOL filter.
        /// </summary>
        private static readonly string[] FTypeNames = { "SQL*Plus", "COBOL", "Binary" };
        private static readonly TCommonScanJobSubType[] FTypes = { TCommonScanJobSubType.SQLplus, TCommonScanJobSubType.COBOL, TCommonScanJobSubType.BINARY };
        private static readonly string[] FFilters =
        {
            "SQL*Plus files (*.sql;*.pls;*.pkb;*.pks;*.prc;*.fnc;*.trg)|*.sql;*.pls;*.pkb;*.pks;*.prc;*.fnc;*.trg|All files (*.*)|*.*",
            "COBOL files (*.cob;*.cbl;*.pco)|*.cob;*.cbl;*.pco|All files (*.*)|*.*",
            "Binary files (*.exe;*.dll;*.so;*.bin)|*.exe;*.dll;*.so;*.bin|All files (*.*)|*.*"
        };

        private ComboBox cboFileType;
        private TextBox txtPath;
        private Button btnAdd;
        private Button btnBrowse;
        private Button btnRemove;
        private ListView lvFiles;
        /// <summary>
        /// Holds the form's accept button while the path box has the focus, so Leave can put it
        /// back.
        /// </summary>
        private IButtonControl FOldAcceptButton;

        public ucAddJobWizardSourceCodeCtrl()
        {
            Label vTypeLabel = new Label { Text = "File type:", AutoSize = true, Location = new Point(0, 7) };
            cboFileType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(70, 3), Width = 120 };
            cboFileType.Items.AddRange(FTypeNames);
            // Starting at index 0 keeps SelectedIndex off -1, because AddFile and btnBrowse_Click
            // use it to index the arrays and a drop-down list cannot be cleared by the user.
            cboFileType.SelectedIndex = 0;

            Label vPathLabel = new Label { Text = "File:", AutoSize = true, Location = new Point(0, 37) };
            txtPath = new TextBox { Location = new Point(70, 33), Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
            btnBrowse = new Button { Text = "Browse...", Size = new Size(75, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnAdd = new Button { Text = "Add", Size = new Size(60, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnRemove = new Button { Text = "Remove", Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Enabled = false };

            lvFiles = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, Location = new Point(0, 64),
                Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom };
            lvFiles.Columns.Add("File", 160);
            lvFiles.Columns.Add("Folder", 200);
            lvFiles.Columns.Add("Type", 70);
            lvFiles.Columns.Add("Size", 70, HorizontalAlignment.Right);

            this.Controls.AddRange(new Control[] { vTypeLabel, cboFileType, vPathLabel, txtPath, btnBrowse, btnAdd, lvFiles, btnRemove });
            this.Size = new Size(520, 320);
            // Runs after Size is set because PlaceControls works from ClientSize.
            PlaceControls();

            btnBrowse.Click += btnBrowse_Click;
            btnAdd.Click += delegate { AddFile(txtPath.Text.Trim()); };
            // While the path box has the focus, Enter means Add rather than the wizard's Finish.
            txtPath.Enter += delegate { Form vForm = FindForm(); if (vForm != null) { FOldAcceptButton = vForm.AcceptButton; vForm.AcceptButton = btnAdd; } };
            // Restores whatever was saved on Enter, even if that was no accept button at all.
            txtPath.Leave += delegate { Form vForm = FindForm(); if (vForm != null) vForm.AcceptButton = FOldAcceptButton; };
            btnRemove.Click += btnRemove_Click;
            lvFiles.SelectedIndexChanged += delegate { btnRemove.Enabled = lvFiles.SelectedItems.Count > 0; };
            // The Delete key reuses the Remove handler.
            lvFiles.KeyDown += delegate (object s, KeyEventArgs e) { if (e.KeyCode == Keys.Delete) btnRemove_Click(s, e); };
        }

        private void PlaceControls()
        {
            int vW = this.ClientSize.Width, vH = this.ClientSize.Height;
            // Controls are placed right to left with 6-pixel gaps; with a client area of 520 by
            // 320, Add sits at x 460, Browse at 379, the path box is 379 - 6 - 70 = 303 wide,
            // Remove's top is 297 and the list is 297 - 6 - 64 = 227 high.
            btnAdd.Location = new Point(vW - btnAdd.Width, 32);
            btnBrowse.Location = new Point(btnAdd.Left - 6 - btnBrowse.Width, 32);
            txtPath.Width = btnBrowse.Left - 6 - txtPath.Left;
            btnRemove.Location = new Point(vW - btnRemove.Width, vH - btnRemove.Height);
            lvFiles.Size = new Size(vW, btnRemove.Top - 6 - lvFiles.Top);
        }

        /// <summary>The page keeps no saved layout, so there is nothing to reset.</summary>
        public static bool ResetDefaultLayout(TOracleCommon.Layouts aModule)
        {
            // Returns true whatever module is passed.
            return true;
        }

        public TOracleCommon.Layouts CurrentModule { get; set; }

        /// <summary>One FILE job per listed file: PathORSchema = folder, Name = file name, JobSize = kilobytes, rounded up.</summary>
        public CommonScanGroup AddGroupJob_SourceCodeFile
        {
            get
            {
                CommonScanGroup vGroup = new CommonScanGroup();
                foreach (ListViewItem vItem in lvFiles.Items)
                {
                    string vFile = (string)vItem.Tag;
                    CommonScanJob vJob = new CommonScanJob();
                    vJob.JobType = TCommonScanJobType.FILE;
                    // The type name in the row was written from FTypeNames by AddFile, so looking
                    // it up there finds the index of the matching subtype.
                    vJob.JobSubType = FTypes[Array.IndexOf(FTypeNames, vItem.SubItems[2].Text)];
                    vJob.PathORSchema = Path.GetDirectoryName(vFile);
                    vJob.Name = Path.GetFileName(vFile);
                    // The size is read from disk when the getter runs, not from the row's Size
                    // column.
                    vJob.JobSize = CommonScanJob.SizeInKB(new FileInfo(vFile).Length);
                    vGroup.CommonScanJobs.Add(vJob);
                }
                return vGroup;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog vDialog = new OpenFileDialog())
            {
                vDialog.Multiselect = true;
                // The filter follows the currently chosen type, and its second choice lets any
                // file be picked.
                vDialog.Filter = FFilters[cboFileType.SelectedIndex];
                if (vDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                foreach (string vFile in vDialog.FileNames)
                    AddFile(vFile);
            }
        }

        private void AddFile(string aFile)
        {
            // A blank path box, such as Add clicked with nothing typed, is ignored without a
            // message.
            if (aFile.Length == 0)
                return;
            if (!File.Exists(aFile))
            {
                ShowMessage.Error("The file '" + aFile + "' does not exist.", MessageBoxButtons.OK);
                return;
            }
            // Using the full path makes relative and absolute spellings of one file compare equal
            // in the duplicate check below, which uses ordinal, case-sensitive string equality.
            string vFile = Path.GetFullPath(aFile);
            string vType = FTypeNames[cboFileType.SelectedIndex];
            foreach (ListViewItem vOld in lvFiles.Items)
            {
                if ((string)vOld.Tag == vFile)
                {
                    // For a file already listed, only the type changes; the Size column keeps its
                    // earlier value.
                    vOld.SubItems[2].Text = vType;
                    txtPath.Clear();
                    return;
                }
            }
            ListViewItem vItem = new ListViewItem(new string[] {
                Path.GetFileName(vFile), Path.GetDirectoryName(vFile), vType, new FileInfo(vFile).Length.ToString("N0") });
            vItem.Tag = vFile;
            lvFiles.Items.Add(vItem);
            txtPath.Clear();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Removes the selected rows; the Remove button and the Delete key in the list both end
            // up here.
            foreach (ListViewItem vItem in lvFiles.SelectedItems)
                lvFiles.Items.Remove(vItem);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Skips layout for a resize raised before the constructor has created the controls.
            if (lvFiles != null)
                PlaceControls();
        }
    }
}
