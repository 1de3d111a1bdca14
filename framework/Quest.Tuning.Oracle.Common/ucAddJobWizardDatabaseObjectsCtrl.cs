/*
 * Wizard page that lets the user tick database objects of the wizard's connection profile and
 * turns each ticked object into a DB_OBJECT scan job. The schemas are loaded when the page first
 * becomes visible inside the wizard. Choosing a schema refills the object list from the catalog.
 * Ticks are recorded in a dictionary keyed by owner, name and type, so they survive switching
 * between schemas. AddGroupJob_DatabaseObject reads that dictionary, not the visible list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OracleStandIn;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>
    /// Wizard page: database objects of the group's connection to scan. Schemas on the left, the
    /// objects of the chosen schema (with check boxes) on the right; checks are kept per schema.
    /// </summary>
    public class ucAddJobWizardDatabaseObjectsCtrl : UserControl
    {
        private ListBox lstSchemas;
        private ListView lvObjects;
        private Label lblInfo;
        private string FProfile;
        private bool FLoaded;
        /// <summary>
        /// Set while the list is being refilled, so that the check events raised by setting Checked
        /// are not treated as user ticks.
        /// </summary>
        private bool FFilling;
        // "OWNER.NAME" -> checked object
        private readonly Dictionary<string, CatalogObject> FChecked = new Dictionary<string, CatalogObject>();

        public ucAddJobWizardDatabaseObjectsCtrl()
        {
            lstSchemas = new ListBox { Dock = DockStyle.Left, Width = 150, IntegralHeight = false };
            lvObjects = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true, HideSelection = false };
            lvObjects.Columns.Add("Object", 220);
            lvObjects.Columns.Add("Type", 140);
            lblInfo = new Label { Dock = DockStyle.Bottom, Height = 20, TextAlign = ContentAlignment.MiddleLeft };
            Splitter vSplitter = new Splitter { Dock = DockStyle.Left, Width = 4 };
            this.Controls.Add(lvObjects);
            this.Controls.Add(vSplitter);
            this.Controls.Add(lstSchemas);
            this.Controls.Add(lblInfo);
            this.Size = new Size(520, 320);

            // Selecting a schema, including the selection made in LoadSchemas, refills the object
            // list.
            lstSchemas.SelectedIndexChanged += delegate { FillObjects(); };
            lvObjects.ItemChecked += lvObjects_ItemChecked;
        }

        /// <summary>The page keeps no saved layout, so there is nothing to reset.</summary>
        public static bool ResetDefaultLayout(TOracleCommon.Layouts aModule)
        {
            return true;
        }

        public TOracleCommon.Layouts CurrentModule { get; set; }

        /// <summary>One DB_OBJECT job per checked object: PathORSchema = owner, Name = object name.</summary>
        public CommonScanGroup AddGroupJob_DatabaseObject
        {
            get
            {
                CommonScanGroup vGroup = new CommonScanGroup();
                foreach (CatalogObject vObject in FChecked.Values)
                {
                    CommonScanJob vJob = new CommonScanJob();
                    vJob.JobType = TCommonScanJobType.DB_OBJECT;
                    // The catalog type has its spaces replaced by underscores to match the subtype
                    // enum: "MATERIALIZED VIEW" becomes MATERIALIZED_VIEW. Objects ticked in every
                    // schema are included, not only those in the schema now shown.
                    vJob.JobSubType = (TCommonScanJobSubType)Enum.Parse(typeof(TCommonScanJobSubType), vObject.Type.Replace(' ', '_'));
                    vJob.PathORSchema = vObject.Owner;
                    vJob.Name = vObject.Name;
                    vGroup.CommonScanJobs.Add(vJob);
                }
                return vGroup;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Loading waits until the page is visible because FindForm only finds the wizard once
            // the page is placed on it.
            if (this.Visible && !FLoaded)
                LoadSchemas();
        }

        private void LoadSchemas()
        {
            frmAddCommonScanJobWizard vWizard = this.FindForm() as frmAddCommonScanJobWizard;
            if (vWizard == null)
                return;
            // Set before the profile check, so an unusable profile is reported once and not
            // retried.
            FLoaded = true;
            FProfile = vWizard.GetAddJobConnectionProfile();
            if (string.IsNullOrEmpty(FProfile) || !OracleCatalog.IsProfileValid(FProfile))
            {
                lblInfo.Text = "The group's connection profile is not available.";
                return;
            }
            lstSchemas.Items.AddRange(OracleCatalog.Schemas(FProfile));
            string vCurrent = OracleCatalog.CurrentSchema(FProfile);
            int vIndex = vCurrent == null ? -1 : lstSchemas.Items.IndexOf(vCurrent);
            // Selects the profile's current schema if it is listed, otherwise the first schema,
            // otherwise nothing. Any selection fires SelectedIndexChanged and fills the objects.
            lstSchemas.SelectedIndex = vIndex >= 0 ? vIndex : (lstSchemas.Items.Count > 0 ? 0 : -1);
            UpdateInfo();
        }

        private void FillObjects()
        {
            FFilling = true;
            lvObjects.BeginUpdate();
            lvObjects.Items.Clear();
            string vSchema = lstSchemas.SelectedItem as string;
            if (vSchema != null)
            {
                foreach (CatalogObject vObject in OracleCatalog.Objects(FProfile, vSchema))
                {
                    // Tables are left out; only object types that have source code are offered.
                    if (vObject.Type == "TABLE")
                        continue;   // no source code to scan
                    ListViewItem vItem = new ListViewItem(new string[] { vObject.Name, vObject.Type });
                    vItem.Tag = vObject;
                    // Restores the tick from FChecked, so an object ticked earlier still shows as
                    // ticked when its schema is chosen again.
                    vItem.Checked = FChecked.ContainsKey(Key(vObject));
                    lvObjects.Items.Add(vItem);
                }
            }
            lvObjects.EndUpdate();
            FFilling = false;
        }

        private void lvObjects_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (FFilling)
                return;
            CatalogObject vObject = (CatalogObject)e.Item.Tag;
            if (e.Item.Checked)
                FChecked[Key(vObject)] = vObject;
            else
                FChecked.Remove(Key(vObject));
            UpdateInfo();
        }

        private void UpdateInfo()
        {
            lblInfo.Text = FChecked.Count + " object(s) selected";
        }

        private static string Key(CatalogObject aObject)
        {
            // The type is part of the key, so two objects with the same owner and name but
            // different types are tracked separately.
            return aObject.Owner + "." + aObject.Name + "." + aObject.Type;
        }
    }
}
