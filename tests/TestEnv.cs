using System;
using System.Collections.Generic;
using System.IO;
using Activation;
using CommonTypes;
using Data;
using DataGetLog;
using DataGetter;
using Utility;
using Views;

// Mono's WinForms crashes when controls are made on several test threads at once, and the
// program's singletons are shared, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Builds the program's singletons once, as the start does, in a temporary data folder and
    /// under a fresh registry key, past the activation dialog.
    /// </summary>
    public static class TestEnv
    {
        class TestAppDefines : AppDefinesBase
        {
            public TestAppDefines() : base(Guid.NewGuid().ToString()) { }
            public override string dataFolderHome { get { return folder + "\\"; } }
            // Nothing listens on the discard port, so a report is refused at once.
            public override string reportApiUrl { get { return "http://127.0.0.1:9/"; } }
        }

        class LogMonitor : IAgentMonitor
        {
            public void outputLog(string txt) { logs.Add(txt); }
            public void setProgress(SourceWebSite site, ProgressInfo info) { }
        }

        public static readonly string folder = Path.Combine(Path.GetTempPath(), "cic_tests_" + Guid.NewGuid().ToString("N"));
        public static readonly List<string> logs = new List<string>();
        public static readonly IAgentMonitor monitor = new LogMonitor();
        public static DataGetLogAPI dataGetLog;
        public static MainWindow mainWindow;
        static readonly object s_lock = new object();

        public static DataAPI init()
        {
            // A control made on a test's thread would install WinForms' context there, and the
            // collection threads would then post their completion to a thread that never pumps
            // messages; without it they complete on the pool, as the message loop does for them.
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
            lock (s_lock)
            {
                if (DataAPI.instance == null)
                {
                    Directory.CreateDirectory(folder);
                    var appDefines = new TestAppDefines();
                    var activation = new ActivationValuesTest(new RegistryUtl(appDefines.appGUID));
                    // The activation dialog stores the user before anything else is written.
                    activation.userName = "user@example.com";
                    activation.activateState = ActivationState.standard;
                    ActivationValuesBase.instance = activation;
                    // The rest in the order Program.Main takes, with the monitor that records the log.
                    MainData.init(appDefines);
                    mainWindow = new MainWindow();
                    // The window's Load makes the data folder and starts reading the bundled postal
                    // codes; it is not shown here.
                    Directory.CreateDirectory(Path.GetDirectoryName(appDefines.saveUIFilePath));
                    ZipCodeGetter.init();
                    ViewAPI.init(mainWindow, monitor);
                    new DataAPI(activation, appDefines, MainData.instance, monitor);
                    dataGetLog = new DataGetLogAPI(Path.Combine(folder, "datagetlog.dat"), Path.Combine(folder, "csv"));
                }
                return DataAPI.instance;
            }
        }
    }
}
