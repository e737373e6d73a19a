using System.Windows;

using System.Runtime;

using CommonTypes;
using Communication;
using System.ComponentModel;

namespace Activation
{
    [TypeConverter(typeof(EnumDisplayNameConverter))]
    public enum TorvotiaEdition
    {
        /// <summary>
        /// エディション1
        /// </summary>
        [EnumDisplayName(@"torvotia")]
        torvotia,
        /// <summary>
        /// エディション2
        /// </summary>
        [EnumDisplayName(@"torvotia-ex")]
        urizoex,
        /// <summary>
        /// メールアドレスを取らないエディション
        /// </summary>
        LIGHTPLUS,
        /// <summary>
        /// 体験版. メールアドレスのオプションを出さない
        /// </summary>
        Trial
    }

}
