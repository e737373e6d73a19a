/*
 * Fills in missing fax numbers, web addresses and email addresses on company records by sending
 * their phone numbers to a web API. getEnhanceData cuts the list into batches of at most 1000 and
 * adds up the counts that getEnhanceData_helper returns for each batch. The helper posts one XML
 * list of phone numbers, reads the reply as a run of brace-delimited objects and copies their
 * values onto the records whose phone number matches. The post dictionary and the HTTP getter are
 * fields shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Utility;

namespace Data
{
    public class EnhanceDataGetter
	{
		public EnhanceDataGetter(string apiUrl)
		{
			m_apiUrl = apiUrl;
			m_htmlGetter = new HTMLGetterSimple();
			m_postData = new System.Collections.Generic.Dictionary<string,string>();
		}

		public void getEnhanceData(IList<CompanyInfo> infos, out int faxGetNum,out int urlGetNum, out int mailGetNum)
		{
			faxGetNum = 0;
			urlGetNum = 0;
			mailGetNum = 0;

			//渡された場所を1000個ずつに分ける
			List<CompanyInfo> infos1000 = new List<CompanyInfo>(1000);
			for(int i = 0;i<infos.Count;i++)
			{
				infos1000.Add(infos[i]);

				// A batch is sent when it reaches 1000 records or at the last record. For example,
				// 2500 records go out as batches of 1000, 1000 and 500, while an empty list sends
				// nothing and every count stays 0.
				if(infos1000.Count == 1000 || i == infos.Count-1)
				{
					//上限が来たら試す
					int faxd, urld, maild;
					getEnhanceData_helper(infos1000, out faxd, out urld, out maild);

					faxGetNum += faxd;
					urlGetNum += urld;
					mailGetNum += maild;

					infos1000.Clear();
				}
			}


		}

		private void getEnhanceData_helper(IList<CompanyInfo> infos, out int faxGetNum, out int urlGetNum, out int mailGetNum)
		{
			faxGetNum = 0;
			urlGetNum = 0;
			mailGetNum = 0;

			//xml文字列作成
			System.Text.StringBuilder builder = new StringBuilder("<CompanyDataList>");
			foreach(var info in infos)
			{
				var tel = info.tel;
				// Records without a phone number are left out of the request, because replies are
				// matched back by phone number alone.
				if (!String.IsNullOrEmpty(tel))
				{
					builder.Append("<CompanyData>");
					builder.Append("<Tel>" + tel + "</Tel>");
					builder.Append("</CompanyData>");
				}
			}
			builder.Append("</CompanyDataList>");

			//xmlをpostで送信
			m_postData.Clear();
			m_postData["CompanyDataList"] = builder.ToString();

			var returnString = m_htmlGetter.getHTMLWithPost(m_apiUrl, "UTF-8", m_postData);
			var errString = HTMLParser.capture1(returnString, "^Error:(.+)");
			// A reply of exactly Nothing means no data and leaves all counts at 0. A reply that
			// starts with Error: is thrown as an exception carrying the text after that prefix.
			if(returnString == "Nothing")
			{
				//情報がなにもなかったので終了
				return;
			}
			else if (!String.IsNullOrEmpty(errString))
			{
				throw new Exception(errString);
			}
			//jsonで受信する
			var dics = System.Text.RegularExpressions.Regex.Matches(returnString, @"{(.+?)}");

			foreach (System.Text.RegularExpressions.Match d in dics)
			{
				//取得した情報をcompanyInfoに反映
				var tel = HTMLParser.capture1(d.Groups[0].Value, "\"tel\":\"([^\"]*)\"");
				var fax = HTMLParser.capture1(d.Groups[0].Value, "\"fax\":\"([^\"]*)\"");
				var url = HTMLParser.capture1(d.Groups[0].Value, "\"web\":\"([^\"]*)\"");
				var mail = HTMLParser.capture1(d.Groups[0].Value, "\"email\":\"([^\"]*)\"");

				foreach (var info in infos)
				{
					// Only the first record with a matching phone number is updated. Only fields
					// that are still empty are filled, so existing values are never overwritten
					// and the counts include only newly filled fields.
					if (info.tel == tel)
					{
						if (String.IsNullOrEmpty(info.fax) && !String.IsNullOrEmpty(fax))
						{
							info.fax = fax;
							if (!String.IsNullOrEmpty(info.fax)) faxGetNum++;
						}
						if (String.IsNullOrEmpty(info.url) && !String.IsNullOrEmpty(url))
						{
							info.url = url;
							if (!String.IsNullOrEmpty(info.url)) urlGetNum++;
						}
						if (String.IsNullOrEmpty(info.mail) && !String.IsNullOrEmpty(mail))
						{
							info.mail = mail;
							if (!String.IsNullOrEmpty(info.mail)) mailGetNum++;
						}
						break;
					}

				}
			}
		}

		private HTMLGetterSimple m_htmlGetter;
		private string m_apiUrl;
		System.Collections.Generic.Dictionary<string, string> m_postData;
	}
}
