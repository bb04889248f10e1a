/*
 * Downloads a page as text, decoding it with a charset taken first from the Content-Type response
 * header and otherwise from the first charset= in the body. DecodeData sends its own request and
 * reads the whole body to find that name. GetHtml then requests the same URL again and decodes the
 * second response with the name found, falling back to Encoding.Default when it is empty.
 */
using System;
using System.Web;
using System.Net;
using System.IO;

namespace MelraNor.BasePage
{
    /// <summary>
    /// 根据一定的条件来抓取网页数据
    /// </summary>
    public class HttpWebRequestGetDate
    {
        /// <summary>
        /// 默认的构造方法
        /// </summary>
        public HttpWebRequestGetDate()
        {
        }


        /// <summary>
        /// 获取HTML的源码内容，不包括相应的Css文件和Js文件
        /// </summary>
        /// <param name="url">传递来的URL的值</param>
        /// <returns></returns>
        public static string GetHtml(string url)
        {
            //必须判断传递来的值 
            if (!url.StartsWith("http://"))
            {
                url = "http://" + url;
            }

            string Encoding = DecodeData(url);  //获取网页编码
            HttpWebRequest urequest = (HttpWebRequest)WebRequest.Create(url);
            // Applies only to this request; the one sent in DecodeData keeps the default timeout.
            urequest.Timeout = 30000;                   //请求超时30秒  
            urequest.Headers.Set("Pragma", "no-cache"); //协议头的设置 

            HttpWebResponse uresponse = (HttpWebResponse)urequest.GetResponse();
            Stream stream = uresponse.GetResponseStream();              //取得response的输出流  
            System.Text.Encoding myEncoding;
            // The found name is upper-cased before lookup; a name Encoding.GetEncoding does not
            // know throws ArgumentException out of GetHtml.
            if (Encoding != string.Empty)
                myEncoding = System.Text.Encoding.GetEncoding(Encoding.ToUpper());
            else
                myEncoding = System.Text.Encoding.Default;              //网页编码  
            StreamReader streamReader = new StreamReader(stream, myEncoding);//读取流中的信息  
            //得到网页的源代码 
            string HtmlCode = streamReader.ReadToEnd();

            //释放资源 
            streamReader.Close();
            streamReader.Dispose();

            return HtmlCode;   //返回得到的值 
        }

        /// <summary>
        /// 获取Encoding值的方法
        /// </summary>
        /// <param name="Url">传来的URL值</param>
        /// <returns></returns>
        private static string DecodeData(string Url)
        {
            //返回值的初始化 
            string Encoding = string.Empty;

            //第一种情况：HttpWebResponse的content-type表头 
            string ContentType;  //首先取得头信息 

            //获取HttpWebResponse的方式 
            WebRequest webrequest = WebRequest.Create(Url);
            WebResponse webresponse = webrequest.GetResponse();

            ContentType = webresponse.Headers["content-type"];

            //下面这块代码是得到头信息里的内容 
            if (ContentType != null)
            {
                int myi = ContentType.IndexOf("charset=");
                if (myi != -1)
                {
                    // Everything after charset= is taken, so "text/html; charset=utf-8" gives
                    // utf-8.
                    Encoding = ContentType.Substring(myi + 8);
                }
            }

            //第二种情况：Meta元素的http-equiv属性 
            MemoryStream memoryStream = new MemoryStream();
            int byteSize;
            // The body is copied into memory in 1 KB chunks so it can be read again from the start
            // for the meta search.
            byte[] tempBytes = new byte[1024];
            Stream stream = webresponse.GetResponseStream();
            //取得流信息
            byteSize = stream.Read(tempBytes, 0, tempBytes.Length);
            while (byteSize > 0)
            {
                //写入信息
                memoryStream.Write(tempBytes, 0, byteSize);
                byteSize = stream.Read(tempBytes, 0, tempBytes.Length);
            }
            stream.Close();


            //第二种方式取得页面的内容 
            if (string.IsNullOrEmpty(Encoding))
            {
                //设置流的起始位置
                memoryStream.Seek(0, SeekOrigin.Begin);
                // ASCII decoding is enough to find charset= and a name made of ASCII characters;
                // other bytes turn into question marks.
                StreamReader read = new StreamReader(memoryStream, System.Text.Encoding.ASCII);
                //读取页面内容，得到全部文本
                string htmlString = read.ReadToEnd();

                //获取的HTML不为空的情况下 
                if (htmlString != null)
                {
                    int CharsetIndex = htmlString.IndexOf("charset=");
                    int EndIndex = -1;  //初始化值 

                    //得到Charset字符 

                    if (CharsetIndex != -1)
                    {
                        EndIndex = htmlString.IndexOf("\"", CharsetIndex);  //取得"结束符 

                        if (EndIndex != -1)
                        {
                            int mystart = CharsetIndex + 8;  //其中charset=的长度是8 
                            // The Substring length includes the closing quote, which TrimEnd
                            // removes again along with any >: in <meta content="text/html;
                            // charset=gbk"> the slice is gbk" and the result is gbk.
                            Encoding = htmlString.Substring(mystart, EndIndex - mystart + 1).TrimEnd(new char[] { '>', '"' });
                        }
                    }
                }
            }

            return Encoding;   //返回的Encoding值 

        }
    }
}
