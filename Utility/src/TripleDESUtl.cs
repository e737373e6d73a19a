using System;
using System.Security.Cryptography;
using System.Text;

namespace Utility
{
    /// <summary>
    /// レジストリに保存する名前と値の暗号化。
    /// The key and IV are fixed, so the same text always encodes to the same Base64 string;
    /// RegistryUtl relies on that to look a value up by its encoded name.
    /// </summary>
    public static class TripleDESUtl
    {
        static readonly byte[] kKey = Encoding.ASCII.GetBytes("UtlRegistryStoreKey24byt");
        static readonly byte[] kIV = Encoding.ASCII.GetBytes("UtlRegIV");

        /// <summary>
        /// UTF-8 の文字列を暗号化して Base64 にする (null は "" として扱う)
        /// </summary>
        static public string encode(string str)
        {
            byte[] src = Encoding.UTF8.GetBytes(str ?? "");
            using (TripleDES des = TripleDES.Create())
            using (ICryptoTransform enc = des.CreateEncryptor(kKey, kIV))
            {
                return Convert.ToBase64String(enc.TransformFinalBlock(src, 0, src.Length));
            }
        }

        /// <summary>
        /// encode した Base64 を元の文字列に戻す。不正な入力では例外を投げる。
        /// </summary>
        static public string decode(string str)
        {
            byte[] src = Convert.FromBase64String(str);
            using (TripleDES des = TripleDES.Create())
            using (ICryptoTransform dec = des.CreateDecryptor(kKey, kIV))
            {
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(src, 0, src.Length));
            }
        }
    }
}
