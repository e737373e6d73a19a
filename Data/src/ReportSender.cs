/*
 * Sends usage reports to one API URL and, for counting reports, reads back how many more items may
 * still be fetched. Every public send fills the shared m_postData dictionary with credentials and
 * report fields, clearing it first, then hands it to sendData. sendData adds the level and type,
 * posts the fields as UTF-8 and parses the JSON reply. The counting overloads read
 * RemainGettableNum from that reply and return -1 when it is absent or not a number.
 */
using System;
using System.Collections.Generic;
using Utility;
using System.Windows.Forms;

namespace Data
{
    /// <summary>
    /// Each member's name is posted as text through ToString, so renaming a member changes the
    /// value the server receives.
    /// </summary>
    public enum ReportLevel//ログレベル
    {
        Info,
        Debug,
        Warning,
        Error,
        Fatal
    }
    /// <summary>
    /// Posted under the "type" key by its name, so renaming a member changes the posted text.
    /// </summary>
    public enum ReportType
    {
        None,
        AppStart,
        DataOutput,
        DataGet,
        DataGetAllEnd,/*取得終了*/
        InfoCountShown,
        Logic,/*想定外のページ・処理*/
    }
    public class ReportSender
    {
        private HTMLGetterSimple m_htmlGetter;
        private string m_apiUrl;
        /// <summary>
        /// One dictionary reused by every send, so an instance holds only one report's fields at a
        /// time.
        /// </summary>
        private Dictionary<string, string> m_postData;
        private bool m_infoCountShown;
        public ReportSender(string apiUrl)
        {
            m_apiUrl = apiUrl;
            m_htmlGetter = new HTMLGetterSimple();
            m_postData = new Dictionary<string, string>();
            m_infoCountShown = false;
        }
        /// <summary>
        /// Level and type are written to m_postData, and every caller passes that same dictionary,
        /// so they are posted with it. This never returns null and never throws: an empty response
        /// or any exception gives an empty dictionary.
        /// </summary>
        private Dictionary<string, string> sendData(Dictionary<string, string> postData, ReportLevel level, ReportType repType)
        {
            // These keys are set after the caller's fields, so a "Level" or "type" key passed in
            // an additional dictionary is overwritten.
            m_postData["Level"] = level.ToString();
            m_postData["type"] = repType.ToString();
            try
            {
                // An exception from the post or from the JSON parse below is caught and gives an
                // empty dictionary.
                string response = m_htmlGetter.getHTMLWithPost(m_apiUrl, "UTF-8", postData);
                Dictionary<string, string> results=new Dictionary<string,string>();
                if (string.IsNullOrEmpty(response))
                {   //通信に失敗して空がかえってきた場合、お手上げなので、空を返す。
                    return results;
                }
                results = TextUtl.jsonToDic(response);
                return results;
            }
            catch (Exception)
            {
                return new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// Sends at Info level with type None.
        /// </summary>
        public void sendReport(string userName, string passWord, string memo, bool memoToDB)
        {
            sendReport(userName, passWord, ReportLevel.Info, ReportType.None, memo,memoToDB);
        }
        public void sendReport(string userName, string passWord, ReportLevel level, string memo)
        {
            // Sends with type None and no MemoToDB key.
            sendReport(userName, passWord, level, memo, false);
        }
        public void sendReport(string userName, string passWord, ReportLevel level, string memo,bool memoToDB)
        {
            sendReport(userName, passWord, level, ReportType.None,memo,memoToDB);
        }
        /// <summary>
        /// The shared dictionary is cleared first so keys from an earlier report are not posted
        /// again.
        /// </summary>
        public void sendReport(string userName, string passWord, ReportLevel level, ReportType type, string memo, bool memoToDB)
        {
            m_postData.Clear();
            m_postData["email"] = userName;
            m_postData["password"] = passWord;
            // A null or empty memo sends no Memo key rather than an empty value.
            if (string.IsNullOrEmpty(memo) == false)
            {
                m_postData["Memo"] = memo;
            }
            // When false, no MemoToDB key is sent at all.
            if (memoToDB)
            {
                m_postData["MemoToDB"] = "TRUE";
            }
            // The reply is ignored, so a failed post gives no sign to the caller.
            sendData(m_postData, level, type);
        }
        public int sendReport(string userName, string passWord, ReportType type, string memo, int infoNum, bool memoToDB)
        {
            // Passing 0 for gotNum means no GotNum key is posted.
            return sendReport(userName, passWord, type, memo, infoNum, 0,memoToDB);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="gotNum">取得数、こちらで計算するのはあれなので、これは送っていていない場合は、0をおくってください。</param>
        public int sendReport(string userName, string passWord, ReportType type, string memo, int infoNum,int gotNum, bool memoToDB)
        {
            return sendReport(userName, passWord, type, memo, infoNum, gotNum, memoToDB, null);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="additional">機能呼び出しの概略情報と思ってください。
        /// ○○を検索、で終わる、本社所在地のurlには、phpと同じマークがふられていて～
        /// 電話が10件とれました、といった、そのデータに付加された内容を記述してくださいみたいな、そんな。
        /// </param>
        public int sendReport(string userName, string passWord, ReportType type, string memo, int infoNum, int gotNum, bool memoToDB,Dictionary<string,string> additional)
        {
            m_postData.Clear();
            m_postData["email"] = userName;
            m_postData["password"] = passWord;
            // Sent on every call, even when infoNum is 0.
            m_postData["CompanyInfoNum"] = infoNum.ToString();
            m_postData["MachineName"] = System.Environment.MachineName;
            if (additional != null)
            {
                // These entries are copied after the fixed keys, so they can replace email,
                // password, CompanyInfoNum or MachineName. GotNum, Memo and MemoToDB are set later
                // and win over them. For example, additional {"Memo":"x"} with memo "y" posts "y",
                // but with an empty memo it posts "x".
                foreach (var data in additional)
                {
                    m_postData[data.Key] = data.Value;
                }
            }
            // Zero or a negative count sends no GotNum key at all.
            if (gotNum > 0)
            {
                m_postData["GotNum"] = gotNum.ToString();
            }
            if (string.IsNullOrEmpty(memo) == false)
            {
                m_postData["Memo"] = memo;
            }
            if (memoToDB)
            {
                m_postData["MemoToDB"] = "TRUE";
            }
            // Always posts at Info level, whatever the type.
            Dictionary<string, string> results = sendData(m_postData, ReportLevel.Info, type);
            if (results.ContainsKey("RemainGettableNum") == false)
            {
                // This also covers a failed post, because sendData then returns an empty
                // dictionary, so -1 cannot tell failure apart from a reply without the key.
                return -1;
            }
            {
                string res = null;
                // If the stored value is null, Convert.ToInt32 returns 0, not -1.
                results.TryGetValue("RemainGettableNum", out res);
                try
                {
                    // A non-numeric or out-of-range value throws here and is mapped to -1.
                    return Convert.ToInt32(res);
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }
        //データ出力専用
        /// <summary>
        /// 使用者からすると、取得と同義だけど。
        /// </summary>
        public int sendReport_dataOutput(string userName, string passWord,string condition, int outputNum)
        {
            m_postData.Clear();
            m_postData["email"] = userName;
            m_postData["password"] = passWord;
            // Unlike the counting overloads, this sends output_num and condition instead of
            // CompanyInfoNum and GotNum.
            m_postData["output_num"] = outputNum.ToString();
            m_postData["condition"] = condition;
            m_postData["MachineName"] = System.Environment.MachineName;
            // Joins a fixed label, the count and the condition with ", ". For example, 25 and
            // "Tokyo" give the label followed by ", 25, Tokyo".
            m_postData["Memo"] = string.Format("データ出力, {0}, {1}",outputNum.ToString(),condition);
            Dictionary<string, string> results = sendData(m_postData, ReportLevel.Info, ReportType.DataOutput);
            {
                // Same rules as the counting overload: a missing key gives -1, and a non-numeric
                // value is caught and gives -1.
                if (results.ContainsKey("RemainGettableNum") == false)
                {
                    return -1;
                }
                {
                    string res = null;
                    results.TryGetValue("RemainGettableNum", out res);
                    try
                    {
                        return Convert.ToInt32(res);
                    }
                    catch (Exception)
                    {
                        return -1;
                    }
                }
            }
        }
        /// <summary>
        /// Posts at most once per ReportSender instance. The flag is set even when the post fails,
        /// because sendData swallows errors.
        /// </summary>
        public void sendReport_InfoCountShown(string userName, string passWord)
        {
            // Once the flag is set, later calls return without touching m_postData, so it keeps
            // the fields of the previous report.
            if (m_infoCountShown)
            {
                return ;
            }

            m_postData.Clear();
            m_postData["email"] = userName;
            m_postData["password"] = passWord;
            m_postData["MachineName"] = System.Environment.MachineName;
            // With no arguments, string.Format returns the text unchanged.
            m_postData["Memo"] = string.Format("件数表示");
            sendData(m_postData, ReportLevel.Info, ReportType.InfoCountShown);
            // Set after the send, so the report is attempted once before later calls are skipped.
            m_infoCountShown = true;
            
        }
    }

}
