/*
 * Turns HTML-encoded text back into plain text, mapping line-break tags to newlines.
 */
using System;
using System.Web;

namespace MelraNor.Common
{
    /// <summary>
    /// 字符串处理
    /// </summary>
    public class StringUtil
    {
        /// <summary>
        /// 把文本中残留的HTML实体和换行标记还原成纯文本
        /// </summary>
        public static string TBCode(string strContent)
        {
            if (string.IsNullOrEmpty(strContent))
                return string.Empty;
            // Replacing runs before decoding, so an encoded "&lt;br&gt;" ends as literal "<br>"
            // text, not a newline; only these lowercase spellings match.
            strContent = strContent.Replace("<br>", "\n").Replace("<br/>", "\n").Replace("<br />", "\n");
            return HttpUtility.HtmlDecode(strContent);
        }
    }
}
