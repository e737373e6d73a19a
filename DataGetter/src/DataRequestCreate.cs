/*
 * Handles one data request against the Create site and picks its getter by dataType. Company info
 * uses DataGetterForCreate, and the address tree uses DataGetterForCreateAddress. getDataFunc runs
 * that getter and leaves the company list or the tree root in gotData. Any other type throws
 * InvalidOperationException from usingGetter and ArgumentException from getDataFunc.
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
    /// DataRequestCreate
    /// </summary>
    public class DataRequestCreate : DataRequest
    {
        /// <summary>
        /// 対象サイト
        /// </summary>
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.Create; }
        }

        /// <summary>
        /// 利用しているDataGetter
        /// </summary>
        protected override DataGetter usingGetter
        {
            get 
            {
                // Must name the getter that getDataFunc calls for the same type; the two switches
                // change together.
                switch (this.dataType)
                {
                    case DataType.CompanyInfo:
                        return DataGetterForCreate.instance;
                    case DataType.Address:
                        return DataGetterForCreateAddress.instance; 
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
        public DataRequestCreate(IAgentMonitor monitor, IDataGetterPanel client, DataType type) :
            base(monitor, client, type)
        {
        }

        /// <summary>
        /// 絞込データ取得依頼を作る
        /// </summary>
        /// <param name="client">依頼をした人</param>
        /// <param name="type">取得するデータの種類</param>
        /// <param name="url">企業検索URLに入力するURL</param>
        /// <param name="AddressName">これはページタイトルに付ける文字列（住所）</param>
        public DataRequestCreate(IDataGetterPanel client, DataType type, string url, string AddressName) :
            base(client, type, url, AddressName)
        {

        }
        protected override void getDataFunc()
        {
            switch (this.dataType)
            {
                case DataType.CompanyInfo:
                    {
                        // If the getter fails before assigning its out parameter, ret stays null
                        // and so does gotData.
                        IList<CompanyInfo> ret = null;
                        try
                        {
                            DataGetterForCreate.instance.getData(this.str1, this.str2, out ret);
                        }
                        finally
                        {
                            // Because this runs in finally, whatever ret holds is stored even when
                            // getData throws, and the exception then continues upward.
                            this.gotData = ret;
                        }
                    }
                    break;
                case DataType.Address:
                    {
                        TreeNode addrNode;
                        DataGetterForCreateAddress.instance.getAddress(out addrNode);
                        // The address tree's root is stored as gotData.
                        this.gotData = addrNode;
                    }
                    break;
                default:
                    throw new ArgumentException();
            }
        }
    }
}
