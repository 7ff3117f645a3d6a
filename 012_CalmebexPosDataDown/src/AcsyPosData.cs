/*
 * Gets table data for a POS client over HTTP. The server response is either turned straight into a
 * DataTable in memory or saved to a local file. The in-memory route and DecompressData do the same
 * thing: they GZip-decompress the bytes and deserialize a DataTable with BinaryFormatter. In both,
 * the nested DataTableBinder limits which types may be loaded. The two download loops that take a
 * BackgroundWorker report progress with the same fractional-percent counter. GetLocalUpdateID
 * reads a stored integer from an ini file under the application directory.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Data;
using System.ComponentModel;
using System.Threading;

namespace Calmebex.PosDataDown
{
    /// <summary>
    /// POS辅助类
    /// </summary>
    public static class AcsyPosData
    {     
        /// <summary>
        /// 下载压缩包，并转成DataTable  
        /// </summary>
        public static DataTable DownLoadFileToTable(HttpWebResponse myResponse,BackgroundWorker worker,long proMax)
        {
            #region 此段是直接把下载的压缩格式数据解压成DataTable
            // One 4 KB buffer is used both for reading the network stream and for the
            // decompression loop below.
            byte[] bytes = new byte[4096];
            int size = 0;
            // The whole compressed response is buffered in memory before decompression starts, so
            // memory use grows with the download size.
            MemoryStream zipms = new MemoryStream();
            decimal proCount = 0;

            using (Stream stream = myResponse.GetResponseStream())
            {
                while ((size = stream.Read(bytes, 0, bytes.Length)) != 0)
                {
                    zipms.Write(bytes, 0, size);

                    #region 更新进度条
                    if (worker != null)
                    {
                        // Adds this chunk's share of proMax as a percentage. With proMax 819200,
                        // each 4096-byte chunk adds 0.5, so a report goes out every second chunk.
                        // A proMax of zero throws DivideByZeroException here, but only when a
                        // worker is given.
                        proCount = proCount + (Convert.ToDecimal(size) / proMax * 100);
                        if (Decimal.Truncate(proCount) > 0)
                        {
                            // The value reported is the whole percent gathered since the last
                            // report, not a running total. The fraction left over is kept for the
                            // next chunk, and proMax is passed as the user state.
                            worker.ReportProgress(Decimal.ToInt32(proCount), proMax);
                            proCount = proCount - Decimal.Truncate(proCount);
                            // Pauses the download thread for 100 ms after each progress report, so
                            // reporting slows the transfer.
                            Thread.Sleep(100);
                        }       
                    }
                    #endregion
                }
            }
            myResponse.Close();

            // The stream must be rewound, because writing left the position at the end and
            // GZipStream would read nothing.
            zipms.Position = 0;
            GZipStream gzipStream = new GZipStream(zipms, CompressionMode.Decompress);
            MemoryStream ms = new MemoryStream();
            while ((size = gzipStream.Read(bytes, 0, bytes.Length)) != 0)
                ms.Write(bytes, 0, size);

            zipms.Close();
            zipms.Dispose();
            gzipStream.Close();
            gzipStream.Dispose();
            ms.Position = 0;            

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // Deserialization goes through DataTableBinder, so any type outside its allow-list
            // makes Deserialize throw.
            formatter.Binder = new DataTableBinder();
            // This empty table is only a default; Deserialize replaces it on success.
            DataTable dt= new DataTable();

            try
            {
                dt = (DataTable)formatter.Deserialize(ms);
            }
            catch (Exception ee)
            {
                throw ee;
            }
            finally
            {
                ms.Close();
                ms.Dispose();

            }
            return dt;
            #endregion
        }
        

    
        /// <summary>
        /// Saves the response body to disk and reports progress the same way as
        /// DownLoadFileToTable. When updateTime is non-empty, the file goes into a subfolder named
        /// after it.
        /// </summary>
        public static void DownLoadFile(HttpWebResponse myResponse, string path, string updateTime, string fileName,BackgroundWorker worker,long proMax)
        {
            // Removes colons, spaces and hyphens so the timestamp can be used as a folder name;
            // for example "12:30" becomes "1230".
            if (!string.IsNullOrEmpty(updateTime))
                path = path + "/" + System.Text.RegularExpressions.Regex.Replace(updateTime, @"[: -]", "");

            // The file always gets a .rar extension, whatever the body holds. FileMode.Create
            // below overwrites an existing file with the same name.
            fileName = string.Format(@"{0}/{1}.rar", path, fileName);

            //如果不存在该文件夹则建立文件夹
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            //创建本地文件写入流
            //每次读取4k
            using (Stream fs = new FileStream(fileName, FileMode.Create))
            using (Stream remoteFile = myResponse.GetResponseStream())
            {
                byte[] bytes = new byte[4096];
                decimal proCount = 0;
                int size = 0;
                while ((size = remoteFile.Read(bytes, 0, bytes.Length)) > 0)
                {
                    fs.Write(bytes, 0, size);
                    if (worker != null)
                    {
                        proCount = proCount + (Convert.ToDecimal(size) / proMax * 100);
                        if (Decimal.Truncate(proCount) > 0)
                        {
                            worker.ReportProgress(Decimal.ToInt32(proCount), proMax);
                            proCount = proCount - Decimal.Truncate(proCount);
                            Thread.Sleep(100);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads a local file that must hold GZip data wrapping a BinaryFormatter DataTable, the
        /// same format DownLoadFileToTable expects from the network.
        /// </summary>
        public static DataTable DecompressData(string filePath)
        {
            #region 此段是把下载的压缩包通过解压的到DataTable
            FileStream stream = System.IO.File.OpenRead(filePath);
            stream.Position = 0;
            GZipStream gzipStream = new GZipStream(stream, CompressionMode.Decompress);
            byte[] bytes = new byte[4096];
            int size = 0;
            MemoryStream ms = new MemoryStream();
            while ((size = gzipStream.Read(bytes, 0, bytes.Length)) != 0)
                ms.Write(bytes, 0, size);
            stream.Close();
            stream.Dispose();
            gzipStream.Close();
            gzipStream.Dispose();

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new DataTableBinder();
            // The stream is rewound after the copy loop so the formatter reads from the first
            // byte.
            ms.Position = 0;
            DataTable dt = new DataTable();
            try
            {
                dt = (DataTable)formatter.Deserialize(ms);
            }
            catch (Exception ee)
            {
                throw ee;
            }
            finally
            {
                ms.Close();
                ms.Dispose();

            }
            return dt;
            #endregion
        }



        /// <summary>
        /// 下载文件
        /// </summary>
        public static void DownLoadFile(string url, string fileName, string filePath)
        {
            // filePath and fileName are joined with no separator below, so filePath must end with
            // a slash for the file to land inside the folder.
            if (!Directory.Exists(filePath))
                Directory.CreateDirectory(filePath);

            if (File.Exists(filePath + fileName))
                File.Delete(filePath + fileName);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // Every request from this method carries this fixed user-agent string.
            request.UserAgent = " Mozilla/4.0(POS)";
            HttpWebResponse myResponse = (HttpWebResponse)request.GetResponse();

            #region 此段是直接下载压缩文件

            // No progress is reported here; the body is copied in 4 KB chunks until Read returns
            // 0.
            Stream fs = new FileStream(filePath + fileName, FileMode.Create);
            using (Stream remoteFile = myResponse.GetResponseStream())
            {
                byte[] bytes = new byte[4096];
                int size = 0;
                while ((size = remoteFile.Read(bytes, 0, bytes.Length)) > 0)
                    fs.Write(bytes, 0, size);
            }
            fs.Close();
            fs.Dispose();
            #endregion
        }

        /// <summary>
        /// 获取最近一次下载到本地的接口编号
        /// </summary>
        /// <returns></returns>
        public static int GetLocalUpdateID()
        {
            // The file is data/DownData.ini under the application base directory.
            string strPath = string.Format("{0}/data/{1}.ini", AppDomain.CurrentDomain.BaseDirectory, "DownData");
            if (!File.Exists(strPath))
                return 0;
            string _str = File.ReadAllText(strPath, System.Text.Encoding.Default);
            // A missing file or empty text gives 0. Any other content must be a plain integer, or
            // Convert.ToInt32 throws FormatException; even surrounding whitespace or a newline
            // triggers it.
            return string.IsNullOrEmpty(_str) ? 0 : Convert.ToInt32(_str);
        }

        /// <summary>
        /// 仅允许DataTable及其数据所需的类型
        /// </summary>
        private sealed class DataTableBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Resolves the assembly-qualified name without throwing. A name that cannot be
            /// resolved leaves null, which falls through to the exception.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type resolved = Type.GetType(typeName + ", " + assemblyName, false);
                Type type = resolved;
                // Arrays are checked by their innermost element type. For example, string[][] is
                // checked as string, but the array type itself is what gets returned.
                while (type != null && type.IsArray)
                    type = type.GetElementType();
                // Allowed types are primitives, enums, object, string and a few value types, plus
                // DataTable, its PropertyCollection, ArrayList, Hashtable and BitArray.
                if (type != null && (type.IsPrimitive || type.IsEnum || type == typeof(object) || type == typeof(string)
                    || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid)
                    || type == typeof(Version) || type == typeof(DataTable) || type == typeof(PropertyCollection)
                    || type == typeof(System.Collections.ArrayList) || type == typeof(System.Collections.Hashtable)
                    || type == typeof(System.Collections.BitArray)))
                    return resolved;
                // The rejected type name is the exception message, and it propagates out of
                // Deserialize to the caller.
                throw new System.Runtime.Serialization.SerializationException(typeName);
            }
        }

        public static void UpLoadPosDataToServer()
        { 
                       
        }
    }
}
