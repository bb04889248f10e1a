/*
 * Fetches a web page over HTTP or HTTPS and pulls pieces out of its HTML with regular expressions:
 * the scheme-and-host part of a URL, a meta tag's content value, a tag's inner text, the title,
 * and a plain-text word list. GetHtml first passes the host through IsInnerHost, which resolves
 * the name and refuses local and private addresses unless the AllowFetchHosts setting lists the
 * host. It then downloads the bytes and decodes them with the caller's encoding or with the
 * charset that GetEncoding finds in the page. The other helpers only transform strings and keep no
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text.RegularExpressions;
using System.Net;
using System.Text;

namespace MelraNor.BasePage
{
    /// <summary>
    /// 获取数据
    /// </summary>
    public class GetData
    {
        public GetData()
        {
        }

        /// <summary>
        /// 获取网站主机地址
        /// </summary>
        /// <param name="str"></param>
        public static string GetHost(string str)
        {
            str = str.Trim().ToLower();
            string scheme = str.StartsWith("https://") ? "https://" : "http://";
            str = str.Replace(scheme, "");
            if (str.Contains("/"))
            {
                int i = str.IndexOf("/");
                str = str.Remove(i);
            }
            str = scheme + str;
            return str;
        }
        /// <summary>
        /// 根据attribute获取Meta标签的值
        /// </summary>
        /// <param name="inputstring">html源码</param>
        /// <param name="tagName">标签名</param>
        /// <param name="attrname">属性名</param>
        /// <param name="key">属性值</param>
        /// <returns></returns>
        public static string GetSingleTagValueByAttr(string inputstring, string tagName, string attrname, string key)
        {
            Regex reg = new Regex("<" + tagName + " [^<>]*>", RegexOptions.IgnoreCase);
            MatchCollection mc = reg.Matches(inputstring);
            string returnValue = "";
            foreach (Match m in mc)
            {
                string outerXml = m.Value;

                Regex reg2 = new Regex("content=\"[^\"]*\"", RegexOptions.IgnoreCase);
                // The test runs on the lower-cased tag, so attrname and key only match when passed
                // in lower case; both name="keywords" and name=keywords are accepted.
                if (outerXml.ToLower().IndexOf(attrname + "=\"" + key + "\"") != -1 || outerXml.ToLower().IndexOf(attrname + "=" + key) != -1)
                {
                    // Only the first tag carrying the wanted attribute counts. Its double-quoted
                    // content value is returned lower-cased and without quotes, or an empty string
                    // when it has none; later tags are never examined.
                    if (reg2.IsMatch(outerXml))
                    {
                        returnValue = reg2.Match(outerXml).Value;
                        if (!string.IsNullOrEmpty(returnValue))
                        {
                            returnValue = returnValue.ToLower().Replace("content=", "").Replace("\"", "");
                        }
                    }
                    return returnValue;
                }
            }
            return "";
        }
        /// <summary>
        /// 获取HTML标签内容
        /// </summary>
        /// <param name="inputstring">html源码</param>
        /// <param name="tagName">标签名</param>
        /// <returns></returns>
        public static string GetFixTagContent(string inputstring, string tagName)
        {
            string HTML = "<" + tagName + ">";
            string HTMLEnd = "</" + tagName + ">";
            // The greedy (.|\n)* runs to the last closing tag, so with several such tags
            // everything from the first opening tag to the last closing one is kept; only a bare
            // opening tag is stripped afterwards.
            Regex reg = new Regex("<" + tagName + "[^<>]*>(.|\n)*" + HTMLEnd, RegexOptions.IgnoreCase);
            return reg.Match(inputstring).Value.Replace(HTML, "").Replace(HTMLEnd, "");
        }
        /// <summary>
        /// 去除Html标记函数
        /// </summary>
        /// <param name="htmlCode">传入网页代码</param>
        /// <returns></returns>
        public static string StripHtml(string htmlCode)
        {
            string StrHtml = "";
            if (null != htmlCode && 0 != htmlCode.Length)
            {
                StrHtml = System.Text.RegularExpressions.Regex.Replace(htmlCode, "<[^>]+>", string.Empty,
                  System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline);    //去除HTML标记 

                //进一步的方式来去除一些实体、空格之类的 
                StrHtml = MelraNor.Common.StringUtil.TBCode(StrHtml);
                StrHtml = StrHtml.Replace("'", "");
                StrHtml = StrHtml.Replace("\"", "");
                StrHtml = StrHtml.Replace("\r\n", " ");
                StrHtml = StrHtml.Replace("\r", " ");
                StrHtml = StrHtml.Replace("\n", " ");
                StrHtml = StrHtml.Replace("nbsp;", " ");    //特殊的空格 
                // Every character other than ASCII letters, digits and CJK characters from 一 to 龥
                // becomes a space, and the next line collapses whitespace runs, leaving a
                // space-separated word list such as "Hello 世界 2024".
                StrHtml = new Regex(@"[^a-zA-Z0-9一-龥]").Replace(StrHtml, " ");
                StrHtml = new Regex(@"[\s]+").Replace(StrHtml, " ");  //匹配HTML中的空白符，包括空格、tab等

                return StrHtml;     //返回值 
            }

            //若为空，则返回空 
            return string.Empty;

        }

        /// <summary>
        /// 得到网页内容方法一
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetHtml(string url)
        {
            return GetHtml(url, null);
        }
        public static string GetHtml(string url, Encoding encoding)
        {
            //只抓取外部网站的http、https地址，不抓取本机和内网地址
            Uri uri = new Uri(url);
            // A relative or malformed URL already throws in new Uri; other schemes and hosts that
            // resolve to a local address throw WebException, which MainPage treats as an
            // unreachable site.
            if ((uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) || IsInnerHost(uri.DnsSafeHost))
                throw new WebException("不能抓取本机或内网地址：" + url);
            WebClient wb = new WebClient();
            byte[] bt = wb.DownloadData(url);
            //如果不指定编码则先获取返回的页面编码，再对返回的页面字节流作对应的转换
            if (encoding == null)
            {
                // The bytes are first read as UTF-8 only to find a charset declaration, and that
                // string is also the result when no other encoding is named.
                string str = Encoding.UTF8.GetString(bt);
                //页面指定的编码
                encoding = GetEncoding(str);
                //如果为空或者是UTF-8则直接返回Encoding.UTF8.GetString(bt)
                if (encoding == null || encoding == Encoding.UTF8)
                {
                    return str;
                }
                else//C#以Unicode编码存储字符，再还原为指定的编码显示
                {
                    return encoding.GetString(bt);
                }
            }
            else
            {
                return encoding.GetString(bt);
            }
        }

        /// <summary>
        /// 得到网页的编码
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static Encoding GetEncoding(string html)
        {
            string pattern = @"(?i)\bcharset=(?<charset>[-a-zA-Z_0-9]+)";
            string charset = Regex.Match(html, pattern).Groups["charset"].Value;
            try
            {
                // With no match the name is empty; an empty or unknown name makes
                // Encoding.GetEncoding throw ArgumentException, turned into null here so GetHtml
                // keeps its UTF-8 text.
                return Encoding.GetEncoding(charset);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// 是否本机或内网地址（Web.config 中 AllowFetchHosts 列出的主机除外）
        /// </summary>
        /// <param name="host">主机名或IP</param>
        /// <returns></returns>
        private static bool IsInnerHost(string host)
        {
            // Both the setting and the host are wrapped in commas so only whole entries match:
            // a.com in x.com,a.com is allowed but b.a.com is not; a missing setting lets no host
            // out early.
            string allowHosts = "," + System.Configuration.ConfigurationManager.AppSettings["AllowFetchHosts"] + ",";
            if (allowHosts.Contains("," + host + ","))
                return false;
            // Every resolved address is checked and a single local one rejects the host; a name
            // that cannot be resolved throws out of Dns.GetHostAddresses.
            foreach (IPAddress address in Dns.GetHostAddresses(host))
            {
                IPAddress ip = address.IsIPv4MappedToIPv6 ? address.MapToIPv4() : address;
                byte[] b = ip.GetAddressBytes();
                // IPv6 checks cover loopback, link-local, site-local, the unspecified address and
                // fc00::/7 (first byte 0xfc or 0xfd); IPv4 checks cover 0/8, 10/8, 127/8,
                // 169.254/16, 172.16/12 (second byte 16 to 31), 192.168/16 and 100.64/10 (second
                // byte 64 to 127).
                if (IPAddress.IsLoopback(ip) || ip.IsIPv6LinkLocal || ip.IsIPv6SiteLocal || ip.Equals(IPAddress.IPv6Any)
                    || (b.Length == 16 && (b[0] & 0xfe) == 0xfc)
                    || (b.Length == 4 && (b[0] == 0 || b[0] == 10 || b[0] == 127 || (b[0] == 169 && b[1] == 254)
                        || (b[0] == 172 && (b[1] & 0xf0) == 16) || (b[0] == 192 && b[1] == 168) || (b[0] == 100 && (b[1] & 0xc0) == 64))))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 获得标题
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static string GetTitle(string html)
        {
            string pattern = @"(?si)<title(?:\s+(?:""[^""]*""|'[^']*'|[^""'>])*)?>(?<title>.*?)</title>";
            return Regex.Match(html, pattern).Groups["title"].Value.Trim();
        }

        public static string getTitle(string html)
        {
            string title = "";
            // Unlike GetTitle, only a bare <title> tag matches, the title must sit on one line,
            // and the result is not trimmed.
            string titlereg = @"<title>(.*?)</title>";
            title = Regex.Match(html, titlereg, RegexOptions.IgnoreCase).Groups[1].Value;
            return title;
        }
    }
}
