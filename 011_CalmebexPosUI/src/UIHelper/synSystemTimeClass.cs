/*
 * Keeps the Windows clock in step with the server on a schedule kept in SynSystemTime.ini beside
 * the executable. CheckUpdateTime starts a background thread that creates the shared timer and
 * starts it when the INI enables syncing. Each tick runs DoTimer, which rereads the INI and works
 * out from the last recorded update when the next sync is due. When one is due, it fetches server
 * time, sets the local clock and records the new last-update time. Settings travel as raw strings
 * in SynConfigINI, read and written key by key with the Win32 profile-string calls; TimerStart and
 * TimerStop do nothing until DoCheckTimer has created the timer.
 */
namespace Calmebex.PosUI.UIHelper
{
    using Calmebex.AppUtils;
    using Calmebex.AppUtils.Logging;
    using Calmebex.Enums;
    using Calmebex.PosBLL;
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;

    internal static class SynSystemTimeClass
    {
        private static readonly string filePath = Path.Combine(Application.StartupPath, "SynSystemTime.ini");
        /// <summary>
        /// Set to true just before this class changes the clock from server time; nothing here
        /// clears it.
        /// </summary>
        internal static bool isSynTimeByPos = false;
        private static object LockObject = new object();
        /// <summary>
        /// Re-entry flag for DoTimer: 0 while idle, 1 while a run is in progress, touched only
        /// under LockObject so a tick arriving during a slow server call returns at once.
        /// </summary>
        private static int CheckUpDateLock = 0;
        private static System.Timers.Timer timer;

        internal static DateTime CalUpdateTime(DateTime lastTime, string day, string hour, string minute)
        {
            lastTime = lastTime.AddMinutes(Convert.ToDouble(minute));
            lastTime = lastTime.AddHours(Convert.ToDouble(hour));
            return lastTime.AddDays(Convert.ToDouble(day));
        }

