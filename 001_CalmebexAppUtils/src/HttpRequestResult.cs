using System.Net;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 服务请求结果。Status 为 false 表示请求失败，ErrMsg 为原因；Value 为服务器返回的原始文本
    /// </summary>
    public struct HttpRequestResult<TValue, TErrMsg>
    {
        public bool Status { get; set; }

        public TValue Value { get; set; }

        public TErrMsg ErrMsg { get; set; }

        public CookieContainer myCookieContainer { get; set; }
    }
}
