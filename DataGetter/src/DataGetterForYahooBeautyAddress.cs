//ver0.11
using System.Windows.Forms;
using System.Collections.Generic;
using Data;
using Utility;
using System.Text.RegularExpressions;
using HtmlDocument;

namespace DataGetter
{
	/// <summary>
	/// Builds a two-level address tree. Each link in the marked block of the top page becomes a
	/// prefecture node, and each link on that prefecture's page becomes a child whose Tag holds its
	/// absolute URL.
	/// </summary>
	public class DataGetterForYahooBeautyAddress : DataGetter
	{
		private const string kBaseUrl = "http://salon.yahoo.co.jp/salon/";

		private static DataGetterForYahooBeautyAddress m_instance;
		private TreeNode m_node;
		private Dictionary<string, string> m_addrToUrl;
		private int targetNum;
		private int finished;

		public static DataGetterForYahooBeautyAddress instance
		{
			get {
				if (m_instance == null) {
					m_instance = new DataGetterForYahooBeautyAddress();
				}
				return m_instance;
			}
		}

		private DataGetterForYahooBeautyAddress()
		{
			m_addrToUrl = new Dictionary<string, string>();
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
			targetNum = 47; //47都道府県
			finished = 0;

			string html = htmlGetter.getHTML(kBaseUrl, "EUC-JP");
			// Only the part from the marker to the next </div> is searched. Each link's href and
			// text become a URL and a node name, and any markup inside the link text is kept as it
			// is.
			html = HTMLParser.triming(html, "<!-- ybty-sln-mn60/ -->", "</div>");

			string pageUrl = htmlGetter.pageUri.ToString();

			MatchCollection matches = Regex.Matches(html, @"<a href=""([^""]+?)""[^>]*>(.+?)</a>");
			// The match count replaces the preset 47. With no matches the loop never runs, so
			// nothing is divided by zero.
			targetNum = matches.Count;

			foreach (Match match in matches) {
				string uri = match.Groups[1].Value;
				uri = HTMLParser.getAbsoluteURL(pageUrl, uri);
				string nameOfAddr = match.Groups[2].Value;

				TreeNode node = m_node.Nodes.Add(nameOfAddr);

				parsePrefecturePage(uri, node);

				// Progress is reported after a prefecture's children are read and before finished
				// grows. The third of 47 prefectures therefore shows 2*100/47 = 4%.
				emitProgressed((finished * 100) / targetNum, nameOfAddr);

				finished++;
			}
			
			emitProgressed(100, "終了処理");
		}

		void parsePrefecturePage(string pageUrl, TreeNode prefNode)
		{
			// On cancel the prefecture node stays without children, and the caller still adds the
			// remaining prefecture nodes.
			if (cancel) return;

			string html = htmlGetter.getHTML(pageUrl, "EUC-JP");
			html = HTMLParser.triming(html, "<!-- ybty-sln-mn93/ -->", "<!-- /ybty-sln-mn93 -->");

			MatchCollection matches = Regex.Matches(html, @"<a href=""([^""]+?)""[^>]*>(.+?)</a>");

			foreach (Match match in matches) {
				string uri = match.Groups[1].Value;
				uri = HTMLParser.getAbsoluteURL(pageUrl, uri);
				string nameOfAddr = match.Groups[2].Value;

				TreeNode node = prefNode.Nodes.Add(nameOfAddr);
				node.Tag = uri;

			}
		}
	}
}
