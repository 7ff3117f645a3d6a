/*
 * SQLite data access for the live updater. UpdateSql runs a script against the POS database and
 * reports failure with a message box and false. Every other method works on the master database,
 * where UpdateMasterSql rethrows failures. Version values are stored as name/value rows in
 * PosVersionData, keyed by SubName: PosVersion, PosVersionSuffix and posvernum. Each method opens
 * its own DBHelper, so calls share no connection or transaction.
 */
using System;
using System.Linq;
using Calmebex.PosLiveUpdate.IDAL;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.DBUtility;

namespace Calmebex.PosLiveUpdate.Sqllit
{
    internal class PosLiveUpdateService : IPosLiveUpdateService
    {
        //更新pos库
        public bool UpdateSql(string updateSql)
        {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                // The whole script runs as a single command inside this transaction.
                helper.BeginTransaction();
                try
                {
                    helper.Command.CommandText = updateSql;
                    helper.Command.ExecuteNonQuery();
                    helper.CommitTransaction();
                    return true;
                }
                catch (Exception ex)
                {
                    // The message box is shown before the rollback, so the rollback waits until
                    // the user dismisses the dialog.
                    MessageBox.Show(ex.Message);
                    helper.RollbackTransaction();
                    return false;
                }
            }
        }
        //更新master库
        public bool UpdateMasterSql(string updateSql)
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                helper.BeginTransaction();
                try
                {
                    helper.Command.CommandText = updateSql;
                    helper.Command.ExecuteNonQuery();
                    helper.CommitTransaction();
                    return true;
                }
                catch (Exception ex)
                {
                    helper.RollbackTransaction();
                    // The new exception carries only the message; the original exception type and
                    // stack trace are not kept.
                    throw new Exception(ex.Message);
                }
            }
        }
        //更新数据库pos版本号
        public bool UpdateDBVersion(string newPosVersion, string newPosVersionSuffix)
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                // Three statements run in one call. The first flags the active ledger row
                // (IsUseing=1) as newly updated, and the next two write the version and suffix
                // values. The method reports success when the returned count is positive, not when
                // every statement matched a row.
                string updateSql = " UPDATE PosZTInfo SET IsNewUpdate = 1 WHERE IsUseing=1;\r\n                                UPDATE PosVersionData SET SubValue = @newPosVersion WHERE SubName='PosVersion';\r\n                                UPDATE PosVersionData SET SubValue = @newPosVersionSuffix WHERE SubName='PosVersionSuffix'; ";

                helper.AddParameter("@newPosVersion", newPosVersion);
                helper.AddParameter("@newPosVersionSuffix", newPosVersionSuffix);
                int ok = helper.ExecuteNonQuerySQL(updateSql);
                return ok > 0;
            }

        }

        //获取数据库pos版本号
        public string GetDBPosVersion()
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                string sql = "SELECT SubValue FROM PosVersionData WHERE SubName= 'PosVersion' LIMIT 1 ";
                System.Data.DataRow dr = helper.ExecuteFirstRowSQL(sql);
                // With no PosVersion row, the version is reported as "1.0".
                if (dr == null)
                    return "1.0";
                return dr["SubValue"].ToString();
            }

        }

        //获取数据库pos版本号后缀
        public string GetDBPosVersionSuffix()
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                string sql = "SELECT SubValue FROM PosVersionData WHERE SubName= 'PosVersionSuffix' LIMIT 1 ";
                System.Data.DataRow dr = helper.ExecuteFirstRowSQL(sql);
                // With no suffix row, the suffix is reported as "0.0".
                if (dr == null)
                    return "0.0";
                return dr["SubValue"].ToString();

            }
        }

        public int GetDBPosVersionNum()
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                string sql = @"SELECT SubValue FROM PosVersionData WHERE SubName= 'posvernum' LIMIT 1";
                System.Data.DataRow dr = helper.ExecuteFirstRowSQL(sql);
                if (dr == null)
                {
                    return 0;
                }
                // A missing row gives 0, but a stored value that is not an integer makes
                // Convert.ToInt32 throw FormatException.
                return Convert.ToInt32(dr["SubValue"].ToString());

            }
        }

        /// <summary>
        /// Inserts the posvernum row when it is absent and updates it otherwise. SQLite table names
        /// are case-insensitive, so posversiondata names the same table as PosVersionData.
        /// </summary>
        public bool UpdateLocalPosVerNum(string PosVerNum)
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                string sql = @"SELECT SubValue FROM PosVersionData WHERE SubName= 'posvernum' LIMIT 1";
                System.Data.DataRow dr = helper.ExecuteFirstRowSQL(sql);
                if (dr == null)
                {
                    sql = @"INSERT into PosVersionData(subname,subvalue) VALUES('posvernum',@posVerNum)";
                }
                else
                {
                    sql = @"update posversiondata set subvalue=@posVerNum where subname='posvernum'";
                }
                helper.AddParameter("@posVerNum", PosVerNum);
                int iresult = helper.ExecuteNonQuerySQL(sql);
                return iresult > 0;
            }
        }

        public void InitPosVerNum()
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                string sql = @"SELECT SubValue FROM PosVersionData WHERE SubName= 'posvernum' LIMIT 1";
                System.Data.DataRow dr = helper.ExecuteFirstRowSQL(sql);
                // Seeds posvernum as '1' only when it is absent, so an existing value is left
                // untouched.
                if (dr == null)
                {
                    sql = @"INSERT into PosVersionData(subname,subvalue) VALUES('posvernum','1')";
                    helper.ExecuteNonQuerySQL(sql);
                }
            }

            // Any failure while dropping the old table is swallowed, so initialization never fails
            // because of it.
            try
            {
                delete_oldtable();
            }
            catch (Exception)
            {

            }

        }


        public void delete_oldtable()
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                // The count query always returns one row, giving 0 or 1 for the named table.
                string sql = @" select count(1) as tableexists from sqlite_master where type='table' and name='_ptype_old_20170512'  ";
                System.Data.DataTable dt = helper.ExecuteSQL(sql);
                int exits = Convert.ToInt32(dt.Rows[0]["tableexists"]);

                if (exits > 0)
                {
                    // The DROP runs through ExecuteFirstRowSQL, and its result is ignored.
                    helper.ExecuteFirstRowSQL(@" DROP TABLE _ptype_old_20170512  ");
                }

            }
        }

    }
}
