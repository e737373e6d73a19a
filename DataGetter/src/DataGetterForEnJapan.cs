//ver0.45
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Data;
using Utility;
using HtmlDocument;
using System.Text.RegularExpressions;
using System.Linq;

namespace DataGetter
{
	/// <summary>
	/// Collects company records from paged job listings. getData reads the total count, then
	/// parseListPage handles one list page at a time and returns the next page's HTML until none is
	/// left. Each detail link goes through parseDetailInfoPage, which may hop to a company-info
	/// page before mapping th/td rows through parseDetailInfoHelper.
	/// </summary>
	public class DataGetterForCreate : DataGetterBaseForCompanyInfo
	{
		protected override CommonTypes.SourceWebSite site
		{
			get { return CommonTypes.SourceWebSite.Create; }
		}

		private static DataGetterForCreate m_instance;

		public static DataGetterForCreate instance
		{
			get {
				if (m_instance == null) {
					m_instance = new DataGetterForCreate();
				}
				return m_instance;
			}
		}

		private int m_allTaskNum;
		private int m_finishedNum;

		private DataGetterForCreate()
		{
		}

		public void getData(string url, string addr, out IList<CompanyInfo> ret)
		{
			emitProgressed(0, addr + "　会社一覧を取得中");
			ret = companyData;

			cancel = false;
			m_finishedNum = 0;
			// This is a placeholder only, because parseFirst overwrites it before any percent is
			// computed.
			m_allTaskNum = 2; //解析前に変更される

			clearGotCompanyInfo();

			string htmlBuffer = htmlGetter.getHTML(url, "utf-8");

			parseFirst(htmlBuffer);

			do {
				htmlBuffer = parseListPage(htmlBuffer);
			} while (!String.IsNullOrEmpty(htmlBuffer));

			emitProgressed(100, addr + "　終了処理中");
		}

		void parseFirst(string html)
		{
			m_allTaskNum = 0;

			HtmlDom dom = new HtmlDom(html);

			try {
				string text = dom.searchTag("span", "id", "allRecordCount").innerPlainText;
				text = Regex.Replace(text, ",", "");
				m_allTaskNum = Convert.ToInt32(text);
			} catch (Exception) {
				// 0 means the total is unknown. parseDetailInfoPage then reports names without a
				// percent instead of dividing by it.
				m_allTaskNum = 0;
			}
		}

		string parseListPage(string html)
		{
			if (cancel) return null;

			bool is_found1 = false;
			// This is read before any detail fetch, because parseDetailInfoPage requests other
			// pages and changes pageUri. The next-page link must resolve against this list page.
			string pageUrl = htmlGetter.pageUri.ToString();

			//詳細情報ページリンク取得
			HtmlDom dom = new HtmlDom(html);

			foreach (Tag tag in dom.searchTags("a")) {
				// Regex.IsMatch works as a substring test here, so any alt text containing this
				// phrase marks a detail link.
				if (Regex.IsMatch(tag.searchTag("img").tryGetAttribute("alt"), "詳細を見る")) {
					string uri = tag.tryGetAttribute("href");
					uri = HTMLParser.getAbsoluteURL(pageUrl, uri);

					parseDetailInfoPage(uri);

					is_found1 = true;
				}
			}


			if (cancel) return null;

			// A page with no detail links ends the walk even if a next link exists.
			if (!is_found1) return null;

			string next_url = null;
			string next_html = null;

			Tag ul_class_sn_result = dom.searchTag("ul", "class", "sn_result");

			Tag nexttag = dom.searchTag("a", "id", "goNextPage");
			next_url = nexttag.tryGetAttribute("href");
			// A missing goNextPage link leaves next_html null, which stops the loop in getData.
			if (!String.IsNullOrEmpty(next_url)) {
				// The href is HTML-decoded before resolving so entities such as &amp; do not reach
				// the request.
				next_url = HTMLParser.htmlDecode(next_url);
				next_url = HTMLParser.getAbsoluteURL(pageUrl, next_url);
				next_html = htmlGetter.getHTML(next_url, "utf-8");
			}

			return next_html;
		}

