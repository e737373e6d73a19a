/*
 * Contract for activation data: the activation state, edition, trial and option flags and
 * remaining fetch count, two change events, stored user details and start-up dates, and per-site
 * fetch counts with the trial caps derived from them.
 */
using System;

using CommonTypes;

namespace Activation
{
    public interface IActivationValues
    {
        /// <summary>
        /// Carries the old and new remaining count, so handlers can react to a change without
        /// tracking the previous value themselves.
        /// </summary>
        event EventHandler<RemainGettableNumChangedEventArgs> remainGettableNumChanged;
        event EventHandler activationStateChanged;

        #region ステート

        #region 有効化
        ActivationState activateState { get; set; }
        TorvotiaEdition edition { get; set; }
        #region 体験版
        Boolean isTrial { get; set; }
        #endregion

        #region オプション設定
        Boolean withEnhance { get; set; }
        Boolean availableOptionFax { get; set; }
        Boolean availableOptionMail { get; set; }

        #endregion
        #endregion

        #region 取得数残り
        Int32 remainGettableNum { get; set; }
        #endregion
        #endregion

        #region 規定クラス
        /// <summary>
        /// Read-only; each implementer decides how trial registration is detected.
        /// </summary>
        Boolean isTrialRegisted { get; }
        #endregion

        #region ユーザー属性
        DateTime startUpDate { get; set; }

        String lastStartUpDateStr { get; }


        String trialUserName { get; set; }
        String userName { get; set; }
        String userPass { get; set; }
        #endregion

        #region サイトごとの取得数
        Int32 getGotNum(SourceWebSite site);
        void setGotNum(SourceWebSite site, Int32 num);


        Int32 allowedGetNumOnTrial(SourceWebSite site);
        Int32 remainAllowedGetNumOnTrial(SourceWebSite site);
        #endregion

        void updateLastStartUpDate();
    }
}
