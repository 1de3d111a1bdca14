using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Oracle.Scanner;
using Xunit;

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
        private Thread FUIThread;
        public ScannerUI Screen;
        public TScannerController Controller;

        private ScannerApp()
        {
            Folder = Path.Combine(Path.GetTempPath(), "scanner-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "data"));
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(ScannerApp).Assembly.Location), "catalog.xml"), Path.Combine(Folder, "catalog.xml"));
            File.WriteAllText(Path.Combine(Folder, "data", "ScanRepository.xml"),
                "<ScanRepository><Group ID=\"1\" Name=\"Start-up group\" ConnectionProfile=\"ConnectionProfile:SCOTT@ORCL\" />" +
                "<InspGroup ID=\"7\" Name=\"Production\"><InspJob ID=\"3\" Name=\"Top SQL\">" +
                "<SQL ID=\"11\">select ename from emp where empno = :1</SQL></InspJob></InspGroup></ScanRepository>");
            Environment.SetEnvironmentVariable("SCANNER_DATA_DIR", Path.Combine(Folder, "data"));
            Environment.SetEnvironmentVariable("SCANNER_ORACLE_CATALOG", Path.Combine(Folder, "catalog.xml"));
            Environment.SetEnvironmentVariable("SCANNER_LOG_FILE", Path.Combine(Folder, "scanner.log"));
            Environment.SetEnvironmentVariable("SCANNER_NO_DIALOGS", "1");
            // The layout files go to the user's local data folder, which follows XDG_DATA_HOME under Mono.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);

            ManualResetEvent vShown = new ManualResetEvent(false);
            FUIThread = new Thread(() =>
            {
                Main = Program.CreateMainWindow();
                Main.Shown += delegate { vShown.Set(); };
                Application.Run(Main);
            });
            FUIThread.SetApartmentState(ApartmentState.STA);
            FUIThread.IsBackground = true;
            FUIThread.Start();
            if (!vShown.WaitOne(60000))
                throw new TimeoutException("the main window did not open");
            Screen = Ui(() => (ScannerUI)Main.Controls[0]);
            Controller = TScannerController.getScannerController(null);
        }

        /// <summary>Closes the main window as a user does (its layout is saved) and ends the UI thread.</summary>
        public static void Shutdown()
        {
            lock (FLock)
            {
                if (FInstance == null)
                    return;
                FInstance.Ui(() => FInstance.Main.Close());
                FInstance.FUIThread.Join(30000);
                FInstance = null;
            }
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

        /// <summary>A private field of any object, searched up its base classes.</summary>
        public static T Private<T>(object aObject, string aName)
        {
            for (Type t = aObject.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(aName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(aObject);
            }
            throw new MissingFieldException(aName);
        }

        public long LogLength()
        {
            string vLog = FilePath("scanner.log");
            return File.Exists(vLog) ? new FileInfo(vLog).Length : 0;
        }

        /// <summary>What the program logged since aOffset (a LogLength taken earlier).</summary>
        public string LogSince(long aOffset)
        {
            using (FileStream vStream = new FileStream(FilePath("scanner.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                vStream.Seek(aOffset, SeekOrigin.Begin);
                return new StreamReader(vStream).ReadToEnd();
            }
        }

        /// <summary>
        /// Edits a grid cell through its editor's EditValueChanging handler, as the grid does (aSender is the
        /// editor); the row takes the value unless the handler cancelled. False when it cancelled.
        /// </summary>
        public bool EditCell(string aHandler, DataRow aRow, string aColumn, object aNewValue, object aSender = null)
        {
            return Ui(() =>
            {
                DevExpress.XtraEditors.Controls.ChangingEventArgs vArgs = new DevExpress.XtraEditors.Controls.ChangingEventArgs(aRow[aColumn], aNewValue);
                Call(aHandler, aSender, vArgs);
                if (!vArgs.Cancel)
                    aRow[aColumn] = aNewValue;
                return !vArgs.Cancel;
            });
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
            public void RequestGroups()
        {
            Ui(() => Screen.ExecuteInController_Dispatcher(TScannerUIActions.ScanGroups_Request, new Groups()));
        }

        public Group Listed(string aName)
        {
            Groups vGroups = (Groups)Ui(() => GroupList.Groups);
            return vGroups == null ? null : vGroups.FGroupCollection.FirstOrDefault(g => g.GroupName == aName);
        }

        /// <summary>A job of the listed group is busy (e.g. its SQL list still loading): the screen refuses a group change then.</summary>
        public bool AnyJobBusy()
        {
            string vColumn = ((DataColumn)Field("colJobProcessing")).ColumnName;
            return Jobs.Rows.Cast<DataRow>().Any(r => r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached
                && ((System.Collections.ICollection)r[vColumn].GetType().GetProperty("ListOfElement").GetValue(r[vColumn])).Count > 0);
        }

        /// <summary>Selects the group in the group list, as a click does, and waits for its aJobCount jobs.</summary>
        public Group SelectGroup(string aName, int aJobCount)
        {
            WaitFor(() => Listed(aName) != null && !(bool)Field("FIsGettingGroupList"), "group " + aName + " in the list");
            Group vGroup = Listed(aName);
            ListView vList = (ListView)typeof(ucCommonGroupList).GetField("lvGroups", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GroupList);
            WaitFor(() =>
            {
                if (GroupList.SelectedGroup == null || GroupList.SelectedGroup.GroupID != vGroup.GroupID)
                {
                    // The screen refuses the change while a job is busy (a scanned job's SQL list starts loading just
                    // after the scan ends), and keeps the old group: click once it is idle, and again if refused.
                    if (!AnyJobBusy())
                        vList.Items.Cast<ListViewItem>().First(i => ((IGroup)i.Tag).GroupID == vGroup.GroupID).Selected = true;
                    return false;
                }
                return Jobs.Rows.Count == aJobCount && !(bool)Field("FIsGettingScanJobList");
            }, "the jobs of " + aName);
            return (Group)Ui(() => GroupList.SelectedGroup);
        }

        /// <summary>A new group with the given jobs (made as the wizard makes them), selected in the screen.</summary>
        public Group GroupWithJobs(string aName, params CommonScanJob[] aJobs)
        {
            WaitFor(() => GroupList.Groups != null && !(bool)Field("FIsGettingGroupList"), "the group list");
            Group vAdded = AddGroup(aName);
            Ui(() => { GroupList.Groups.AddGroup(vAdded); GroupList.RefreshGroupList(); });   // as the group list does with a group it added
            Group vGroup = SelectGroup(aName, 0);
            CommonScanGroup vAdd = new CommonScanGroup();
            vAdd.GroupID = vGroup.GroupID;
            vAdd.GroupSource = TGroupSource.ScanJobOnDemand;
            vAdd.CommonScanJobs.AddRange(aJobs);
            if (aJobs.Length > 0)
                Ui(() => Screen.ExecuteInController_Dispatcher(TScannerUIActions.ScanJob_Insert, vAdd));
            WaitFor(() => Jobs.Rows.Count == aJobs.Length, "the added jobs");
            return vGroup;
        }

        public static CommonScanJob FileJob(string aPath, TCommonScanJobSubType aSubType)
        {
            CommonScanJob vJob = new CommonScanJob();
            vJob.JobType = TCommonScanJobType.FILE;
            vJob.JobSubType = aSubType;
            vJob.PathORSchema = Path.GetDirectoryName(aPath);
            vJob.Name = Path.GetFileName(aPath);
            return vJob;
        }

        public static CommonScanJob ObjectJob(string aOwner, string aName, TCommonScanJobSubType aSubType)
        {
            CommonScanJob vJob = new CommonScanJob();
            vJob.JobType = TCommonScanJobType.DB_OBJECT;
            vJob.JobSubType = aSubType;
            vJob.PathORSchema = aOwner;
            vJob.Name = aName;
            return vJob;
        }

        public string WriteSource(string aName, string aText)
        {
            File.WriteAllText(FilePath(aName), aText);
            return FilePath(aName);
        }

        public DataRow JobRow(string aName)
        {
            return Ui(() => Jobs.Rows.Cast<DataRow>().First(r => r["colObjectName"].ToString() == aName));
        }

        /// <summary>
        /// Scans the named jobs of the selected group as the screen's scan button does once the licence
        /// check has passed (Action_OnGrid, ScanJob), and waits until none of them is waiting or running.
        /// </summary>
        public void Scan(Group aGroup, params string[] aJobNames)
        {
            Group vRequest = (Group)aGroup.CloneWithoutJobs();
            foreach (string vName in aJobNames)
            {
                DataRow vRow = JobRow(vName);
                ScanJob vJob = new ScanJob();
                vJob.JobID = (int)vRow["colJobID"];
                vJob.JobType = (TCommonScanJobType)vRow["colJobType"];
                vJob.ParsingSchema = vRow["colSchema"].ToString();
                vRequest.ScanJobs.Add(vJob.JobID, vJob);
            }
            Ui(() => Screen.ExecuteInController_Dispatcher(TScannerUIActions.ScanJob_Scan, vRequest));
            WaitFor(() => aJobNames.All(n => Finished(JobRow(n))), "the end of the scan");
        }

        public static bool Finished(DataRow aRow)
        {
            TScanJobStatus vStatus = (TScanJobStatus)Convert.ToInt32(aRow["colStatus"]);
            return vStatus == TScanJobStatus.Completed || vStatus == TScanJobStatus.Aborted || vStatus == TScanJobStatus.FileNotFound
                || vStatus == TScanJobStatus.ObjectNotFound || vStatus == TScanJobStatus.Error;
        }
    }
}

namespace Scanner.Tests
{
    /// <summary>All tests share the one program; it is closed when they are done.</summary>
    [CollectionDefinition("Scanner")]
    public class ScannerCollection : ICollectionFixture<ScannerShutdown> { }

    public class ScannerShutdown : IDisposable
    {
        public void Dispose() { ScannerApp.Shutdown(); }
    }
}
