/*
 * Edits the site notice stored under the SiteGG config key. The stored text is shown on the first
 * request. A click saves the trimmed text and reloads the box from the store.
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
    //网站公告
    public class Admin_SiteMsg : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected System.Web.UI.WebControls.Button Button1;
        

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                Label lbTitle = (Label)Master.FindControl("lbTitle");
                lbTitle.Text = "网站公告";
                bindData();
            }
        }

        private void bindData()
        {
            txtContent.Text = MelraNor.Common.XmlConfig.readparamConfig("SiteGG");
        }

        #region 更改信息
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            //取值            
            string constr = txtContent.Text.Trim();
            // Blank input is saved as an empty string. Nothing stops the notice being cleared.
            MelraNor.Common.XmlConfig.SaveXmlConfig("SiteGG", constr);            
         
            bindData();
        }
        #endregion
    }
}
