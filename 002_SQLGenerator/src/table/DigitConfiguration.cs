/*
 * Appends a CREATE TABLE for DigitConfiguration when SQLite's catalog, sqlite_master, lists no
 * table of that name. Otherwise it appends nothing.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    public class DigitConfiguration : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sqlSqlite = " select count(1) as tableexists from sqlite_master where type='table' and name='DigitConfiguration'  ";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            // count(1) without GROUP BY always yields one row, so Rows[0] exists. Its value is 0
            // when the table is missing and 1 when it is present.
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                // Leading and trailing spaces keep the pieces apart once they are joined into the
                // shared script.
                stringBuilder.Append(" CREATE TABLE DigitConfiguration  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" ItemId int, ");
                stringBuilder.Append(" ItemName varchar(20), ");
                stringBuilder.Append(" DisplayName varchar(20), ");
                stringBuilder.Append(" DecimalDigit int, ");
                stringBuilder.Append(" NumberFormat int ");
                stringBuilder.Append(" ); ");
            }
        }

        #endregion
    }
}
