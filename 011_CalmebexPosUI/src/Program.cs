/*
 * Starts the point-of-sale client and runs its sequence of forms. Main logs the start, initialises
 * the version number, writes the working directory to a fixed file, registers the web proxy and
 * requires the Administrators role. It then allows one instance only, using a named mutex and a
 * byte lock on a file. When both checks pass it installs the exception handlers and the keyboard
 * hook, and RunStyle shows the splash form, an optional first-run configuration form, and then
 * either an upgrade prompt or the login form. Several exit paths first kill every process named
 * PosBackUpDataApplication. ShortcutCreator writes desktop .lnk files through the Windows Script
 * Host COM object.
 */
using Calmebex.AppUtils;
using Calmebex.AppUtils.Hook;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosUI.UIHelper;
using Calmebex.MessageBoxForm;
using System;
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Calmebex.AppUtils.Logging;

namespace Calmebex.PosUI
{
    static class Program
    {
        /// <summary>
        /// 判断当前用户是否是管理员
        /// </summary>
        public static bool IsAdministrator()
        {
            // The check uses the role membership of the process's current Windows identity, and
            // Main stops when it returns false.
            WindowsIdentity wi = WindowsIdentity.GetCurrent();
            WindowsPrincipal wp = new WindowsPrincipal(wi);
            return wp.IsInRole(WindowsBuiltInRole.Administrator);
        }
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Log.Info("应用程序日志：程序启动");
                PosLiveUpdateManager.InitPosVerNum();
                // The directory is written before the administrator check, so a launch that is
                // then refused still rewrites the path file and registers the proxy.
                string content = Environment.CurrentDirectory;
                updateCurrentDirectory(content);
                ProxyConfigManager.RegisterWebProxy();
                if (!IsAdministrator())
                {
                    MessageBox.Show("请以管理员身份运行POS客户端");
                    return;
                }
                bool IsRun;//第一次运行当前应用程序为True，之后运行的均为False
                // With initiallyOwned true, IsRun comes back true only if this call created the
                // mutex, and the product name is the name every copy of the client shares.
                Mutex Run = new Mutex(true, System.Windows.Forms.Application.ProductName, out IsRun);//启动应用程序的互斥体
                // The file lock runs only after the mutex was obtained, and its result replaces
                // IsRun, so failing either check counts as "already running".
                if (IsRun) IsRun = LockRunFile();
                if (!IsRun)
                {
                    MessageBox.Show("Pos客户端已经启用！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A refused second instance kills the processes named PosBackUpDataApplication
                    // before exiting; no message loop is running yet, so Main just returns
                    // afterwards.
                    System.Diagnostics.Process[] readedprocess = System.Diagnostics.Process.GetProcesses();
                    foreach (System.Diagnostics.Process myprocess in readedprocess)
                    {
                        if (myprocess.ProcessName == "PosBackUpDataApplication")
                        {
                            myprocess.Kill();
                        }
                    }
                    Log.Info("应用程序日志：程序关闭 发生在 Program.cs 位置 66行");
                    Application.Exit();
                }
                else
                {
                    //程序处理异常必须放在正常的流程之后否则不能处理异常
                    Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.CatchException);
                    // Because of CatchException, UI-thread exceptions arrive at
                    // Application_ThreadException and the rest arrive at
                    // CurrentDomain_UnhandledException; both go through TerminationEx before
                    // logging.
                    Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                    AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    ////键盘钩子
                    Hook.KeyHookStart();
                    ////检查程序更新
                    RunStyle();
                    // Keeps the mutex referenced until RunStyle returns, so the collector cannot
                    // release the named mutex while the forms are running.
                    GC.KeepAlive(Run);
                }
            }
            catch (Exception ex)
            {
                // A startup failure is only logged, and the process ends when Main returns.
                Log.Error("错误日志： 发生在 Program.cs 位置 85行 ",ex);
            }
        }
        /// <summary>
        /// 程序运行期间锁住的文件（Pos.lock）
        /// </summary>
        private static FileStream runLock;

        /// <summary>
        /// 单实例检查：命名互斥体在 Mono 上不跨进程，另外锁住程序目录下的 Pos.lock，锁一直保持到进程结束
        /// </summary>
        private static bool LockRunFile()
        {
            try
            {
                // OpenOrCreate with FileShare.ReadWrite lets a second process open the file, so
                // exclusion comes only from locking byte 0 on the next line. That Lock throws
                // IOException while another process holds the range.
                runLock = new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pos.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                runLock.Lock(0, 1);
                // The stream stays in the static runLock field and is never closed, so the lock
                // lasts until the process ends.
                return true;
            }
            catch (IOException)
            {
                // Only IOException is read as "another instance holds the lock"; any other
                // exception reaches Main's catch and startup is abandoned.
                return false;
            }
        }

        /// <summary>
        /// 记录当前的工作目录
        /// </summary>
        /// <param name="content"></param>
        private static void updateCurrentDirectory(string content)
        {
            StreamWriter sw = null;
            try
            {
                // Deleting the file first means the appending writer starts a new file, which then
                // holds just the current directory on one line.
                if (File.Exists(@"C:\pospath.txt"))
                {
                    File.Delete(@"C:\pospath.txt");
                }
                sw = new StreamWriter(@"C:\pospath.txt", true);
                sw.WriteLine(content);
            }
            catch (Exception ex)
            {
                Log.Error("错误日志： 发生在 Program.cs 位置 102行 ",ex);
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
            }
        }
        #region 系统异常
        /// <summary>
        /// 非UI线程异常
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // For a TerminationException, TerminationEx ends the process, so the log line below
            // runs only for other exception types.
            TerminationEx(e.ExceptionObject);
            Log.Error(ExceptionMessage(e.ExceptionObject as Exception));
        }
        /// <summary>
        /// UI线程异常
        /// </summary>
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            TerminationEx(e.Exception);
            Log.Error(ExceptionMessage(e.Exception));
        }

        /// <summary>
        /// 检测程序是否有新版本
        /// </summary>
        private static void CheckLiveUpdate()
        {
            // While offline, both the database-version check and the live update are skipped.
            if (NetWork.SystemNetWorkStatus == NetWorkStatus.Online)
            {
                bool isNewPosVerNum = false;
                // The return value says whether a live update applies, and isNewPosVerNum is set
                // through ref when the database version is newer than the latest version.
                bool IsLiveUpdate = LiveUpdateHelper.CheckLiveUpdate(ref isNewPosVerNum);
                if (isNewPosVerNum)
                {
                    ExtMessageBox.Show("数据库版本大于最新版本，请重新安装POS客户端！");
                    Application.ExitThread();
                    System.Diagnostics.Process[] readedprocess = System.Diagnostics.Process.GetProcesses();
                    foreach (System.Diagnostics.Process myprocess in readedprocess)
                    {
                        if (myprocess.ProcessName == "PosBackUpDataApplication")
                        {
                            myprocess.Kill();
                        }
                    }
                    Log.Info("应用程序日志：程序关闭 发生在 Program.cs 位置 147行");
                    Application.Exit();
                    // Environment.Exit(0) ends the process here, so the live-update step below is
                    // never reached in this case.
                    Environment.Exit(0);
                }
                else
                {
                    // Kept in the static flag; the test below reads that flag, so a value already
                    // set on LiveUpdateHelper also triggers the update.
                    LiveUpdateHelper.IsLiveUpdate = IsLiveUpdate;
                }
                if (LiveUpdateHelper.IsLiveUpdate)
                {
                    Log.Info("应用程序日志：自动更新程序开始");
                    LiveUpdateHelper.UpdateLiveProgram();
                    Log.Info("应用程序日志：自动更新程序结束");
                }
            }
        }

        /// <summary>
        /// 运行自动升级程序
        /// </summary>
        private static void CheckUpdate()
        {
            if (NetWork.SystemNetWorkStatus == NetWorkStatus.Online)
            {
                bool IsUpdateVersion = LiveUpdateHelper.CheckUpdate();
                // RunStyle reads this static flag after the configuration form closes, to decide
                // whether to start the upgrade tool instead of the login form.
                LiveUpdateHelper.IsUpdateVersion = IsUpdateVersion;
            }
        }

        /// <summary>
        /// 系统级别异常判断
        /// </summary>
        /// <param name="obj"></param>
        private static void TerminationEx(Object obj)
        {
            // Only a TerminationException shuts the client down; any other object returns without
            // effect.
            if (obj is TerminationException)
            {
                TerminationException ex = obj as TerminationException;
                // ErrorNo -1 selects the fixed version-error text; any other number shows the
                // exception's own message.
                string Msg = ex.ErrorNo == -1 ? "当前POS版本信息错误，请联系北辰零售系统服务商!" : ex.Message;
                MessageBox.Show(Msg);
                System.Diagnostics.Process[] readedprocess = System.Diagnostics.Process.GetProcesses();
                foreach (System.Diagnostics.Process myprocess in readedprocess)
                {
                    if (myprocess.ProcessName == "PosBackUpDataApplication")
                    {
                        myprocess.Kill();
                    }
                }
                Log.Info("应用程序日志：程序关闭 发生在 Program.cs 位置 188行");
                Application.Exit();
                // Environment.Exit ends the whole process even when the handler runs on a non-UI
                // thread.
                Environment.Exit(0);
            }
        }

        /// <summary>
        ///  异常信息
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        private static string ExceptionMessage(Exception error)
        {
            // The text gives the exception's type name, message and stack trace, each on its own
            // labelled line.
            string msg = string.Format("出现应用程序未处理的异常\n异常类型：{0}\n异常消息：{1}\n异常位置：{2}\n", error.GetType().Name, error.Message, error.StackTrace);
            return msg;
        }
        #endregion
        #region 使用何种方式运行系统
        /// <summary>
        /// 运行方式
        /// </summary>
        private static void RunStyle()
        {

            SplashForm sForm = new SplashForm();

            // Run returns when the splash form closes, and its AppExit property tells whether the
            // user chose to quit.
            Application.Run(sForm); //第一步窗体//退出操作
            if (sForm.AppExit)
            {
                System.Diagnostics.Process[] readedprocessAppExit = System.Diagnostics.Process.GetProcesses();
                foreach (System.Diagnostics.Process myprocess in readedprocessAppExit)
                {
                    if (myprocess.ProcessName == "PosBackUpDataApplication")
                    {
                        myprocess.Kill();
                    }
                }
                Log.Info("应用程序日志：程序关闭 发生在 Program.cs 位置 216行");
                //这里使用Exit杀不了进程，好奇怪
                Application.ExitThread();
                Application.Exit();
                // Environment.Exit(0) ends the process, so none of the steps below run after a
                // splash exit.
                Environment.Exit(0);
            }
            // Becomes true only when the first-run configuration form closes with OK, and is then
            // passed to Login.
            bool runLogin = false;
            //判断是否需要进行系统参数配置
            if (CommonUtils.IsFirstTime)
            {
                WebServiceConfig web = new WebServiceConfig();
                // The update checks run inside FormClosed and only on OK. On later runs this
                // method does not call CheckLiveUpdate or CheckUpdate, so IsUpdateVersion keeps
                // whatever value LiveUpdateHelper already holds.
                web.FormClosed += delegate(object sender, FormClosedEventArgs e)
                {
                    if (web.DialogResult == DialogResult.OK)
                    {
                        runLogin = true;
                        CheckLiveUpdate();//b) 判断当前程序是否自动更新，为是，进行自动更新（优先）
                        CheckUpdate();//c) 判断当前程序是否手动工具更新，为是，运行更新工具 
                    }
                };
                Application.Run(web);
            }
            // When an upgrade is flagged, the updater is launched and the login form is skipped,
            // so RunStyle and then Main return.
            if (LiveUpdateHelper.IsUpdateVersion)
            {
                if (ExtMessageBox.Show("检查到程序有新版本，请进行升级！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    AppUtil.RunPosLiveUpdateExe();
                }
            }
            else
            {
                // Login runs after a successful first-run configuration or on any later run; a
                // first run whose configuration form was not confirmed falls to the exit branch.
                if (runLogin == true || CommonUtils.IsFirstTime == false)
                {
                    //登录系统
                    if (NetWork.SystemNetWorkStatus != NetWorkStatus.Online && CommonUtils.IsFirstTime == false)
                        ExtMessageBox.Show("系统检测到当前无法连接到远程服务器,已切换到离线模式下运行。\r\n1、请检查网络是否通畅!\r\n2、请检查服务器连接是否正常！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    sForm = null;
                    // Login receives true only when the configuration form has just been completed
                    // in this session.
                    Application.Run(new Login(runLogin));
                }
                else
                {
                    Log.Info("应用程序日志：程序关闭 发生在 Program.cs 位置 254行");
                    // There is no message loop here, so Main simply returns after the backup
                    // processes are killed.
                    Application.Exit();
                    System.Diagnostics.Process[] readedprocess = System.Diagnostics.Process.GetProcesses();
                    foreach (System.Diagnostics.Process myprocess in readedprocess)
                    {
                        if (myprocess.ProcessName == "PosBackUpDataApplication")
                        {
                            myprocess.Kill();
                        }
                    }
                }
            }
        }
        #endregion
    }
     /// <summary>
     /// Builds Windows .lnk shortcut files through the WshShell COM object from IWshRuntimeLibrary.
     /// </summary>
     public class ShortcutCreator
    {
        // 创建桌面快捷方式
        public static void createDesktopLink()
        {
            try
            {
                // The paths are joined by plain concatenation, which relies on BaseDirectory
                // ending in a directory separator. If the first shortcut fails, the second is not
                // attempted.
                CreateShortcutOnDesktop("零售POS标准版", AppDomain.CurrentDomain.BaseDirectory + "pos.exe");
                CreateShortcutOnDesktop("零售POS触屏版", AppDomain.CurrentDomain.BaseDirectory + "pos_touch.exe");
            }
            catch (Exception ex)
            {
                MessageBox.Show("创建桌面快捷方式失败!"+ AppDomain.CurrentDomain.BaseDirectory + "pos.exe"+ ex.Message);
            }
        }

        /// <summary>
        /// 创建快捷方式
        /// </summary>
        /// <param name="directory">快捷方式创建到哪个目录，如"C:\\Users\\admin\\Desktop"</param>
        /// <param name="shortcutName">快捷方式的名称</param>
        /// <param name="targetPath">快捷方式所要执行的目标文件路径</param>
        /// <param name="description">备注</param>
        /// <param name="iconLocation">快捷方式图标</param>
        public static void CreateShortcut(string directory, string shortcutName, string targetPath,
            string description = null, string iconLocation = null)
        {
            //如果文件夹不存在，则先创建文件夹
             if (!Directory.Exists(directory))
             {
                 // Creating the folder first lets shortcut.Save write into a directory that did
                 // not exist.
                 Directory.CreateDirectory(directory);
             }
            //桌面快捷方式的路径
            string shortcutPath = Path.Combine(directory, string.Format("{0}.lnk", shortcutName));
            //创建一个Shell Script对象
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
            //创建一个快捷方式的对象
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutPath);
            //需要执行的文件路径
            shortcut.TargetPath = targetPath;
            //执行目录
            shortcut.WorkingDirectory = Path.GetDirectoryName(targetPath);
            //窗口模式：1=Normal window; 3=Maximized; 7=Minimized
            shortcut.WindowStyle = 1;
            //备注
            shortcut.Description = description;
            //快捷方式图标
            shortcut.IconLocation = string.IsNullOrEmpty(iconLocation) ? targetPath : iconLocation;
            // Save writes the .lnk file and replaces any shortcut of the same name. When no icon
            // is given, the icon comes from the target file, and the working directory is the
            // target's folder.
            shortcut.Save();
        }

        /// <summary>
        /// 在桌面创建快捷方式
        /// </summary>
        /// <param name="shortcutName">快捷方式的名称</param>
        /// <param name="targetPath">快捷方式所要执行的目标文件路径</param>
        /// <param name="description">备注</param>
        /// <param name="iconLocation">快捷方式图标</param>
        public static void CreateShortcutOnDesktop(string shortcutName, string targetPath,
            string description = null, string iconLocation = null)
        {
            // DesktopDirectory is the current user's desktop folder, not the shared public
            // desktop.
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            CreateShortcut(desktop, shortcutName, targetPath, description, iconLocation);
        }
    }
}
