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
        InvalidUser = 8
        #endregion
    }
}
