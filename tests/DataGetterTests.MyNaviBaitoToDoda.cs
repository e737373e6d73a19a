using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CommonTypes;
using Data;
using Xunit;

namespace Tests
{
    /// <summary>
    /// MyNaviBaito, JobSense, RikuNaviNext, EnJapanEmployment, MyNaviTensyoku and Doda, each from
    /// its panel over the site stand-in.
    /// </summary>
    public partial class DataGetterTests
    {
        [Fact]
        public void MyNaviBaitoPanelFetchesAreaSitemapAndCollectsDetailPagesOverTwoListPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.MyNaviBaito);

            run(() => panel.startGettingTreeData());
            // The resort button is skipped; the cities come from the area's site map.
            TreeNode tokyo = Assert.Single(panel.getTreeNodeData(DataType.Address).Cast<TreeNode>());
            Assert.Equal("東京", tokyo.Text);
            Assert.Equal(new[] { "中央区", "千代田区" }, tokyo.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("http://baito.mynavi.jp/tokyo/chuo/", tokyo.Nodes[0].Tag);

            tokyo.Nodes[0].Checked = true;
            clickStart(panel);

            string csv = collectedCsv(api, SourceWebSite.MyNaviBaito, 2);
            // A number given as TEL／FAX is the fax number too.
            Assert.Contains("\"〒104-0061\",\"東京都中央区銀座1-2-3\",\"03-3561-1111\",\"03-3561-1111\"", csv);
            Assert.Contains("\"東京都中央区銀座4-5-6\",\"03-3562-2222\",\"\"", csv);
            Assert.Contains("http://ginza-cafe.example.jp/", csv);
        }

