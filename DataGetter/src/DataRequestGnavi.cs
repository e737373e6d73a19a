/*
 * Routes a request to one of two singleton getters by its dataType: CompanyInfo uses
 * DataGetterForGnavi and Address uses DataGetterForGnaviAddress. getDataFunc runs the chosen
 * getter and stores its result in gotData. Any other data type throws, in both usingGetter and
 * getDataFunc.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CommonTypes;
using Utility;
using Data;
using HtmlDocument;

namespace DataGetter
{
    public class DataRequestGnavi : DataRequest
    {
        #region プロパティ

        public override CommonTypes.SourceWebSite targetSite
        {
            get { return SourceWebSite.Gnavi; }
        }

        protected override DataGetter usingGetter
        {
            get
            {
                switch (this.dataType)
                {
                    case DataType.CompanyInfo:
                        return DataGetterForGnavi.instance;
                    case DataType.Address:
                        return DataGetterForGnaviAddress.instance;
                    default:
                        throw new System.InvalidOperationException();
                }

            }
        }

        #endregion

        #region コンストラクタ

        public DataRequestGnavi(IAgentMonitor monitor, Views.IDataGetterPanel client, DataType type)
            : base(monitor, client, type)
        {
        }

        /// <summary>
        /// Only forwards client, type, url and AddressName to the base constructor; getDataFunc
        /// later passes str1 and str2 to the company getter.
        /// </summary>
        public DataRequestGnavi(Views.IDataGetterPanel client, DataType type, string url, string AddressName)
            : base(client, type, url, AddressName)
        {
        }

        #endregion

        #region メソッド

        protected override void getDataFunc()
        {
            switch (this.dataType)
            {
                case DataType.CompanyInfo:
                {
                    IList<CompanyInfo> ret = null;
                    // The finally stores ret in gotData even when getData throws. Whatever ret
                    // held by then, or null if it was never assigned, is kept before the exception
                    // propagates.
                    try
                    {
                        DataGetterForGnavi.instance.getData(this.str1, this.str2, out ret);
                    }
                    finally
                    {
                        gotData = ret;
                    }
                    break;
                }
                case DataType.Address:
                {
                    System.Windows.Forms.TreeNode ret;
                    // There is no finally here: if getAddress throws, gotData keeps its previous
                    // value.
                    DataGetterForGnaviAddress.instance.getAddress(out ret);
                    this.gotData = ret;
                    return;
                }
                default:
                    throw new System.ArgumentException();
            }
        }

        #endregion

    }
}
