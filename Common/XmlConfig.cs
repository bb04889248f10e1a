/*
 * Reads and writes single elements of XML configuration files inside the web application, with
 * /Config/SysInfo.Config as the default file. The path is resolved with Server.MapPath during a
 * request, or by appending to HttpRuntime.AppDomainAppPath when there is no HttpContext. Every
 * read or save loads the whole file again from disk, and every save rewrites it, so no state is
 * held between calls except the baseXml path. CreateConfig writes the default file that the other
 * methods read. The filter methods read the ShitWords element on each call and test text against
 * each listed word as a literal substring. GetSpanColor reads SiteSpanColor to decide whether to
 * emit a script.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;    
using System.Web;
using System.Web.SessionState;
using System.Xml;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace MelraNor.Common
{ 
	public class XmlConfig
	{
        
        /// <summary>
        /// Site-relative path used by every overload that takes no strSource, including
        /// CreateConfig; it is public and mutable, so reassigning it redirects all of them.
        /// </summary>
        public static string baseXml = "/Config/SysInfo.Config";

        /// <summary>
        /// 取得配置文件
        /// </summary>
        public static string readparamConfig(string strTarget)
        {
            string value = "";
            string fileName;
            
            // HttpContext.Current is null outside a request; the relative path is then appended to
            // AppDomainAppPath as it stands, leading slash included.
            if (System.Web.HttpContext.Current == null)
            {
                fileName = System.Web.HttpRuntime.AppDomainAppPath + baseXml;
            }
            else
            {
                fileName = System.Web.HttpContext.Current.Server.MapPath(baseXml);
            } 
            
            
    
            XmlDocument myDoc = new XmlDocument();

            myDoc.Load(fileName);

            XmlElement myElement = myDoc.DocumentElement;
         
            // GetElementsByTagName matches descendants at any depth, not just children, and the
            // first match in document order is used. If the tag is absent, nodes[0] is null and
            // the next line throws NullReferenceException.
            XmlNodeList nodes = myElement.GetElementsByTagName(strTarget);
         
            // InnerXml returns the child markup, so text stored entity-escaped (such as the
            // navigation menu CreateConfig writes) comes back escaped and is then passed through
            // PageValidate.HtmlDecode, the counterpart of the HtmlEncode used when saving.
            value += nodes[0].InnerXml;  
            value = PageValidate.HtmlDecode(value);  

            return value;
        }
        /// <summary>
        /// 取得配置文件
        /// </summary>
        public static string readparamConfig(string strTarget, string strSource)
        {
            string value = "";
            string fileName;
            
            if (System.Web.HttpContext.Current == null)
            {
                // strSource is resolved the same way as baseXml, so it must be a site-relative
                // path.
                fileName = System.Web.HttpRuntime.AppDomainAppPath + strSource;
            }
            else
            {
                fileName = System.Web.HttpContext.Current.Server.MapPath(strSource);
            } 
            
            
    
            XmlDocument myDoc = new XmlDocument();

            myDoc.Load(fileName);

            XmlElement myElement = myDoc.DocumentElement;
         
            XmlNodeList nodes = myElement.GetElementsByTagName(strTarget);
         
            value += nodes[0].InnerXml;  
            value = PageValidate.HtmlDecode(value);  

            return value;
        }
        /// <summary>
        /// 写配置文件
        /// </summary>
        public static void SaveXmlConfig(string strTarget,string strValue)
        {
            // InnerXml parses whatever string it is given as an XML fragment, so the value goes
            // through PageValidate.HtmlEncode first; readparamConfig decodes it back on the way
            // out.
            strValue = PageValidate.HtmlEncode(strValue);  
            string fileName;
            
            if (System.Web.HttpContext.Current == null)
            {
                fileName = System.Web.HttpRuntime.AppDomainAppPath + baseXml;
            }
            else
            {
                fileName = System.Web.HttpContext.Current.Server.MapPath(baseXml);
            } 
            
            
            
    
            XmlDocument myDoc = new XmlDocument();

            myDoc.Load(fileName);

            XmlElement myElement = myDoc.DocumentElement;
         
            XmlNodeList nodes = myElement.GetElementsByTagName(strTarget);
         
            // Only the first matching element is replaced. A missing tag throws here, before Save,
            // so the file is left untouched.
            nodes[0].InnerXml = strValue; 
            
            // Save writes the whole document back, including comments and the other elements
            // loaded above.
            myDoc.Save(fileName);
          
        }
        /// <summary>
        /// 写配置文件
        /// </summary>
        public static void SaveXmlConfig(string strTarget,string strValue,string strSource)
        {
            // Same encode-then-assign sequence as the two-argument overload, applied to the file
            // named by strSource.
            strValue = PageValidate.HtmlEncode(strValue);  
            string fileName;
            
            if (System.Web.HttpContext.Current == null)
            {
                fileName = System.Web.HttpRuntime.AppDomainAppPath + strSource;
            }
            else
            {
                fileName = System.Web.HttpContext.Current.Server.MapPath(strSource);
            } 
            
            
            
    
            XmlDocument myDoc = new XmlDocument();

            myDoc.Load(fileName);

            XmlElement myElement = myDoc.DocumentElement;
         
            XmlNodeList nodes = myElement.GetElementsByTagName(strTarget);
         
            nodes[0].InnerXml = strValue; 
            
            myDoc.Save(fileName);
          
        }

        /// <summary>
        /// 初使化配置文件
        /// </summary>
        public static void CreateConfig()
        {
            // Declared outside the try so the catch block can dispose a writer that was opened
            // before the failure.
            StreamWriter sw = null;  
            try 
            {
                // Unlike the readers there is no fallback for a missing HttpContext, so calling
                // this outside a request throws NullReferenceException.
                string strFn = HttpContext.Current.Server.MapPath(baseXml);
                // CreateText overwrites an existing file, so every saved setting is replaced by
                // these defaults; it writes UTF-8, which matches the declaration on the next line.
                sw = System.IO.File.CreateText(strFn);  
                
                sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r");
                sw.WriteLine("<root>\r");
                sw.WriteLine("<!-- 管理员帐号|密码，初始密码随机生成 -->\r");
                // The initial value is account|password; Guid format "N" gives 32 hex digits with
                // no hyphens, so each call produces a different password.
                sw.WriteLine("<SiteAdmin>admin|" + Guid.NewGuid().ToString("N") + "</SiteAdmin>\r\r");
                sw.WriteLine("<!-- 网站名称 如：智能自动链 -->\r");
                sw.WriteLine("<SiteName>智能自动链</SiteName>\r\r");
                sw.WriteLine("<!-- 网站地址 如：http://link.example/ -->\r");
                sw.WriteLine("<SiteUrl>http://link.example/</SiteUrl>\r\r");
                sw.WriteLine("<!-- 网站标题 如：智能自动链 无需要审核 自动收录 - 自动链 - 自动友情链接 - 自助链 - 自助友情链接 -->\r\r");
                sw.WriteLine("<SiteTitle>智能自动链 无需要审核 自动收录 - 自动链 - 自动友情链接 - 自助链 - 自助友情链接</SiteTitle>\r\r");
                sw.WriteLine("<!-- 网站关键字 如：自动链,无需审核,自动提取标题,关键字,自动入库,自动排列,自动链接,自动友情链接,自助链,网站收录,网址收录,自助友情链接 -->\r");
                sw.WriteLine("<SiteKeywords>自动链,无需审核,自动提取标题,关键字,自动入库,自动排列,自动链接,自动友情链接,自助链,网站收录,网址收录,自助友情链接</SiteKeywords>\r\r");
                sw.WriteLine("<!-- 网站描述 如：智能自动链是一个流量互增平台,可以给你网站提高PR,增加反向链接,提高Alexa排名 -->\r");
                sw.WriteLine("<SiteDescription>智能自动链是一个流量互增平台,可以给你网站提高PR,增加反向链接,提高Alexa排名</SiteDescription>\r\r");
                sw.WriteLine("<!-- 页脚信息 如：版权，联系信息，统计代码，广告代码等 -->\r");
                // The link markup is stored entity-escaped so the element holds text rather than
                // child elements; readparamConfig decodes it on read.
                sw.WriteLine("<SiteFooterText>版权所有 示例.Net智能自动链系统 &lt;a href=\"http://link.example\" target=\"_blank\" style=\"color: orange\"&gt;示例智能自动链&lt;/a&gt;</SiteFooterText>\r\r");
                sw.WriteLine("<!-- 网站风格 -->\r");
                sw.WriteLine("<SiteSkin>/skin/dis/style.css</SiteSkin>\r");
                sw.WriteLine("<!-- 网站公告 -->\r");
                sw.WriteLine("<SiteGG></SiteGG>\r");
                sw.WriteLine("<!-- 页头文字广告 -->\r");
                sw.WriteLine("<SiteAd></SiteAd>\r");
                sw.WriteLine("<!-- 标签随机颜色 -->\r");
                sw.WriteLine("<SiteSpanColor>True</SiteSpanColor>\r");
                sw.WriteLine("<!-- 防止刷站 -->\r");
                sw.WriteLine("<NoRefresh>True</NoRefresh> \r");
                sw.WriteLine("<!-- 导航菜单 -->\r");
                sw.WriteLine("<SiteNavMenu>\r");
                // Each menu line is escaped the same way, so the whole menu is one text value that
                // SaveXmlConfig can replace as a unit.
                sw.WriteLine("&lt;ul id=\"tabnav\"&gt;\r");
                sw.WriteLine("    &lt;li id=\"home\"&gt;&lt;a href=\"/index.html\"&gt;首页&lt;/a&gt;&lt;/li&gt;\r");
                sw.WriteLine("    &lt;li id=\"faq\"&gt;&lt;a href=\"/faq.html\"&gt;加入说明&lt;/a&gt;&lt;/li&gt;\r");
                sw.WriteLine("    &lt;li id=\"morekeywords\"&gt;&lt;a href=\"/TagList.html\" title=\"标签个数：&lt;%=MelraNor.BasePage.MainPage.getTagCount() %&gt;\"&gt;全部标签&lt;/a&gt;&lt;/li&gt;\r");
                sw.WriteLine("    &lt;li id=\"index_more\"&gt;&lt;a href=\"/UrlList.html\" title=\"收录网站数：&lt;%=MelraNor.BasePage.MainPage.getSiteCount() %&gt;\"&gt;全部网址&lt;/a&gt;&lt;/li&gt;\r");
                sw.WriteLine("    &lt;li id=\"ad\"&gt;&lt;a href=\"/ad.html\"&gt;广告服务&lt;/a&gt;&lt;/li&gt;\r");
                sw.WriteLine("&lt;/ul&gt;\r");
                sw.WriteLine("</SiteNavMenu>\r");
                sw.WriteLine("<!-- 屏蔽关键字，用|分开 -->\r");
                // An empty list makes every filter method report no match.
                sw.WriteLine("<ShitWords></ShitWords>\r\r");
                sw.WriteLine("<!-- 加入说明 -->\r");
                sw.WriteLine("<ShitFaqContent></ShitFaqContent>\r\r");
                sw.WriteLine("<!-- 广告服务内容 -->\r");
                sw.WriteLine("<SiteAdContent></SiteAdContent>\r\r");
                sw.WriteLine("<!-- 网址明细页模板 -->\r");
                sw.WriteLine("<SiteTemplate></SiteTemplate>\r\r");
                sw.WriteLine("</root>\r");

                sw.Flush();  
                sw.Close();
                sw.Dispose(); 
                 
            } 
            catch 
            { 
                // On failure the writer is disposed and the exception is rethrown with its
                // original stack trace.
                if (sw != null) sw.Dispose();
                throw;
            } 
             
        }

        /// <summary>
        /// 屏蔽词
        /// </summary>
        public static string ShitWordsTxt(string txt)
        {
            bool flag = false;
            // The list is read from the file on every call; a missing ShitWords element throws
            // from readparamConfig.
            string strShitWords = readparamConfig("ShitWords");
            if (strShitWords != "")
            {
                // This regex only checks whether the list contains a '|'. With one, the list is
                // split; without one, the whole string is treated as a single word.
                Regex r = new Regex("\\|");
                Match m = r.Match(strShitWords);
                if (m.Success)
                {
                    // RemoveEmptyEntries drops the empty pieces, so "abc||xyz|" yields just "abc"
                    // and "xyz". Entries are not trimmed, so " xyz" only matches text containing
                    // the leading space.
                    string[] words = strShitWords.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string word in words)
                    {
                        // Once a word has matched, the next iteration stops the loop, so later
                        // words are not tested.
                        if (flag)
                        {
                            break;
                        }
                        // Regex.Escape makes the word a literal, case-sensitive substring test.
                        // For list "abc|xyz" and txt "123xyz", "abc" fails, "xyz" matches and flag
                        // becomes true.
                        r = new Regex(Regex.Escape(word));
                        // A null txt makes Regex.Match throw ArgumentNullException, unless the
                        // list is empty and matching is skipped.
                        m = r.Match(txt);
                        if (m.Success)
                        {
                            flag = true;
                        }
                    }
                }
                else
                {
                    r = new Regex(Regex.Escape(strShitWords));
                    m = r.Match(txt);
                    if (m.Success)
                    {
                        flag = true;
                    }
                }
            }
            // txt is wrapped as it is, without encoding, in a span with class delTxt; GetSpan
            // extracts the inner text again.
            if (flag)
                return "<span class=\"delTxt\" title=\"过滤的网站\">" + txt + "</span>";
            else
                return txt;
        }
        /// <summary>
        /// 屏蔽词
        /// </summary>
        public static bool HaveShitWords(string txt)
        {
            // Null or empty text returns false before the config file is read.
            if (txt == null || txt == "") return false;
            bool flag = false;
            string strShitWords = readparamConfig("ShitWords");
            if (strShitWords != "")
            {
                Regex r = new Regex("\\|");
                Match m = r.Match(strShitWords);
                if (m.Success)
                {
                    string[] words = strShitWords.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string word in words)
                    {
                        if (flag)
                        {
                            break;
                        }
                        r = new Regex(Regex.Escape(word));
                        m = r.Match(txt);
                        if (m.Success)
                        {
                            flag = true;
                        }
                    }
                }
                else
                {
                    r = new Regex(Regex.Escape(strShitWords));
                    m = r.Match(txt);
                    if (m.Success)
                    {
                        flag = true;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 屏蔽词
        /// </summary>
        public static string ShitWordsTxt(string txt, string returnTxt)
        {
            bool flag = false;
            string strShitWords = readparamConfig("ShitWords");
            if (strShitWords != "")
            {
                Regex r = new Regex("\\|");
                Match m = r.Match(strShitWords);
                if (m.Success)
                {
                    string[] words = strShitWords.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string word in words)
                    {
                        if (flag)
                        {
                            break;
                        }
                        r = new Regex(Regex.Escape(word));
                        m = r.Match(txt);
                        if (m.Success)
                        {
                            flag = true;
                        }
                    }
                }
                else
                {
                    r = new Regex(Regex.Escape(strShitWords));
                    m = r.Match(txt);
                    if (m.Success)
                    {
                        flag = true;
                    }
                }
            }
            if (flag)
                return "<span class=\"delTxt\" title=\"过滤的网站\">" + returnTxt + "</span>";
            else
                return returnTxt;
        }

        /// <summary>
        /// Returns the trimmed inner text of the first span element, or an empty string when none
        /// matches. For &lt;span class="delTxt" title="x"&gt; abc &lt;/span&gt; the result is
        /// "abc".
        /// </summary>
        public static string GetSpan(string txt)
        {
            // (?si) makes the match case-insensitive and lets . cross newlines. Quoted attribute
            // values may contain '>', and the lazy .*? stops at the first </span>, so nested spans
            // are cut at the inner closing tag.
            string patternSpanTxt = @"(?si)<span(?:\s+(?:""[^""]*""|'[^']*'|[^""'>])*)?>(?<span>.*?)</span>";
            return Regex.Match(txt, patternSpanTxt).Groups["span"].Value.Trim();
        }

        /// <summary>
        /// 生成XML文件
        /// </summary>
        public static void CreateXmlFile(string txt, string fileName)
        {
            StreamWriter sw = null;
            try
            {
                // The name is mapped through Server.MapPath, so a request context is required. An
                // existing file is overwritten with txt written exactly as given.
                fileName = HttpContext.Current.Server.MapPath(fileName);
                sw = System.IO.File.CreateText(fileName);

                sw.Write(txt);

                sw.Flush();
                sw.Close();
                sw.Dispose();

            }
            catch
            {
                if (sw != null) sw.Dispose();
                throw;
            }
        }
        /// <summary>
        /// 随机Span颜色
        /// </summary>
        public static string GetSpanColor()
        {
            string strJs = "";
            // The comparison is exact and case-sensitive, so a stored "true" yields an empty
            // string and no script.
            if (readparamConfig("SiteSpanColor") == "True")
            {
                strJs = "\n";
                strJs += "<script>\n";
                // An inline script runs where it appears, so only the spans already parsed above
                // it get colored.
                strJs += "    var obj = document.getElementsByTagName(\"span\");\n";
                strJs += "    for(i=0;i<obj.length;i++)\n";
                strJs += "    {\n";
                strJs += "        var str = \"0123456789abcdef\";\n";
                strJs += "        var t = \"#\";\n";
                strJs += "        for(j=0;j<6;j++)\n";
                // charAt truncates the fractional index Math.random()*16 to a position from 0 to
                // 15. Six picks build a color such as "#3fa09c".
                strJs += "        {t = t+ str.charAt(Math.random()*str.length);}\n";
                strJs += "        obj[i].style.color=t; \n";
                strJs += "    }\n";
                strJs += "</script>\n";
            }
            return strJs;
        }
         
	}
}
