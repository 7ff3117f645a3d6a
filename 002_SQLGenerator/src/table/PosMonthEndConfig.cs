/*
 * Appends a CREATE TABLE for PosMonthEndConfig, with posid, year, month, enddate and endtime
 * columns, when sqlite_master has no such table.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    public class PosMonthEndConfig : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sqlSqlite = " select count(1) as tableexists from sqlite_master where type='table' and name='PosMonthEndConfig'  ";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE PosMonthEndConfig  ");
                stringBuilder.Append(" ( ");
                // No primary key or unique constraint is declared, so the table accepts several
                // rows for the same posid, year and month.
                stringBuilder.Append(" posid int, ");
                stringBuilder.Append(" year int, ");
                stringBuilder.Append(" month int, ");
                stringBuilder.Append(" enddate datetime, ");
                stringBuilder.Append(" endtime datetime ");
                stringBuilder.Append(" ); ");
            }
        }

        #endregion

    }
}
