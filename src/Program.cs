using System;
using System.Windows.Forms;

namespace Quest.Tuning.Oracle.Scanner {
    /// <summary>The start: a main window that holds the scanner screen.</summary>
    static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Form vMain = new Form();
            vMain.Text = "SQL Scanner";
            vMain.Width = 1200;
            vMain.Height = 800;
            Application.Run(vMain);
        }
    }
}
