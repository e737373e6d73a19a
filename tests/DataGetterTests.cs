using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BasicWidget;
using CommonTypes;
using Data;
using DataGetter;
using Views;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Collections run from DataGetAgent over the site stand-in (stubs/sites), which the tests
    /// reach through http_proxy. Each group of sites keeps its tests in a file of its own.
    /// </summary>
    public partial class DataGetterTests
    {
        internal static void run(Action enqueue)
        {
            using (var finished = new ManualResetEventSlim())
            {
                EventHandler<DataGetThreadEventArgs> handler = (s, e) => finished.Set();
                DataGetAgent.instance.finishingOneThread += handler;
                try
                {
                    enqueue();
                    Assert.True(finished.Wait(TimeSpan.FromSeconds(60)), "the collection did not finish");
                }
                finally
                {
                    DataGetAgent.instance.finishingOneThread -= handler;
                }
            }
        }

        /// <summary>
        /// The panel the site-selection page opens for a site; an option site is first enabled
        /// the way the activation answer enables it.
        /// </summary>
        internal static DataGetterPanelBase sitePanel(SourceWebSite site)
        {
            if (DataAPI.isOptionSite(site))
                DataAPI.setEnableSitesOnCustom(site.ToString());
            return (DataGetterPanelBase)DataGetterPanelFactory.createDataGetterPanel(site);
        }

        /// <summary>
        /// Checks the run's result, the newest in the history (all companies new), and its log
        /// entry, and returns the log's CSV, which holds the run's companies once they have left
        /// MainData.
        /// </summary>
        internal static string collectedCsv(DataAPI api, SourceWebSite site, int count)
        {
            var result = api.dataGetResultCollection.dataGetResults[0];
            Assert.Equal(site, result.site);
            Assert.Equal(count, result.getDataNum);
            Assert.Equal(count, result.newDataNum);
            var log = TestEnv.dataGetLog.dataGetResults[0];
            Assert.Equal(site, log.site);
            Assert.DoesNotContain(MainData.instance.companyInfos, c => c.sourceSites.Contains(site));
            return File.ReadAllText(log.csvPaths.Single(), Encoding.GetEncoding("Shift_JIS"));
        }

        /// <summary>
        /// The CSV line of a company: the name, then postal code, address, phone, fax, mail.
        /// </summary>
        internal static string line(string csv, string name)
        {
            return csv.Split('\n').Single(l => l.StartsWith("\"" + name + "\","));
        }

        /// <summary>
        /// Presses the panel's start button and waits until its requests have run.
        /// </summary>
        internal static void clickStart(DataGetterPanelBase panel)
        {
            var start = LicenceTests.field(panel, "btnGetData");
            run(() => ViewsTests.click(start));
        }

        [Fact]
        public void JournalNetworkPanelFetchesAreaListAndCollectsIntoMainDataAndLog()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.JournalNetwork);

            run(() => panel.startGettingTreeData());
            TreeNode kanto = Assert.Single(panel.getTreeNodeData(DataType.Address).Cast<TreeNode>());
            Assert.Equal("関東", kanto.Text);
            Assert.Equal(new[] { "東京都", "神奈川県" }, kanto.Nodes.Cast<TreeNode>().Select(n => n.Text));
            TreeNode tokyo = kanto.Nodes[0];
            Assert.Equal("http://www.job-j.net/search/tokyo/", tokyo.Tag);

            int logCount = TestEnv.dataGetLog.dataGetResults.Count;
            tokyo.Checked = true;
            clickStart(panel);

            // Three companies over two list pages, all new to MainData; the run's log then moves
            // them into its CSV.
            string csv = collectedCsv(api, SourceWebSite.JournalNetwork, 3);
            Assert.Equal(logCount + 1, TestEnv.dataGetLog.dataGetResults.Count);
            Assert.Equal(3, TestEnv.dataGetLog.dataGetResults[0].dataNum);
            // The postal code of an address missing from the bundled list comes from the
            // postcode search, which the stand-in serves too.
            Assert.Contains("\"〒101-0041\",\"東京都千代田区神田2-2-2\",\"03-3333-4444\",\"03-3333-4445\",\"jinji@kanda.example.jp\"", line(csv, "有限会社神田印刷"));
            Assert.Contains("\"〒100-0005\",\"東京都千代田区丸の内1-1-1\"", csv);
            Assert.Contains("株式会社日本橋フーズ", csv);
        }

        [Fact]
        public void CompanyRequestAtLicenceLimitFetchesNothing()
        {
            var api = TestEnv.init();
            int remain = api.activationValues.remainGettableNum;
            api.activationValues.remainGettableNum = 0;
            try
            {
                var request = new DataRequestJournalNetwork(sitePanel(SourceWebSite.JournalNetwork), DataType.CompanyInfo, "http://www.job-j.net/search/tokyo/", "東京都");
                request.getData();
                Assert.Null(request.gotData);
                Assert.Contains(TestEnv.logs, l => l.Contains("取得上限に達しました"));
            }
            finally
            {
                api.activationValues.remainGettableNum = remain;
            }
        }

        [Fact]
        public void OcrReadsNumberDrawnWithReferenceGlyphsAndDropsUnknownGlyph()
        {
            // The getter's own reference glyphs, as DataGetterForBusinessMall registers them.
            var resources = new ResourceManager("DataGetter.Properties.Resources", typeof(DataGetAgent).Assembly);
            var ocr = new OCR.OcrAPI();
            var glyphs = new Dictionary<char, Bitmap>();
            foreach (char c in "0123456789-")
            {
                glyphs[c] = (Bitmap)resources.GetObject("bm_ref" + (c == '-' ? "_" : c.ToString()));
                ocr.referencePatterns.Add(glyphs[c], c.ToString());
            }

            // A filled box stands for a character that has no pattern.
            const string text = "03-1234#5678";
            using (var image = new Bitmap(4 + text.Length * 12, 20))
            {
                using (var g = Graphics.FromImage(image))
                {
                    g.Clear(Color.White);
                }
                for (int i = 0; i < text.Length; i++)
                {
                    for (int x = 0; x < 10; x++)
                        for (int y = 0; y < 14; y++)
                            image.SetPixel(2 + i * 12 + x, 3 + y, text[i] == '#' || glyphs[text[i]].GetPixel(x, y).R < 128 ? Color.Black : Color.White);
                }
                Assert.Equal("03-12345678", ocr.recognize(image));
            }
        }
    }
}
