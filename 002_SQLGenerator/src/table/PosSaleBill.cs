/*
 * Brings an existing PosSaleBill table up to date by reading its columns through an empty query.
 * It appends one ALTER TABLE ADD for each expected column not yet present, and columns that
 * already exist produce no SQL.
 */
using System;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class PosSaleBill : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " SELECT * FROM PosSaleBill  LIMIT 0  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            #region 增加字段
            if (!dt.Columns.Contains("PromoType"))
            {
                // SQLite accepts NOT NULL on an added column only when a non-null default is
                // given, so DEFAULT(0) also fills existing rows with 0.
                stringBuilder.Append(" ALTER TABLE PosSaleBill ADD PromoType INT NOT NULL DEFAULT(0); ");
            }
            if (!dt.Columns.Contains("saleeid"))
            {
                stringBuilder.Append(" ALTER TABLE PosSaleBill ADD saleeid INT NOT NULL DEFAULT(0); ");
            }
            //柜台管理
            if (!dt.Columns.Contains("serial"))
            {
                // This column and the next three are nullable with no default, so existing rows
                // read NULL in them.
                stringBuilder.Append(" ALTER TABLE PosSaleBill ADD serial text; ");
            }
            if (!dt.Columns.Contains("goodsnumber"))
            {
                stringBuilder.Append(" ALTER TABLE PosSaleBill ADD goodsnumber varchar(100); ");
            }
            if (!dt.Columns.Contains("validdate"))
            {
                stringBuilder.Append(" ALTER TABLE PosSaleBill ADD validdate varchar(50); ");
            }
            if (!dt.Columns.Contains("producedate"))
            {
                stringBuilder.Append(" ALTER TABLE PosSaleBill ADD producedate varchar(50); ");
            }
            if (!dt.Columns.Contains("goodscostprice"))
            {
                stringBuilder.Append(" ALTER TABLE PosSaleBill ADD goodscostprice numeric(24, 10)  NOT NULL DEFAULT(0); ");
            }
            #endregion
        }
    }
}
