/*
 * Collects restaurant records for one prefecture and area pair from a paginated search. getData
 * sends the two codes as query parameters and reads the hit count. parseListPage then fetches each
 * article's detail link and recurses into the next page until there is none or cancel is set.
 * parseDetailInfoPage extracts the name, address, phone and homepage into a CompanyInfo with a
 * fixed restaurant industry, and keeps the record only when a name was found.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
 

using Utility;
using CommonTypes;
using Data;
 
namespace DataGetter
{
  public class DataGetterForFooMoo : DataGetterBaseForCompanyInfo
  {
    const string kBaseURL = "http://www.hotpepper.jp";

    static DataGetterForFooMoo m_instance;
    public static DataGetterForFooMoo instance
    {
      get
      {
        if (m_instance == null)
        {
          m_instance = new DataGetterForFooMoo();
        }
        return m_instance;
      }
    }
    protected override SourceWebSite site { get { return SourceWebSite.FooMoo; } }

    Dictionary<string, string> m_postData;
    int m_allTaskNum;
    int m_finishedNum;
    string m_gettingAddress;

    DataGetterForFooMoo()
    {
      m_postData = new Dictionary<string, string>();
    }

    /**
     * @brief 求人会社一覧を取得する
     */
    public void getData(string prefID, string localValue, string addr, out IList<CompanyInfo> ret)
    {
      emitProgressed(0, addr + "　会社一覧を取得中");
      m_gettingAddress = addr;
      ret = companyData;
      cancel = false;
      m_finishedNum = 0;
      m_allTaskNum = 2;

      clearGotCompanyInfo();

      m_postData.Clear();
      // SA and MA carry prefID and localValue as the GET parameters of the search request.
      m_postData["SA"] = prefID;
      m_postData["MA"] = localValue;
      string html = htmlGetter.getHTMLWithGet(kBaseURL + "/CSP/psh010/doBasic", "UTF-8", m_postData);
      parseFirst(html);

      parseListPage(html);
      emitProgressed(100, addr + "　終了処理中");
    }
    void parseFirst(string html)
    {
      // The hit count is the number in the strong span just before the 件中 marker, inside the hit
      // paragraph.
      html = HTMLParser.triming(html, "<p id=\"hit\"", "</p");
      string value1 = HTMLParser.capture1(html, "<span class=\"strong\">([0-9]+)</span>件中");
      try
      {
        value1 = Regex.Replace(value1, ",", "");
        m_allTaskNum = Convert.ToInt32(value1);
      }
      catch (System.Exception ) { m_allTaskNum = 0; }
    }
    void parseListPage(string html)
    {
      // Matches each article block, with or without the extra class, up to its closing comment.
      // Group 2 holds the block's body.
      MatchCollection coll = Regex.Matches(html, "<div class=\"article( mapple)?\">(.+?)<!-- /article -->", RegexOptions.IgnoreCase | RegexOptions.Singleline);
      foreach (Match m in coll)
      {
        string x = m.Groups[2].Value;
        Match lineInfo = Regex.Match(x, "<li><a href=\"(.+?)\".*?><img.*?お店詳細.*?></a></li>", RegexOptions.IgnoreCase);
        if (lineInfo.Groups.Count == 2)
        {
          string link = lineInfo.Groups[1].Value;
          link = kBaseURL + link;
          parseDetailInfoPage(link);
          // Incremented after the detail page is parsed, so progress shown for the nth shop uses
          // n-1. For example, the first of 20 shops reports 0/20 and 0 percent.
          m_finishedNum++;
        }
      }
      // Cancel is checked before the next page is fetched. Each further page adds one level of
      // recursion.
      if (cancel){ return; }

      Match nextInfo = Regex.Match(html, "<li class=\"next\"><a href=\"(.+?)\".*?>次へ</a>", RegexOptions.IgnoreCase);
      if (nextInfo.Groups.Count == 2)
      {
        string link = nextInfo.Groups[1].Value;
        string nextHtml = htmlGetter.getHTML(kBaseURL + link, "UTF-8");
        parseListPage(nextHtml);
      }
    }
    void parseDetailInfoPage(string url)
    {
      if (cancel) { return; }

      string html = htmlGetter.getHTML(url, "UTF-8");
      //所在地、URL、TEL、南口から徒歩数分、お店の特徴
      string lstPart = HTMLParser.triming(html, "<h2 id=\"detailInfo\">", "</div>");
      // Fallback section for detail pages that lack the detailInfo heading.
      if (string.IsNullOrEmpty(lstPart))
      {
        lstPart = HTMLParser.triming(html, "<div class=\"locator detailInfo\">", "<!-- /shopNav -->");
      }
      CompanyInfo ret = new CompanyInfo(SourceWebSite.FooMoo);

      ret.name = HTMLParser.capture1(lstPart, @"<th>店名</th>[^<]*?<td>(.+?)</td>", RegexOptions.IgnoreCase | RegexOptions.Singleline); 
      ret.address = HTMLParser.capture1(lstPart, @"<th>住所</th>.*?<address>(.+?)</address>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
      string tel = HTMLParser.capture1(lstPart, @"<th>電話</th>[^<]*?<td>(.+?)</td>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
      // When the info table has no phone, the number is taken from the tel element anywhere on the
      // page.
      if (string.IsNullOrEmpty(tel))
      {
        tel = HTMLParser.capture1(html, "<dd class=\"tel\">([-0-9]+)");
      }
      ret.tel = tel; 
      ret.industry = "飲食店";
      string hpUrl = HTMLParser.capture1(lstPart, @"お店のホームページ : (http[^<]+)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
      // Uses the shop's own homepage if one is linked, otherwise the detail page URL.
      if (!string.IsNullOrEmpty(hpUrl)) { ret.url = hpUrl; }
      else { ret.url = url; }

 
      int percentDone = 0;
      if (m_allTaskNum > 0)
      {
        percentDone = (m_finishedNum * 100) / m_allTaskNum;
        emitProgressed(percentDone, m_finishedNum + "/" + m_allTaskNum + " " + ret.name + "　取得");
      }
      else
      {
        emitProgressed(percentDone, ret.name + "　取得中");
      }
      if (!string.IsNullOrEmpty(ret.name))
      {
        if (string.IsNullOrEmpty(ret.zipCode))
        {
          ret.zipCode = ZipCodeGetter.getZipCode(ret.address);
        }
        addGetCompanyInfo(ret);
      }
    }
  }
}
