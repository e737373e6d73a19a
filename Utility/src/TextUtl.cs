using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

namespace Utility
{
    public static class TextUtl
    {
        /// <summary>
        /// 指定した文字コードでURLエンコードする
        /// </summary>
        static public string UrlEncode(string str, Encoding enc)
        {
            return HttpUtility.UrlEncode(str, enc);
        }

        /// <summary>
        /// 指定した文字コードでURLデコードする
        /// </summary>
        static public string UrlDecode(string str, Encoding enc)
        {
            return HttpUtility.UrlDecode(str, enc);
        }

        /// <summary>
        /// Turns a flat JSON object into name/value text. Numbers and booleans keep their JSON
        /// text (e.g. 12, true), null becomes "", and a nested object or array is kept as JSON.
        /// Throws when json is not an object.
        /// </summary>
        static public Dictionary<string, string> jsonToDic(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            Dictionary<string, object> obj = serializer.Deserialize<Dictionary<string, object>>(json);
            Dictionary<string, string> ret = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> pair in obj)
            {
                object value = pair.Value;
                if (value == null)
                {
                    ret[pair.Key] = "";
                }
                else if (value is string)
                {
                    ret[pair.Key] = (string)value;
                }
                else if (value is bool)
                {
                    ret[pair.Key] = (bool)value ? "true" : "false";
                }
                else if (value is IDictionary || value is IEnumerable)
                {
                    ret[pair.Key] = serializer.Serialize(value);
                }
                else
                {
                    ret[pair.Key] = Convert.ToString(value, CultureInfo.InvariantCulture);
                }
            }
            return ret;
        }

        /// <summary>
        /// 3桁区切りのカンマを付ける。例: 3000 → "3,000"
        /// </summary>
        static public string convertNumericString(int num)
        {
            return num.ToString("#,0", CultureInfo.InvariantCulture);
        }
    }
}
