/*
 * Collects company records for one address from a paginated job-listing site. getData resets the
 * counters and the collected list, then reads the total hit count from the first page. It then
 * loops: parseListPage fetches every detail link on the current page and returns the next page's
 * URL, or null to stop. Each detail page becomes a CompanyInfo whose fields parseDetailInfoHelper
 * fills by matching Japanese header labels. A record is kept only if a name was found, and
 * progress is reported against the hit count when it is known.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using HtmlDocument;

using Utility;
using CommonTypes;
using Data;
 
namespace DataGetter
{
  public class DataGetterForEAidem : DataGetterBaseForCompanyInfo
  {
    static DataGetterForEAidem m_instance;
    public static DataGetterForEAidem instance
    {
      get
      {
        if (m_instance == null)
        {
          m_instance = new DataGetterForEAidem();
        }
        return m_instance;
      }
    }
    protected override SourceWebSite site { get { return SourceWebSite.EAidem; } }

    Dictionary<string, string> m_postData;
    /// <summary>
    /// Expected number of detail pages, taken from the site's hit count. 0 means unknown and
    /// switches progress reporting to messages without a percentage.
    /// </summary>
    int m_allTaskNum;
    int m_finishedNum;
    string m_gettingAddress;

    DataGetterForEAidem()
    {
      m_postData = new Dictionary<string, string>();
    }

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
      // parseFirst overwrites this with the parsed hit count, or with 0 if parsing fails.
      m_allTaskNum = 2;

      clearGotCompanyInfo();

      m_postData.Clear();
      
      string html = htmlGetter.getHTML(url ,"utf-8");
      // Must run before the loop so m_allTaskNum is set before any detail page computes a
      // percentage.
      parseFirst(html);
      while (true)
      {
        // Each pass parses the page held in html and yields the next URL. A null or empty result
        // ends the loop, for example on cancel or on the last page.
        url = parseListPage(html);
        if (string.IsNullOrEmpty(url)) { break; }
        html = htmlGetter.getHTML(url, "utf-8");
      }

      emitProgressed(100, addr + "　終了処理中");
    }
    void parseFirst(string html)
    {
      // Reset first so that any exception inside the try below, including a missing count, leaves
      // progress in unknown mode.
      m_allTaskNum = 0;
      HtmlDom dom = new HtmlDom(html);
      Tag tag = dom.searchTag("div", "class", "fr");

      try
      {
        string tmp = HTMLParser.capture1(tag.innerPlainText, "検索結果([,0-9]+)件");
        // Commas are stripped so that, for example, "1,234" converts to 1234.
        tmp = Regex.Replace(tmp, ",", "");
        m_allTaskNum = Convert.ToInt32(tmp);
      }
      catch (System.Exception ) { m_allTaskNum = 0; }

    }
    string parseListPage(string html)
    {
      if (cancel) { return null; }
      bool bNext = false;
      // Taken once, before the loop that fetches detail pages, and used as the base for every
      // relative link on this list page.
      string pageUrl = htmlGetter.pageUri.ToString();

      HtmlDom htmldom = new HtmlDom(html);
      foreach (Tag tag in htmldom.searchTags("a"))
      {
        Tag tmp = tag.searchTagInChildren("img");
        // Only anchors that wrap the go-to-detail button image lead to detail pages. bNext records
        // that at least one was found.
        if (tmp.tryGetAttribute("src").Contains("btn_goDetail.png"))
        {
          string link = tag.tryGetAttribute("href");
          link = HTMLParser.getAbsoluteURL(pageUrl, link);//相対パスを変換
          parseDetailInfoPage(link);
          bNext = true;
        }
      }

      if (cancel) { return null; }
      //リストに何もなければ続きなし
      if (!bNext) { return null; }

      string value = null;
      foreach (Tag tag in htmldom.searchTags("a"))
      {
        if (tag.innerPlainText.Contains("次へ>>"))
        {
          value = tag.tryGetAttribute("onclick");
          // The next page's address is the first quoted argument of the onclick handler, not an
          // href. It is then made absolute against the list page.
          value = HTMLParser.capture1(value, @"executePagin\('([^']+)'");
          value = HTMLParser.getAbsoluteURL(pageUrl, value);
          break;
        }
      }
      return value;
    }
    void parseDetailInfoPage(string pageUrl)
    {
      if (cancel) { return; }

      string html = htmlGetter.getHTML(pageUrl, "utf-8");

      HtmlDom htmldom = new HtmlDom(html);

      CompanyInfo ret = new CompanyInfo(site);

      Tag titleTag = htmldom.searchTag("title");
      // The company name is the title text before " |", with the trailing job-information suffix
      // removed.
      string name = HTMLParser.capture1(titleTag.innerPlainText , @"^(.+?) \|");
      name = Regex.Replace(name, "の求人情報$", "");
      ret.name = name;


      // Two sources feed the same helper: list items in the job-detail box keyed by their strong
      // label, and later all table rows keyed by th. The company-overview item bundles several
      // 【header】value parts, which are split and parsed one by one. Because most fields are
      // assigned unconditionally, a later source overwrites an earlier value for the same header.
      foreach (Tag tag1 in htmldom.searchTags("div", "class", "box-jobdetail-thisjob"))
      {
        foreach (Tag tag2 in tag1.searchTags("li"))
        {
          if (tag2.searchTag("strong").innerPlainText == "企業概要")
          {
            MatchCollection coll = Regex.Matches(tag2.innerPlainText, @"【[^】]+】[^【]+", RegexOptions.Singleline);
            foreach (Match m in coll)
            {
               string header = HTMLParser.capture1(m.Groups[0].Value , @"【([^】]+)】");
               string value = Regex.Replace(m.Groups[0].Value, @"【[^】]+】", "");
               parseDetailInfoHelper(ret, header, value);
            }
          }
          else
          {
            parseDetailInfoHelper(ret , tag2.searchTag("strong").innerPlainText , tag2.innerPlainText);
          }
        }
      }
      foreach (Tag tag in htmldom.searchTags("table"))
      {
        foreach (Tag child in tag.searchTags("tr"))
        {
          string header = child.searchTag("th").innerPlainText;
          string value = child.searchTag("td").innerPlainText;
          // Rows without a th label are skipped; an empty value is filtered out later by the
          // helper.
          if (!string.IsNullOrEmpty(header))
          {
            parseDetailInfoHelper(ret, header, value);
          }
        }
      }


      int percentDone = 0;
      m_finishedNum++;
      if (m_allTaskNum > 0)
      {
        // Integer division, e.g. the 3rd page of 40 gives 3*100/40 = 7 percent.
        percentDone = (m_finishedNum * 100) / m_allTaskNum;
        emitProgressed(percentDone, m_finishedNum + "/" + m_allTaskNum + " " + ret.name + "　取得");
      }
      else
      {
        emitProgressed(percentDone, ret.name + "　取得中");
      }
      // Records without a name are dropped. The zip code is looked up from the address only when
      // the page supplied none.
      if (!string.IsNullOrEmpty(ret.name))
      {
        if (string.IsNullOrEmpty(ret.zipCode))
        {
          ret.zipCode = ZipCodeGetter.getZipCode(ret.address);
        }
        addGetCompanyInfo(ret);
      }
    }
    /// <summary>
    /// Trims both strings, ignores the pair if either is empty, then assigns by exact header match.
    /// Headers that match none of the branches are ignored.
    /// </summary>
    protected void parseDetailInfoHelper(Data.CompanyInfo info, string header, string value)
    {
      HTMLParser.removeFirstEndSpaceAndNewLineCode(ref header);
      HTMLParser.removeFirstEndSpaceAndNewLineCode(ref value);

      if (string.IsNullOrEmpty(header) || string.IsNullOrEmpty(value)) { return; }

      if (header == "URL") { info.url = value; }
      else if (header == "設立") { info.foundationDate = value; }
      else if (header == "代表者") { info.presidentName = value; }
      else if (header == "資本金") { info.stock = value; }
      else if (header == "従業員数") { info.employeeNum = value; }
      else if (header == "売上高") { info.sales = value; }
      else if (header == "年間売上") { info.sales = value; }
      else if (header == "本店所在地") { info.address = value; }
      else if (header == "本社所在地") { info.address = value;}
      else if (header == "連絡先住所" && string.IsNullOrEmpty(info.address))
      {
        value = Regex.Replace(value, @"\n\s*\n.+", "", RegexOptions.Singleline);
        value = Regex.Replace(value, @"◆.+◆", "");
        info.address = value;
      }
      else if (header == "電話番号")
      {
        info.tel = HTMLParser.removeTagAndNewline(value);
        // When the phone text says the number also serves as fax, the same cleaned number is
        // copied to fax. The check runs on the uncleaned value.
        if (Regex.IsMatch(value, "TEL／FAX") || Regex.IsMatch(value, "FAX同じ"))
        {
          info.fax = info.tel;
        }
      }
      else if (header == "連絡先TEL")
      {
        info.tel = HTMLParser.removeTagAndNewline(value);
        if (Regex.IsMatch(value, "TEL／FAX") || Regex.IsMatch(value, "FAX同じ"))
        {
          info.fax = info.tel;
        }
      }
      else if (header == "事業内容") 
      { 
        // Line breaks become ", " so that a multi-line business description is added as a single
        // industry entry.
        value = Regex.Replace(value, "\n", ", "); 
        info.addIndustry(value); 
      }
      else if (header == "選考プロセス")
      {
        // Scans the selection-process text line by line for mail, phone and contact-person labels.
        // A match on a later line overrides an earlier one.
        foreach (string tmp in Regex.Split(value, "\n"))
        {
          string mail = HTMLParser.capture1(tmp, @"Mail：([\S]+)");
          if (!string.IsNullOrEmpty(mail)) { info.mail = mail; }
          string tel = HTMLParser.capture1(tmp, @"TEL：([-0-9]+)");
          if (!string.IsNullOrEmpty(tel)) { info.tel = tel; }
          string manager = HTMLParser.capture1(tmp, @"担当：([\S]+)");
          if (!string.IsNullOrEmpty(manager)) { info.managerName = manager; }
        }
      }
      else if (header == "担当")
      {
        info.managerName = value;
      }
      else if (header == "企業概要")
      {
        // Applies the same 【header】value splitting as the detail page, for when the overview
        // arrives as one value under its own header.
        MatchCollection coll = Regex.Matches(value, @"【[^】]+】[^【]+", RegexOptions.Singleline);
        foreach (Match m in coll)
        {
          string header2 = HTMLParser.capture1(m.Groups[0].Value, @"【([^】]+)】");
          string value2 = Regex.Replace(m.Groups[0].Value, @"【[^】]+】", "");
          parseDetailInfoHelper(info, header2, value2);
        }
      }
      else if (Regex.IsMatch(header , @"^(地図|待遇|勤務時間.+|交通アクセス|給与|勤務地)$"))
      {
        //取得対象外の項目
      }
    }
  }
}
