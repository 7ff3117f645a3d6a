// 替身：支付宝当面付 SDK 示例里的 Config（AliPay.Config）。各值取自程序配置 appSettings（AliPay.serverUrl 等），没有配置时为空串。
using System.Configuration;

namespace AliPay
{
    /// <summary>
    /// 支付宝接口配置
    /// </summary>
    public static class Config
    {
        public static string serverUrl = Setting("serverUrl");
        public static string appId = Setting("appId");
        public static string merchant_private_key = Setting("merchant_private_key");
        public static string alipay_public_key = Setting("alipay_public_key");
        public static string version = Setting("version", "1.0");
        public static string sign_type = Setting("sign_type", "RSA2");
        public static string charset = Setting("charset", "utf-8");

        private static string Setting(string name, string defaultValue = "")
        {
            string value = ConfigurationManager.AppSettings["AliPay." + name];
            return value ?? defaultValue;
        }
    }
}
