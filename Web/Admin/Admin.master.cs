/*
 * Guards pages using this master: the session token must equal the encrypted SiteAdmin setting, or
 * the browser goes to the login page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MelraNor.Common;

namespace MelraNor.Web.Admin
{
    //后台母版页：未登录转向登录页
    public class Admin_Master : System.Web.UI.MasterPage
    {
        protected System.Web.UI.WebControls.Label lbTitle;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            string loginStr = MelraNor.Common.DEncrypt.DEncrypt.Encrypt(XmlConfig.readparamConfig("SiteAdmin"));
            // A missing or non-string session value reads as null and never matches, so it
            // redirects.
            if ((Session["loginStr"] as string) != loginStr)
            {
                Response.Redirect("Admin_Login.aspx");
            }
        }
    }
}
