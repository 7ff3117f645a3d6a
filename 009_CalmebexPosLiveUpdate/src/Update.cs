/*
 * Runs the client side of an update. A package is downloaded over HTTP into a dated folder under
 * the application's update directory, resuming a partial file when one exists. The
 * password-protected zip is then extracted, skipping entries that would resolve outside the target
 * folder, and the extracted tree is copied over the application directory. Each phase reports
 * progress through the caller's BackgroundWorker, which must have progress reporting enabled or
 * ReportProgress throws. Running the database scripts and recording the new version are handed to
 * PosLiveUpdateManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.ComponentModel;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
namespace Calmebex.PosLiveUpdate
{
    /// <summary>
    /// 更新类
    /// </summary>
    public class Update
    {
        /// <summary>
        /// Both paths are fixed once per instance. The dated folder uses the date at construction,
        /// so an instance created before midnight keeps the earlier day's folder.
        /// </summary>
        private readonly string updateFolder = String.Format("{0}\\{1}", Application.StartupPath, "update");
        private readonly string updateFileFolder = String.Format("{0}\\{1}\\{2}", Application.StartupPath, "update",System.DateTime.Today.ToString("yyyy-MM-dd"));
        /// <summary>
        /// 下载服务器上的升级包
        /// </summary>
        /// <param name="URL">http地址</param>
        /// <param name="Filename">下载文件到本地的文件名</param>
        internal string HttpDownUpdateFile(string URL, string Filename,BackgroundWorker bk)
        {
            // Returns the dated folder, not the file path. That happens on success or when the
            // server reports the range as already complete. It returns an empty string on any
            // failure or when the response has no positive length.
            string mustUpdatelocalFile = updateFileFolder;
            string localFile = String.Format("{0}\\{1}", mustUpdatelocalFile, Filename);
            if (!Directory.Exists(mustUpdatelocalFile))
            {
                Directory.CreateDirectory(mustUpdatelocalFile);
            }
 
            long localPos = 0;
            FileStream fileOpen;
 
            // An existing file counts as a partial download, and its length becomes the resume
            // offset.
            if (File.Exists(localFile))
            {
                fileOpen = File.OpenWrite(localFile);
                localPos = fileOpen.Length; //从尾端找到文件的断点 FileInfo(filePath).Length;
                // OpenWrite starts at position 0, so seeking by the length from the current
                // position lands at the end. For example, a 300 KB partial file resumes writing at
                // byte 300 KB.
                fileOpen.Seek(localPos, SeekOrigin.Current); //设置流的断点到文件的尾端
            }
            else
            {
                fileOpen = new FileStream(localFile, FileMode.Create);
                localPos = 0;
            }
 
            try
            {
                HttpWebRequest httpReq = (HttpWebRequest)HttpWebRequest.Create(URL);
                httpReq.UserAgent = " Mozilla/4.0(POS)";
                // Asks the server only for bytes from the offset onward.
                if (localPos > 0)
                    httpReq.AddRange(localPos); //从断点处继续下载
                HttpWebResponse httpResp;
                try
                {
                    httpResp = (HttpWebResponse)httpReq.GetResponse();
                }
                catch (WebException ex)
                {
                    //断点已在文件末尾,文件已经下载完成
                    if (localPos > 0 && ex.Response is HttpWebResponse && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.RequestedRangeNotSatisfiable)
                    {
                        ex.Response.Close();
                        fileOpen.Close();
                        return mustUpdatelocalFile;
                    }
                    // Any other request failure is rethrown to the outer catch, which closes the
                    // file and returns an empty string.
                    throw;
                }
                // A non-206 reply to a range request is taken to carry the whole file. The partial
                // file is truncated and writing restarts at zero, so appended bytes cannot
                // duplicate what is stored.
                if (localPos > 0 && httpResp.StatusCode != HttpStatusCode.PartialContent)
                {
                    //服务器未按断点返回,重新下载整个文件
                    fileOpen.SetLength(0);
                    localPos = 0;
                }
                long totalLength; //文件长度
                if (httpResp.ContentLength > 0)
                {
                    // A 206 reply's length counts only the remaining bytes, so adding the offset
                    // gives the full size. For example, 300 KB stored plus 700 KB remaining gives
                    // 1000 KB, and the first progress report is 30.
                    totalLength = httpResp.ContentLength + localPos;
                }
                else
                {
                    totalLength = localPos;
                    //如果文件长度<=0 则认为 文件已经下载过了 
                    httpResp.Close();
                    fileOpen.Close();
                    return String.Empty;
                }
 
                if (localPos >= 0 && localPos < totalLength) //如果文件长度小于0就不进行处理直接跳出 由于设置流的断点到文件的尾端如果文件已经下载完成则跳过该if
                {
                    bk.ReportProgress((int)(localPos * 100 / totalLength),"正在下载更新文件");
                    Thread.Sleep(10);
                    //设置缓冲数据 
                    long copySize = localPos;
                    Stream ns = httpResp.GetResponseStream();
                    // Reads in 200 KB blocks. Progress is cumulative over the whole file,
                    // including the part that was resumed.
                    byte[] nbytes = new byte[204800];//200k
                    int nReadSize = 0;
                    nReadSize = ns.Read(nbytes, 0, 204800);
                    while (nReadSize > 0)
                    {
                        //读取字节写入流中
                        copySize += nReadSize;
                        fileOpen.Write(nbytes, 0, nReadSize);
                        nReadSize = ns.Read(nbytes, 0, 204800);
                        bk.ReportProgress((int)(copySize * 100 / totalLength), "正在下载更新文件");
                        Thread.Sleep(2);
                    }
                    bk.ReportProgress(100,"正在下载更新文件");
                    httpResp.Close();
                    ns.Close();
                    fileOpen.Close();
                    System.Threading.Thread.Sleep(2000);
                }
                else
                {
                    fileOpen.Close();
                }
                return mustUpdatelocalFile;
            }
            catch
            {
                fileOpen.Close();
                return String.Empty;
            }
        }

        /// <summary>
        /// 用参数指定的新文件去覆盖参数指定的老的文件的文件
        /// </summary>
        internal void UpdateFiles(string newFilesUrl, BackgroundWorker bk, long totalSize,long copySize)
        {
            // Returns early for a missing folder and for the package's sql subfolder, so that
            // subtree is never copied. GetFilesSize excludes the same subtree, which keeps the two
            // totals matching.
            if (!Directory.Exists(newFilesUrl) || Path.GetFullPath(newFilesUrl).Equals(Path.GetFullPath(String.Format("{0}\\{1}\\{2}", updateFileFolder, "UpdateFiles_Touch", "sql")))) return;
            // Cuts the package root prefix to get the path relative to the package. For example,
            // root\bin\x gives \bin\x, which is appended to the startup path, while the root
            // itself gives an empty string and maps to the startup path. Only the package root or
            // a folder beneath it should be passed, since the prefix length is cut without
            // checking.
            string relativePath = newFilesUrl.Substring(String.Format("{0}\\{1}",updateFileFolder, "UpdateFiles_Touch").Length);//如果是空字符串是包路径,如果非空则要修改包下的文件
            DirectoryInfo dir = new DirectoryInfo(newFilesUrl);
            FileInfo[] fileInfo = dir.GetFiles();
            DirectoryInfo[] dirInfo = dir.GetDirectories();
            foreach (FileInfo fi in fileInfo)
            {
                string fileUrl = string.Empty;
 
                if (string.IsNullOrEmpty(relativePath))
                    fileUrl = Application.StartupPath; //包路径
                else
                    fileUrl = Application.StartupPath + relativePath; //包下目录的相对路径
                CreateFolder(fileUrl);
                // Existing files at the destination are overwritten.
                fi.CopyTo(String.Format("{0}\\{1}", fileUrl, fi.Name), true);
                copySize += fi.Length;
                // The percentage is the running byte count over totalSize. For example, 512 of
                // 2048 bytes reports 25.
                bk.ReportProgress((int)(copySize * 100 / totalSize),"正在更新文件");
                Thread.Sleep(500);

            }
            foreach (DirectoryInfo d in dirInfo)
            {
                // copySize is passed by value. Each subfolder starts from this folder's running
                // total, but what it adds is not seen by later sibling folders.
                UpdateFiles(d.FullName, bk, totalSize,copySize);
            }
        }

        /// <summary>
        /// Sums file lengths recursively, with the same exclusions as UpdateFiles. The result
        /// serves as UpdateFiles' progress denominator.
        /// </summary>
        internal long GetFilesSize(string newFilesUrl)
        {
            long totalSize = 0;
            if (!Directory.Exists(newFilesUrl) || Path.GetFullPath(newFilesUrl).Equals(Path.GetFullPath(String.Format("{0}\\{1}\\{2}", updateFileFolder, "UpdateFiles_Touch", "sql")))) return 0;
            DirectoryInfo dir = new DirectoryInfo(newFilesUrl);
            FileInfo[] fileInfo = dir.GetFiles();
            DirectoryInfo[] dirInfo = dir.GetDirectories();
            foreach (FileInfo fi in fileInfo)
            {
                totalSize += fi.Length;
            }
            foreach (DirectoryInfo d in dirInfo)
            {
                totalSize += GetFilesSize(d.FullName);
            }
            return totalSize;
        }

        /// <summary>
        /// 升级数据库版本
        /// </summary>
        /// <param name="updateSql"></param>
        internal void UpdateSQL(string updateSql)
        {
            PosLiveUpdateManager.UpdateSql(updateSql);
        }
        internal void UpdateMasterSql(string updateSql)
        {
            PosLiveUpdateManager.UpdateMasterSql(updateSql);
        }

        /// <summary>
        /// 修改数据库中的版本信息
        /// </summary>
        /// <param name="newPosVersion"></param>
        /// <param name="newPosVersionSuffix"></param>
        /// <returns></returns>
        internal bool ModifyCurrentVersion(string newPosVersion, string newPosVersionSuffix)
        {
            return PosLiveUpdateManager.UpdateDBVersion(newPosVersion, newPosVersionSuffix);
        }

        /// <summary>
        /// 删除更新用的xml文件
        /// </summary>
        internal void DelUpdateXml()
        {
            // The xml sits in the undated update folder, not in the dated download folder.
            string xmlFileName = String.Format("{0}\\{1}", updateFolder, "AutoUpdater.xml");
            if (File.Exists(xmlFileName))
            {
                File.Delete(xmlFileName);
            }
        }

        /// <summary>
        /// Returns false with a message in err for an empty or missing zip path or for any
        /// exception during extraction. Otherwise it returns true.
        /// </summary>
        internal bool UnZipFile(string zipFilePath, string unZipDir, out string err, BackgroundWorker bk)
        {
            bk.ReportProgress(0,"正在解压更新文件");
            System.Threading.Thread.Sleep(1);
            err = "";
            if (zipFilePath == string.Empty)
            {
                err = "压缩文件不能为空！";
                return false;
            }
            if (!File.Exists(zipFilePath))
            {
                err = "压缩文件不存在！";
                return false;
            }
            //没有设置解压目录则以压缩文件名当前文件夹中创建
            if (unZipDir == string.Empty)
                unZipDir = zipFilePath.Replace(Path.GetFileName(zipFilePath), Path.GetFileNameWithoutExtension(zipFilePath));
            // The trailing backslash lets entry names be appended directly to build target paths.
            if (!unZipDir.EndsWith("\\"))
                unZipDir += "\\";
            if (!Directory.Exists(unZipDir))
                Directory.CreateDirectory(unZipDir);
            try
            {
                long fileDecompressSize=0;
                // The archive is read twice: first to total the uncompressed bytes for progress,
                // then to extract.
                long totalSize= GetZipFilesSize(zipFilePath, unZipDir);
                using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath)))
                {
                    s.Password = "123";
                    ZipEntry theEntry;
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        string directoryName = Path.GetDirectoryName(theEntry.Name);
                        string fileName = Path.GetFileName(theEntry.Name);
                        // Entries whose directory or file path resolves outside unZipDir are
                        // skipped without error, for example names containing ..\ segments.
                        if (!IsInsideFolder(unZipDir, unZipDir + directoryName + "\\") ||
                            (fileName != string.Empty && !IsInsideFolder(unZipDir, unZipDir + theEntry.Name)))
                            continue;
                        //生成解压目录
                        if (directoryName.Length > 0)
                        {
                            Directory.CreateDirectory(unZipDir + directoryName);
                        }
                        if (!directoryName.EndsWith("\\"))
                            directoryName += "\\";
                        //解压文件到指定的目录
                        if (fileName == string.Empty)
                            continue;

                        // File.Create replaces any existing file of the same name.
                        using (FileStream streamWriter = File.Create(unZipDir + theEntry.Name))
                        {
                            int size = 1024;
                            byte[] data = new byte[1024*512];
                            while ((size = s.Read(data, 0, data.Length)) > 0)
                            {
                                streamWriter.Write(data, 0, size);
                                fileDecompressSize += size;
                                // Decompressed bytes from all entries are counted against the
                                // total from GetZipFilesSize.
                                bk.ReportProgress((int)(fileDecompressSize * 100 / totalSize),"正在解压更新文件");
                                Thread.Sleep(2);
                            }
                            streamWriter.Close();
                        }
                    }

                    
                }
                bk.ReportProgress( 100,"正在解压更新文件");
                System.Threading.Thread.Sleep(2000);
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Decompresses every file entry and discards the data, counting the bytes actually read
        /// rather than any size stored in the entry headers. Directory entries add nothing. Entries
        /// that extraction later skips are still counted, so running progress can stay below 100
        /// until the final report.
        /// </summary>
        private long GetZipFilesSize(string zipFilePath, string unZipDir)
        {
            long totalSize = 0;
            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath)))
            {
                s.Password = "123";
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string fileName = Path.GetFileName(theEntry.Name);
                    //计算文件大小
                    if (fileName == string.Empty)
                        continue;

                    int size = 2048;
                    byte[] data = new byte[2048];
                    while ((size = s.Read(data, 0, data.Length)) > 0)
                    {
                        totalSize += size;
                    }
                }

                s.Close();
            }
            return totalSize;
        }

        private static bool IsInsideFolder(string baseDir, string path)
        {
            string fullBase = Path.GetFullPath(baseDir);
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                fullBase += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        private void CreateFolder(string Url)
        {
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(Url))
                Directory.CreateDirectory(Url);
        }
    }
}
