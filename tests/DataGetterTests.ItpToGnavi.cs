using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Activation;
using CommonTypes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// iタウンページ, AtHome, Hellowork, Rakuten, Townwork and Gnavi, each from its panel over the
    /// site stand-in.
    /// </summary>
    public partial class DataGetterTests
    {
        [Fact]
        public void ItpPanelFetchesIndustriesReadsAreasFromResourceAndCollects()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.Itp);
            TreeView areas = panel.treeViews[1];
            Assert.Equal(new[] { "東京都", "大阪府" }, areas.Nodes.Cast<TreeNode>().Select(n => n.Text));
            TreeNode chiyoda = areas.Nodes[0].Nodes[0];
            Assert.Equal("千代田区", chiyoda.Text);

            // The industry list is a page per category with a link into its sub-categories.
            run(() => panel.startGettingTreeData());
            TreeNodeCollection industries = panel.getTreeNodeData(DataType.Industry);
            Assert.Equal(new[] { "飲食店", "美容・理容" }, industries.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "ラーメン", "寿司" }, industries[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            TreeNode ramen = industries[0].Nodes[0];
            Assert.Equal("1001", ramen.Tag);

            // A tick refreshes the count preview through the window of a shown panel; the trial
            // course shows no count, so the ticks are made as there.
            var state = api.activationValues.activateState;
            api.activationValues.activateState = ActivationState.Trial;
            ramen.Checked = true;
            chiyoda.Checked = true;
            api.activationValues.activateState = state;
            clickStart(panel);

            // The genre code and the area's path make the search; the first phone cell is marked
            // as phone and fax, and the second company is on the next result page.
            string csv = collectedCsv(api, SourceWebSite.Itp, 2);
            Assert.Contains("\"麺処さくら\",\"\",\"東京都千代田区丸の内1-1-1\",\"03-1111-2222\",\"03-1111-2222\",\"info@sakura.example.jp\"", csv);
            Assert.Contains("\"らーめん北斗\",\"\",\"東京都千代田区永田町2-2-2\",\"03-3333-4444\",\"03-3333-4445\"", csv);
        }

        [Fact]
        public void AtHomePanelFetchesAreaListAndCollectsDetailAndListPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.AtHome);

            run(() => panel.startGettingTreeData());
            TreeNode tokyo = panel.getTreeNodeData(DataType.Address)[0].Nodes[0];
            Assert.Equal("東京都", tokyo.Text);
            Assert.Equal(new[] { "千代田区", "中央区" }, tokyo.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("http://www.athome.co.jp/estate/tokyo/chiyoda/", tokyo.Nodes[0].Tag);

            tokyo.Nodes[0].Checked = true;
            clickStart(panel);

            // Two detail pages over two result pages, then the list form posted back with the
            // search form's fields; a listed row's postal code comes from the bundled list.
            string csv = collectedCsv(api, SourceWebSite.AtHome, 3);
            Assert.Contains("\"丸の内不動産株式会社\",\"\",\"東京都千代田区丸の内3-3-3\",\"03-5555-6666\",\"03-5555-6667\"", csv);
            Assert.Contains("\"永田町ハウジング有限会社\",\"\",\"東京都千代田区永田町4-4-4\",\"03-7777-8888\"", csv);
            Assert.Contains("\"銀座エステート株式会社\",\"〒104-0061\",\"東京都中央区銀座5-5-5\",\"03-9999-0000\"", csv);
        }

        [Fact]
        public void HelloworkPanelReadsListsFromResourceAndCollectsOverHttps()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.Hellowork);
            TreeView industries = panel.treeViews[0], areas = panel.treeViews[1];
            Assert.Equal(new[] { "製造業", "情報通信業", "宿泊業，飲食サービス業" }, industries.Nodes.Cast<TreeNode>().Select(n => n.Text));
            TreeNode software = industries.Nodes[1].Nodes[1];
            Assert.Equal("情報サービス業", software.Text);
            Assert.Equal("G_39", software.Tag);
            TreeNode tokyo = areas.Nodes.Cast<TreeNode>().Single(n => n.Text == "東京都");
            Assert.Equal("13", tokyo.Tag);

            software.Checked = true;
            tokyo.Checked = true;
            clickStart(panel);

            // The search form is posted with the industry's and the area's codes, and each row
            // of the result opens a detail page.
            string csv = collectedCsv(api, SourceWebSite.Hellowork, 2);
            Assert.Contains("\"株式会社丸の内システム\",\"\",\"東京都千代田区丸の内4-4-4\",\"03-1212-3434\",\"03-1212-3435\"", csv);
            Assert.Contains("\"銀座ソフト株式会社\",\"\",\"東京都中央区銀座6-6-6\",\"03-5656-7878\"", csv);
        }

        [Fact]
        public void RakutenPanelFetchesGenresWithChildrenAndCollectsShopPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.Rakuten);

            // Plain links after a bold one are its sub-genres.
            run(() => panel.startGettingTreeData());
            TreeNode food = Assert.Single(panel.getTreeNodeData(DataType.Genre).Cast<TreeNode>());
            Assert.Equal("食品", food.Text);
            Assert.Equal(new[] { "スイーツ", "ドリンク" }, food.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("http://www.rakuten.co.jp/category/sweets/", food.Nodes[0].Tag);

            food.Nodes[0].Checked = true;
            clickStart(panel);

            // The list's header row links to no shop and is passed over; the second shop is on
            // the next page.
            string csv = collectedCsv(api, SourceWebSite.Rakuten, 2);
            Assert.Contains("\"スイーツ花子\",\"〒100-0014\",\"東京都千代田区永田町6-6-6\",\"03-1234-0001\",\"03-1234-0002\",\"shop@hanako.example.jp\"", csv);
            Assert.Contains("\"梅田菓子店\",\"〒530-0001\",\"大阪府大阪市北区梅田7-7-7\",\"06-6000-1111\"", csv);
        }

        [Fact]
        public void TownworkPanelFetchesAreaListAndCollectsOverPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.Townwork);

            run(() => panel.startGettingTreeData());
            TreeNode tokyo = panel.getTreeNodeData(DataType.Address)[0].Nodes[0];
            Assert.Equal("東京都", tokyo.Text);
            Assert.Equal(new[] { "千代田区", "中央区" }, tokyo.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("http://townwork.net/h/r/tokyo/chiyoda/", tokyo.Nodes[0].Tag);

            tokyo.Nodes[0].Checked = true;
            clickStart(panel);

            // The last page has no next link, so the run ends there.
            string csv = collectedCsv(api, SourceWebSite.Townwork, 2);
            Assert.Contains("\"株式会社千代田ワークス\",\"〒100-0005\",\"東京都千代田区丸の内8-8-8\",\"03-2222-3333\"", csv);
            Assert.Contains("\"有限会社永田町スタッフ\",\"〒100-0014\",\"東京都千代田区永田町9-9-9\",\"03-4444-5555\"", csv);
        }

        [Fact]
        public void GnaviPanelFetchesAreaListAndCollectsShopPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.Gnavi);

            run(() => panel.startGettingTreeData());
            TreeNode ward = panel.getTreeNodeData(DataType.Address)[0].Nodes[0];
            Assert.Equal("東京23区", ward.Text);
            TreeNode chiyoda = Assert.Single(ward.Nodes.Cast<TreeNode>());
            Assert.Equal("千代田区", chiyoda.Text);
            Assert.Equal("http://rds.gnavi.co.jp/search/chiyoda/", chiyoda.Tag);

            chiyoda.Checked = true;
            clickStart(panel);

            // The two result pages have the two layouts the getter reads.
            string csv = collectedCsv(api, SourceWebSite.Gnavi, 2);
            Assert.Contains("\"和食処ひなた\",\"〒100-0005\",\"東京都千代田区丸の内2-2-2\",\"03-6666-7777\",\"03-6666-7778\",\"hinata@example.jp\"", csv);
            Assert.Contains("\"ビストロ永田\",\"〒100-0014\",\"東京都千代田区永田町3-3-3\",\"03-8888-9999\"", csv);
        }
    }
}
