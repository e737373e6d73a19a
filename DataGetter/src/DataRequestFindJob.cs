/*
 * Connects a request for the source returned by targetSite to its two getters. usingGetter and
 * getDataFunc both switch on dataType, picking the company getter for DataType.CompanyInfo and the
 * address getter for DataType.Address. The first constructor takes a monitor and the second a URL
 * and address name; DataRequest handles both. getDataFunc stores the fetched list or tree in
 * gotData.
 */
using System;
using System.Collections.Generic;
using CommonTypes;
using Views;
using System.Windows.Forms;
using Data;

namespace DataGetter
{
    /// <summary>
    /// Agent-FindJob用リクエストクラス
    /// </summary>
    public class DataRequestFindJob : DataRequest
    {
        /// <summary>
        /// リクエスト先サイト
        /// </summary>
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.FindJob; }
        }

        protected override DataGetter usingGetter
        {
            get
            {
                // Only CompanyInfo and Address have a getter, and any other dataType falls through
                // to the exception.
                switch (dataType)
                {
                    case DataType.CompanyInfo:
                        return DataGetterForFindJob.instance;

                    case DataType.Address:
                        return DataGetterForFindJobAddress.instance;
                }

                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// コンストラクタ(処理スレッド作成用)
        /// </summary>
        /// <param name="monitor">監視オブジェクト</param>
        /// <param name="client">呼び出し元画面</param>
        /// <param name="type">取得データ種類</param>
        public DataRequestFindJob(IAgentMonitor monitor, IDataGetterPanel client, DataType type)
            : base(monitor, client, type){}

        /// <summary>
        /// コンストラクタ(処理取得作成用)
        /// </summary>
        /// <param name="client">呼び出し元画面</param>
        /// <param name="type">取得データ種類</param>
        /// <param name="url">URL</param>
        /// <param name="AddressName">通知時の処理名に使用するアドレス名</param>
        public DataRequestFindJob(IDataGetterPanel client, DataType type, string url, string AddressName) : base(client, type, url, AddressName) { }

        /// <summary>
        /// データ取得の処理関数(型に応じた関数の呼び出し)
        /// </summary>
        protected override void getDataFunc()
        {
            switch (dataType)
            {
                case DataType.CompanyInfo:
                    {
                        // Starts as null, so gotData ends up null if getData throws before
                        // assigning its out parameter.
                        IList<CompanyInfo> tempCompanyInfo = null;
                        try
                        {
                            // The assignment to gotData sits in finally, so whatever
                            // tempCompanyInfo holds is stored even when getData throws.
                            DataGetterForFindJob.instance.getData(str1, str2, out tempCompanyInfo);
                        }
                        finally
                        {
                            // 取得した情報を保存
                            gotData = tempCompanyInfo;
                        }
                    }
                    break;

                case DataType.Address:
                    {
                        TreeNode tempAddress;
                        // The address tree is stored and the method returns; here return and break
                        // end the switch the same way.
                        DataGetterForFindJobAddress.instance.getAddress(out tempAddress);
                        gotData = tempAddress;
                        return;
                    }
                default:
                    // Types other than CompanyInfo and Address are rejected with
                    // ArgumentException.
                    throw new ArgumentException();
            }
        }
    }
}
