/*
 * Appends an ALTER TABLE adding AllowTransferGoods, defaulting to 0, to PosComSysdata when that
 * column is absent, so a rerun adds nothing twice.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
namespace SQLGenerator.table
{
    public class PosComSysdata : IUpdateTable
    {
        
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " SELECT * FROM PosComSysdata  LIMIT 0  ";
            System.Data.DataTable ptypeTable = db.ExecuteSQL(sql);
            // Columns.Contains ignores case, so an existing column spelled with different case
            // also counts.
            if (!ptypeTable.Columns.Contains("AllowTransferGoods"))
            {
                 stringBuilder.Append(" ALTER TABLE PosComSysdata ADD AllowTransferGoods NUMERIC(24,10) DEFAULT(0); ");
            }




        }
    }
}
