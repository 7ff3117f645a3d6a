/*
 * End-to-end test of the online updater: each test instance gets a fresh temp folder holding a
 * till directory and a PosServer on a free port, whose package folder is where BuildPackage writes
 * the upgrade zip. The test installs an older till at local version 1, publishes version 3 on the
 * server, runs the updater under mono and closes each modal box it shows through Xlib, then checks
 * the replaced Pos.exe, the database changes and the recorded version. A second run must find
 * nothing new; Dispose stops the server and removes the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using Calmebex.CarpaServer;
using ICSharpCode.SharpZipLib.Zip;
using Mono.Data.Sqlite;
using Xunit;

namespace Calmebex.Tests
{
    /// <summary>
    /// 升级程序单独运行：它按进程名 Pos 判断收银程序是否在运行，并关闭显示器上的提示框，不能与别的测试同时跑
    /// </summary>
    [CollectionDefinition("LiveUpdate", DisableParallelization = true)]
    public class LiveUpdateCollection { }

    /// <summary>
    /// 在线升级程序 009 PosLiveUpdate.exe：在临时目录装一个绑定到本机 PosServer 的收银机程序目录，
    /// 照 README 的启动命令（MONO_IOMAP=all mono PosLiveUpdate.exe，xvfb 下）运行，提示框由测试关闭
    /// </summary>
    [Collection("LiveUpdate")]
    public class LiveUpdateTests : IDisposable
    {
        /// <summary>
        /// Root is two folders above the test assembly's folder, and Bin under it is the build
        /// output the till is copied from and the package is filled from.
        /// </summary>
        private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
        private static readonly string Bin = Path.Combine(Root, "bin");
        /// <summary>
        /// The GUID in "N" form is 32 hex digits without dashes, so every test instance gets its
        /// own folder and nothing is shared between runs.
        /// </summary>
        private readonly string temp = Path.Combine(Path.GetTempPath(), "liveupdate-" + Guid.NewGuid().ToString("N"));
        private readonly string till;
        private readonly PosServer server;

        public LiveUpdateTests()
        {
            till = Path.Combine(temp, "till");
            Directory.CreateDirectory(till);
            int port = TestEnv.FreePort();
            // The server keeps its data under temp/server and serves packages from
            // temp/LiveUpdate, the same folder BuildPackage writes UpdateFiles_Touch.zip into.
            server = PosServer.Start(port, Path.Combine(temp, "server"), Path.Combine(temp, "LiveUpdate"));
        }

        public void Dispose()
        {
            server.Stop();
            // Delete errors are swallowed so cleanup can never fail the test after its assertions
            // ran.
            try { Directory.Delete(temp, true); } catch { }
        }

        [Fact]
        public void UpdatesTillToServerVersionThenFindsNothingNew()
        {
            Assert.True(File.Exists(Path.Combine(Bin, "Pos.exe")), "先构建整个解决方案（bin/Pos.exe）");
            InstallTill();
            // 服务器发布版本 3：升级包取自构建输出，另带一个新建表的 POS 脚本
            server.Data.Exec("update Setting set value=@p0 where name='posvernum'", "3");
            BuildPackage(Path.Combine(temp, "LiveUpdate", "UpdateFiles_Touch.zip"),
                "CREATE TABLE LiveUpdateNote (id INTEGER, note VARCHAR(100));");

            List<string> boxes = RunUpdater();
            Assert.False(boxes.Contains("提示"), "有名为 Pos 的进程在运行，升级程序问是否强行关闭它");
            Assert.DoesNotContain("系统提示", boxes); // 失败提示的标题
            Assert.True(StopRestartedTill(), "升级后应重新启动 Pos.exe");
            // InstallTill appended three bytes to the till's Pos.exe, so byte equality with the
            // build output proves the packaged copy replaced it.
            Assert.Equal(File.ReadAllBytes(Path.Combine(Bin, "Pos.exe")), File.ReadAllBytes(Path.Combine(till, "Pos.exe")));
            Assert.False(Directory.Exists(Path.Combine(till, "sql")), "sql 目录不复制到程序目录");
            // The table exists only if the package's sql/POS/v3.sql script was run against
            // posdata.s3db.
            Assert.Equal(1, Convert.ToInt32(Scalar("posdata.s3db", "select count(*) from sqlite_master where type='table' and name='LiveUpdateNote'")));
            // 包里 SQLGenerator.dll 为 1.0/0.8 生成的语句补建了旧库缺的表
            Assert.Equal(1, Convert.ToInt32(Scalar("posdata.s3db", "select count(*) from sqlite_master where type='table' and name='PosAdvertisment_picture'")));
            Assert.Equal("3", Scalar("masterForm", "select SubValue from PosVersionData where SubName='posvernum'"));
            Assert.Equal("0.8", Scalar("masterForm", "select SubValue from PosVersionData where SubName='PosVersionSuffix'"));
            Assert.Equal(1, Convert.ToInt32(Scalar("masterForm", "select IsNewUpdate from PosZTInfo where IsUseing=1")));

            // 再运行一次：本地已是服务器的版本，只提示没有需要升级的，不再下载也不启动收银程序
            string zip = Directory.GetFiles(Path.Combine(till, "update"), "UpdateFiles_Touch.zip", SearchOption.AllDirectories).Single();
            DateTime downloaded = File.GetLastWriteTimeUtc(zip);
            boxes = RunUpdater();
            // The second run must show exactly one box, titled 系统提示, and nothing else.
            Assert.Equal(new[] { "系统提示" }, boxes);
            Assert.Equal(downloaded, File.GetLastWriteTimeUtc(zip));
            Assert.False(StopRestartedTill());
        }

        /// <summary>
        /// 程序目录：构建输出的程序文件（其中 Pos.exe 是旧版）、按 008 的建库脚本建的两个库（posdata 是旧版的，还没有 PosAdvertisment_picture 表），绑定到本机服务器，本地版本 1
        /// </summary>
        private void InstallTill()
        {
            // Only top-level .dll, .exe and .config files are copied; GetFiles does not descend
            // into subfolders.
            foreach (string file in Directory.GetFiles(Bin))
            {
                string ext = Path.GetExtension(file).ToLowerInvariant();
                if (ext == ".dll" || ext == ".exe" || ext == ".config")
                    File.Copy(file, Path.Combine(till, Path.GetFileName(file)));
            }
            // Appending three bytes makes the till's Pos.exe differ from the build output so the
            // updater has something to replace.
            using (FileStream old = new FileStream(Path.Combine(till, "Pos.exe"), FileMode.Append))
                old.Write(new byte[] { 0, 1, 2 }, 0, 3);
            string script = Path.Combine(Root, "008_CalmebexPosDAL", "Script");
            // SQLite creates the file on first open; dropping PosAdvertisment_picture after the
            // full script makes its reappearance later a sign that the package's SQLGenerator.dll
            // added it.
            Exec("posdata.s3db", File.ReadAllText(Path.Combine(script, "posdata.sql")) + "DROP TABLE PosAdvertisment_picture;");
            Exec("masterForm", File.ReadAllText(Path.Combine(script, "masterForm.sql")));
            // One account row, marked in use, points the till at this test's server through the
            // @url parameter, and posvernum 1 is the local version compared with the server's 3.
            Exec("masterForm", "insert into PosZTInfo(WebServiceUrl,ServerDbName,ServerZTName,PosDbName,BranchCode,KID,PosId,IsUseing,IsSelect,CreateTime) " +
                "values(@url,'CalmebexDemo','演示账套','posdata','01',1,1,1,1,'2026-01-01 08:00:00');" +
                "insert into PosVersionData(SubName,SubValue) values('posvernum','1');", server.Url);
        }

        /// <summary>
        /// 升级包：密码 123，顶层目录 UpdateFiles_Touch（新的 Pos.exe、SQLGenerator.dll、sql/POS 下的脚本）
        /// </summary>
        private static void BuildPackage(string zipFile, string posSql)
        {
            // temp/LiveUpdate does not exist yet, and File.Create needs the folder.
            Directory.CreateDirectory(Path.GetDirectoryName(zipFile));
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipFile)))
            {
                // The password is set before the first PutNextEntry so every entry is written
                // encrypted with it.
                zip.Password = "123";
                AddEntry(zip, "UpdateFiles_Touch/Pos.exe", File.ReadAllBytes(Path.Combine(Bin, "Pos.exe")));
                AddEntry(zip, "UpdateFiles_Touch/SQLGenerator.dll", File.ReadAllBytes(Path.Combine(Bin, "SQLGenerator.dll")));
                // The script goes under sql/POS; the test later expects the sql folder to be used
                // but not copied into the till.
                AddEntry(zip, "UpdateFiles_Touch/sql/POS/v3.sql", Encoding.UTF8.GetBytes(posSql));
            }
        }

        private static void AddEntry(ZipOutputStream zip, string name, byte[] data)
        {
            // Each entry is written whole and closed before the next one starts, so entries never
            // interleave.
            zip.PutNextEntry(new ZipEntry(name));
            zip.Write(data, 0, data.Length);
            zip.CloseEntry();
        }

        /// <summary>
        /// 运行升级程序直到结束；它的提示框出现 1.5 秒后关闭（相当于点确定），返回各提示框的标题
        /// </summary>
        private List<string> RunUpdater()
        {
            // Mono 的注册表里没有 .NET 2.0 SP2 的键，按已安装处理（见 README）
            string registry = Path.Combine(temp, "registry");
            Directory.CreateDirectory(Path.Combine(registry, "LocalMachine", "software", "microsoft", ".netframework", "v2.0.50727"));
            // UseShellExecute must be false for EnvironmentVariables to be applied to the started
            // process.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "PosLiveUpdate.exe") { WorkingDirectory = till, UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Points Mono's registry emulation at the folder created above, so the key the updater
            // checks exists.
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            List<string> titles = new List<string>();
            // Maps each box's window to the time it was first seen; DateTime.MaxValue marks a box
            // already closed so it is neither recorded nor closed twice while X still lists it.
            Dictionary<IntPtr, DateTime> seen = new Dictionary<IntPtr, DateTime>();
            using (Process updater = Process.Start(psi))
            {
                // The updater gets two minutes, polled every 500 ms; on timeout it is killed and
                // Assert.Fail throws out of the using block.
                DateTime end = DateTime.Now.AddMinutes(2);
                while (!updater.WaitForExit(500))
                {
                    if (DateTime.Now > end)
                    {
                        updater.Kill();
                        Assert.Fail("升级程序没有结束，提示框：" + string.Join("|", titles));
                    }
                    // Only modal windows from the same X client as the window titled 程序升级 are
                    // treated as the updater's boxes.
                    foreach (KeyValuePair<IntPtr, string> box in X11.MessageBoxes("程序升级"))
                    {
                        // A new box is only stamped; the first poll more than 1.5 s later records
                        // its title and closes it, so with 500 ms polls a box stays up about two
                        // seconds.
                        if (!seen.ContainsKey(box.Key))
                            seen[box.Key] = DateTime.Now;
                        else if (seen[box.Key] != DateTime.MaxValue && DateTime.Now - seen[box.Key] > TimeSpan.FromSeconds(1.5))
                        {
                            titles.Add(box.Value);
                            X11.Close(box.Key);
                            seen[box.Key] = DateTime.MaxValue;
                        }
                    }
                }
                // A non-zero exit code fails the test even when every box looked normal.
                Assert.Equal(0, updater.ExitCode);
            }
            return titles;
        }

        /// <summary>
        /// 结束升级程序从本程序目录启动的 Pos.exe（按进程号），返回是否有这样的进程
        /// </summary>
        private bool StopRestartedTill()
        {
            string exe = Path.Combine(till, "Pos.exe");
            // Scans /proc for numeric folders, which are process ids, reading each one's
            // NUL-separated command line.
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(dir), out pid)) continue;
                try
                {
                    // Matches only when one argument equals the full path of this till's Pos.exe,
                    // so a Pos.exe from another folder is left alone.
                    if (!File.ReadAllText(Path.Combine(dir, "cmdline")).Split('\0').Contains(exe)) continue;
                    using (Process pos = Process.GetProcessById(pid))
                    {
                        pos.Kill();
                        pos.WaitForExit(10000);
                    }
                    // Returns after the first match, killing at most one process.
                    return true;
                }
                catch (IOException) { }
            }
            return false;
        }

        private void Exec(string db, string sql, string url = null)
        {
            // The database file lives in the till folder and is opened fresh for each call.
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(till, db)))
            {
                conn.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                {
                    // @url is bound only when a value is given, which only the account insert
                    // does.
                    if (url != null)
                        cmd.Parameters.AddWithValue("@url", url);
                    // The whole script text, several statements, goes through one ExecuteNonQuery.
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private object Scalar(string db, string sql)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(till, db)))
            {
                conn.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                    return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 通过 libX11 找出某个窗口所属客户端（同一进程）的模态窗口（MessageBox）并发 WM_DELETE_WINDOW 关闭
        /// </summary>
        private static class X11
        {
            private const string Lib = "libX11.so.6";
            [DllImport(Lib)] private static extern IntPtr XOpenDisplay(string name);
            [DllImport(Lib)] private static extern int XCloseDisplay(IntPtr display);
            [DllImport(Lib)] private static extern IntPtr XDefaultRootWindow(IntPtr display);
            [DllImport(Lib)] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
            [DllImport(Lib)] private static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
            [DllImport(Lib)] private static extern int XFree(IntPtr data);
            [DllImport(Lib)] private static extern int XFlush(IntPtr display);
            [DllImport(Lib)] private static extern int XGetWindowProperty(IntPtr display, IntPtr w, IntPtr property, IntPtr offset, IntPtr length, bool delete,
                IntPtr type, out IntPtr actualType, out int format, out IntPtr items, out IntPtr bytesAfter, out IntPtr data);
            [DllImport(Lib)] private static extern int XSendEvent(IntPtr display, IntPtr w, bool propagate, IntPtr mask, ref XClientMessageEvent e);
            /// <summary>
            /// Two overloads: the delegate form installs IgnoreErrors, the IntPtr form puts back
            /// the previous handler pointer it returned.
            /// </summary>
            [DllImport(Lib)] private static extern IntPtr XSetErrorHandler(ErrorHandler handler);
            [DllImport(Lib)] private static extern IntPtr XSetErrorHandler(IntPtr handler);

            private delegate int ErrorHandler(IntPtr display, IntPtr error);
            // 查询中窗口可能正好关闭（BadWindow）；Xlib 默认的处理会结束整个进程，这里忽略
            private static readonly ErrorHandler IgnoreErrors = (display, error) => 0;

            /// <summary>
            /// Field order mirrors Xlib's XClientMessageEvent; the five data longs are IntPtr so
            /// they match long's width, and bool marshals as a 4-byte value like Xlib's Bool.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            private struct XClientMessageEvent
            {
                public int type; public IntPtr serial; public bool send_event; public IntPtr display; public IntPtr window;
                public IntPtr message_type; public int format; public IntPtr l0, l1, l2, l3, l4;
            }

            /// <summary>
            /// 与标题为 owner 的窗口同属一个 X 客户端的模态顶层窗口：窗口号 → 标题
            /// </summary>
            public static Dictionary<IntPtr, string> MessageBoxes(string owner)
            {
                Dictionary<IntPtr, string> boxes = new Dictionary<IntPtr, string>();
                // A null name opens the display named by the DISPLAY environment variable.
                IntPtr d = XOpenDisplay(null);
                Assert.True(d != IntPtr.Zero, "需要 X 显示（xvfb-run）");
                IntPtr previous = XSetErrorHandler(IgnoreErrors);
                try
                {
                    IntPtr name = XInternAtom(d, "_NET_WM_NAME", false), utf8 = XInternAtom(d, "UTF8_STRING", false);
                    IntPtr state = XInternAtom(d, "_NET_WM_STATE", false), modal = XInternAtom(d, "_NET_WM_STATE_MODAL", false);
                    IntPtr root, parent, children;
                    int count;
                    // Lists the root window's children, the top-level windows; the native array is
                    // copied out and freed, and a count of 0 leaves the array empty.
                    XQueryTree(d, XDefaultRootWindow(d), out root, out parent, out children, out count);
                    IntPtr[] windows = new IntPtr[count];
                    if (count > 0)
                    {
                        Marshal.Copy(children, windows, 0, count);
                        XFree(children);
                    }
                    // 窗口号的高位是 X 客户端号（Xvfb 默认 256 个客户端，低 21 位是资源号）
                    long client = windows.Where(w => Property(d, w, name, utf8) == owner).Select(w => (long)w >> 21).FirstOrDefault();
                    foreach (IntPtr w in windows)
                    {
                        if (client == 0 || (long)w >> 21 != client) continue;
                        IntPtr type, items, after, data;
                        int format;
                        // Reads up to 64 atoms of _NET_WM_STATE; a failing call or a window
                        // without that property is skipped.
                        if (XGetWindowProperty(d, w, state, IntPtr.Zero, (IntPtr)64, false, (IntPtr)4 /* XA_ATOM */, out type, out format, out items, out after, out data) != 0
                            || data == IntPtr.Zero) continue;
                        // Xlib returns 32-bit format data as an array of C longs, so the atoms are
                        // copied as IntPtr values.
                        IntPtr[] atoms = new IntPtr[(int)items];
                        Marshal.Copy(data, atoms, 0, atoms.Length);
                        XFree(data);
                        if (atoms.Contains(modal))
                            boxes[w] = Property(d, w, name, utf8);
                    }
                }
                finally
                {
                    XCloseDisplay(d);
                    XSetErrorHandler(previous);
                }
                return boxes;
            }

            /// <summary>
            /// Reads up to 256 32-bit units of a property as 8-bit items and decodes them as UTF-8;
            /// a missing property gives null, so untitled windows never equal the owner title.
            /// </summary>
            private static string Property(IntPtr d, IntPtr w, IntPtr property, IntPtr type)
            {
                IntPtr actual, items, after, data;
                int format;
                if (XGetWindowProperty(d, w, property, IntPtr.Zero, (IntPtr)256, false, type, out actual, out format, out items, out after, out data) != 0
                    || data == IntPtr.Zero) return null;
                byte[] bytes = new byte[(int)items];
                Marshal.Copy(data, bytes, 0, bytes.Length);
                XFree(data);
                return Encoding.UTF8.GetString(bytes);
            }

            public static void Close(IntPtr w)
            {
                IntPtr d = XOpenDisplay(null);
                IntPtr previous = XSetErrorHandler(IgnoreErrors);
                try
                {
                    XClientMessageEvent e = new XClientMessageEvent
                    {
                        type = 33 /* ClientMessage */, window = w, format = 32,
                        message_type = XInternAtom(d, "WM_PROTOCOLS", false), l0 = XInternAtom(d, "WM_DELETE_WINDOW", false)
                    };
                    // An event mask of zero sends the event to the client that created w; XFlush
                    // pushes it out before the display is closed.
                    XSendEvent(d, w, false, IntPtr.Zero, ref e);
                    XFlush(d);
                }
                finally
                {
                    XCloseDisplay(d);
                    XSetErrorHandler(previous);
                }
            }
        }
    }
}
