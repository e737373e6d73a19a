/*
 * Supplies the regular-employment variant of the shared base class. It only fixes the target site
 * to AnRegular and exposes one lazily created instance, leaving all fetching to
 * DataGetterForAnBase.
 */
using System.Windows.Forms;
using HtmlDocument;
using Utility;
using CommonTypes;
using Data;

namespace DataGetter
{
    /// <summary>
    /// 人材バンク　正社員情報
    /// </summary>
    public class DataGetterForAnRegular : DataGetterForAnBase
    {
        /// <summary>
        /// 対象サイト
        /// </summary>
        protected override SourceWebSite site
        {
            get { return SourceWebSite.AnRegular; }
        }
        /// <summary>
        /// 生成済みのインスタンスを返す。
        /// </summary>
        public static DataGetterForAnRegular instance
        {
            get
            {
                // The object is created on the first read; later reads return the same one.
                if (m_instance == null)
                {
                    m_instance = new DataGetterForAnRegular();
                }
                return m_instance;
            }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected DataGetterForAnRegular()
        {
        }
        /// <summary>
        /// インスタンス
        /// </summary>
        private static DataGetterForAnRegular m_instance;
    }
}
