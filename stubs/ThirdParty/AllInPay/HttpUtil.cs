// 替身：通联/富友 SDK 的 HTTP 工具 HttpUtil。按表单 POST 到配置的接口地址（本地为 stubs/PosServer），返回应答正文。
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace Calmebex.PosUI.AllInPay
{
    public static class HttpUtil
    {
        private static string BuildForm(Dictionary<string, string> param, Encoding encoding)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> item in param)
            {
                if (sb.Length > 0) sb.Append('&');
                sb.Append(item.Key).Append('=').Append(HttpUtility.UrlEncode(item.Value ?? string.Empty, encoding));
            }
            return sb.ToString();
        }

        private static string Post(string url, string body, Encoding encoding)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded;charset=" + encoding.WebName;
            request.Timeout = 30000;
            byte[] data = encoding.GetBytes(body);
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
                stream.Write(data, 0, data.Length);
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// 表单 POST，返回应答正文（JSON）
        /// </summary>
        public static string CreatePostHttpResponse(string url, Dictionary<string, string> param, Encoding encoding)
        {
            return Post(url, BuildForm(param, encoding), encoding);
        }

        /// <summary>
        /// 富友表单 POST，应答正文写入 result；连接失败时 result 留空（调用方按网络不通处理）
        /// </summary>
        public static void Fy_CreatePostHttpResponse(string url, Dictionary<string, string> param, StringBuilder result)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> item in param)
            {
                if (sb.Length > 0) sb.Append('&');
                sb.Append(item.Key).Append('=').Append(item.Value);
            }
            try
            {
                result.Append(Post(url, sb.ToString(), Encoding.UTF8));
            }
            catch (WebException)
            {
            }
            catch (UriFormatException)
            {
            }
        }
    }
}
