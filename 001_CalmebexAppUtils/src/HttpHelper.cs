using System;
using System.IO;
using System.Net;
using System.Text;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 请求参数
    /// </summary>
    public class HttpItem
    {
        private string method = "GET";
        private Encoding encoding = Encoding.UTF8;

        /// <summary>
        /// 请求地址（必需）
        /// </summary>
        public string URL { get; set; }

        /// <summary>
        /// GET / POST，默认 GET
        /// </summary>
        public string Method
        {
            get { return method; }
            set { method = value; }
        }

        /// <summary>
        /// 响应文本的编码，默认 UTF-8
        /// </summary>
        public Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }
    }

    /// <summary>
    /// 请求结果
    /// </summary>
    public class HttpResult
    {
        /// <summary>
        /// 响应文本；请求失败且没有响应时为异常信息
        /// </summary>
        public string Html { get; set; }

        public HttpStatusCode StatusCode { get; set; }
    }

    /// <summary>
    /// 简单的 http 请求
    /// </summary>
    public class HttpHelper
    {
        public HttpResult GetHtml(HttpItem item)
        {
            HttpResult result = new HttpResult();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(item.URL);
                request.Method = item.Method;
                if (string.Equals(item.Method, "POST", StringComparison.OrdinalIgnoreCase))
                    request.ContentLength = 0;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    Read(response, item, result);
                }
            }
            catch (WebException e)
            {
                HttpWebResponse response = e.Response as HttpWebResponse;
                if (response == null)
                {
                    result.Html = e.Message;
                }
                else
                {
                    using (response)
                        Read(response, item, result);
                }
            }
            return result;
        }

        private static void Read(HttpWebResponse response, HttpItem item, HttpResult result)
        {
            result.StatusCode = response.StatusCode;
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), item.Encoding ?? Encoding.UTF8))
            {
                result.Html = reader.ReadToEnd();
            }
        }
    }
}
