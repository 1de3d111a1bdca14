/*
 * Builds a fixed-size dialog with two drop-down lists. The first holds the given connection
 * profiles, and the second is refilled with that profile's schemas whenever the profile selection
 * changes. The profile list shows prefix-stripped text, while FProfiles keeps the full strings at
 * the same indexes, so SelectedConProfile maps the combo index back to the full string. OK closes
 * the dialog only when both lists have a selection, and callers read SelectedConProfile and
 * SelectedSchema after ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OracleStandIn;
using Quest.Tuning.Common.Business;

namespace Quest.Tuning.Oracle.Common.Dialog
{
    /// <summary>Asks which connection profile and parsing schema to send jobs with.</summary>
    public class frmGetConnectionSchema : Form
    {
        private ComboBox cboProfile;
        private ComboBox cboSchema;
        private List<string> FProfiles;

        public frmGetConnectionSchema(List<string> aConnectionProfiles, TMessageLocation aFrom, TMessageLocation aTo)
        {
            // A null profile list is treated as empty, which leaves both lists blank, so OK can
            // never close the dialog.
            FProfiles = aConnectionProfiles ?? new List<string>();
            this.Text = "Select Connection and Schema (" + aFrom + " to " + aTo + ")";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(380, 118);

            Label vProfileLabel = new Label { Text = "Connection:", AutoSize = true, Location = new Point(12, 16) };
            cboProfile = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 12), Width = 266 };
            Label vSchemaLabel = new Label { Text = "Schema:", AutoSize = true, Location = new Point(12, 48) };
            cboSchema = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 44), Width = 266 };
            Button btnOK = new Button { Text = "OK", Location = new Point(210, 82), Size = new Size(75, 25) };
            // With this DialogResult and as CancelButton, clicking Cancel or pressing Esc closes
            // the dialog with Cancel, without any handler.
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(291, 82), Size = new Size(75, 25) };
            this.Controls.AddRange(new Control[] { vProfileLabel, cboProfile, vSchemaLabel, cboSchema, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;

            // Items are added in FProfiles order, one per profile, so combo index i always names
            // FProfiles[i]; DisplayText must map every profile to exactly one item.
            foreach (string vProfile in FProfiles)
                cboProfile.Items.Add(DisplayText(vProfile));
            // The handler is attached before the first selection is set, so selecting index 0
            // below already fills the schema list.
            cboProfile.SelectedIndexChanged += delegate { FillSchemas(); };
            if (cboProfile.Items.Count > 0)
                cboProfile.SelectedIndex = 0;
            // btnOK has no DialogResult of its own, so a click, or Enter through AcceptButton,
            // leaves the dialog open unless this handler sets OK.
            btnOK.Click += delegate
            {
                if (cboProfile.SelectedIndex >= 0 && cboSchema.SelectedIndex >= 0)
                    this.DialogResult = DialogResult.OK;
            };
        }

        public string SelectedConProfile
        {
            get { return cboProfile.SelectedIndex < 0 ? null : FProfiles[cboProfile.SelectedIndex]; }
        }

        public string SelectedSchema
        {
            get { return cboSchema.SelectedItem as string; }
        }

        private void FillSchemas()
        {
            cboSchema.Items.Clear();
            string vProfile = SelectedConProfile;
            // An unset or invalid profile leaves the schema list empty, which keeps OK from
            // closing the dialog.
            if (vProfile == null || !OracleCatalog.IsProfileValid(vProfile))
                return;
            cboSchema.Items.AddRange(OracleCatalog.Schemas(vProfile));
            int vIndex = cboSchema.Items.IndexOf(OracleCatalog.CurrentSchema(vProfile) ?? "");
            // Preselects the profile's current schema when it is listed, otherwise the first
            // schema, otherwise nothing.
            cboSchema.SelectedIndex = vIndex >= 0 ? vIndex : (cboSchema.Items.Count > 0 ? 0 : -1);
        }

        private static string DisplayText(string aProfile)
        {
            const string C_Prefix = "ConnectionProfile:";
            // For example, "ConnectionProfile:Main" shows as "Main", while text without the
            // prefix, and null, come back unchanged.
            return aProfile != null && aProfile.StartsWith(C_Prefix) ? aProfile.Substring(C_Prefix.Length) : aProfile;
        }
    }
}
