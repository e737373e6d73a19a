using System.Collections.Generic;
using CommonTypes;
using System.Runtime.Serialization;

namespace Data
{
    [DataContract]
    public class ApplicationSettings
    {
        /// <summary>
        /// This member is private, but DataMember still serialises it.
        /// </summary>
        [DataMember]
        Dictionary<SourceWebSite, int> siteLimits { get; set; }

        /// <summary>
        /// メールアドレスをオプションで取得するかどうか
        /// </summary>
        private bool m_enableOptionMail;
        [DataMember]
        public bool enableOptionMail
        {
            get { return m_enableOptionMail; }
            set { m_enableOptionMail = value; }
        }

        /// <summary>
        /// FAXをオプションで取得するかどうか
        /// </summary>
        private bool m_enableOptionFax;
        [DataMember]
        public bool enableOptionFax
        {
            get { return m_enableOptionFax; }
            set { m_enableOptionFax = value; }
        }


        public ApplicationSettings()
        {
            // The constructor does not run during deserialisation, so siteLimits may be null
            // afterwards; setLimitNum and getSettingLimitNum guard for that.
            siteLimits = new Dictionary<SourceWebSite, int>();
            
        }

        /// <summary>
        /// もう取らなくていい数をとったかどうかのテスト
        /// </summary>
        /// <param name="site">サイトのindex</param>
        /// <param name="gotNum">取った数</param>
        /// <returns></returns>
        public bool isOverLimit( SourceWebSite site, int gotNum)
        {
            int i = getSettingLimitNum(site);
            // i<0は無制限
            if (i < 0) return false;

            // The limit is reached once gotNum equals it, so a limit of 0 stops at once.
            return gotNum >= i;
        }

        /// <summary>
        /// サイトごとの上限数を返す。
        /// </summary>
        /// <param name="site">サイトのindex</param>
        /// <returns></returns>
        public int getSettingLimitNum(SourceWebSite site)
        {
            if (siteLimits != null && siteLimits.ContainsKey(site))
            {
                return siteLimits[site];
            }
            else
            {
                // なければ、大きな値を代入しておく
                return 1000000;
            }
        }

        /// <summary>
        /// サイトごとの上限数を設定する。
        /// </summary>
        /// <param name="site">サイトのindex</param>
        /// <param name="num">上限数</param>
        public void setLimitNum(SourceWebSite site, int num)
        {
            if (siteLimits == null)
            {
                siteLimits = new Dictionary<SourceWebSite, int>();
            }
            siteLimits[site] = num;
        }

    }

}
