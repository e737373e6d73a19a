/*
 * Collects CompanyInfo records from the map site's text-view search for an industry and an
 * address. getData uses parseFirst to read the hit count, and retries without the "category:"
 * prefix when no count is found. It asks the user to confirm above 5000 hits, then pages through
 * results with parseListPage until no "次へ" link remains. Each listing is either followed to its
 * detail pages or read in place, and both paths keep only records whose address matches m_addr.
 * m_allTaskNum, m_finishedNum and m_addr hold state across these calls on the singleton, so one
 * getData run should finish before another starts.
 */
using System.Text.RegularExpressions;

using CommonTypes;

using Utility;
using HtmlDocument;
using Data;
using Views;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DataGetter
{
	public class DataGetterForGoogleMaps : DataGetterBaseForCompanyInfo
	{
		private const string dispNumAtPage = "&num=20&filter=0&update=1";
		private const string kBaseURL = "http://maps.google.co.jp";
		// シングルトン
		private static DataGetterForGoogleMaps m_instance;

		protected override SourceWebSite site
		{
			get { return SourceWebSite.GoogleMaps; }
		}

		public static DataGetterForGoogleMaps instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new DataGetterForGoogleMaps();
				}
				return m_instance;
			}
		}

		private DataGetterForGoogleMaps()
		{
			htmlGetter.waitTimeMsec = 2000;
		}

		/// <summary>
		/// m_allTaskNum is the hit count from parseFirst and the divisor for progress;
		/// m_finishedNum counts processed listing entries across all pages.
		/// </summary>
		private int m_allTaskNum;
		private int m_finishedNum;
		/// <summary>
		/// Address with spaces, tabs and full-width spaces removed and then regex-escaped, so "東京都
		/// 新宿区" becomes the pattern "東京都新宿区".
		/// </summary>
		private string m_addr;

		public void getData(string industry, string addr,
			out IList<CompanyInfo> ret)
		{
			emitProgressed(0, industry + "　会社一覧を取得中");

			// ret is assigned before any request, so the out parameter is already set if the user
			// declines below.
			ret = companyData;
			cancel = false;
			m_finishedNum = 0;
			// This placeholder is always replaced by parseFirst.
			m_allTaskNum = 2;
			clearGotCompanyInfo();

			m_addr = Regex.Escape(Regex.Replace(addr, "[\\s\\t\u3000]", ""));
			string html = "";
			{
				string query = "category:" + industry + " " + addr;
				string url = "http://maps.google.co.jp/maps?f=q&source=s_q&view=text&hl=ja&gl=jp&q="
					+ TextUtl.UrlEncode(query, System.Text.Encoding.UTF8)
					+ dispNumAtPage;
				// URLの情報を取得
				html = htmlGetter.getHTML(url, "UTF-8");
			}

			parseFirst(html);
			// A count of 0 means it was missing or unparsable, which triggers a broader search
			// without "category:"; html then holds that second result page for the paging loop.
			if (m_allTaskNum == 0)
			{
				string query = industry + " " + addr;
				string url = "http://maps.google.co.jp/maps?f=q&source=s_q&view=text&hl=ja&gl=jp&q="
					+ TextUtl.UrlEncode(query, System.Text.Encoding.UTF8)
					+ dispNumAtPage;
				// URLの情報を取得
				html = htmlGetter.getHTML(url, "UTF-8");
				parseFirst(html);
			}

			if (m_allTaskNum > 5000)
			{
				string message = "Googleマップで指定したエリアに5,000件以上のデータが存在する可能性があります。"
							+ "ターゲットを絞った\n確度の高い営業リストを作成する為、住所やキーワードをより詳細に指定する事をお勧めします。"
							+ "\n\n(例："
							+ "\"東京都\"を指定している場合→より細かい分類である\"新宿区\"を指定に変更"
							+ "）"
							+ "\n\n"
							+ "このまま続行しますか？"
							+ "\n"
							+ "指定条件: " + industry + " " + addr;
				var result = showMessageBox(message, "Torvotia", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.No)
				{
					// cancel is set here so that later parse steps stop.
					cancel = true;
					return;
				}
			}

			string nextPageURL;
			do
			{
				// parseListPage returns null when cancel is set or no next link exists, which ends
				// the loop.
				nextPageURL = parseListPage(html);
				if (!string.IsNullOrEmpty(nextPageURL))
				{
					html = htmlGetter.getHTML(nextPageURL, "UTF-8");
				}
			} while (!string.IsNullOrEmpty(nextPageURL));

			// industry is stamped after collection so that records from both the detail and the
			// in-place paths get it.
			foreach (var info in companyData)
			{
				info.industry = industry;
			}

			emitProgressed(100, industry + "　終了処理中");
		}


		//	<span id=scrl_sbox_numresults class=num_results><b>26</b> 件に一致</span>
		// のような箇所を解析
		private void parseFirst(string html)
		{
			HtmlDom dom = new HtmlDom(html);
			string count = dom.searchTag("span", "class", "num_results").
				searchTag("b").innerPlainText;
			try
			{
				// Thousands separators are removed first, so "1,234" becomes 1234; a missing tag
				// or non-numeric text ends as 0.
				count = Regex.Replace(count, ",", "");
				m_allTaskNum = Convert.ToInt32(count);
			}
			catch (Exception)
			{
				m_allTaskNum = 0;
			}
		}

		// リストのページを解析。次ページのURLが有ったら返す。
		private string parseListPage(string html)
		{
			// リストアイテムを取り出し
			HtmlDom dom = new HtmlDom(html);
			foreach (var div in dom.searchTags("div", "class", "text vcard indent block"))
			{
				{
					// 一つのサイトに複数会社の情報が書かれている場合への対処
					var tagNodes =
						div.
						searchTag("div", "class", "name lname").
						searchTag("div", "class", "pp-coverphoto").
						searchTags("a");
					// A cover-photo link under the name block means detail pages exist; otherwise
					// the listing's own fields are read in place.
					if (tagNodes.Count > 0)
					{
						// ダイレクトマップがあったら
						var aTags =
							div.
							searchTag("div", "class", "pp-coverphoto").
							searchTags("a");
						foreach (var node in aTags)
						{
							// href may be quoted or bare: text is captured up to the first space,
							// a surrounding double quote is trimmed, then it is unescaped and made
							// absolute against kBaseURL.
							string url = HTMLParser.capture1(node.m_head.sourceText, @"href=([^ ]+)");
							url = Regex.Replace(url, @"^[""]", "");
							url = Regex.Replace(url, @"[""]$", "");
							url = HTMLParser.removeUrlEscapeString(url);
							url = HTMLParser.getAbsoluteURL(kBaseURL, url);

							// A failing detail page is skipped so that the rest of the listing
							// continues, and the counter still advances.
							try
							{
								parseDetailInfoPage(url);
							}
							catch (Exception)
							{
								//会社クラスのUrlプロパティにゴミが入らないようにここでcatch
							}
							++m_finishedNum;
						}
					}
					else
					{
						// 予備データを取る
						{
							parseListPageItem(div);
							++m_finishedNum;
						}
					}
				}
			}

			// Checked after the page's listings; each parse method also returns early on cancel.
			if (cancel)
			{
				return null;
			}

			// 次ページのURRを探して返す
			{
				foreach (var node in dom.searchTags("a"))
				{
					// The next page is found by the link text, and its relative href is prefixed
					// with kBaseURL.
					if (node.innerPlainText == "次へ")
					{
						string url = node.tryGetAttribute("href");
						// エスケープ文字列を解除
						url = HTMLParser.removeUrlEscapeString(url);
						url = kBaseURL + url;
						return url;
					}
				}
			}

			return null;
		}

		// リスト一つから得た情報を解析
		private void parseListPageItem(HtmlDocument.Tag div)
		{
			if (cancel)
			{
				return;
			}

			CompanyInfo info = new CompanyInfo(SourceWebSite.GoogleMaps);

			{
				info.name = div.searchTag("span", "class", "pp-place-title").innerPlainText;

				info.address = div.searchTag("span", "class", "pp-headline-item pp-headline-address").innerPlainText;

				var tel = div.searchTag("span", "class", "telephone").innerPlainText;
				info.tel = tel;

				string url = div.searchTag("span", "class", "pp-headline-item pp-headline-authority-page").searchTag("a").tryGetAttribute("href");
				// The stored URL is the value of the link's q query parameter.
				info.url = HTMLParser.capture1(url, @"q=([^&]+)");
			}
			emitProgressed(info.name + "　取得");
			// A record is kept only with name, tel and address all present and the stripped
			// address containing m_addr anywhere (unanchored match); the zip code is looked up
			// only when still empty.
			if (!string.IsNullOrEmpty(info.name)
					&& !string.IsNullOrEmpty(info.tel)
					&& !string.IsNullOrEmpty(info.address) 
					&& Regex.IsMatch(Regex.Replace(info.address, "[\\s\\t\u3000]", ""), m_addr)
				)
			{
				if (string.IsNullOrEmpty(info.zipCode))
				{
					info.zipCode = ZipCodeGetter.getZipCode(info.address);
				}
				addGetCompanyInfo(info);
			}
		}

		// 詳細情報のページを解析
		private void parseDetailInfoPage(string url)
		{
			if (cancel)
			{
				return;
			}

			string html = htmlGetter.getHTML(url, "UTF-8");

			HtmlDom html2 = new HtmlDom(html);
			CompanyInfo info = new CompanyInfo(SourceWebSite.GoogleMaps);
			{
				html2.searchTag("div", "id", "pp-headline-details");
				info.name = html2.searchTag("div", "class", "Te jc l-Tg").searchTag("a").innerPlainText;
				info.address = html2.searchTag("div", "class", "Te jc l-Tg").searchTag("div", "class", "sv").innerPlainText;
				var detailNode = html2.searchTag("div", "class", "KAa a-f-e");

				// The first span becomes tel; a later span becomes fax only if it contains "(FAX".
				foreach (var child in detailNode.searchTags("span", "class", "Jba"))
				{
					// 改行するのでInnerTextではだめ
					if (string.IsNullOrEmpty(info.tel))
					{
						info.tel = child.innerPlainText;
					}
					else if (child.innerPlainText.Contains("(FAX"))
					{
						info.fax = child.innerPlainText; // カッコがエスケープされる
					}
				}
				{
					string site = detailNode.searchTag("a", "class", "a-o oia").tryGetAttribute("href");
					info.url = HTMLParser.capture1(site, @"q=([^&]+)");

					// 見つかる場合もあるが、見つからない場合はHTMLの問題か
					info.mail = HTMLParser.capture1(html, @"<span class=pp-label[^>]*>メール</span>[^<]*<span dir=ltr>(.+?)</span>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
					// Any label containing メール replaces the regex result with the text of the tag
					// that follows it; with several such labels, the last wins.
					foreach (var child in html2.searchTags("span", "class", "pp-label"))
					{
						if (child.innerPlainText.Contains("メール"))
						{
							var node = html2.getNextTag(child);
							info.mail = node.innerPlainText;
						}
					}
				}

				int progress = 0;
				// Integer percentage: 7 of 26 gives 700 / 26 = 26. A count of 0 reports 0 instead
				// of dividing.
				if (m_allTaskNum > 0)
				{
					progress = (m_finishedNum * 100) / m_allTaskNum;
					emitProgressed(progress, info.name + "　取得");
				}
				else
				{
					emitProgressed(progress, info.name + "　取得中");
				}
				if (!string.IsNullOrEmpty(info.name)
						&& !string.IsNullOrEmpty(info.tel)
						&& !string.IsNullOrEmpty(info.address)
						&& Regex.IsMatch(Regex.Replace(info.address, "[\\s\\t\u3000]", ""), m_addr)
				   )
				{
					if (string.IsNullOrEmpty(info.zipCode))
					{
						info.zipCode = ZipCodeGetter.getZipCode(info.address);
					}
					addGetCompanyInfo(info);
				}
			}
		}
	}
}
