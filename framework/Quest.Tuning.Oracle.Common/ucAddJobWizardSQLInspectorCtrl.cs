/*
 * Wizard page that lets the user tick saved Inspector jobs and turns each ticked job into a
 * PUSHED_SQL job with the INSPECTOR subtype. The groups are fetched from the wizard when the page
 * first becomes visible inside it. The jobs of a group are fetched when the group is first chosen
 * and are then cached by group ID. Ticks are kept in a dictionary keyed "GroupID/JobID" together
 * with their group, so they survive switching groups. AddGroupJob_Inspector builds jobs from that
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quest.Tuning.MessageBox;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>
    /// Wizard page: saved Inspector jobs to scan. Inspector groups on the left, the jobs of the
    /// chosen group (with check boxes) on the right; checks are kept per group.
    /// </summary>
    public class ucAddJobWizardSQLInspectorCtrl : UserControl
    {
        private ListBox lstGroups;
        private ListView lvJobs;
        private Label lblInfo;
        private bool FLoaded;
        private bool FFilling;
        /// <summary>
        /// GroupID -&gt; jobs already fetched from the wizard, so that choosing a group again does
        /// not ask the wizard again.
        /// </summary>
        private readonly Dictionary<string, Jobs> FJobsOfGroup = new Dictionary<string, Jobs>();
        // "GroupID/JobID" -> checked job with its group
        private readonly Dictionary<string, KeyValuePair<JobGroup, InspJob>> FChecked = new Dictionary<string, KeyValuePair<JobGroup, InspJob>>();

        public ucAddJobWizardSQLInspectorCtrl()
        {
            // DisplayMember lets the list box hold JobGroup objects themselves while showing their
            // GroupName.
            lstGroups = new ListBox { Dock = DockStyle.Left, Width = 180, IntegralHeight = false, DisplayMember = "GroupName" };
            lvJobs = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true, HideSelection = false };
            lvJobs.Columns.Add("Job", 260);
            lvJobs.Columns.Add("ID", 60);
            lblInfo = new Label { Dock = DockStyle.Bottom, Height = 20, TextAlign = ContentAlignment.MiddleLeft };
            Splitter vSplitter = new Splitter { Dock = DockStyle.Left, Width = 4 };
            this.Controls.Add(lvJobs);
            this.Controls.Add(vSplitter);
            this.Controls.Add(lstGroups);
            this.Controls.Add(lblInfo);
            this.Size = new Size(520, 320);

            lstGroups.SelectedIndexChanged += delegate { FillJobs(); };
            lvJobs.ItemChecked += lvJobs_ItemChecked;
        }

        /// <summary>The page keeps no saved layout, so there is nothing to reset.</summary>
        public static bool ResetDefaultLayout(TOracleCommon.Layouts aModule)
        {
            return true;
        }

        public TOracleCommon.Layouts CurrentModule { get; set; }

        /// <summary>One PUSHED_SQL job per checked Inspector job (FromGroupID, FromJobID, Name).</summary>
        public CommonScanGroup AddGroupJob_Inspector
        {
            get
            {
                CommonScanGroup vGroup = new CommonScanGroup();
                foreach (KeyValuePair<JobGroup, InspJob> vPair in FChecked.Values)
                {
                    CommonScanJob vJob = new CommonScanJob();
                    vJob.JobType = TCommonScanJobType.PUSHED_SQL;
                    vJob.JobSubType = TCommonScanJobSubType.INSPECTOR;
                    // FromGroupID and FromJobID point the new job at its saved Inspector job.
                    // Ticked jobs of every group are included, not only those of the group now
                    // shown.
                    vJob.FromGroupID = vPair.Key.GroupID;
                    vJob.FromJobID = vPair.Value.JobID;
                    vJob.Name = vPair.Value.JobName;
                    vGroup.CommonScanJobs.Add(vJob);
                }
                return vGroup;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Loads once, and only after the page is on the wizard form, because FindForm cannot
            // find the wizard before that.
            if (this.Visible && !FLoaded)
                LoadGroups();
        }

        private void LoadGroups()
        {
            frmAddCommonScanJobWizard vWizard = this.FindForm() as frmAddCommonScanJobWizard;
            if (vWizard == null)
                return;
            // Set before fetching, so a failed fetch is reported once and not retried each time
            // the page is shown.
            FLoaded = true;
            try
            {
                JobGroups vGroups = vWizard.GetInspGroups();
                if (vGroups != null && vGroups.Groups != null)
                    foreach (JobGroup vGroup in vGroups.Groups)
                        lstGroups.Items.Add(vGroup);
            }
            catch (Exception ex)
            {
                // A failure is reported, and the page continues with whatever groups were added
                // before the error.
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
            if (lstGroups.Items.Count > 0)
                lstGroups.SelectedIndex = 0;
            UpdateInfo();
        }

        private void FillJobs()
        {
            JobGroup vGroup = lstGroups.SelectedItem as JobGroup;
            if (vGroup == null)
                return;
            Jobs vJobs;
            // A cached group is shown without calling the wizard. A fetch that fails or returns
            // null is not cached, so choosing that group again retries the fetch.
            if (!FJobsOfGroup.TryGetValue(vGroup.GroupID, out vJobs))
            {
                try
                {
                    vJobs = ((frmAddCommonScanJobWizard)this.FindForm()).GetInspJobs(vGroup);
                }
                catch (Exception ex)
                {
                    ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
                    vJobs = null;
                }
                if (vJobs == null)
                    return;
                FJobsOfGroup[vGroup.GroupID] = vJobs;
            }
            // Guards lvJobs_ItemChecked while items are added with their restored ticks.
            FFilling = true;
            lvJobs.BeginUpdate();
            lvJobs.Items.Clear();
            if (vJobs.Items != null)
            {
                foreach (InspJob vJob in vJobs.Items)
                {
                    ListViewItem vItem = new ListViewItem(new string[] { vJob.JobName, vJob.JobID });
                    vItem.Tag = new KeyValuePair<JobGroup, InspJob>(vGroup, vJob);
                    // The tick is restored from FChecked using the same "GroupID/JobID" key that
                    // lvJobs_ItemChecked writes.
                    vItem.Checked = FChecked.ContainsKey(vGroup.GroupID + "/" + vJob.JobID);
                    lvJobs.Items.Add(vItem);
                }
            }
            lvJobs.EndUpdate();
            FFilling = false;
        }

        private void lvJobs_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (FFilling)
                return;
            KeyValuePair<JobGroup, InspJob> vPair = (KeyValuePair<JobGroup, InspJob>)e.Item.Tag;
            // Keying by group and job ID keeps apart jobs with the same ID in different groups:
            // "G1/7" and "G2/7" are separate entries.
            string vKey = vPair.Key.GroupID + "/" + vPair.Value.JobID;
            if (e.Item.Checked)
                FChecked[vKey] = vPair;
            else
                FChecked.Remove(vKey);
            UpdateInfo();
        }

        private void UpdateInfo()
        {
            // With no groups at all, the label says so instead of showing a count of zero.
            lblInfo.Text = lstGroups.Items.Count == 0 ? "No Inspector groups are saved." : FChecked.Count + " Inspector job(s) selected";
        }
    }
}
