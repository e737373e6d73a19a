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
            lock (s_lock)
            {
                if (DataAPI.instance == null)
                {
                    // MainWindow's load makes the data folder, where the history is saved.
                    Directory.CreateDirectory(Path.Combine(folder, "data"));
                    var appDefines = new TestAppDefines();
                    var activation = new ActivationValuesTest(new RegistryUtl(appDefines.appGUID));
                    // The activation dialog stores the user before anything else is written.
                    activation.userName = "user@example.com";
                    activation.activateState = ActivationState.standard;
                    ActivationValuesBase.instance = activation;
                    // The rest in the order Program.Main takes, with the monitor that records the log.
                    MainData.init(appDefines);
                    mainWindow = new MainWindow();
                    ViewAPI.init(mainWindow, monitor);
                    new DataAPI(activation, appDefines, MainData.instance, monitor);
                    dataGetLog = new DataGetLogAPI(Path.Combine(folder, "datagetlog.dat"), Path.Combine(folder, "csv"));
                    // MainWindow's load starts loading the bundled postal codes; here from a pool
                    // thread, so the loader reports its end without a WinForms context to pump.
                    System.Threading.Tasks.Task.Run(() => ZipCodeGetter.init()).Wait();
                }
                return DataAPI.instance;
            }
        }
    }
}
