using System.Windows.Forms;
using CommonTypes;
using DataGetter;

namespace Views
{
    /// <summary>
    /// ジョブセンス取得画面
    /// </summary>
    public class DataGetterPanelForJobSense : DataGetterPanelBaseAddress, IDataGetterPanel
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.JobSense; } }

        public DataGetterPanelForJobSense()
        {
            initializeSitePanel();
        }

        protected override DataRequest createTreeRequest(DataType type)
        {
            // Tree requests report progress through blockPanelGettingTree1.
            return new DataRequestJobSense(blockPanelGettingTree1, this, type);
        }

        /// <summary>
        /// node.Tag must be a string key; a Tag of another type throws InvalidCastException before
        /// the request is built.
        /// </summary>
        protected override DataRequest createCompanyRequest(TreeNode node)
        {
            // ノード自体も渡す（取得側が親ノードのテキストを使う）
            return new DataRequestJobSense(this, DataType.CompanyInfo, (string)node.Tag, node.Text, node);
        }
    }
}
