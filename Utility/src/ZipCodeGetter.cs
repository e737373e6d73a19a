/*
 * Converts between Japanese addresses and postal codes by first searching an in-memory
 * address-to-code dictionary and then, on a miss, scraping a web search page with regular
 * expressions. The static constructor starts a background worker that fills the dictionary from
 * the embedded KEN_ALL CSV resource, so lookups made while it runs may miss entries and go to the
 * web. Web results are written back to the same dictionary. Every access to the dictionary is
 * locked because the loader thread and callers share it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Threading;

namespace Utility
{
    public class ZipCodeGetter
    {
        /// <summary>
        /// 郵便番号を取るURL
        /// </summary>
        private const string kZipCodeSearchURL = "http://postcode.goo.ne.jp/search.php?MT=";

        /// <summary>
        /// 住所＝>郵便番号
        /// </summary>
        private static Dictionary<string, string> m_addrToZip;

        /// <summary>
        /// HTMLGetter
        /// </summary>
        private static HTMLGetter m_htmlGetter;

        static ZipCodeGetter()
        {
            m_addrToZip = new Dictionary<string, string>();
            m_htmlGetter = new HTMLGetterSimple();
            m_worker = new BackgroundWorker();
            m_worker.DoWork += new DoWorkEventHandler(m_worker_DoWork);
            m_worker.RunWorkerAsync();
        }
        /// <summary>
        /// Has no body; calling it only forces the static constructor to run, so CSV loading starts
        /// before the first lookup.
        /// </summary>
        public static void init()
        {
        }

        /// <summary>
        /// 指定された住所の郵便番号を得る
        /// </summary>
        public static string getZipCode(string address)
        {
            if (string.IsNullOrEmpty (address)){
                return "";
            }
            try{
                address = HTMLParser.triming(address, "^", "[0-9０-９]");
                if (string.IsNullOrEmpty(address)){
                    return "";
                }
                // Input without any of 都, 道, 府, 県, 市, 区, 町 or 村 is rejected before any cache or
                // web lookup.
                if (!Regex.IsMatch(address, "[都道府県市区町村]")){
                    return "";
                }
                lock (m_addrToZip){
                    // Matching is by substring, so a partial address such as a city name returns
                    // the code of the first key that contains it, in dictionary enumeration order.
                    foreach (string a in m_addrToZip.Keys){
                        if (a.Contains(address)){
                            return m_addrToZip[a];
                        }
                    }
                }

                Encoding enc = Encoding.GetEncoding("EUC-JP");
                string encAddr = TextUtl.UrlEncode(address, enc);
                string url = kZipCodeSearchURL + encAddr;
                string html = m_htmlGetter.getHTML(url, "EUC-JP");
                // Takes the first th element with class code; the result is cached under the
                // trimmed address.
                Match match = Regex.Match(html, "<th.+?class=\"code\">([0-9-]+)</th>");
                if (match.Success){
                    lock (m_addrToZip){
                        m_addrToZip[address] = match.Groups[1].Value;
                    }
                    return match.Groups[1].Value;
                }
                else{
                    return "";
                }
            }
            catch (Exception e){
                // Any failure, such as a network or parsing problem, yields an empty string
                // instead of an exception.
                return "";
            }
        }

        /// <summary>
        /// 郵便番号から住所を得る
        /// </summary>
        public static string getAddressFromZipCode(string zipCode)
        {
            if (string.IsNullOrEmpty (zipCode)){
                return "";
            }
            try{
                zipCode = Regex.Replace(zipCode, "〒", "");
                lock (m_addrToZip){
                    foreach (string a in m_addrToZip.Keys){
                        // Cached codes have the form 123-4567, as the CSV loader builds them, so
                        // the input must use that form to hit the cache. Only the first key with a
                        // matching code is checked. If that key has no prefecture character once
                        // the phrase is removed, the loop stops and the web is queried.
                        if (zipCode == m_addrToZip[a]){
                            string b = Regex.Replace(a, "以下に掲載がない場合", "");
                            if (Regex.IsMatch(b, "[都道府県]")){
                                return b;
                            }
                            break;
                        }
                    }
                }

                string encZipCode = zipCode;
                // kind=2 selects a search by code; the code is appended without URL encoding.
                string url = kZipCodeSearchURL + encZipCode + "&kind=2";
                string html = m_htmlGetter.getHTML(url, "EUC-JP");
                // Captures the text of the th cell that follows the code cell. Notes in half-width
                // and full-width parentheses are then stripped.
                Match match = Regex.Match(html, "<th.+?class=\"code\">[^<]*?</th>[^<]*?<th[^>]*?>([^<]*?)</th>");
                if (match.Success){
                    string retAddr = match.Groups[1].Value;
                    retAddr = Regex.Replace(retAddr, "\\(.*?\\)", "");
                    retAddr = Regex.Replace(retAddr, "（.*?）", "");
                    lock (m_addrToZip){
                        m_addrToZip[retAddr] = zipCode;
                    }
                    return retAddr;
                }
                else{
                    return "";
                }
            }
            catch (Exception e){
                return "";
            }
        }

        private static BackgroundWorker m_worker;

        /// <summary>
        /// CSVデータから住所＝>郵便番号を作る
        /// </summary>
        private static void createLocalDataFromCSV()
        {
            // Overrides the BelowNormal priority set in the DoWork handler.
            Thread.CurrentThread.Priority = ThreadPriority.Lowest;
            using (System.IO.StringReader sr = new System.IO.StringReader(Properties.Resources.KEN_ALL)){
                using (Microsoft.VisualBasic.FileIO.TextFieldParser	tfp = new Microsoft.VisualBasic.FileIO.TextFieldParser(sr)){
                    tfp.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                    tfp.SetDelimiters(new string[]{","});
                    while( !tfp.EndOfData ){
                        string[] fields = tfp.ReadFields();

                        String zipCode = fields[0];
                        // Example: a first field of 1234567 becomes 123-4567.
                        zipCode = zipCode.Insert( 3, "-" );
                        // The address joins fields 1 to 3 and removes notes in three bracket
                        // styles. When two rows give the same address, the later row's code
                        // replaces the earlier one.
                        String addr = fields[1]+fields[2]+fields[3];
                        addr = Regex.Replace(addr, "\\(.*?\\)", "");
                        addr = Regex.Replace(addr, "（.*?）", "");
                        addr = Regex.Replace(addr, "〔.*?〕", "");
                        // Locked per row so lookups on other threads can read the partly filled
                        // dictionary while loading continues.
                        lock (m_addrToZip){
                            m_addrToZip[addr] = zipCode;
                        }
                    }
                }
            }
        }

        private static void m_worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
            createLocalDataFromCSV();
        }
    }
}
