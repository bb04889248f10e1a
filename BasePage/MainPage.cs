/*
 * Records the site each visitor comes from. On load, the Referer header is cut to its scheme and
 * host, and the configured zDomain is skipped. A site already in by_base whose hei flag is not 1
 * gets its visit count, last IP, last referring URL and time updated. An unknown site is fetched
 * through GetData, checked against the filter words, and inserted as a new row. The public fields
 * carry the outcome to the page, and static helpers format counts and list entries.
 */
using System;
using System.Configuration;
using System.Web.UI;
using MelraNor.BasePage;
using MelraNor.BLL;
using MelraNor.Model;
using MelraNor.Common;
using System.Web.UI.WebControls;
using MelraNor.DBUtility;

namespace MelraNor.BasePage
{
    public class MainPage : System.Web.UI.Page
    {
        #region  Public Fields  -------------------------------------------------
        public string url;
        public string domain;
        public string siteUrl;
        public string htmlCode;
        public string siteTitle;
        public string siteKeywords;
        public string siteText;
        public string adTxt;


        #endregion


        #region  Constructor 构造函数 ------------------------------------------
        public MainPage()
        {
            // Subscribing in the constructor makes every page derived from this class record
            // referrers without overriding anything.
            Load += new EventHandler(MainPage_Load);
            
        }        
        private void MainPage_Load(System.Object sender, System.EventArgs e)
        {
            // With no referrer nothing is recorded and the result fields stay null.
            url = this.Context.Request.ServerVariables["HTTP_REFERER"];
            string ip = this.Context.Request.UserHostAddress;
            if (url!=null && url!="")
            {
                siteUrl = GetData.GetHost(url);
                domain = System.Configuration.ConfigurationManager.AppSettings["zDomain"];
                // 不要收录我们的站点！
                if (siteUrl != domain)
                {
                    
                    MelraNor.BLL.BY_base bll = new MelraNor.BLL.BY_base();
                    MelraNor.Model.BY_base model = bll.GetModel(siteUrl);

                    if (model != null)
                    {
                        // A site whose hei is 1 is neither counted nor shown; clearing siteUrl
                        // hides it.
                        if (model.hei != 1)
                        {
                            //更新人气
                            if (XmlConfig.readparamConfig("NoRefresh") == "True")
                            {
                                // With NoRefresh set to True, a visit from the same IP as the last
                                // recorded one is not counted; the else branch counts every visit.
                                if (model.add_ip != ip)
                                {
                                    //人气  add_ip时间更新 comeTimes++  end_url 外链 
                                    string m = "update by_base set add_ip='" + SqlEscape(ip) + "',end_url='" + SqlEscape(url) + "',update_time='" + System.DateTime.Now + "',comeTimes=" + (model.comeTimes + 1);
                                    // The new count is the loaded comeTimes plus one, written as a
                                    // number; text values go through SqlEscape.
                                    m = m + " where url='" + SqlEscape(siteUrl) + "'";
                                    DbHelperOleDb.ExecuteSql(m);



                                    //广告
                                    adTxt = "<script type=\"text/javascript\">";
                                    adTxt +="  u_a_client=\"YOUR_AD_CLIENT_ID\";";
                                    adTxt +="  u_a_width=\"0\"; ";
                                    adTxt +="  u_a_height=\"0\"; ";
                                    adTxt +="  u_a_zones=\"5201\"; ";
                                    adTxt +="  u_a_type=\"1\"; ";
                                    adTxt += "</script>";
                                    adTxt += "<script src=\"http://www.diyiad.com/i.js\"></script>";
                                }
                            }
                            else
                            {
                                //人气  add_ip时间更新 
                                string msql = "update by_base set add_ip='" + SqlEscape(ip) + "',end_url='" + SqlEscape(url) + "',update_time='" + System.DateTime.Now + "',comeTimes=" + (model.comeTimes + 1);
                                msql = msql + " where url='" + SqlEscape(siteUrl) + "'";
                                DbHelperOleDb.ExecuteSql(msql);
                            }
                        }
                        else
                        {
                            siteUrl = "";
                        }
                    }
                    else
                    {
                        //广告

                        adTxt = "<script type=\"text/javascript\">";
                        adTxt +="  u_a_client=\"YOUR_AD_CLIENT_ID\";";
                        adTxt +="  u_a_width=\"0\"; ";
                        adTxt +="  u_a_height=\"0\"; ";
                        adTxt +="  u_a_zones=\"5201\"; ";
                        adTxt +="  u_a_type=\"1\"; ";
                        adTxt += "</script>";
                        adTxt += "<script src=\"http://www.diyiad.com/i.js\"></script>";

                        try
                        {
                            // Any failure, such as a non-http URL, a local address, a DNS or
                            // download error, ends the handler with a message appended to siteUrl
                            // and nothing saved.
                            htmlCode = GetData.GetHtml(siteUrl);
                        }
                        catch (Exception)
                        {
                            //网站打不开，或是本机、内网地址
                            siteUrl += " 无法访问，不能被收录!";
                            return;
                        }

                        siteTitle = GetData.GetTitle(htmlCode);

                        // The keywords come back lower-cased from the content of meta
                        // name="keywords", or empty when the tag is missing.
                        siteKeywords = GetData.GetSingleTagValueByAttr(htmlCode, "meta", "name", "keywords");

                        //去掉后台传过来的不需要的东西
                        siteKeywords = siteKeywords.Replace("，", ",");
                        // Full-width and ASCII separators, spaces and = all become commas and ?
                        // and # are dropped, so "a b|c" becomes a,b,c.
                        siteKeywords = siteKeywords.Replace(" ", ",");
                        siteKeywords = siteKeywords.Replace("|", ",");
                        siteKeywords = siteKeywords.Replace("｜", ",");
                        siteKeywords = siteKeywords.Replace("、", ",");
                        siteKeywords = siteKeywords.Replace("　", ",");
                        siteKeywords = siteKeywords.Replace("?", "");
                        siteKeywords = siteKeywords.Replace("#", "");
                        siteKeywords = siteKeywords.Replace("=", ",");

                        //判断是否含有过滤词组
                        bool f = false;
                        // A filter word in the title or keywords keeps the site out of the table
                        // and appends a message to siteUrl instead.
                        if (XmlConfig.HaveShitWords(siteTitle) || XmlConfig.HaveShitWords(siteKeywords))
                            f = true;
                        if (!f)
                        {
                            siteText = GetData.StripHtml(htmlCode);
                            // A new row starts with one visit, every flag and counter at zero,
                            // both times set to now, and content holding the stripped page text.
                            model = new MelraNor.Model.BY_base();
                            model.end_url = url;
                            model.update_time = System.DateTime.Now;
                            model.addtime = System.DateTime.Now;
                            model.add_ip = ip;
                            model.dig = 0;
                            model.ClassId = 0;
                            model.good = 0;
                            model.comeTimes = 1;
                            model.url = siteUrl;
                            model.title = siteTitle;
                            model.content = siteText;
                            model.keywords = siteKeywords;
                            model.hei = 0;
                            model.red = 0;
                            model.strong = 0;
                            model.up = 0;
                            bll.Add(model);
                        }
                        else
                        {
                            siteUrl += " 含有被过滤的关键字，不能被收录!";
                        }
                    }
                }

            }
            
            // This also runs without a referrer: siteUrl and domain are then both null, so siteUrl
            // becomes an empty string.
            if (siteUrl == domain)
            {
                siteUrl = "";
            }

        }

