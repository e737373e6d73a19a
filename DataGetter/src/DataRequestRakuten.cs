/*
 * Chooses the Rakuten getter that matches dataType and runs it, leaving its result in gotData: a
 * company list for CompanyInfo or a genre tree for Genre.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonTypes;
using Data;
using Utility;
using Views;

namespace DataGetter
{
    /// <summary>
    /// Routes requests for the Rakuten source to its getters by data type.
    /// </summary>
    public class DataRequestRakuten : DataRequest
    {
        public override CommonTypes.SourceWebSite targetSite
        {
            get 
            {
                return SourceWebSite.Rakuten;
            }
        }

        /// <summary>
        /// Only CompanyName and Genre are supported; any other type throws.
        /// </summary>
        protected override DataGetter usingGetter
        {
            get 
            {
                switch (dataType)
                {
                    case DataType.CompanyInfo:
                        return DataGetterForRakuten.instance;
                    case DataType.Genre:
                        return DataGetterForRakutenGenre.instance;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }
        /// <summary>
        /// Keeps only the monitor, client and type. Here the request carries no url or name of its
        /// own.
        /// </summary>
        public DataRequestRakuten(IAgentMonitor monitor, IDataGetterPanel client, DataType type)
            :base(monitor, client, type)
        {
        }
        /// <summary>
        /// getDataFunc later passes str1 and str2 to the company getter.
        /// </summary>
        public DataRequestRakuten(IDataGetterPanel client, DataType type, string url, string genreName)
            : base(client, type,url,genreName)
        {
        }

        /// <summary>
        /// Any other type throws ArgumentException here, while usingGetter throws
        /// InvalidOperationException.
        /// </summary>
        protected override void getDataFunc()
        {
            switch (dataType)
            {
                case DataType.CompanyInfo:
                    {
                        // If getData throws before binding its out list, this null is what reaches
                        // gotData.
                        IList<CompanyInfo> companyData = null;
                        try
                        {
                            // Whatever list the getter bound reaches gotData even if getData
                            // throws, so partial results are kept while the exception continues
                            // upward.
                            DataGetterForRakuten.instance.getData(str1, str2, out companyData);
                        }
                        finally
                        {
                            gotData = companyData;
                        }
                    }
                    break;
                case DataType.Genre:
                    {
                        TreeNode genre;
                        // There is no try/finally here, so an exception leaves gotData unchanged.
                        DataGetterForRakutenGenre.instance.getGenre(out genre);
                        gotData = genre;
                    }
                    break;
                default:
                    throw new ArgumentException();
            }
        }

    }

}
