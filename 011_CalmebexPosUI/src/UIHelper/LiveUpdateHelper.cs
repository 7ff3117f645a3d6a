/*
 * Checks a server for a newer POS release and, for in-house releases, downloads and installs a
 * replacement updater executable. GetVersionFromServerDB returns the server's version, suffix and
 * internal number, and CheckUpdate and CheckLiveUpdate compare them with the values that
 * PosLiveUpdateManager stores locally. When CheckLiveUpdate returns true, it stores the server's
 * live-update version in NewLiveUpdateVersion. UpdateLiveProgram then runs download, unzip,
 * executable swap and version write in that order, stopping at the first failure. DelUpdateInfo
 * and DoHotKeySet clean up the update folder afterwards and merge hot-key settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.AppUtils;

using Calmebex.AppUtils.Logging;

using System.Net;
using ICSharpCode.SharpZipLib.Zip;

using LitJson;
namespace Calmebex.PosUI.UIHelper
{
    public class LiveUpdateHelper
    {
        private static readonly string updateFolder = string.Format("{0}\\{1}", Application.StartupPath, "update");

        #region 字段

        private static bool isUpdateVersion = false;
        public static bool IsUpdateVersion
        {
            get { return isUpdateVersion; }
            set { isUpdateVersion = value; }
        }
        private static bool isLiveUpdate = false;
        public static bool IsLiveUpdate
        {
            get { return isLiveUpdate; }
            set { isLiveUpdate = value; }
        }

        /// <summary>
        /// Version written to the local store by UpdateLiveUpdateVersion. CheckLiveUpdate must set
        /// it before UpdateLiveProgram runs, otherwise the default is persisted.
        /// </summary>
        public static string NewLiveUpdateVersion = "1.0";

        #endregion
        #region 外发版本升级
        /// <summary>
        /// 检测更新数据库版本与当前版本比较
        /// </summary>
        /// <returns></returns>
        public static bool CheckUpdate()
        {
            // With no service URL, no request is made and no update is reported. The posvernum
            // conversion below runs outside the try block, so a non-numeric value throws to the
            // caller instead of returning false.
            if (string.IsNullOrEmpty(MasterFormManager.ServiceUrl)) return false;
            JsonData jsonData = GetVersionFromServerDB();
            if (jsonData == null || jsonData.Count < 1) return false;
            string serverPosVersion = ((JsonData)jsonData[0]["PosVersion"]).ToString();
            string serverPosVersionSuffix = ((JsonData)jsonData[0]["PosVersionSuffix"]).ToString();
            int serverPosVersionNumber = Convert.ToInt32(((JsonData)jsonData[0]["posvernum"]).ToString());
            if (string.IsNullOrEmpty(serverPosVersion) || string.IsNullOrEmpty(serverPosVersionSuffix))
                return false;
            try
            {
                //当前客户端版本号
                string localPosVersion = PosLiveUpdateManager.GetDBPosVersion();
                string localPosVersionSuffix = PosLiveUpdateManager.GetDBPosVersionSuffix();
                decimal dserverPosVersion = Convert.ToDecimal(serverPosVersion);
                decimal dserverPosVersionSuffix = Convert.ToDecimal(serverPosVersionSuffix);

                decimal dlocalPosVersion = Convert.ToDecimal(localPosVersion);
                decimal dlocalPosVersionSufffix = Convert.ToDecimal(localPosVersionSuffix);
                int posNumber = PosLiveUpdateManager.GetPosNumber();
                // Compares version, then suffix, then internal number, each only when the earlier
                // parts are equal. Example: server 3.5 / 2 / 10 against local 3.5 / 2 / 9 gives
                // true, and server 3.4 against local 3.5 gives false whatever the suffixes are.
                if (dserverPosVersion > dlocalPosVersion || (dserverPosVersion == dlocalPosVersion && dserverPosVersionSuffix > dlocalPosVersionSufffix) || (dserverPosVersion == dlocalPosVersion && dserverPosVersionSuffix == dlocalPosVersionSufffix && serverPosVersionNumber > posNumber))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // A local or server value that Convert.ToDecimal cannot parse ends up here, so an
                // unparsable version counts as no update.
                return false;
            }
        }
        /// <summary>
        /// 比较版本大小
        /// </summary>
        /// <param name="curVersion">当前版本</param>
        /// <param name="newVersion">目标版本</param>
        /// <returns></returns>
        private static bool CheckVersion(string curVersion, string newVersion)
        {
            // Compares dot-separated numeric segments pairwise. Strings with different segment
            // counts, such as "1.2" and "1.2.0", return false without any comparison.
            if (string.IsNullOrEmpty(curVersion) || string.IsNullOrEmpty(newVersion))
                return false;
            string[] arrayCurVersion = curVersion.Split('.');
            string[] arrayNewVersion = newVersion.Split('.');

            if (arrayCurVersion.Length != arrayNewVersion.Length)
                return false;
            // Returns true at the first segment where the current value is lower. Example: "1.2"
            // against "1.3" passes segment 0 (1 < 1 is false), then returns true at segment 1 (2 <
            // 3).
            for (int i = 0; i < arrayCurVersion.Length; i++)
            {
                if (Convert.ToInt32(arrayCurVersion[i]) < Convert.ToInt32(arrayNewVersion[i]))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// 当前版本小于服务器记录数据库版本，则认为返回到了服务器老版本
        /// </summary>
        /// <param name="DBVersion"></param>
        /// <param name="newVersion"></param>
        /// <returns></returns>
        private static bool ValidateDBVersion(string DBVersion, string newVersion)
        {
            // TryParse leaves a value at zero when parsing fails, so an unparsable DBVersion makes
            // the result false. Example: "2.1" against "2.0" returns true.
            decimal derDBVersion = new decimal(0);
            decimal derNewVersion = new decimal(0);
            decimal.TryParse(DBVersion, out derDBVersion);
            decimal.TryParse(newVersion, out derNewVersion);
            return derDBVersion > derNewVersion;
        }
        /// <summary>
        /// 从服务器数据库获取最新POS版本号
        /// </summary>
        /// <returns></returns>
        private static JsonData GetVersionFromServerDB()
        {
            try
            {
                // The request body carries only the database name. The service answers with a JSON
                // array, and callers read PosVersion, PosVersionSuffix and posvernum from its
                // first element.
                JsonData jdParams = new JsonData();
                jdParams["database"] = MasterFormManager.DataBase;
                HttpRequestResult<string, string> checkUpdateResult = InvokeService.ServiceRequest<string>(
                 new ServiceRequestParams()
                 {
                     Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosLoginService.ajax/CheckPosVersion", MasterFormManager.ServiceUrl),
                     MethodParams = jdParams,
                     Timeout = 30000
                 }
                );
                if (!checkUpdateResult.Status)
                {
                    return null;
                }
                // The service returns the literal text null when it has no record, and that text
                // is mapped to a null result here, as a failed request is.
                if (checkUpdateResult.Value != "null")
                {
                    JsonData jsonData = JsonMapper.ToObject(checkUpdateResult.Value);
                    return jsonData;
                }
                return null;
            }
            catch
            {
                Log.Error("错误日志：从服务器数据库获取最新POS版本号异常发生在LiveUpdateHelper.cs 位置135行");
                return null;
            }
        }
        #endregion
        #region 内发版本升级
        /// <summary>
        /// 检测是否在线升级
        /// </summary>
        /// <returns></returns>
        public static bool CheckLiveUpdate(ref bool isExitPos)
        {
            // isExitPos is only ever set to true here, never reset, so the caller's initial value
            // stands unless the local version is ahead of the server.
            if (string.IsNullOrEmpty(MasterFormManager.ServiceUrl)) return false;
            // Both numbers stay at 0 when the server returns nothing, so the internal-number test
            // below (0 < 0) then reports no update.
            int serverPosVersionNumber = 0;
            int posNumber = 0;
            //获取服务器上的Pos版本号和内部版本号
            JsonData jsonData = GetVersionFromServerDB();
            if (jsonData != null && jsonData.Count > 0)
            {
                string serverPosVersion = ((JsonData)jsonData[0]["PosVersion"]).ToString();
                string serverPosVersionSuffix = ((JsonData)jsonData[0]["PosVersionSuffix"]).ToString();
                serverPosVersionNumber = Convert.ToInt32(((JsonData)jsonData[0]["posvernum"]).ToString());
                posNumber = PosLiveUpdateManager.GetPosNumber();
                if (!string.IsNullOrEmpty(serverPosVersion) && !string.IsNullOrEmpty(serverPosVersionSuffix))
                {
                    //比较当前客户端服务版本与POS版本
                    string localPosVersion = PosLiveUpdateManager.GetDBPosVersion();
                    string localPosVersionSuffix = PosLiveUpdateManager.GetDBPosVersionSuffix();
                    decimal dlocalPosVersion = new decimal(0);
                    decimal dserverPosVersion = new decimal(0);
                    // Unlike CheckUpdate, parsing failures here become zeros instead of ending the
                    // check.
                    decimal.TryParse(localPosVersion, out dlocalPosVersion);
                    decimal.TryParse(serverPosVersion, out dserverPosVersion);
                    decimal dlocalPosVersionSufffix = new decimal(0);
                    decimal dserverPosVersionSuffix = new decimal(0);
                    decimal.TryParse(localPosVersionSuffix, out dlocalPosVersionSufffix);
                    decimal.TryParse(serverPosVersionSuffix, out dserverPosVersionSuffix);
                    // Local version ahead of the server, or same version with a higher local
                    // suffix: the method reports no update and asks the caller to exit.
                    if (dlocalPosVersion > dserverPosVersion)//小版本
                    {
                        isExitPos = true;
                        return false;
                    }
                    if (dlocalPosVersion == dserverPosVersion && dlocalPosVersionSufffix > dserverPosVersionSuffix)//大版本
                    {
                        isExitPos = true;
                        return false;
                    }
                    // Same version with a lower local suffix counts as an update at once, without
                    // the internal-number check or a change to NewLiveUpdateVersion.
                    if (dlocalPosVersion == dserverPosVersion && dlocalPosVersionSufffix < dserverPosVersionSuffix)
                    {
                        return true;
                    }
                }
            }
            //比较内发版本
            string newLiveUpdateVersion = GetLiveUpdateVersionFromServerDB();
            // An empty result covers a failed request, a null answer and an exception, and all of
            // them end the check.
            if (string.IsNullOrEmpty(newLiveUpdateVersion))
                return false;
            try
            {
                string localPosLiveUpdate = PosLiveUpdateManager.GetDBPosLiveUpdate();
                // Only the internal numbers decide here. The live-update version string is stored
                // for the later write, not compared. Example: local 9 against server 10 records
                // the new version and returns true.
                if (posNumber < serverPosVersionNumber)
                {
                    NewLiveUpdateVersion = newLiveUpdateVersion;
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 从服务器数据库获取内发版本号
        /// </summary>
        /// <returns></returns>
        private static string GetLiveUpdateVersionFromServerDB()
        {
            try
            {
                JsonData jdParams = new JsonData();
                jdParams["database"] = MasterFormManager.DataBase;
                HttpRequestResult<string, string> checkUpdateResult = InvokeService.ServiceRequest<string>(
                 new ServiceRequestParams()
                 {
                     Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetPosLiveUpdateVersion", MasterFormManager.ServiceUrl),
                     MethodParams = jdParams,
                     Timeout = 30000
                 }
                );
                if (!checkUpdateResult.Status)
                {
                    return String.Empty;
                }
                if (checkUpdateResult.Value != "null")
                {
                    // The service returns a JSON string, so the quotes are removed. Example: "2.3"
                    // with its quotes becomes 2.3.
                    return checkUpdateResult.Value.Replace("\"", "");
                }
                return String.Empty;
            }
            catch
            {
                return String.Empty;
            }
        }
        /// <summary>
        /// 下载升级程序
        /// </summary>
        /// <returns></returns>
        internal static bool UpdateLiveProgram()
        {
            // Each step runs only after the previous one succeeds. The stored version changes only
            // when the download, extraction and executable swap have all worked.
            if (DowloadLiveUpdateProgram())
            {
                if (UnZipFile())
                {
                    if (UpdateLiveUpdateProgram())
                    {
                        return UpdateLiveUpdateVersion();
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 下载增量更新包
        /// </summary>
        /// <returns></returns>
        private static bool DowloadLiveUpdateProgram()
        {
            // Same folder and file name that UnZipFile reads from, so the two methods must stay in
            // step.
            string localUpdateFolder = AppDomain.CurrentDomain.BaseDirectory + "update";
            string localUpdateFile = string.Format("{0}\\{1}", localUpdateFolder, "PosLiveUpdate.zip");
            if (!Directory.Exists(localUpdateFolder))
            {
                Directory.CreateDirectory(localUpdateFolder);
            }
            long zipPosition = 0;
            // Any earlier package is deleted and the file is recreated empty, so each run
            // downloads the whole package again rather than resuming.
            if (File.Exists(localUpdateFile))
            {
                File.Delete(localUpdateFile);
            }
            FileStream zipStream = new FileStream(localUpdateFile, FileMode.Create);
            zipPosition = 0;
            try
            {
                string url = string.Format("{0}{1}", MasterFormManager.ServiceUrl, "Pos/LiveUpdate/PosLiveUpdate.zip");
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                //此处信息将入http请求头将被传送到服务器
                request.UserAgent = " Mozilla/4.0(POS)";

                //开启http请求
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                long contentLength;
                // When the server sends no content length (-1), contentLength becomes 0. The range
                // test below then fails and the method returns false without reading the body.
                if (response.ContentLength > 0)
                {
                    contentLength = response.ContentLength;
                }
                else
                {
                    contentLength = zipPosition;
                }
                if (zipPosition >= 0 && zipPosition < contentLength)
                {
                    long curSize = zipPosition;
                    Stream istream = response.GetResponseStream();
                    // Copies the response in 200 KB chunks until Read returns 0, which marks the
                    // end of the stream.
                    byte[] buffer = new byte[204800];
                    int r = 0;
                    r = istream.Read(buffer, 0, 204800);
                    while (r > 0)
                    {
                        curSize += r;
                        zipStream.Write(buffer, 0, r);
                        r = istream.Read(buffer, 0, 204800);
                    }
                    response.Close();
                    istream.Close();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                // Closes the file on every path. After a failure, an empty or partial zip is left
                // in the update folder.
                zipStream.Close();
            }
        }
        /// <summary>
        /// 升级(升级包版本>当前内部版本)
        /// </summary>
        /// <returns></returns>
        private static bool UpdateLiveUpdateProgram()
        {
            try
            {
                // Kills the first running process named PosLiveUpdate so that its executable is
                // not locked when it is overwritten below.
                Process[] myProcesses = Process.GetProcesses();
                for (int i = 0; i <= myProcesses.Length - 1; i++)
                {
                    if (myProcesses[i].ProcessName == "PosLiveUpdate")
                    {
                        myProcesses[i].Kill();
                        break;
                    }
                }
                // The executable is expected to come from the extracted package. It is copied over
                // the one in the base directory and then removed from the update folder. Without
                // it, the step fails.
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "update" + "\\PosLiveUpdate.exe"))
                {
                    File.Copy(AppDomain.CurrentDomain.BaseDirectory + "update" + "\\PosLiveUpdate.exe", AppDomain.CurrentDomain.BaseDirectory + "PosLiveUpdate.exe", true);
                    File.Delete(AppDomain.CurrentDomain.BaseDirectory + "update" + "\\PosLiveUpdate.exe");
                    return true;
                }
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "update" + "\\PosLiveUpdate.exe"))
                    File.Delete(AppDomain.CurrentDomain.BaseDirectory + "update" + "\\PosLiveUpdate.exe");
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 更新本地数据为内发新版（服务器数据库的版本）
        /// </summary>
        /// <returns></returns>
        private static bool UpdateLiveUpdateVersion()
        {
            try
            {
                // Persists the version chosen by CheckLiveUpdate. Any exception counts as a
                // failure of the whole update.
                return PosLiveUpdateManager.UpdateDBPosLiveUpdate(NewLiveUpdateVersion);
            }
            catch
            {
                return false;
            }
        }
        #endregion
        /// <summary>
        /// 解压
        /// </summary>
        /// <returns></returns>
        private static bool UnZipFile()
        {
            string localUpdateFolder = AppDomain.CurrentDomain.BaseDirectory + "update";
            string localUpdateFile = string.Format("{0}\\{1}", localUpdateFolder, "PosLiveUpdate.zip");
            // The package is extracted into the same update folder it was downloaded to.
            string UnZipPath = localUpdateFolder;
            if (localUpdateFile == string.Empty) { return false; }
            if (!File.Exists(localUpdateFile)) { return false;}
            if (UnZipPath == string.Empty) UnZipPath = localUpdateFile.Replace(Path.GetFileName(localUpdateFile), Path.GetFileNameWithoutExtension(localUpdateFile));
            // The trailing separator is needed both for joining the entry names below and for the
            // prefix test on resolved paths.
            if (!UnZipPath.EndsWith("\\")) UnZipPath += "\\";
            if (!Directory.Exists(UnZipPath)) Directory.CreateDirectory(UnZipPath);
            try
            {
                //创建 zip 文件流
                using (ZipInputStream s = new ZipInputStream(File.OpenRead(localUpdateFile)))
                {
                    //设置密码
                    s.Password = "123";

                    //逐个特征
                    ZipEntry theEntry;
                    // Each entry path is resolved and must stay inside the extraction folder.
                    // Example: sub\a.dll resolves to update\sub\a.dll and is kept, while ..\x.exe
                    // resolves outside and ends extraction with false. Files already written stay
                    // on disk.
                    string unZipFullPath = Path.GetFullPath(UnZipPath);
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        string entryFullPath = Path.GetFullPath(UnZipPath + theEntry.Name);
                        if (!entryFullPath.StartsWith(unZipFullPath, StringComparison.OrdinalIgnoreCase))
                        {
                            s.Close();
                            return false;
                        }
                        //取当前目录
                        string directoryName = Path.GetDirectoryName(theEntry.Name);
                        string fileName = Path.GetFileName(theEntry.Name);
                        // Creates the entry's subfolders first. Entries with no file name are
                        // folders and are skipped after this step.
                        if (directoryName.Length > 0)
                        {
                            Directory.CreateDirectory(UnZipPath + directoryName);
                        }

                        if (!directoryName.EndsWith("\\")) directoryName += "\\";
                        if (fileName == String.Empty)
                            continue;

                        //创建文件流
                        using (FileStream streamWriter = File.Create(entryFullPath))
                        {
                            int size = 1024;
                            // Reads the current entry's decompressed bytes in 512 KB blocks until
                            // Read returns 0, which marks the end of that entry.
                            byte[] data = new byte[512 * 1024];

                            size = s.Read(data, 0, data.Length);
                            while (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                                size = s.Read(data, 0, data.Length);
                            }
                            streamWriter.Close();
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 删除升级包已经升级包文件夹
        /// </summary>
        internal static void DelUpdateInfo(string Url)
        {
            // The files must go first, because the folder is then removed by a non-recursive
            // Directory.Delete, which needs it to be empty.
            DelUpdateFiles(Url);
            DelUpdateFolder(Url);
        }
        /// <summary>
        /// 热键修改
        /// </summary>
        /// <param name="folderUrl"></param>
        internal static void DoHotKeySet(string folderUrl)
        {
            string path = string.Format("{0}\\{1}", folderUrl, "data");
            if (!Directory.Exists(path))
                return;
            //读升级包里文件
            String url = string.Format("{0}\\{1}", path, "keys");
            // Both key files must deserialise to dictionaries. The package copy comes from
            // folderUrl\data\keys and the current copy from the base directory.
            Dictionary<string, HotKeyModel> updateDic = StringHelper.FromBinary<Dictionary<string, HotKeyModel>>(url);
            Dictionary<string, HotKeyModel> soucreDic = StringHelper.FromBinary<Dictionary<string, HotKeyModel>>(AppDomain.CurrentDomain.BaseDirectory + "keys");
            HotKeyModel hotKeyModel;
            // Each key in the current settings replaces the package's entry with a fresh copy of
            // its values. This keeps the user's bindings, while keys found only in the package are
            // kept as they are. It relies on a new HotKeyModel already holding a KeysDown object.
            foreach (string key in soucreDic.Keys)
            {
                hotKeyModel = new HotKeyModel();
                hotKeyModel.FullName = soucreDic[key].FullName;
                hotKeyModel.KeysDown.Modifier = soucreDic[key].KeysDown.Modifier;
                hotKeyModel.KeysDown.KeyCode = soucreDic[key].KeysDown.KeyCode;
                hotKeyModel.KeysDown.DisplayKey = soucreDic[key].KeysDown.DisplayKey;
                updateDic[key] = hotKeyModel;
            }
            // Writes to the relative path keys, which resolves against the process's current
            // directory rather than the base directory used when reading.
            StringHelper.ToBinary<Dictionary<string, HotKeyModel>>(updateDic, "keys");
        }

        #region PrivateMethod
        /// <summary>
        /// 删除升级包文件
        /// </summary>
        private static void DelUpdateFiles(string Url)
        {
            // Works depth-first: it deletes the files at this level, then empties each subfolder
            // recursively before deleting it. The root folder itself is left for DelUpdateFolder.
            if (!Directory.Exists(Url))
                return;
            DirectoryInfo dir = new DirectoryInfo(Url);
            FileInfo[] fileArray = dir.GetFiles();
            foreach (FileInfo file in fileArray)
            {
                file.Delete();
            }
            DirectoryInfo[] childDirArray = dir.GetDirectories();
            foreach (DirectoryInfo childDir in childDirArray)
            {
                DelUpdateFiles(childDir.FullName);
                childDir.Delete();
            }
        }
        /// <summary>
        /// 删除升级包文件夹
        /// </summary>
        private static void DelUpdateFolder(string Url)
        {
            if (!Directory.Exists(Url))
                return;
            // Non-recursive delete: it succeeds only after DelUpdateFiles has emptied the folder.
            Directory.Delete(Url);
        }
        #endregion
    }
}
