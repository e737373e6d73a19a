/*
 * Handles one data request against BusinessMall and sends it to a getter chosen by dataType.
 * Company info goes to DataGetterForBusinessMall, and the address tree goes to
 * DataGetterForBusinessMallAddress. getDataFunc places either the company list or the tree root in
 * gotData. Unsupported types throw InvalidOperationException in usingGetter and ArgumentException
 * in getDataFunc.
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
    /// DataRequestBusinessMall
    /// </summary>
    public class DataRequestBusinessMall : DataRequest
    {
        /// <summary>
        /// 対象サイト
        /// </summary>
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.BusinessMall; }
        }

        /// <summary>
        /// 利用しているDataGetter
        /// </summary>
        protected override DataGetter usingGetter
        {
            get 
            {
                // Keep this switch in step with getDataFunc, which calls the same getter for each
                // type.
                switch (this.dataType)
                {
                    case DataType.CompanyInfo:
                        return DataGetterForBusinessMall.instance;
                    case DataType.Address:
                        return DataGetterForBusinessMallAddress.instance;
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
        public DataRequestBusinessMall(IAgentMonitor monitor, IDataGetterPanel client, DataType type) :
            base(monitor, client, type)
        {
        }

        /// <summary>
        /// 絞込データ取得依頼を作る
        /// </summary>
        /// <param name="client">依頼をした人</param>
        /// <param name="type">取得するデータの種類</param>
        /// <param name="url">（未使用）</param>
        /// <param name="AddressName">（未使用）</param>
        public DataRequestBusinessMall(IDataGetterPanel client, DataType type, string url, string AddressName) :
            base(client, type, url, AddressName)
        {

        }
        protected override void getDataFunc()
        {
            switch (this.dataType)
            {
                case DataType.CompanyInfo:
                    {
                        // ret is null until the getter fills its out parameter, so a failure
                        // before that point stores null.
                        IList<CompanyInfo> ret = null;
                        try
                        {
                            // The request's two strings, str1 and str2, are passed on in that
                            // order.
                            DataGetterForBusinessMall.instance.getData(this.str1, this.str2, out ret);
                        }
                        finally
                        {
                            // The assignment sits in finally, so the list the getter assigned is
                            // kept even when getData throws; the exception still propagates
                            // afterwards.
                            this.gotData = ret;
                        }
                    }
                    break;
                case DataType.Address:
                    {
                        TreeNode addrNode;
                        DataGetterForBusinessMallAddress.instance.getAddress(out addrNode);
                        // gotData receives the tree root directly.
                        this.gotData = addrNode;
                    }
                    break;
                default:
                    throw new ArgumentException();
            }
        }
    }
}
