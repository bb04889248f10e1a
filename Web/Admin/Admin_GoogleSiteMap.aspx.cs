/*
 * Builds a sitemap XML document from two database queries and writes it to /SiteMap.xml.
 * Button1_Click reads three form inputs, falling back to defaults. It then appends one <url> entry
 * for each BY_base row with hei<>1, newest first, and one for each BY_Tag row. Both queries get
 * the prioritynum value as their third argument. Every entry uses SiteUrl as its prefix and the
 * row's addTime as its date, and all entries share one changefreq and one priority. Any exception
 * is caught and its message is written to the response, and no file is written.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace MelraNor.Web.Admin
{
    public class Admin_GoogleSiteMap : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlSelect changefreq;
        protected System.Web.UI.HtmlControls.HtmlInputText prioritynum;
        protected System.Web.UI.HtmlControls.HtmlInputText big;

        protected System.Web.UI.WebControls.Button Button1;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                Label lbTitle = (Label)Master.FindControl("lbTitle");
                lbTitle.Text = "XML地图生成操作";
            }
        }
        protected void Button1_Click(object sender, System.EventArgs e)
        {
            try
            {
                //取得页面其他选项值
                string freqValue = changefreq.Value;
                // An empty selection falls back to "daily".
                if (freqValue == null || freqValue == "") freqValue = "daily";


                string prioritynumValue = prioritynum.Value;
                // Despite its name, this value is passed to both GetPage calls below as the third
                // argument, with page 1. It defaults to "50".
                if (prioritynumValue == null || prioritynumValue == "") prioritynumValue = "50";


                string bigValue = big.Value;
                // This is the value written into every <priority> element; it defaults to "0.5".
                if (bigValue == null || bigValue == "") bigValue = "0.5";




                string huanhang = "\n";
                // SiteUrl is joined directly to "html/" and "Tag/", so it needs a trailing slash.
                // Without one, the two are joined with no separator.
                string url = MelraNor.Common.XmlConfig.readparamConfig("SiteUrl");

                string siteMapXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + huanhang;
                siteMapXml = siteMapXml + "<urlset xmlns=\"http://www.google.com/schemas/sitemap/0.84\">" + huanhang;


                #region 首页信息

                //内容
                BLL.BY_base _base = new MelraNor.BLL.BY_base();
                // int.Parse throws FormatException on non-numeric input. The catch below reports
                // it, and no file is written.
                DataTable dt = _base.GetPage("hei<>1", 1, int.Parse(prioritynumValue), "addtime desc");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    siteMapXml = siteMapXml + "  <url>" + huanhang;
                    siteMapXml = siteMapXml + "    <loc>" + url + "html/" + dt.Rows[i]["id"].ToString() + ".html</loc>" + huanhang;
                    // addTime is parsed back from its string form and formatted as yyyy-MM-dd. An
                    // unparseable value throws and aborts the whole sitemap.
                    siteMapXml = siteMapXml + "    <lastmod>" + DateTime.Parse(dt.Rows[i]["addTime"].ToString()).ToString("yyyy-MM-dd") + "</lastmod>" + huanhang;
                    siteMapXml = siteMapXml + "    <changefreq>" + freqValue + "</changefreq>" + huanhang;
                    siteMapXml = siteMapXml + "    <priority>" + bigValue + "</priority>" + huanhang;
                    siteMapXml = siteMapXml + "  </url>" + huanhang;
                }



                #endregion

                #region 分类信息

                //内容
                BLL.BY_Tag tag = new MelraNor.BLL.BY_Tag();
                dt = tag.GetPage("", 1, int.Parse(prioritynumValue), "addtime");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    siteMapXml = siteMapXml + "  <url>" + huanhang;
                    // Tag names are URL-encoded so that spaces or non-ASCII characters form a
                    // valid path segment.
                    siteMapXml = siteMapXml + "    <loc>" + url + "Tag/" +Server.UrlEncode(dt.Rows[i]["TagName"].ToString())+ ".html</loc>" + huanhang;
                    siteMapXml = siteMapXml + "    <lastmod>" + DateTime.Parse(dt.Rows[i]["addTime"].ToString()).ToString("yyyy-MM-dd") + "</lastmod>" + huanhang;
                    siteMapXml = siteMapXml + "    <changefreq>" + freqValue + "</changefreq>" + huanhang;
                    siteMapXml = siteMapXml + "    <priority>" + bigValue + "</priority>" + huanhang;
                    siteMapXml = siteMapXml + "  </url>" + huanhang;
                }



                #endregion

                siteMapXml = siteMapXml + "</urlset>";
                // The file is written only after both loops finish, so a failure in either section
                // leaves the existing sitemap file untouched by this run.
                MelraNor.Common.XmlConfig.CreateXmlFile(siteMapXml, "/SiteMap.xml");

                MelraNor.Common.JScript.AlertAndRedirect("SiteMap.xml 生成成功!", "Admin_GoogleSiteMap.aspx");

            }
            catch (Exception Exp)
            {
                // Only the message text is shown. The user stays on this response instead of being
                // redirected.
                Response.Write(Exp.Message);
            }
        }
    }
}
