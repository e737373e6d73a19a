/*
 * Yahoo!オークションリクエストクラス
 */
using System;
using System.Collections.Generic;
using CommonTypes;
using Data;
using Views;

namespace DataGetter
{
    public class DataRequestYahooAuction : DataRequest
    {
        public override SourceWebSite targetSite { get { return SourceWebSite.YahooAuction; } }
        protected override DataGetter usingGetter
        {
            get
            {
                // Three data types map to three singletons; any other type throws
                // InvalidOperationException.
                switch (this.dataType)
                {
                    case DataType.CompanyInfo:
                        return DataGetterForYahooAuction.instance;
                    case DataType.Genre:
                        return DataGetterForYahooAuctionGenre.instance;
                    case DataType.Address:
                        return DataGetterForYahooAuctionAddress.instance;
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
        public DataRequestYahooAuction(IAgentMonitor monitor, IDataGetterPanel client, DataType type)
            : base(monitor, client, type)
        {
        }
        /// <summary>
        /// genreName and prefName are passed to the base, while url and prefId are kept in fields;
        /// with the three-argument constructor, both fields stay null.
        /// </summary>
        public DataRequestYahooAuction(IDataGetterPanel client, DataType type, string url, string genreName, string prefId, string prefName)
            : base(client, type, genreName, prefName)
        {
            this.m_url = url;
            this.m_prefId = prefId;
        }

        // 保存用
        string m_url;
        string m_prefId;
        // use str1
        string m_genreName { get { return this.str1; } }
        // use str2
        string m_prefName { get { return this.str2; } }

        /// <summary>
        /// このクラスで個別に実装するデータ取得のエントリメソッド
        /// バックグラウンドスレッドで実行される。
        /// </summary>
        protected override void getDataFunc()
        {
            // Each case calls the same getter that usingGetter returns for that type.
            switch (this.dataType)
            {
                case DataType.CompanyInfo:
                    {
                        IList<CompanyInfo> retList = null;
                        // gotData receives retList in finally, so it is set even when getData
                        // throws; it holds null if the out parameter was never assigned.
                        try
                        {
                            // The URL and prefecture id come from fields, and the genre and
                            // prefecture names come from str1 and str2 through the properties
                            // above.
                            DataGetterForYahooAuction.instance.getData(this.m_url, this.m_genreName, this.m_prefId, this.m_prefName, out retList);
                        }
                        finally
                        {
                            this.gotData = retList;
                        }
                    }
                    break;
                case DataType.Genre:
                    {
                        System.Windows.Forms.TreeNode node;
                        // The Genre and Address cases store the TreeNode built by their getter
                        // instead of a list.
                        DataGetterForYahooAuctionGenre.instance.getGenre(out node);
                        this.gotData = node;
                        return;
                    }
                case DataType.Address:
                    {
                        System.Windows.Forms.TreeNode node;
                        DataGetterForYahooAuctionAddress.instance.getAddress(out node);
                        this.gotData = node;
                        return;
                    }
                default:
                    // Other types throw ArgumentException, as they do in usingGetter with
                    // InvalidOperationException.
                    throw new ArgumentException();
            }
        }
    }
}
