using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BasicWidget;
using CommonTypes;
using Data;
using DataGetter;
using Utility;
using Views;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The jobs on the collected data: search and export, import, clear, history, settings, the
    /// collection log, exit and the developer menu. Where a control first asks through a modal
    /// box or a file dialog, the test goes on below it, with what the user would have answered.
    /// </summary>
    public class DataJobsTests
    {
        /// <summary>
        /// Exports are written in Shift_JIS, so every read back uses the same encoding.
        /// </summary>
        static readonly Encoding sjis = Encoding.GetEncoding("Shift_JIS");

        static CompanyInfo company(string name, string tel, SourceWebSite site, string fax = null, string mail = null, string url = null)
        {
            var info = new CompanyInfo(site);
            info.name = name;
            info.address = "東京都千代田区丸の内1-1-1";
            info.tel = tel;
            info.fax = fax;
            info.mail = mail;
            info.url = url;
            return info;
        }

        static T field<T>(object owner, string name)
        {
            return (T)LicenceTests.field(owner, name);
        }

        /// <summary>
        /// Runs the action while a user reads each message box it shows and presses OK; returns
        /// the boxes as "caption:text".
        /// </summary>
        static List<string> withMessages(Action action)
        {
            var messages = new List<string>();
            LicenceTests.withUser(action, f =>
            {
                // Only forms with a private msgbox_text field count as message boxes; any other
                // form is left open.
                var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text == null) return;
                messages.Add(f.Text + ":" + text.GetValue(f));
                // Closing the box stands for pressing OK.
                f.Close();
            });
            return messages;
        }

        static void showSites(params SourceWebSite[] sites)
        {
            // ToArray takes the missing sites first, since addVisibleSite changes visibleSites
            // while it would still be enumerated.
            foreach (var site in sites.Except(DataAPI.visibleSites).ToArray()) DataAPI.addVisibleSite(site);
        }

        static string[] savedDataFiles()
        {
            return Directory.GetFiles(DataAPI.instance.appDefines.companyInfosSaveFolder);
        }

        /// <summary>
        /// The live count once the page's worker has finished.
        /// </summary>
        static string targetNum(LocalSearchPageView page)
        {
            var label = field<Label>(page, "lblTargetNum");
            var worker = field<BackgroundWorker>(page, "m_worker");
            // The label is set from a BackgroundWorker. Waiting until it is idle and the text ends
            // in 件 avoids reading a stale or half-written count.
            DataGetterTests.pump(() => !worker.IsBusy && label.Text.EndsWith("件"));
            return label.Text;
        }

        /// <summary>
        /// Queues the company request that Journal Network's start button makes for 東京都 on the
        /// site stand-in, and waits until its run has finished.
        /// </summary>
        static void collectJournalNetwork()
        {
            var request = new DataRequestJournalNetwork(DataGetterTests.sitePanel(SourceWebSite.JournalNetwork), DataType.CompanyInfo, "http://www.job-j.net/search/tokyo/", "東京都");
            // enqueueDataRequest returns false when the request is not accepted.
            DataGetterTests.run(() => Assert.True(DataGetAgent.instance.enqueueDataRequest(request)));
        }

        [Fact]
        public void SearchPageCountsWhatItsConditionsLeaveAndTheTrialExportIsSortedUnderTheTrialBlock()
        {
            var api = TestEnv.init();
            showSites(SourceWebSite.Itp, SourceWebSite.Rakuten);
            var target = company("青葉商事株式会社", "03-1000-0001", SourceWebSite.Itp, "03-1000-0002", "a@aoba.example.jp", "http://aoba.example.jp");
            var noFax = company("緑商事株式会社", "03-2000-0001", SourceWebSite.Itp);
            var otherSite = company("白山商事株式会社", "03-3000-0001", SourceWebSite.Rakuten, "03-3000-0002");
            var old = company("黒田商事株式会社", "03-4000-0001", SourceWebSite.Itp, "03-4000-0002");
            // A 2000 date falls before the start date of yesterday, so this company drops out.
            old.date = new DateTime(2000, 1, 1);
            var noKeyword = company("赤坂工業株式会社", "03-5000-0001", SourceWebSite.Itp, "03-5000-0002", null, "http://akasaka.example.jp");
            // The list is out of order on purpose: the export below has to put 青葉 first and 緑
            // last.
            MainData.instance.companyInfos = new List<CompanyInfo> { noFax, otherSite, old, noKeyword, target };

            var page = new LocalSearchPageView();
            using (var form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                Assert.Equal("5件", targetNum(page));

                // 条件を絞り込んで出力: FAX, iタウンページ, from yesterday, keyword 商事.
                field<RadioButton>(page, "rdbtnSearch").Checked = true;
                field<CheckBox>(page, "chbxFax").Checked = true;
                var sites = field<CheckedListBox>(page, "chlistSourceSite");
                sites.SetItemChecked(sites.Items.IndexOf(SourceWebSite.Itp), true);
                var start = field<DateTimePicker>(page, "dateStart");
                start.Checked = true;
                start.Value = DateTime.Today.AddDays(-1);
                field<TextBox>(page, "txtSimpleKeyword").Text = "商事";
                // Only target passes all four conditions: noFax has no fax, otherSite is Rakuten,
                // old predates the start date and noKeyword lacks 商事.
                Assert.Equal("1件", targetNum(page));
                Assert.Same(target, Assert.Single(field<List<CompanyInfo>>(page, "m_searchedInfos")));

                // 全データを出力, exported by a trial as FileAPI does where Excel is absent, which
                // Mono's missing COM counts as.
                field<RadioButton>(page, "rdbtnAll").Checked = true;
                Assert.Equal("5件", targetNum(page));
                var fileApi = typeof(MainWindow).Assembly.GetType("Views.FileAPI");
                Assert.False((bool)fileApi.GetProperty("canSaveAsXls").GetValue(fileApi.GetProperty("instance").GetValue(null)));
                var path = Path.Combine(TestEnv.folder, "search.csv");
                // isTrial is reset in finally so the following tests see a non-trial licence even
                // if the export throws.
                api.activationValues.isTrial = true;
                try
                {
                    api.saveCompanyInfosToCSV(path, field<List<CompanyInfo>>(page, "m_searchedInfos"), new ProgressDialogDummy(), 50000);
                }
                finally
                {
                    api.activationValues.isTrial = false;
                }
                var lines = File.ReadAllLines(path, sjis);
                // The trial block starts with ▼ on the second line and runs at least until the
                // sixth line, before the header.
                Assert.StartsWith("▼", lines[1]);
                int header = Array.IndexOf(lines, CompanyInfo.getCSVHeaderLineString());
                Assert.True(header > 5);
                // The header plus the five companies make up the end of the file, with nothing
                // after them.
                Assert.Equal(header + 6, lines.Length);
                Assert.StartsWith("\"青葉商事株式会社\"", lines[header + 1]);
                Assert.StartsWith("\"緑商事株式会社\"", lines[header + 5]);
            }
        }

        [Fact]
        public void CsvImportMergesTheRowsIntoTheDataAndSaves()
        {
            var api = TestEnv.init();
            var stored = company("既存商事株式会社", "06-1000-0001", SourceWebSite.Itp);
            var path = Path.Combine(TestEnv.folder, "import.csv");
            // The file holds the stored company again, now with a fax, and one new company.
            api.saveCompanyInfosToCSV(path, new List<CompanyInfo> {
                company("既存商事株式会社", "06-1000-0001", SourceWebSite.Itp, "06-1000-0002"),
                company("新規工業株式会社", "06-2000-0001", SourceWebSite.Rakuten, null, "info@shinki.example.jp") }, new ProgressDialogDummy(), 0);
            MainData.instance.companyInfos = new List<CompanyInfo> { stored };
            int files = savedDataFiles().Length;

            var messages = withMessages(() => api.loadCompanyInfosFromCSV(path, new ProgressDialogDummy()));

            Assert.Equal("読み込み完了:CSVファイルから2件のデータを読み込みました\nその内、新規データは1件でした", Assert.Single(messages));
            // The existing record is updated in place: the same object gets the fax, and no second
            // copy is added.
            Assert.Equal("06-1000-0002", stored.fax);
            var added = MainData.instance.companyInfos[1];
            Assert.Equal(new[] { "新規工業株式会社", "info@shinki.example.jp", "楽天" }, new[] { added.name, added.mail, EnumUtl.getDisplayName(added.mainSource) });
            // The import saved the data once, which adds one data file.
            Assert.Equal(files + 1, savedDataFiles().Length);
            MainData.instance.companyInfos = new List<CompanyInfo>();
            // Reloading from disk gives both companies back, so the merge was saved, not just kept
            // in memory.
            Assert.True(api.loadCompanyInfosData());
            Assert.Equal(2, MainData.instance.companyInfos.Count);
        }

        [Fact]
        public void CsvImportRefusesAFileWithAnUnknownHeader()
        {
            var api = TestEnv.init();
            var path = Path.Combine(TestEnv.folder, "unknown.csv");
            File.WriteAllText(path, "\"会社名\",\"電話番号\",\"担当者\"\r\n\"株式会社テスト\",\"03-0000-0000\",\"山田\"\r\n", sjis);
            var stored = company("既存商事株式会社", "06-1000-0001", SourceWebSite.Itp);
            MainData.instance.companyInfos = new List<CompanyInfo> { stored };
            int files = savedDataFiles().Length;

            var messages = withMessages(() => api.loadCompanyInfosFromCSV(path, new ProgressDialogDummy()));

            Assert.Equal("読み込みエラー:Urizoで収集したCSVファイルを選択してください。\r\n収集後、変更を加えたファイルは読み込めませんのでご注意ください。", Assert.Single(messages));
            // A refused file merges nothing and writes no data file.
            Assert.Same(stored, Assert.Single(MainData.instance.companyInfos));
            Assert.Equal(files, savedDataFiles().Length);
        }

        [Fact]
        public void ClearedDataIsWhatTheNextStartLoads()
        {
            var api = TestEnv.init();
            MainData.instance.companyInfos = new List<CompanyInfo> { company("株式会社テスト", "03-1234-5678", SourceWebSite.Itp) };
            api.saveData_CompanyInfos();

            // データクリア, answered Yes.
            MainData.instance.clearData();
            // Saving the cleared list is what makes the clear last past a restart.
            api.saveData_CompanyInfos();

            MainData.instance.companyInfos = new List<CompanyInfo> { company("株式会社メモリ", "03-0000-0001", SourceWebSite.Itp) };
            Assert.True(api.loadCompanyInfosData());
            // The saved empty list replaces what is in memory.
            Assert.Empty(MainData.instance.companyInfos);
            // After two saves only one data file remains.
            Assert.Single(savedDataFiles());
        }

        [Fact]
        public void StartLoadsTheNewestReadableDataFileAndSetsABrokenNewerOneAside()
        {
            var api = TestEnv.init();
            MainData.instance.companyInfos = new List<CompanyInfo> { company("株式会社テスト", "03-1234-5678", SourceWebSite.Itp) };
            api.saveData_CompanyInfos();
            var broken = Path.Combine(api.appDefines.companyInfosSaveFolder, "2099_01_01_0.dat");
            // The JSON is cut off, and the newer write time makes this file the first one tried.
            File.WriteAllText(broken, "{\"mainCompanyInfos\":[");
            File.SetLastWriteTime(broken, DateTime.Now.AddMinutes(1));
            MainData.instance.companyInfos = new List<CompanyInfo>();

            bool loadedNewest = true;
            var messages = withMessages(() => loadedNewest = api.loadCompanyInfosData());

            // False makes the start offer the CSV import.
            Assert.False(loadedNewest);
            Assert.StartsWith("読み込み結果:", Assert.Single(messages));
            Assert.Equal("株式会社テスト", Assert.Single(MainData.instance.companyInfos).name);
            // The unreadable file is moved into a failed subfolder rather than deleted.
            Assert.True(File.Exists(Path.Combine(api.appDefines.companyInfosSaveFolder, "failed", "2099_01_01_0.dat")));
        }

        [Fact]
        public void HistoryDialogListsAFinishedCollectionKeptForTheNextStart()
        {
            var api = TestEnv.init();
            collectJournalNetwork();
            var result = api.dataGetResultCollection.dataGetResults[0];

            using (var dialog = new DataGetResultDialog())
            {
                dialog.updateView();
                var row = field<ListView>(dialog, "listView1").Items[0];
                // The run collects three companies, so the count column is 3.
                Assert.Equal(new[] { result.time.ToString(), EnumUtl.getDisplayName(SourceWebSite.JournalNetwork), result.requestExpression, "3", result.newDataNum.ToString() },
                             row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            }
            // A new collection read from the file shows the result was kept for the next start.
            var kept = new DataGetResultCollection(api.appDefines.saveResultFileName).dataGetResults[0];
            Assert.Equal(new object[] { result.time.ToString(), SourceWebSite.JournalNetwork, result.requestExpression, 3 }, new object[] { kept.time.ToString(), kept.site, kept.requestExpression, kept.getDataNum });
        }

        [Fact]
        public void SettingsAreSavedWithTheUiFileReadBackAndBoundCollection()
        {
            var api = TestEnv.init();
            showSites(SourceWebSite.Itp);
            int got = api.activationValues.getGotNum(SourceWebSite.Itp);
            using (var dialog = new ApplicationSettingsDialog(api.applicationSettings))
            {
                var grid = field<DataGridView>(dialog, "dgvLimits");
                var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (SourceWebSite)r.Tag == SourceWebSite.Itp);
                // Setting the limit to got + 2 leaves room for exactly two more Itp companies.
                row.Cells[field<DataGridViewColumn>(dialog, "clmLimit").Index].Value = got + 2;
                field<CheckBox>(dialog, "chbxOptionFax").Checked = true;
                field<CheckBox>(dialog, "chbxOptionMail").Checked = true;
                ViewsTests.click(field<object>(dialog, "btnOK"));
            }
            try
            {
                // Exit, then the next start.
                ViewAPI.instance.saveUIFile();
                // These values are overwritten before loading, so the asserts can only pass if
                // they come from the UI file.
                api.applicationSettings.setLimitNum(SourceWebSite.Itp, 1000000);
                api.applicationSettings.enableOptionFax = api.applicationSettings.enableOptionMail = false;
                ViewAPI.instance.loadUIFile();
                Assert.Equal(new[] { got + 2, 1, 1 }, new[] { api.applicationSettings.getSettingLimitNum(SourceWebSite.Itp),
                    Convert.ToInt32(api.applicationSettings.enableOptionFax), Convert.ToInt32(api.applicationSettings.enableOptionMail) });

                MainData.instance.companyInfos = new List<CompanyInfo>();
                int added;
                MainData.instance.addData(Enumerable.Range(0, 4).Select(i => company("上限商事" + i, "03-7000-000" + i, SourceWebSite.Itp)).ToList(), out added, true, null);
                // Of the four companies only two fit under the limit; the rest are refused and the
                // limit message is logged.
                Assert.Equal(2, added);
                Assert.Contains(TestEnv.logs, l => l.Contains("設定されている上限数に達しました"));
            }
            finally
            {
                // The defaults are restored in finally so a failing assert does not leave the
                // limit or the options set for later tests.
                api.applicationSettings.setLimitNum(SourceWebSite.Itp, 1000000);
                api.applicationSettings.enableOptionFax = api.applicationSettings.enableOptionMail = false;
            }
        }

        [Fact]
        public void CollectionLogWritesTheRunsCsvAndItsClearEmptiesLogAndFolder()
        {
            TestEnv.init();
            var log = TestEnv.dataGetLog;
            collectJournalNetwork();

            var csv = log.dataGetResults[0].csvPaths.Single();
            Assert.Equal(log.csvFolderPath, Path.GetDirectoryName(csv));
            // The three collected companies plus the header line make four lines.
            Assert.Equal(4, File.ReadAllLines(csv, sjis).Length);

            // 履歴データのクリア, answered OK.
            log.clearAll();
            Assert.Empty(log.dataGetResults);
            Assert.Empty(Directory.GetFileSystemEntries(log.csvFolderPath));
        }

        [Fact]
        public void ExitWithNoCompaniesSavesAHeaderOnlyCsvAndTheUiFile()
        {
            var api = TestEnv.init();
            MainData.instance.companyInfos = new List<CompanyInfo>();
            var uiFile = api.appDefines.saveUIFilePath;
            // The UI file is deleted first so that File.Exists below proves this save wrote it.
            if (File.Exists(uiFile)) File.Delete(uiFile);

            // The closing question answered Yes: FileAPI.saveAllCompanyInfoToCSV(0) below its save dialog.
            var path = Path.Combine(TestEnv.folder, "all.csv");
            api.saveCompanyInfosToCSV(path, MainData.instance.companyInfos, new ProgressDialogDummy(), 0);
            ViewAPI.instance.saveUIFile();

            Assert.Equal(path, Assert.Single(api.saveFilePaths));
            // An empty list still writes the header line.
            Assert.Equal(new[] { CompanyInfo.getCSVHeaderLineString() }, File.ReadAllLines(path, sjis));
            Assert.True(File.Exists(uiFile));
        }

        [Fact]
        public void DeveloperMenuAddsDummyDataAndReregistersThroughTheChecks()
        {
            var api = TestEnv.init();
            MainData.instance.companyInfos = new List<CompanyInfo>();
            field<ToolStripMenuItem>(TestEnv.mainWindow, "ダミーデータ追加ToolStripMenuItem").PerformClick();
            Assert.Equal(10000, MainData.instance.companyInfos.Count);
            // Names are zero-padded to five digits, so index 9999 is dummy09999.
            Assert.Equal("dummy09999", MainData.instance.companyInfos[9999].name);

            // Each record is cleared and added again as a newly collected one, counted for its site.
            var stored = company("株式会社再登録", "03-8000-0001", SourceWebSite.Itp);
            MainData.instance.companyInfos = new List<CompanyInfo> { stored };
            int got = api.activationValues.getGotNum(SourceWebSite.Itp);
            field<ToolStripMenuItem>(TestEnv.mainWindow, "データ最登録ToolStripMenuItem").PerformClick();
            // The same object stays in the list and is counted once more for its site.
            Assert.Same(stored, Assert.Single(MainData.instance.companyInfos));
            Assert.Equal(got + 1, api.activationValues.getGotNum(SourceWebSite.Itp));
        }
    }
}
