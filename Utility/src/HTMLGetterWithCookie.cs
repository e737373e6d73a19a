/*
 * Fetches web pages and images over HTTP with one shared cookie jar, paced requests and a bounded
 * number of attempts. HTMLGetter holds the pacing stopwatch, retry limits and events, and turns
 * its Dictionary overloads into NameValueCollection calls on the abstract members.
 * HTMLGetterWithCookie implements those members with HttpWebRequest: each public fetch builds a
 * POST or GET request, then hands it to getHTMLHelper, which repeats attempts with headers,
 * cookies and a Referer until it gets a body. The current request, attempt count and cancel flag
 * are instance fields shared by every call, and pageUri reports the latest request's address,
 * which later calls use as the Referer. Exhausted attempts are reported through the htmlGetFailed
 * event and an empty string or null result, not an exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Net;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Diagnostics;

namespace Utility
{
    /// <summary>
    /// Base for fetchers: owns request pacing and the retry and failure events, and leaves
    /// transport, cancellation and the current address to subclasses.
    /// </summary>
    public abstract class HTMLGetter
    {
        /// <summary>
        /// Not running until the first wait() call, which is why that call never sleeps; from then
        /// on it times the gap between successive calls.
        /// </summary>
        private Stopwatch m_stopwatch;
        /// <summary>
        /// Counts attempts started for the current fetch; the subclass resets it to 0 at the start
        /// of each fetch.
        /// </summary>
        protected int m_retryCount;
        public int waitTimeMsec { get; set; }
        /// <summary>
        /// Counts attempts, not retries: with the default 3, a fetch makes at most 3 requests, 2 of
        /// them retries, before giving up.
        /// </summary>
        public int maxRetryTime { get; set; }
        /// <summary>
        /// Both events start with an empty delegate, so raising them needs no null check even when
        /// nobody has subscribed.
        /// </summary>
        public event HTMLGetterEventHandler htmlGetFailed = delegate { };
        public event HTMLGetterEventHandler htmlGetRetried = delegate { };
        public HTMLGetter()
        {
            this.m_stopwatch = new Stopwatch();
            this.waitTimeMsec = 200;
            this.maxRetryTime = 3;
        }
        /// <summary>
        /// Resolves against the latest request's address; before any request pageUri is null and
        /// the Uri constructor throws ArgumentNullException.
        /// </summary>
        public Uri relativeToAbsolute(string relative)
        {
            return new Uri(this.pageUri, relative);
        }
        public String getHTMLWithPost(String url, String encoding, Dictionary<String, String> postData, String prevUrl)
        {
            return this.getHTMLWithPost(url, encoding, this.dictionaryToNameValuCollection(postData), prevUrl);
        }
        public String getHTMLWithPost(String url, String encoding, Dictionary<String, String> postData)
        {
            return this.getHTMLWithPost(url, encoding, this.dictionaryToNameValuCollection(postData));
        }
        public String getHTMLWithGet(String url, String encoding, Dictionary<String, String> getArg)
        {
            return this.getHTMLWithGet(url, encoding, this.dictionaryToNameValuCollection(getArg));
        }
        public abstract String getHTML(String url, String encoding, String prevUrl);
        public abstract String getHTML(String url, String encoding);
        public abstract String getHTMLWithPost(String url, String encoding, NameValueCollection postData, String prevUrl);
        public abstract String getHTMLWithPost(String url, String encoding, NameValueCollection postData);
        public abstract String getHTMLWithGet(String url, String encoding, NameValueCollection getArg);
        public abstract Uri pageUri { get; }
        public abstract void cancel();
        /// <summary>
        /// Paces requests: sleeps until waitTimeMsec have passed since the previous call; e.g. with
        /// 200 ms and 50 ms elapsed it sleeps 150 ms. The first call never sleeps.
        /// </summary>
        protected void wait()
        {
            if (this.m_stopwatch.IsRunning)
            {
                this.m_stopwatch.Stop();
                // The elapsed time includes the previous fetch itself, so a response that took
                // longer than waitTimeMsec leaves num at or below zero and no sleep happens.
                int num = this.waitTimeMsec - ((int) this.m_stopwatch.ElapsedMilliseconds);
                if (num > 0)
                {
                    Thread.Sleep(num);
                }
                // Reset followed by Start measures the next gap from the end of this call, after
                // any sleep.
                this.m_stopwatch.Reset();
            }
            this.m_stopwatch.Start();
        }

        protected void emitHtmlGetRetry(String url)
        {
            this.htmlGetRetried(this, new HTMLGetterEventArgs(url));
        }
        protected void emitHtmlGetFailed(String url)
        {
            this.htmlGetFailed(this, new HTMLGetterEventArgs(url));
        }
        /// <summary>
        /// Each key becomes a single name/value pair; a null dictionary throws when Keys is read.
        /// </summary>
        private NameValueCollection dictionaryToNameValuCollection(Dictionary<String, String> dic)
        {
            NameValueCollection collection = new NameValueCollection();
            foreach (String key in dic.Keys)
            {
                collection.Add(key, dic[key]);
            }
            return collection;
        }
    }

    public class HTMLGetterWithCookie : HTMLGetter
    {
        /// <summary>
        /// The request of the current or most recent attempt; it is replaced on each attempt and
        /// kept afterwards so pageUri can report its address.
        /// </summary>
        private HttpWebRequest m_webRequest;
        /// <summary>
        /// One container for every request from this instance, so cookies a server sets in one
        /// fetch are sent on the next.
        /// </summary>
        private CookieContainer m_cookieContainer;
        /// <summary>
        /// Reset to false at the start of each fetch, so cancel() only stops a fetch that is
        /// already running.
        /// </summary>
        private bool m_cancel;
        public override Uri pageUri
        {
            get
            {
                // Before the first fetch there is no request, so callers get null and use that to
                // choose an empty or null Referer.
                if ((this.m_webRequest == null) || (this.m_webRequest.Address == null))
                {
                    return null;
                }
                return this.m_webRequest.Address;
            }
        }
        public HTMLGetterWithCookie()
        {
            this.m_cookieContainer = new CookieContainer();
        }
        /// <summary>
        /// Replaces the container instead of emptying it; a request already holding the old
        /// container keeps using it.
        /// </summary>
        public void clearCookie()
        {
            this.m_cookieContainer = new CookieContainer();
        }
        /// <summary>
        /// Sets the flag checked by the retry loops and aborts any request in flight, which ends
        /// the current attempt with a WebException.
        /// </summary>
        public override void cancel()
        {
            this.m_cancel = true;
            if (this.m_webRequest != null)
            {
                this.m_webRequest.Abort();
            }
        }
        /// <summary>
        /// Sends an empty-body POST with the caller's Referer.
        /// </summary>
        public override string getHTML(String url, String encoding, String prevUrl)
        {
            return this.getHTMLWithPost(url, encoding, new NameValueCollection(), prevUrl);
        }
        /// <summary>
        /// Uses the last requested address as the Referer, or null on the first request.
        /// </summary>
        public override string getHTML(String url, String encoding)
        {
            String prevurl = null;
            if (this.pageUri != null)
            {
                prevurl = this.pageUri.ToString();
            }
            return this.getHTMLWithPost(url, encoding, new NameValueCollection(), prevurl);
        }

        public override string getHTMLWithPost(String url, String encoding, NameValueCollection postData, String prevUrl)
        {
            // A plain page fetch is also sent as a POST, with an empty body when postData is
            // empty.
            lock (this)
            {
                this.m_webRequest = (HttpWebRequest)WebRequest.Create(url);
                this.m_webRequest.Method = "POST";
                this.m_webRequest.ContentType = "application/x-www-form-urlencoded";
                this.m_webRequest.KeepAlive = true;
                return this.getHTMLHelper(url, encoding, postData, prevUrl);
            }
        }
        public override string getHTMLWithPost(string url, string encoding, NameValueCollection postData)
        {
            // With no earlier request the Referer is the empty string.
            if (this.pageUri == null)
            {
                return this.getHTMLWithPost(url, encoding, postData, "");
            }
            return this.getHTMLWithPost(url, encoding, postData, this.pageUri.ToString());
        }
        public override string getHTMLWithGet(string url, string encoding, NameValueCollection getArg)
        {
            lock (this)
            {
                String prevUrl = (this.pageUri == null) ? "" : this.pageUri.ToString();
                Encoding enc = Encoding.GetEncoding(encoding);
                String query = "";
                foreach (String name in getArg.AllKeys)
                {
                    foreach (String value in getArg.GetValues(name))
                    {
                        // Names and values are encoded with the caller's charset through
                        // TextUtl.UrlEncode.
                        query += String.Format("{0}={1}&", TextUtl.UrlEncode(name, enc), TextUtl.UrlEncode(value, enc));
                    }
                }
                if (query.Length > 0)
                {
                    url += (url.Contains("?") ? "&" : "?") + query.TrimEnd('&');
                }
                // Method is left unset, so HttpWebRequest uses its default GET.
                this.m_webRequest = (HttpWebRequest)WebRequest.Create(url);
                // pageUri is taken before the new request is created, so the Referer is the
                // previous address; getArg is sent in the query string because Method stays GET.
                return this.getHTMLHelper(url, encoding, getArg, prevUrl);
            }
        }
        private String getHTMLHelper(String url, String encoding, NameValueCollection postData, String prevUrl)
        {
            // Serializes fetches on this instance, since the request, retry count and cancel flag
            // are shared fields.
            lock (this)
            {
                try
                {
                    String ret = "";
                    // Both fields are reset per fetch; ret starting empty makes the loop run at
                    // least once.
                    this.m_retryCount = 0;
                    this.m_cancel = false;
                    // An empty response body counts as a failure and is retried until maxRetryTime
                    // attempts have been made.
                    while ((!this.m_cancel) && String.IsNullOrEmpty(ret))
                    {
                        // Once the limit is reached, raises htmlGetFailed and returns "" instead
                        // of throwing.
                        if (this.m_retryCount >= this.maxRetryTime)
                        {
                            this.emitHtmlGetFailed(url);
                            return "";
                        }
                        if (this.m_retryCount > 0)
                        {
                            this.emitHtmlGetRetry(url);
                            // A retry needs a new request object, so the previous method, content
                            // type and keep-alive are copied, keeping a POST a POST and a GET a
                            // GET.
                            HttpWebRequest prevRequest = this.m_webRequest;
                            this.m_webRequest = (HttpWebRequest)WebRequest.Create(url);
                            this.m_webRequest.Method = prevRequest.Method;
                            this.m_webRequest.ContentType = prevRequest.ContentType;
                            this.m_webRequest.KeepAlive = prevRequest.KeepAlive;
                        }
                        // The attempt is counted before pacing, so every attempt, retries
                        // included, goes through wait().
                        ++this.m_retryCount;
                        this.wait();

                        // 内容を予め取得
                        String postDataString = "";
                        // The body is rebuilt on every attempt from the same data, and the
                        // trailing "&" is kept; e.g. a value "1,2" under name a gives "a=1%2C2&".
                        foreach (String name in postData.AllKeys)
                        {
                            foreach (String value in postData.GetValues(name))
                            {
                                // Only commas are escaped; names and other characters are sent as
                                // given, and the body is converted to ASCII.
                                String escapedValue = Regex.Replace(value, ",", "%2C");
                                postDataString += String.Format("{0}={1}&", name, escapedValue);
                            }
                        }
                        byte[] postBytes = Encoding.ASCII.GetBytes(postDataString);

                        try
                        {
                        // 必要ヘッダの設定
                        this.m_webRequest.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
                        this.m_webRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.1.4322) Sleipnir/2.8.2\r\n";
                        // With the shared container attached, Set-Cookie headers in the response
                        // are stored in it automatically.
                        this.m_webRequest.CookieContainer = this.m_cookieContainer;
                        try
                        {
                            // 500番エラーが発生するため
                            this.m_webRequest.Referer = prevUrl;
                        }
                        catch (ArgumentException)
                        {
                        }

                        // The body is written only for POST requests; HttpWebRequest cannot be
                        // reused, so each retry above creates a new request object.
                        if (this.m_webRequest.Method == "POST")
                        {
                            // ContentLength has to be set before the request stream is opened;
                            // empty post data gives 0.
                            this.m_webRequest.ContentLength = postBytes.Length;
                            Stream reqStream = this.m_webRequest.GetRequestStream();
                            reqStream.Write(postBytes, 0, postBytes.Length);
                            reqStream.Close();
                        }
                        // A non-success HTTP status makes GetResponse throw WebException, so an
                        // error page counts as a failed attempt rather than as content.
                        WebResponse response = this.m_webRequest.GetResponse();
                        Stream st = response.GetResponseStream();
                        // The charset name is resolved here on every attempt; an unknown name
                        // throws ArgumentException, which the WebException handlers do not catch,
                        // so it reaches the caller.
                        StreamReader sr = new StreamReader(st, Encoding.GetEncoding(encoding));
                        ret = sr.ReadToEnd();
                        sr.Close();
                        st.Close();

                        // cookie更新
                        CookieCollection col = this.m_webRequest.CookieContainer.GetCookies(new Uri("http://sub." + pageUri.Host));
                        foreach (Cookie cookie in col)
                        {
                            this.m_cookieContainer.Add(cookie);
                        }
                        }
                        catch (WebException)
                        {
                            // A failed or aborted attempt leaves ret empty; the loop retries or stops on cancel.
                        }

                    }
                    // Reached once a non-empty body is read, or after cancel, which gives "" when
                    // no body had arrived yet.
                    return ret;
                }
                catch (WebException)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Unlike getHTMLHelper, it creates a new request on every attempt, URL-encodes the values
        /// and does not call wait().
        /// </summary>
        public Bitmap getImage(String url, Dictionary<String, String> postData, String prevUrl)
        {
            lock (this)
            {
                try
                {
                    Bitmap bmap = null;
                    this.m_retryCount = 0;
                    this.m_cancel = false;
                    // Loops until an image decodes, the fetch is cancelled, or maxRetryTime
                    // attempts are used up.
                    while ((!this.m_cancel) && (bmap == null))
                    {
                        if (this.m_retryCount >= this.maxRetryTime)
                        {
                            this.emitHtmlGetFailed(url);
                            return null;
                        }
                        if (this.m_retryCount > 0)
                        {
                            this.emitHtmlGetRetry(url);
                        }
                        ++this.m_retryCount;
                        String postDataString = "";
                        // Pairs follow dictionary order, and each value is URL-encoded as ASCII
                        // through TextUtl.UrlEncode.
                        foreach (String name in postData.Keys)
                        {
                            postDataString += String.Format("{0}={1}&", name, TextUtl.UrlEncode(postData[name], Encoding.ASCII));
                        }
                        byte[] postBytes = Encoding.ASCII.GetBytes(postDataString);

                        // A fresh request per attempt, so no settings need copying the way
                        // getHTMLHelper copies them.
                        this.m_webRequest = (HttpWebRequest)WebRequest.Create(url);
                        this.m_webRequest.Method = "POST";
                        this.m_webRequest.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
                        this.m_webRequest.ContentType = "application/x-www-form-urlencoded";
                        this.m_webRequest.ContentLength = postBytes.Length;
                        this.m_webRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.1.4322) Sleipnir/2.8.2\r\n";
                        this.m_webRequest.CookieContainer = this.m_cookieContainer;
                        this.m_webRequest.Referer = prevUrl;
                        this.m_webRequest.KeepAlive = true;
                        WebResponse response = null;
                        try
                        {
                            Stream reqStream = this.m_webRequest.GetRequestStream();
                            reqStream.Write(postBytes, 0, postBytes.Length);
                            reqStream.Close();
                            response = this.m_webRequest.GetResponse();
                            Stream imgStream = response.GetResponseStream();
                            // The Bitmap constructor throws ArgumentException when the stream is
                            // not a valid image; it is caught below, so that attempt counts as
                            // failed and is retried.
                            bmap = new Bitmap(imgStream);
                            imgStream.Close();
                        }
                        catch (WebException)
                        {
                        }
                        catch (ArgumentException)
                        {
                        }
                        finally
                        {
                            // Runs on success and on failure, so the response is closed whether or
                            // not the image decoded.
                            if (response != null)
                            {
                                response.Close();
                            }
                        }
                    }
                    // Null when the fetch was cancelled before an image was decoded.
                    return bmap;
                }
                catch (WebException)
                {
                    return null;
                }
            }
        }
    }
}