		void parseDetailInfoPage(string pageUrl)
		{
			if (cancel || String.IsNullOrEmpty(pageUrl)) return;

			string html = htmlGetter.getHTML(pageUrl, "utf-8");

			HtmlDom dom = new HtmlDom(html);

			foreach (Tag tag in dom.searchTags("a")) {
				// When the page links to a company-info page, the record is read from there
				// instead, and this page adds nothing. The hop repeats if that page has the same
				// link.
				if (tag.innerPlainText == "会社情報") {
					var href = tag.tryGetAttribute("href");
					href = HTMLParser.getAbsoluteURL(pageUrl, href);

					parseDetailInfoPage(href);
					return;
				}
			}

			CompanyInfo info = new CompanyInfo(site);

			info.name = dom.searchTag("span", "id", "companyName__c-02").innerPlainText;

			foreach (Tag table_tag in dom.searchTags("table"))
			{
				foreach (Tag tr_tag in table_tag.searchTags("tr"))
				{
					Tag th = tr_tag.searchTag("th");
					Tag td = tr_tag.searchTag("td");
					
					// The first th and first td of every row in every table go to the helper, so
					// later tables can overwrite values from earlier ones.
					parseDetailInfoHelper(info, th, td);
				}
			}

			int percent = 0;

			m_finishedNum++;
			// With a known total of 40 and 10 done, the message shows 10/40 at 25%.
			if (m_allTaskNum > 0) {
				percent = m_finishedNum * 100 / m_allTaskNum;
				emitProgressed(percent, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得");
			} else {
				emitProgressed(percent, info.name +"　取得中");
			}

			if (String.IsNullOrEmpty(info.tel)) {
				// Records without a phone get an id from the recruitId query value of the page
				// actually parsed. For example, "...?recruitId=ab12&p=1" gives "Create/ab12",
				// since ToString on the enum returns the member name.
				string recruitId = HTMLParser.capture1(pageUrl, @"recruitId=([^&]+)");
				if (!String.IsNullOrEmpty(recruitId)) {
					info.uniqueId = site.ToString() + "/" + recruitId;
				}
			}

			// Nameless records are counted in progress but dropped.
			if (String.IsNullOrEmpty(info.name)) {
				return;
			}

			if (String.IsNullOrEmpty(info.zipCode)) {
				info.zipCode = ZipCodeGetter.getZipCode(info.address);
			}

			addGetCompanyInfo(info);
		}

		protected void parseDetailInfoHelper(CompanyInfo info, Tag th, Tag td)
		{
			string head = th.innerPlainText;
			string value = td.innerPlainText;

			// Labels are tested in this order and the first matching branch wins. The anchored
			// patterns need the whole label to match.
			if (Regex.IsMatch(head, @"^(社名|派遣会社名|会社名)$")) {
				info.name = value;
			} else if (head == "ホームページ" || head == "URL") {
				info.url = value;
			} else if (head == "設立") {
				info.foundationDate = value;
			} else if (head == "代表者") {
				info.presidentName = value;
			} else if (head == "資本金") {
				info.stock = value;
			} else if (head == "従業員数") {
				info.employeeNum = value;
			} else if (head == "売上高" || head == "年間売上") {
				info.sales = value;
			} else if (Regex.IsMatch(head, @"^(住所|本社住所)$")) {
				info.address = value;

				//住所欄にTEL/FAXが乗っていることがあるので抽出
				string[] parts = Regex.Split(value, @"\n");

				foreach (string part in parts) {
					if (Regex.IsMatch(part, @"^TEL")) {
						info.tel = part;
					} else if (Regex.IsMatch(part, @"^FAX")) {
						info.fax = part;
					} else if (Regex.IsMatch(part, @"^代表取締役")) {
						info.presidentName = part;
					}
				}
			} else if (head == "事業所") {
				// An office entry is used only when no earlier row has set an address.
				if (String.IsNullOrEmpty(info.address)) {
					info.address = value;
				}
			} else if (head == "電話番号") {
				info.tel = HTMLParser.removeTagAndNewline(value);

				// The raw value is checked, so a note that fax equals phone copies the cleaned tel
				// into fax.
				if (Regex.IsMatch(value, @"TEL／FAX") || Regex.IsMatch(value, @"FAX同じ")) {
					info.fax = info.tel;
				}
			} else if (head == "FAX番号") {
				info.fax = value;
			} else if (head == "事業内容" || head == "業種・業態") {
				// Middle dots and line breaks become separators, so "A・B" becomes "A, B".
				value = Regex.Replace(value, "[・\n]", ", ");
				info.addIndustry(value);
			} else if (head == "選考プロセス") {
				var lines = Regex.Split(value, @"\n");

				// Each line may supply mail, phone and contact name, and a later line overrides an
				// earlier one.
				foreach (var l in lines) {
					string mail = HTMLParser.capture1(l, @"Mail：([\S]+)");
					if(!String.IsNullOrEmpty(mail))info.mail = mail;

					string tel = HTMLParser.capture1(l, @"TEL：([-0-9]+)");
					if(!String.IsNullOrEmpty(tel))info.tel = tel;

					string managerName = HTMLParser.capture1(l, @"担当：([\S]+)");
					if(!String.IsNullOrEmpty(managerName))info.managerName = managerName;
				}
			} else if (Regex.IsMatch(head, "担当者?")) {
				info.managerName = value;
			} else if (Regex.IsMatch(head, @"^(応募方法|PR|職種|仕事内容|勤務時間|待遇|応募|マップ(タイトル|住所)|雇用形態|資格|休日|勤務地|給与)$")) {
			}
		}
	}

