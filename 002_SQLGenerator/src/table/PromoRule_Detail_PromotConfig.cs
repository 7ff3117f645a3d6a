/*
 * Appends ADD COLUMN statements for Bindpid and InDatesNum on PromoRule_Detail_PromotConfig when
 * the zero-row schema query shows them missing. The table must already exist, since the query
 * reads from it.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    public class PromoRule_Detail_PromotConfig : IUpdateTable
    {

        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sqlSqlite = "SELECT * FROM PromoRule_Detail_PromotConfig LIMIT 0";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            bool existis = dt.Columns.Contains("Bindpid");
            if (!existis)
            {
                stringBuilder.Append("  ALTER TABLE PromoRule_Detail_PromotConfig ADD column Bindpid int; ");
            }

            // The name is lowered to indatesnum before the lookup, while the ALTER below adds it
            // in mixed case.
            existis = dt.Columns.Contains("InDatesNum".ToLower());                                   //对应 PromoRule_Detail_PromotConfig  Indatesnum		字段
            if (!existis)
            {
                stringBuilder.Append("  ALTER TABLE PromoRule_Detail_PromotConfig ADD column InDatesNum int; ");
            }
        }

        #endregion
    }
}
