// 替身：通联/富友/支付通（易支付）SDK 的配置类 AllInPayConfig、AppConstants、FyConstants、ZFTConfig。
// 各值取自程序配置 appSettings（键名 "AllInPay.<字段名>"），没有配置时为下面的默认值；
// AppConstants.API_URL 为空时由程序（PayBalanceHelper）指向后台服务地址 {ServiceUrl}allinpay，即 stubs/PosServer。
using System.Configuration;

namespace Calmebex.PosUI.AllInPay
{
    internal static class Settings
    {
        internal static string Get(string name, string defaultValue)
        {
            return ConfigurationManager.AppSettings["AllInPay." + name] ?? defaultValue;
        }
    }

    /// <summary>
    /// 易支付通道配置
    /// </summary>
    public static class AllInPayConfig
    {
        /// <summary>
        /// 通道：1 富友，4 支付通，2 通联（无机构号），其它 通联（带机构号）
        /// </summary>
        public static string DJTD = Settings.Get("DJTD", "3");

        /// <summary>
        /// 支付信息ID
        /// </summary>
        public static string pid = Settings.Get("pid", "");
    }

    /// <summary>
    /// 通联接口常量
    /// </summary>
    public static class AppConstants
    {
        public static string CUSID = Settings.Get("CUSID", "");
        public static string APPID = Settings.Get("APPID", "");
        public static string APIVERSION = Settings.Get("APIVERSION", "11");
        public static string ORGID = Settings.Get("ORGID", "");
        public static string APPKEY = Settings.Get("APPKEY", "");
        public static string POSNO = Settings.Get("POSNO", "");
        /// <summary>
        /// 接口地址（不以 / 结尾）
        /// </summary>
        public static string API_URL = Settings.Get("API_URL", "");
    }

    /// <summary>
    /// 富友接口常量
    /// </summary>
    public static class FyConstants
    {
        public static string ins_cd = Settings.Get("ins_cd", "");
        public static string term_id = Settings.Get("term_id", "");
        public static string reserved_terminal_inf = Settings.Get("reserved_terminal_inf", "11");
        public static string term_ip = Settings.Get("term_ip", "127.0.0.1");
        public static string charset = Settings.Get("charset", "GBK");
        public static string fuiou_22_url = Settings.Get("fuiou_22_url", "");
        public static string fuiou_23_url = Settings.Get("fuiou_23_url", "");
        public static string fuiou_24_url = Settings.Get("fuiou_24_url", "");

        /// <summary>
        /// 签名密钥
        /// </summary>
        public static string key = Settings.Get("fy_key", "");

        /// <summary>
        /// 按支付信息ID取商户号
        /// </summary>
        public static string GetMchnt_cd(string payinfoid)
        {
            return Settings.Get("mchnt_cd." + payinfoid, Settings.Get("mchnt_cd", ""));
        }
    }

    /// <summary>
    /// 支付通配置
    /// </summary>
    public static class ZFTConfig
    {
        /// <summary>
        /// 按支付信息ID取接入方业务模块ID
        /// </summary>
        public static string Getbusiness_id(string payinfoid)
        {
            return Settings.Get("business_id." + payinfoid, Settings.Get("business_id", ""));
        }
    }
}
