/*
 * Appends a CREATE TABLE for the entry code table when no such table exists. The name check
 * ignores letter case.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    public class PType_EntryCode : IUpdateTable
    {

        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            // COLLATE NOCASE lets the check find the table under the name this code creates,
            // Ptype_EntryCode, although the literal is written PType_EntryCode.
            string sqlSqlite=" select count(1) as tableexists from sqlite_master where type='table' and name='PType_EntryCode' COLLATE NOCASE  ";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE Ptype_EntryCode  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" ptypeid varchar(100), "); 
                stringBuilder.Append(" EntryCode VARCHAR(100), "); 
                stringBuilder.Append(" UnitsID INT "); 
                stringBuilder.Append(" ); ");            
            }
        }

        #endregion
    }
}
