/*
 * Fetches pages over HTTP through one shared WebClient and decodes the response bytes with an
 * encoding named by the caller. The Referer overloads clear all headers, set Referer, call the
 * plain overload and then remove Referer. The GET-with-arguments overload builds a query string
 * and passes it to getHTML. Each fetch loops until it gets a non-empty body, cancel() is called or
 * the base-class retry limit is reached, calling wait() before each attempt. Every public fetch
 * locks on the instance; C# locks are re-entrant, so the nested calls do not block.
 */
using System;
using System.Text;
using System.Net;
using System.Collections.Specialized;

namespace Utility
{
    public class HTMLGetterSimple : HTMLGetter
    {
        /// <summary>
        /// 取得したページのuri
        /// </summary>
        Uri m_pageUri;
        /// <summary>
        /// Null until the first getHTML or getHTMLWithPost call with a non-empty url; after that it
        /// holds the most recently requested URL, even if that fetch failed.
        /// </summary>
        public override Uri pageUri
        {
            get{
                if (m_pageUri == null){
                    return null;
                }
                else{
                    return m_pageUri;
                }
            }
        }

        /// <summary>
        /// WevClientインスタンスを保持
        /// </summary>
        WebClient m_webClient;

        /// <summary>
        /// 中止フラグ
        /// </summary>
        bool m_cancel = false;

        public HTMLGetterSimple()
        {
            m_webClient = new WebClient();
        }

        /// <summary>
        /// 中止
        /// </summary>
        public override void cancel( )
        {
            // The flag is checked only at the top of the retry loop, so the loop exits with an
            // empty string and no failure event. Each fetch resets the flag when it starts, so a
            // cancel made before a call has no effect on that call.
            m_cancel= true;
            m_webClient.CancelAsync();
        }

        /// <summary>
        /// URLとエンコード方式を指定して、そのHTMLを取ってくる
        /// </summary>
        public override string getHTML( string url, string encoding, string prevUrl )
        {
            lock (this){
                // Clearing drops headers left by earlier requests, such as the POST content-type.
                // The finally block removes Referer even when the inner call throws, so later
                // calls made without a previous URL send none.
                m_webClient.Headers.Clear();
                m_webClient.Headers.Add("Referer", prevUrl );
                try{
                    return getHTML(url, encoding);
                }
                finally{
                    m_webClient.Headers.Remove("Referer");
                }
            }
        }
        /// <summary>
        /// URLとエンコード方式を指定して、そのHTMLを取ってくる
        /// </summary>
        public override string getHTML( string url, string encoding )
        {
            if (string.IsNullOrEmpty (url)){
                return "";
            }
            m_pageUri = new Uri(url);
            lock(this){
                // User-Agent is replaced rather than added, and any content-type left by a POST is removed.
                m_webClient.Headers.Remove("content-type");
                m_webClient.Headers.Set("User-Agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.1.4322) Sleipnir/2.8.2\r\n");

                string html = "";
                // Trace with maxRetryTime of 3: attempt 1 raises no event, and attempts 2 and 3
                // each raise a retry event. If all three give an empty body, the next pass raises
                // the failure event and returns an empty string. An empty response counts as a
                // failure, just like an exception.
                m_retryCount = 0;
                m_cancel = false;
                while(!m_cancel && string.IsNullOrEmpty(html) ){
                    if (m_retryCount >= maxRetryTime){
                        emitHtmlGetFailed( url );
                        return "";
                    }
                    if (m_retryCount > 0){
                        emitHtmlGetRetry( url );
                    }
                    m_retryCount++;
                    wait();
                    // Every exception is swallowed and leaves html empty, so it is retried like
                    // any other failure. This includes network errors and an unknown encoding name
                    // passed to Encoding.GetEncoding.
                    try{
                        byte[]		data;
                        Encoding	enc;
                        data = m_webClient.DownloadData(url);
                        enc  = Encoding.GetEncoding(encoding);
                        html = enc.GetString(data);
                    }
                    catch(Exception){
                    }
                }
                return html;
            }
        }

        /// <summary>
        /// postでHTMLを取得
        /// </summary>
        public override string getHTMLWithPost( string url, string encoding, NameValueCollection postData, string prevUrl )
        {
            lock (this){
                m_webClient.Headers.Clear();
                m_webClient.Headers.Add("Referer", prevUrl );
                try{
                    return getHTMLWithPost(url, encoding, postData );
                }
                finally{
                    m_webClient.Headers.Remove("Referer");
                }
            }
        }
        /// <summary>
        /// postデータ指定でHTMLの取得
        /// urlをPOSTで呼び出して、encpdingのHTMLを取ってくる
        /// </summary>
        public override string getHTMLWithPost( string url, string encoding, NameValueCollection postData )
        {
            if (string.IsNullOrEmpty (url)){
                return "";
            }
            m_pageUri = new Uri(url);
            lock(this){
                string html = "";
                m_retryCount = 0;
                m_cancel = false;
                while(!m_cancel && string.IsNullOrEmpty(html) ){
                    if (m_retryCount >= maxRetryTime){
                        emitHtmlGetFailed( url );
                        return "";
                    }
                    if (m_retryCount > 0){
                        emitHtmlGetRetry( url );
                    }
                    m_retryCount++;
                    wait();
                    try{
                        // These headers are set on every attempt, replacing any earlier values.
                        m_webClient.Headers.Set("content-type", "application/x-www-form-urlencoded");
                        m_webClient.Headers.Set("User-Agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.1.4322) Sleipnir/2.8.2\r\n");
                        byte[]		data;
                        Encoding	enc;
                        // UploadValues sends postData as a form-encoded POST body and returns the
                        // raw response bytes.
                        data = m_webClient.UploadValues(url, postData );
                        enc  = Encoding.GetEncoding(encoding);
                        html = enc.GetString(data);
                    }
                    catch(Exception){
                    }
                }
                return html;
            }
        }

        /// <summary>
        /// GETでHTMLを取得
        /// </summary>
        public override string getHTMLWithGet(string url, string encoding, NameValueCollection getArg)
        {
            lock (this)
            {
                // Argument values are always URL-encoded as Shift_JIS; the encoding parameter only
                // decides how the response is decoded.
                Encoding enc = Encoding.GetEncoding("Shift_JIS");

                url += "?";
                //NameValueCollection から 引数と値の配列を得る
                foreach (String keyName in getArg.AllKeys)
                {
                    foreach (String val in getArg.GetValues(keyName))
                    {
                        //HTML側に渡すため、エンコードを行う
                        String encodedStr = TextUtl.UrlEncode(val, enc);
                        // Example: url "a" with x=1 and y=2 becomes "a?x=1&y=2&", and each value
                        // of a multi-valued key adds its own pair. With no keys, the url ends in a
                        // bare "?".
                        url += keyName + "=" + encodedStr + "&";
                    }
                }
                return getHTML(url, encoding);
            }
        }
    }
}
