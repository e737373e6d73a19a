/*
 * Alzoリクエストクラス
 */
using System;
using CommonTypes;
using Data;
using Views;

namespace DataGetter
{
    public class DataRequestAlzo : DataRequest
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.Alzo; } }
        protected override DataGetter usingGetter
        {
            get
            {
                // Chooses the singleton that matches dataType; any other type throws
                // InvalidOperationException.
                switch (this.dataType)
                {
                    case DataType.CompanyInfo:
                        return DataGetterForAlzo.instance;
                    case DataType.Address:
                        return DataGetterForAlzoAddress.instance;
                }
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 取得リクエストクラスのコンストラクタ
        /// </summary>
        /// <param name="monitor">動作内容表示インタフェース</param>
        /// <param name="client">親</param>
        /// <param name="type">リクエストするデータ種類</param>
        public DataRequestAlzo(IAgentMonitor monitor, IDataGetterPanel client, DataType type)
            : base(monitor, client, type)
        {
        }
        /// <summary>
        /// areaValue and AreaName go to the base constructor; getDataFunc passes str1 and str2 to
        /// getData.
        /// </summary>
        public DataRequestAlzo(IDataGetterPanel client, DataType type, string areaValue, string AreaName)
            : base(client, type, areaValue, AreaName)
        {
        }

        /// <summary>
        /// このクラスで個別に実装するデータ取得のエントリメソッド
        /// バックグラウンドスレッドで実行される。
        /// </summary>
        protected override void getDataFunc()
        {
            switch (this.dataType)
            {
                case DataType.CompanyInfo:
                    {
                        System.Collections.Generic.IList<CompanyInfo> retList = null;
                        // The finally block stores whatever retList holds even when getData
                        // throws, so gotData is set before the exception leaves; retList stays
                        // null if getData never assigned it.
                        try
                        {
                            DataGetterForAlzo.instance.getData(this.str1, this.str2, out retList);
                        }
                        finally
                        {
                            this.gotData = retList;
                        }
                    }
                    break;
                case DataType.Address:
                    {
                        System.Windows.Forms.TreeNode node;
                        DataGetterForAlzoAddress.instance.getAddress(out node);
                        this.gotData = node;
                        // The return here and the break above both leave the method; the Address
                        // case hands back the tree built by getAddress.
                        return;
                    }
                default:
                    // Types other than CompanyInfo and Address are rejected here, as they are in
                    // usingGetter.
                    throw new ArgumentException();
            }
        }
    }
}
