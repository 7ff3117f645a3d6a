/*
 * Appends a CREATE TABLE statement for BType to the shared builder when SQLite's catalog shows no
 * table of that name. An existing table is left as it is, and its columns are not checked.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
namespace SQLGenerator.table
{
    public class BType : IUpdateTable
    {

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {

            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='BType'  ";
            System.Data.DataTable ptypeTable = db.ExecuteSQL(sql);
            // count(1) always yields exactly one row, so Rows[0] exists; a value of 1 means the
            // table is already present.
            if (Convert.ToInt32(ptypeTable.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE BType  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" bid int, ");
                stringBuilder.Append(" usercode varchar(100), ");
                stringBuilder.Append(" fullname varchar(100), ");
                stringBuilder.Append(" btypeid varchar(100) ");
                stringBuilder.Append(" ); ");
            }
        }
    }
}
