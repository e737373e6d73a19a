/*
 * Base for page scrapers. It lazily builds one HTML getter per instance through an overridable
 * factory and logs that getter's retry and failure events to the agent monitor. A cancel request
 * becomes a cancel call on the getter. Subclasses report progress through emitProgressed, which
 * feeds the progressed event that a request forwards to its monitor, and they can show message
 * boxes from worker code.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Utility;
using CommonTypes;
using Data;

namespace DataGetter {
    /// <summary>
    /// 全ての DataGetter のベースとなる抽象クラス
    /// </summary>
    public abstract class DataGetter {

        private bool m_cancel;
        /// <summary>
        /// 取得を中止するか
        /// </summary>
        public bool cancel {
            get { return m_cancel; }
            set {
                m_cancel = value;
                // Setting true also stops the HTML getter, creating it first if no page was
                // fetched yet. Setting false only clears the flag, so each run resets it before
                // fetching.
                if (m_cancel) htmlGetter.cancel();
            }
        }
        /// <summary>
        /// 何かしらのデータ（通常List&lt;CompanyInfo&gt;型）
        /// </summary>
        public object gotData { get; protected set; }

        /// <summary>
        /// 進捗があった時
        /// </summary>
        public event DelegateProgressInfo progressed = delegate { };
        /// <summary>
        /// パーセンテージ
        /// </summary>
        private int m_progressedPercent;

        /// <summary>
        /// htmlGetter
        /// </summary>
        protected Utility.HTMLGetter m_htmlGetter;
        /// <summary>
        /// htmlGetter
        /// </summary>
        protected Utility.HTMLGetter htmlGetter {
            get {
                // The getter is built once per instance, and the failure and retry handlers are
                // attached only here, so they are never added twice.
                if (null == m_htmlGetter) {
                    m_htmlGetter = createHTMLGetter();
                    m_htmlGetter.htmlGetFailed += new HTMLGetterEventHandler(m_htmlGetter_htmlGetFailed);
                    m_htmlGetter.htmlGetRetried += new HTMLGetterEventHandler(m_htmlGetter_htmlGetRetried);
                }
                return m_htmlGetter;
            }
        }
        /// <summary>
        /// Constractor
        /// </summary>
        public DataGetter() {
            // gotData starts as an empty list, so readers get a list rather than null before any
            // fetch.
            gotData = new List<CompanyInfo>();
        }
        /// <summary>
        /// HtmlGetter を生成するファクトリメソッド
        /// </summary>
        /// <returns></returns>
        protected virtual HTMLGetter createHTMLGetter() { return new HTMLGetterSimple(); }
        /// <summary>
        /// 進捗通知イベントを発火
        /// </summary>
        /// <param name="persent"></param>
        /// <param name="message"></param>
        protected void emitProgressed(int persent, string message) {
            // Only values above 100 are clamped. The stored percent lets the message-only overload
            // repeat it: after emitProgressed(40, a), a call to emitProgressed(b) reports 40
            // again.
            if (persent > 100) persent = 100;
            m_progressedPercent = persent;
            progressed(new ProgressInfo(persent, message));
        }
        /// <summary>
        /// 進捗通知イベントを発火
        /// </summary>
        /// <param name="message"></param>
        protected void emitProgressed(string message) {
            emitProgressed(m_progressedPercent, message);
        }

        private void m_htmlGetter_htmlGetRetried(object o, HTMLGetterEventArgs e) {
            DataGetAgent.instance.outputAgentMonitorLog("取得失敗。リトライします " + e.url);
        }

        private void m_htmlGetter_htmlGetFailed(object o, HTMLGetterEventArgs e) {
            DataGetAgent.instance.outputAgentMonitorLog("エラー：取得失敗 " + e.url);
        }
        /// <summary>
        /// Runs MessageBox.Show on the thread of the first open form. Invoke blocks until the box
        /// closes, so ret holds the user's choice when it is returned. At least one form must be
        /// open.
        /// </summary>
        protected DialogResult showMessageBox(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
            DialogResult ret = DialogResult.None;
            Data.delegateNoArg func = delegate {
                ret = MessageBox.Show(message, caption, buttons, icon);
            };
            Form form = (Form)Application.OpenForms[0];
            form.Invoke(func);
            return ret;
        }
    }
}
