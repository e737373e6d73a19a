using System.Windows.Forms;
using CommonTypes;
using DataGetter;

namespace Views
{
    /// <summary>
    /// ユメックス(ロコドコ)取得画面
    /// </summary>
    public class DataGetterPanelForYumex : DataGetterPanelBaseAddress, IDataGetterPanel
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.Yumex; } }

        public DataGetterPanelForYumex()
        {
            initializeSitePanel();
            // DataRequestYumex は地域ツリーを DataType.Industry で取得する
            tree1DataType = DataType.Industry;
        }

        protected override DataRequest createTreeRequest(DataType type)
        {
            // DataRequestYumex serves both the tree and the company list. The constructor overload
            // called decides which of the two requests is made.
            return new DataRequestYumex(blockPanelGettingTree1, this, type);
        }

        protected override DataRequest createCompanyRequest(TreeNode node)
        {
            // Tag must hold a string or the cast throws; a null Tag is passed on as null.
            return new DataRequestYumex(this, DataType.CompanyInfo, (string)node.Tag, node.Text);
        }
    }
}
