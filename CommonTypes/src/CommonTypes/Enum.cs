/*
 * Enumerations for search criteria, match and combine modes, data categories and source websites.
 * Four of them carry EnumDisplayNameConverter through TypeConverter. Converting a member of those
 * four to string through TypeDescriptor yields its EnumDisplayName label, and converting that
 * label back yields the member. A member without the attribute converts as its plain name. Labels
 * also serve as lookup keys on the way back, so if two members of one enum shared a label, only
 * one of them could be read back from it. Members take implicit values from 0 in declaration
 * order.
 */
using System.ComponentModel;

namespace CommonTypes
{
    /// <summary>
    /// 抽出用プロパティの列挙型
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameConverter))]
    public enum SearchableProperty
    {
        /// <summary>
        /// Declaration order fixes the numeric values, with name as 0 and stock as 11, so inserting
        /// a member shifts the value of every later one.
        /// </summary>
        [EnumDisplayName("会社名")]
        name,
        [EnumDisplayName("住所")]
        address,
        [EnumDisplayName("業種")]
        industry,
        [EnumDisplayName("URL")]
        url,
        [EnumDisplayName("メール")]
        mail,
        [EnumDisplayName("コメント")]
        comment,
        [EnumDisplayName("電話番号")]
        tel,
        [EnumDisplayName("ＦＡＸ番号")]
        fax,
        [EnumDisplayName("メモ")]
        memo,
        // The searches read each member as the CompanyInfo property of the same name.
        [EnumDisplayName("設立年月日")]
        foundationDate,
        [EnumDisplayName("代表者名")]
        presidentName,
        [EnumDisplayName("資本金")]
        stock
    }

    /// <summary>
    /// 一致条件の列挙型
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameConverter))]
    public enum CompareType
    {
        /// <summary>
        /// Contain is 0, so a default-initialised CompareType field or variable means Contain.
        /// </summary>
        [EnumDisplayName("含む")]
        Contain,
        [EnumDisplayName("含まない")]
        NotContain,
        [EnumDisplayName("一致")]
        Fit
    }

    /// <summary>
    /// 条件結合タイプの列挙型
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameConverter))]
    public enum LogicType
    {
        /// <summary>
        /// AND is 0 and therefore the default LogicType value.
        /// </summary>
        [EnumDisplayName("かつ")]
        AND,
        [EnumDisplayName("または")]
        OR
    }

    /// <summary>
    /// There is no TypeConverter attribute here, so TypeDescriptor converts DataType with the
    /// standard enum converter and its labels are not applied by that route.
    /// </summary>
    public enum DataType
    {
        CompanyInfo,
        [EnumDisplayName("地域")]
        Address,
        [EnumDisplayName("業種/産業")]
        Industry,
        [EnumDisplayName("職業")]
        Job,
        [EnumDisplayName("ジャンル")]
        Genre,
        /// <summary>
        /// 楽天の第２階層ジャンル
        /// </summary>
        genre2,
        /// <summary>
        /// 楽天のカテゴリ
        /// </summary>
        category
    }

    [TypeConverter(typeof(EnumDisplayNameConverter))]
    public enum SourceWebSite
    {
        /// <summary>
        /// Nothing and rocket have no label, so the converter shows them as their plain names;
        /// Nothing is 0, the default value.
        /// </summary>
        Nothing,
        [EnumDisplayName("iタウンページ")]
        Itp,
        [EnumDisplayName("アットホーム")]
        AtHome,
        [EnumDisplayName("ハローワーク")]
        Hellowork,
        [EnumDisplayName("楽天")]
        Rakuten,
        [EnumDisplayName("タウンワーク")]
        Townwork,
        [EnumDisplayName("ぐるなび")]
        Gnavi,
        [EnumDisplayName("楽天トラベル")]
        RakutenTravel,
        [EnumDisplayName("Goo-net")]
        GooNet,
        [EnumDisplayName("HotPepper(FooMoo)")]
        FooMoo,
        [EnumDisplayName("Googleマップ")]
        GoogleMaps,
        [EnumDisplayName("Yahoo!オークション")]
        YahooAuction,
        [EnumDisplayName("グー・スクール")]
        VeeSchool,
        [EnumDisplayName("ビジネスモール")]
        BusinessMall,
        [EnumDisplayName("BizFile")]
        BizFile,
        [EnumDisplayName("Yahoo!Beauty")]
        YahooBeauty,
        [EnumDisplayName("HotPepper Beauty")]
        HotpepperBeauty,
        [EnumDisplayName("anセレクト")]
        AnSelect,
        [EnumDisplayName("anエリア")]
        AnArea,
        [EnumDisplayName("anレギュラー")]
        AnRegular,
        [EnumDisplayName("e-aidem")]
        EAidem,
        [EnumDisplayName("FromA navi")]
        FromANavi,
        [EnumDisplayName("enチャレンジはたらく")]
        EnJapanBaito,
        [EnumDisplayName("マイナビバイト")]
        MyNaviBaito,
        [EnumDisplayName("ジョブセンス")]
        JobSense,
        [EnumDisplayName("リクナビNEXT")]
        RikuNaviNext,
        [EnumDisplayName("en〔社会人の転職情報〕")]
        EnJapanEmployment,
        [EnumDisplayName("マイナビ転職")]
        MyNaviTensyoku,
        [EnumDisplayName("DODA")]
        Doda,
        [EnumDisplayName("Find Job!")]
        FindJob,
        [EnumDisplayName("DOMO! NET")]
        DomoNet,
        [EnumDisplayName("求人ジャーナルネット")]
        JournalNetwork,
        [EnumDisplayName("求人アルゾ")]
        Alzo,
        [EnumDisplayName("ユメックス(ロコドコ)")]
        Yumex,
        [EnumDisplayName("クリエイト")]
        Create,
        [EnumDisplayName("カラメル")]
        Calamel,
        [EnumDisplayName("Yahoo!ショッピング")]
        YahooShopping,
        /// <summary>
        /// 体験版の取得許可数が多いサイト
        /// </summary>
        rocket
    }
}
