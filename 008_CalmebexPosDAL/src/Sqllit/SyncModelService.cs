/*
 * Writes a downloaded DataTable into a local SQLite table inside one transaction, and logs each
 * download in PosSyncData. SysncPosData first makes sure the table exists and reads its columns
 * with an empty SELECT. It then builds a map from local columns to source columns. Rows are either
 * written after the whole table is wiped, or deleted by key columns and inserted one by one.
 * CreateTableSql handles the case where the table does not exist yet, and DeleteOldData trims the
 * log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 下载数据写入本地表。SyncFields 为 本地列→下载列 的对应，SyncWhereFields 为定位已有记录的本地列：
    /// 有 SyncFields 时按 SyncWhereFields 先删后插；没有 SyncFields 时用下载的全部列替换整张表。
    /// 本地没有该表时按下载数据的列建表；只写本地表中存在的列。
    /// </summary>
    internal class SyncModelService : ISyncModelService
    {
        public void SysncPosData(SyncModel Model)
        {
            // A null model, a null table or an empty table name does nothing.
            if (Model == null || Model.Dt == null || string.IsNullOrEmpty(Model.TableName)) return;
            DataTable source = Model.Dt;
            bool replaceAll = Model.SyncFields == null || Model.SyncFields.Count == 0;
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.BeginTransaction();
                try
                {
                    db.AddParameter("@name", Model.TableName);
                    // The name is matched against both tables and views, ignoring case.
                    if (db.ExecuteFirstRowSQL("SELECT 1 FROM sqlite_master WHERE type IN ('table','view') AND name=@name COLLATE NOCASE") == null)
                        db.ExecuteNonQuerySQL(CreateTableSql(Model.TableName, source));
                    // LIMIT 0 returns no rows, only the local column set, which is used to drop
                    // download columns the table lacks.
                    DataTable local = db.ExecuteSQL(string.Format("SELECT * FROM [{0}] LIMIT 0", Model.TableName));

                    // 本地列 -> 下载列
                    List<KeyValuePair<string, string>> map = new List<KeyValuePair<string, string>>();
                    if (replaceAll)
                    {
                        foreach (DataColumn column in source.Columns)
                            if (local.Columns.Contains(column.ColumnName))
                                map.Add(new KeyValuePair<string, string>(column.ColumnName, column.ColumnName));
                    }
                    else
                    {
                        foreach (KeyValuePair<object, object> field in Model.SyncFields)
                        {
                            string localName = Convert.ToString(field.Key);
                            // The source column is the mapped name if the download has it,
                            // otherwise the local name. For example, {pname: fullname} fills local
                            // pname from downloaded fullname. A pair is dropped when either side
                            // is absent.
                            string sourceName = source.Columns.Contains(Convert.ToString(field.Value)) ? Convert.ToString(field.Value)
                                : (source.Columns.Contains(localName) ? localName : null);
                            if (sourceName != null && local.Columns.Contains(localName))
                                map.Add(new KeyValuePair<string, string>(localName, sourceName));
                        }
                    }
                    // With no common column nothing is written, but a table created above is still
                    // committed.
                    if (map.Count == 0)
                    {
                        db.CommitTransaction();
                        return;
                    }
                    // Key columns are the mapped pairs whose local name appears in
                    // SyncWhereFields, compared ignoring case; key names outside the map are
                    // ignored.
                    List<KeyValuePair<string, string>> keys = replaceAll || Model.SyncWhereFields == null ? new List<KeyValuePair<string, string>>()
                        : map.Where(m => Model.SyncWhereFields.Keys.Any(k => string.Equals(Convert.ToString(k), m.Key, StringComparison.OrdinalIgnoreCase))).ToList();

                    // Placeholders are positional: @p0 pairs with the first map entry, and the row
                    // loop binds values in the same order.
                    string insert = string.Format("INSERT INTO [{0}]({1}) VALUES({2})", Model.TableName,
                        string.Join(",", map.Select(m => "[" + m.Key + "]")), string.Join(",", map.Select((m, i) => "@p" + i)));
                    // Without key columns, delete stays null, so rows are only inserted.
                    string delete = keys.Count == 0 ? null : string.Format("DELETE FROM [{0}] WHERE {1}", Model.TableName,
                        string.Join(" AND ", keys.Select((k, i) => string.Format("[{0}]=@k{1}", k.Key, i))));

                    // Replace-all mode empties the table once, before any row is inserted.
                    if (replaceAll)
                        db.ExecuteNonQuerySQL(string.Format("DELETE FROM [{0}]", Model.TableName));
                    foreach (DataRow row in source.Rows)
                    {
                        if (delete != null)
                        {
                            for (int i = 0; i < keys.Count; i++)
                                db.AddParameter("@k" + i, row[keys[i].Value]);
                            // Deleting by key before inserting makes each downloaded row replace
                            // its local match instead of adding a duplicate.
                            db.ExecuteNonQuerySQL(delete);
                        }
                        for (int i = 0; i < map.Count; i++)
                            db.AddParameter("@p" + i, row[map[i].Value]);
                        db.ExecuteNonQuerySQL(insert);
                    }
                    db.CommitTransaction();
                }
                catch
                {
                    // Any failure undoes the whole batch and rethrows to the caller.
                    db.RollbackTransaction();
                    throw;
                }
            }
        }

        private static string CreateTableSql(string tableName, DataTable source)
        {
            return string.Format("CREATE TABLE [{0}] ({1})", tableName, string.Join(",", source.Columns.Cast<DataColumn>().Select(c =>
            {
                Type type = c.DataType;
                // Integer and bool columns become INT, decimal and floating-point types become
                // NUMERIC(24,10), DateTime becomes DATETIME, and anything else becomes
                // VARCHAR(500).
                string sqlType = type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte) || type == typeof(bool) ? "INT"
                    : type == typeof(decimal) || type == typeof(double) || type == typeof(float) ? "NUMERIC(24,10)"
                    : type == typeof(DateTime) ? "DATETIME" : "VARCHAR(500)";
                return string.Format("[{0}] {1}", c.ColumnName, sqlType);
            })));
        }

        /// <summary>
        /// 记录一次表下载（PosSyncData）
        /// </summary>
        public void AddSyncPosData(SyncModel Model)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@TableName", Model.TableName);
                db.AddParameter("@UpdateTime", Model.UpdateTime);
                // SyncTime is the current local time; UpdateTime is taken from the model as given.
                db.AddParameter("@SyncTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                db.ExecuteNonQuerySQL("INSERT INTO PosSyncData(TableName,UpdateTime,SyncTime) VALUES(@TableName,@UpdateTime,@SyncTime)");
            }
        }

        /// <summary>
        /// 删除 30 天以前的下载记录
        /// </summary>
        public void DeleteOldData()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // The comparison keeps the time of day, so a record is removed once it is more
                // than 30 days older than now, to the second.
                db.AddParameter("@before", DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd HH:mm:ss"));
                db.ExecuteNonQuerySQL("DELETE FROM PosSyncData WHERE datetime(SyncTime)<datetime(@before)");
            }
        }
    }
}
