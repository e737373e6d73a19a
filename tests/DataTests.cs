using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using BasicWidget;
using CommonTypes;
using Data;
using Xunit;

namespace Tests
{
    public class DataTests
    {
        /// <summary>
        /// Only name and tel vary between calls, and the source site is always Itp, so tests tell
        /// companies apart by these two fields.
        /// </summary>
        static CompanyInfo company(string name, string tel)
        {
            var info = new CompanyInfo(SourceWebSite.Itp);
            info.name = name;
            info.address = "東京都千代田区丸の内1-1-1";
            info.tel = tel;
            info.mail = "info@example.co.jp";
            return info;
        }

        [Fact]
        public void CompanyDataFileSavesAndLoadsMainDataList()
        {
            var api = TestEnv.init();
            MainData.instance.companyInfos = new List<CompanyInfo> { company("株式会社テスト", "03-1234-5678") };
            api.saveData_CompanyInfos();
            // The list is emptied before loading, so the later asserts pass only if the company
            // comes back from the saved file.
            MainData.instance.companyInfos = new List<CompanyInfo>();

            Assert.True(api.loadCompanyInfosData());

            var loaded = Assert.Single(MainData.instance.companyInfos);
            Assert.Equal("株式会社テスト", loaded.name);
            Assert.Equal("03-1234-5678", loaded.tel);
        }

        [Fact]
        public void CsvHasHeaderAndOneRowPerCompany()
        {
            var api = TestEnv.init();
            var path = Path.Combine(TestEnv.folder, "out.csv");
            var info = company("株式会社テスト", "03-1234-5678");
            info.memo = "担当は\"山田\"";
            api.saveCompanyInfosToCSV(path, new List<CompanyInfo> { info }, new ProgressDialogDummy(), 0);

            // The CSV is read back as Shift_JIS, the encoding the Japanese header and values are
            // expected in.
            var lines = File.ReadAllLines(path, Encoding.GetEncoding("Shift_JIS"));
            Assert.Equal("\"会社名\",\"郵便番号\",\"住所\",\"電話番号\",\"FAX\",\"メール\",\"URL\",\"データ元\",\"業種\",\"コメント\",\"日付\",\"メモ\"", lines[0]);
            Assert.StartsWith("\"株式会社テスト\",", lines[1]);
            Assert.Contains("\"03-1234-5678\"", lines[1]);
            Assert.Contains("\"info@example.co.jp\"", lines[1]);
            // A quote in a value would end its field early, so it is dropped.
            Assert.EndsWith(",\"担当は山田\"", lines[1]);
            // Header plus one row, so nothing else is written for a single company.
            Assert.Equal(2, lines.Length);
        }

        [Fact]
        public void CsvSplitsAtThreshold()
        {
            var api = TestEnv.init();
            var path = Path.Combine(TestEnv.folder, "div.csv");
            var infos = Enumerable.Range(0, 3).Select(i => company("会社" + i, "03-0000-000" + i)).ToList();
            // A threshold of 2 with 3 companies gives two files named with _0 and _1 suffixes:
            // header plus 2 rows (3 lines), then header plus 1 row (2 lines).
            api.saveCompanyInfosToCSV(path, infos, new ProgressDialogDummy(), 2);

            Assert.Equal(new[] { "div_0.csv", "div_1.csv" }, api.saveFilePaths.Select(Path.GetFileName).ToArray());
            Assert.Equal(3, File.ReadAllLines(api.saveFilePaths[0], Encoding.GetEncoding("Shift_JIS")).Length);
            Assert.Equal(2, File.ReadAllLines(api.saveFilePaths[1], Encoding.GetEncoding("Shift_JIS")).Length);
        }

        [Fact]
        public void AddDataMergesSameCompanyAndStopsAtTrialAllowance()
        {
            var api = TestEnv.init();
            var existing = company("既存株式会社", "06-9999-0000");
            existing.mail = null;
            MainData.instance.companyInfos = new List<CompanyInfo> { existing };
            // Trial mode is switched back in finally, so a failing assert doesn't leave later
            // tests running as trial.
            api.activationValues.isTrial = true;
            try
            {
                int added;
                // Same tel as the existing entry under a different spelling of the name; it is
                // merged, filling the existing entry's null mail instead of adding a row.
                var data = new List<CompanyInfo> { company("既存(株)", "06-9999-0000") };
                data.AddRange(Enumerable.Range(0, 105).Select(i => company("会社" + i, "06-1111-" + (1000 + i))));
                MainData.instance.addData(data, out added, true, null);

                Assert.Equal("info@example.co.jp", existing.mail);
                // 105 offered and 100 added leaves an allowance of 0, so the asserts expect a
                // trial allowance of 100 for Itp; the count is 1 existing plus 100.
                Assert.Equal(100, added);
                Assert.Equal(101, MainData.instance.companyInfos.Count);
                Assert.Equal(0, api.activationValues.remainAllowedGetNumOnTrial(SourceWebSite.Itp));
            }
            finally
            {
                api.activationValues.isTrial = false;
            }
        }

        [Fact]
        public void UiFileKeepsSettingsAndConvertsOldPerSiteLists()
        {
            var api = TestEnv.init();
            var path = Path.Combine(TestEnv.folder, "savedata.dat");
            // The C# and JSON escapes leave one backslash, so fullPath is 製造業\食品. The empty
            // townwork list yields no entry.
            File.WriteAllText(path, "{\"itpIndustryNodeDatas\":[{\"fullPath\":\"製造業\\\\食品\",\"tag\":\"A01\"}],\"townworkAddressNodeDatas\":[]}");

            api.loadData_UI(path);
            var converted = Assert.Single(api.treeNodeSaveDatas);
            Assert.Equal(SourceWebSite.Itp, converted.site);
            Assert.Equal(DataType.Industry, converted.dataType);
            Assert.Equal("食品", converted.nodeCollectionData[0].Nodes[0].Text);

            api.applicationSettings.setLimitNum(SourceWebSite.Rakuten, 5);
            // Saving 5 and changing it to 7 before reloading proves the load overwrites the
            // in-memory setting.
            api.saveData_UI(path);
            api.applicationSettings.setLimitNum(SourceWebSite.Rakuten, 7);
            api.loadData_UI(path);
            Assert.Equal(5, api.applicationSettings.getSettingLimitNum(SourceWebSite.Rakuten));
            // The round trip keeps exactly one tree entry, with no copy added from the old
            // per-site list.
            Assert.Equal(SourceWebSite.Itp, Assert.Single(api.treeNodeSaveDatas).site);

            // Settings saved without per-site limits read as no limit.
            File.WriteAllText(path, "{\"applicationSettings\":{\"enableOptionFax\":false}}");
            api.loadData_UI(path);
            Assert.Equal(1000000, api.applicationSettings.getSettingLimitNum(SourceWebSite.Rakuten));
        }
    }
}
