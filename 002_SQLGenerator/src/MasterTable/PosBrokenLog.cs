/*
 * Checks sqlite_master for a PosBrokenLog table and appends a CREATE TABLE statement to the
 * caller's builder only when none exists. Nothing is run here, so running the built script is left
 * to the caller.
 */
using System;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.MasterTable
{
    public class PosBrokenLog : IUpdateMasterTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='PosBrokenLog' ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE PosBrokenLog  ");
                stringBuilder.Append(" ( ");
                // AUTOINCREMENT keeps SQLite from reusing the ids of deleted rows.
                stringBuilder.Append(" logid integer primary key autoincrement, ");
                stringBuilder.Append(" logcontent varchar(1000), ");
                stringBuilder.Append(" logtime varchar(30) ");
                stringBuilder.Append(" ); ");
            }
        }
    }
}
