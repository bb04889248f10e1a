/*
 * Checks an administrator login against the SiteAdmin config value and marks the session on
 * success. Both fields are trimmed and must be non-empty. The pair is joined as "name|password"
 * and compared exactly with the stored string. On a match, the encrypted joined string is stored
 * in Session["loginStr"] and the browser is sent to Admin_BaseConfig.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MelraNor.Common;

namespace MelraNor.Web.Admin
{
    public class Admin_Login : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtUserName;
        protected System.Web.UI.WebControls.TextBox txtUserPass;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;

        protected void Page_Load(object sender, System.EventArgs e)
        {

        }

        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string username = txtUserName.Text.Trim();
            if (username == "")
            {
                MessageBox.Show(this, "帐号不能为空!");
                return;
            }
            string UserPass = txtUserPass.Text.Trim();
            if (UserPass == "")
            {
                MessageBox.Show(this, "密码不能为空!");
                return;
            }

            string FactUserName = XmlConfig.readparamConfig("SiteAdmin");
            // For example, name admin and password 123 match only a stored "admin|123". The string
            // == comparison is case-sensitive.
            if (username+"|"+UserPass == FactUserName)
            {
                // The session holds the encrypted "name|password" string produced by
                // DEncrypt.Encrypt, not a plain flag.
                Session["loginStr"] = MelraNor.Common.DEncrypt.DEncrypt.Encrypt(username + "|" + UserPass);
                MessageBox.ShowAndRedirect(this, "登录成功", "Admin_BaseConfig.aspx");
            }
            else
            {
                MessageBox.Show(this, "帐号密码不正确!");
                return;
            }

        }
    }
}
