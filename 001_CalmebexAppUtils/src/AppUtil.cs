using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using Calmebex.AppUtils.Logging;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 常用方法
    /// </summary>
    public static class AppUtil
    {
        /// <summary>
        /// 微信退款服务地址（后加 transaction_id=...&amp;out_trade_no=... 参数）
        /// </summary>
        public static string WxOutMoneyAddress
        {
            get { return string.Format("{0}wxpay/refund?", Settings.ServiceUrl); }
        }

        /// <summary>
        /// 条件成立时以 message 抛出异常，由调用方捕获后提示
        /// </summary>
        public static void CheckError(bool condition, string message)
        {
            if (condition)
                throw new Exception(message);
        }

        /// <summary>
        /// 字符串（UTF-8）的 MD5，32 位大写十六进制
        /// </summary>
        public static string GetMd5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// GZip 压缩
        /// </summary>
        public static byte[] ComPress(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress, true))
                {
                    zip.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 解压 ComPress 压缩的数据流；数据不是 GZip 格式时返回 null
        /// </summary>
        public static byte[] Decompress(Stream stream)
        {
            try
            {
                using (GZipStream zip = new GZipStream(stream, CompressionMode.Decompress, true))
                using (MemoryStream ms = new MemoryStream())
                {
                    zip.CopyTo(ms);
                    return ms.ToArray();
                }
            }
            catch (InvalidDataException e)
            {
                Log.Error("解压数据失败", e);
                return null;
            }
        }

        /// <summary>
        /// 启动程序目录下的升级程序 PosLiveUpdate.exe
        /// </summary>
        public static void RunPosLiveUpdateExe()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosLiveUpdate.exe");
            ProcessStartInfo info = new ProcessStartInfo(path);
            info.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            info.UseShellExecute = false;
            Process.Start(info);
        }
    }
}
