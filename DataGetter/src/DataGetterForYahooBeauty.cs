/*
 * Collects hair-salon records from a paginated listing. getData reads the hit count from the first
 * page, then loops on parseListPage. That method fetches every "もっと見る" link on the current page
 * and returns the absolute URL of the "次のN件" link, or null when cancelled or when no such link
 * exists. parseDetailInfoPage reads the page heading as a comment and the name, address and phone
 * from th/td pairs, keeping only records that have a name.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using CommonTypes;
using Data;
using Utility;
 
namespace DataGetter
{
  public class DataGetterForYahooBeauty : DataGetterBaseForCompanyInfo
  {
    const string kBaseUrl = "http://YahooBeauty.com/";

    static DataGetterForYahooBeauty m_instance;
    int m_allTaskNum;
    int m_finishedNum;
    string m_gettingAddress;

    public static DataGetterForYahooBeauty instance
    {
      get
      {
        if (m_instance == null)
        {
          m_instance = new DataGetterForYahooBeauty();
        }
        return m_instance;
      }
    }
    protected override SourceWebSite site { get { return SourceWebSite.YahooBeauty; } }

    DataGetterForYahooBeauty() { }

    /**
     * @brief 求人会社一覧を取得する
     */
    public void getData(string url, string addr, out IList<CompanyInfo> ret)
    {
      emitProgressed(0, addr + "　会社一覧を取得中");
      m_gettingAddress = addr;
      ret = companyData;
      cancel = false;
      m_finishedNum = 0;
      m_allTaskNum = 2;

      clearGotCompanyInfo();

      // The listing and detail pages are all read as EUC-JP.
      string html = htmlGetter.getHTML(url, "EUC-JP"); 
      parseFirstPage(html);

      while (true)
      {
        url = parseListPage(html);
        if (string.IsNullOrEmpty(url)) { break; }
        html = htmlGetter.getHTML(url, "EUC-JP");
      }

      emitProgressed(100, addr + "　終了処理中");
    }
    void parseFirstPage(string html)
    {
      html = HTMLParser.triming(html, "<!-- ybty-sln-mn01/ -->", "<!-- /ybty-sln-mn01 -->");
      // The total count is the number in the bold span just before " 件中", inside the trimmed
      // summary block.
      string value1 = HTMLParser.capture1(html, "<span class=\"b\">([0-9]+)</span> 件中");
      try
      {
        value1 = Regex.Replace(value1, ",", "");
        m_allTaskNum = Convert.ToInt32(value1);
      }
      catch (System.Exception ) { m_allTaskNum = 0; }
    }
    string parseListPage(string html)
    {
      if (cancel){ return null; }
      // Taken before any detail page is fetched and used as the base for all relative links on
      // this list page.
      string pageUrl = htmlGetter.pageUri.ToString();

      string listPart = HTMLParser.triming(html, "<!-- ybty-sln-mn89/ -->", "<!-- /ybty-sln-mn89 -->");

      // Detail links are matched across the whole page by their exact "もっと見る" label.
      MatchCollection coll = Regex.Matches(html ,"<a href=\"(.+?)\">もっと見る</a>",RegexOptions.IgnoreCase);
      foreach (Match m in coll)
      {
        string link = m.Groups[1].Value;
        link = HTMLParser.getAbsoluteURL(pageUrl, link);//相対パスを変換
        parseDetailInfoPage(link);
      }
      // The next link's label is "次の" plus an item count. Its href is resolved against the list
      // page.
      string nextUrl = HTMLParser.capture1(html, "<a href=\"([^>]+)\">次の[0-9]+件</a>");
      if (string.IsNullOrEmpty(nextUrl)) { return null; }
      return HTMLParser.getAbsoluteURL(pageUrl, nextUrl);
    }
    void parseDetailInfoPage(string url)
    {
      if (cancel) { return; }

      CompanyInfo ret = new CompanyInfo(SourceWebSite.YahooBeauty);

      // Every record is tagged with a fixed hair-salon industry.
      ret.addIndustry("ヘアサロン");

      string html = htmlGetter.getHTML(url, "EUC-JP");
      string lstPart1 = HTMLParser.triming(html, "<!-- ybty-sln-tt10/ -->", "<!-- /ybty-sln-tt10 -->");
      ret.comment = HTMLParser.capture1(lstPart1, "<h3>(.+?)</h3>");

      string lstPart2 = HTMLParser.triming(html, "<!-- ybty-sln-mn15/ -->", "<!-- /ybty-sln-mn15 -->");

      // Each th must be followed directly by its td, and labels are compared exactly. Tags and
      // newlines are removed from the values.
      MatchCollection coll = Regex.Matches(lstPart2, "<th>(.+?)</th><td>(.+?)</td>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
  
      foreach (Match m in coll)
      {
        string item = m.Groups[1].Value;
        string value = m.Groups[2].Value;
        if (item == "店名")
        {
          ret.name = HTMLParser.removeTagAndNewline(value);
        }
        else if (item == "住所")
        {
          ret.address = HTMLParser.removeTagAndNewline(value);
        }
        else if (item == "電話")
        {
          ret.tel = HTMLParser.removeTagAndNewline(value);
          // When the phone text says the number also serves as fax, the same number is copied to
          // fax.
          if (Regex.IsMatch(value,"TEL／FAX") || Regex.IsMatch(value,"FAX同じ"))
          {
            ret.fax = ret.tel;
          }
        }
 
      }
 
      if (!string.IsNullOrEmpty(ret.name))
      {
        if (string.IsNullOrEmpty(ret.zipCode))
        {
          ret.zipCode = ZipCodeGetter.getZipCode(ret.address);
        }
        addGetCompanyInfo(ret);
      }

      // Computed before m_finishedNum is incremented, so the first salon of 50 reports 0 percent.
      // The counter advances whether or not the record was kept.
      int percentDone = 0;
      if (m_allTaskNum > 0)
      {
        percentDone = (m_finishedNum * 100) / m_allTaskNum;
      }
      emitProgressed(percentDone, ret.name + "　取得");
      m_finishedNum++;
    }
  }
}
