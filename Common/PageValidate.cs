/*
 * Normalizes request values and form text: null becomes empty, text is trimmed, cut to length and
 * HTML-encoded, and the integer check returns text rather than a number.
 */
using System;
using System.Web;

namespace MelraNor.Common
{
    /// <summary>
    /// 页面数据校验
    /// </summary>
    public class PageValidate
    {
        /// <summary>
        /// 取得输入文本：去掉首尾空白，截取指定长度，并进行HTML编码
        /// </summary>
        public static string InputText(string inputString, int maxLength)
        {
            if (string.IsNullOrEmpty(inputString))
                return string.Empty;
            inputString = inputString.Trim();
            // The cut happens before encoding, so the result can exceed maxLength: "a<b" with
            // maxLength 3 returns "a&lt;b", which is 6 characters long. A negative maxLength makes
            // Substring throw for any non-empty text.
            if (inputString.Length > maxLength)
                inputString = inputString.Substring(0, maxLength);
            return HtmlEncode(inputString);
        }

        /// <summary>
        /// 从指定日期到现在的整天数
        /// </summary>
        public static int DateDiff(DateTime dateTime)
        {
            // TimeSpan.Days truncates toward zero and uses local time: 36 hours ago gives 1, and a
            // future date gives 0 or a negative count.
            return (DateTime.Now - dateTime).Days;
        }

        /// <summary>
        /// HTML编码
        /// </summary>
        public static string HtmlEncode(string theString)
        {
            return HttpUtility.HtmlEncode(theString);
        }

        /// <summary>
        /// HTML解码
        /// </summary>
        public static string HtmlDecode(string theString)
        {
            return HttpUtility.HtmlDecode(theString);
        }

        /// <summary>
        /// 取得请求的字符串值，null 返回空字符串
        /// </summary>
        public static string RequestStr(string str)
        {
            return str == null ? "" : str.Trim();
        }

        /// <summary>
        /// 取得请求的字符串值，isHtmlEncode 为 true 时进行HTML编码
        /// </summary>
        public static string RequestStr(string str, bool isHtmlEncode)
        {
            str = RequestStr(str);
            return isHtmlEncode ? HtmlEncode(str) : str;
        }

        /// <summary>
        /// 取得请求的整数值，不是整数返回空字符串
        /// </summary>
        public static string RequestInt(string str)
        {
            int result;
            str = RequestStr(str);
            // Returns the trimmed text, not the parsed value: " 42 " gives "42" and "-5" gives
            // "-5", while "4.2" or a value beyond the Int32 range gives "".
            return int.TryParse(str, out result) ? str : "";
        }
    }
}
