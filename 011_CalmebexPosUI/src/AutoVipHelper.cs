/*
 * Polls a card reader on a background thread and reports the first card number read through
 * OnVipReaded, then stops. Init builds the reader from the saved reader settings and starts
 * ReadLoop. Dispose only raises the stop flag that the loop checks. The event is raised on the
 * worker thread, so a form handling it must switch to its own thread. DoWriteCard reuses the
 * polling reader or builds one from the same settings.
 */
using System;
using System.Threading;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using GarveTo.Class;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 读卡器读到会员卡号时的回调
    /// </summary>
    /// <param name="value">会员卡号（vipcardid）</param>
    public delegate void ReadedValue(string value);

    /// <summary>
    /// 会员卡自动读卡：Init 后在后台线程轮询读卡器，读到卡号时触发 OnVipReaded（不在界面线程）
    /// </summary>
    public class AutoVipHelper : IDisposable
    {
        /// <summary>
        /// 读到卡号
        /// </summary>
        public event ReadedValue OnVipReaded;

        private VipCardReader reader;
        private Thread readThread;
        /// <summary>
        /// Volatile so a stop written by Dispose on another thread is seen by the loop.
        /// </summary>
        private volatile bool stop;

        /// <summary>
        /// 轮询间隔（毫秒）
        /// </summary>
        private const int ReadInterval = 500;

        /// <summary>
        /// 按读卡器设置创建读卡组件，开始等待刷卡；未设置读卡器时不读卡
        /// </summary>
        public void Init()
        {
            reader = CreateReader();
            if (reader == null)
            {
                return;
            }
            // Reset so a new Init after a card was read starts a fresh loop.
            stop = false;
            readThread = new Thread(ReadLoop);
            // A background thread does not keep the process running at exit.
            readThread.IsBackground = true;
            readThread.Start();
        }

        /// <summary>
        /// 写卡：把会员卡号写入读卡器上的卡
        /// </summary>
        public bool DoWriteCard(string vipcardid, out string message)
        {
            VipCardReader writer = reader ?? CreateReader();
            if (writer == null)
            {
                message = "未设置读卡器，请先在【读卡器设置】中设置！";
                return false;
            }
            return writer.WriteVipCode(vipcardid, out message);
        }

        /// <summary>
        /// 停止读卡
        /// </summary>
        public void Dispose()
        {
            stop = true;
        }

        /// <summary>
        /// Returns null when there are no settings or no reader type. Init then starts no thread,
        /// and DoWriteCard reports that no reader is set.
        /// </summary>
        private static VipCardReader CreateReader()
        {
            VipCardConfigModel config = CommonUtils.GetVipCardConfigInfo();
            if (config == null || string.IsNullOrEmpty(config.ReadCardType))
            {
                return null;
            }
            return new VipCardReader(config.ReadCardType, config.Port, config.Baud, config.Beep);
        }

        /// <summary>
        /// 读到一张卡后触发一次事件并结束，调用方需要再读时重新 Init；
        /// 每次先等一个间隔再读，使 Init 之后调用方的窗体先加载完（卡已放在读卡器上时也不抢在 Load 之前）
        /// </summary>
        private void ReadLoop()
        {
            while (!stop)
            {
                Thread.Sleep(ReadInterval);
                // Checked again after the sleep so a Dispose made during the wait stops before
                // another read.
                if (stop) return;
                string code = reader.ReadVipCode();
                if (!string.IsNullOrEmpty(code))
                {
                    stop = true;
                    // Copied first so an unsubscribe between the null test and the call cannot
                    // leave a null handler being called.
                    ReadedValue handler = OnVipReaded;
                    if (handler != null)
                    {
                        handler(code);
                    }
                    return;
                }
            }
        }
    }
}
