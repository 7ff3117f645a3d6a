/*
 * Windows Forms updater that starts a BackgroundWorker on load whose DoWork runs the whole upgrade
 * in AutoUpdate. AutoUpdate stops the data transfer process and asks the server for the newest
 * version over HTTP. It compares that with the local version read through PosLiveUpdateManager,
 * and if newer, downloads and unzips a package, copies its files and runs SQL for the POS and
 * Master databases. It then records the new version and restarts Pos.exe. Progress and messages
 * travel through ReportProgress to ProgressChanged, which sets the bar and label; the exit paths
 * shown kill PosBackUpDataApplication before calling Application.Exit.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;
using System.Net;
using System.IO;
using Calmebex.PosLiveUpdate.IDAL;

namespace Calmebex.PosLiveUpdate
{
    public partial class UpdateForm : Form
    {
        private string _newPosVersion = string.Empty;
        private string _newPosVersionSuffix = string.Empty;
        /// <summary>
        /// Inside AutoUpdate a local variable of the same name, holding the folder returned by
        /// HttpDownUpdateFile, hides this field.
        /// </summary>
        private readonly string updateFolder = string.Format("{0}\\{1}", Application.StartupPath, "update");
        /// <summary>
        /// Internal version number from the server; set after the version check and written back
        /// through UpdatePosVerNum once the update succeeds.
        /// </summary>
        private int _posvernum = 0;

        public UpdateForm()
        {
            InitializeComponent();
            MasterFormManager.RegisterWebProxy();
            lbMsg.Text = "";
        }

        private void AutoUpdate()
        {
            //1.关闭posDataTransfer进程
            Process[] myProceses = GetProcesses();
            foreach (Process myProcess in myProceses)
            {
                // Substring match, so any process whose name contains this text is killed; the
                // later checks compare names exactly.
                if (myProcess.ProcessName.Contains("PosDataTransfer"))
                    myProcess.Kill();
            }// 关闭数据备份和传输程序

            //1.1检测到本地软件为最新并弹窗提示不允许更新关闭备份程序、升级程序 
            //2.检测版本号
            var _update = new Update();
            // Null covers both a literal "null" reply and any request or parsing failure; both end
            // as "no update".
            Dictionary<string, string> dic = GetVersionFromServerDB(); // 此方法连接数据库服务器读取pos版本号。
            if (dic == null)
            {
                MessageBox.Show("没有检测到需要升级", "系统提示", MessageBoxButtons.OK);
                myProceses = GetProcesses();
                foreach (Process myProcess in myProceses)
                {
                    if (myProcess.ProcessName == "PosBackUpDataApplication")
                        myProcess.Kill();
                }// 关闭数据备份和传输程序
                Application.Exit();
                return;
            }
            // The reply must contain these three keys; a missing key or a non-numeric posvernum
            // throws here and is not caught in this method.
            _posvernum = Convert.ToInt32(dic["posvernum"].ToString());
            _newPosVersion = dic["PosVersion"];
            _newPosVersionSuffix = dic["PosVersionSuffix"];
            //获取本地版本  与 数据库检测的版本进行对比 2008-8-16 显示 类似于2008-8-16_0003 的日期版本。
            string posVersion = PosLiveUpdateManager.GetDBPosVersion();
            //读取本地版本号
            string posVersionSuffix = PosLiveUpdateManager.GetDBPosVersionSuffixVersion();
            int ipv = PosLiveUpdateManager.GetLocalPosVerNum();
            //与POS客户端检测新版本（LiveUpdateHelper.CheckUpdate）一致：先比版本号，再比后缀，最后比内部版本号
            decimal dPosVersion, dPosVersionSuffix, dNewPosVersion, dNewPosVersionSuffix;
            // A string that is not a plain decimal number leaves the out value at 0, so it
            // compares as 0.
            decimal.TryParse(posVersion, out dPosVersion);
            decimal.TryParse(posVersionSuffix, out dPosVersionSuffix);
            decimal.TryParse(_newPosVersion, out dNewPosVersion);
            decimal.TryParse(_newPosVersionSuffix, out dNewPosVersionSuffix);
            // Order is version, then suffix, then number. Example: local 1.5 / 3 / 10 against
            // server 1.5 / 3 / 11 gives equal versions and suffixes, 11 > 10, so the update runs;
            // server 1.4 against local 1.5 never updates, whatever the other parts are.
            if (!(dNewPosVersion > dPosVersion || (dNewPosVersion == dPosVersion && (dNewPosVersionSuffix > dPosVersionSuffix || (dNewPosVersionSuffix == dPosVersionSuffix && _posvernum > ipv)))))
            {
                MessageBox.Show("没有检测到需要升级", "系统提示", MessageBoxButtons.OK);
                myProceses = GetProcesses();
                foreach (Process myProcess in myProceses)
                {
                    if (myProcess.ProcessName == "PosBackUpDataApplication")
                        myProcess.Kill();
                }// 关闭数据备份和传输程序
                Application.Exit();
                return;
            }
            else //检测到新版本
            {
                // Matches a process named exactly "Pos", case-sensitive.
                if (IsPosAlreadyRun())
                {
                    if (MessageBox.Show("检测到POS程序正在运行，是否需要继续更新？继续更新将会强行关闭POS程序！", "提示", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes)
                        KillPosProgram();
                    else
                    {
                        myProceses = GetProcesses();
                        foreach (Process myProcess in myProceses)
                        {
                            if (myProcess.ProcessName == "PosBackUpDataApplication")
                                myProcess.Kill();
                        }//关闭数据备份和传输程序
                        Application.Exit();
                        return;
                    }

                }
                // Clears today's download folder (update\yyyy-MM-dd) so files from an earlier
                // attempt the same day do not mix with the new package.
                DelFilesAndFolder(string.Format("{0}\\{1}\\{2}", Application.StartupPath, "update", DateTime.Today.ToString("yyyy-MM-dd")));
                // ServiceUrl is joined with no separator, so it must end with a slash; an empty
                // return marks a failed download.
                string updateFolder = _update.HttpDownUpdateFile(string.Format("{0}{1}",MasterFormManager.ServiceUrl, "Pos/LiveUpdate/UpdateFiles_Touch.zip"), "UpdateFiles_Touch.zip", backgroundWorker1);
                //检查更新文件是否下载成功
                if (string.IsNullOrEmpty(updateFolder))
                {
                    ShowErrorMsg("下载升级文件失败！");
                    DelFilesAndFolder(string.Format("{0}\\{1}\\{2}", Application.StartupPath, "update", DateTime.Today.ToString("yyyy-MM-dd")));
                    return;
                }
                string errMsg = string.Empty;

                // A non-empty errMsg marks failure; the extracted folder is expected to contain an
                // UpdateFiles_Touch subfolder, which every later path uses.
                _update.UnZipFile(string.Format("{0}\\{1}", updateFolder, "UpdateFiles_Touch.zip"), updateFolder, out errMsg, backgroundWorker1);
                if (!string.IsNullOrEmpty(errMsg))
                {
                    ShowErrorMsg("解压失败，" + errMsg);
                    DelFilesAndFolder(updateFolder);
                    return;
                }
                // False if any step inside Update threw; files may already be replaced by then.
                bool result = Update(_update, updateFolder);

                bool result2 = false;
                if (result)
                {
                    // The version and number are written only after files and SQL succeeded, so a
                    // failed run is checked again on the next start.
                    result2 = _update.ModifyCurrentVersion(_newPosVersion,_newPosVersionSuffix);
                    bool result3 = PosLiveUpdateManager.UpdatePosVerNum(_posvernum.ToString());

                    // Installer for the runtime is taken from the data folder of the package.
                    RunNetFrameWork2SP2(
                        string.Format("{0}\\{1}\\{2}\\{3}", updateFolder, "UpdateFiles_Touch", "data", "NetFx20SP2_x86.exe"));
                }
                if (result && result2)
                {

                    backgroundWorker1.ReportProgress(100, "升级完成");
                }
                else
                {
                    ShowErrorMsg("更新文件或数据库失败！");
                }
                // Gives the form two seconds to show the final progress message before POS starts.
                System.Threading.Thread.Sleep(2000);
                // Reached after both the success and the failure branch, because ShowErrorMsg
                // returns to its caller.
                RunPosExe();
                Process[] myProceses1 = GetProcesses();
                foreach (Process myProcess in myProceses1)
                {
                    if (myProcess.ProcessName == "PosBackUpDataApplication")
                        myProcess.Kill();
                }// 关闭数据备份和传输程序

                Application.Exit();
                return;
            }
        }

        /// <summary>
        /// Looks for the v2.0.50727 key under HKLM; only when it is absent does it start the
        /// installer and block this worker thread until the installer process exits.
        /// </summary>
        private void RunNetFrameWork2SP2(string exeFilePath)
        {
            if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
            "SOFTWARE\\Microsoft\\.NETFramework\\v2.0.50727") == null)//如果没安装.NET2.0SP2
            {
                //安装
                if (!File.Exists(exeFilePath))
                    ShowErrorMsg("升级.Net FrameWork 2.0 SP2失败！");
                Process install = Process.Start(exeFilePath);
                do
                {
                    //等待
                }
                while (!install.HasExited);
            }
        }

        /// <summary>
        /// 进程快照：像 Windows 上的 .NET Framework 一样取快照时就读出进程名（Mono 的 ProcessName 事后才读，进程已退出时抛异常）
        /// </summary>
        private static Process[] GetProcesses()
        {
            // A process that exits between enumeration and reading its name is left out instead of
            // stopping the scan.
            List<Process> processes = new List<Process>();
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    if (process.ProcessName != null)
                        processes.Add(process);
                }
                catch (InvalidOperationException)
                {
                }
            }
            return processes.ToArray();
        }

        private static bool IsPosAlreadyRun()
        {
            int n = 0;
            Process[] myProceses = GetProcesses();
            for (n = 0; n <= myProceses.Length - 1; n++)
            {
                if (myProceses[n].ProcessName == "Pos")
                {
                    return true;
                }
            }
            return false;
        }

        private static void KillPosProgram()
        {
            int n = 0;
            Process[] myProceses = GetProcesses();
            for (n = 0; n <= myProceses.Length - 1; n++)
            {
                if (myProceses[n].ProcessName == "Pos")
                {
                    myProceses[n].Kill();
                }
            }
        }
        /// <summary>
        /// BaseDirectory ends with a directory separator, so plain concatenation gives a valid
        /// path; a launch failure propagates as Win32Exception.
        /// </summary>
        public static void RunPosExe()
        {
            Process p = new Process();
            p.StartInfo.FileName = AppDomain.CurrentDomain.BaseDirectory + "Pos.exe"; //启动主程序
            try
            {
                p.Start();
            }
            catch (Win32Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Application.Exit does not end the calling method, so callers in AutoUpdate still return
        /// right after calling this.
        /// </summary>
        private void ShowErrorMsg(string errMsg)
        {
            MessageBox.Show(string.Format("{0}（{1}）", "升级失败！", errMsg), "系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
            Process[] myProceses = GetProcesses();
            foreach (Process myProcess in myProceses)
            {
                if (myProcess.ProcessName == "PosBackUpDataApplication")
                    myProcess.Kill();
            }// 关闭数据备份和传输程序
            Application.Exit();//退出应用程序
            return;
        }

        #region 读取版本号
        /// <summary>
        /// 通过url去XML文件里读取版本号
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string GetVersion(string url)
        {
            // Loads the document from the url; DtdProcessing.Prohibit makes any document with a
            // DTD fail to load. Every failure, including a missing Version node, yields an empty
            // string.
            XmlTextReader xmlr = new XmlTextReader(url);
            xmlr.DtdProcessing = DtdProcessing.Prohibit;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlr);
                XmlNode xn = doc.SelectSingleNode("//Version");
                string version = xn.InnerText;
                xmlr.Close();
                return version;
            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                xmlr.Close();
            }
        }
        #endregion

        #region 删除更新文件和文件夹
        /// <summary>
        /// Empties the folder recursively, then removes it; any exception gives false and may leave
        /// part of the tree in place.
        /// </summary>
        private bool DelFilesAndFolder(string UpdateFileFolder)
        {
            try
            {
                DelUpdateFiles(UpdateFileFolder);
                DelUpdateFolder(UpdateFileFolder);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 升级方法
        /// </summary>
        private bool Update(Update UpdateClass, string UpdateFileFolder)
        {
            try
            {
                backgroundWorker1.ReportProgress(0, "正在更新文件");
                System.Threading.Thread.Sleep(1000);
                // Files are copied before any SQL runs, so a later SQL failure returns false with
                // the files already replaced.
                long size = UpdateClass.GetFilesSize(string.Format("{0}\\{1}", UpdateFileFolder, "UpdateFiles_Touch"));
                UpdateClass.UpdateFiles(string.Format("{0}\\{1}", UpdateFileFolder, "UpdateFiles_Touch"), backgroundWorker1, size, 0);
                backgroundWorker1.ReportProgress(100, "正在更新文件");
                System.Threading.Thread.Sleep(2000);
                // Each script is folder text plus text from the generator DLL; an empty result
                // skips that database.
                string dataSql = DoSqlString(string.Format("{0}\\{1}\\{2}\\{3}", UpdateFileFolder, "UpdateFiles_Touch", "sql", "POS"));
                //更新POS数据库
                string masterSql = DoMasterSqlString(string.Format("{0}\\{1}\\{2}\\{3}", UpdateFileFolder, "UpdateFiles_Touch", "sql", "Master"));
                //更新Master数据库
                MessageBox.Show(dataSql);
                // The POS script runs before the Master script; if the POS script throws, the
                // Master script is not run.
                if (!string.IsNullOrEmpty(dataSql))
                {
                    backgroundWorker1.ReportProgress(pbUpdate.Maximum, "正在更新数据库");
                    UpdateClass.UpdateSQL(dataSql);
                    System.Threading.Thread.Sleep(1000);
                }
                if (!string.IsNullOrEmpty(masterSql))
                {
                    backgroundWorker1.ReportProgress(pbUpdate.Maximum, "正在更新数据库");
                    UpdateClass.UpdateMasterSql(masterSql);
                    System.Threading.Thread.Sleep(1000);
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
        }

        #region 获取生成数据库升级语句方法
        /// <summary>
        /// 开始处理更新sql文件
        /// </summary>
        /// <param name="SqlFolderUrl"></param>
        /// <returns></returns>
        private string DoSqlString(string SqlFolderUrl)
        {
            // Script files from the folder come first, with the DLL-generated text appended after
            // them.
            StringBuilder sb = DoSqlFileString(SqlFolderUrl);
            sb.Append(DoSqlFileStringFromDLL("POS"));
            return sb.ToString();
        }
        private string DoMasterSqlString(string SqlFolderUrl)
        {
            StringBuilder sb = DoSqlFileString(SqlFolderUrl);
            sb.Append(DoSqlFileStringFromDLL("Master"));
            return sb.ToString();
        }
        /// <summary>
        /// 将需要升级的sql语句保存到StringBuilder中
        /// </summary>
        /// <param name="SqlFolderUrl"></param>
        /// <returns></returns>
        private StringBuilder DoSqlFileString(string SqlFolderUrl)
        {
            // A missing folder gives an empty builder, not an error.
            if (!Directory.Exists(SqlFolderUrl)) return new StringBuilder();
            DirectoryInfo d = new DirectoryInfo(SqlFolderUrl);//获取指定的目录
            // Directory.GetFiles does not guarantee any order, so the script files are joined in
            // whatever order it returns, separated by newlines.
            FileInfo[] files = d.GetFiles();//获取目录下文件
            StringBuilder result_str = new StringBuilder();
            foreach (FileInfo file in files)
            {
                FileStream fs = new FileStream(file.FullName, FileMode.Open, FileAccess.Read);
                byte[] b = new byte[fs.Length];//创建一个跟指定文件长度一样的字节数组
                fs.Read(b, 0, b.Length);
                // Encoding.Default is the system ANSI code page on .NET Framework, so the script
                // files need to be saved in that encoding.
                result_str.Append(Encoding.Default.GetString(b));//对数组进行编码并添加到指定StringBuilder对象中。
                result_str.Append("\n");
                fs.Close();
            }
            return result_str;
        }
        /// <summary>
        /// 从文件中读出sql更新脚本字符串
        /// </summary>
        /// <param name="sqlType">库类型</param>
        /// <returns></returns>
        private StringBuilder DoSqlFileStringFromDLL(string sqlType)
        {
            // The path is rebuilt from today's date rather than taken from the folder AutoUpdate
            // downloaded to, so it is found only if extraction went into update\<today>.
            string modulePath = Application.StartupPath + "\\update\\" + DateTime.Today.ToString("yyyy-MM-dd") + "\\UpdateFiles_Touch\\SQLGenerator.dll";
            StringBuilder result_str = new StringBuilder();
            if (File.Exists(modulePath))
            {
                // Creates SQLGenerator.GenerateSql with its parameterless constructor and calls
                // GetSqlFromDLL(version, suffix, database type), even if that method is
                // non-public. A null result appends nothing.
                System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFile(modulePath);
                string typeName = "SQLGenerator.GenerateSql";
                Type type = assembly.GetType(typeName);
                object o = assembly.CreateInstance(typeName);
                System.Reflection.MethodInfo method = type.GetMethod("GetSqlFromDLL", System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                object[] parameters = new object[] { _newPosVersion, _newPosVersionSuffix, sqlType };
                result_str.Append(method.Invoke(o, parameters));
            }
            return result_str;
        }
        #endregion

        #region 删除升级文件和文件夹
        /// <summary>
        /// 删除下载并解压以后增量的文件
        /// </summary>
        /// <param name="Url">文件路径</param>
        private void DelUpdateFiles(string Url)
        {
            // Depth-first: a folder's files go first, then each subfolder is emptied and deleted;
            // the top folder is left for DelUpdateFolder.
            if (!Directory.Exists(Url)) return;
            DirectoryInfo d = new DirectoryInfo(Url);
            FileInfo[] files = d.GetFiles();
            foreach (FileInfo f in files)
            {
                f.Delete();
            }
            DirectoryInfo[] direct = d.GetDirectories();
            foreach (DirectoryInfo dir in direct)
            {
                DelUpdateFiles(dir.FullName);
                dir.Delete();
            }
        }
        /// <summary>
        /// 删除下载升级文件包的文件夹
        /// </summary>
        /// <param name="Url"></param>
        private void DelUpdateFolder(string Url)
        {
            if (!Directory.Exists(Url)) return;
            // Non-recursive Directory.Delete needs an empty folder, which is why DelUpdateFiles
            // runs first.
            Directory.Delete(Url);
        }
        #endregion

        #region 窗体加载
        private void UpdateForm_Load(object sender, EventArgs e)
        {
            this.BringToFront();
            // The whole update runs on the worker thread; RunWorkerAsync throws if the worker is
            // already busy.
            this.backgroundWorker1.RunWorkerAsync();
        }
        #endregion

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            AutoUpdate();
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Value must lie within the bar's Minimum and Maximum (0–100 by default); the reports
            // in this file use 0, 100 or pbUpdate.Maximum.
            pbUpdate.Value = e.ProgressPercentage;
            // UserState must not be null; every ReportProgress call in this file passes a message
            // string.
            lbMsg.Text = e.UserState.ToString();
        }

        private void tsmiShow_Click(object sender, EventArgs e)
        {
            // Tray menu item that brings the window back to the front.
            this.Show(); this.BringToFront();
        }

        /// <summary>
        /// POSTs {"database": name} and parses the reply by text, not with a JSON parser. Example:
        /// [{"PosVersion":"3.2","PosVersionSuffix":"5","posvernum":"12"}] loses its quotes and
        /// brackets, then splits on commas and colons into three pairs. Values must not contain
        /// commas or colons; a duplicate key or a part with no colon throws and yields null.
        /// </summary>
        private static Dictionary<string, string> GetVersionFromServerDB()
        {
            HttpWebResponse resp = null;
            try
            {
                string action = string.Format("{0}CarpaServer/CarpaServer.Pos.PosLoginService.ajax/CheckPosVersion", MasterFormManager.ServiceUrl);
                HttpWebRequest req = WebRequest.Create(action) as HttpWebRequest;
                req.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate");
                req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                req.UserAgent = " Mozilla/4.0(POS)";
                req.Method = "POST";
                req.ContentType = "application/json; charset=utf-8";
                req.KeepAlive = false;
                req.CookieContainer = null;
                // Timeout is 600000 ms, that is ten minutes.
                req.Timeout = 600000;
                StringBuilder line = new StringBuilder();
                // The database name is inserted without JSON escaping, so it must not contain
                // quotes or backslashes.
                line.Append("{\"database\":\"" + MasterFormManager.DataBase + "\"}");
                byte[] buf = new UTF8Encoding().GetBytes(line.ToString());
                req.ContentLength = buf.Length;
                Stream reqStream = req.GetRequestStream();
                reqStream.Write(buf, 0, buf.Length);
                resp = req.GetResponse() as HttpWebResponse;
                // The reply is decoded with Encoding.Default, not with the charset the response
                // declares.
                StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.Default);
                string value = sr.ReadToEnd();
                if (value == "null") return null;
                value = value.Replace("\"", "").Replace("[{", "").Replace("}]", "");
                Dictionary<string, string> dic = new Dictionary<string, string>();
                string[] datas = value.Split(',');
                foreach (var data in datas)
                {
                    string[] pair = data.Split(':');
                    dic.Add(pair[0], pair[1]);
                }
                return dic;
            }
            catch
            {
                return null;
            }
            finally
            {
                if (resp != null) resp.Close();
            }
        }
    }

    /// <summary>
    /// Static facade; the service is chosen once by AbstractDALFactory when the class is first
    /// used, and every call goes to that one instance.
    /// </summary>
    public static class PosLiveUpdateManager
    {
        private static IPosLiveUpdateService posLiveUpdateService = AbstractDALFactory<IPosLiveUpdateService>.ChooseFactory();

        public static bool UpdateSql(string updateSql)
        {
            return posLiveUpdateService.UpdateSql(updateSql);
        }

        public static bool UpdateMasterSql(string updateSql)
        {
            return posLiveUpdateService.UpdateMasterSql(updateSql);
        }

        public static bool UpdateDBVersion(string newPosVersion, string newPosVersionSuffix)
        {
            return posLiveUpdateService.UpdateDBVersion(newPosVersion, newPosVersionSuffix);
        }

        public static string GetDBPosVersion()
        {
            return posLiveUpdateService.GetDBPosVersion();
        }

        /// <summary>
        /// 获取POS日期格式的版本后缀版本号。
        /// 例如 "2008-7-22_0003"
        /// </summary>
        /// <returns></returns>
        public static string GetDBPosVersionSuffixVersion()
        {
            return posLiveUpdateService.GetDBPosVersionSuffix();
        }
        /// <summary>
        /// 读取本地POS版本。
        /// </summary>
        /// <returns></returns>
        internal static int GetLocalPosVerNum()
        {
            // Returns the local number that AutoUpdate compares with the server's posvernum.
            return posLiveUpdateService.GetDBPosVersionNum();
        }
        /// <summary>
        /// 更新服务器端POS的本地版本。
        /// </summary>
        /// <returns></returns>
        internal static bool UpdatePosVerNum(string PosVerNum)
        {
            return posLiveUpdateService.UpdateLocalPosVerNum(PosVerNum);
        }
    }
}
