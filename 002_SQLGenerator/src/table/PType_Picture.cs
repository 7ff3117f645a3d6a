/*
 * Appends a CREATE TABLE for PType_Picture when sqlite_master lists no such table. The new table
 * holds a pid, an image file name and a required update time.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    public class PType_Picture : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sqlSqlite = " select count(1) as tableexists from sqlite_master where type='table' and name='PType_Picture'  ";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE PType_Picture  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" pid int, ");
                stringBuilder.Append(" imgfilename varchar(100), ");
                // updatetime is NOT NULL with no default, so every insert must supply it.
                stringBuilder.Append(" updatetime  datetime not null  ");
                stringBuilder.Append(" ); ");
            }
        }

        #endregion

    }
}
