/*
 * Builds the web addresses and local data paths the application uses from a few roots: baseUrl and
 * baseUrlSsl for the public site, clistServerUrl for the customer server, and the abstract
 * dataFolderHome for files. Most members append a fixed suffix to one of these roots, so
 * overriding a virtual root in a subclass moves every address built on it. Paths are plain string
 * joins, so dataFolderHome must end with a separator. The constructor only stores the GUID.
 */
using System;

using System.Windows;

using System.Runtime;

using CommonTypes;

namespace Activation
{
    public abstract class AppDefinesBase
    {
        #region GUID


        public String appGUID { get; private set; }
        #endregion



        #region 公式HP

        /// <summary>
        /// Virtual plain-HTTP root for the price, terms, manual, news, display-text and FAQ
        /// addresses; an override changes all of them.
        /// </summary>
        public virtual String baseUrl
        {
            get
            {
                return "http://portal.example/";
            }
        }
        /// <summary>
        /// Virtual HTTPS root for purchase, inquiry, activation, option and fetch-count purchase
        /// pages and the report API.
        /// </summary>
        public virtual String baseUrlSsl
        {
            get
            {
                return "https://portal.example/";
            }
        }
        #endregion

        #region 顧客サーバ

        #region 顧客サーバのベースパス
        /// <summary>
        /// Not virtual, so subclasses cannot move the customer-server endpoints built on it, except
        /// through the virtual enhanceApiUrl.
        /// </summary>
        public String clistServerUrl
        {
            get
            {
                return "http://203.0.113.10/";
            }
        }
        #endregion


        #endregion

        #region 顧客データの保存パス

        #region データフォルダ
        /// <summary>
        /// Used without an added separator: a home ending in a backslash plus "companyInfos" gives
        /// that folder inside the home.
        /// </summary>
        public abstract String dataFolderHome { get; }
        #endregion

        #region インストールフォルダから取得フォルダ

        #region 会社情報
        public String companyInfosSaveFolder
        {
            get
            {
                return dataFolderHome + @"companyInfos";
            }
        }
        #endregion

        #region 取得結果
        /// <summary>
        /// Sits in the data subfolder next to the file from saveUIFilePath.
        /// </summary>
        public String saveResultFileName
        {
            get
            {
                return dataFolderHome + @"data\result_data.dat";
            }
        }
        #endregion

        #region UI
        public String saveUIFilePath
        {
            get
            {
                return dataFolderHome + @"data\savedata.dat";

            }
        }
        #endregion

        #region ファイル出力フォルダー

        #region 会社情報CSV
        public String companyInfoCsvFolder
        {
            get
            {
                return dataFolderHome + @"CompanyInfosCsv";
            }
        }
        #endregion

        #endregion

        #endregion

        #region 会社情報取得ログ
        public String dataGetLogFilePath
        {
            get
            {
                return dataFolderHome + @"dataGetLog.dat";

            }
        }
        #endregion

        #endregion


        #region 一般定数

        #region URL

        #region アクティベートページ

        #region タブ表示用
        /// <summary>
        /// Fixed page on the HTTPS root, unlike purchaseUrl, which can add a tracking query.
        /// </summary>
        public String purchaseUrlForTab
        {
            get
            {
                return baseUrlSsl + "purchase_fromAgent.html";
            }
        }

        /// <summary>
        /// Same address as inquiryUrl("fromAgent"): the inquiry base followed by
        /// ?usedForm=fromAgent.
        /// </summary>
        public String additionalPurchaseUrl_specialized
        {
            get
            {
                return inquiryUrl("fromAgent");
            }
        }

        public String inquiryURLForTab
        {
            get
            {
                return baseUrlSsl + "inquire_fromAgent.html";
            }
        }
        #endregion

        #region アクティベート
        public String activationUrl
        {
            get
            {
                return baseUrlSsl + "api/activation";
            }
        }
        #endregion

        #region ベースURL
        public String inquiryUrlBase
        {
            get
            {
                return baseUrlSsl + "inquiry";
            }
        }

