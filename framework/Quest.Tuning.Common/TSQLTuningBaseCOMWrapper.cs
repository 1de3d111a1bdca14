using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Quest.Tuning.Common
{
    /// <summary>An engine: runs one command XML and hands each of its messages to aOnMessage.</summary>
    public abstract class TSQLTuningBaseCOMWrapper
    {
        /// <summary>
        /// Runs aCommandXML; aOnMessage gets every engine message (one XML document each) in order
        /// and returns "Abort" to make the engine stop early (anything else: go on). Returns when
        /// the command is done.
        /// </summary>
        public abstract void Execute(string aCommandXML, Func<string, string> aOnMessage);
    }

    /// <summary>
    /// An engine held in an assembly (FPathedEngine, relative to the program's folder) that holds
    /// the public class QTScanLib.TScanEngine with Execute(string, Func&lt;string, string&gt;).
    /// </summary>
    public class TWinSQLTuningBaseCOMWrapper : TSQLTuningBaseCOMWrapper
    {
        private const string C_EngineType = "QTScanLib.TScanEngine";

        protected string FPathedEngine;

        private readonly object FLoadLock = new object();
        private object FEngine;
        private MethodInfo FExecute;

        public TWinSQLTuningBaseCOMWrapper()
        {
        }

        public override void Execute(string aCommandXML, Func<string, string> aOnMessage)
        {
            lock (FLoadLock)
            {
                if (FEngine == null)
                    Load();
            }
            try
            {
                FExecute.Invoke(FEngine, new object[] { aCommandXML, aOnMessage });
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException ?? ex).Throw();
            }
        }

        private void Load()
        {
            string vPath = (FPathedEngine ?? "").Replace('\\', '/');
            while (vPath.StartsWith("./"))
                vPath = vPath.Substring(2).TrimStart('/');
            if (!Path.IsPathRooted(vPath))
                vPath = Path.Combine(Path.GetDirectoryName(typeof(TWinSQLTuningBaseCOMWrapper).Assembly.Location), vPath);

            Assembly vAssembly = Assembly.LoadFrom(vPath);
            Type vType = vAssembly.GetType(C_EngineType, true);
            MethodInfo vExecute = vType.GetMethod("Execute", new Type[] { typeof(string), typeof(Func<string, string>) });
            if (vExecute == null)
                throw new MissingMethodException(C_EngineType, "Execute");
            FEngine = Activator.CreateInstance(vType);
            FExecute = vExecute;
        }
    }
}
