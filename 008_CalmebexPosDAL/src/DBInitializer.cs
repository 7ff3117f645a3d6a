/*
 * Creates the tables of the two local SQLite databases on first use. EnsureDatabases runs once per
 * pair of connection strings behind a double-checked lock. For each database, EnsureDatabase looks
 * in sqlite_master for a probe table; if it is absent, it runs the matching script from the Script
 * folder under the application base directory inside a transaction.
 */
using System;
using System.Data;
using System.IO;
using Calmebex.AppUtils;
using Calmebex.DBUtility;

namespace Calmebex.PosDAL
{
    /// <summary>
    /// 建库：程序目录下的 posdata.s3db、masterForm 不存在（或是空库）时，按程序目录 Script 下的
    /// posdata.sql、masterForm.sql 建表。首次取得数据访问对象时由 AbstractDALFactory 调用。
    /// </summary>
    public static class DBInitializer
    {
        private static readonly object locker = new object();
        /// <summary>
        /// Connection-string key of the last successful check; null until then.
        /// </summary>
        private static string initializedFor;

        /// <summary>
        /// 确保本地两个数据库已建好（每个程序目录只检查一次）
        /// </summary>
        public static void EnsureDatabases()
        {
            // Combining both connection strings means a change in either triggers a new check.
            string key = Settings.DbConnectionString + "|" + Settings.MasterConnectionString;
            if (key == initializedFor) return;
            lock (locker)
            {
                // Checked again under the lock so concurrent first calls run the scripts once.
                if (key == initializedFor) return;
                EnsureDatabase(Settings.DbConnectionString, "PosSaleBillIndex", "posdata.sql");
                EnsureDatabase(Settings.MasterConnectionString, "PosZTInfo", "masterForm.sql");
                // Set only after both databases succeed; if either throws, the next call retries.
                initializedFor = key;
            }
        }

        private static void EnsureDatabase(string connectionString, string probeTable, string scriptName)
        {
            using (DBHelper db = new DBHelper(connectionString))
            {
                db.AddParameter("@name", probeTable);
                DataRow row = db.ExecuteFirstRowSQL("SELECT count(1) AS cnt FROM sqlite_master WHERE type='table' AND name=@name");
                // The probe table's presence is taken to mean the whole script has already run.
                if (row != null && Convert.ToInt32(row["cnt"]) > 0) return;

                string script = File.ReadAllText(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Script"), scriptName));
                db.BeginTransaction();
                try
                {
                    // The whole script is sent as one command; on any failure the transaction is
                    // rolled back and the exception rethrown.
                    db.ExecuteNonQuerySQL(script);
                    db.CommitTransaction();
                }
                catch
                {
                    db.RollbackTransaction();
                    throw;
                }
            }
        }
    }
}
