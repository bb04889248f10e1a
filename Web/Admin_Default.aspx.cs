/*
 * Shows the details of one stored site record, optionally refreshing it first from the live page.
 * With a url query value, it downloads the page, extracts the title, meta keywords and plain text,
 * and normalises keyword separators to commas. It then loads the record for that URL, raises its
 * visit count and saves it. With an id query value, it loads the record by id instead. Both paths
 * fill the public w* fields that the markup reads. When both values are given, the id path runs
 * second and its values replace those from the url path.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MelraNor.Common;

namespace MelraNor.Web
{
    public class WebInfo : MelraNor.BasePage.MainPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected UcPage.Header Header1;
        protected UcPage.NewTag NewTag1;
        protected UcPage.Footer Footer1;
        //声明页面变量
        public string Id;
        public string wTitle;
        public string wKeywords;
        public string wKeywordsList;
        public string wUrl;
        public string wLastUrl;
        public string wUpdateTime;
        public string wHtmlText;
        public string wHits;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                BLL.BY_base bll=new MelraNor.BLL.BY_base();
                Model.BY_base model=new MelraNor.Model.BY_base();
                //创建对象
                string tempUrl = PageValidate.RequestStr(Request.QueryString["url"], true);

                #region 分析网站
                if (tempUrl != "")
                {
                    try
                    {
                        // htmlCode, siteTitle, siteKeywords and siteText are not declared in this
                        // class; they come from the MainPage base chain.
                        htmlCode = MelraNor.BasePage.GetData.GetHtml(tempUrl);
                        siteTitle = MelraNor.BasePage.GetData.GetTitle(htmlCode);
                        siteKeywords = MelraNor.BasePage.GetData.GetSingleTagValueByAttr(htmlCode, "meta", "name", "keywords");
                        // Full-width commas, spaces, pipes, the ideographic comma, ideographic
                        // spaces and "=" all become commas, while "?" and "#" are dropped. For
                        // example, "news tech|blog" becomes "news,tech,blog". Adjacent separators
                        // leave empty entries.
                        siteKeywords = siteKeywords.Replace("，", ",");
                        siteKeywords = siteKeywords.Replace(" ", ",");
                        siteKeywords = siteKeywords.Replace("|", ",");
                        siteKeywords = siteKeywords.Replace("｜", ",");
                        siteKeywords = siteKeywords.Replace("、", ",");
                        siteKeywords = siteKeywords.Replace("　", ",");
                        siteKeywords = siteKeywords.Replace("?", "");
                        siteKeywords = siteKeywords.Replace("#", "");
                        siteKeywords = siteKeywords.Replace("=", ",");
                        siteText = MelraNor.BasePage.GetData.StripHtml(htmlCode);
                        // The stored record for this URL replaces model. Its end_url and visit
                        // count carry over, while url, time, IP, title, content and keywords are
                        // overwritten below.
                        model = bll.GetModel(tempUrl);
                        model.url = tempUrl;
                        model.update_time = DateTime.Now;
                        model.add_ip = Request.UserHostAddress;
                        // Each request with a url value adds one visit.
                        model.comeTimes = model.comeTimes + 1;//更新来访数
                        model.title = siteTitle;
                        model.content = siteText;
                        model.keywords = siteKeywords;
                        bll.Update(model);
                        // The w* fields are set only after Update succeeds, so a failure leaves
                        // them unset on this path.
                        wTitle = siteTitle;
                        wKeywords = siteKeywords;
                        wKeywordsList = getTags(wKeywords);
                        wUrl = tempUrl;
                        wLastUrl = model.end_url;
                        wUpdateTime = model.update_time.ToString();
                        wHtmlText = siteText;
                        wHits = model.comeTimes.ToString();
                        JScript.Alert("网站更新成功!");
                    }
                    catch (Exception ex)
                    {
                        // Any failure in download, parsing or saving is reported here, and the id
                        // path below still runs.
                        JScript.Alert("更新失败，错误提示：" + ex.Message);
                    }
                }
                #endregion

                //根据Id，进行赋值
                Id = MelraNor.Common.PageValidate.RequestInt(Request.QueryString["id"]);
                if (Id != "")
                {                    
                    // When id is present, the record is loaded by its numeric id, and these
                    // assignments replace anything set by the url path.
                    model = bll.GetModel(int.Parse(Id));
                    wTitle = model.title;
                    wKeywords = model.keywords;
                    wKeywordsList = getTags(wKeywords);
                    wUrl = model.url;
                    wLastUrl = model.end_url;
                    wUpdateTime = model.update_time.ToString();
                    wHtmlText = model.content;
                    wHits = model.comeTimes.ToString();
                }
            }
        }

        /// <summary>
        /// Same conversion as the static-page generator: each comma-separated entry becomes a /Tag/
        /// link with URL-encoded path and HTML-encoded text. An empty string gives "".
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
    }
}
