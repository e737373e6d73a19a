using System;
using System.Windows.Forms;
using Activation;
using Data;
using DataGetLog;
using Utility;

namespace Views
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント. 各APIは依存する順に作る.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or WinForms throws.
            Application.SetCompatibleTextRenderingDefault(false);

            RegistryUtl registry = new RegistryUtl(AppDefines.kAppGuid);
            AppDefines appDefines = new AppDefines();
            ActivationValuesTest activationValues = new ActivationValuesTest(registry);
            // This is set before MainData and the windows are built, since widgets such as
            // BlockPanelByCource read ActivationValuesBase.instance.
            ActivationValuesBase.instance = activationValues;
            MainData.init(appDefines);

            MainWindow mainWindow = new MainWindow();
            ViewAPI.init(mainWindow);
            // The new DataAPI is not stored here; it is reached afterwards through
            // DataAPI.instance.
            new DataAPI(activationValues, appDefines, MainData.instance, ViewAPI.instance.agentMonitor);
            // 収集ログは DataGetAgent を購読するので ViewAPI.init の後に作る
            mainWindow.m_dataGetLog = new DataGetLogAPI(appDefines.dataGetLogFilePath, appDefines.companyInfoCsvFolder);

            Application.Run(mainWindow);
        }
    }
}
