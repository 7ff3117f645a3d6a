/*
 * Applies online upgrades and tracks version data. Upgrade SQL runs against the local database.
 * Version values are kept as name/value pairs in PosVersionData on the master database, and a
 * per-account "new upgrade" flag is kept in PosZTInfo. GetVersionData and SetVersionData are the
 * shared read and upsert helpers behind every version method.
 */
using System;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 在线升级：执行升级脚本（posdata），版本号与内部版本号（masterForm.PosVersionData）
    /// </summary>
    internal class PosLiveUpdateService : IPosLiveUpdateService
    {
        /// <summary>
        /// 在一个事务中执行升级脚本，失败时回滚并返回 false
        /// </summary>
        public bool UpdateSql(string updateSql)
        {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                helper.BeginTransaction();
                try
                {
                    // The whole script goes into one command inside the transaction, so either all
                    // of it applies or the rollback undoes it.
                    helper.Command.CommandText = updateSql;
                    helper.Command.ExecuteNonQuery();
                    helper.CommitTransaction();
                    return true;
                }
                catch (Exception ex)
                {
                    Log.Error("执行升级脚本失败：", ex);
                    helper.RollbackTransaction();
                    return false;
                }
            }
        }

        /// <summary>
        /// 写入版本号，并标记当前账套有新升级
        /// </summary>
        public bool UpdateDBVersion(String version)
        {
            // The version write and the PosZTInfo flag are separate statements with no shared
            // transaction. The method returns true unless one of them throws.
            SetVersionData("PosVersion", version);
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                // Only the account rows marked IsUseing=1 are flagged.
                helper.ExecuteNonQuerySQL("UPDATE PosZTInfo SET IsNewUpdate=1 WHERE IsUseing=1");
            }
            return true;
        }

        public string GetDBPosVersion()
        {
            // "1.0" is returned when no PosVersion entry exists.
            return GetVersionData("PosVersion", "1.0");
        }

        public string GetDBPosVersionSuffix()
        {
            return GetVersionData("PosVersionSuffix", "0.0");
        }

        /// <summary>
        /// 本地升级程序（PosLiveUpdate.exe）的版本，没有时为空串
        /// </summary>
        public string GetDBPosLiveUpdate()
        {
            return GetVersionData("PosLiveUpdate", string.Empty);
        }

        public bool UpdateDBPosLiveUpdate(string newVersion)
        {
            SetVersionData("PosLiveUpdate", newVersion);
            return true;
        }

        /// <summary>
        /// 记录并清除当前账套的“有新升级”标记
        /// </summary>
        public void UpdateIsNewUpdate()
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                Log.Info("已完成升级，清除升级标记");
                // Clears the flag set by UpdateDBVersion for the account rows in use.
                helper.ExecuteNonQuerySQL("UPDATE PosZTInfo SET IsNewUpdate=0 WHERE IsUseing=1");
            }
        }

        /// <summary>
        /// 内部版本号（posvernum）不存在时写入 1
        /// </summary>
        public void InitPosVerNum()
        {
            // A null default marks "not present", because a stored value can never come back as
            // null here.
            if (GetVersionData("posvernum", null) == null)
                SetVersionData("posvernum", "1");
        }

        /// <summary>
        /// 本地内部版本号（posvernum），没有时为 0
        /// </summary>
        public int GetPosNumber()
        {
            int number;
            // A missing or non-numeric value yields 0.
            return int.TryParse(GetVersionData("posvernum", "0"), out number) ? number : 0;
        }

        private static string GetVersionData(string subName, string defaultValue)
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                helper.AddParameter("@SubName", subName);
                DataRow dr = helper.ExecuteFirstRowSQL("SELECT SubValue FROM PosVersionData WHERE SubName=@SubName LIMIT 1");
                return dr == null ? defaultValue : dr["SubValue"].ToString();
            }
        }

        /// <summary>
        /// 写入 PosVersionData 的一项（没有时新增）
        /// </summary>
        internal static void SetVersionData(string subName, string value)
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                helper.AddParameter("@SubName", subName);
                helper.AddParameter("@SubValue", value);
                // Tries an update first and inserts only when no row was changed, so repeated
                // calls keep a single entry per SubName.
                if (helper.ExecuteNonQuerySQL("UPDATE PosVersionData SET SubValue=@SubValue WHERE SubName=@SubName") > 0) return;
                // The parameters are added again before the insert.
                helper.AddParameter("@SubName", subName);
                helper.AddParameter("@SubValue", value);
                helper.ExecuteNonQuerySQL("INSERT INTO PosVersionData(SubName,SubValue) VALUES(@SubName,@SubValue)");
            }
        }
    }
}
