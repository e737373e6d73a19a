/*
 * Collects schools from an EUC-JP list page. getData cuts the page down to the school table.
 * parseListPage builds a CompanyInfo with the name and the add cell's text for each row that links
 * to a detail page. parseDetailInfoPage then fills address, phone, fax, description and an
 * off-site homepage before storing the entry. The row count and m_finishedNum drive progress, and
 * cancel is checked before each page fetch.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using CommonTypes;
using Data;
using HtmlDocument;
using Utility;
using System.Windows.Forms;

namespace DataGetter
{
	/// <summary>
	/// GooSchool.jp
	/// </summary>
	public class DataGetterForGooSchool : DataGetterBaseForCompanyInfo
	{
		//http://gooschool.jp/[index,1,area,2-1101-1000,1].phtml
		//みたいな感じのものを追加する
		private const string kBaseUrl = "http://gooschool.jp/";

		static private DataGetterForGooSchool m_instance;
		public static DataGetterForGooSchool instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new DataGetterForGooSchool();
				}
				return m_instance;
			}
		}

		protected override CommonTypes.SourceWebSite site
		{
			get { return CommonTypes.SourceWebSite.VeeSchool; }
		}

		#region 会社情報を取得する
		//ツリーノードに取得したジャンル情報を追加していく

		private int		m_allTaskNum;
		private int		m_finishedNum;
		private string	m_gettingAddress;

		private DataGetterForGooSchool()
		{
		}
		/// <summary>
		/// url の一覧ページから会社情報を取得する
		/// </summary>
		/// <param name="url"></param>
		/// <param name="addr"></param>
		/// <param name="ret"></param>
		public void getData(string url , string addr, out IList< CompanyInfo >	ret)
		{
			emitProgressed( 0 , addr + "　会社一覧を取得中");
			m_gettingAddress = addr;

			ret = this.companyData;
			cancel = false;

			m_finishedNum	= 0;
			m_allTaskNum		= 2;

			//一覧ページを取得し、表をトリミングして、解析する
			
			//前回保持したデータをクリア
			this.clearGotCompanyInfo();

			string html = htmlGetter.getHTML( url , "EUC-JP" );
			// Two cuts: first the region from the school_list div to the footer marker, then the
			// first table inside it, so parseListPage only sees the school rows.
			html= HTMLParser.triming(html, "<div class=\"school_list\">", "<!--フッター-->");
			html = HTMLParser.triming(html, "<table.*?>", "</table>");
			//解析
			parseListPage(html);

			emitProgressed(100, addr + "　終了処理中");
		}

		/// <summary>
		/// 解析する
		/// </summary>
		/// <param name="html"></param>
		private void parseListPage( string html )
		{
			if( cancel ) return;

			var reg = Regex.Matches( html , @"<tr>(.*?<td class=""name"">.*?)</tr>" , RegexOptions.Singleline | RegexOptions.IgnoreCase );

			// Counts every row with a name cell, including rows later skipped for lacking a link;
			// m_finishedNum advances for those rows too.
			m_allTaskNum = reg.Count;

			foreach (Match m in reg)
			{
				//表に書いてある情報を取得
				string nameBlock	= HTMLParser.capture1(m.Groups[1].Value, @"<td class=""name"">(.+?)</td>");
				string zipCode			= HTMLParser.capture1(m.Groups[1].Value, @"<td class=""add"">([^<]+?)</td>");

				// 会社名とURLぽリンクを取得
				Match nameMatch = Regex.Match(nameBlock, "<a href=\"([^\"]+?)\"[^>]*?>([^<]+?)</a>");
				// A failed match has only group 0, so rows without a link are skipped.
				if(nameMatch.Groups.Count == 3)
				{
					string url = HTMLParser.getAbsoluteURL(kBaseUrl, nameMatch.Groups[1].Value);
					string name = nameMatch.Groups[2].Value;

					CompanyInfo info = new CompanyInfo(CommonTypes.SourceWebSite.VeeSchool);
					info.name = name;
					info.zipCode = zipCode;

					//プログレス
					int percent = (m_finishedNum * 100) / m_allTaskNum;
					emitProgressed(percent, m_finishedNum + "/" + m_allTaskNum + " " + info.name + "　取得");

					parseDetailInfoPage(url, info);
				}

				m_finishedNum++;
			}
		}

		private void parseDetailInfoPage(string url, CompanyInfo info)
		{
			if (cancel)
			{
				return;
			}

			string html = htmlGetter.getHTML(url, "EUC-JP");

			HtmlDom dom = new HtmlDom(html);

			//マップを探す。
			var tag = dom.searchTag("div", "id", "area_map");

			//表の各行を解析する。
			var trList = dom.searchTags("tr");
			
			foreach (var tr in trList)
			{
				string key = null;
				string value = null;

				// A th sets the key, and the next td sends the pair to the helper and resets both.
				// A td without a preceding th therefore passes a null key, which the helper
				// ignores, and a row laid out th td th td yields two pairs.
				foreach (var tag2 in tr.childrenTags)
				{
					if (tag2.tagName == "th")
					{
						key = tag2.innerPlainText;
					}
					else if (tag2.tagName == "td")
					{
						value = tag2.innerPlainText;
						this.parseDetailInfoPage_helper( info , key , value );

						value = null;
						key = null;
					}
				}
			}


			//--- 会社情報設定

			//業種
			string industry = "学校・スクール・専門学校";
			info.industry = industry;

			{
				//説明部分を解析する
				string desc = HTMLParser.triming(html, "<!--説明文-->", "<!--/説明文-->");
				info.comment = HTMLParser.removeTagAndNewline(desc);
			}
			//会社URLを取得する
			{
				string tmp = HTMLParser.triming(html, @"<!--スクールサイト　ブログ-->", "<!--/スクールサイト　ブログ-->");
				try
				{
					// The official-site link is requested, and the final URL after redirects is
					// kept only when it no longer matches kBaseUrl. A WebException leaves url
					// unset.
					if (Regex.IsMatch(tmp, "スクール公式サイト"))
					{
						string link = HTMLParser.capture1(tmp, "<a.*?href=\"(.*?)\"");
						link = HTMLParser.getAbsoluteURL(kBaseUrl, link);

						var req = WebRequest.Create(link);
						using (var rsp = req.GetResponse())
						{
							if (!Regex.IsMatch(rsp.ResponseUri.ToString(), kBaseUrl))
							{
								info.url = rsp.ResponseUri.ToString();
							}
						}
					}
				}
				catch (WebException)
				{
					//公式サイトがうまく取れていないのがあるので、見逃す。
				}
			}

			//解析完了時の処理
			if (!string.IsNullOrEmpty(info.name))
			{
				//郵便番号を埋める
				if (string.IsNullOrEmpty(info.zipCode))
				{
					info.zipCode = ZipCodeGetter.getZipCode(info.address);
				}

				addGetCompanyInfo( info );
			}
		}

		private void parseDetailInfoPage_helper( CompanyInfo info , string key , string value )
		{
			// Cells without a header arrive here with a null key and change nothing.
			if( string.IsNullOrEmpty(key))
			{
				return;
			}

			//郵便番号と、都道府県は除く。
			if( key == "住所")
			{
				info.address = value;
				return;
			}
			
			if( key == "TEL" || key == "電話番号")
			{
				info.tel = value;
				return;
			}
			// A toll-free number is used only while no phone is set; a later TEL or 電話番号 row still
			// replaces it.
			if( key == "フリーダイアル")
			{
				if( string.IsNullOrEmpty( info.tel ))
				{
					info.tel = value;
					return;
				}
			}
			if( key == "FAX番号")
			{
				info.fax = value;
				return;
			}

			bool needless = Regex.IsMatch( key , @"(月謝|標準受講期間|アクセス方法|レッスン時間|エリア|受講回数|その他費用|受講料|最寄駅|日程|営業時間|入学金|参加費用|定休日)" );
		}

		#endregion

	}
}
