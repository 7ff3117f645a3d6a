using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    /// <summary>
    /// PosloginUser版本的更新管理表
    /// </summary>
    public class PosloginUser : IUpdateTable
    {
        #region IUpdateTable 成员

        /// <summary>
        /// Adds MaxPre and SaleMinValue to PosloginUser when they are missing; the table must already exist.
        /// </summary>
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {

            string sqlSqlite = "SELECT * FROM PosloginUser LIMIT 0";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            if (!dt.Columns.Contains("MaxPre"))
            {
                // Existing rows receive 0 through the default.
                stringBuilder.Append(" ALTER TABLE PosloginUser ADD MaxPre numeric(24, 10)  NULL DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("SaleMinValue"))
                stringBuilder.Append(" ALTER TABLE PosloginUser ADD SaleMinValue numeric(24, 10)  NULL DEFAULT(0); ");
        }

        #endregion
    }
}
