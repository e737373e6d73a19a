/*
 * Builds a two-level tree of industry categories, each holding its link, from one directory page.
 * getIndustry creates a fresh root in m_node and clears the cancel flag, then parseHTMLFirstPage
 * fetches the page, trims it to the listing table and walks its anchors in document order. Marked
 * headings become top-level nodes, and the links that follow a heading become its children.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Utility;
using CommonTypes;
using Data;

namespace DataGetter
{
public class DataGetterForBizFileIndustry : DataGetter
  {
    const string kBaseUrl = "http://www.bizfile.com/";

    static DataGetterForBizFileIndustry m_instance;
    public static DataGetterForBizFileIndustry instance
    {
      get
      {
        if (m_instance == null)
        {
          m_instance = new DataGetterForBizFileIndustry();
        }
        return m_instance;
      }
    }

    /// <summary>
    /// Root of the tree for the current run. Each getIndustry call replaces it, so a tree already
    /// handed out is no longer referenced here.
    /// </summary>
    TreeNode m_node;
    Dictionary<string, string> m_addrToUrl;

    DataGetterForBizFileIndustry()
    {
      m_addrToUrl = new Dictionary<string, string>();
    }

 
    public void getIndustry(out TreeNode IndustryNode)
    {
      m_node = new TreeNode();
      cancel = false;
      m_node.Nodes.Clear();
      parseHTMLFirstPage();

      IndustryNode = m_node;
    }
    void parseHTMLFirstPage()
    {
      string html = htmlGetter.getHTML(kBaseUrl, "EUC-JP");
      html = HTMLParser.triming(html, "■企業情報一覧.+?</table>.+?<table", "</table>");
      MatchCollection coll = Regex.Matches(html, "<a.*?href=[\"'](.+?)[\"'][^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

      TreeNode beforeNode = null;
      foreach (Match m in coll)
      {
        string link = m.Groups[1].Value;
        link = HTMLParser.getAbsoluteURL(kBaseUrl, link);//相対パスを変換
        string title = m.Groups[2].Value;
        // An anchor whose text is wrapped in double ■ pairs starts a new group. Plain links after
        // it hang under it until the next such heading. Links found before any heading go directly
        // under the root.
        if (Regex.IsMatch(title, @"■■.+■■"))
        {
          beforeNode = m_node.Nodes.Add(title);
          // Tag holds the absolute URL, resolved against the base page.
          beforeNode.Tag = link;
        }
        else if (beforeNode != null)
        {
          TreeNode node = beforeNode.Nodes.Add(title);
          node.Tag = link;
         }
        else
        {
          TreeNode node = m_node.Nodes.Add(title);
          node.Tag = link;
        }
      }
    }
  }
}
