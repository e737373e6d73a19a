/*
 * Handles one data request against the AtHome site and routes it by dataType. Company info goes to
 * DataGetterForAtHome, and the address tree goes to DataGetterForAtHomeAddress. usingGetter names
 * the getter for the current type, and getDataFunc runs that getter and stores the outcome in
 * gotData. Any other type makes usingGetter throw InvalidOperationException and getDataFunc throw
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using Data;
using Views;

namespace DataGetter
{
    /// <summary>
    /// DataRequestAtHome
    /// </summary>
    public class DataRequestAtHome : DataRequest
    {
        /// <summary>
        /// 対象サイト
        /// </summary>
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.AtHome; }
        }

        /// <summary>
        /// 利用しているDataGetter
        /// </summary>
        protected override DataGetter usingGetter
        {
            get 
            {
                // This switch must name the same getter that getDataFunc calls for each type, so
                // both switches change together when a type is added.
                switch (this.dataType)
                {
                    case DataType.CompanyInfo:
                        return DataGetterForAtHome.instance;
                    case DataType.Address:
                        return DataGetterForAtHomeAddress.instance; 
                    default:
                        throw new InvalidOperationException();
                }
            }
        }
        /// <summary>
        /// 生成
        /// </summary>
        /// <param name="monitor">監視画面</param>
        /// <param name="client">依頼元</param>
        /// <param name="type">取得内容</param>
        public DataRequestAtHome(IAgentMonitor monitor, IDataGetterPanel client, DataType type) :
            base(monitor, client, type)
        {
        }

        /// <summary>
        /// データ取得依頼を作る
        /// </summary>
        /// <param name="client">依頼をした人</param>
        /// <param name="type">取得するデータの種類</param>
        /// <param name="url">タイトルに付ける文字列（住所 or 業種）</param>
        /// <param name="prefecture">業種検索の場合は使わない。住所検索の場合は、これがURL。</param>
        public DataRequestAtHome(IDataGetterPanel client, DataType type, string url, string prefecture) :
            base(client, type, url, prefecture)
        {

        }
        protected override void getDataFunc()
        {
            switch (this.dataType)
            {
                case DataType.CompanyInfo:
                    {
                        // ret stays null until the getter assigns its out parameter, so gotData is
                        // null if the call fails before that point.
                        IList<CompanyInfo> ret = null;
                        try
                        {
                            DataGetterForAtHome.instance.getData(this.str1, this.str2, out ret);
                        }
                        finally
                        {
                            // This runs in finally, so whatever the getter assigned to ret is
                            // stored even when getData throws; the exception still propagates.
                            this.gotData = ret;
                        }
                    }
                    break;
                case DataType.Address:
                    {
                        TreeNode addrNode;
                        DataGetterForAtHomeAddress.instance.getAddress(out addrNode);
                        // The root of the address tree itself becomes gotData.
                        this.gotData = addrNode;
                    }
                    break;
                default:
                    throw new ArgumentException();
            }
        }
    }
}