        internal static void CheckUpdateTime()
        {
            new Thread(new ThreadStart(SynSystemTimeClass.DoCheckTimer)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Compares down to the minute and ignores seconds, so any tick within the due minute
        /// counts as due.
        /// </summary>
        internal static bool CompareDate(DateTime updateTime, DateTime Now)
        {
            return ((((updateTime.Year == Now.Year) && (updateTime.Month == Now.Month)) && ((updateTime.Day == Now.Day) && (updateTime.Hour == Now.Hour))) && (updateTime.Minute == Now.Minute));
        }

        private static void DoCheckTimer()
        {
            // Interval is never set, so DoTimer runs at the default System.Timers.Timer interval
            // of 100 ms.
            timer = new System.Timers.Timer();
            SynConfigINI loadConfigInfo = LoadConfigInfo();
            // Syncing needs IsUse "1" and a Day of 1 to 7 (a leading zero allowed); otherwise the
            // timer exists but never starts.
            if ((loadConfigInfo.IsUse == "1") && IsWeekDay(loadConfigInfo.Day))
            {
                TimerStart();
            }
        }

        private static void DoTimer(object sender, EventArgs e)
        {
            try
            {
                object lockObject;
                Monitor.Enter(lockObject = LockObject);
                try
                {
                    // Another run is already under way, so this tick leaves without touching the
                    // INI or the clock.
                    if (CheckUpDateLock != 0)
                    {
                        return;
                    }
                    CheckUpDateLock = 1;
                }
                finally
                {
                    Monitor.Exit(lockObject);
                }
                if (NetWork.SystemNetWorkStatus == NetWorkStatus.Online)
                {
                    SynConfigINI loadConfigInfo = LoadConfigInfo();
                    if ((loadConfigInfo.IsUse == "1") && IsWeekDay(loadConfigInfo.Day))
                    {
                        int num;
                        int num2;
                        int num3;
                        int num5;
                        string day = loadConfigInfo.Day;
                        // An empty Hour or Minute counts as zero; Day has already passed
                        // IsWeekDay, so it is never empty here.
                        string hour = string.IsNullOrEmpty(loadConfigInfo.Hour) ? "0" : loadConfigInfo.Hour;
                        string minute = string.IsNullOrEmpty(loadConfigInfo.Minute) ? "0" : loadConfigInfo.Minute;
                        int num4 = 0;
                        // A part that fails to parse stays 0; a zero year, month or day makes the
                        // DateTime constructor below throw, which ends in the catch.
                        int.TryParse(loadConfigInfo.LastUpdateYear, out num);
                        int.TryParse(loadConfigInfo.LastUpdateMonth, out num2);
                        int.TryParse(loadConfigInfo.LastUpdateDay, out num3);
                        int.TryParse(loadConfigInfo.LastUpdateHour, out num5);
                        int.TryParse(loadConfigInfo.LastUpdateMinute, out num4);
                        DateTime lastTime = new DateTime(num, num2, num3, num5, num4, 0);
                        DateTime now = CalUpdateTime(lastTime, day, hour, minute);
                        // Syncs when the due time has passed or falls in the current minute, when
                        // the clock reads earlier than the last update because it was moved back,
                        // or when SystemTimeChange is "1".
                        if (((now < DateTime.Now) || CompareDate(now, DateTime.Now)) || ((DateTime.Now < lastTime) || (loadConfigInfo.SystemTimeChange == "1")))
                        {
                            DateTime systemTime = GetSystemTime();
                            // A default DateTime is how GetSystemTime reports failure; the clock
                            // and INI are then left alone and a later tick tries again.
                            if (systemTime != new DateTime())
                            {
                                isSynTimeByPos = true;
                                SetLocalTime(systemTime);
                                // The "-1" values keep the schedule keys, the last update becomes
                                // the just-set local time, and SystemTimeChange is cleared, so the
                                // next sync is due a full interval from now.
                                SaveConfigInfo("-1", "-1", "-1", "-1", DateTime.Now, "0");
                            }
                        }
                    }
                }
                Monitor.Enter(lockObject = LockObject);
                try
                {
                    CheckUpDateLock = 0;
                }
                finally
                {
                    Monitor.Exit(lockObject);
                }
            }
            catch
            {
                // Any exception from the INI, the date arithmetic or the clock call ends here with
                // only a log entry.
                Log.Error("错误日志：更新时间异常发生在SynSystemTimeClass.cs 位置279行");
            }
        }

        internal static DateTime GetSystemTime()
        {
            try
            {
                // The reply's Value is a string; its double quotes are stripped before
                // Convert.ToDateTime parses it, and any failure in the request or parse yields
                // default(DateTime).
                return Convert.ToDateTime(InvokeService.ServiceRequest<string>(new ServiceRequestParams { Address = string.Format("{0}{1}", MasterFormManager.ServiceUrl, "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetSystemTime") }).Value.Replace("\"", ""));
            }
            catch
            {
                return new DateTime();
            }
        }

        /// <summary>
        /// Seeds a new INI with syncing off, a 1-day interval and a last update of 1 January year 1
        /// at 00:00, so the first enabled check finds a sync long overdue.
        /// </summary>
        private static void IniConfigFile()
        {
            string section = "SynInfo";
            WriteConfigFile(section, "IsUse", "0");
            WriteConfigFile(section, "Day", "1");
            WriteConfigFile(section, "Hour", "0");
            WriteConfigFile(section, "Minute", "0");
            WriteConfigFile(section, "LastUpdateYear", "0001");
            WriteConfigFile(section, "LastUpdateMonth", "1");
            WriteConfigFile(section, "LastUpdateDay", "1");
            WriteConfigFile(section, "LastUpdateHour", "0");
            WriteConfigFile(section, "LastUpdateMinute", "0");
            WriteConfigFile(section, "SystemTimeChange", "0");
        }

        [DllImport("kernel32.dll", CharSet=CharSet.None, ExactSpelling=false)]
        private static extern int GetPrivateProfileString(string section, string key, string defVal, StringBuilder retVal, int size, string filePath);
        [DllImport("Kernel32.dll", CharSet=CharSet.None, ExactSpelling=false)]
        private static extern void GetLocalTime(ref SYSTEMTIME time);
        /// <summary>
        /// IsDay accepts 1 to 31, IsHour 0 to 23, IsMinute 0 to 59 and IsWeekDay 1 to 7, each with
        /// or without a leading zero; IsYear needs exactly four digits.
        /// </summary>
        internal static bool IsDay(string day)
        {
            return Regex.IsMatch(day, @"^([1-9]|0[1-9]|[12][0-9]|[3][01])$");
        }

        internal static bool IsHour(string hour)
        {
            return Regex.IsMatch(hour, @"^([0-9]|0[0-9]|[1][0-9]|[2][0-3])$");
        }

        internal static bool IsMinute(string minute)
        {
            return Regex.IsMatch(minute, @"^([0-9]|[0-5][0-9])$");
        }

        internal static bool IsMonth(string month)
        {
            return Regex.IsMatch(month, @"^([1-9]|0[1-9]|[12][0-2])$");
        }

        internal static bool IsWeekDay(string day)
        {
            return Regex.IsMatch(day, "^([1-7]|0[1-7])$");
        }

        internal static bool IsYear(string year)
        {
            return Regex.IsMatch(year, @"^\d{4,4}$");
        }

        internal static SynConfigINI LoadConfigInfo()
        {
            if (!File.Exists(filePath))
            {
                IniConfigFile();
            }
            string section = "SynInfo";
            return new SynConfigINI { IsUse = LoadConfigFile(section, "IsUse"), Day = LoadConfigFile(section, "Day"), Hour = LoadConfigFile(section, "Hour"), Minute = LoadConfigFile(section, "Minute"), LastUpdateYear = LoadConfigFile(section, "LastUpdateYear"), LastUpdateMonth = LoadConfigFile(section, "LastUpdateMonth"), LastUpdateDay = LoadConfigFile(section, "LastUpdateDay"), LastUpdateHour = LoadConfigFile(section, "LastUpdateHour"), LastUpdateMinute = LoadConfigFile(section, "LastUpdateMinute"), SystemTimeChange = LoadConfigFile(section, "SystemTimeChange") };
        }

        private static string LoadConfigFile(string section, string key)
        {
            StringBuilder retVal = new StringBuilder(0xff);
            // A missing key reads back as the empty default; the 255-character buffer caps how
            // long a value can be.
            GetPrivateProfileString(section, key, "", retVal, 0xff, filePath);
            return retVal.ToString();
        }

        /// <summary>
        /// Partial update: any string argument of "-1" leaves its key as it is, and a default
        /// DateTime leaves the five LastUpdate keys alone. For example, SaveConfigInfo("1", "-1",
        /// "-1", "-1", new DateTime(), "-1") only turns syncing on.
        /// </summary>
        internal static void SaveConfigInfo(string IsUse, string Day, string Hour, string Minute, DateTime time, string isSystemTimeChange)
        {
            if (!File.Exists(filePath))
            {
                IniConfigFile();
            }
            string section = "SynInfo";
            if (IsUse != "-1")
            {
                WriteConfigFile(section, "IsUse", IsUse);
            }
            if (Day != "-1")
            {
                WriteConfigFile(section, "Day", Day);
            }
            if (Hour != "-1")
            {
                WriteConfigFile(section, "Hour", Hour);
            }
            if (Minute != "-1")
            {
                WriteConfigFile(section, "Minute", Minute);
            }
            if (isSystemTimeChange != "-1")
            {
                WriteConfigFile(section, "SystemTimeChange", isSystemTimeChange);
            }
            if (time != new DateTime())
            {
                WriteConfigFile(section, "LastUpdateYear", time.Year.ToString());
                WriteConfigFile(section, "LastUpdateMonth", time.Month.ToString());
                WriteConfigFile(section, "LastUpdateDay", time.Day.ToString());
                WriteConfigFile(section, "LastUpdateHour", time.Hour.ToString());
                WriteConfigFile(section, "LastUpdateMinute", time.Minute.ToString());
            }
        }

        [DllImport("Kernel32.dll", CharSet=CharSet.None, ExactSpelling=false)]
        private static extern bool SetLocalTime(ref SYSTEMTIME time);
        /// <summary>
        /// Takes date, hour and minute from the given time but seconds and milliseconds from the
        /// current local clock.
        /// </summary>
        internal static void SetLocalTime(DateTime time)
        {
            SYSTEMTIME systime = new SYSTEMTIME {
                year = (short) time.Year,
                month = (short) time.Month,
                dayOfWeek = (short) time.DayOfWeek,
                day = (short) time.Day,
                hour = (short) time.Hour,
                minute = (short) time.Minute,
                second = (short) DateTime.Now.Second,
                milliseconds = (short) DateTime.Now.Millisecond
            };
            SetLocalTime(ref systime);
        }

        public static void TimerStart()
        {
            if (timer != null)
            {
                // Each call adds another DoTimer subscription; TimerStop does not remove it.
                timer.Elapsed += new ElapsedEventHandler(SynSystemTimeClass.DoTimer);
                timer.AutoReset = true;
                timer.Enabled = true;
                timer.Start();
            }
        }

        public static void TimerStop()
        {
            if (timer != null)
            {
                timer.Stop();
            }
        }

        internal static void WriteConfigFile(string section, string key, string value)
        {
            WritePrivateProfileString(section, key, value, filePath);
        }

        [DllImport("kernel32.dll", CharSet=CharSet.None, ExactSpelling=false)]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// Field order and 16-bit widths must match the Win32 SYSTEMTIME layout, because the struct
        /// is passed by reference to kernel32.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public short year;
            public short month;
            public short dayOfWeek;
            public short day;
            public short hour;
            public short minute;
            public short second;
            public short milliseconds;
        }
    }

    /// <summary>
    /// Raw values of the SynInfo keys; a field is empty when its key is missing or blank.
    /// </summary>
    public class SynConfigINI
    {
        public string IsUse = string.Empty;
        public string Day = string.Empty;
        public string Hour = string.Empty;
        public string Minute = string.Empty;
        public string LastUpdateYear = string.Empty;
        public string LastUpdateMonth = string.Empty;
        public string LastUpdateDay = string.Empty;
        public string LastUpdateHour = string.Empty;
        public string LastUpdateMinute = string.Empty;
        public string SystemTimeChange = "0";
    }
}
