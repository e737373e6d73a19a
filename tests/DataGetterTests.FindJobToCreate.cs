using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CommonTypes;
using Data;
using Views;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The option sites FindJob, DomoNet, Alzo, Yumex and Create, each enabled as the activation
    /// answer enables it: the panel fetches its list from the site stand-in, and its start
    /// button collects the ticked node's companies over list and detail pages.
    /// </summary>
    public partial class DataGetterTests
    {
        static TreeNode[] nodes(TreeNodeCollection collection)
        {
            return collection.Cast<TreeNode>().ToArray();
        }

        [Fact]
        public void FindJobPanelFetchesAreaListAndCollectsOverTwoListPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.FindJob);

            run(() => panel.startGettingTreeData());
            TreeNode kanto = Assert.Single(nodes(panel.getTreeNodeData(DataType.Address)));
            Assert.Equal("関東", kanto.Text);
            Assert.Equal(new[] { "東京都", "神奈川県" }, nodes(kanto.Nodes).Select(n => n.Text));
            TreeNode tokyo = kanto.Nodes[0];
            Assert.Equal("http://www.find-job.net/list/tokyo/1-1-1/", tokyo.Tag);

            tokyo.Checked = true;
            clickStart(panel);

            string csv = collectedCsv(api, SourceWebSite.FindJob, 2);
            // "TEL／FAX" gives the fax the phone number; a "※" note is cut off the address.
            Assert.Contains("\"東京都千代田区丸の内2-1-1\",\"03-2901-1111\",\"03-2901-1111\",\"saiyo@find-seisaku.example.jp\"", line(csv, "株式会社ファインド製作所"));
            Assert.Contains("\"東京都中央区銀座3-2-1\",\"03-2901-2222\",\"\",\"jinji@ginza-job.example.jp\"", line(csv, "有限会社銀座ジョブ企画"));
        }

        [Fact]
        public void DomoNetPanelFetchesAreaListAsIndustryAndCollectsWithCookieGetter()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.DomoNet);

            run(() => panel.startGettingTreeData());
            TreeNode kanto = Assert.Single(nodes(panel.getTreeNodeData(DataType.Industry)));
            Assert.Equal("関東", kanto.Text);
            Assert.Equal(new[] { "東京都", "神奈川県" }, nodes(kanto.Nodes).Select(n => n.Text));
            TreeNode tokyo = kanto.Nodes[0];
            Assert.Equal("http://domonet.jp/tokyo/list.html", tokyo.Tag);

            tokyo.Checked = true;
            clickStart(panel);

            string csv = collectedCsv(api, SourceWebSite.DomoNet, 2);
            Assert.Contains("\"東京都新宿区西新宿1-2-3\",\"03-2902-1111\",\"\",\"info@domo-tsushin.example.jp\"", line(csv, "株式会社ドーモ通信"));
            Assert.Contains("\"神奈川県横浜市西区みなとみらい2-2-2\",\"045-290-2222\",\"045-290-2222\"", line(csv, "株式会社みなと物流"));
        }

        [Fact]
        public void AlzoPanelFetchesAreaOptionsAndPostsTheTickedArea()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.Alzo);

            run(() => panel.startGettingTreeData());
            TreeNode[] areas = nodes(panel.getTreeNodeData(DataType.Address));
            Assert.Equal(new[] { "東京", "大阪" }, areas.Select(n => n.Text));
            Assert.Equal(new[] { "13", "27" }, areas.Select(n => n.Tag));

            areas[0].Checked = true;
            clickStart(panel);

            // The contact block gives the name two lines below its mark when that line names a
            // company, else one line below; the postal code is the one the page gives.
            string csv = collectedCsv(api, SourceWebSite.Alzo, 2);
            Assert.Contains("\"〒100-0014\",\"東京都千代田区永田町1-2-3\",\"03-2903-1111\",\"03-2903-1112\",\"saiyo@alzo-kikaku.example.jp\"", line(csv, "株式会社アルゾ企画"));
            Assert.Contains("\"〒530-0001\",\"大阪府大阪市北区梅田2-3-4\",\"06-2903-2222\"", line(csv, "有限会社オルツ商会"));
        }

        [Fact]
        public void YumexPanelFetchesBothRegionsAndCollectsOverTwoListPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.Yumex);

            run(() => panel.startGettingTreeData());
            TreeNode[] regions = nodes(panel.getTreeNodeData(DataType.Industry));
            Assert.Equal(new[] { "関東", "関西" }, regions.Select(n => n.Text));
            TreeNode osaka = regions[1].Nodes[0];
            Assert.Equal("大阪府", osaka.Text);
            Assert.Equal(new[] { "大阪市北区", "大阪市中央区" }, nodes(osaka.Nodes).Select(n => n.Text));
            TreeNode kita = osaka.Nodes[0];
            Assert.Equal("http://locodoconet.jp/kansai/kita/", kita.Tag);

            kita.Checked = true;
            clickStart(panel);

            // The name comes from the page title; the work place stands in for a missing address.
            string csv = collectedCsv(api, SourceWebSite.Yumex, 2);
            Assert.Contains("\"大阪府大阪市北区梅田3-3-3\",\"06-2904-1111\",\"\",\"jinji@yumex-shoji.example.jp\"", line(csv, "株式会社ユメックス商事"));
            Assert.Contains("\"福岡県福岡市博多区博多駅前4-4-4\",\"092-290-4444\"", line(csv, "博多ロコ運輸株式会社"));
        }

        [Fact]
        public void CreatePanelFetchesBothSitesAreasAndFollowsCompanyInfoLink()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.Create);

            run(() => panel.startGettingTreeData());
            TreeNode[] sites = nodes(panel.getTreeNodeData(DataType.Address));
            Assert.Equal(new[] { "社員(ジョブターミナル)", "バイト(バイトジャングル)" }, sites.Select(n => n.Text));
            Assert.Equal(new[] { "東京都", "愛知県" }, nodes(sites[0].Nodes).Select(n => n.Text));
            Assert.Equal("関東", sites[1].Nodes[0].Text);
            TreeNode tokyo = sites[0].Nodes[0];
            Assert.Equal("http://www.job-terminal.com/list/?area=13", tokyo.Tag);

            tokyo.Checked = true;
            clickStart(panel);

            // The first job page only links to its company page, which holds the data.
            string csv = collectedCsv(api, SourceWebSite.Create, 2);
            Assert.Contains("\"東京都中央区銀座5-5-5\",\"03-2905-1111\",\"03-2905-1112\",\"recruit@create-sys.example.jp\"", line(csv, "株式会社クリエイトシステム"));
            Assert.Contains("\"愛知県名古屋市中村区名駅4-4-4\",\"052-290-5555\"", line(csv, "名駅クリエイト株式会社"));
        }
    }
}
