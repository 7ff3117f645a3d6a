using LitJson;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 服务请求参数
    /// </summary>
    public class ServiceRequestParams
    {
        private int timeout = 30000;

        /// <summary>
        /// 完整的服务地址：{ServiceUrl}CarpaServer/CarpaServer.Pos.服务.ajax/方法
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 方法参数，键为服务方法的参数名；以 JSON 作为请求体
        /// </summary>
        public JsonData MethodParams { get; set; }

        /// <summary>
        /// 超时（毫秒）
        /// </summary>
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        /// <summary>
        /// 是否保持 http 连接
        /// </summary>
        public bool KeepAlive { get; set; }

        /// <summary>
        /// 连接失败时不记录错误日志（调用方自己提示）
        /// </summary>
        public bool IgnoreConnectionFalied { get; set; }
    }
}
