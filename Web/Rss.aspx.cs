/*
 * Writes an RSS 2.0 XML document straight to the response. The channel header is built from config
 * values, and its link carries the Tag query value URL-encoded when one is given. Then up to the
 * rows from GetPage(..., 1, 50), filtered to keywords containing the tag when present, are each
 * written as an <item>. Each item holds an HTML-encoded title, a link to the row's static html
 * page, content in CDATA, and update_time.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MelraNor.Common;

namespace MelraNor.Web
{
    public class Rss : MelraNor.BasePage.MainPage
    {

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                string TagName=PageValidate.RequestStr(Request.QueryString["Tag"]);
                System.Text.StringBuilder ltext = new System.Text.StringBuilder();
                // The channel header is assembled in a StringBuilder and written once; the items
                // are then written one by one.
                ltext.Append("<?xml version='1.0' encoding='UTF-8'?>\n");
                ltext.Append("<rss version='2.0'>\n");
                ltext.Append("<channel>\n");
                ltext.Append("<website>" + MelraNor.Common.XmlConfig.readparamConfig("SiteName") + " " + MelraNor.Common.XmlConfig.readparamConfig("SiteUrl") + "</website>\n");
                ltext.Append("<webMaster>" + MelraNor.Common.XmlConfig.readparamConfig("SiteName") + " " + MelraNor.Common.XmlConfig.readparamConfig("SiteUrl") + "</webMaster>\n");
                ltext.Append("<updatePeri>15</updatePeri>\n");
                ltext.Append("<title>" + MelraNor.Common.XmlConfig.readparamConfig("SiteTitle") + "</title>\n");
                ltext.Append("<description>" + MelraNor.Common.XmlConfig.readparamConfig("SiteDescription") + "</description>\n");
                if (TagName != "")
                {
                    ltext.Append("<link>" + MelraNor.Common.XmlConfig.readparamConfig("SiteUrl") + "Rss.aspx?Tag=" + Server.UrlEncode(TagName) + "</link>\n");
                }
                else
                {
                    ltext.Append("<link>" + MelraNor.Common.XmlConfig.readparamConfig("SiteUrl") + "Rss.aspx</link>\n");
                }
                ltext.Append("<logo>" + MelraNor.Common.XmlConfig.readparamConfig("SiteUrl") + "skin/dis/images/logo.gif</logo>\n");
                ltext.Append("<language>zh-cn</language>\n");

                // The charset and content type are set before the first Write, so they go out with
                // the headers.
                Response.Charset = "UTF-8";
                Response.ContentType = "text/xml";
                Response.Write(ltext.ToString());
                BLL.BY_base bll = new MelraNor.BLL.BY_base();
                DataTable dt;
                if (TagName != "")
                {
                    // Single quotes are doubled so a tag stays inside the SQL string literal; a
                    // tag O'Neil becomes keywords like'%O''Neil%'.
                    dt = bll.GetPage("keywords like'%" + TagName.Replace("'", "''") + "%'", 1, 50);
                }
                else
                {
                    dt = bll.GetPage("", 1, 50);
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Response.Write("<item>\r\n");
                    Response.Write("<title>" + PageValidate.HtmlEncode(dt.Rows[i]["Title"].ToString())  + "</title>\r\n");
                    Response.Write("<link>" + MelraNor.Common.XmlConfig.readparamConfig("SiteUrl") + "html/" + dt.Rows[i]["id"] + ".html</link>\r\n");
                    // The content passes through PageValidate.InputText with 200. The literal
                    // "..." is appended whatever the content's length.
                    Response.Write("<description><![CDATA[" + PageValidate.InputText(dt.Rows[i]["Content"].ToString(), 200) + "...]]></description>\r\n");
                    // The pubDate is written in the value's default string form, so its format
                    // follows the server culture.
                    Response.Write("<pubDate>" + dt.Rows[i]["update_time"] + "</pubDate>\r\n");
                    Response.Write("</item>\r\n");
                }
                Response.Write("</channel></rss>");
            }
        }
    }
}
