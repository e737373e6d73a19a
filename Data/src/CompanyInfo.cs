/*
 * Holds one company record gathered from job-posting pages, with setters that clean every incoming
 * value before storing it. Each text setter strips HTML tags, collapses whitespace and caps the
 * length; several also reject input outright and keep the previous value. The address and zip code
 * setters work together: an address may yield a zip code, and while the static withMakeUniform is
 * true either setter calls makeUniformAddress to put the looked-up prefecture and city in front of
 * the address. isSameCompany and merge use reflection to combine two records of the same company.
 * The edition-dependent propertyNames list sets the CSV column order for the header, rowStrings
 * and toCSVRowString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using CommonTypes;
using Utility;

namespace Data
{
    [DataContract]
    public partial class CompanyInfo
    {
        /// <summary>
        /// Cap that the setters apply through limitLength as their last cleaning step.
        /// </summary>
        private const int kMaxStrLength = 512;
        /// <summary>
        /// Applies only to the joined string that the industry getter returns.
        /// </summary>
        private const int kMaxOutputStrLength = 900;     // CSV出力文字数制限

        private string m_name;
        private string m_zipCode;
        private string m_address;                           // 住所（市区町村番地）
        /// <summary>
        /// Created on first read of industries, and that setter ignores null, so industries never
        /// returns null.
        /// </summary>
        private List<string> m_industries;
        private string m_url;
        private string m_mail;
        private string m_comment;
        private string m_tel;
        private string m_fax;
        private string m_stock;
        private string m_foundationDate;
        private string m_sales;
        private string m_employeeNum;
        private string m_presidentName;
        private string m_managerName;
        private string m_memo;
        private Dictionary<string, string> m_others;

        private List<SourceWebSite> m_sourceSites;


        /// <summary>
        /// Static cache filled on the first read of propertyNames; after that the edition is not
        /// checked again.
        /// </summary>
        private static string[] m_propertyNames;
        private List<string> m_options1;
        private List<string> m_options2;

        /// <summary>
        /// Filled by the static constructor and read by the CSV header methods, so every entry in
        /// propertyNames needs a key here or those methods throw KeyNotFoundException.
        /// </summary>
        private static Dictionary<string, string> m_propertyNameToDisplayName = new Dictionary<string, string>();

        #region プロパティ

        [DataMember]
        public string name
        {
            get { return m_name; }
            set
            {
                // Unlike most setters, an empty value clears the name to "" instead of keeping the
                // old one.
                if (string.IsNullOrEmpty(value)) { m_name = ""; return; }
                // Whitespace is normalised before trimming, so a "<br>" at either end turns into a
                // space and is then trimmed away.
                removeNewlineCode(ref value);
                HTMLParser.removeFirstEndSpaceAndNewLineCode(ref value);

                value = HTMLParser.removeTag(value);
                value = HTMLParser.removeCsvInvalidCharactor(value);
                // These patterns strip job-number tails and workplace brackets that posting sites
                // add to company names.
                value = Regex.Replace(value, "（ホームページを見る）", "");
                value = Regex.Replace(value, "◆お仕事NO.+", "");    // エン
                value = Regex.Replace(value, "（お仕事No.+）", "");  // ブラッシュアップバイト
                value = Regex.Replace(value, @"※【お仕事番号】.+", "");    // バイトル
                value = Regex.Replace(value, @"NO\.[0-9]+$", "");    // エン

                value = Regex.Replace(value, @"【勤務先：.+】", "");   // Indeed

                //- などをすべて全角ハイフンに変換
                value = Regex.Replace(value, "[-−‐]", "－");

                // The cap comes after cleaning, so it limits the text that is actually stored.
                value = HTMLParser.limitLength(value, kMaxStrLength);

                m_name = value;
            }
        }

        [DataMember]
        public string zipCode
        {
            get { return m_zipCode; }
            set
            {
                // Null or empty input leaves the current zip code unchanged.
                if (string.IsNullOrEmpty(value)) return;
                // Removes every space, including full-width ones, so " 123 - 4567" becomes
                // "123-4567" and is then stored as "〒123-4567".
                value = Regex.Replace(value, @"[　\s\n]", "");     // コピペバグ対策
                removeNewlineCode(ref value);
                // The mark is added only when it appears nowhere in the value, so a value that
                // already has it is not prefixed twice.
                if (!Regex.IsMatch(value, "〒"))
                {
                    value = "〒" + value;
                }
                m_zipCode = value;
                // Both this setter and the address setter run this step, so the address is
                // completed by whichever of the two values is set second.
                if (withMakeUniform)
                {
                    makeUniformAddress();
                }
            }
        }

        [DataMember]
        public string address
        {
            get { return m_address; }
            set
            {
                // There is a second empty check after trimming because input made only of
                // whitespace becomes empty there.
                if (string.IsNullOrEmpty(value)) return;
                removeNewlineCode(ref value);
                HTMLParser.removeFirstEndSpaceAndNewLineCode(ref value);
                if (string.IsNullOrEmpty(value)) return;
                // The hyphen conversion that follows changes only the two dash-like characters,
                // not the ASCII '-', so the later "^[0-9]{3}-[0-9]{4}" test can still match.
                value = HTMLParser.removeFirstEndStar(value);
                //- などをすべて全角ハイフンに変換
                value = Regex.Replace(value, "[−‐]", "－");

                //住所から郵便番号を補填
                var eachValues = HTMLParser.takeCapture1(ref value, @"[（\(]?([〒]?[\s]*[0-9|０-９|]{3}[\-－―]?[0-9|０-９|]{4})[）\)]?");
                // A zip code found in the address goes through the zipCode setter before m_address
                // is updated, so any uniform pass started there still sees the old address. The
                // pass at the end of this setter covers the new one.
                if (!string.IsNullOrEmpty(eachValues))
                {
                    zipCode = eachValues;
                }
                HTMLParser.removeFirstEndSpaceAndNewLineCode(ref value);
                m_address = value;

                //zipCodeの除去
                var rm = Regex.Match(m_address, "^([0-9]{3}-[0-9]{4})");
                // A failed match has only group 0, so this branch runs only when the address starts
                // with a zip code.
                if (rm.Groups.Count == 2)
                {
                    // Passing the code through the setter adds the 〒 mark. Only the bare digits
                    // are then removed from the address.
                    zipCode = rm.Groups[1].Value;
                    m_address = Regex.Replace(m_address, rm.Groups[1].Value, "");
                }

                //最初に余計な文字列がないか
                m_address = Regex.Replace(m_address, "^[〈＜\\[［(（【《]?(本社(住所|所在地)?|本部|事業本部|面接地|応募|連絡|先|受付|：)+[》〉＞\\]］：）)】/／]*", "");
                // Removes any brackets left over after the heading-word prefix above has been
                // removed.
                m_address = Regex.Replace(m_address, @"^[\(\)（）]+", "");

                // The lazy match removes each 【…】 pair on its own, so text between two pairs is
                // kept.
                m_address = Regex.Replace(m_address, @"【.+?】", ""); ;
                // Drops everything from the first ※ to the end. Newlines were already turned into
                // spaces, so "." reaches the end of the string.
                m_address = Regex.Replace(m_address, "※.+", "");

                m_address = HTMLParser.removeTag(m_address);
                m_address = HTMLParser.removeCsvInvalidCharactor(m_address);
                m_address = HTMLParser.limitLength(m_address, kMaxStrLength);
                if (withMakeUniform)
                {
                    makeUniformAddress();
                }
            }
        }

        /// <summary>
        /// Not a data member and skipped by merge. Writes go through addIndustry, and reads join
        /// industries with ", " including a trailing one: ["A","B"] gives "A, B, ".
        /// </summary>
        public string industry
        {
            set
            {
                if (string.IsNullOrEmpty(value)) return;

                // The cap is applied to the whole raw string before addIndustry splits it.
                value = HTMLParser.limitLength(value, kMaxStrLength);
                addIndustry(value);
            }
            get
            {
                string str = "";
                foreach (var s in industries)
                {
                    str += s + ", ";
                }
                return HTMLParser.limitLength(str, kMaxOutputStrLength);
            }
        }

        [DataMember]
        public List<string> industries
        {
            set
            {
                if (value == null) return;
                m_industries = value;
            }
            get
            {
                if (m_industries == null)
                {
                    m_industries = new List<string>();
                }
                return m_industries;
            }
        }

        [DataMember]
        public string url
        {
            set
            {
                if (string.IsNullOrEmpty(value)) return;
                removeNewlineCode(ref value);
                HTMLParser.removeFirstEndSpaceAndNewLineCode(ref value);

                if (!Regex.IsMatch(value, "https?://")) return;

                // Keeps the first run of non-whitespace that starts at "http", which drops labels
                // before it and text after it.
                value = HTMLParser.capture1(value, @"(http[^\s\n]+)");
                value = HTMLParser.limitLength(value, kMaxStrLength);

                m_url = value;
            }
            get
            {
                return m_url;
            }
        }


        [DataMember]
        public string mail
        {
            set
            {
                if (string.IsNullOrEmpty(value)) return;
                // Input without an "@" anywhere is rejected and the earlier mail is kept.
                if (!Regex.IsMatch(value, "@")) return;

                HTMLParser.removeFirstEndSpaceAndNewLineCode(ref value);
                // Keeps the first run made only of letters, digits, '-', '.', '_' and '@'.
                value = HTMLParser.capture1(value, @"([-\.@_a-zA-Z0-9]+)");
                value = Regex.Replace(value, @"\.+$", "");

                value = HTMLParser.limitLength(value, kMaxStrLength);
                m_mail = value;
            }
            get
            {
                return m_mail;
            }
        }

        [DataMember]
        public string comment
        {
            set
            {
                if (string.IsNullOrEmpty(value)) return;
                removeNewlineCode(ref value);
                HTMLParser.removeFirstEndSpaceAndNewLineCode(ref value);

                // タグ・改行など取り除く
                value = HTMLParser.removeTag(value);
                value = HTMLParser.removeCsvInvalidCharactor(value);
                value = HTMLParser.limitLength(value, kMaxStrLength);

                m_comment = value;
            }
            get
            {
                return m_comment;
            }
        }

        [DataMember]
        public string tel
        {
            set
            {
                if (string.IsNullOrEmpty(value)) return;
                removeNewlineCode(ref value);

                // Converts full-width characters to half-width using the Japanese locale (1041),
                // so full-width digits and brackets become ASCII before the patterns below run.
                value = Microsoft.VisualBasic.Strings.StrConv(value, Microsoft.VisualBasic.VbStrConv.Narrow, 1041);

                //先頭が(9011)となっているものは修正
                value = Regex.Replace(value, @"^\(", "");
                // After the leading "(" is removed, the other ")" become hyphens: "(03)1234-5678"
                // becomes "03-1234-5678".
                value = Regex.Replace(value, @"\)", "-");
                // Keeps the first run of at least 9 digits and hyphens.
                value = HTMLParser.capture1(value, @"([-0-9]{9,})");
                // Formats a bare 11-digit number. "09012345678" becomes "090-12345678" after the
                // first insert, and inserting at index 8 then gives "090-1234-5678".
                if (Regex.IsMatch(value, "^[0-9]{11}$"))
                {
                    value = value.Insert(3, "-");
                    value = value.Insert(8, "-");
                }

                // Trims hyphens at both ends and collapses repeated ones, which the ")"
                // replacement can produce.
                value = Regex.Replace(value, @"^-+", "");
                value = Regex.Replace(value, @"-+$", "");
                value = Regex.Replace(value, @"--+", "-");


                // The number is stored only if it is longer than 10 characters. "03-1234-5678"
                // (12) is kept, but a bare 10-digit number is rejected and the old value stays.
                if (value.Length > 10)
                {
                    m_tel = value;
                }

            }
            get
            {
                return m_tel;
            }
        }

        [DataMember]
        public string fax
        {
            set
            {
                if (string.IsNullOrEmpty(value)) return;
                removeNewlineCode(ref value);
                //半角数字だけ残す
                value = Regex.Replace(value, @"[^-0-9]", "");
                value = HTMLParser.limitLength(value, kMaxStrLength);
                // Uses the same length rule as tel: 10 characters or fewer leaves the earlier fax
                // unchanged.
                if (value.Length > 10)
                {
                    m_fax = value;
                }
            }
            get
            {
                return m_fax;
            }
        }

        [DataMember]
        public string stock
        {
            set
            {
                // Entities are decoded before tags are removed, so an encoded tag such as
                // "&lt;b&gt;" becomes a real tag and is removed too.
                value = HTMLParser.htmlDecode(value);
                value = HTMLParser.removeTag(value);
                value = HTMLParser.removeCsvInvalidCharactor(value);
                value = HTMLParser.limitLength(value, kMaxStrLength);
                m_stock = value;
            }
            get { return m_stock; }
        }

        [DataMember]
        public string foundationDate
        {
            set
            {
                value = HTMLParser.htmlDecode(value);
                value = HTMLParser.removeTag(value);
                value = HTMLParser.removeCsvInvalidCharactor(value);
                value = HTMLParser.limitLength(value, kMaxStrLength);
                m_foundationDate = value;
            }
            get { return m_foundationDate; }
        }

        [DataMember]
        public string sales
        {
            set
            {
                // Only decodes and caps the value. Characters that are not valid in CSV are
                // removed later, when toCSVRowString builds the row.
                value = HTMLParser.htmlDecode(value);
                value = HTMLParser.limitLength(value, kMaxStrLength);
                m_sales = value;
            }
            get { return m_sales; }
        }

        [DataMember]
        public string employeeNum
        {
            set
            {
                value = HTMLParser.htmlDecode(value);
                value = HTMLParser.removeTag(value);
                value = HTMLParser.removeCsvInvalidCharactor(value);
                value = HTMLParser.limitLength(value, kMaxStrLength);
                m_employeeNum = value;
            }
            get { return m_employeeNum; }
        }

        [DataMember]
        public string presidentName
        {
            set
            {
                if (string.IsNullOrEmpty(value)) return;
                value = HTMLParser.htmlDecode(value);
                value = HTMLParser.removeTag(value);
                value = HTMLParser.removeCsvInvalidCharactor(value);
                value = HTMLParser.limitLength(value, kMaxStrLength);
                m_presidentName = value;
            }
            get { return m_presidentName; }
        }

        [DataMember]
        public string managerName
        {
            set
            {
                value = HTMLParser.htmlDecode(value);
                value = HTMLParser.limitLength(value, kMaxStrLength);
                m_managerName = value;
            }
            get { return m_managerName; }
        }

        [DataMember]
        public string memo
        {
            set
            {
                value = HTMLParser.limitLength(value, kMaxStrLength);
                this.m_memo = value;
            }
            get
            {
                return m_memo;
            }
        }

        /// <summary>
        /// Set to today by the constructor. merge never overwrites it, but uses it to break ties.
        /// </summary>
        [DataMember]
        public DateTime date { get; set; }

        /// <summary>
        /// The setter accepts null, and the getter then creates a new empty dictionary.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> others
        {
            set
            {
                m_others = value;
            }
            get
            {
                if (m_others == null)
                {
                    m_others = new Dictionary<string, string>();
                }
                return m_others;
            }
        }



        [DataMember]
        public List<SourceWebSite> sourceSites
        {
            set { m_sourceSites = value; }
            get
            {
                if (m_sourceSites == null)
                {
                    m_sourceSites = new List<SourceWebSite>();
                }
                return m_sourceSites;
            }
        }

        /// <summary>
        /// The last identity test in isSameCompany, used only when the tel and name-plus-address
        /// tests fail.
        /// </summary>
        [DataMember]
        public string uniqueId { get; set; }

        #endregion

        /// <summary>
        /// Sets the CSV column order for the header and row methods. The second edition's list
        /// leaves out "mail".
        /// </summary>
        static public string[] propertyNames
        {
            get
            {
                if (m_propertyNames == null)
                {
                    // Editions other than torvotia and LIGHTPLUS throw.
                    switch (DataAPI.instance.activationValues.edition)
                    {
                        case Activation.TorvotiaEdition.torvotia:
                            
                            m_propertyNames =
                            new string[] {
                            "name",
                            "zipCode",
                            "address",
                            "tel",
                            "fax",
                            "mail",
                            "url",
                            "sourceSites",
                            "industry",
                            "comment",
                            "date",
                            "memo",
                        };
                            break;
                        case Activation.TorvotiaEdition.LIGHTPLUS:
                            //　ライトプラスではメールアドレスをとらない
                            m_propertyNames =
                            new string[] {
                            "name",
                            "zipCode",
                            "address",
                            "tel",
                            "fax",
                            "url",
                            "sourceSites",
                            "industry",
                            "comment",
                            "date",
                            "memo",
                        };
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                }
                return m_propertyNames;
            }
        }

        [DataMember]
        static ulong maxID { get; set; }

        /// <summary>
        /// Returns the source with the highest enum value. merge treats a higher value as more
        /// reliable data.
        /// </summary>
        public SourceWebSite mainSource
        {
            get
            {
                // Nothing is the starting value, so a record with no sources reports Nothing.
                SourceWebSite main = SourceWebSite.Nothing;

                foreach (var s in sourceSites)
                {
                    // Example: sources {2, 5, 3} give 5.
                    if (main < s) main = s;
                }
                return main;
            }
        }

        /// <summary>
        /// Combined by logical OR in merge and ignored by setPropertyValue.
        /// </summary>
        public bool flag { get; set; }

        /* 　未取得レコードのスコアを返す。FAX・メール・URLが埋められていればスコアが上がる。
         */
        public int score
        {
            // Counts how many of fax, mail and url are filled in, from 0 to 3.
            get
            {
                int ret = 0;
                if (!string.IsNullOrEmpty(fax)) ret++;
                if (!string.IsNullOrEmpty(mail)) ret++;
                if (!string.IsNullOrEmpty(url)) ret++;

                return ret;
            }
        }

        /// <summary>
        /// Static, so changing it affects address handling in every instance.
        /// </summary>
        static public bool withMakeUniform { get; set; }


        #region この会社にリンクする求人票/求職票などのデータへのリンク。
        // 
        // 未サポート
        public string srcUrl { set { } }

        /// <summary>
        /// 掲載開始日
        /// </summary>
        public string appearanceDateStr { set { } }

        /// <summary>
        /// 雇用形態（エン）
        /// </summary>
        public string jobKind { get; set; }

        public string enterprise { get; set; }

        /// <summary>
        /// Read-only and created on first access. merge skips it because casting a list to String
        /// throws, and that exception is caught.
        /// </summary>
        public List<string> options1
        {
            get
            {
                if (m_options1 == null) m_options1 = new List<string>();
                return m_options1;
            }
        }

        public List<string> options2
        {
            get
            {
                if (m_options2 == null) m_options2 = new List<string>();
                return m_options2;
            }
        }

        public void addAdvertiseSpace(int i)
        {
        }
        #endregion


        public CompanyInfo()
        {
            // Goes through the setter so that the list exists before the site constructor adds to
            // it.
            sourceSites = new List<SourceWebSite>();
            date = DateTime.Today;
        }

        /// <summary>
        /// Chains to the default constructor first, so date is already set and sourceSites is empty
        /// before the site is added.
        /// </summary>
        public CompanyInfo(SourceWebSite site)
            : this()
        {
            sourceSites.Add(site);
        }

        static CompanyInfo()
        {
            // Address completion is on by default for all instances.
            withMakeUniform = true;

            //　プロパティ名 - 表示名 への変換
            m_propertyNameToDisplayName.Add("name", "会社名");
            m_propertyNameToDisplayName.Add("zipCode", "郵便番号");
            m_propertyNameToDisplayName.Add("address", "住所");
            m_propertyNameToDisplayName.Add("tel", "電話番号");
            m_propertyNameToDisplayName.Add("fax", "FAX");
            m_propertyNameToDisplayName.Add("mail", "メール");
            m_propertyNameToDisplayName.Add("url", "URL");
            m_propertyNameToDisplayName.Add("sourceSites", "データ元");
            m_propertyNameToDisplayName.Add("industry", "業種");
            m_propertyNameToDisplayName.Add("comment", "コメント");
            m_propertyNameToDisplayName.Add("date", "日付");
            m_propertyNameToDisplayName.Add("memo", "メモ");
            // These names have no column in propertyNames; they serve only the name and
            // display-name lookups.
            m_propertyNameToDisplayName.Add("employeeNum", "従業員数");
            m_propertyNameToDisplayName.Add("presidentName", "代表者名");
            m_propertyNameToDisplayName.Add("managerName", "担当者名");
            m_propertyNameToDisplayName.Add("stock", "資本金");
            m_propertyNameToDisplayName.Add("foundationDate", "設立日");
            m_propertyNameToDisplayName.Add("sales", "売上高");
        }


        /// <summary>同じ会社を指すと思われるかを調べるメソッド</summary>
        /// <param name="target">目標のCompanyInfoインスタンス</param>
        /// <returns>同じ会社を指すと思われるならtrue,違うならfalse</returns>
        public bool isSameCompany(CompanyInfo target)
        {
            // まず電話番号で試す
            if (isSameTel(target)) return true;

            // 電話番号がダメなら会社名(等)
            if (isSameName(target) && isSameAddress(target)) return true;

            // それもダメならuniqueIdで比較
            if (isSameUniqueId(target)) return true;

            // Reached only when all three tests fail. The tel, address and uniqueId tests need a
            // non-empty value on the target, so two blank tels never count as a match.
            return false;
        }


        /// <summary>CompanyInfoクラスのインスタンス同士を比較、情報を追記/更新するメソッド</summary>
        /// <remarks>CompanyInfoの各フィールド(プロパティ)の右辺に targetのフィールド/プロパティの値をいれる</remarks>
        /// <param name="target">目標のCompanyInfoインスタンス</param>
        public void merge(CompanyInfo target)
        {
            // 同じ会社かどうか
            if (!isSameCompany(target))
            {
                // Merging a record of a different company leaves this record unchanged.
                return;
            }

            //リフレクションを使ってフィールド数に備えるプログラム
            Type t = typeof(CompanyInfo);

            // 同じ会社であれば
            foreach (System.Reflection.PropertyInfo p in t.GetProperties())
            {
                // フィールド情報判別
                try
                {
                    // GetProperties also returns static and computed properties, so these are
                    // skipped. industry is skipped because its setter would append through
                    // addIndustry; the industries list is handled below instead.
                    if (p.Name == "id") continue;
                    if (p.Name == "mainSource") continue;
                    if (p.Name == "propertyNames") continue;
                    if (p.Name == "score") continue;
                    if (p.Name == "") continue;
                    if (p.Name == "industry") continue;
                    if (p.Name == "withMakeUniform") continue;


                    // industries が、name等と処理が違うので特別処理
                    if (p.Name == "industries")
                    {
                        // Takes the union: target entries that are missing here are appended after
                        // this record's own entries.
                        foreach (var ts in target.industries)
                        {
                            if (!industries.Contains(ts))
                            {
                                industries.Add(ts);
                            }

                        }
                        continue;
                    }
                    // this.flagは、targetと論理和を取る。
                    if (p.Name == "flag")
                    {
                        flag = (flag || target.flag);
                        continue;
                    }
                    // sourceSitesは追記する
                    if (p.Name == "sourceSites")
                    {
                        // Same union as for industries, so mainSource can rise when the target has
                        // a higher source.
                        foreach (var ts in target.sourceSites)
                        {
                            if (!sourceSites.Contains(ts))
                            {
                                sourceSites.Add(ts);
                            }

                        }
                        continue;
                    }
                    if (p.Name == "date")
                    {
                        // This record keeps its own date.
                        continue;
                    }
                    if (p.Name == "others")
                    {
                        // Adds only keys that are missing here. Values this record already has are
                        // never replaced.
                        foreach (var ts in target.others.Keys)
                        {
                            if (!others.ContainsKey(ts))
                            {
                                others[ts] = target.others[ts];
                            }
                        }
                        continue;
                    }
                    // 各情報合併
                    String thisV, targetV;
                    // Properties that are not strings fail this cast, and write-only ones fail
                    // GetValue. Both throw and are skipped by the catch below.
                    thisV = (String)p.GetValue(this, null);
                    targetV = (String)p.GetValue(target, null);


                    // ガード節。必要情報が無いようなら何もしない
                    if ((thisV == "" || thisV == null) && (targetV == "" || targetV == null))
                    {
                        // 両方とも未記入なので、何もしない
                        continue;

                    }

                    // An empty target value never replaces existing data.
                    if (string.IsNullOrEmpty(targetV)) {
                        //両方ともデータがないか、targetにデータがないので、何もしない
                        continue;
                    }
                    
                    // 等しくなければ、
                    if (thisV != targetV)
                    {
                        //this が 空なら、targetを代入
                        if (string.IsNullOrEmpty(thisV))
                        {
                            // SetValue runs the property's setter, so the target's value is
                            // cleaned again and may still be rejected, as with the tel length
                            // rule.
                            p.SetValue(this, targetV, null);
                        }
                        //targetの方がデータの信頼度が高かったら更新
                        else if(this.mainSource < target.mainSource)
                        {
                            // Example: if this record's mainSource is lower than the target's, the
                            // target's value replaces a non-empty one here.
                            p.SetValue(this, targetV, null);
                        }
                        else if (this.mainSource == target.mainSource)
                        {
                            // With equal sources, the target wins when its date is the same day or
                            // later. A record dated yesterday gives way to one dated today.
                            if (this.date.Date <= target.date.Date)
                            {
                                p.SetValue(this, targetV, null);
                            }
                        }
                    }
                
                }
                catch(Exception){
                    // Any property whose read, cast or write throws is skipped, and the rest of
                    // the merge carries on.
                    continue;
                }
            }
        }
        //　電話番号が一致するか
        private bool isSameTel(CompanyInfo target)
        {
            // Compares the numbers exactly as stored, after the tel setter's formatting.
            if (!string.IsNullOrEmpty(target.tel) && this.tel == target.tel)
            {
                return true;
            }
 
            return false;
        }
        
        // 会社名が一致するかどうか
        private bool isSameName(CompanyInfo target)
        {
            // 会社名一致なら
            if (target.name != "" && this.name == target.name)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // 住所が一致するかどうか
        private bool isSameAddress(CompanyInfo target)
        {
            // 住所一致なら
            if (!string.IsNullOrEmpty(target.address) && this.address == target.address)
            {
                return true;
            }
            return false;
        }

        // Unique IDが同じならtrue
        private bool isSameUniqueId(CompanyInfo target)
        {
            if (!string.IsNullOrEmpty(target.uniqueId) && this.uniqueId == target.uniqueId)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// propertyName must name a public property. For any other name GetProperty returns null
        /// and reading p.Name throws.
        /// </summary>
        public void setPropertyValue( string propertyName, string value)
        {
            // Values are cleaned before any routing, so sourceSites and date receive the cleaned
            // text as well.
            value = HTMLParser.removeCsvInvalidCharactor(value);

            Type t = typeof(CompanyInfo);
            System.Reflection.PropertyInfo p = t.GetProperty(propertyName);

            if (p.Name == "flag") return;           // flagは例外
            if (p.Name == "propertyName") return;   // 例外用
            if (p.Name == "score") return;          // 例外用

            if (p.Name == "sourceSites")
            {
                // The added space lets a display name at the very end of the value pass the
                // name-plus-space test. Matching sites are added without a duplicate check.
                value += " ";
                foreach (SourceWebSite site in Enum.GetValues(typeof(SourceWebSite)))
                {
                    if (value.Contains(EnumUtl.getDisplayName(site) + " "))
                    {
                        sourceSites.Add(site);
                    }
                }

            }
            else if( p.Name == "date")
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Parsed with the current culture, and text that cannot be parsed throws
                    // FormatException. An empty value keeps the existing date.
                    date = DateTime.Parse(value);
                }
            }
            else
            {
                // Other names go through the property setter and its cleaning. A property that is
                // not a string, such as industries, makes SetValue throw.
                p.SetValue(this, value, null);
            }

        }

        public string getPropertyValueStringByName(string propertyName)
        {

            Type t = typeof(CompanyInfo);

            // Looks up the property name with a linear scan over all public properties.
            foreach (System.Reflection.PropertyInfo p in t.GetProperties())
            {
                //wantedPropertyNameが渡されたプロパティ名と一致した時
                if (p.Name == propertyName)
                {
                    //フィールドがsourceSites のときはenumをstringになおす
                    string value;
                    if (p.Name == "sourceSites")
                    {
                        value = "";
                        foreach (var s in sourceSites)
                        {
                            value += EnumUtl.getDisplayName(s) + ", ";
                        }
                        // Removes the trailing separator, so two sites read as "X, Y".
                        value = Regex.Replace(value, ",\\s*$", "");
                    }
                    else if (p.Name == "date")
                    {
                        // "d" is the current culture's short date format.
                        value = date.ToString("d");
                    }
                    else
                    {
                        // A null value becomes "", so CSV cells are never null.
                        value = (p.GetValue(this, null) ?? "").ToString();
                    }
                    

                    return value;

                }

            }

            // Names that match no property throw instead of returning "".
            throw new ArgumentException();
        }

        public static string getPropertyNameFromDisplayName(string dispName)
        {

            // Reverse lookup by linear scan. If two keys share a display name, the first one found
            // is returned.
            foreach (var pName in m_propertyNameToDisplayName.Keys)
            {
                if (m_propertyNameToDisplayName[pName] == dispName)
                {
                    return pName;
                }
            }

            // Returns "" when nothing matches, so callers must check for it.
            return "";
        }

        public static string getDisplayNameFromPropertyName(string propertyName)
        {
            if (m_propertyNameToDisplayName.ContainsKey(propertyName))
            {
                return m_propertyNameToDisplayName[propertyName];
            }

            // Returns "" for names that have no entry in the map.
            return "";
        }

        public static string[] getCSVHeaderLineStringAsArray()
        {
            // The first read of propertyNames here fixes the edition's column list for the rest of
            // the run.
            var strs = new string[propertyNames.Length];
            for (int i = 0; i < propertyNames.Length; i++)
            {
                strs[i] = m_propertyNameToDisplayName[propertyNames[i]];
            }

            return strs;
        }

        public static string getCSVHeaderLineString()
        {

            string str = "";

            var names = propertyNames;
            for (int i = 0; i < names.Length; i++)
            {
                var dispName = m_propertyNameToDisplayName[names[i]];
                // Each header is quoted, with commas only between items: two names give
                // "\"A\",\"B\"".
                str += "\"" + dispName + "\"";
                if (i < names.Length - 1)
                {
                    str += ",";
                }
            }
            return str;
        }

        /// <summary>
        /// 会社情報フィールドをリストにして返す。CSVヘッダーの順に並んでいる
        /// </summary>
        /// <returns></returns>
        public List<string> rowStrings()
        {
            // Column order follows propertyNames, so the cells line up with the header methods.
            var list = new List<string>();
            foreach (var pName in propertyNames)
            {
                var val = getPropertyValueStringByName(pName);
                list.Add(val);
            }
            return list;
        }

        /// <summary>
        /// CompanyInfoデータをCSV書式の行形式に変換する
        /// </summary>
        /// <returns></returns>
        public string toCSVRowString()
        {


            // Every cell is quoted and followed by a comma. The final comma is then removed, so
            // ["a","b"] gives "\"a\",\"b\"".
            string str = "";
            foreach (var val in rowStrings())
            {
                // Values are wrapped in quotes, and removeCsvInvalidCharactor strips characters
                // such as embedded quotes that would break the row.
                str += "\"" + HTMLParser.removeCsvInvalidCharactor(val) + "\"";
                str += ",";
            }
            //最後にひっかかる,をなくす
            str = Regex.Replace(str, @",$", "");

            return str;
        }

        /// <summary>
        /// もっているアドレスと，もっている郵便番号から導出された住所を比較して，もっているアドレスよりも整形された住所をbookするメソッド
        /// </summary>
        public void makeUniformAddress()
        {
            // Both an address and a zip code are needed. When only one is set, the other setter's
            // later call finishes the work.
            if (string.IsNullOrEmpty(address)) return;
            if (string.IsNullOrEmpty(zipCode)) return;
            
            // 都道府県名を含んでいるなら
            if (Regex.IsMatch(address, "[都道府県]")) return;

            // The lookup result is used only if it is non-empty and contains a prefecture
            // character.
            var zipI = ZipCodeGetter.getAddressFromZipCode(zipCode);

            //　住所が取得できなかったらやめる
            if (string.IsNullOrEmpty(zipI)) return;
            // 住所が取得できなかったらやめる
            if (!Regex.IsMatch(zipI, "[都道府県]")) return;
            
            // 住所の先頭部分が郵便番号の住所の末尾と重なるところでつなげる
            for (int i = 1; i < address.Length; i++)
            {
                // Tries the shortest prefix of the address first and stops at the first one that
                // is also the end of the looked-up address. With zipI "XX県YY市" and address
                // "YY市ZZ1-2", the prefix "YY市" matches and the result is "XX県YY市ZZ1-2". If no
                // prefix matches, the address is left as it was.
                var ss = address.Substring(0, i);
                
                if (zipI.EndsWith(ss))
                { 
                    var ans = zipI + address.Substring(i);
                    // The assignment goes back through the address setter, which calls this method
                    // again. That call stops at once because the address now contains a prefecture
                    // character.
                    address = ans;
                    break;
                }
            }
        }

        static internal void resetMaxID()
        {
            maxID = 0;
        }

        /// <summary>
        /// Example: "A&amp;nbsp;B&lt;BR&gt;C" becomes "AB\nC", then "AB C". &amp;nbsp; is deleted
        /// without leaving a space, and only the exact "&lt;br&gt;" form is matched, in any letter
        /// case.
        /// </summary>
        private void removeNewlineCode(ref string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                str = str.Replace("&nbsp;", "");
                str = Regex.Replace(str, "&quot;", "");
                str = Regex.Replace(str, "<br>", "\n", RegexOptions.IgnoreCase);
                str = Regex.Replace(str, @"[\s　]+", " ");
            }
        }

        // 業種を足す
        public void addIndustry(string indStr)
        {
            // Called both by the industry setter and directly. The input may hold several
            // comma-separated industries.
            if (string.IsNullOrEmpty(indStr)) return;

            removeNewlineCode(ref indStr);
            HTMLParser.removeFirstEndSpaceAndNewLineCode(ref indStr);
            indStr = HTMLParser.removeCsvInvalidCharactor(indStr);

            // ，で分割して入れる
            string[] indS = Regex.Split(indStr, ",");
            for (int i = 0; i < indS.Length; i++)
            {
                HTMLParser.removeFirstEndSpaceAndNewLineCode(ref indS[i]);
                // Removes one leading bullet mark from each item.
                indS[i] = Regex.Replace(indS[i],"^[・■□]","");

                // Skips empty items and duplicates, so "・A, B,A" adds only "A" and "B".
                if (!string.IsNullOrEmpty(indS[i]) && !industries.Contains(indS[i]))
                {
                    industries.Add(indS[i]);
                }
            }
        }
    }

}
