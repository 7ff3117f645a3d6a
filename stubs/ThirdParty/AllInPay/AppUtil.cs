// 替身：通联 SDK 的签名工具 AppUtil（MD5）与 AppUtil_RSA（RSA，密钥取自 appSettings "AllInPay.RSA_PRIVATE_KEY"/"AllInPay.RSA_PUBLIC_KEY"，XML 格式），
// 以及富友 SDK 的 FyUtils（签名、URL 编码）。
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace Calmebex.PosUI.AllInPay
{
    /// <summary>
    /// 通联 MD5 签名
    /// </summary>
    public static class AppUtil
    {
        /// <summary>
        /// 参数按键名排序，拼成 k=v&amp;…（含 key=appkey），取 MD5 大写十六进制
        /// </summary>
        public static string signParam(Dictionary<string, string> param, string appkey)
        {
            SortedDictionary<string, string> sorted = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (KeyValuePair<string, string> item in param)
                sorted[item.Key] = item.Value;
            sorted["key"] = appkey;
            return Md5(Join(sorted), Encoding.UTF8).ToUpper();
        }

        internal static string Join(IEnumerable<KeyValuePair<string, string>> sorted)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> item in sorted)
            {
                if (string.IsNullOrEmpty(item.Value))
                    continue;
                if (sb.Length > 0) sb.Append('&');
                sb.Append(item.Key).Append('=').Append(item.Value);
            }
            return sb.ToString();
        }

        internal static string Md5(string text, Encoding encoding)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(encoding.GetBytes(text));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }

    /// <summary>
    /// 通联 RSA 签名
    /// </summary>
    public static class AppUtil_RSA
    {
        private static string Payload(Dictionary<string, string> param)
        {
            SortedDictionary<string, string> sorted = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (KeyValuePair<string, string> item in param)
            {
                if (item.Key != "sign")
                    sorted[item.Key] = item.Value;
            }
            return AppUtil.Join(sorted);
        }

        private static RSACryptoServiceProvider Key(string name)
        {
            string xml = Settings.Get(name, "");
            if (string.IsNullOrEmpty(xml))
                throw new InvalidOperationException("未配置通联 RSA 密钥：AllInPay." + name);
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(xml);
            return rsa;
        }

        /// <summary>
        /// 用商户私钥签名（SHA1withRSA，Base64）
        /// </summary>
        public static string signParam(Dictionary<string, string> param)
        {
            using (RSACryptoServiceProvider rsa = Key("RSA_PRIVATE_KEY"))
            {
                byte[] sign = rsa.SignData(Encoding.UTF8.GetBytes(Payload(param)), new SHA1CryptoServiceProvider());
                return Convert.ToBase64String(sign);
            }
        }

        /// <summary>
        /// 用通联公钥验签
        /// </summary>
        public static bool validSign(Dictionary<string, string> param)
        {
            string sign;
            if (!param.TryGetValue("sign", out sign) || string.IsNullOrEmpty(sign))
                return false;
            using (RSACryptoServiceProvider rsa = Key("RSA_PUBLIC_KEY"))
            {
                return rsa.VerifyData(Encoding.UTF8.GetBytes(Payload(param)), new SHA1CryptoServiceProvider(), Convert.FromBase64String(sign));
            }
        }
    }

    /// <summary>
    /// 富友签名与编码
    /// </summary>
    public static class FyUtils
    {
        /// <summary>
        /// 除 sign 与 reserved_ 开头的字段外，按键名排序拼成 k=v&amp;…，加 &amp;key=密钥，取 MD5
        /// </summary>
        public static string getSign(Dictionary<string, string> param)
        {
            SortedDictionary<string, string> sorted = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (KeyValuePair<string, string> item in param)
            {
                if (item.Key == "sign" || item.Key.StartsWith("reserved_"))
                    continue;
                sorted[item.Key] = item.Value ?? string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> item in sorted)
                sb.Append(item.Key).Append('=').Append(item.Value).Append('&');
            sb.Append("key=").Append(FyConstants.key);
            return AppUtil.Md5(sb.ToString(), Encoding.GetEncoding(FyConstants.charset));
        }

        public static string UrlEncode(string text, Encoding encoding)
        {
            return HttpUtility.UrlEncode(text, encoding);
        }
    }
}
