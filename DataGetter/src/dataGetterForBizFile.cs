/*
 * Collects company records for one genre from a paged listing site. getData fetches the first list
 * page and reads the total hit count for progress. It then hands each list page to parseListPage,
 * which turns every domestic entry into a CompanyInfo, fetches its detail page (and a follow-on
 * page when one is linked), and returns the next page's URL or null. All pages are read as EUC-JP,
 * and a record is added only if it has a name. Progress counters and the cancel flag are fields
 * shared by these methods, so one run has to finish before the next starts.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Utility;
using CommonTypes;
using Data;

namespace DataGetter
{
    public class DataGetterForBizFile : DataGetterBaseForCompanyInfo
    {
        /// <summary>
        /// Created on first access through instance, so every caller shares it and its fields.
        /// </summary>
        static DataGetterForBizFile m_instance;

        protected override CommonTypes.SourceWebSite site
        {
            get
            {
                return (SourceWebSite.BizFile);
            }
        }

        #region Fields

        const string kURLBase = @"http://www.athome.co.jp";

        List<string> m_detailPageURLs;

        /// <summary>
        /// Holds the hit count read from the first page, or 0 if it could not be read; 0 switches
        /// the progress text to the company name only.
        /// </summary>
        int m_allTaskNum;

        /// <summary>
        /// Counts entries processed so far; it is increased after each detail page, so the count
        /// shown for an entry excludes that entry.
        /// </summary>
        int m_finishedNum;

        string m_gettingGenre;

        #endregion

        #region No side effect methods

        DataGetterForBizFile()
            : base()
        {
            m_detailPageURLs = new List<string>();
        }

        public static DataGetterForBizFile instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DataGetterForBizFile();
                }
                return m_instance;
            }
        }

        #endregion

        #region Side effect methods - Creating

        public void getData(string url, string genreName, out IList<CompanyInfo> ret)
        {
            this.emitProgressed(0, genreName + "　会社一覧を取得中");

            m_gettingGenre = genreName;

            // ret gets the companyData reference before any fetching starts, so the caller holds
            // it even if the run stops early.
            ret = this.companyData;

            cancel = false;
            m_finishedNum = 0;
            // parseFirst overwrites this with the hit count or with 0.
            m_allTaskNum = 2;

            clearGotCompanyInfo();

            m_detailPageURLs.Clear();

            string html = htmlGetter.getHTML(url, "EUC-JP");


            // 第一ページの情報を取得
            parseFirst(html);

            // 第二ページ以降の情報を取得
            for (; ; )
            {
                // parseListPage handles the page it is given, so the first page's entries are
                // processed in the first pass, while parseFirst only read the count; the loop ends
                // on cancel or when no next link is found.
                if (cancel) break;
                url = parseListPage(html);
                if (String.IsNullOrEmpty(url)) break;
                html = htmlGetter.getHTML(url, "EUC-JP");
            }

            emitProgressed(100, genreName + "　終了処理中");
        }

        #endregion

        #region Side effect methods - Updating

        void parseFirst(string html)
        {
            string count = HTMLParser.capture1(html, @"検索結果は(.+?)件です。");
            try
            {
                // Commas are removed before converting, so "1,234" becomes 1234; any failure to
                // convert leaves the total at 0.
                count = Regex.Replace(count, ",", "");
                m_allTaskNum = Convert.ToInt32(count);
            }
            catch (Exception)
            {
                m_allTaskNum = 0;
            }
        }

        string parseListPage(string html)
        {
            // Read before the detail fetches in the loop, so relative links resolve against this
            // list page as the getter reports it at that moment.
            string currUrl = htmlGetter.pageUri.ToString();

            // 会社一覧用パターンの検索
            MatchCollection matches = Regex.Matches(html,
                @"<LI><a.+?href=""(.+?)""[^>]*>(.+?)</a>",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);

            foreach (Match lineMatch in matches)
            {
                String urlPart = lineMatch.Groups[1].Value;
                String namePart = lineMatch.Groups[2].Value;

				string detailUrl = HTMLParser.getAbsoluteURL(currUrl, urlPart);
                string name = HTMLParser.removeTagAndNewline(namePart);

                CompanyInfo info = new CompanyInfo(SourceWebSite.BizFile);

				// Link text is split on the full-width bar; entries with fewer than four fields,
				// or whose second field mentions 海外, are skipped and not counted.
				string[] data = Regex.Split(name, "｜");
				if (data.Length >= 4)
				{
					// 海外情報 or 国内情報
					if (!Regex.IsMatch(data[1], "海外"))
					{
						info.name = data[0];
						info.others.Add("BizFile:RegistDate", data[2]);
						// For example, "業種:A：B" becomes "A,B".
						string buf = Regex.Replace(data[3], "業種:", "");
						info.addIndustry(Regex.Replace(buf, "：", ","));

						parseDetailPage(detailUrl, info);

						m_finishedNum++;
					}
				}
            }

            // Returning null on cancel ends getData's loop.
            if (cancel) return null;

            // 次のページへのリンクをとってくる
            String nextUrlPart = HTMLParser.getLinkUrl(html,
                @"<img[^>]*src=[""']./image/button_next.gif[""'][^>]*>");

            if (String.IsNullOrEmpty(nextUrlPart)) return null;

            return HTMLParser.getAbsoluteURL(currUrl, nextUrlPart);
        }

        void parseDetailPage(string detailUrl, CompanyInfo info)
        {
            if (cancel) return;

            string html = htmlGetter.getHTML(detailUrl, "EUC-JP");

            html = HTMLParser.triming(html, @"お問い合わせ先.+?</table>", "</table>");
            // After trimming, everything up to the first hr tag is removed, and the rest is split
            // on br tags with one field per line.
            html = Regex.Replace(html, @"^.+?<hr[^>]*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            string[] lines = Regex.Split(html, "<br>", RegexOptions.IgnoreCase);

            // The first matching label wins for each line, so a line with both phone and FAX
            // labels fills both values from the same line, and a line containing 〒 is taken whole
            // as the address.
            foreach (string line in lines)
            {
                if (Regex.IsMatch(line, @"〒"))
                {
                    info.address = line;
                }
                else if (Regex.IsMatch(line, "電話番号："))
                {
                    info.tel = HTMLParser.capture1(line, @"電話番号：([-0-9]+)");
                    info.fax = HTMLParser.capture1(line, @"FAX番号：([-0-9]+)");
                }
                else if (Regex.IsMatch(line, "担当："))
                {
					info.others.Add("BizFile:担当", HTMLParser.capture1(line, @"担当：(.+?)$"));
                }
                else if (Regex.IsMatch(line, "メールアドレス："))
                {
                    string buff = Regex.Replace(line, "メールアドレス：", "");
                    info.mail = HTMLParser.removeTagAndNewline(buff);
                }
                else if (Regex.IsMatch(line, "ホームページアドレス："))
                {
                    string buff = Regex.Replace(line, "ホームページアドレス：", "");
                    info.url = HTMLParser.removeTagAndNewline(buff);
                }
                else if (Regex.IsMatch(line, "職種："))
                {
					info.others.Add("BizFile:職種", HTMLParser.capture1(line, "職種：(.+?)$"));
                }
                else if (Regex.IsMatch(line, "法人形態："))
                {
                    info.others.Add("BizFile:法人形態", HTMLParser.capture1(line, "法人形態：(.+?)$"));
                }
                else if (Regex.IsMatch(line, "設立年月："))
                {
                    info.foundationDate = HTMLParser.capture1(line, "設立年月：(.+?)$");
                }
                else if (Regex.IsMatch(line, "企業情報続きはこちらをクリック"))
                {
                    // The continuation link is resolved against the detail page's URL, and that
                    // page is read before progress is reported.
                    string nextUrl = HTMLParser.capture1(line, "<a href=\"(.+?)\">", RegexOptions.IgnoreCase);
                    nextUrl = HTMLParser.getAbsoluteURL(detailUrl, nextUrl);

                    parseDetailNextPage(nextUrl, info);
                }
            }


            int progRatio = 0;
            // For example, 10 of 40 done gives 25 and the text "10/40 name"; with no count the
            // ratio stays at 0.
            if (m_allTaskNum > 0)
            {
                progRatio = m_finishedNum * 100 / m_allTaskNum;

                emitProgressed(progRatio,
                    m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得中");
            }
            else
            {
                emitProgressed(progRatio, info.name + "　取得中");
            }

            // Entries with an empty name are fetched but never added.
            if (!String.IsNullOrEmpty(info.name))
            {
                addGetCompanyInfo(info);
            }
        }

        /// <summary>
        /// Reads two-cell rows after the 企業情報 heading; a label must match exactly, ■ and the
        /// full-width colon included, and rows with empty values or other labels are ignored. This
        /// page makes no cancel check of its own.
        /// </summary>
        void parseDetailNextPage(string url, CompanyInfo info)
        {
            string html = htmlGetter.getHTML(url, "EUC-JP");

            html = HTMLParser.triming(html, "<b>企業情報</b>", "<hr>");

            MatchCollection matches = Regex.Matches(html, @"<tr>(.+?)</tr>",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);

            foreach (Match m in matches)
            {
                Match m2;

                m2 = Regex.Match(m.Groups[1].Value, @"<td>(.+?)</td>.+?<td>(.+?)</td>",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline);

                // A failed match has only group 0, so rows without two cells are skipped.
                if (m2.Groups.Count == 3)
                {
                    string item, itemValue;
                    item = HTMLParser.removeTagAndNewline(m2.Groups[1].Value);
                    HTMLParser.removeFirstEndSpaceAndNewLineCode(ref item);
                    itemValue = m2.Groups[2].Value;
                    HTMLParser.replaceNewlineTag(ref itemValue);
                    itemValue = HTMLParser.removeTagAndNewline(itemValue);
                    HTMLParser.removeFirstEndSpaceAndNewLineCode(ref itemValue);
                    
                    if (!String.IsNullOrEmpty(itemValue))
                    {
                        if (item == "■代表者名：")
                        {
                            info.presidentName = itemValue;
                        }
                        else if (item == "■資本金：")
                        {
                            info.stock = itemValue;
                        }
                        else if (item == "■売上高：")
                        {
                            info.others["BizFile:売上高"] = itemValue;
                        }
                        else if (item == "■主要業務内容：")
                        {
                            info.comment = itemValue;
                        }
                        else if (item == "■従業員数：")
                        {
                            info.employeeNum = itemValue;
                        }
                        else if (item == "■決算日：")
                        {
                            info.others["BizFile:決算日"] = itemValue;
                        }
                        else if (item == "■主要取引銀行：")
                        {
                            info.others["BizFile:主要取引銀行"] = itemValue;
                        }
                    }
                }
            }

        }

        #endregion
    }
}
