// 设备替身：代替串口电子秤（DIBAL、大华 DF、TCS15）用的 System.IO.Ports.SerialPort。
// Linux 上 Mono 的 SerialPort 打不开伪终端（设 DTR 失败），也从不触发 DataReceived，所以 ElecScaleHelper
// 所在的命名空间里放这个同名替身：与 Mono 一样把串口名（如 COM1）当作当前目录下的路径打开——通常是
// 指向伪终端的链接，另一端由秤的替身（stubs/Devices/ElecScale.py 或测试）按秤的协议收发——设成原始模式，
// 后台每 20 毫秒取一次收到的数据并触发 DataReceived。
using System;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace Calmebex.Peripheral
{
    /// <summary>
    /// 串口替身，只有 ElecScaleHelper 用到的成员
    /// </summary>
    public class SerialPort : IDisposable
    {
        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags);
        [DllImport("libc")]
        private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")]
        private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")]
        private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")]
        private static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc")]
        private static extern void cfmakeraw(byte[] termios);

        private const int O_RDWR = 2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800;

        private readonly object locker = new object();
        private readonly MemoryStream received = new MemoryStream();
        private int fd = -1;
        private Thread reader;

        /// <summary>
        /// Unlike System.IO.Ports.SerialPort, whose defaults are COM1 at 9600 baud, this stub
        /// leaves PortName null and BaudRate 0.
        /// </summary>
        public SerialPort() { }

        public SerialPort(string portName, int baudRate)
        {
            PortName = portName;
            BaudRate = baudRate;
        }

        /// <summary>
        /// These settings are stored but never applied, since Open only puts the device into raw
        /// mode; the library class configures the port from them.
        /// </summary>
        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public StopBits StopBits { get; set; }
        public Handshake Handshake { get; set; }

        public event SerialDataReceivedEventHandler DataReceived;

        public bool IsOpen
        {
            get { return fd >= 0; }
        }

        public void Open()
        {
            if (IsOpen) throw new InvalidOperationException("串口已经打开");
            int handle = open(PortName.Replace('\\', '/'), O_RDWR | O_NOCTTY | O_NONBLOCK);
            if (handle < 0) throw new IOException(string.Format("串口 {0} 打不开（错误 {1}）", PortName, Marshal.GetLastWin32Error()));
            byte[] termios = new byte[256];
            if (tcgetattr(handle, termios) == 0)
            {
                cfmakeraw(termios);
                tcsetattr(handle, 0, termios);
            }
            fd = handle;
            reader = new Thread(Poll) { IsBackground = true };
            reader.Start(handle);
        }

        /// <summary>
        /// 后台取数据：收到数据就触发 DataReceived
        /// </summary>
        private void Poll(object state)
        {
            int handle = (int)state;
            byte[] buffer = new byte[4096];
            while (fd == handle)
            {
                int count = (int)read(handle, buffer, (IntPtr)buffer.Length);
                if (count > 0)
                {
                    lock (locker)
                    {
                        received.Seek(0, SeekOrigin.End);
                        received.Write(buffer, 0, count);
                    }
                    SerialDataReceivedEventHandler handler = DataReceived;
                    if (handler != null && fd == handle)
                    {
                        handler(this, (SerialDataReceivedEventArgs)Activator.CreateInstance(typeof(SerialDataReceivedEventArgs),
                            BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { SerialData.Chars }, null));
                    }
                    continue;
                }
                Thread.Sleep(20);
            }
        }

        public int BytesToRead
        {
            get
            {
                lock (locker)
                {
                    return (int)received.Length;
                }
            }
        }

        /// <summary>
        /// Returns whatever is buffered, 0 when nothing is, and never checks IsOpen; the library
        /// Read throws on a closed port and blocks until a byte arrives or ReadTimeout passes.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            lock (locker)
            {
                byte[] data = received.ToArray();
                count = Math.Min(count, data.Length);
                Array.Copy(data, 0, buffer, offset, count);
                received.SetLength(0);
                received.Write(data, count, data.Length - count);
                return count;
            }
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (!IsOpen) throw new InvalidOperationException("串口没有打开");
            byte[] data = new byte[count];
            Array.Copy(buffer, offset, data, 0, count);
            write(fd, data, (IntPtr)count);
        }

        public void Close()
        {
            int handle = fd;
            fd = -1;
            if (handle >= 0) close(handle);
        }

        public void Dispose()
        {
            Close();
        }
    }
}
