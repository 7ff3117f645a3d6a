/*
 * Appends a CREATE TABLE for POSPtypeShortCutConfig, with id, pid and shortcut columns, when
 * sqlite_master has no table of that exact name.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    public class POSPtypeShortCutConfig : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sqlSqlite = " select count(1) as tableexists from sqlite_master where type='table' and name='POSPtypeShortCutConfig'  ";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE POSPtypeShortCutConfig  ");
                stringBuilder.Append(" ( ");
                // No column has a key, default or NOT NULL, so duplicate and null values are
                // accepted.
                stringBuilder.Append("   id int, ");
                stringBuilder.Append("   pid int, ");
                stringBuilder.Append("   shortcut varchar(100) ");
                stringBuilder.Append(" ); ");

            }
        }

        #endregion
    }
}