	/// <summary>
	/// Builds an area tree from one employment search page. Group entries become top-level nodes,
	/// and the areas after them become children whose Tag holds the area page's absolute URL.
	/// </summary>
	public class DataGetterForEnJapanEmploymentAddress : DataGetter
	{
		private static DataGetterForEnJapanEmploymentAddress m_instance;

		public static DataGetterForEnJapanEmploymentAddress instance
		{
			get {
				if (m_instance == null) {
					m_instance = new DataGetterForEnJapanEmploymentAddress();
				}
				return m_instance;
			}
		}

		private TreeNode m_node;
		private int targetNum;
		private int finished;
		
		private DataGetterForEnJapanEmploymentAddress()
		{
		}

		public void getAddress(out TreeNode AddressNode)
		{
			m_node = new TreeNode();

			targetNum = 0;
			finished = 0;
			cancel = false;

			m_node.Nodes.Clear();

			parseHTMLFirstPage();

			AddressNode = m_node;
		}

		void parseHTMLFirstPage()
		{
			finished = 0;
			targetNum = 7;

			string html = htmlGetter.getHTML("http://employment.en-japan.com/k_hokkaido_tohoku/", "SJIS");
			string pageUrl = htmlGetter.pageUri.ToString();

			HtmlDom dom = new HtmlDom(html);
			Tag ul_inputArea = dom.searchTag("div", "id", "searchSetting").searchTag("div", "class", "areaSettingArea").searchTag("div", "class", "inputArea") ;
			{
				TreeNode parentNode = m_node;

				// Entries whose link text contains 海外 are skipped. An li with class boss starts a
				// new group under the root. Other entries attach to the latest group, or to the
				// root if no group has appeared yet.
				foreach (Tag Tag in ul_inputArea.searchTags("li")) {
					Tag resultTag = Tag.searchTag("a");
					if(resultTag.innerPlainText.Contains("海外"))continue;
					
					if (Tag.tryGetAttribute("class") == "boss") {
						parentNode = m_node.Nodes.Add(resultTag.innerPlainText);
					} else {
						TreeNode node = parentNode.Nodes.Add(resultTag.innerPlainText);
						node.Tag = HTMLParser.getAbsoluteURL(pageUrl, resultTag.tryGetAttribute("href"));
					}
					emitProgressed(resultTag.innerPlainText);
				}
			}
			emitProgressed(100, "終了処理");
		}

		void parseSecondPage(TreeNode areaNode, string pageUrl)
		{
		}
	}
}
