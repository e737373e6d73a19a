/*
 * Builds a genre tree from the store list page. getGenre creates a fresh root, and
 * parseHTMLFirstPage adds one node per top-level category link. parseSecondPage fetches each
 * category page recursively to add its sub-category links. Each node's Tag holds the absolute URL
 * of its link, and cancel stops further page fetches, leaving the tree built so far.
 */
using System.Collections.Generic;
using CommonTypes;
using System.Windows.Forms;

namespace DataGetter
{
	/// <summary>
	/// 各Yahooショッピングのジャンル情報を取得するクラス
	/// </summary>
	public class DataGetterForYahooShoppingGenre : DataGetter
	{
		static private DataGetterForYahooShoppingGenre m_instance;
		public static DataGetterForYahooShoppingGenre instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new DataGetterForYahooShoppingGenre();
				}
				return m_instance;
			}
		}

		private DataGetterForYahooShoppingGenre()
		{
		}
		#region ジャンル情報を取得する
		//ツリーノードに取得したジャンル情報を追加していく
		private TreeNode m_node;
		private int	targetNum;			//とりあえず取得するページ数
		private int finished;



		/// <summary>
		/// ジャンル情報を取得する
		/// </summary>
		/// <param name="genreNode"></param>
		public void getGenre(out TreeNode genreNode)
		{
			m_node = new TreeNode();

			targetNum = 0;
			finished = 0;
			cancel = false;

			m_node.Nodes.Clear();

			//１ページ目解析
			parseHTMLFirstPage();

			genreNode = m_node;
		}

		/// <summary>
		/// 取得する一覧の１ページ目を解析します。
		/// 最上位のジャンルをノードに追加し、各ジャンルのページを解析する
		/// </summary>
		private void parseHTMLFirstPage()
		{
			finished = 0;

			//一番最上位の情報のみになるように指定する。
			targetNum = 7;

			string firstURL = "http://shopping.yahoo.co.jp/stores";
			//１ページ目取得
			string html = htmlGetter.getHTML(firstURL , "EUC-JP");

			HtmlDocument.HtmlDom dom = new HtmlDocument.HtmlDom(html);
			HtmlDocument.Tag	div				= dom.searchTag("div" , "id" , "YshpMdFirstLayerCategory");
			List<HtmlDocument.Tag>	liList	= div.searchTags("li");
			//ジャンルの統数（「ココストアフォロー中」も含まれるが）
			this.targetNum = liList.Count;
			foreach( HtmlDocument.Tag li in liList )
			{
				// aリストをみる
				var aTags = li.searchTags("a");
				foreach( HtmlDocument.Tag a in aTags)
				{
					if( string.IsNullOrEmpty(a.innerPlainText) )
					{
						//リンクのテキストがなければ、スルー。
						continue;
					}

					finished++;
					emitProgressed(this.finished * 100 / this.targetNum , "ページ解析中");

					//リンクの場所とテキストを取得する
					string linkLabel = a.innerPlainText;
					string linkurl = a.tryGetAttribute("href");
					linkurl = Utility.HTMLParser.getAbsoluteURL(firstURL , linkurl);

					//「ココストアでみるワード一覧」は除外
					if( System.Text.RegularExpressions.Regex.IsMatch( linkLabel , "ワード一覧" ) )
					{
						continue;
					}

					//一番上のジャンルのノードを生成する
					TreeNode areaNode = m_node.Nodes.Add( linkLabel );
					areaNode.Tag = linkurl;

					//２ページ目解析
					parseSecondPage( areaNode , linkurl );
				}
			}

			//解析が終わったら終了処理をする。
			emitProgressed(100 , "終了処理");
		}
		/// <summary>
		/// ジャンル2ページ以下を解析する。
		/// </summary>
		/// <param name="areaNode"></param>
		/// <param name="pageUrl"></param>
		private void parseSecondPage( TreeNode areaNode , string pageUrl )
		{
			if(cancel){
				return;
			}
			//ジャンルページ取得
			string html = htmlGetter.getHTML( pageUrl , "EUC-JP");

			HtmlDocument.HtmlDom dom = new HtmlDocument.HtmlDom(html);
			
			HtmlDocument.Tag	divLimit			= dom.searchTag("div" , "id" , "YshpMdSearchCategoryLimit");
			List<HtmlDocument.Tag> liList		= divLimit.searchTags("li");

			foreach( HtmlDocument.Tag li in liList )
			{
				HtmlDocument.Tag a						= li.searchTag("a");
				string			linkLabel				= Utility.HTMLParser.removeTagAndNewline(a.innerPlainText);
				string			linkhref	= a.tryGetAttribute("href");
				// Entries without an href are skipped, and so is anything below them.
				if( !string.IsNullOrEmpty(linkhref))
				{
					linkhref = Utility.HTMLParser.getAbsoluteURL(pageUrl , linkhref );

					TreeNode	node		= areaNode.Nodes.Add(linkLabel);
					node.Tag				= linkhref;
					emitProgressed(linkLabel);

					//決まった階層までを解析する
					if (node.Level < 3)
					{
						// The root has Level 0 and top categories Level 1, so pages are fetched
						// for Level 1 and 2 nodes and recursion stops after Level 3 nodes are
						// added: at most three levels below the root.
						parseSecondPage(node, linkhref);
					}
				}
			}
		}
		#endregion

	}
}
