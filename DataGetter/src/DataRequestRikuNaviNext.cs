/*
 * Routes a request for the source returned by targetSite to a company getter or an address getter,
 * selected by dataType in both usingGetter and getDataFunc. The second constructor also takes a
 * TreeNode tn and passes it to DataRequest with a null last argument. getDataFunc then hands node1
 * to the company getter along with str1 and str2. The fetched list or tree ends up in gotData.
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
    /// Agent-リクナビNEXT用リクエストクラス
    /// </summary>
    public class DataRequestRikuNaviNext : DataRequest
    {
        /// <summary>
        /// リクエスト先サイト
        /// </summary>
        public override SourceWebSite targetSite
        {
            get { return SourceWebSite.RikuNaviNext; }
        }

        protected override DataGetter usingGetter
        {
            get
            {
                // Only the two known data types map to a getter, and anything else reaches the
                // InvalidOperationException below.
                switch (dataType)
                {
                    case DataType.CompanyInfo:
                        return DataGetterForRikuNaviNext.instance;

                    case DataType.Address:
                        return DataGetterForRikuNaviNextAddress.instance;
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
        public DataRequestRikuNaviNext(IAgentMonitor monitor, IDataGetterPanel client, DataType type)
            : base(monitor, client, type){}

        /// <summary>
        /// コンストラクタ(処理取得作成用)
        /// </summary>
        /// <param name="client">呼び出し元画面</param>
        /// <param name="type">取得データ種類</param>
        /// <param name="url">URL</param>
        /// <param name="AddressName">通知時の処理名に使用するアドレス名</param>
        public DataRequestRikuNaviNext(IDataGetterPanel client, DataType type, string url, string AddressName, TreeNode tn) : base(client, type, url, AddressName, tn, null) { }

        /// <summary>
        /// データ取得の処理関数(型に応じた関数の呼び出し)
        /// </summary>
        protected override void getDataFunc()
        {
            switch (dataType)
            {
                case DataType.CompanyInfo:
                    {
                        // Initialised to null so that gotData is null if getData throws before it
                        // writes its out parameter.
                        IList<CompanyInfo> tempCompanyInfo = null;
                        try
                        {
                            // gotData is set in finally, so a failing getData still leaves
                            // whatever tempCompanyInfo held in gotData before the exception moves
                            // on.
                            DataGetterForRikuNaviNext.instance.getData(str1, str2, node1, out tempCompanyInfo);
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
                        // The address getter needs no URL or node, so str1, str2 and node1 are not
                        // used in this branch.
                        DataGetterForRikuNaviNextAddress.instance.getAddress(out tempAddress);
                        gotData = tempAddress;
                        return;
                    }
                default:
                    // Any data type other than CompanyInfo or Address is rejected here with
                    // ArgumentException.
                    throw new ArgumentException();
            }
        }

    }
}
