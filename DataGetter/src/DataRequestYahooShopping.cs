/*
 * Routes a data request for the shopping site to one of two shared getters, chosen by data type:
 * company records or the genre tree. usingGetter and getDataFunc both switch on dataType, and any
 * other type throws. For company data, the list the getter hands out is stored in gotData even
 * when the fetch throws.
 */
using System;
using System.Collections.Generic;
using Views;
using CommonTypes;
using Data;
using System.Windows.Forms;
using Utility;

namespace DataGetter
{
    public class DataRequestYahooShopping : DataRequest
    {
        #region Properties

        public override SourceWebSite targetSite { get { return SourceWebSite.YahooShopping; } }

        /// <summary>
        /// Names the shared getter that serves this request; any other data type throws
        /// InvalidOperationException.
        /// </summary>
        protected override DataGetter usingGetter
        {
            get
            {
                switch (this.dataType)
                {
                    case DataType.CompanyInfo:
                        return DataGetterForYahooShopping.instance;
                    case DataType.Genre:
                        return DataGetterForYahooShoppingGenre.instance;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        #endregion

        #region Constructor

        public DataRequestYahooShopping(IAgentMonitor monitor, IDataGetterPanel client, DataType type)
            : base(monitor, client, type)
        {
        }
        public DataRequestYahooShopping(IDataGetterPanel client, DataType type, string url, string genreName)
            : base(client, type, url, genreName)
        {
        }

        #endregion

        #region Methods
        protected override void getDataFunc()
        {

            switch (this.dataType)
            {
                case DataType.CompanyInfo:
                    // The finally block stores whatever list the getter assigned to the out
                    // parameter before an exception, or null if it assigned none, and the
                    // exception still propagates.
                    IList<CompanyInfo> list = null;
                    try
                    {
                        DataGetterForYahooShopping.instance.getData(str1, str2, out list);
                    }
                    finally
                    {
                        this.gotData = list;
                    }
                    break;
                case DataType.Genre:
                    TreeNode node;
                    // The genre tree is stored only when getGenre returns normally.
                    DataGetterForYahooShoppingGenre.instance.getGenre(out node);
                    this.gotData = node;
                    break;
                default:
                    throw new ArgumentException();
            }
        }
        #endregion

        #region Variables

        #endregion
    }
}
