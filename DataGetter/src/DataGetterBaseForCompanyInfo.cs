/*
 * Collects CompanyInfo records for subclasses in a private list. Subclasses fill it through
 * addGetCompanyInfo and reset it with clearGotCompanyInfo, and each subclass names its source
 * site.
 */
using System.Text.RegularExpressions;
using Utility;
using Data;
using CommonTypes;
namespace DataGetter {
    /// <summary>
    /// CompanyInfo のリストを返す DataGetter のベースクラス
    /// </summary>
    public abstract class DataGetterBaseForCompanyInfo : DataGetter {
        /// <summary>
        /// 取得したデータ
        /// </summary>
        private System.Collections.Generic.List<CompanyInfo> m_data;
        /// <summary>
        /// 取得したデータ
        /// </summary>
        protected System.Collections.Generic.List<CompanyInfo> companyData {
            get { return m_data; }
        }
        /// <summary>
        /// １回分の処理で取得できる最大件数
        /// </summary>
        public int limitNum { get; set; }
        /// <summary>
        /// このクラスから集められるサイト
        /// </summary>
        protected abstract SourceWebSite site { get; }
        protected DataGetterBaseForCompanyInfo() {
            m_data = new System.Collections.Generic.List<CompanyInfo>();
        }
        /// <summary>
        /// ゲットしたデータをクリア
        /// </summary>
        protected void clearGotCompanyInfo() {
            m_data.Clear();
        }
        /// <summary>
        /// データを追加する際に呼ぶ
        /// </summary>
        /// <param name="info"></param>
        protected void addGetCompanyInfo(CompanyInfo info) {
            // Entries with a null or empty name are dropped, as is any name containing the 【社名非公開】
            // marker anywhere, so a name with that marker after other text is still skipped. All
            // others are appended, duplicates included.
            if (string.IsNullOrEmpty(info.name)) {
                return;
            } else if (Regex.IsMatch(info.name, "【社名非公開】")) {
                // 企業名の通知を希望しない場合は【社名非公開】と記載して出力
                return;
            }
            m_data.Add(info);
        }
    }
}
