/*
 * Records and reports cash paid into and out of the till (PosCashDetail). Rows are written one at
 * a time with defaults for missing dates. The table is summed for today, and queried with optional
 * filters joined to the cashier (PosLoginUser) and the till identity (PosConfigInfo). Both the sum
 * and the query cast Total to REAL, so amounts stored as text still add up and sort numerically.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 出入款明细（PosCashDetail：Type 0=入款 1=出款，出款 Total 为负数）
    /// </summary>
    internal class PosCashDetailService : IPosCashDetailService
    {
        public void AddPosCashDetail(PosCashDetail posCashDetail)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Missing timestamps are filled in from the local clock, using the same
                // "yyyy-MM-dd" day format that GetPosCashDetailSumTotal filters on.
                db.AddParameter("@DateTime", string.IsNullOrEmpty(posCashDetail.Datetime) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : posCashDetail.Datetime);
                db.AddParameter("@FlowDate", string.IsNullOrEmpty(posCashDetail.FlowDate) ? DateTime.Now.ToString("yyyy-MM-dd") : posCashDetail.FlowDate);
                db.AddParameter("@Total", posCashDetail.Total);
                db.AddParameter("@EID", posCashDetail.EID);
                db.AddParameter("@OperatorID", posCashDetail.OperatorID);
                db.AddParameter("@Type", posCashDetail.Type);
                db.AddParameter("@Comment", posCashDetail.Comment);
                db.ExecuteNonQuerySQL(@"INSERT INTO PosCashDetail(DateTime,FlowDate,Total,EID,OperatorID,Type,Comment)
                                        VALUES(@DateTime,@FlowDate,@Total,@EID,@OperatorID,@Type,@Comment)");
            }
        }

        /// <summary>
        /// 今天的出入款合计（出款金额以负数保存）
        /// </summary>
        public decimal GetPosCashDetailSumTotal()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@FlowDate", DateTime.Now.ToString("yyyy-MM-dd"));
                // Pay-outs are negative, so the sum is the net movement. For example, 100 in and
                // 30 out gives 70. ifnull returns 0 when today has no rows.
                DataRow row = db.ExecuteFirstRowSQL("SELECT ifnull(SUM(CAST(Total AS REAL)),0) AS total FROM PosCashDetail WHERE FlowDate=@FlowDate");
                return Convert.ToDecimal(row["total"]);
            }
        }

        /// <summary>
        /// 出入款查询。参数（都可缺省）：StartTime、EndTime（按日期，含当天）、billdate（单日）、UserCode（收银员编号）、Type（0 入款 1 出款）
        /// 列：EUserCode,EFullName,State,DateTime,PUserCode,PFullName,Total
        /// </summary>
        public DataTable GetCashDetail(Dictionary<string, string> parm)
        {
            // A null dictionary is treated as "no filters", which returns every row.
            parm = parm ?? new Dictionary<string, string>();
            StringBuilder sb = new StringBuilder();
            // WHERE 1=1 lets each optional filter below be appended uniformly as " AND ...".
            // PUserCode and PFullName come from the first PosConfigInfo row and are the same on
            // every result row.
            sb.Append(@"SELECT ifnull(e.UserCode,'') AS EUserCode,ifnull(e.FullName,'') AS EFullName,
                               CASE WHEN d.Type=1 THEN '出款' ELSE '入款' END AS State,d.DateTime AS DateTime,
                               (SELECT UserCode FROM PosConfigInfo LIMIT 1) AS PUserCode,(SELECT FullName FROM PosConfigInfo LIMIT 1) AS PFullName,
                               CAST(d.Total AS REAL) AS Total
                        FROM PosCashDetail d LEFT JOIN PosLoginUser e ON d.EID=e.EID WHERE 1=1 ");
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                string value;
                if (parm.TryGetValue("StartTime", out value) && !string.IsNullOrEmpty(value))
                {
                    // Both sides are compared with date(), so any time of day on the start or end
                    // date is included.
                    sb.Append(" AND date(d.DateTime)>=date(@StartTime)");
                    db.AddParameter("@StartTime", value);
                }
                if (parm.TryGetValue("EndTime", out value) && !string.IsNullOrEmpty(value))
                {
                    sb.Append(" AND date(d.DateTime)<=date(@EndTime)");
                    db.AddParameter("@EndTime", value);
                }
                // billdate is combined with StartTime and EndTime rather than replacing them. All
                // filters that are supplied must hold at once.
                if (parm.TryGetValue("billdate", out value) && !string.IsNullOrEmpty(value))
                {
                    sb.Append(" AND date(d.DateTime)=date(@billdate)");
                    db.AddParameter("@billdate", value);
                }
                if (parm.TryGetValue("UserCode", out value) && !string.IsNullOrEmpty(value))
                {
                    // This filters on the joined cashier. Rows whose EID has no PosLoginUser match
                    // have a null e.UserCode, so they drop out whenever UserCode is given.
                    sb.Append(" AND e.UserCode=@UserCode");
                    db.AddParameter("@UserCode", value);
                }
                if (parm.TryGetValue("Type", out value) && !string.IsNullOrEmpty(value))
                {
                    sb.Append(" AND d.Type=@Type");
                    db.AddParameter("@Type", value);
                }
                sb.Append(" ORDER BY d.DateTime");
                return db.ExecuteDataTable(sb.ToString());
            }
        }
    }
}
