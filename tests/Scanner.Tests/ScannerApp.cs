using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Scanner;

namespace Scanner.Tests
{
    /// <summary>
    /// The program as its start joins it (Program.CreateMainWindow), running on a UI thread of its own
    /// over a temporary scan data directory, Oracle catalog and log. The controller is a singleton, so
    /// all tests share this one instance; each test works in groups of its own.
    /// </summary>
    public sealed class ScannerApp
    {
        private static readonly object FLock = new object();
        private static ScannerApp FInstance;

        /// <summary>Made outside the type initializer, which the UI thread would otherwise wait for.</summary>
        public static ScannerApp Instance
        {
            get
            {
                lock (FLock)
                {
                    if (FInstance == null)
                        FInstance = new ScannerApp();
                    return FInstance;
                }
            }
        }

        public readonly string Folder;
        public Form Main;
        public ScannerUI Screen;
        public TScannerController Controller;

        private ScannerApp()
        {
            Folder = Path.Combine(Path.GetTempPath(), "scanner-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "data"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalog.xml"), Path.Combine(Folder, "catalog.xml"));
            File.WriteAllText(Path.Combine(Folder, "data", "ScanRepository.xml"),
                "<ScanRepository><Group ID=\"1\" Name=\"Start-up group\" ConnectionProfile=\"ConnectionProfile:SCOTT@ORCL\" />" +
                "<InspGroup ID=\"7\" Name=\"Production\"><InspJob ID=\"3\" Name=\"Top SQL\">" +
                "<SQL ID=\"11\">select ename from emp where empno = :1</SQL></InspJob></InspGroup></ScanRepository>");
            Environment.SetEnvironmentVariable("SCANNER_DATA_DIR", Path.Combine(Folder, "data"));
            Environment.SetEnvironmentVariable("SCANNER_ORACLE_CATALOG", Path.Combine(Folder, "catalog.xml"));
            Environment.SetEnvironmentVariable("SCANNER_LOG_FILE", Path.Combine(Folder, "scanner.log"));
            Environment.SetEnvironmentVariable("SCANNER_NO_DIALOGS", "1");

            ManualResetEvent vShown = new ManualResetEvent(false);
            Thread vUIThread = new Thread(() =>
            {
                Main = Program.CreateMainWindow();
                Main.Shown += delegate { vShown.Set(); };
                Application.Run(Main);
            });
            vUIThread.SetApartmentState(ApartmentState.STA);
            vUIThread.IsBackground = true;
            vUIThread.Start();
            if (!vShown.WaitOne(60000))
                throw new TimeoutException("the main window did not open");
            Screen = Ui(() => (ScannerUI)Main.Controls[0]);
            Controller = TScannerController.getScannerController(null);
        }

        public string FilePath(string aName) { return Path.Combine(Folder, aName); }

        /// <summary>Runs on the UI thread, as the screen's own handlers do.</summary>
        public T Ui<T>(Func<T> aWork) { return (T)Main.Invoke(aWork); }
        public void Ui(Action aWork) { Main.Invoke(aWork); }

        /// <summary>Waits until the condition (checked on the UI thread) holds.</summary>
        public void WaitFor(Func<bool> aCondition, string aWhat)
        {
            DateTime vEnd = DateTime.Now.AddSeconds(30);
            while (!Ui(aCondition))
            {
                if (DateTime.Now > vEnd)
                    throw new TimeoutException("waited in vain for " + aWhat);
                Thread.Sleep(50);
            }
        }

        /// <summary>A private member of the screen (a control, a table or a handler), for reading and driving it.</summary>
        public object Field(string aName)
        {
            return typeof(ScannerUI).GetField(aName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Screen);
        }

        public object Call(string aMethod, params object[] aArgs)
        {
            return typeof(ScannerUI).GetMethod(aMethod, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(Screen, aArgs);
        }

        public DataTable Jobs { get { return (DataTable)Field("tblScanJob"); } }
        public DataTable Sqls { get { return (DataTable)Field("tblSqls"); } }
        public ucCommonGroupList GroupList { get { return (ucCommonGroupList)Field("ucGroupList"); } }

        /// <summary>Adds a group through the screen's own handler and selects it, so that its jobs are listed.</summary>
        public Group AddGroup(string aName)
        {
            Group vGroup = new Group();
            vGroup.GroupName = aName;
            vGroup.ConnectionProfile = "ConnectionProfile:SCOTT@ORCL";
            object[] vArgs = new object[] { vGroup, null };
            if (!(bool)Ui(() => Call("ucGroupList_OnAddGroup", vArgs)))
                throw new InvalidOperationException("group not added");
            return (Group)vArgs[1];
        }
    }
}
