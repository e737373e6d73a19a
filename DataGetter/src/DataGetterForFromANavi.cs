/*
 * Collects company entries from a search result list. getData fetches the first Shift_JIS page,
 * parseFirst reads the total hit count from it, and parseListPage is then called page by page.
 * Each call opens every listed detail page through parseDetailInfoPage and returns the next page's
 * URL. Each detail page becomes a CompanyInfo, and named entries are stored with
 * addGetCompanyInfo. m_finishedNum and m_allTaskNum are shared across these calls for progress,
 * and cancel is checked before each page so a cancelled run stops with what was already stored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using CommonTypes;
using Data;
using Utility;
using HtmlDocument;
using System.Windows.Forms;

namespace DataGetter
{
	/// <summary>
	/// 各FromAのジャンル情報を取得するクラス
	/// </summary>
	public class DataGetterForFromANavi : DataGetterBaseForCompanyInfo
	{
		static private DataGetterForFromANavi m_instance;
		/// <summary>
		/// Created on first access and reused afterwards; the constructor is private, so all
		/// callers share this one object together with its counters and the node set by getData.
		/// </summary>
		public static DataGetterForFromANavi instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new DataGetterForFromANavi();
				}
				return m_instance;
			}
		}

		protected override CommonTypes.SourceWebSite site
		{
			get { return CommonTypes.SourceWebSite.FromANavi; }
		}

		#region HTML取得処理をオーバーライドする
		/// <summary>
		/// HTMLを取得するオブジェクトを返すファクトリーメソッド。
		/// HTMLGetterWithCookieオブジェクトを返します。
		/// </summary>
		/// <returns></returns>
		protected override HTMLGetter createHTMLGetter()
		{
			return new HTMLGetterWithCookie();
		}
		#endregion


		#region 会社情報を取得する
		//ツリーノードに取得したジャンル情報を追加していく
		
		private int		m_allTaskNum;
		private int		m_finishedNum;
		private string	m_gettingAddress;

		private TreeNode node { set; get; }
		public string root
		{
			get
			{
				var node = TreeNodeUtl.getParentNode(this.node, 0);
				if ( node == null )
				{
					return "";
				}
				return node.Text;
			}
		}

		//検索条件のPOSTデータ情報
		private Dictionary<string, string> m_postData;

		private DataGetterForFromANavi()
		{
			m_postData = new Dictionary<string, string>();
		}

		/// <summary>
		/// url のページから、addrの企業一覧を取得する。tn は取得対象のノードとして保持する。
		/// </summary>
		/// <param name="url"></param>
		/// <param name="addr"></param>
		/// <param name="tn"></param>
		/// <param name="ret"></param>
		public void getData(string url , string addr , TreeNode tn ,  out IList< CompanyInfo > ret)
		{
			emitProgressed(0 , addr + "　会社一覧を取得中");
			this.node = tn;
			m_gettingAddress = addr;

			ret = this.companyData;
			base.cancel = false;

			m_finishedNum	= 0;
			// parseFirst replaces this value with the hit count read from the first page, or with
			// 0 when no count is found.
			m_allTaskNum		= 2;

			//前回保持したデータをクリア
			this.clearGotCompanyInfo();
			m_postData.Clear();

			//１ページ目取得
			string html = htmlGetter.getHTML( url , "SJIS" );

			//解析
			parseFirst( html );		//会社数を取得する
			// Each pass handles one list page. parseListPage returns null when cancelled, when the
			// page had no detail link, or when no 次へ link exists, and any of these ends the loop.
			for (; ; )
			{
				url = parseListPage(html);	//次へがあれば、次のページのurl
				if (string.IsNullOrEmpty(url))
				{
					break;
				}
				html = htmlGetter.getHTML(url, "SJIS");
			}

			emitProgressed(100, addr + "　終了処理中");
		}

		/// <summary>
		/// テーブルから会社数を割り出す
		/// </summary>
		/// <param name="html"></param>
		private void parseFirst(string html)
		{
			m_allTaskNum = 0;

			HtmlDom dom = new HtmlDom(html);

			var pTag = dom.searchTag("table" , "class" , "k_search_list_function");
			var pTagList = pTag.searchTags("p");

			foreach (var p in pTagList)
			{
				string text;
				try
				{
					text = p.innerPlainText;

					// Captures the digits and spaces before 件あり. For 全 120 件あり the capture is "
					// 120 ", cleaning leaves "120", and the total becomes 120.
					string regexpStr = "([\\d\\s　]+)件あり";
					string num = HTMLParser.capture1(text, regexpStr);
					num = Regex.Replace(num, "[\\s　,]", "");

					m_allTaskNum = Convert.ToInt32(num);
					// Stops at the first paragraph that converts; a paragraph that throws resets
					// the total to 0 and the next one is tried.
					break;
				}
				catch (Exception)
				{
					m_allTaskNum = 0;
				}
			}
		}

		/// <summary>
		/// http://z-navi.from-a.net/cgi/zenren/main_zenren/d_datasearch.cgi?pg=0
		/// からスタートして、
		/// http://z-navi.from-a.net/cgi/zenren/main_zenren/d_datasearch.cgi?pg=1
		///、...
		/// というように、「次へ」リンクを取得して、サイト内を移動する
		/// </summary>
		/// <param name="html"></param>
		/// <returns></returns>
		private string parseListPage( string html )
		{
			if (cancel)
			{
				return null;
			}

			bool gotLink = false;

			var baseUri = htmlGetter.pageUri.ToString();

			HtmlDom dom = new HtmlDom(html);

			// Every anchor in a cassette's title section is followed at once, so one list page
			// causes one detail fetch per link before the next list page is requested.
			var divList = dom.searchTags("div", "class", "k_cassette k_cassette_tu");
			foreach (var div in divList)
			{
				var divCassetteSec = div.searchTag("div", "class", "k_cassette_title_sec");
				var aList = divCassetteSec.searchTags("a");

				foreach (var a in aList)
				{
					//リンクを取得
					var link = a.tryGetAttribute("href");
					link = HTMLParser.getAbsoluteURL(baseUri, link);

					//画像があるかどうか
					bool picture = div.existsTag("img");

					parseDetailInfoPage( link, picture );

					gotLink = true;
				}
			}

			if (cancel)
			{
				return null;
			}

			if (!gotLink)
			{
				return null;
			}

			//「次へ」リンクを取得する
			var nextLink = HTMLParser.getLinkUrl(html, "次へ&gt;&gt;");
			// The 次へ link is matched in the raw HTML, where the arrows appear escaped as &gt;&gt;;
			// no match means the last page was reached.
			if (string.IsNullOrEmpty(nextLink))
			{
				return null;
			}

			return HTMLParser.getAbsoluteURL(baseUri, nextLink);
		}

		private void parseDetailInfoPage( string url , bool picture )
		{
			if (cancel)
			{
				return;
			}

			CompanyInfo info = new CompanyInfo( CommonTypes.SourceWebSite.FromANavi );

			//会社情報取得
			string html	= htmlGetter.getHTML( url , "SJIS" );

			HtmlDom dom = new HtmlDom(html);

			//事業内容の箇所を探す
			var divList = dom.searchTags("div", "class", "k_lsec");
			foreach (var div in divList)
			{
				for (int i = 0; i < div.childrenTags.Count; i++)
				{
					var h2 = div.childrenTags[i];
					if (h2.tagName != "h2")
					{
						continue;
					}
					if (h2.innerPlainText != "事業内容")
					{
						continue;
					}

					//事業内容の見出しの後に要素があれば抜ける
					if (i + 1 < div.childrenTags.Count)
					{	
						break;
					}

				}
			}

			//個別情報取得
			var list = dom.searchTags("tr");
			// Each table row on the page is handed to parseDetailInfoPage_helper as a th/td text
			// pair; only the headers it knows change info.
			foreach( var li in list )
			{
				string k = li.searchTag("th").innerPlainText;
				string v = li.searchTag("td").innerPlainText;

				parseDetailInfoPage_helper( info , k , v );
			}

			//ページ全体からトリミング
			html = HTMLParser.triming(html, @"<h2[^>]*>応募情報</h2>", "</table>");

			//企業情報取得
			string inhtml = HTMLParser.triming(html , @"<td colspan=""2"">" , "</td>" );
			// The company block is the first colspan=2 cell between the 応募情報 heading and the end
			// of that table. If either trimming finds nothing, name, url and address are not set
			// here.
			if( !string.IsNullOrEmpty(inhtml))
			{
				string tmp;

				//企業名
				tmp = HTMLParser.capture1( inhtml , "<p>(.+?)</p>" );
				HTMLParser.removeFirstEndSpaceAndNewLineCode(ref tmp);
				info.name = HTMLParser.htmlDecode(tmp);

				//HPアドレス
				tmp = HTMLParser.capture1(inhtml, "<a href=\"([^\"]+)\"[^>]*>.*?ホームページへ.*?</a>", RegexOptions.Singleline);
				// Only the url parameter inside the href is kept: the text between &url= and the
				// next & is decoded as Shift_JIS, so an href containing &url=abc%2Fdef&x=1 gives
				// abc/def.
				tmp = HTMLParser.triming(tmp , @"&url=" , @"&" );
				tmp = TextUtl.UrlDecode( tmp, Encoding.GetEncoding("SJIS"));
				info.url = tmp;

				//住所(画像に書かれているものは取れない)
				tmp = Regex.Replace(inhtml, @"<div.+</div>" , "" , RegexOptions.Singleline);
				info.address = HTMLParser.htmlDecode(tmp);

			}


			//解析完了時の処理
			{
				int percent = 0;
				// Counts every detail page, including ones not stored for lacking a name. With 3
				// of 40 done, the percent is 3*100/40 = 7 by integer division; with a total of 0,
				// the message carries no counter.
				m_finishedNum++;

				if( m_allTaskNum > 0 )
				{
					percent = (m_finishedNum * 100) / m_allTaskNum;
					emitProgressed(percent, m_finishedNum + "/" + m_allTaskNum + " " + @info.name + "　取得");
				}
				else
				{
					emitProgressed(percent, @info.name + "　取得中");
				}

				if (!string.IsNullOrEmpty(info.name))
				{
					//郵便番号を埋める
					if (string.IsNullOrEmpty(info.zipCode))
					{
						info.zipCode = ZipCodeGetter.getZipCode(info.address);
					}

					addGetCompanyInfo(info);
				}
			}
		}

		private void parseDetailInfoPage_helper(CompanyInfo info, string header, string value)
		{
			if (header == "代表問い合わせ先")
			{
				info.tel = HTMLParser.capture1(value, "([-0-9]{10,})");
			}
			if (header == "応募後のプロセス" || header == "代表問い合わせ先")
			{
				if (string.IsNullOrEmpty(info.managerName))
				{
					// Both headers can carry a contact name. The first whitespace-free token with
					// 担当 and at least one character on each side wins (採用担当者 まで gives 採用担当者), and
					// later rows don't replace it.
					string name = HTMLParser.capture1(value, "([^\\s]+担当[^\\s]+)");
					info.managerName = name;
				}
			}
		}

		#endregion


	}
}
