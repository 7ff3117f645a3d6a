using System;
using System.Net;
using Calmebex.Enums;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 联网状态
    /// </summary>
    public static class NetWork
    {
        private const int ProbeTimeout = 3000;

        /// <summary>
        /// 系统当前的联网状态（联机 / 单机）
        /// </summary>
        public static NetWorkStatus SystemNetWorkStatus { get; set; }

        /// <summary>
        /// 用户手工切换的状态
        /// </summary>
        public static NetWorkStatus LocalStatusSwitch { get; set; }

        /// <summary>
        /// 处于联机状态且后台服务可以连通
        /// </summary>
        public static bool IsNetWorking
        {
            get { return SystemNetWorkStatus == NetWorkStatus.Online && CheckIsOnline(Settings.ServiceUrl); }
        }

        /// <summary>
        /// 向服务地址发一个 GET 请求，收到任何 HTTP 应答即认为服务可以连通
        /// </summary>
        public static bool CheckIsOnline(string url)
        {
            if (string.IsNullOrEmpty(url)) return false;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Timeout = ProbeTimeout;
                request.KeepAlive = false;
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException e)
            {
                if (e.Response != null)
                {
                    e.Response.Close();
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
