/*
 * Adds missing columns to PosSaleBillIndex: BuyBackType, premoney, VipBeforeMoney,
 * VipCurrentMoney, billtime and SaveInCzMoney. Each name is tested against one LIMIT 0 snapshot of
 * the columns and appended only when absent.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    public class PosSaleBillIndex : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {

            string sqlSqlite = "SELECT * FROM PosSaleBillIndex LIMIT 0";
            DataTable dt = db.ExecuteSQL(sqlSqlite);

            bool existis = dt.Columns.Contains("BuyBackType");
            if (!existis)
            {
                // BuyBackType defaults to -1, not 0, so existing rows get -1.
                stringBuilder.Append(" ALTER TABLE PosSaleBillIndex ADD BuyBackType INT NULL DEFAULT(-1); ");
            }

            //预存款版本
            existis = dt.Columns.Contains("premoney");
            if (!existis)
            {
                stringBuilder.Append(" ALTER TABLE PosSaleBillIndex ADD premoney numeric(24, 10) NULL DEFAULT(0); ");
            }

            existis = dt.Columns.Contains("VipBeforeMoney");
            if (!existis)
            {
                stringBuilder.Append(" ALTER TABLE PosSaleBillIndex ADD VipBeforeMoney numeric(24, 10) NULL DEFAULT(0); ");
            }

            existis = dt.Columns.Contains("VipCurrentMoney");
            if (!existis)
            {
                stringBuilder.Append(" ALTER TABLE PosSaleBillIndex ADD VipCurrentMoney numeric(24, 10) NULL DEFAULT(0); ");
            }
            existis = dt.Columns.Contains("billtime");
            if (!existis)
            {
                // Two statements share this string. The ALTER must come first so the UPDATE can
                // copy billdate into the new billtime wherever billtime is null. For example, a
                // row with billdate set and no billtime ends up with billtime equal to its
                // billdate.
                stringBuilder.Append(" alter table possalebillindex add billtime datetime ; \r\n                update possalebillindex set billtime=ifnull(billtime,billdate);");
            }

            existis = dt.Columns.Contains("SaveInCzMoney");
            if (!existis)
            {
                stringBuilder.Append(@" alter table possalebillindex add  SaveInCzMoney numeric(24,10);");
            }

        }

        #endregion
    }
}
