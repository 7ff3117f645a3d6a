// 设备替身：代替会员卡读写器厂商驱动（明华 mwrf32.dll、Mwic_32.dll、RF330 驱动、mwhrf_bj.dll 的 USB 接口）的 P/Invoke 类
// CardMHNewClass、RDNewClass、RF330Class、common、mifareone。
// 没有读卡器时，用程序目录下的 GarveToCard.txt 模拟放在读卡器上的一张卡：文件存在即“有卡”，
// 文件内每行 “B块号=十六进制” 为 M1 卡的 16 字节块，“E偏移=十六进制” 为 SLE4442 卡的存储区。
// 写卡操作写回该文件（即记录发给设备的内容）；测试或使用者可预先写入该文件来模拟刷卡。
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GarveTo.Class
{
    /// <summary>
    /// 模拟卡（GarveToCard.txt）
    /// </summary>
    internal static class EmulatedCard
    {
        private static readonly object locker = new object();

        internal static string FileName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GarveToCard.txt"); }
        }

        internal static bool Present
        {
            get { return File.Exists(FileName); }
        }

        private static Dictionary<string, byte[]> Load()
        {
            Dictionary<string, byte[]> data = new Dictionary<string, byte[]>();
            foreach (string line in File.ReadAllLines(FileName))
            {
                int i = line.IndexOf('=');
                if (i <= 0) continue;
                data[line.Substring(0, i).Trim()] = FromHex(line.Substring(i + 1).Trim());
            }
            return data;
        }

        private static void Save(Dictionary<string, byte[]> data)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in data)
            {
                sb.AppendLine(item.Key + "=" + ToHex(item.Value));
            }
            File.WriteAllText(FileName, sb.ToString());
        }

        /// <summary>
        /// 读 M1 块（16 字节），卡不在时返回 1
        /// </summary>
        internal static short ReadBlock(int block, byte[] buffer)
        {
            lock (locker)
            {
                if (!Present) return 1;
                byte[] value;
                if (!Load().TryGetValue("B" + block, out value)) value = new byte[16];
                Array.Clear(buffer, 0, Math.Min(16, buffer.Length));
                Array.Copy(value, buffer, Math.Min(Math.Min(16, value.Length), buffer.Length));
                return 0;
            }
        }

        /// <summary>
        /// 写 M1 块，不足 16 字节补 0，超出截断
        /// </summary>
        internal static short WriteBlock(int block, byte[] data)
        {
            lock (locker)
            {
                if (!Present) return 1;
                Dictionary<string, byte[]> card = Load();
                byte[] value = new byte[16];
                Array.Copy(data, value, Math.Min(16, data.Length));
                card["B" + block] = value;
                Save(card);
                return 0;
            }
        }

        /// <summary>
        /// 读 SLE4442 存储区
        /// </summary>
        internal static short ReadMemory(int offset, int len, byte[] buffer)
        {
            lock (locker)
            {
                if (!Present) return 1;
                byte[] value;
                if (!Load().TryGetValue("E" + offset, out value)) value = new byte[len];
                Array.Clear(buffer, 0, Math.Min(len, buffer.Length));
                Array.Copy(value, buffer, Math.Min(Math.Min(len, value.Length), buffer.Length));
                return 0;
            }
        }

        /// <summary>
        /// 写 SLE4442 存储区
        /// </summary>
        internal static short WriteMemory(int offset, int len, byte[] data)
        {
            lock (locker)
            {
                if (!Present) return 1;
                Dictionary<string, byte[]> card = Load();
                byte[] value = new byte[len];
                Array.Copy(data, value, Math.Min(len, data.Length));
                card["E" + offset] = value;
                Save(card);
                return 0;
            }
        }

        /// <summary>
        /// 卡序列号：卡文件中的 “UID=” 行，没有时为 4 字节 01020304
        /// </summary>
        internal static byte[] Uid()
        {
            lock (locker)
            {
                byte[] value;
                if (Present && Load().TryGetValue("UID", out value)) return value;
                return new byte[] { 1, 2, 3, 4 };
            }
        }

        internal static byte[] FromHex(string hex)
        {
            byte[] result = new byte[hex.Length / 2];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return result;
        }

        internal static string ToHex(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data) sb.Append(b.ToString("X2"));
            return sb.ToString();
        }

        /// <summary>
        /// 两个十六进制字符合成一个字节（asc_hex/a_hex）
        /// </summary>
        internal static short AscToHex(byte[] asc, byte[] hex, int len)
        {
            for (int i = 0; i + 1 < len && i + 1 < asc.Length && i / 2 < hex.Length; i += 2)
            {
                hex[i / 2] = Convert.ToByte(Encoding.ASCII.GetString(asc, i, 2), 16);
            }
            return 0;
        }

        /// <summary>
        /// 一个字节展开为两个十六进制字符（hex_a）
        /// </summary>
        internal static short HexToAsc(byte[] hex, byte[] asc, int len)
        {
            for (int i = 0; i < len && i < hex.Length && i * 2 + 1 < asc.Length; i++)
            {
                byte[] text = Encoding.ASCII.GetBytes(hex[i].ToString("X2"));
                asc[i * 2] = text[0];
                asc[i * 2 + 1] = text[1];
            }
            return 0;
        }

        /// <summary>
        /// 设备状态/版本文字
        /// </summary>
        internal static short Status(byte[] buffer)
        {
            byte[] text = Encoding.ASCII.GetBytes("GarveTo stand-in");
            Array.Copy(text, buffer, Math.Min(text.Length, buffer.Length));
            return 0;
        }
    }

    /// <summary>
    /// 明华串口 M1 读写器（mwrf32.dll）替身
    /// </summary>
    internal static class CardMHNewClass
    {
        public static int rf_init(short port, int baud) { return 1; }
        public static short rf_exit(int icdev) { return 0; }
        public static short rf_get_status(int icdev, byte[] state) { return EmulatedCard.Status(state); }
        /// <summary>
        /// No sound is made here and msec is ignored; the vendor call drives the reader's buzzer.
        /// </summary>
        public static short rf_beep(int icdev, int msec) { return 0; }
        public static short rf_load_key(int icdev, int mode, int secnr, byte[] key) { return 0; }
        public static short rf_card(int icdev, int mode, byte[] snr)
        {
            if (!EmulatedCard.Present) return 1;
            byte[] uid = EmulatedCard.Uid();
            Array.Copy(uid, snr, Math.Min(uid.Length, snr.Length));
            return 0;
        }
        /// <summary>
        /// The key loaded by rf_load_key is ignored here, so authentication passes whenever
        /// GarveToCard.txt exists; on MIFARE Classic hardware it fails when the sector key does not
        /// match.
        /// </summary>
        public static short rf_authentication(int icdev, int mode, int secnr) { return (short)(EmulatedCard.Present ? 0 : 1); }
        public static short rf_read(int icdev, int adr, byte[] data) { return EmulatedCard.ReadBlock(adr, data); }
        public static short rf_write(int icdev, int adr, byte[] data) { return EmulatedCard.WriteBlock(adr, data); }
        public static short hex_a(byte[] hex, byte[] asc, int len) { return EmulatedCard.HexToAsc(hex, asc, len); }
    }

    /// <summary>
    /// 明华接触式 IC 卡（SLE4442，Mwic_32.dll）读写器替身
    /// </summary>
    internal static class RDNewClass
    {
        public static int ic_init(short port, int baud) { return 1; }
        public static int auto_init(short port, int baud) { return 1; }
        public static short ic_exit(int icdev) { return 0; }
        public static short srd_ver(int icdev, short len, byte[] ver) { return EmulatedCard.Status(ver); }
        public static short dv_beep(int icdev, short time) { return 0; }
        public static short get_status(int icdev, ref short state)
        {
            state = (short)(EmulatedCard.Present ? 1 : 0);
            return 0;
        }
        public static short asc_hex(byte[] asc, byte[] hex, int len) { return EmulatedCard.AscToHex(asc, hex, len); }
        public static short csc_4442(int icdev, short len, byte[] psc) { return (short)(EmulatedCard.Present ? 0 : 1); }
        public static short swr_4442(int icdev, short offset, short len, byte[] data) { return EmulatedCard.WriteMemory(offset, len, data); }
        public static short srd_4442(int icdev, short offset, short len, byte[] data) { return EmulatedCard.ReadMemory(offset, len, data); }
    }

    /// <summary>
    /// RF330 串口读写器替身
    /// </summary>
    internal static class RF330Class
    {
        public static int rf_init(short port, int baud) { return 1; }
        public static short rf_exit(int icdev) { return 0; }
        public static short rf_get_status(int icdev, byte[] state) { return EmulatedCard.Status(state); }
        public static short rf_beep(int icdev, int msec) { return 0; }
        public static short rf_reset(int icdev, int msec) { return 0; }
        public static short rf_request(int icdev, int mode, out ushort tagtype)
        {
            tagtype = 4;
            return (short)(EmulatedCard.Present ? 0 : 1);
        }
        public static short rf_anticoll(int icdev, int bcnt, out uint snr)
        {
            snr = BitConverter.ToUInt32(EmulatedCard.Uid(), 0);
            return (short)(EmulatedCard.Present ? 0 : 1);
        }
        public static short rf_select(int icdev, uint snr, out byte size)
        {
            size = 8;
            return (short)(EmulatedCard.Present ? 0 : 1);
        }
        public static short rf_load_key(int icdev, int mode, int secnr, byte[] key) { return 0; }
        public static short rf_authentication(int icdev, int mode, int secnr) { return (short)(EmulatedCard.Present ? 0 : 1); }
        public static short rf_read(int icdev, int adr, byte[] data) { return EmulatedCard.ReadBlock(adr, data); }
        public static short rf_write(int icdev, int adr, byte[] data) { return EmulatedCard.WriteBlock(adr, data); }
        public static short a_hex(byte[] asc, byte[] hex, int len) { return EmulatedCard.AscToHex(asc, hex, len); }
        public static short hex_a(byte[] hex, byte[] asc, int len) { return EmulatedCard.HexToAsc(hex, asc, len); }
    }

    /// <summary>
    /// 明华 USB 读写器公共接口（mwhrf_bj.dll）替身
    /// </summary>
    internal static class common
    {
        public static int Open_USB() { return 1; }
        public static int Close_USB(int icdev) { return 0; }
        public static short rf_get_status(int icdev, byte[] state) { return EmulatedCard.Status(state); }
        public static short rf_beep(int icdev, int msec) { return 0; }
        public static short rf_load_key(int icdev, int mode, int secnr, byte[] key) { return 0; }
        public static short a_hex(byte[] asc, byte[] hex, int len) { return EmulatedCard.AscToHex(asc, hex, len); }
        public static short hex_a(byte[] hex, byte[] asc, int len) { return EmulatedCard.HexToAsc(hex, asc, len); }
    }

    /// <summary>
    /// 明华 USB 读写器 M1 卡接口（mwhrf_bj.dll）替身
    /// </summary>
    internal static class mifareone
    {
        public static short rf_reset(int icdev, int msec) { return 0; }
        public static short rf_request(int icdev, int mode, out ushort tagtype)
        {
            tagtype = 4;
            return (short)(EmulatedCard.Present ? 0 : 1);
        }
        public static short rf_anticoll(int icdev, int bcnt, out uint snr)
        {
            snr = BitConverter.ToUInt32(EmulatedCard.Uid(), 0);
            return (short)(EmulatedCard.Present ? 0 : 1);
        }
        public static short rf_select(int icdev, uint snr, out byte size)
        {
            size = 8;
            return (short)(EmulatedCard.Present ? 0 : 1);
        }
        public static short rf_authentication(int icdev, int mode, int secnr) { return (short)(EmulatedCard.Present ? 0 : 1); }
        public static short rf_read(int icdev, int adr, byte[] data) { return EmulatedCard.ReadBlock(adr, data); }
        public static short rf_write(int icdev, int adr, byte[] data) { return EmulatedCard.WriteBlock(adr, data); }
    }
}
