/*
 * Stores the cash-drawer balance, one PosCashFlow row per trading day keyed by FlowDate. Callers
 * add a row for a new day and update it afterwards; the latest day, by date(FlowDate), gives the
 * current drawer amount.
 */
using System;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 现金流水（PosCashFlow：每个经营日一行，CashTotal 为钱箱金额）
    /// </summary>
    internal class PosCashFlowService : IPosCashFlowService
    {
        public void AddPosCashFlow(PosCashFlow posCashFlow)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@FlowDate", posCashFlow.FlowDate);
                db.AddParameter("@CashTotal", posCashFlow.CashTotal);
                // Nothing here stops a second row for the same FlowDate; UpdatePosCashFlow would
                // then change all of them.
                db.ExecuteNonQuerySQL("INSERT INTO PosCashFlow(FlowDate,CashTotal) VALUES(@FlowDate,@CashTotal)");
            }
        }

        public void UpdatePosCashFlow(PosCashFlow posCashFlow)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@FlowDate", posCashFlow.FlowDate);
                db.AddParameter("@CashTotal", posCashFlow.CashTotal);
                // Changes nothing when no row has this FlowDate, so a new day needs AddPosCashFlow
                // first.
                db.ExecuteNonQuerySQL("UPDATE PosCashFlow SET CashTotal=@CashTotal WHERE FlowDate=@FlowDate");
            }
        }

        /// <summary>
        /// 钱箱当前金额（最近一天的记录）
        /// </summary>
        public decimal GetPosCashFlowTotal()
        {
            PosCashFlow flow = GetCurrentPosCash();
            // Uses whatever CashTotal GetCurrentPosCash produced, including the case where no row
            // exists yet.
            return flow.CashTotal;
        }

        public int GetPosCashFlowCount()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                DataRow row = db.ExecuteFirstRowSQL("SELECT count(1) AS cnt FROM PosCashFlow");
                return Convert.ToInt32(row["cnt"]);
            }
        }

        /// <summary>
        /// 最近一天的现金流水；还没有记录时为今天、金额 0（空钱箱）
        /// </summary>
        public PosCashFlow GetCurrentPosCash()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Sorting by date(FlowDate) rather than by the raw text picks the newest day.
                // CashTotal is cast to REAL so Convert.ToDecimal receives a number.
                DataRow row = db.ExecuteFirstRowSQL("SELECT FlowDate,CAST(CashTotal AS REAL) AS CashTotal FROM PosCashFlow ORDER BY date(FlowDate) DESC LIMIT 1");
                PosCashFlow flow = new PosCashFlow();
                if (row == null)
                {
                    // CashTotal is not set on this path; the object keeps whatever PosCashFlow
                    // initialises it to.
                    flow.FlowDate = DateTime.Now.ToString("yyyy-MM-dd");
                    return flow;
                }
                flow.FlowDate = row["FlowDate"].ToString();
                flow.CashTotal = Convert.ToDecimal(row["CashTotal"]);
                return flow;
            }
        }
    }
}
