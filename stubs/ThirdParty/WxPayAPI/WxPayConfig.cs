// 替身：微信支付 SDK 的配置类 WxPayConfig（服务商模式）。各值取自程序配置 appSettings（WxPay.APPID 等），没有配置时为空串。
using System.Configuration;

namespace Calmebex.WxPayAPI
{
    /// <summary>
    /// 微信支付配置
    /// </summary>
    public static class WxPayConfig
    {
        /// <summary>
        /// 子商户号
        /// </summary>
        public static string SUBMCHID = ConfigurationManager.AppSettings["WxPay.SUBMCHID"] ?? string.Empty;
    }
}
