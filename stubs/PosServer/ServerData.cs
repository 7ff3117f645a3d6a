// 替身：后台服务器的账套数据库（真实后台是 SQL Server 上的账套库）。
// 这里是数据目录里的 SQLite 文件 server.s3db，首次启动时由 seed.sql（内嵌资源，或命令行给出的文件）建立；
// 资料下载包（gzip 压缩的 BinaryFormatter DataTable，012 AcsyPosData 按此格式解包）也从这里生成。
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using Mono.Data.Sqlite;

namespace Calmebex.CarpaServer
{
    /// <summary>
    /// 服务器数据：一个 SQLite 连接，所有访问加锁串行
    /// </summary>
    public class ServerData : IDisposable
    {
        private readonly SqliteConnection conn;
        private readonly object gate = new object();

        /// <summary>
        /// 数据库文件全路径
        /// </summary>
        public string DbFile { get; private set; }

        public ServerData(string dataDir, string seedFile = null)
        {
            Directory.CreateDirectory(dataDir);
            DbFile = Path.Combine(Path.GetFullPath(dataDir), "server.s3db");
            bool fresh = !File.Exists(DbFile);
            conn = new SqliteConnection("Data Source=" + DbFile + ";Version=3");
            conn.Open();
            if (fresh)
            {
                try
                {
                    Exec(ReadSeed(seedFile));
                }
                catch
                {
                    conn.Close();
                    File.Delete(DbFile);
                    throw;
                }
            }
        }

        private static string ReadSeed(string seedFile)
        {
            if (!string.IsNullOrEmpty(seedFile))
                return File.ReadAllText(seedFile);
            using (Stream s = typeof(ServerData).Assembly.GetManifestResourceStream("seed.sql"))
            using (StreamReader r = new StreamReader(s))
                return r.ReadToEnd();
        }

        #region 查询与执行（参数依次绑定为 @p0、@p1 …）
        private SqliteCommand Command(string sql, object[] args)
        {
            SqliteCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < args.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        public List<Dictionary<string, object>> Rows(string sql, params object[] args)
        {
            lock (gate)
            {
                List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
                using (SqliteCommand cmd = Command(sql, args))
                using (SqliteDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                        for (int i = 0; i < r.FieldCount; i++)
                            row[r.GetName(i)] = r.IsDBNull(i) ? null : r.GetValue(i);
                        list.Add(row);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// 第一行，没有时返回 null
        /// </summary>
        public Dictionary<string, object> Row(string sql, params object[] args)
        {
            List<Dictionary<string, object>> rows = Rows(sql, args);
            return rows.Count > 0 ? rows[0] : null;
        }

        public int Exec(string sql, params object[] args)
        {
            lock (gate)
            {
                using (SqliteCommand cmd = Command(sql, args))
                    return cmd.ExecuteNonQuery();
            }
        }

        public object Scalar(string sql, params object[] args)
        {
            lock (gate)
            {
                using (SqliteCommand cmd = Command(sql, args))
                {
                    object o = cmd.ExecuteScalar();
                    return o == DBNull.Value ? null : o;
                }
            }
        }

        /// <summary>
        /// 在一个事务里执行一组修改；任何异常都回滚
        /// </summary>
        public void InTransaction(Action action)
        {
            lock (gate)
            {
                using (SqliteTransaction tran = conn.BeginTransaction())
                {
                    action();
                    tran.Commit();
                }
            }
        }

        /// <summary>
        /// 设置表 Setting 里的值
        /// </summary>
        public string Setting(string name)
        {
            object o = Scalar("select value from Setting where name=@p0", name);
            return o == null ? "" : o.ToString();
        }
        #endregion

        #region 资料下载包
        /// <summary>
        /// 资料表是否存在
        /// </summary>
        public bool TableExists(string table)
        {
            return Convert.ToInt32(Scalar("select count(*) from sqlite_master where type='table' and name=@p0 collate nocase", table)) > 0;
        }

        /// <summary>
        /// 整表打包：DataTable 用 BinaryFormatter 序列化后 gzip 压缩；PosConfigInfo 只取该 POS 机（posid）的一行
        /// </summary>
        public byte[] Package(string table, string posid = null)
        {
            DataTable dt = new DataTable(table);
            bool onePos = string.Equals(table, "PosConfigInfo", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(posid);
            lock (gate)
            {
                using (SqliteCommand cmd = Command("select * from [" + table.Replace("]", "") + "]" + (onePos ? " where ID=@p0" : ""),
                    onePos ? new object[] { posid } : new object[0]))
                using (SqliteDataReader r = cmd.ExecuteReader())
                    dt.Load(r);
            }
            dt.TableName = table;
            using (MemoryStream zip = new MemoryStream())
            {
                using (GZipStream gz = new GZipStream(zip, CompressionMode.Compress, true))
                    new BinaryFormatter().Serialize(gz, dt);
                return zip.ToArray();
            }
        }
        #endregion

        public void Dispose()
        {
            lock (gate)
                conn.Close();
        }
    }
}
