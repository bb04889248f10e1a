/*
 * Lets an administrator view and edit site-wide settings kept in the XML config store through
 * XmlConfig. On first load it makes sure the config file exists. Then bindData copies each stored
 * parameter into a text box, the skin drop-down or one of two radio-button pairs. Button1_Click
 * writes every field back under the same keys, turning each radio pair into the string "True" or
 * "False". It then calls bindData again so the form shows what was stored. A value survives the
 * round trip only if bindData and Button1_Click use the same key name for it.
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
    //网站基本配置
    public class Admin_BaseConfig : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtSiteAdmin;
        protected System.Web.UI.WebControls.TextBox txtSiteName;
        protected System.Web.UI.WebControls.TextBox txtSiteUrl;
        protected System.Web.UI.WebControls.TextBox txtSiteTitle;
        protected System.Web.UI.WebControls.TextBox txtSiteKeywords;
        protected System.Web.UI.WebControls.TextBox txtSiteDescription;
        protected System.Web.UI.WebControls.TextBox txtSiteNavMenu;
        protected System.Web.UI.WebControls.TextBox txtSiteAd;
        protected System.Web.UI.WebControls.TextBox txtSiteFooterText;
        protected System.Web.UI.WebControls.DropDownList skinList;
        protected System.Web.UI.WebControls.RadioButton rb1;
        protected System.Web.UI.WebControls.RadioButton rb2;
        protected System.Web.UI.WebControls.RadioButton rb3;
        protected System.Web.UI.WebControls.RadioButton rb4;

        protected System.Web.UI.WebControls.Button Button1;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs only on the first request. On postbacks the controls keep the posted values, so
            // Button1_Click reads what the user typed rather than values reloaded from the file.
            if (!IsPostBack)
            {
                // The cast assumes the master page holds a Label with id lbTitle. If FindControl
                // returns null, setting Text throws.
                Label lbTitle = (Label)Master.FindControl("lbTitle");
                lbTitle.Text = "网站基本参数设置";
                //如果xml配置文件不存在，则建立
                if (!System.IO.File.Exists(Server.MapPath(XmlConfig.baseXml)))
                    XmlConfig.CreateConfig();
                bindData();
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void bindData()
        {
            txtSiteAdmin.Text = MelraNor.Common.XmlConfig.readparamConfig("SiteAdmin");
            txtSiteDescription.Text = MelraNor.Common.XmlConfig.readparamConfig("SiteDescription");
            txtSiteFooterText.Text = MelraNor.Common.XmlConfig.readparamConfig("SiteFooterText");
            txtSiteKeywords.Text = MelraNor.Common.XmlConfig.readparamConfig("SiteKeywords");
            txtSiteName.Text = MelraNor.Common.XmlConfig.readparamConfig("SiteName");
            txtSiteTitle.Text = MelraNor.Common.XmlConfig.readparamConfig("SiteTitle");
            txtSiteUrl.Text = MelraNor.Common.XmlConfig.readparamConfig("SiteUrl");
            txtSiteAd.Text = MelraNor.Common.XmlConfig.readparamConfig("SiteAd");
            txtSiteNavMenu.Text = MelraNor.Common.XmlConfig.readparamConfig("SiteNavMenu");
            skinList.SelectedValue = MelraNor.Common.XmlConfig.readparamConfig("SiteSkin");
            // Only the exact string "True" selects rb1. Any other stored value, including an empty
            // string or "true", selects rb2.
            if (MelraNor.Common.XmlConfig.readparamConfig("SiteSpanColor") == "True")
            {
                rb1.Checked = true;
                rb2.Checked = false;
            }
            else
            {
                rb1.Checked = false;
                rb2.Checked = true;
            }
            // Same rule for NoRefresh: rb3 is selected only when the stored value is exactly
            // "True", otherwise rb4.
            if (MelraNor.Common.XmlConfig.readparamConfig("NoRefresh") == "True")
            {
                rb3.Checked = true;
                rb4.Checked = false;
            }
            else
            {
                rb3.Checked = false;
                rb4.Checked = true;
            }
        }
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            MelraNor.Common.XmlConfig.SaveXmlConfig("SiteAdmin", txtSiteAdmin.Text);
            MelraNor.Common.XmlConfig.SaveXmlConfig("SiteDescription", txtSiteDescription.Text);
            MelraNor.Common.XmlConfig.SaveXmlConfig("SiteFooterText", txtSiteFooterText.Text);
            MelraNor.Common.XmlConfig.SaveXmlConfig("SiteKeywords", txtSiteKeywords.Text);
            MelraNor.Common.XmlConfig.SaveXmlConfig("SiteName", txtSiteName.Text);
            MelraNor.Common.XmlConfig.SaveXmlConfig("SiteTitle", txtSiteTitle.Text);
            MelraNor.Common.XmlConfig.SaveXmlConfig("SiteUrl", txtSiteUrl.Text);
            MelraNor.Common.XmlConfig.SaveXmlConfig("SiteSkin", skinList.SelectedValue);
            MelraNor.Common.XmlConfig.SaveXmlConfig("SiteAd", txtSiteAd.Text);
            MelraNor.Common.XmlConfig.SaveXmlConfig("SiteNavMenu", txtSiteNavMenu.Text);

            // Only rb1 is tested, so if neither radio button is checked the value saved is
            // "False".
            if (rb1.Checked == true)
            {
                MelraNor.Common.XmlConfig.SaveXmlConfig("SiteSpanColor", "True");
            }
            else
            {
                MelraNor.Common.XmlConfig.SaveXmlConfig("SiteSpanColor", "False");
            }
            // Likewise only rb3 is tested; anything other than rb3 checked saves "False".
            if (rb3.Checked == true)
            {
                MelraNor.Common.XmlConfig.SaveXmlConfig("NoRefresh", "True");
            }
            else
            {
                MelraNor.Common.XmlConfig.SaveXmlConfig("NoRefresh", "False");
            }
            // Rebinding reloads every control from the store, so the form shows the saved values
            // rather than the posted ones.
            bindData();
        }
    }
}
