using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// 各测试共用程序目录、数据库和静态缓存，不能并行运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calmebex.Tests
{
    /// <summary>
    /// 整套测试在一个进程里依次运行：每个界面/数据库测试类开始前（和结束后）把共用的静态状态复位，
    /// 免得前一个测试类留下的窗体、定时器、缓存、程序目录影响后面的测试
    /// </summary>
    internal static class TestEnv
    {
        /// <summary>
        /// 关掉遗留的窗体（连同它们的定时器），清空所有缓存和建库记录；programDir 不为空时把程序目录和当前目录都指向它
        /// </summary>
        public static void Reset(string programDir = null)
        {
            // The forms are copied into a list first, because disposing a form removes it from
            // Application.OpenForms while the loop is still walking it.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                // An exception from a half-broken leftover form is swallowed so that the remaining
                // forms are still disposed.
                try { open.Dispose(); } catch (Exception) { }
            }
            StopTimers();
            OwnSyncContext();
            if (programDir != null)
            {
                // This normalises the path to exactly one trailing separator, so "/tmp/x" and
                // "/tmp/x/" both become "/tmp/x/" before being stored as ApplicationBase.
                SetProgramDir(programDir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
                Directory.SetCurrentDirectory(programDir);
            }
            // Caches are cleared after the directory switch, so anything loaded afterwards is not
            // served from an earlier directory's cache.
            ClearCaches();
        }

        /// <summary>
        /// 清空所有缓存（CacheUtils/CacheList 共用的缓存表、小数位设置）和建库记录；测试中途也可以调用，不动窗体
        /// </summary>
        public static void ClearCaches()
        {
            // A throwaway CacheUtils instance is built only to reach InvalidateAllCache; the
            // factory and key passed to it are never used for a lookup here.
            new Calmebex.AppUtils.CacheUtils<int>(() => 0, "TestEnv").InvalidateAllCache();
            Calmebex.AppUtils.CacheList.InvalidateAllCache();
            // Nulling initializedFor discards DBInitializer's record of which databases were
            // already built.
            ClearStatic(typeof(Calmebex.PosDAL.DBInitializer), "initializedFor");
            // DigitConfig is looked up by name in the assembly of PosComSysdataCache; if the
            // lookup fails, ClearStatic receives null and does nothing.
            ClearStatic(typeof(Calmebex.PosBLL.PosComSysdataCache).Assembly.GetType("Calmebex.PosBLL.DigitConfig"), "_digitConfig");
        }

        /// <summary>
        /// 本机空闲端口（测试自己的服务替身用）
        /// </summary>
        public static int FreePort()
        {
            // Binding to port 0 makes the OS pick an unused loopback port. The listener is stopped
            // right away, so the port is free again, though nothing reserves it until the test's
            // server binds.
            System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// 处理消息直到条件成立（程序的定时器、后台线程经 Invoke 回到界面线程），最多 30 秒
        /// </summary>
        public static void Pump(Func<bool> done, string what = null)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // The condition is checked once more after the loop, so a timeout fails the test with
            // the message in what, while a late success still passes.
            Assert.True(done(), what);
        }

        /// <summary>
        /// 程序目录（AppDomain 的 ApplicationBase）：程序按它找数据库、Script、配置文件
        /// </summary>
        public static void SetProgramDir(string dir)
        {
            // The code prefers the non-public SetupInformationNoCopy property and falls back to
            // the public SetupInformation when the runtime lacks it.
            PropertyInfo setupProperty = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance);
            AppDomainSetup setup = setupProperty != null
                ? (AppDomainSetup)setupProperty.GetValue(AppDomain.CurrentDomain, null)
                : AppDomain.CurrentDomain.SetupInformation;
            setup.ApplicationBase = dir;
        }

        /// <summary>
        /// 停掉前面测试没有释放的定时器（Mono 的 X11 驱动把运行中的定时器记在各线程消息队列的 timer_list 里）
        /// </summary>
        private static void StopTimers()
        {
            const BindingFlags any = BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            Assembly forms = typeof(Form).Assembly;
            Type driver = forms.GetType("System.Windows.Forms.XplatUIX11");
            Type queue = forms.GetType("System.Windows.Forms.XEventQueue");
            FieldInfo queuesField = driver == null ? null : driver.GetField("MessageQueues", any);
            FieldInfo timersField = queue == null ? null : queue.GetField("timer_list", any);
            System.Collections.Hashtable queues = queuesField == null ? null : queuesField.GetValue(null) as System.Collections.Hashtable;
            // On a runtime without the X11 driver types or fields, the method returns without
            // stopping anything.
            if (queues == null || timersField == null) return;
            List<Timer> timers = new List<Timer>();
            // Timers are collected under the hashtable's SyncRoot and stopped only after the lock
            // is released, so Stop never runs while timer_list is being enumerated.
            lock (queues.SyncRoot)
            {
                foreach (object q in queues.Values)
                {
                    System.Collections.ArrayList list = timersField.GetValue(q) as System.Collections.ArrayList;
                    if (list != null) timers.AddRange(list.ToArray().OfType<Timer>());
                }
            }
            foreach (Timer timer in timers)
                timer.Stop();
        }

        /// <summary>
        /// Mono 的 WindowsFormsSynchronizationContext 把 Post/Send 都交给一个静态控件，它属于第一个建控件的线程。
        /// xunit 会换线程运行后面的测试类，那时 BackgroundWorker 的进度和完成回调进了那个线程的消息队列，永远不执行
        /// （例如资料下载窗体一直不关）：让这个控件属于当前线程
        /// </summary>
        private static void OwnSyncContext()
        {
            const BindingFlags any = BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic;
            FieldInfo field = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", any);
            FieldInfo creator = typeof(Control).GetField("creator_thread", any);
            if (field == null || creator == null) return;
            Control control = new Control();
            // When the existing invoke control already belongs to this thread, nothing is replaced
            // and the spare control is disposed.
            if (creator.GetValue(field.GetValue(null)) == System.Threading.Thread.CurrentThread) { control.Dispose(); return; }
            // The handle is created on the current thread before the control is installed in the
            // static field.
            control.CreateControl();
            field.SetValue(null, control);
        }

        /// <summary>
        /// Sets a public or non-public static field to null. A null type or a missing field is
        /// ignored.
        /// </summary>
        private static void ClearStatic(Type type, string name)
        {
            if (type == null) return;
            FieldInfo field = type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null) field.SetValue(null, null);
        }
    }
}
