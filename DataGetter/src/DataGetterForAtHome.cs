/*
 * Collects real-estate company records for one search in two passes over the same site. getData
 * first POSTs the search URL, and getNumberOnFirstDataHTML reads the result count and copies the
 * page's search form into m_listPageUrl and m_listPagePostData. The first loop walks the paged
 * results and opens every detail page through parseFirstDataHTML and parseOneCompanyDetailHTML.
 * The second loop re-POSTs the copied form to the list endpoint page by page, and
 * parseSecondDataHTML reads name, address and phone straight from the table. Both passes share
 * m_finishedNum and m_allTaskNum for progress, and the cookie-keeping getter carries cookies
 * between requests.
 */
using System;
using System.Collections.Generic;
using Data;
using Utility;
using System.Text.RegularExpressions;
using HtmlDocument;

namespace DataGetter
{
	public class DataGetterForAtHome : DataGetterBaseForCompanyInfo
	{
		private const string kURLBase = "http://www.athome.co.jp";

		protected override CommonTypes.SourceWebSite site
		{
			get { return CommonTypes.SourceWebSite.AtHome ; }
		}

		private static DataGetterForAtHome m_instance;
		//クラス変数
		private string m_listPageUrl;
		private Dictionary<string, string> m_listPagePostData;
		private List<string> m_detailPageURLs;
		private int m_allTaskNum;
		private int m_finishedNum;
		private int m_pageNo;

		//シングルトン
		public static DataGetterForAtHome instance
		{
			get {
				if (m_instance == null) {
					m_instance = new DataGetterForAtHome();
				}
				return m_instance;
			}
		}

		/// <summary>
		/// getData casts htmlGetter to HTMLGetterWithCookie to clear its cookies, so this override
		/// must keep returning that type or the cast throws.
		/// </summary>
		protected override HTMLGetter createHTMLGetter () {
			return new HTMLGetterWithCookie();
		}
		
		//コンストラクタ
		private DataGetterForAtHome()
		{
			m_listPagePostData = new Dictionary<string, string>();
			m_detailPageURLs = new List<string>();
		}
		
		public void getData(string url, string prefecture, out IList<CompanyInfo> ret)
		{
			emitProgressed(0, prefecture + "　会社一覧を取得中");
			ret = companyData;

			cancel = false;
			m_finishedNum = 0;
			m_allTaskNum = 0;
			m_pageNo = 1;

			clearGotCompanyInfo();
			m_detailPageURLs.Clear();

			HTMLGetterWithCookie htmlGetterWithCookie = (HTMLGetterWithCookie)htmlGetter;
			htmlGetterWithCookie.clearCookie();

			m_listPagePostData.Clear();
			// max_rec reaches only this first POST, because getNumberOnFirstDataHTML clears the
			// dictionary and refills it from the page's form.
			m_listPagePostData["max_rec"] = "1000";

			string content = htmlGetter.getHTMLWithPost(url, "UTF-8", m_listPagePostData);

			m_allTaskNum += getNumberOnFirstDataHTML(content);

			// A count of 0, including an unreadable counter, ends the run with no records. It also
			// keeps the percent divisions below from dividing by zero.
			if(m_allTaskNum == 0)return;

			// Each pass handles one result page and returns the next page's absolute URL. A null
			// or empty URL (no li.next link) or cancel ends the walk.
			while (!cancel) {
				url = parseFirstDataHTML(url, content);

				if (string.IsNullOrEmpty(url)) {
					break;
				}
				content = htmlGetter.getHTML(url, "UTF-8");
			}


			// The first POST here sends whatever PAGENO the copied form held. Each
			// parseSecondDataHTML call then sets PAGENO to 2, 3 and so on, until a page yields no
			// row with a phone number or cancel is set.
			while (!cancel) {
				emitProgressed(m_finishedNum * 100 / m_allTaskNum, prefecture + "　一覧ページ取得中");

				string html = htmlGetter.getHTMLWithPost(m_listPageUrl, "UTF-8", m_listPagePostData);

				bool is_found = parseSecondDataHTML(m_listPageUrl, html);

				if (!is_found) {
					break;
				}
			}

			// Every collected record, from either pass, is tagged with the real-estate industry.
			foreach (CompanyInfo info in companyData) {
				info.industry = "不動産";
			}

			emitProgressed(100, prefecture + "　終了処理中");
		}

		int getNumberOnFirstDataHTML(string html)
		{
			HtmlDom dom = new HtmlDom(html);
			string pageUrl = htmlGetter.pageUri.ToString();

			//キーと値とリストときめる
			m_listPageUrl = "http://www.athome.co.jp/est_list";
			// Every input of the tempsearch form is copied by name, so the later list POSTs replay
			// the same search. A later input with a repeated name overwrites the earlier one.
			m_listPagePostData.Clear();
			var form = dom.searchTag("form", "id", "tempsearch");
			foreach(var input in form.searchTags("input")){
				var key =input.tryGetAttribute("name");
				var value =input.tryGetAttribute("value");
				m_listPagePostData[key] = value;
			}
			m_listPagePostData["HYOUZINAIYOU"] = "0";
			// Both keys must exist in the form, because the dictionary indexer throws
			// KeyNotFoundException otherwise and this runs outside the try. SHIKU[] is duplicated
			// under its percent-encoded name, and slashes in SELFURL become %2F, so "/a/b" becomes
			// "%2Fa%2Fb".
			m_listPagePostData["SHIKU%5B%5D"] = m_listPagePostData["SHIKU[]"];
			m_listPagePostData["SELFURL"] = Regex.Replace(m_listPagePostData["SELFURL"], "/", "%2F");

			//件数
			int num = 0;
			try{
				// Counter text such as "1,234" loses its commas and parses to 1234. A missing tag
				// or non-numeric text is swallowed, and 0 is returned.
				string numbuf = dom.searchTag("div", "class", "counterArea").searchTag("strong").innerPlainText;
				numbuf = Regex.Replace(numbuf, ",", "");
				num = Convert.ToInt32(numbuf);
			}catch(Exception){
			}

			return num;
		}

