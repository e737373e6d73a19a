/*
 * Collects shop records from a genre result listing on the store site. getData reads the total
 * shop count, then parseListPage fetches each listed shop's info.html and recurses through "次の…件"
 * links until none is left. parseShopInfoPage reads the info page in several layout passes and
 * feeds each text piece to parseDetailInfoHelper, which fills a field only while it is still
 * empty, so earlier passes take priority.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Utility;
using HtmlDocument;
using CommonTypes;
using Data;
using System;

namespace DataGetter
{
	/// <summary>
	/// 楽天を業種別検索した結果から、店舗情報を精査する。
	/// </summary>
	public class DataGetterForRakuten : DataGetterBaseForCompanyInfo
	{
		private const string kURLBase = "http://www.athome.co.jp";
		// シングルトン
		private static DataGetterForRakuten m_instance;
		private List<string> m_detailPageURLs;

		protected override SourceWebSite site
		{
			get { return SourceWebSite.Rakuten; }
		}

		public static DataGetterForRakuten instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new DataGetterForRakuten();
				}
				return m_instance;
			}
		}

		private DataGetterForRakuten()
		{
			m_detailPageURLs = new List<string>();
			htmlGetter.waitTimeMsec = 100;
		}

		private int m_allTaskNum;
		private int m_finishedNum;
		private string m_gettingGenre;

		public void getData(
			string url,
			string genreName,
			out IList<CompanyInfo> ret)
		{
			emitProgressed(0, genreName + "　会社一覧を取得中");
			m_gettingGenre = genreName;

			// ret is bound before any request, so the caller has the list even if a fetch throws.
			ret = companyData;
			cancel = false;
			m_finishedNum = 0;
			m_allTaskNum = 2;
			clearGotCompanyInfo();
			m_detailPageURLs.Clear();

			string html = htmlGetter.getHTML(url, "EUC-JP");

			parseFirst(html);
			parseListPage(html);

			emitProgressed(100, genreName + "　終了処理中");
		}

		// （全 6,928 店舗）のような箇所を解析
		private void parseFirst(string html)
		{
			// "(全 6,928 店舗)" captures "6,928 "; after the comma is removed, "6928 " parses to 6928
			// because trailing white space is allowed.
			string count = HTMLParser.capture1(html, @"\(全 (.+?)店舗\)");
			try
			{
				count = Regex.Replace(count, ",", "");
				m_allTaskNum = Convert.ToInt32(count);
			}
			catch (Exception)
			{
				m_allTaskNum = 0;
			}
		}

		// リストのページを解析
		private void parseListPage(string html)
		{
			// Rows and the next-page link are searched only in the text that triming returns for
			// these two markers.
			html = HTMLParser.triming(html, "<!-- /icon information -->", "<!-- /itemview -->");

			// 行が無い場合が有る・・・
			MatchCollection trList = Regex.Matches(html, "<tr(.+?)</tr>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

			foreach (Match tr in trList)
			{
				string txt = tr.Groups[1].Value;

				Match urlMatch = Regex.Match(txt, "<a href=\"(http://www.rakuten.co.jp/.+?)\" target=\"_top\">(.+?)</a>", RegexOptions.IgnoreCase);

				if (urlMatch.Groups.Count == 3)
				{
					string url = urlMatch.Groups[1].Value;
					// A shop's base URL plus "info.html" gives its info page, for example
					// ".../shop/" becomes ".../shop/info.html".
					url += "info.html";
					parseShopInfoPage(url);
					++m_finishedNum;
				}
			}

			// Cancelling stops the paging but not rows already processed on this page.
			if (cancel)
			{
				return;
			}

			// 次ページがあるかを調べる
			string nextlink = HTMLParser.getLinkUrl(html, "<b>次の.+?件</b>");
			if (string.IsNullOrEmpty(nextlink))
			{
				return;
			}

			// 再帰
			string nexthtml = htmlGetter.getHTML(nextlink, "EUC-JP");
			// Each results page adds one stack frame until no next link is found.
			parseListPage(nexthtml);
		}

		// 詳細情報のページを解析
		private void parseShopInfoPage(string shopURL)
		{
			if (cancel)
			{
				return;
			}

			string html = htmlGetter.getHTML(shopURL, "EUC-JP");

			HtmlDom html2 = new HtmlDom(html);
			CompanyInfo info = new CompanyInfo(SourceWebSite.Rakuten);

			//frame内のtitle
			{
				string title = html2.searchTag("title").innerPlainText;
				// The greedy patterns strip a bracketed span, for example "【公式】ショップ名" becomes
				// "ショップ名".
				title = Regex.Replace(title, "【.+】", "");
				title = Regex.Replace(title, @"\[.+\]", "");
				info.name = title;
			}

			// [新しくない他型式の検索対応版]
			string txt = "";
			// First pass: each dd's plain text on its own.
			foreach (var dl in html2.searchTags("dl"))
			{
				foreach (var dd in dl.searchTags("dd"))
				{
					parseDetailInfoHelper(info, dd.innerPlainText);
				}
			}

			// [新しい型式の対応版]
			foreach (var dl in html2.searchTags("dl"))
			{
				// Second pass: dd tags are turned into line breaks and the tags removed, so
				// several items inside one dl are split apart.
				txt = Regex.Replace(dl.innerText, "<dd>", "\n");
				txt = HTMLParser.removeTag(txt);
				foreach (var str in txt.Split('\n'))
				{
					parseDetailInfoHelper(info, str);
				}
			}

			// The bare-dd pass and the raw-regex pass run only while tel is still empty.
			if (string.IsNullOrEmpty(info.tel))
			{
				foreach (var dd in html2.searchTags("dd"))
				{
					parseDetailInfoHelper(info, dd.innerPlainText);
				}
			}

			// １つのdlに複数の項目（地域、業種）が入っていることがあるので
			// 苦肉の策だが正規表現で処理する
			if (string.IsNullOrEmpty(info.tel))
			{
				MatchCollection sourceNodeList = Regex.Matches(html, "<dl>(.+?)</dl>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				foreach (Match sourceNode in sourceNodeList)
				{
					foreach (var str in sourceNode.Groups[1].Value.Split('\n'))
					{
						txt = HTMLParser.removeTag(str);
						parseDetailInfoHelper(info, txt);
					}
				}
			}

			info.url = shopURL;
			info.industry = "楽天店舗:" + m_gettingGenre;

			{
				int progress = 0;
				if (m_allTaskNum > 0)
				{
					progress = (m_finishedNum * 100) / m_allTaskNum;
					// For example, 50 of 6928 gives 5000 / 6928 = 0 percent; the message shows the
					// raw counts as well.
					emitProgressed(progress, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得中");
				}
				else
				{
					emitProgressed(progress, info.name + "　取得中");
				}
				// 最低限会社名が
				if (!string.IsNullOrEmpty(info.name))
				{
					addGetCompanyInfo(info);
				}
			}
		}

		/// <summary>
		/// Markers are checked in the order 〒, TEL:, FAX:, 店舗連絡先, 店舗運営責任者, and each text hits only
		/// the first matching branch. "TEL:012-345-6789 FAX:012-345-6780" fills both tel and fax
		/// from the TEL branch.
		/// </summary>
		protected void parseDetailInfoHelper(CompanyInfo info, string txt)
		{
			if (txt.Contains("〒"))
			{
				if (string.IsNullOrEmpty(info.address))
				{
					// The whole text, including the 〒 mark and any surrounding words, is stored as
					// the address.
					info.address = txt;
				}
			}
			else if (txt.Contains("TEL:"))
			{
				if (string.IsNullOrEmpty(info.tel))
				{
					info.tel = HTMLParser.capture1(txt, @"TEL:([-0-9]+)");
					info.fax = HTMLParser.capture1(txt, @"FAX:([-0-9]+)");
				}
			}
			else if (txt.Contains("FAX:"))
			{
				if (string.IsNullOrEmpty(info.fax))
				{
					info.fax = HTMLParser.capture1(txt, @"FAX:([-0-9]+)");
				}
			}
			else if (txt.Contains("店舗連絡先"))
			{
				if (string.IsNullOrEmpty(info.mail))
				{
					info.mail = HTMLParser.capture1(txt, @"店舗連絡先:(.+)");
				}
			}
			else if (txt.Contains("店舗運営責任者"))
			{
				if (string.IsNullOrEmpty(info.presidentName))
				{
					info.presidentName = HTMLParser.capture1(txt, @"店舗運営責任者:(.+)");
				}
			}
			else
			{
				// 産業は取れないことがあるので。。。
				HTMLParser.removeFirstEndSpaceAndNewLineCode(ref txt);
				Regex.IsMatch(txt, @"^(\s*|カード会社)$");
			}
		}
	}
}
