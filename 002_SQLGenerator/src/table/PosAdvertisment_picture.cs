/*
 * Appends a CREATE TABLE for PosAdvertisment_picture, holding an image file name and a required
 * update time, when sqlite_master lists no such table.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    public class PosAdvertisment_picture : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sqlSqlite = " select count(1) as tableexists from sqlite_master where type='table' and name='PosAdvertisment_picture'  ";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            // The count query returns one row in both cases; a value of 0 means the table is
            // missing.
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE PosAdvertisment_picture  ");
                stringBuilder.Append(" (  ");
                stringBuilder.Append(" imgfilename varchar(100),  ");
                stringBuilder.Append(" updatetime  datetime not null   ");
                stringBuilder.Append(" );  ");
            }
        }

        #endregion
    }
}
