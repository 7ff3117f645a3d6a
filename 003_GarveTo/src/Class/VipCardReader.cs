/*
 * Wraps a serial or USB card reader for the POS host so it can read and write only the member card
 * number. The constructor fixes the reader type string and port settings, and each call switches
 * on that string to pick the matching FactoryClass method. An unknown type gives an empty string,
 * or false with a message. Factory text is turned into plain results: reads drop a "wrong@"
 * failure or a "right@@" prefix, and writes split at '@' into a status and a message. It also
 * keeps an IObjectSafety option mask that the host can query and change.
 */
using System;
using GarveTo.InterFace;

namespace GarveTo.Class
{
    /// <summary>
    /// 会员卡读写组件对宿主（POS）公开的类：按读卡器类型选用 FactoryClass 中的读写方法，
    /// 只读写会员卡号
    /// </summary>
    public class VipCardReader : IObjectSafety
    {
        private readonly FactoryClass factory;
        private readonly string readCardType;
        private readonly int port;
        private readonly int baud;
        private readonly int beep;

        /// <summary>
        /// 创建读写组件
        /// </summary>
        /// <param name="readCardType">读卡器类型：MWURF35、RD、RF、RF330</param>
        /// <param name="port">串口号</param>
        /// <param name="baud">波特率</param>
        /// <param name="beep">读卡时是否鸣叫（1 鸣叫）</param>
        public VipCardReader(string readCardType, int port, int baud, int beep)
        {
            this.readCardType = readCardType;
            this.port = port;
            this.baud = baud;
            this.beep = beep;
            // The factory gets the same type string that drives every switch below.
            factory = new FactoryClass(readCardType);
        }

        /// <summary>
        /// 读卡器状态（版本）文字，空串表示没有设备
        /// </summary>
        public string InitDevice()
        {
            switch (readCardType)
            {
                case "MWURF35":
                    return factory.InitVipInfoMw(beep);
                case "RD":
                    return factory.InitVipInfoRD(port, baud, beep);
                case "RF":
                    return factory.InitVipInfoRF(beep);
                case "RF330":
                    return factory.InitVipInfoRF330(port, baud, beep);
                default:
                    return "";
            }
        }

        /// <summary>
        /// 读出卡上的会员卡号；没有卡或读卡失败时返回空串
        /// </summary>
        public string ReadVipCode()
        {
            string result;
            switch (readCardType)
            {
                // MWURF35 and RF share one read method, although their write methods differ.
                case "MWURF35":
                case "RF":
                    result = factory.GetMWVipInfo();
                    break;
                case "RD":
                    result = factory.GetRDVipInfo(port, baud, beep);
                    break;
                case "RF330":
                    result = factory.GetRF330VipInfo(port, baud, beep);
                    break;
                default:
                    return "";
            }
            // Null, empty or "wrong@…" text all mean no card or a failed read, and each is
            // reported as an empty string.
            if (string.IsNullOrEmpty(result) || result.StartsWith("wrong@"))
            {
                return "";
            }
            // The prefix is 7 characters. For example, "right@@8801\0\0" becomes "8801" after the
            // trim below; text without the prefix is only trimmed.
            if (result.StartsWith("right@@"))
            {
                result = result.Substring(7);
            }
            return result.Trim('\0', ' ');
        }

        /// <summary>
        /// 把会员卡号写入卡中
        /// </summary>
        /// <param name="vipCode">会员卡号</param>
        /// <param name="message">失败时的原因</param>
        public bool WriteVipCode(string vipCode, out string message)
        {
            string result;
            switch (readCardType)
            {
                case "MWURF35":
                    result = factory.SetMWVipInfo(vipCode);
                    break;
                case "RF":
                    result = factory.SetRFVipInfo(vipCode);
                    break;
                case "RD":
                    result = factory.SetRDVipInfo(vipCode, port, baud);
                    break;
                case "RF330":
                    result = factory.SetRF330VipInfo(vipCode, port, baud);
                    break;
                default:
                    message = "未设置读卡器类型！";
                    return false;
            }
            // For example, "wrong@no card" gives status "wrong" and message "no card", so the
            // method returns false. A null result becomes "", which fails and falls back to the
            // default message.
            string[] parts = (result ?? "").Split('@');
            message = parts.Length > 1 ? parts[1] : "";
            if (parts[0] == "right")
            {
                return true;
            }
            if (string.IsNullOrEmpty(message))
            {
                message = "写卡失败！";
            }
            return false;
        }

        public int GetInterfacceSafyOptions(ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions)
        {
            // 支持“脚本调用安全”与“初始化数据安全”
            pdwSupportedOptions = 3;
            // Reports the mask currently stored in safetyOptions, which starts at 3.
            pdwEnabledOptions = safetyOptions;
            return 0;
        }

        public int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionsSetMask, int dwEnabledOptions)
        {
            // Only the bits named in dwOptionsSetMask change, and only within the low two bits.
            // For example, with safetyOptions 3, mask 1 and enabled 0: (3 & ~1) | 0 = 2.
            safetyOptions = (safetyOptions & ~dwOptionsSetMask) | (dwEnabledOptions & dwOptionsSetMask & 3);
            return 0;
        }

        /// <summary>
        /// 宿主启用的安全选项
        /// </summary>
        private int safetyOptions = 3;
    }
}
