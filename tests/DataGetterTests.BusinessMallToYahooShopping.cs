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
    public partial class DataGetterTests
    {
        /// <summary>
        /// Ticks the nodes, presses start and checks the run's result and log; returns the log's CSV.
        /// </summary>
        static string tickAndCollectIntoLog(DataAPI api, DataGetterPanelBase panel, int count, params TreeNode[] ticked)
        {
            // The ticks are set before start is pressed, so the run picks up exactly these nodes.
            foreach (TreeNode node in ticked)
                node.Checked = true;
            clickStart(panel);
            // Uses the panel's own targetSite, so callers don't name the site a second time; count
            // goes through unchanged to collectedCsv.
            return collectedCsv(api, panel.targetSite, count);
        }

        /// <summary>
        /// Walks one level per path entry: for "東京都", "中央区" it finds 東京都 among the top nodes, then
        /// 中央区 among 東京都's children. An empty path returns null.
        /// </summary>
        static TreeNode nodeAt(TreeNodeCollection nodes, params string[] path)
        {
            TreeNode found = null;
            foreach (string text in path)
            {
                // Single throws when no node or more than one node has the text, so a missing or
                // duplicated label fails the test at this step.
                found = nodes.Cast<TreeNode>().Single(n => n.Text == text);
                nodes = found.Nodes;
            }
            return found;
        }

        [Fact]
        public void BusinessMallPanelFetchesCityListAndReadsNumberImagesOfBothListings()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.BusinessMall);

            // One page per prefecture; only Tokyo's lists cities.
            run(() => panel.startGettingTreeData());
            var prefectures = panel.getTreeNodeData(DataType.Address).Cast<TreeNode>();
            // One node for each of the 47 prefectures, with 北海道 first in the site's order.
            Assert.Equal(47, prefectures.Count());
            Assert.Equal("北海道", prefectures.First().Text);
            TreeNode chuo = nodeAt(panel.getTreeNodeData(DataType.Address), "東京都", "中央区");
            // Siblings through Parent: 中央区 and 新宿区 are 東京都's only cities, in this order.
            Assert.Equal(new[] { "中央区", "新宿区" }, chuo.Parent.Nodes.Cast<TreeNode>().Select(n => n.Text));

            // A premium and a normal listing, each posted back for its number images, which the
            // getter reads with its own OCR.
            string csv = tickAndCollectIntoLog(api, panel, 2, chuo);
            // Fields follow the company name in the order address, phone, fax.
            Assert.Contains("\"東京都中央区銀座1-2-3\",\"03-3561-0101\",\"03-3561-0102\"", line(csv, "株式会社銀座テック"));
            Assert.Contains("\"東京都中央区京橋2-5-8\",\"03-3271-0201\",\"03-3271-0202\"", line(csv, "京橋物産株式会社"));
        }

        [Fact]
        public void BizFilePanelFetchesIndustryListAndCollectsOverTwoListPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.BizFile);

            run(() => panel.startGettingTreeData());
            TreeNode maker = Assert.Single(panel.getTreeNodeData(DataType.Industry).Cast<TreeNode>());
            // The category heading keeps its ■ marks in the node text.
            Assert.Equal("■■製造業■■", maker.Text);
            Assert.Equal(new[] { "食品", "機械" }, maker.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // A leaf's Tag holds the absolute URL of its first list page, which start collects
            // from.
            Assert.Equal("http://www.bizfile.com/list/food.html", maker.Nodes[0].Tag);

            string csv = tickAndCollectIntoLog(api, panel, 2, maker.Nodes[0]);
            // Fields here are postal code, address, phone, fax and email.
            Assert.Contains("\"〒104-0061\",\"東京都中央区銀座3-4-5\",\"03-3562-1111\",\"03-3562-1112\",\"info@minato.example.jp\"", line(csv, "食品工房みなと株式会社"));
            // The continuation link is relative to the detail page, not the list page.
            Assert.Contains("\"食品, 飲料, \",\"菓子製造\"", line(csv, "食品工房みなと株式会社"));
            // A company with no fax still gets its column, written as an empty quoted field.
            Assert.Contains("\"〒530-0001\",\"大阪府大阪市北区梅田1-1-1\",\"06-6341-2222\",\"\",\"sales@naniwa.example.jp\"", line(csv, "株式会社なにわ製菓"));
        }

        [Fact]
        public void YahooBeautyPanelFetchesAreaListAndCollectsSalonsOverTwoListPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.YahooBeauty);

            run(() => panel.startGettingTreeData());
            TreeNode tokyo = Assert.Single(panel.getTreeNodeData(DataType.Address).Cast<TreeNode>());
            Assert.Equal(new[] { "銀座", "新宿" }, tokyo.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Area links become absolute URLs in Tag.
            Assert.Equal("http://salon.yahoo.co.jp/salon/tokyo/ginza/", tokyo.Nodes[0].Tag);

            // The postal codes come from the bundled list; a number marked TEL／FAX is the fax too.
            string csv = tickAndCollectIntoLog(api, panel, 2, tokyo.Nodes[0]);
            // The first salon's fax equals its phone, as in the TEL／FAX case above.
            Assert.Contains("\"〒104-0061\",\"東京都中央区銀座5-6-7\",\"03-3571-3333\",\"03-3571-3333\"", line(csv, "ヘアサロン銀の葉"));
            // With no fax marking, the fax column is empty.
            Assert.Contains("\"東京都中央区銀座8-1-2\",\"03-3572-4444\",\"\"", line(csv, "ヘアアトリエ並木"));
        }

        [Fact]
        public void HotpepperBeautyPanelFetchesAreaTreeAndCollectsSalonsWithTheirTelPage()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.HotpepperBeauty);

            run(() => panel.startGettingTreeData());
            var tree = panel.getTreeNodeData(DataType.Address);
            // The path goes through the salon kind and the region before reaching the prefecture,
            // so the tree is deeper than the other sites' trees.
            TreeNode osaka = nodeAt(tree, "ヘアサロン", "関西", "大阪");
            // The "…すべて" link is left out.
            TreeNode umeda = Assert.Single(osaka.Nodes.Cast<TreeNode>());
            Assert.Equal("梅田", umeda.Text);
            // The 梅田 node's Tag holds the salon list URL that the run starts from.
            Assert.Equal("http://beauty.hotpepper.jp/svcSD/macAA/salon/", umeda.Tag);

            string csv = tickAndCollectIntoLog(api, panel, 2, umeda);
            Assert.Contains("\"〒530-0001\",\"大阪府大阪市北区梅田1-2-3\",\"06-6343-5555\"", line(csv, "サロン梅田テラス"));
            // This salon's number is behind its "電話番号を表示" page.
            Assert.Contains("\"大阪府大阪市北区梅田4-5-6\",\"06-6345-6666\",\"06-6345-6666\"", line(csv, "ヘアメイク茶屋町"));
        }

        [Fact]
        public void CalamelPanelFetchesCategoryTreeAndCollectsShopsFromTheirOwnPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.Calamel);

            run(() => panel.startGettingTreeData());
            TreeNode fashion = Assert.Single(panel.getTreeNodeData(DataType.Address).Cast<TreeNode>());
            Assert.Equal("ファッション", fashion.Text);
            Assert.Equal(new[] { "メンズ", "レディース" }, fashion.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // On this site the category tree is read under DataType.Address, and a leaf's Tag is
            // the category's query URL.
            Assert.Equal("http://calamel.jp/?act=cat&c=1001", fashion.Nodes[0].Tag);

            // Each shop's link leads to its own site, once through the mall's redirect; the
            // company details are on the shop's ?mode=sk page.
            string csv = tickAndCollectIntoLog(api, panel, 2, fashion.Nodes[0]);
            Assert.Contains("\"〒160-0023\",\"東京都新宿区西新宿1-2-3\",\"03-3344-7777\",\"\",\"shop@mens-aoyama.example.jp\"", line(csv, "株式会社メンズ青山"));
            // Fax equals phone here, and the postal code, address and email also come from the
            // shop's own page.
            Assert.Contains("\"〒530-0001\",\"大阪府大阪市北区梅田3-3-3\",\"06-6346-8888\",\"06-6346-8888\",\"info@shibuya-style.example.jp\"", line(csv, "株式会社渋谷スタイル"));
        }

        [Fact]
        public void YahooShoppingPanelFetchesGenreTreeAndCollectsStoresOverTwoListPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.YahooShopping);

            run(() => panel.startGettingTreeData());
            // This tree is read under DataType.Genre, with a single top node.
            TreeNode fashion = Assert.Single(panel.getTreeNodeData(DataType.Genre).Cast<TreeNode>());
            Assert.Equal(new[] { "メンズ", "レディース" }, fashion.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // The genre leaf's Tag is the list URL whose two pages are collected.
            Assert.Equal("http://shopping.yahoo.co.jp/category/2495/list", fashion.Nodes[0].Tag);

            string csv = tickAndCollectIntoLog(api, panel, 2, fashion.Nodes[0]);
            Assert.Contains("\"〒220-0012\",\"神奈川県横浜市西区みなとみらい2-2-1\",\"045-222-3333\",\"045-222-3334\",\"store@yokohama-mens.example.jp\"", line(csv, "株式会社横浜メンズ館"));
            // An empty fax field sits between the phone and the email.
            Assert.Contains("\"〒450-0002\",\"愛知県名古屋市中村区名駅4-4-4\",\"052-555-6666\",\"\",\"store@meieki-fashion.example.jp\"", line(csv, "名駅ファッション株式会社"));
        }
    }
}
