/*
 * Reads and saves the till's general settings, held in the single PosComSysdata row, and reads the
 * till ID from PosConfigInfo. Saving is driven by reflection: each readable, non-null property of
 * the settings object whose name matches a table column becomes part of one UPDATE, run inside a
 * transaction.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 前台常规设置（PosComSysdata，单行）与收款机标识
    /// </summary>
    internal class PosComSysdataService : IPosComSysdataService
    {
        public DataTable GetPosComSysdata()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                return db.ExecuteDataTable("SELECT * FROM PosComSysdata LIMIT 1");
            }
        }

        public DataTable GetNormalConfigInfo()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // ifnull supplies the defaults when a setting is null. MAXHangBillCount falls back
                // to 20, PromptDelayDays to 15, and the rest to 0.
                DataTable dt = db.ExecuteDataTable(@"SELECT ifnull(PromptMoney,0) AS PromptMoney,ifnull(MAXHangBillCount,20) AS MAXHangBillCount,ifnull(ForceInOutMoney,0) AS ForceInOutMoney,
                                                       ifnull(AllowModifyQty,0) AS AllowModifyQty,ifnull(IfLogBill,0) AS IfLogBill,ifnull(IfLogCash,0) AS IfLogCash,
                                                       ifnull(PromptDelayDays,15) AS PromptDelayDays,ifnull(AllowTransferGoods,0) AS AllowTransferGoods,
                                                       ifnull(ForceScanCode,0) AS ForceScanCode,ifnull(UseScoreNotScore,0) AS UseScoreNotScore,ifnull(DefaultPrint,0) AS DefaultPrint,
                                                       ifnull(IfAutoClear,0) AS IfAutoClear,ifnull(InputCardPassword,0) AS InputCardPassword,ifnull(HideDayBalanceTotal,0) AS HideDayBalanceTotal,
                                                       ifnull(NotShowClearposMoney,0) AS NotShowClearposMoney,ifnull(IsOpenBox,0) AS IsOpenBox,ifnull(showyuandan,0) AS showyuandan
                                                    FROM PosComSysdata LIMIT 1");
                // Returns null, not an empty table, when the settings row does not exist yet.
                return dt == null || dt.Rows.Count == 0 ? null : dt;
            }
        }

        /// <summary>
        /// 保存设置：配置对象中有值、且表中有同名列的属性都写入（没有记录时先建一行）
        /// </summary>
        public bool SaveNormalConfigInfo(PosComSysSataMD config)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // LIMIT 0 returns no rows, only the column schema, which is used below to skip
                // properties that have no matching column.
                DataTable columns = db.ExecuteSQL("SELECT * FROM PosComSysdata LIMIT 0");
                db.BeginTransaction();
                try
                {
                    // Creates the single settings row only if the table is empty, so the UPDATE
                    // below always has a row to change. This insert is committed even when no
                    // property ends up being written.
                    db.ExecuteNonQuerySQL("INSERT INTO PosComSysdata(PromptMoney) SELECT 0 WHERE NOT EXISTS(SELECT 1 FROM PosComSysdata)");
                    StringBuilder sets = new StringBuilder();
                    foreach (PropertyInfo property in config.GetType().GetProperties())
                    {
                        // Properties that are write-only, indexers, or missing from the table are
                        // skipped, so extra members on the settings object do no harm.
                        if (!property.CanRead || property.GetIndexParameters().Length > 0 || !columns.Columns.Contains(property.Name)) continue;
                        object value = property.GetValue(config, null);
                        if (value == null) continue;
                        // Booleans are stored as 1 or 0. For example, PromptMoney=50 and
                        // IfLogBill=true produce "PromptMoney=@PromptMoney,IfLogBill=@IfLogBill"
                        // with the values 50 and 1.
                        if (value is bool) value = (bool)value ? 1 : 0;
                        if (sets.Length > 0) sets.Append(",");
                        sets.AppendFormat("{0}=@{0}", property.Name);
                        db.AddParameter("@" + property.Name, value);
                    }
                    // The UPDATE has no WHERE clause and sets every row; the table is kept to one
                    // row. An object with no writable values gives count 0 and a false result.
                    int count = sets.Length == 0 ? 0 : db.ExecuteNonQuerySQL("UPDATE PosComSysdata SET " + sets);
                    db.CommitTransaction();
                    return count > 0;
                }
                catch
                {
                    // Errors are swallowed after the rollback and reported only as false.
                    db.RollbackTransaction();
                    return false;
                }
            }
        }

        /// <summary>
        /// 收款机标识（PosConfigInfo.ID），没有配置时为空串
        /// </summary>
        public string GetPosID()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                DataRow row = db.ExecuteFirstRowSQL("SELECT ID FROM PosConfigInfo LIMIT 1");
                return row == null ? string.Empty : row["ID"].ToString();
            }
        }
    }
}
