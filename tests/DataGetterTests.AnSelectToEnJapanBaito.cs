using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CommonTypes;
using Data;
using DataGetter;
using Views;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The an sites (select, area, regular), e-aidem, from A navi and en baito: each panel fetches
    /// its tree from the stand-in, then collects a checked leaf into MainData and the run's log.
    /// </summary>
    public partial class DataGetterTests
    {
        /// <summary>
        /// The steps these six tests share, in a class of their own so that the names don't meet
        /// those of the other sites' files.
        /// </summary>
        static class AnToEn
        {
            static IEnumerable<TreeNode> leaves(TreeNodeCollection nodes)
            {
                return nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Count == 0 ? new[] { n } : leaves(n.Nodes));
            }

            /// <summary>
            /// Fetches the panel's tree as the page does and returns its leaves; paths gives each as "path url".
            /// </summary>
            internal static List<TreeNode> fetchTree(DataGetterPanelBase panel, DataType type, out List<string> paths)
            {
                run(() => panel.startGettingTreeData());
                var nodes = leaves(panel.getTreeNodeData(type)).ToList();
                paths = nodes.Select(n => n.FullPath + " " + n.Tag).ToList();
                return nodes;
            }

            /// <summary>
            /// Checks the node, presses start, checks the run's result and log and returns the log's CSV.
            /// </summary>
            internal static string collect(DataAPI api, DataGetterPanelBase panel, TreeNode node, int count)
            {
                node.Checked = true;
                clickStart(panel);
                return collectedCsv(api, panel.targetSite, count);
            }
        }

        [Fact]
        public void AnSelectSkipsResortAreaAndCollectsOverTwoListPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.AnSelect);
            List<string> paths;
            var nodes = AnToEn.fetchTree(panel, DataType.Address, out paths);
            Assert.Equal(new[] { @"関東\東京都\千代田区 http://select-baito.weban.jp/list?A=13101" }, paths);

            // The next() script of each list page names the page after it (V4=2, then V4=3,
            // which the site answers with no list).
            string csv = AnToEn.collect(api, panel, nodes[0], 2);
            Assert.Contains("\"株式会社セレクト商事\",\"〒100-0014\",\"東京都千代田区永田町1-2-3\",\"03-3581-0001\",\"\",\"\"", csv);
            // A number marked TEL／FAX serves as the fax too.
            Assert.Contains("\"有限会社梅田セレクト\",\"〒530-0001\",\"大阪府大阪市北区梅田2-3-4\",\"06-6345-0002\",\"06-6345-0002\",\"\"", csv);
        }

        [Fact]
        public void AnAreaReadsEightAreaPagesAsIndustryTreeAndCollects()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.AnArea);
            List<string> paths;
            var nodes = AnToEn.fetchTree(panel, DataType.Industry, out paths);
            Assert.Equal(8, paths.Count);
            Assert.Equal(@"関東\東京23区\千代田区\丸の内 http://area-baito.weban.jp/list/marunouchi.html", paths[0]);
            Assert.Equal(@"九州・沖縄 ", paths[7]);

            string csv = AnToEn.collect(api, panel, nodes[0], 2);
            Assert.Contains("\"株式会社エリア丸の内\",\"〒100-0005\",\"東京都千代田区丸の内3-1-1\",\"03-3211-0011\"", csv);
            Assert.Contains("\"株式会社みなとみらい配送\",\"〒220-0012\",\"神奈川県横浜市西区みなとみらい4-1-1\",\"045-221-0012\"", csv);
        }

        [Fact]
        public void AnRegularFetchesAreaTreeAndCollects()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.AnRegular);
            List<string> paths;
            var nodes = AnToEn.fetchTree(panel, DataType.Address, out paths);
            Assert.Equal(new[] { @"営業\東京都\中央区 http://regular-shigoto.weban.jp/eigyo/list?A=13102" }, paths);

            string csv = AnToEn.collect(api, panel, nodes[0], 2);
            Assert.Contains("\"株式会社銀座レギュラー\",\"〒104-0061\",\"東京都中央区銀座5-1-1\",\"03-3571-0021\"", csv);
            Assert.Contains("\"株式会社名駅営業所\",\"〒450-0002\",\"愛知県名古屋市中村区名駅1-1-1\",\"052-581-0022\"", csv);
        }

        [Fact]
        public void EAidemFetchesPartTimeAndFullTimeTreesAndCollectsOverTwoPages()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.EAidem);
            List<string> paths;
            var nodes = AnToEn.fetchTree(panel, DataType.Industry, out paths);
            // The popular-area heading is not a region.
            Assert.Equal(new[] {
                @"アルバイト・パート・社員\関東\東京都\新宿区 http://www.e-aidem.com/tokyo/shinjuku/",
                @"正社員\関西\大阪府\大阪市北区 http://www.e-aidem.com/shain/osaka/kita/" }, paths);

            string csv = AnToEn.collect(api, panel, nodes[0], 2);
            Assert.Contains("\"株式会社アイデム青果\",\"〒160-0023\",\"東京都新宿区西新宿3-3-3\",\"03-3342-0101\",\"\",\"saiyo@aidem-seika.example.jp\"", csv);
            Assert.Contains("\"博多アイデム物産株式会社\",\"〒812-0011\",\"福岡県福岡市博多区博多駅前2-2-2\",\"092-431-0102\"", csv);
        }

        [Fact]
        public void FromANaviSkipsResortAreaAndCollectsNameUrlAndAddressFromApplyBlock()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.FromANavi);
            List<string> paths;
            var nodes = AnToEn.fetchTree(panel, DataType.Address, out paths);
            Assert.Equal(@"関東\東京都\新宿区 http://froma.yahoo.co.jp/P01/A13104/", paths[0]);
            Assert.Equal(new[] { "関東", "関西", "東海", "北海道", "東北", "北陸・甲信越", "九州・沖縄" }, panel.getTreeNodeData(DataType.Address).Cast<TreeNode>().Select(n => n.Text));

            string csv = AnToEn.collect(api, panel, nodes[0], 2);
            Assert.Contains("\"株式会社フロム書店\",\"〒160-0023\",\"東京都新宿区西新宿4-4-4\",\"03-3209-0201\",\"\",\"\",\"http://www.from-shoten.example.jp/\"", csv);
            Assert.Contains("\"株式会社札幌フロム\",\"〒060-0001\",\"北海道札幌市中央区北一条西5-5-5\",\"011-231-0202\"", csv);
        }

        [Fact]
        public void EnJapanBaitoFetchesAreaTreeAndCollectsRegistrationBlocks()
        {
            var api = TestEnv.init();
            var panel = sitePanel(SourceWebSite.EnJapanBaito);
            List<string> paths;
            var nodes = AnToEn.fetchTree(panel, DataType.Address, out paths);
            // The travel-time link is not a place; areas the site lists nothing for stay empty.
            Assert.Equal(new[] { @"関東\東京都 http://hataraku.en-japan.com/list/tokyo/", "関西 ", "東海 ", "その他の地域 " }, paths);

            string csv = AnToEn.collect(api, panel, nodes[0], 2);
            Assert.Contains("\"株式会社エン食堂\",\"〒104-0061\",\"東京都中央区銀座7-7-7\",\"03-3572-3001\",\"\",\"jinji@en-shokudo.example.jp\"", csv);
            Assert.Contains("\"株式会社梅田エンジョイ\",\"〒530-0001\",\"大阪府大阪市北区梅田8-8-8\",\"06-6341-3002\",\"\",\"saiyo@umeda-enjoy.example.jp\"", csv);
        }
    }
}