		int getNumberOnSecondDataHTML(string html)
		{
			string part_html = HTMLParser.triming(
				html, "<!-- 不動産一覧 -->", "<!-- END class=\"listTbl\" -->");
			part_html = HTMLParser.triming(
				part_html, @"<!-- \* -->", @"<!-- /\* -->");
			// Singleline lets a row span lines, and the lazy match keeps each <tr>...</tr>
			// separate, so the count equals the number of rows in the trimmed block.
			MatchCollection matches = Regex.Matches(part_html, "<tr>(.*?)</tr>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

			return matches.Count;
		}

		string parseFirstDataHTML(string pageUrl, string html)
		{
			//詳細情報　URL取得・情報取得
			HtmlDom dom = new HtmlDom(html);
			
			foreach (Tag tag in dom.searchTags("a")) {
				// Only anchors wrapping an image with this alt text count as detail links. The
				// href is passed on unchanged and is not resolved against pageUrl.
				if (tag.existsTag("img", "alt", "詳細をみる")) {
					if (cancel) break;

					var href = tag.tryGetAttribute("href");
					parseOneCompanyDetailHTML(href);
					m_finishedNum++;

				}
			}

			//次ページ
			string url = null;
			
			// pageUrl is the address this html came from, so a relative next link resolves against
			// the current result page.
			url = dom.searchTag("li", "class", "next").searchTag("a").tryGetAttribute("href");
			
			if (!string.IsNullOrEmpty(url)) {
				url = HTMLParser.getAbsoluteURL(pageUrl, url);
			}

			return url;
		}

		void parseOneCompanyDetailHTML(string url)
		{
			//html取得
			string html = htmlGetter.getHTML(url, "UTF-8");

			//その他情報抽出
			HtmlDom dom = new HtmlDom(html);
			
			CompanyInfo info = new CompanyInfo(site);
			
			foreach (Tag tr in dom.searchTags("tr")){
				foreach (Tag th in tr.searchTags("th")) {
					// Each th is paired with the tag after it among the row's children, so a row
					// with several th/td pairs gives several fields.
					Tag td = tr.getNextTagInChildren(th);
					
					var head = th.innerPlainText;
					var value = td.innerPlainText;
					
					parseDetail_helper(info, head, value);
				}
			}

			{
				Tag div = dom.searchTag("div", "class", "tel");
				// The pattern needs a digit or hyphen right after the full-width colon and takes
				// the rest of that line, so "TEL：03-1111-2222" gives "03-1111-2222".
				info.tel = HTMLParser.capture1(div.innerPlainText, @"TEL：([-0-9].+)");
				info.fax = HTMLParser.capture1(div.innerPlainText, @"FAX：([-0-9].+)");
			}

			{
				//Tag url
				string uri = dom.searchTag("div", "class", "homepage").searchTag("a").tryGetAttribute("href");
				if(!string.IsNullOrEmpty(uri)){
					uri = HTMLParser.getAbsoluteURL(url, uri);
					//Tag urlが存在すれば他サイト
					htmlGetter.getHTML(uri, "UTF-8");
					uri = htmlGetter.pageUri.ToString();
					info.url = uri;
				}
			}

			//企業リストの更新
			int percent = m_finishedNum * 100 / m_allTaskNum;
			emitProgressed(percent, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得");

			if (string.IsNullOrEmpty(info.name)) {
				return;
			}

			addGetCompanyInfo(info);
		}

		void parseDetail_helper(CompanyInfo info, string head, string value)
		{
			head = HTMLParser.removeFirstEndSpaceAndNewLineCode(head);
			value = HTMLParser.removeFirstEndSpaceAndNewLineCode(value);
			
			if (string.IsNullOrEmpty(head)) {
				return;
			}

			if (head == "商　号") {
				info.name = value;
			} else if (head == "住所") {
				info.address = value;
			} else if (head == "代表者") {
				info.presidentName = value;
			}
		}

		bool parseSecondDataHTML(string pageUrl, string html)
		{
			bool is_found = false;
			
			HtmlDom dom = new HtmlDom(html);
			var listTable = dom.searchTag("table", "class", "estateList");

			foreach (Tag tr in listTable.searchTags("tr")) {
				var ftTags = tr.searchTagsInChildren("td");

				// Only rows with at least four direct td children are read. The first three cells
				// give name, address and phone.
				if (ftTags.Count > 3) {
					CompanyInfo info = new CompanyInfo(site);

					info.name = ftTags[0].innerPlainText;
					info.address = ftTags[1].innerPlainText;
					info.tel = ftTags[2].innerPlainText;

					// Every data row counts toward progress. Only rows with a phone number are
					// stored, and only those make the page count as found.
					m_finishedNum++;
					int percent = m_finishedNum * 100 / m_allTaskNum;
					emitProgressed(percent, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得");
					
					if (!string.IsNullOrEmpty(info.tel)) {
						info.zipCode = ZipCodeGetter.getZipCode(info.address);
						addGetCompanyInfo(info);
						is_found = true;
					}
				};
			}
			
			++m_pageNo;
			m_listPagePostData["PAGENO"] = m_pageNo.ToString();

			return is_found;
		}
	}
}
