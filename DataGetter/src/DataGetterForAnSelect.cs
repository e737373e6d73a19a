/*
 * Binds the shared listing scraper to one source. The site property supplies the SourceWebSite
 * given to each CompanyInfo, and instance creates one shared object on first use and returns it on
 * every later call.
 */
using HtmlDocument;
using Utility;
using Data;
using CommonTypes;

namespace DataGetter
{
    /// <summary>
    /// Agent学童保育用クラス
    /// </summary>
    public class DataGetterForAnSelect : DataGetterForAnBase
    {
        private static DataGetterForAnSelect m_instance;

        protected override SourceWebSite site
        {
            get
            {
                return SourceWebSite.AnSelect;
            }
        }

        /// <summary>
        /// インスタンス取得
        /// </summary>
        public static DataGetterForAnSelect instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForAnSelect();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// コンストラクタ外部から構築不可の為.
        /// </summary>
        protected DataGetterForAnSelect()
        {
        }
    }
}
