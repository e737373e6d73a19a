/*
 * Getter for the AnArea source; it adds only a lazily created shared instance and the site
 * identifier, and inherits everything else from DataGetterForAnBase.
 */
using HtmlDocument;

namespace DataGetter
{
    public class DataGetterForAnArea : DataGetterForAnBase
    {
        #region シングルトン用

        /// <summary>
        /// シングルトン用に、シンプルにスレッドセーフをメインにしています
        /// </summary>
        private static DataGetterForAnArea m_instance;
        public static DataGetterForAnArea instance
        {
            get
            {
                if ( m_instance == null )
                {
                    m_instance = new DataGetterForAnArea();
                }
                return m_instance;
            }
        }

        #endregion

        /// <summary>
        /// Protected rather than private, so subclasses can still be constructed.
        /// </summary>
        protected DataGetterForAnArea() { }

        protected override CommonTypes.SourceWebSite site
        {
            get
            {
                return CommonTypes.SourceWebSite.AnArea;
            }
        }
    }

}
