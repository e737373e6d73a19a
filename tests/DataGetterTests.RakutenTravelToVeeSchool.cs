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
    /// RakutenTravel, GooNet, FooMoo, GoogleMaps, YahooAuction and VeeSchool collect through their
    /// panels over the site stand-in.
    /// </summary>
    public partial class DataGetterTests
    {
        [Fact]
        public void RakutenTravelPanelFetchesAreaTreeAndCollectsHotelsOverTwoListPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.RakutenTravel);

            run(() => panel.startGettingTreeData());
            TreeNode kanto = Assert.Single(panel.getTreeNodeData(DataType.Address).Cast<TreeNode>());
            TreeNode tokyo = Assert.Single(kanto.Nodes.Cast<TreeNode>());
            // The city's "全域" link tags the city itself; the other map links become its areas.
            Assert.Equal("http://travel.rakuten.co.jp/yado/tokyo/tokyo.html", tokyo.Tag);
            Assert.Equal("銀座", Assert.Single(tokyo.Nodes.Cast<TreeNode>()).Text);

            // A checked city stands for its areas: one request, for the city's list.
            tokyo.Checked = true;
            tokyo.Nodes[0].Checked = true;
            clickStart(panel);

            string csv = collectedCsv(api, SourceWebSite.RakutenTravel, 3);
            Assert.Contains("\"丸の内ステーションホテル\",", csv);
            Assert.Contains("\"東京都千代田区丸の内1-9-1\",\"03-6701-1002\",\"03-6701-1003\",\"\",\"http://www.marunouchi-hotel.example.jp/\"", csv);
            // The premium name link, the 連絡先 phone and a second list page; without a homepage
            // the hotel's page is its URL.
            Assert.Contains("\"東京都中央区銀座4-1-1\",\"03-6701-2000\",\"\",\"\",\"http://travel.rakuten.co.jp/HOTEL/1002/1002.html\"", csv);
            Assert.Contains("永田町ビジネスホテル", csv);
        }

        [Fact]
        public void GooNetPanelFetchesAreaTreeAndCollectsShopsWithZipFromDetailPage()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.GooNet);

            run(() => panel.startGettingTreeData());
            // A bold cell opens a region; the cells after it are its prefectures.
            TreeNode kanto = Assert.Single(panel.getTreeNodeData(DataType.Address).Cast<TreeNode>());
            Assert.Equal("関東", kanto.Text);
            Assert.Equal(new[] { "東京都", "神奈川県" }, kanto.Nodes.Cast<TreeNode>().Select(n => n.Text));
            TreeNode tokyo = kanto.Nodes[0];
            Assert.Equal("I/I_10050/", tokyo.Tag);

            tokyo.Checked = true;
            clickStart(panel);

            string csv = collectedCsv(api, SourceWebSite.GooNet, 3);
            Assert.Contains("\"東京都千代田区丸の内2-1-1\",\"03-6702-1000\",\"03-6702-1001\",\"\",\"http://www.goo-net.com/shop/2001/\"", csv);
            Assert.Contains("\"銀座モータース\",", csv);
            // No postal code for this address in the bundled list or the postcode search: the
            // shop's detail page gives it.
            Assert.Contains("\"芝公園カーズ\",\"〒105-0011\",\"東京都港区芝公園3-3-3\",\"03-6702-3000\"", csv);
        }

        [Fact]
        public void FooMooPanelFetchesAreaTreeAndCollectsShopsOfCheckedArea()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.FooMoo);

            run(() => panel.startGettingTreeData());
            TreeNode kanto = Assert.Single(panel.getTreeNodeData(DataType.Address).Cast<TreeNode>());
            TreeNode tokyo = Assert.Single(kanto.Nodes.Cast<TreeNode>());
            // The prefecture's code comes from its link, the areas' codes from its page.
            Assert.Equal("SA11", tokyo.Tag);
            Assert.Equal(new[] { "銀座・有楽町:Y005", "丸の内:Y010" }, tokyo.Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.Tag));

            tokyo.Nodes[0].Checked = true;
            clickStart(panel);

            string csv = collectedCsv(api, SourceWebSite.FooMoo, 3);
            Assert.Contains("\"東京都中央区銀座6-1-1\",\"03-6703-1000\",\"\",\"\",\"http://www.kinokotei.example.jp/\"", csv);
            // The other detail layout, with the phone from the page header and the shop page as URL.
            Assert.Contains("\"丸の内すし処\",", csv);
            Assert.Contains("\"03-6703-2000\",\"\",\"\",\"http://www.hotpepper.jp/strJ002/\"", csv);
            Assert.Contains("銀座そば八", csv);
        }

        [Fact]
        public void GoogleMapsPanelFillsTreesFromResourcesAndCollectsCheckedIndustryInCheckedArea()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.GoogleMaps);

            // Both trees come from Views' resources as the panel opens.
            TreeView industries = panel.treeViews[0], areas = panel.treeViews[1];
            Assert.Equal(new[] { "飲食店", "美容院", "歯科医院", "不動産会社", "税理士事務所" }, industries.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "東京都", "大阪府" }, areas.Nodes.Cast<TreeNode>().Select(n => n.Text));
            TreeNode chiyoda = areas.Nodes[0].Nodes[0];
            Assert.Equal("千代田区", chiyoda.Text);

            industries.Nodes[0].Checked = true;
            chiyoda.Checked = true;
            clickStart(panel);

            // The stand-in answers only the search for 飲食店 in 東京都千代田区; a listed place
            // outside that area is left out.
            Assert.Equal("飲食店, 東京都千代田区", api.dataGetResultCollection.dataGetResults.First().requestExpression);
            string csv = collectedCsv(api, SourceWebSite.GoogleMaps, 2);
            Assert.Contains("\"千代田グリル\",", csv);
            Assert.Contains("\"03-6704-1000\",\"\",\"\",\"http://www.chiyoda-grill.example.jp/\",", csv);
            // The place page behind the cover photo gives the fax and mail.
            Assert.Contains("\"丸の内キッチン\",", csv);
            Assert.Contains("\"東京都千代田区丸の内3-2-2\",\"03-6704-2000\",\"03-6704-2001\",\"info@marunouchi-kitchen.example.jp\",\"http://www.marunouchi-kitchen.example.jp/\",\"Googleマップ\",\"飲食店, \"", csv);
            Assert.DoesNotContain("銀座食堂", csv);
        }

        [Fact]
        public void YahooAuctionPanelFetchesGenreAndPrefectureListsAndCollectsStoresOverTwoPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.YahooAuction);

            run(() => panel.startGettingTreeData());
            var genres = panel.getTreeNodeData(DataType.Genre).Cast<TreeNode>().ToArray();
            Assert.Equal(new[] { "本・雑誌（120）", "家電（80）" }, genres.Select(n => n.Text));
            Assert.Equal("search?cid=2084&displayNum=10", genres[0].Tag);
            var prefs = panel.getTreeNodeData(DataType.Address).Cast<TreeNode>().ToArray();
            Assert.Equal(new[] { "東京都:13", "大阪府:27" }, prefs.Select(n => n.Text + ":" + n.Tag));
            // The prefecture fetch's cover lies over the prefecture list.
            Assert.Equal(((Control)LicenceTests.field(panel, "tree2")).Bounds, ((Control)LicenceTests.field(panel, "blockPanelGettingTree2")).Bounds);

            genres[0].Checked = true;
            prefs[0].Checked = true;
            clickStart(panel);

            // The store without an address is left out.
            string csv = collectedCsv(api, SourceWebSite.YahooAuction, 2);
            Assert.Contains("\"株式会社丸の内書房\",\"〒100-0005\",\"東京都千代田区丸の内4-1-1\",\"03-6705-1000\",\"03-6705-1001\",\"shop@marunouchi-shobo.example.jp\",\"http://www.marunouchi-shobo.example.jp/\"", csv);
            Assert.Contains("\"銀座ブックス\",\"〒104-0061\",", csv);
            Assert.Contains("\"本・雑誌, \"", csv);
            Assert.DoesNotContain("住所なし古書店", csv);
        }

        [Fact]
        public void VeeSchoolPanelFetchesPrefecturePagesAndCollectsSchoolsFromDetailPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.VeeSchool);

            // The stand-in has one of the 47 prefecture pages; the others are missing and left out.
            run(() => panel.startGettingTreeData());
            TreeNode tokyo = Assert.Single(panel.getTreeNodeData(DataType.Address).Cast<TreeNode>());
            Assert.Equal("東京都", tokyo.Text);
            Assert.Equal(new[] { "千代田区", "中央区" }, tokyo.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("http://gooschool.jp/school/city13101.html", tokyo.Nodes[0].Tag);

            tokyo.Nodes[0].Checked = true;
            clickStart(panel);

            string csv = collectedCsv(api, SourceWebSite.VeeSchool, 2);
            // The official-site link is probed for where it ends, which is the school's own host.
            Assert.Contains("\"丸の内英会話スクール\",\"〒100-0005\",\"東京都千代田区丸の内5-1-1\",\"03-6706-1000\",\"03-6706-1001\",\"\",\"http://www.marunouchi-eikaiwa.example.jp/\"", csv);
            Assert.Contains("少人数制の英会話", csv);
            // Without a TEL row the toll-free number stands in.
            Assert.Contains("\"東京都千代田区永田町1-3-3\",\"0120-670-600\",", csv);
        }
    }
}
