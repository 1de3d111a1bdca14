using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Modules;

namespace Quest.Tuning.Oracle.Scanner {
    /// <summary>
    /// The start: a main window that holds the scanner screen, the screen's controller, and the
    /// stand-ins of the modules that the screen hands work to.
    /// </summary>
    public static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.Run(CreateMainWindow());
        }

        /// <summary>The main window with the screen joined to its controller; tests start the program here.</summary>
        public static Form CreateMainWindow() {
            ScannerUI vScreen = new ScannerUI();
            vScreen.Dock = DockStyle.Fill;
            TScannerController vController = TScannerController.getScannerController(new TExecuteInUI(vScreen.ExecuteInUI));
            vScreen.ExecuteInController = vController.ProcessUIRequest;
            vScreen.ExecuteInController_Dispatcher = vController.ProcessUIRequest_Dispatcher;
            vScreen.IsTabSelected(true);
            TWinBaseController.RegisterController(TMessageLocation.LocScanner, vController);
            foreach (TMessageLocation vLocation in new TMessageLocation[] { TMessageLocation.LocLab, TMessageLocation.LocQueue,
                TMessageLocation.LocInspector, TMessageLocation.LocIndexOptimizer, TMessageLocation.UIA, TMessageLocation.AIM })
                TWinBaseController.RegisterController(vLocation, new TModuleStandInController(vLocation));

            Form vMain = new Form();
            vMain.Text = "SQL Scanner";
            vMain.Width = 1280;
            vMain.Height = 860;
            PanelControl vStatusPanel = new PanelControl();
            vStatusPanel.Dock = DockStyle.Bottom;
            vStatusPanel.Height = 24;
            vMain.Controls.Add(vScreen);
            vMain.Controls.Add(vStatusPanel);
            vScreen.StartStatusBar(vStatusPanel);
            vMain.FormClosing += delegate { vController.ProcessControllerRequest(WorkflowControllerCommandType.WorkflowController_close_all, null); };
            return vMain;
        }
    }
}
