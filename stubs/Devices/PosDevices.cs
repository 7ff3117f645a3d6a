// 设备替身：代替收银小票打印机、钱箱和客显（顾客显示屏）的硬件驱动。
// 这里没有真实设备，所有发给设备的内容都按行追加记录到程序目录下的 PosDevices.txt，
// 测试或使用者可从该文件查看打印、开钱箱和客显的输出。
using System;
using System.IO;
using System.Text;

namespace Calmebex.Peripheral.Devices
{
    /// <summary>
    /// 设备输出记录文件（程序目录下的 PosDevices.txt）
    /// </summary>
    public static class DeviceRecorder
    {
        private static readonly object locker = new object();

        /// <summary>
        /// 记录文件的完整路径
        /// </summary>
        public static string FileName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosDevices.txt"); }
        }

        /// <summary>
        /// 追加一条设备记录：时间、设备名、内容
        /// </summary>
        public static void Record(string device, string content)
        {
            lock (locker)
            {
                File.AppendAllText(FileName, string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}{3}", DateTime.Now, device, content, Environment.NewLine), Encoding.UTF8);
            }
        }
    }

    /// <summary>
    /// 小票打印机替身
    /// </summary>
    public static class ReceiptPrinter
    {
        /// <summary>
        /// 按模板打印一张单据，内容为已排好的文本
        /// </summary>
        public static void Print(string templateName, string content)
        {
            DeviceRecorder.Record("打印机", "[" + templateName + "]" + Environment.NewLine + content);
        }
    }

    /// <summary>
    /// 钱箱替身
    /// </summary>
    public static class CashDrawer
    {
        /// <summary>
        /// 弹开钱箱
        /// </summary>
        public static void Open()
        {
            DeviceRecorder.Record("钱箱", "开钱箱");
        }
    }

    /// <summary>
    /// 客显替身
    /// </summary>
    public static class CustomerDisplay
    {
        /// <summary>
        /// 在客显上点亮某个指示灯并显示数值
        /// </summary>
        public static void Show(string lamp, string text)
        {
            DeviceRecorder.Record("客显", lamp + "=" + text);
        }
    }
}
