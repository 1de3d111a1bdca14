/*
 * Wizard overview page: a single label, filling the page with padding, that describes the three
 * kinds of scan job source and how Finish adds one job per picked item to the current group.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>The overview page of the add-scan-jobs wizard.</summary>
    public class ucAddJobWizardDescCtrl : UserControl
    {
        public ucAddJobWizardDescCtrl()
        {
            Label vText = new Label();
            vText.Dock = DockStyle.Fill;
            vText.Padding = new Padding(8);
            vText.Text =
                "A scan job reads SQL statements out of a source and checks each of them.\n\n" +
                "Database Objects: the source code of procedures, packages, functions, triggers, views and " +
                "materialized views of the group's database.\n\n" +
                "Source Code: SQL*Plus scripts, COBOL programs or binary files on disk.\n\n" +
                "Inspect SGA: statements saved earlier in Inspector groups and jobs.\n\n" +
                "Pick items on any of the following pages, then click Finish to add one job per item " +
                "to the current group.";
            this.Controls.Add(vText);
        }
    }
}
