/*
 * Holds activation state, trial and option flags and the remaining fetch count in memory, and
 * persists credentials, start-up dates and per-site fetch counts through the RegistryUtl given to
 * the constructor. A new activation state goes out first as a CommandPort command, then as
 * activationStateChanged, while the remaining count raises its own event with old and new values.
 * Stored per-site counts combine with the trial caps to give how many fetches are left.
 */
using System;

using CommonTypes;
using Utility;
using Communication;


namespace Activation
{
    public abstract class ActivationValuesBase : IActivationValues
    {
        public event EventHandler<RemainGettableNumChangedEventArgs> remainGettableNumChanged;
        public event EventHandler activationStateChanged;

        /// <summary>
        /// Shared instance slot; nothing here assigns it, so it is null until a caller sets it.
        /// </summary>
        static public ActivationValuesBase instance { get; set; }

        #region IActivationValues メンバ
        ActivationState m_activationSate;
        /// <summary>
        /// The field is written before both notifications so handlers read the new value; both fire
        /// on every set, even one that leaves the value unchanged.
        /// </summary>
        public virtual ActivationState activateState
        {
            get
            {
                return m_activationSate;
            }
            set
            {
                m_activationSate = value;

                CommandPort.sendCommand(CommandName.eventActivationStateChanged);

                if (activationStateChanged != null)
                    activationStateChanged(this, new EventArgs());
            }
        }
        public TorvotiaEdition edition { get; set; }

        #region 体験版化
        Boolean m_isTrial;
        public Boolean isTrial
        {
            get
            {
                return m_isTrial;
            }
            set
            {
                m_isTrial = value;
            }
        }
        #endregion

        public abstract Boolean withEnhance { get; set; }

        public Boolean availableOptionFax { get; set; }
        public Boolean availableOptionMail { get; set; }

        Int32 m_remainGettableNum;
        /// <summary>
        /// Raises the event on every set, even when the value is equal; the constructor's -1 passes
        /// through here before any handler can be attached.
        /// </summary>
        public Int32 remainGettableNum
        {
            get
            {
                return m_remainGettableNum;
            }
            set
            {
                Int32 prevNum = m_remainGettableNum;
                m_remainGettableNum = value;

                if (remainGettableNumChanged != null)
                    remainGettableNumChanged(this, new RemainGettableNumChangedEventArgs(prevNum, m_remainGettableNum));
            }
        }

        #region 起動日
        #region リリース版起動日読み取り
        /// <summary>
        /// Reading can write: a missing or unparsable value is replaced by today, which is stored
        /// and returned. Writing and parsing both use the current culture's date format.
        /// </summary>
        public DateTime startUpDate
        {
            get
            {
                String sDateStr = m_registryUtl.readString("StartUpDate");

                DateTime startUpDate;
                if (!DateTime.TryParse(sDateStr, out startUpDate))
                {
                    this.startUpDate = DateTime.Today;
                    return DateTime.Today;
                }

                return startUpDate;
            }
            set
            {
                m_registryUtl.write("StartUpDate", value.ToString());
            }
        }
        #endregion

        #region 履歴内の最終起動日読み取り
        public String lastStartUpDateStr
        {
            get
            {
                return m_registryUtl.readString(AppDefinesConst.kLastStartUpDateKey);
            }
        }
        #endregion

        #endregion

        #region ユーザ名

        #region 体験版ユーザ名
        public String trialUserName
        {
            get
            {
                return m_registryUtl.readString(AppDefinesConst.kTrialUserName);
            }
            set
            {
                m_registryUtl.write(AppDefinesConst.kTrialUserName, value);
            }
        }
        #endregion


        public String userName
        {
            get
            {
                return m_registryUtl.readString("UserName");
            }
            set
            {
                m_registryUtl.write("UserName", value);
            }
        }

        #endregion

        #region ユーザパス
        public String userPass
        {
            get
            {
                return m_registryUtl.readString("UserPassword");
            }
            set
            {
                m_registryUtl.write("UserPassword", value);
            }
        }
        #endregion

        #region サイト取得数

        /// <summary>
        /// The key is the site's display name plus "_Trial" in trial mode or "_Month" otherwise,
        /// which keeps trial and paid counts for one site apart.
        /// </summary>
        public Int32 getGotNum(SourceWebSite site)
        {
            String keyStr = EnumUtl.getDisplayName(site);
            if (isTrial)
            {
                keyStr += "_Trial";
            }
            else
            {
                keyStr += "_Month";
            }

            Int32 gotNum = m_registryUtl.readInt(keyStr);
            return gotNum;
        }
        /// <summary>
        /// Uses "_Trial" only in trial mode with num above zero; every other call writes the
        /// "_Month" key.
        /// </summary>
        public void setGotNum(SourceWebSite site, Int32 num)
        {
            String keyStr = EnumUtl.getDisplayName(site);
            if (isTrial && 0<num)
            {
                keyStr += "_Trial";
            }
            else
            {
                keyStr += "_Month";
            }

            m_registryUtl.write(keyStr, num);
        }


        #endregion

        #region 体験版アクティベート
        public abstract Boolean isTrialRegisted { get; }
        #endregion

        /// <summary>
        /// Set once in the constructor; all persisted values in this class are read and written
        /// through it.
        /// </summary>
        public RegistryUtl m_registryUtl { get; private set; }
        #endregion

        /// <summary>
        /// The state field is assigned directly, so construction sends no command and raises no
        /// state event.
        /// </summary>
        public ActivationValuesBase(RegistryUtl regUtl)
        {
            #region 体験版化
            m_isTrial = false;
            #endregion

            #region オプション
            availableOptionFax = false;
            availableOptionMail = false;
            #endregion

            m_registryUtl = regUtl;

            m_activationSate = ActivationState.none;
            edition = TorvotiaEdition.torvotia;
            remainGettableNum = -1;
        }


        /// <summary>
        /// No cap outside trial mode, returned as Int32.MaxValue; in trial mode rocket allows 200
        /// and every other site 100.
        /// </summary>
        public Int32 allowedGetNumOnTrial(SourceWebSite site)
        {
            // 購入時
            if (!isTrial)
                return Int32.MaxValue;

            switch (site)
            {
                case SourceWebSite.rocket:
                    return 200;
                default:
                    return 100;
            }
        }
        /// <summary>
        /// Example: trial mode with 150 rocket fetches stored gives 200 - 150 = 50; the result goes
        /// negative once the stored count passes the cap.
        /// </summary>
        public Int32 remainAllowedGetNumOnTrial(SourceWebSite site)
        {
            Int32 allowed = allowedGetNumOnTrial(site);
            Int32 got = getGotNum(site);

            return allowed - got;
        }

        public void updateLastStartUpDate()
        {
            m_registryUtl.write(AppDefinesConst.kLastStartUpDateKey, DateTime.Today.ToString());
        }
    }

}
