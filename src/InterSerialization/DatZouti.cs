/*
 * Extension methods that rewrite date tokens inside serialized JSON text: FromJsonDateString turns
 * each \/Date(ms+offset)\/ token into local yyyy-MM-dd HH:mm:ss text, and ToJsonDateString turns
 * each such text back into a token. Both replace only the first match, then search again from the
 * start of the updated string.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;

namespace InterSerialization
{
    /// <summary>
    /// JSON时间反序列化后的处理扩展方法类
    /// </summary>
    public static class DatZouti
    {
        /// <summary>
        /// JSON时间反序列化后的处理
        /// </summary>
        /// <param name="konteni">JSON时间反序列化字符串</param>
        /// <returns>返回一个表示Server端时间的字符串</returns>
        public static string FromJsonDateString(this string konteni)
        {
            //  远程：
            //      "DateCreation":"\/Date(1349681660000+0800)\/"
            //  本地：
            //      "yyyy-MM-dd HH:mm:ss"
            string pat = @"\\/Date\((\d+)([\+\d]+)?\)\\/";
            Regex regex = new Regex(pat);
            Match m = regex.Match(konteni);
            // Only group 1, the milliseconds, is used; the offset group is matched but ignored.
            // The loop ends because the replacement text no longer fits the pattern.
            while (m.Success)
            {
                string replacedStr = string.Empty;

                //  远程：
                string szTotalMilliS = m.Groups[1].Value;
                DateTime dt = new DateTime(1970, 1, 1);
                // The epoch value has Kind Unspecified, which ToLocalTime treats as UTC; for
                // example 60000 gives one minute past the epoch in UTC before the local shift.
                dt = dt.AddMilliseconds(Int64.Parse(szTotalMilliS));
                //  转成本地时区时间
                dt = dt.ToLocalTime();

                //  本地：
                replacedStr = regex.Replace(konteni, dt.ToString("yyyy-MM-dd HH:mm:ss"), 1);
                if (!string.IsNullOrEmpty(replacedStr)) konteni = replacedStr;
                m = regex.Match(konteni);
            }

            return konteni;
        }

        /// <summary>
        /// 准备JSON格式化前的准备
        /// </summary>
        /// <param name="konteni">JSON时间反序列化字符串</param>
        /// <returns>返回一个表示Client端前台的时间字符串</returns>
        public static string ToJsonDateString(this string konteni)
        {
            //  系统当前时间：
            //      "DateModification":"2012-10-08 14:51:00"
            //  转换的目标格式
            //      "DateModification":"\/Date(1349681660000+0800)\/"
            string pat = @"\d{4}-\d{2}-\d{2}\s\d{2}:\d{2}:\d{2}";
            Regex regex = new Regex(pat);
            Match m = regex.Match(konteni);

            while (m.Success)
            {
                string jsonDateStr = string.Empty;

                //  解析匹配到的时间
                DateTime dtObject = DateTime.Parse(m.Value).ToUniversalTime();
                {
                    //  计算与(DateTime)1970-01-01 00:00:00.000之间的时间间隔
                    TimeSpan ts = dtObject - DateTime.Parse("1970-01-01");
                    // The suffix is always the constant +0800, not derived from the time; a UTC
                    // time one minute past the epoch yields \/Date(60000+0800)\/.
                    jsonDateStr = string.Format(@"\/Date({0}+0800)\/", ts.TotalMilliseconds);
                    //  替换回去
                    konteni = regex.Replace(konteni, jsonDateStr, 1);
                }
                m = regex.Match(konteni);
            }

            return konteni;
        }

    }
}
