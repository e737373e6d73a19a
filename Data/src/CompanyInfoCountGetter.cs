/*
 * Asks a web API how many stored company records match a site and two condition lists, and returns
 * the counts through out parameters. The conditions are posted as dash-prefixed quoted lines, and
 * the JSON reply is read into a dictionary. It returns false on an empty reply or on any
 * exception, and true with all zeros when there are no first-level conditions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;
using CommonTypes;

namespace Data
{
    public class CompanyInfoCountGetter
    {
        private HTMLGetterSimple m_htmlGetter;
        private string m_apiUrl;

        public CompanyInfoCountGetter(string apiUrl)
        {
            m_apiUrl = apiUrl;
            m_htmlGetter = new HTMLGetterSimple(){maxRetryTime = 1};
        }

        public bool sendData(CommonTypes.SourceWebSite site, IEnumerable<string> conditions1, IEnumerable<string> conditions2, out int count, out int fax, out int email, out int web, out int pureTel, out int pureAddress, out int pureFax, out int pureEmail, out int pureWeb)
        {
            // Every out value is zeroed first. After a failure, values assigned before the error
            // keep their numbers, and the rest stay 0.
            count = fax = email = web = pureTel = pureAddress = pureFax = pureEmail = pureWeb = 0;

            //conditions1が空なら何もしない。（storeListを持っていないサイト）
            if (conditions1.Count() == 0)
            {
                // Sites with no first-level conditions report success without sending any request.
                return true;
            }


            //      api/companyinfo/count
            //      keys    conditions_1             予約語のサイトIDを除く上位条件(ANDになる)
            //      keys    conditions_2             予約語のサイトIDを除く下位条件(ORになる)
            var postData = new Dictionary<string, string>();
            postData["site"] = site.ToString();
            string conditionsStr_1 = "";
            foreach (string c in conditions1)
            {
                // Each condition becomes one line: ["a","b"] gives "- \"a\"\n- \"b\"\n".
                conditionsStr_1 += string.Format("- \"{0}\"\n", c);
            }
            
            var conditionsStr_2 = "";
            // conditions2 is optional; when it is null, an empty string is sent.
            if (conditions2 != null)
            {
                foreach (string c in conditions2)
                {
                    conditionsStr_2 += string.Format("- \"{0}\"\n", c);
                }
            }


            postData["conditions_1"] = conditionsStr_1;
            postData["conditions_2"] = conditionsStr_2;

            
            string html;
            try
            {
                html = m_htmlGetter.getHTMLWithPost(m_apiUrl, "UTF-8", postData);
                if (string.IsNullOrEmpty(html))
                {
                    return false;
                }

               
                var dic = TextUtl.jsonToDic(html);

                // A missing key throws KeyNotFoundException, which the catch below turns into
                // false.
                count = Convert.ToInt32(dic["count"]);
                fax = Convert.ToInt32(dic["fax"]);
                email = Convert.ToInt32(dic["email"]);
                web = Convert.ToInt32(dic["web"]);
                pureTel = Convert.ToInt32(dic["pure_tel"]);
                pureAddress = Convert.ToInt32(dic["pure_address"]);
                pureFax = Convert.ToInt32(dic["pure_fax"]);
                pureEmail = Convert.ToInt32(dic["pure_email"]);
                pureWeb = Convert.ToInt32(dic["pure_web"]);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
