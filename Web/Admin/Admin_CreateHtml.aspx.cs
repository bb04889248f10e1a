/*
 * Generates one static HTML file for each record returned by BY_base.GetPage(""), using the
 * SiteTemplate config value as the template. Site-wide placeholders are filled into the template
 * once. Each row then works on its own copy, replacing per-record placeholders with that row's
 * fields; keywords become tag links through getTags. Each result is written to /html/{Id}.html
 * through XmlConfig.CreateXmlFile, and the user is alerted and sent back to this page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MelraNor.Model;
using MelraNor.Common;
namespace MelraNor.Web.Admin
{
    public class Admin_CreateHtml : System.Web.UI.Page
    {      

        protected System.Web.UI.WebControls.Button Button1;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                Label lbTitle = (Label)Master.FindControl("lbTitle");
                lbTitle.Text = "生成所有网址的html静态页面";
            }
        }        

        #region 生成html
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            string template = MelraNor.Common.XmlConfig.readparamConfig("SiteTemplate");
            // An empty template stops the run before any file is written. The return ends the
            // handler after the alert-and-redirect script is queued.
            if (template == "")
            {
                JScript.AlertAndRedirect("模板为空，不能进行生成操作!", "Admin_CreateHtml.aspx");
                return;
            }
            // Site-wide values are filled in once, outside the loop, so every row starts from the
            // same partly filled template.
            template = template.Replace("{$BY_SiteName}", MelraNor.Common.XmlConfig.readparamConfig("SiteName")); 
            template = template.Replace("{$BY_SiteDomain}", MelraNor.Common.XmlConfig.readparamConfig("SiteUrl"));
            template = template.Replace("{$BY_SiteTitle}", MelraNor.Common.XmlConfig.readparamConfig("SiteTitle"));
            template = template.Replace("{$BY_SiteKeywords}", MelraNor.Common.XmlConfig.readparamConfig("SiteKeywords"));
            template = template.Replace("{$BY_SiteDescription}", MelraNor.Common.XmlConfig.readparamConfig("SiteDescription"));
            template = template.Replace("{$BY_SiteFooterText}", MelraNor.Common.XmlConfig.readparamConfig("SiteFooterText"));
            BLL.BY_base bll_msg = new MelraNor.BLL.BY_base();
            DataTable dt = bll_msg.GetPage("");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Strings are immutable, so the replacements below change only this row's copy and
                // leave template untouched for the next row.
                string pageHtml = template;
                pageHtml = pageHtml.Replace("{$BY_UrlId}", dt.Rows[i]["Id"].ToString());
                pageHtml = pageHtml.Replace("{$BY_UrlDomain}", dt.Rows[i]["url"].ToString());
                // Title, keywords and last URL are HTML-encoded. Id, url, update time, visit count
                // and content are inserted as stored.
                pageHtml = pageHtml.Replace("{$BY_UrlTitle}", Server.HtmlEncode(dt.Rows[i]["title"].ToString()));
                pageHtml = pageHtml.Replace("{$BY_UrlKeywords}", Server.HtmlEncode(dt.Rows[i]["Keywords"].ToString()));
                // The raw keywords go to getTags, which URL-encodes and HTML-encodes each tag
                // itself.
                pageHtml = pageHtml.Replace("{$BY_UrlTags}", getTags(dt.Rows[i]["Keywords"].ToString()));
                pageHtml = pageHtml.Replace("{$BY_LastUrl}", Server.HtmlEncode(dt.Rows[i]["end_url"].ToString()));
                pageHtml = pageHtml.Replace("{$BY_UrlAddtime}", dt.Rows[i]["update_time"].ToString());
                pageHtml = pageHtml.Replace("{$BY_UrlComeTimes}", dt.Rows[i]["cometimes"].ToString());
                pageHtml = pageHtml.Replace("{$BY_UrlContent}", dt.Rows[i]["content"].ToString());
                // The file name comes from the row Id; a row with Id 42 is written to
                // /html/42.html.
                XmlConfig.CreateXmlFile(pageHtml, "/html/" + dt.Rows[i]["Id"].ToString() + ".html");
            }
            Label lbTitle = (Label)Master.FindControl("lbTitle");
            lbTitle.Text = "html静态页面生成成功!!!";
            JScript.AlertAndRedirect("html静态页面生成成功!!!", "Admin_CreateHtml.aspx");
        }
        /// <summary>
        /// Splits on commas and emits one link per entry, each followed by a space. For example,
        /// "news,tech" gives links to /Tag/news.html and /Tag/tech.html. An empty string returns
        /// "". Entries are not trimmed, and empty entries such as those in "a,,b" still produce a
        /// link.
        /// </summary>
        private string getTags(string tagList)
        {
            System.Text.StringBuilder sbHtml = new System.Text.StringBuilder();
            sbHtml.Append("");
            if (tagList != "")
            {
                string[] tags = tagList.Split(',');
                for (int i = 0; i < tags.Length; i++)
                {
                    sbHtml.Append("<a href=\"/Tag/" + Server.UrlEncode(tags[i]) + ".html\"><span>" + Server.HtmlEncode(tags[i]) + "</span></a> ");
                }
            }

            return sbHtml.ToString();
        }
        #endregion     
    }
}
