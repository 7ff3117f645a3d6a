/*
 * Appends an ALTER TABLE that adds saveinczmoney, defaulted to 0, to PosClearBill when the
 * zero-row query shows the column missing. The table must already exist for that query.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    class PosClearBill : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {

            string sqlSqlite = " SELECT * FROM PosClearBill  LIMIT 0  ";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            if (!dt.Columns.Contains("saveinczmoney"))
            {
                stringBuilder.Append(" ALTER TABLE PosClearBill ADD saveinczmoney NUMERIC(24,10) DEFAULT(0); ");
            }


        }

        #endregion
    }
}
