/*
 * Appends an ALTER TABLE that adds IsNewUpdate to PosZTInfo when the column is missing. The LIMIT
 * 0 query returns no rows, only the column list, and the table must already exist.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.MasterTable
{
    public class PosZTInfo : IUpdateMasterTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sqlSqlite = " SELECT * FROM PosZTInfo LIMIT 0 ";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            if (!dt.Columns.Contains("IsNewUpdate"))
            {
                stringBuilder.Append(" ALTER TABLE PosZTInfo ADD IsNewUpdate INT NULL; ");
            }
        }

        #endregion
    }
}
