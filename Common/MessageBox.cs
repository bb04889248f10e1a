/*
 * Queues an alert, optionally followed by a redirect, as a startup script the page emits when it
 * renders, reusing JScript's escaping for the message and URL.
 */
using System;
using System.Web.UI;

namespace MelraNor.Common
{
    /// <summary>
    /// 以页面启动脚本显示提示框
    /// </summary>
    public class MessageBox
    {
        /// <summary>
        /// 显示提示框
        /// </summary>
        public static void Show(Page page, string msg)
        {
            // Both methods register under the same type and key "message", so only the first call
            // in a request takes effect.
            page.ClientScript.RegisterStartupScript(page.GetType(), "message", "<script type=\"text/javascript\">alert('" + JScript.ToJs(msg) + "');</script>");
        }

        /// <summary>
        /// 显示提示框后转向指定页面
        /// </summary>
        public static void ShowAndRedirect(Page page, string msg, string url)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "message", "<script type=\"text/javascript\">alert('" + JScript.ToJs(msg) + "');window.location.href='" + JScript.ToJs(url) + "';</script>");
        }
    }
}
