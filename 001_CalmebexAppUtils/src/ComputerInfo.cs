using System.Net.NetworkInformation;
using System.Text;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 本机信息
    /// </summary>
    public static class ComputerInfo
    {
        /// <summary>
        /// 第一块已启用的非回环网卡的物理地址，形如 00:1A:2B:3C:4D:5E；没有时返回空串
        /// </summary>
        public static string GetMacAddress()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback || nic.OperationalStatus != OperationalStatus.Up) continue;
                byte[] bytes = nic.GetPhysicalAddress().GetAddressBytes();
                if (bytes.Length == 0) continue;
                StringBuilder mac = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    if (i > 0) mac.Append(':');
                    mac.Append(bytes[i].ToString("X2"));
                }
                return mac.ToString();
            }
            return string.Empty;
        }
    }
}
