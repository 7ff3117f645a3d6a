using System;
using System.IO;
using System.Text;

namespace Calmebex.AppUtils.Logging
{
    /// <summary>
    /// 日志：按天写入程序目录下的 Log\yyyy-MM-dd.log。
    /// Debug 只在 Settings.IsWriteDebugging 为真时写入。
    /// </summary>
    public static class Log
    {
        private static readonly object locker = new object();

        /// <summary>
        /// 日志目录
        /// </summary>
        public static string LogDirectory
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"); }
        }

        public static void Debug(string message)
        {
            if (!Settings.IsWriteDebugging) return;
            Write("DEBUG", message);
        }

        public static void Info(object message)
        {
            Write("INFO", Convert.ToString(message));
        }

        public static void InfoFormat(string format, params object[] args)
        {
            Write("INFO", SafeFormat(format, args));
        }

        public static void Error(string message)
        {
            Write("ERROR", message);
        }

        public static void Error(Exception exception)
        {
            Write("ERROR", Convert.ToString(exception));
        }

        public static void Error(string message, Exception exception)
        {
            Write("ERROR", message + Environment.NewLine + Convert.ToString(exception));
        }

        public static void ErrorFormat(string format, params object[] args)
        {
            Write("ERROR", SafeFormat(format, args));
        }

        private static string SafeFormat(string format, object[] args)
        {
            try
            {
                return string.Format(format, args);
            }
            catch (FormatException)
            {
                return format + " " + string.Join(" ", Array.ConvertAll(args ?? new object[0], Convert.ToString));
            }
        }

        private static void Write(string level, string message)
        {
            try
            {
                lock (locker)
                {
                    Directory.CreateDirectory(LogDirectory);
                    string file = Path.Combine(LogDirectory, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
                    File.AppendAllText(file, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, level, message, Environment.NewLine), Encoding.UTF8);
                }
            }
            catch (IOException)
            {
                // 日志写不进去时不影响业务
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
