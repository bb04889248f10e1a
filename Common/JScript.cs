/*
 * Writes inline alert and redirect scripts directly into the current HTTP response, escaping each
 * value first so it stays inside a single-quoted script literal.
 */
using System;
using System.Web;

namespace MelraNor.Common
{
    /// <summary>
    /// 向当前响应输出客户端脚本
    /// </summary>
    public class JScript
    {
        /// <summary>
        /// 弹出提示框
        /// </summary>
        public static void Alert(string message)
        {
            // Output goes wherever the response stream currently is, with no registration on the
            // page, so two calls write two scripts.
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert('" + ToJs(message) + "');</script>");
        }

        /// <summary>
        /// 弹出提示框后转向指定页面
        /// </summary>
        public static void AlertAndRedirect(string message, string toURL)
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert('" + ToJs(message) + "');window.location.href='" + ToJs(toURL) + "';</script>");
        }

        /// <summary>
        /// 转成脚本中单引号字符串的内容
        /// </summary>
        internal static string ToJs(string str)
        {
            // Escapes quotes, backslashes and control characters, so an apostrophe in a message
            // cannot close the literal early.
            return HttpUtility.JavaScriptStringEncode(str);
        }
    }
}