        private static string SqlEscape(string value)
        {
            // Doubling each single quote keeps the value inside an SQL string literal; null
            // becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        public static string getSiteCount()
        {
            return DbHelperOleDb.GetSingle("select count(1) from by_base").ToString();
        }
        public static string getTagCount()
        {
            return DbHelperOleDb.GetSingle("select count(1) from BY_Tag").ToString();
        }
        public static string getColor(string redFlag)
        {
            // Flags are compared as the text "1", so callers pass the stored value as a string.
            if (redFlag == "1")
                return " style=\"color:#FF0000\" ";
            else
            {
                return "";
            }
        }
        public static string getStrong(string strongFlag,string str)
        {
            str = PageValidate.InputText(str, 30);
            if (strongFlag == "1")
                return "<strong>" + str + "</strong>";
            else
                return str;
        }
        
        public static string getIcon(string addTime,string good)
        {
            string Icon = "<img src=\"/pic/check01c.gif\" >";
            // addTime must parse as a DateTime or FormatException is thrown. A site added within a
            // day (DateDiff of 1 or less) gets the new-site icon even if recommended; otherwise
            // good equal to "1" gives the recommended icon and any other value the listed icon.
            DateTime d = System.DateTime.Parse(addTime);
            if (PageValidate.DateDiff(d) <= 1) //最近1天添加的
            {
                Icon = "<img src=\"/pic/sw_license_na.gif\" title=\"最新加入的网站\">";
            }
            else
            { //推荐的图标
                if (good == "1")
                {
                    Icon = "<img src=\"/pic/no.gif\" title=\"推荐网站\">";
                }
                else
                {
                    Icon = "<img src=\"/pic/check01c.gif\" title=\"已收录的网站\">";
                }
            }
            return Icon;
        }
        #endregion
    }

}
