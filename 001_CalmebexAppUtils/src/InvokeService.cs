using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using Calmebex.AppUtils.Logging;
using LitJson;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 同步调用后台 Carpa ajax 服务：以 JSON 为请求体 POST 到 {ServiceUrl}CarpaServer/CarpaServer.Pos.服务.ajax/方法，
    /// 返回响应的原始文本
    /// </summary>
    public static class InvokeService
    {
        private const string UserAgent = " Mozilla/4.0(POS)";

        /// <summary>
        /// 同步请求服务。失败时 Status 为 false，ErrMsg 为异常信息
        /// </summary>
        public static HttpRequestResult<T, string> ServiceRequest<T>(ServiceRequestParams reParams)
        {
            HttpRequestResult<T, string> result = new HttpRequestResult<T, string>();
            try
            {
                HttpWebRequest request = CreateWebRequest(reParams);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    result.myCookieContainer = request.CookieContainer;
                    result.Value = (T)(object)ReadResponse(response);
                    result.Status = true;
                    result.ErrMsg = string.Empty;
                }
            }
            catch (Exception e)
            {
                if (!(reParams.IgnoreConnectionFalied && e is WebException))
                    Log.Error("请求服务失败：" + reParams.Address, e);
                result.Status = false;
                result.ErrMsg = e.Message;
            }
            return result;
        }

        /// <summary>
        /// 同步请求服务，返回响应文本
        /// </summary>
        /// <param name="serviceUrl">服务根地址，以 / 结尾</param>
        /// <param name="method">服务.ajax/方法，例如 PosLoginService.ajax/ExitLogin</param>
        /// <param name="json">请求体</param>
        public static string WebServiceRequest(string serviceUrl, string method, string json)
        {
            HttpWebRequest request = CreateWebRequest(string.Format("{0}CarpaServer/CarpaServer.Pos.{1}", serviceUrl, method), json, 30000, false);
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                return ReadResponse(response);
            }
        }

        /// <summary>
        /// 创建已写好请求体的 POST 请求
        /// </summary>
        public static HttpWebRequest CreateWebRequest(ServiceRequestParams reParams)
        {
            string json = reParams.MethodParams == null ? string.Empty : reParams.MethodParams.ToJson();
            return CreateWebRequest(reParams.Address, json, reParams.Timeout, reParams.KeepAlive);
        }

        private static HttpWebRequest CreateWebRequest(string address, string json, int timeout, bool keepAlive)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
            request.Method = "POST";
            request.ContentType = "application/json; charset=utf-8";
            request.UserAgent = UserAgent;
            request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate");
            request.KeepAlive = keepAlive;
            request.Timeout = timeout;
            request.ReadWriteTimeout = timeout;
            request.CookieContainer = new CookieContainer();
            byte[] body = Encoding.UTF8.GetBytes(json ?? string.Empty);
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            return request;
        }

        private static string ReadResponse(HttpWebResponse response)
        {
            Stream stream = response.GetResponseStream();
            string encoding = (response.ContentEncoding ?? string.Empty).ToLower();
            if (encoding.Contains("gzip"))
                stream = new GZipStream(stream, CompressionMode.Decompress);
            else if (encoding.Contains("deflate"))
                stream = new DeflateStream(stream, CompressionMode.Decompress);
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 组成 HttpRequestResult 形式的 JSON：{"Status":..,"Value":内容,"ErrMsg":信息}
        /// </summary>
        /// <param name="status">是否成功</param>
        /// <param name="message">错误信息，或异常（取其 Message）</param>
        /// <param name="content">服务器返回的内容</param>
        public static JsonData RetrunString(bool status, object message, string content)
        {
            Exception exception = message as Exception;
            JsonData data = new JsonData();
            data["Status"] = status;
            data["Value"] = content;
            data["ErrMsg"] = exception != null ? exception.Message : Convert.ToString(message);
            return data;
        }
    }
}
