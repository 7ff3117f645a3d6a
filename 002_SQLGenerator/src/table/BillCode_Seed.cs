/*
 * Appends ALTER statements for the IsDiy and FlowNoLen columns of BillCode_Seed, each only when
 * the zero-row schema query lacks that column. The table itself must already exist.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    public class BillCode_Seed : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {

            string sqlSqlite = " SELECT * FROM BillCode_Seed  LIMIT 0  ";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            // 是否为自定义流水
            bool existis = dt.Columns.Contains("IsDiy");
            if (!existis)
            {
                // IsDiy is NOT NULL, so SQLite needs the DEFAULT(0) to fill rows that already
                // exist.
                stringBuilder.Append(" ALTER table BillCode_Seed add COLUMN IsDiy INT NOT NULL DEFAULT(0); ");
            }

            existis = dt.Columns.Contains("FlowNoLen");
            if (!existis)
            {
                stringBuilder.Append(" ALTER table BillCode_Seed add COLUMN FlowNoLen INT; ");
            }

        }

        #endregion
    }
}