        public String purchaseUrlBase
        {
            get
            {
                return baseUrlSsl + "purchase";
            }
        }
        #endregion

        #region 価格
        public String priceUrl
        {
            get
            {
                return baseUrl + "price";
            }
        }
        #endregion

        #region 体験版お礼ページ
        /// <summary>
        /// Returns null, so callers must check it before opening or combining it.
        /// </summary>
        public String trialThanksURL
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region アクティベート登録
        /// <summary>
        /// Appends ?utm_source= and usedForm only when usedForm is non-empty, adding it as given
        /// without URL encoding. Example: "menu" yields the purchase base followed by
        /// ?utm_source=menu.
        /// </summary>
        public String purchaseUrl(String usedForm)
        {
            String url = purchaseUrlBase;
            if (!String.IsNullOrEmpty(usedForm))
                url += "?utm_source=" + usedForm;

            return url;
        }
        #endregion

        #region オプション申込み
        public String purchaseOptionUrl
        {
            get
            {
                return baseUrlSsl + "register_option/prepare_epsilon";
            }
        }
        #endregion

        #region ファイル追加申込み
        public String purchaseOptionSiteUrl
        {
            get
            {
                return baseUrlSsl + "register_option_site/prepare_epsilon";
            }
        }
        #endregion


        #region 取得数追加申込み
        public String purchaseGettableNum
        {
            get
            {
                return baseUrlSsl + "register_gettable_num/prepare_epsilon";
            }
        }
        #endregion

        #endregion

        #region 利用規約ページ
        public String termsUrl
        {
            get
            {
                return this.baseUrl + "terms";
            }
        }
        #endregion

        #region お問い合わせページ

        /// <summary>
        /// Same shape as purchaseUrl but with the usedForm query name; a null or empty usedForm
        /// returns the bare inquiry base.
        /// </summary>
        public String inquiryUrl(String usedForm)
        {
            String url = inquiryUrlBase;
            if (!String.IsNullOrEmpty(usedForm))
                url += "?usedForm=" + usedForm;

            return url;
        }
        #endregion

        #region 最新情報
        public String infomationURL
        {
            get
            {
                return this.baseUrl + "api/news";
            }
        }
        #endregion


        #region 表示文言取得トップ
        public String apiDisplayTexts
        {
            get
            {
                return this.baseUrl + "api/display_texts";
            }
        }
        #endregion

        #region 取扱説明
        public String manualURL
        {
            get
            {
                return this.baseUrl + "manual";
            }
        }
        #endregion


        #endregion

        #region アップデートサーバ

        #region FAQ
        /// <summary>
        /// Points at the inquiry page on the plain-HTTP root, unlike inquiryUrlBase, which uses
        /// baseUrlSsl.
        /// </summary>
        public virtual String faqUrl
        {
            get
            {
                return this.baseUrl + "inquiry";
            }
        }
        #endregion
        #region 404 記載
        /// <summary>
        /// Virtual, like faqUrl, so a subclass can redirect error reports.
        /// </summary>
        public virtual String reportApiUrl
        {
            get
            {
                return this.baseUrlSsl + "api/recieve_report_from_agent";
            }
        }
        #endregion


        #endregion

        #region 機能付与

        #region 先取りAPI

        /// <summary>
        /// Virtual, unlike companyInfoCountApiUrl, so a subclass can move the enhance API alone off
        /// the customer server.
        /// </summary>
        public virtual String enhanceApiUrl
        {
            get
            {
                return this.clistServerUrl + "api/get_enhance_data";

            }
        }



        #endregion

        #region 会社数取得
        public String companyInfoCountApiUrl
        {
            get
            {
                return this.clistServerUrl + "api/get_company_info_count";
            }
        }
        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Stores the GUID for appGUID, which has no other setter.
        /// </summary>
        public AppDefinesBase(String appGuid)
        {
            this.appGUID = appGuid;
        }
    }
}