        [Fact]
        public void JobSensePanelFetchesCitiesAsSearchUrlsAndCollectsShiftJisDetailPagesOverTwoListPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.JobSense);

            run(() => panel.startGettingTreeData());
            TreeNode kanto = Assert.Single(panel.getTreeNodeData(DataType.Address).Cast<TreeNode>());
            Assert.Equal("関東", kanto.Text);
            TreeNode tokyo = Assert.Single(kanto.Nodes.Cast<TreeNode>());
            Assert.Equal(new[] { "千代田区", "中央区" }, tokyo.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // A city page's link becomes the search for that city.
            Assert.Equal("http://j-sen.jp/search/?area=tokyo&city%5B%5D=13101&except_medical=0", tokyo.Nodes[0].Tag);

            tokyo.Nodes[0].Checked = true;
            clickStart(panel);

            string csv = collectedCsv(api, SourceWebSite.JobSense, 2);
            Assert.Contains("\"〒100-0014\",\"東京都千代田区永田町2-1-1\",\"03-3581-3333\",\"\"", csv);
            Assert.Contains("\"〒100-0005\",\"東京都千代田区丸の内2-7-2\",\"03-3212-4444\",\"03-3212-4444\"", csv);
        }

        [Fact]
        public void RikuNaviNextPanelFetchesAreaMapsAndCollectsBothListsAndTheContactCell()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.RikuNaviNext);

            run(() => panel.startGettingTreeData());
            // The overseas region and each region's "all" entry get no node.
            TreeNode kanto = Assert.Single(panel.getTreeNodeData(DataType.Address).Cast<TreeNode>());
            Assert.Equal("関東", kanto.Text);
            Assert.Equal(new[] { "東京23区", "神奈川県" }, kanto.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("http://rikunabi-next.yahoo.co.jp/rnc/search/?area=tokyo23", kanto.Nodes[0].Tag);

            kanto.Nodes[0].Checked = true;
            clickStart(panel);

            // Two list pages, then the list of jobs found only on this site.
            string csv = collectedCsv(api, SourceWebSite.RikuNaviNext, 3);
            Assert.Contains("\"〒160-0023\",\"東京都新宿区西新宿2-8-1\",\"03-5321-1111\",\"\",\"jinji@nishishinjuku.example.jp\"", csv);
            Assert.Contains("\"〒220-0012\",\"神奈川県横浜市西区みなとみらい2-3-4\",\"045-222-3333\",\"\",\"saiyo@minatomirai.example.jp\"", csv);
            Assert.Contains("\"〒530-0001\",\"大阪府大阪市北区梅田1-3-1\",\"06-6345-5555\",\"06-6345-5555\"", csv);
        }

        [Fact]
        public void EnJapanEmploymentPanelFetchesAreaListAndCollectsContactCellsOverTwoListPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.EnJapanEmployment);

            run(() => panel.startGettingTreeData());
            // A "boss" item opens a region; the overseas one is left out.
            TreeNode kanto = Assert.Single(panel.getTreeNodeData(DataType.Address).Cast<TreeNode>());
            Assert.Equal("関東", kanto.Text);
            Assert.Equal(new[] { "東京都", "神奈川県" }, kanto.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("http://employment.en-japan.com/a_tokyo/", kanto.Nodes[0].Tag);

            kanto.Nodes[0].Checked = true;
            clickStart(panel);

            string csv = collectedCsv(api, SourceWebSite.EnJapanEmployment, 2);
            // The address runs from the 〒 line to the contact person's line.
            Assert.Contains("\"株式会社銀座テキスタイル\",\"〒104-0061\",\"東京都中央区銀座7-1-1\",\"03-3571-7777\",\"03-3571-7778\"", csv);
            Assert.Contains("\"梅田ロジスティクス株式会社\",\"〒530-0001\",\"大阪府大阪市北区梅田3-1-1\",\"06-6341-8888\"", csv);
        }

        [Fact]
        public void MyNaviTensyokuPanelFetchesMapPagesAndCollectsOverThePagingFormPost()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.MyNaviTensyoku);

            run(() => panel.startGettingTreeData());
            // The prefecture comes from the title; a page that names only the prefecture is no area.
            TreeNode tokyo = Assert.Single(panel.getTreeNodeData(DataType.Address).Cast<TreeNode>());
            Assert.Equal("東京", tokyo.Text);
            TreeNode ward = Assert.Single(tokyo.Nodes.Cast<TreeNode>());
            Assert.Equal("東京23区", ward.Text);
            Assert.Equal("http://tenshoku.mynavi.jp/kanto/tokyo23/", ward.Tag);

            ward.Checked = true;
            clickStart(panel);

            // The first company through its job page, the second, on the posted page, from its own page.
            string csv = collectedCsv(api, SourceWebSite.MyNaviTensyoku, 2);
            Assert.Contains("\"株式会社新宿メディカル\",\"〒160-0023\",\"東京都新宿区西新宿6-5-1\",\"03-5909-6666\",\"\",\"recruit@shinjuku-medical.example.jp\"", csv);
            Assert.Contains("\"株式会社名駅トラベル\",\"〒450-0002\",\"愛知県名古屋市中村区名駅4-7-1\",\"052-581-7777\",\"052-581-7777\"", csv);
        }

        [Fact]
        public void DodaPanelFetchesAreaTreeAsIndustryAndCollectsRequirementPagesOverTwoListPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.Doda);

            // The request class answers the area tree under DataType.Industry.
            run(() => panel.startGettingTreeData());
            TreeNode kanto = Assert.Single(panel.getTreeNodeData(DataType.Industry).Cast<TreeNode>());
            Assert.Equal("関東", kanto.Text);
            Assert.Equal(new[] { "東京23区", "横浜市" }, kanto.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("http://doda.jp/list/tokyo23/", kanto.Nodes[0].Tag);

            kanto.Nodes[0].Checked = true;
            clickStart(panel);

            // The first through its requirements page; the second from its own page, with the
            // phone number from the contact cell.
            string csv = collectedCsv(api, SourceWebSite.Doda, 2);
            Assert.Contains("\"株式会社永田町コンサルティング\",\"〒100-0014\",\"東京都千代田区永田町1-7-1\",\"03-3508-1212\",\"\",\"career@nagatacho.example.jp\"", csv);
            Assert.Contains("\"株式会社博多システムズ\",\"〒812-0011\",\"福岡県福岡市博多区博多駅前2-1-1\",\"092-441-3434\"", csv);
        }
    }
}
