using System;
using System.Windows;

using System.Runtime;

using CommonTypes;
using System.ComponentModel;

namespace Activation
{
    /// <summary>
    /// 有効化の状態、   
    /// [TypeConverter(typeof(EnumDisplayNameConverter))]を付けると、Int32をDisplayNameに表記変えできる
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameConverter))]
    public enum ActivationState : Int32
    {
        /// <summary>
        /// 未設定
        /// </summary>
        none = 0, 
        #region 通常
        /// <summary>
        /// ベーシック
        /// </summary>
        [EnumDisplayName(@"ベーシックコース")]
        basic = 1,
        /// <summary>
        /// スタンダード
        /// </summary>
        [EnumDisplayName(@"スタンダードコース")]
        standard = 2, 
        /// <summary>
        /// プレミアム
        /// </summary>
        [EnumDisplayName(@"プレミアムコース")]
        premium = 3,
        /// <summary>
        /// スーパープレミアム
        /// </summary>
        [EnumDisplayName(@"スーパープレミアムコース")]
        super = 4,
        #endregion
        #region 制御
        /// <summary>
        /// 開発テスト用
        /// </summary>
        [EnumDisplayName(@"開発テスト版")]
        developTest = 5,
        /// <summary>
        /// 社内用
        /// </summary>
        [EnumDisplayName(@"社内ツール使用")]
        forInternal = 6,
        /// <summary>
        /// 取得数制限なし
        /// </summary>
        FreeMode = 7,
        /// <summary>
        /// 有効化失敗
        /// </summary>
        InvalidUser = 8,
        /// <summary>
        /// オプションサイトの閾値. どのコースもこれより下なので、コースでは解除されない
        /// </summary>
        Option = 9,
        /// <summary>
        /// 無料版
        /// </summary>
        Trial = 10,
        /// <summary>
        /// 凍結中. 条件の選択を受け付けない
        /// </summary>
        freeze = 11,
        /// <summary>
        /// 取得件数1500（１日）
        /// </summary>
        StandardServerA = 12,
        /// <summary>
        /// 取得件数2000（２日）
        /// </summary>
        DeluxeServerA = 13,
        /// <summary>
        /// 取得件数3000（１か月）
        /// </summary>
        StandardServerB = 14,
        /// <summary>
        /// 取得件数3000（２か月）
        /// </summary>
        DeluxeServerB = 15
        #endregion
    }
}
