/*
 * Writes and reads member card top-up records through DBHelper. Each call opens a fresh connection
 * from Settings.DbConnectionString and disposes it when the call ends. Add inserts one row, Query
 * returns one cashier's rows inside a time window, and the two shift totals share the private Sum
 * helper. Times are written as yyyy-MM-dd HH:mm:ss text, and every filter wraps both sides in
 * SQLite's datetime(), so rows are compared as times. Money columns are cast to REAL in SQL and
 * converted back to decimal when read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 会员卡充值记录（VipCardRechargeRecord）
    /// </summary>
    internal class VipCardRechargeRecordService : IVipCardRechargeRecordService
    {
        public bool Add(VipCardRechargeRecord record)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@PayStyle", record.PayStyle);
                db.AddParameter("@ChargeMoney", record.ChargeMoney);
                db.AddParameter("@CheckOutMoney", record.CheckOutMoney);
                db.AddParameter("@PreMoney", record.PreMoney);
                db.AddParameter("@VipCardCode", record.VipCardCode);
                db.AddParameter("@eid", record.eid);
                // An unset ChargeTime (DateTime.MinValue) is replaced by the current time, and the
                // value is formatted in the same text layout that Query and Sum compare against.
                db.AddParameter("@ChargeTime", (record.ChargeTime == DateTime.MinValue ? DateTime.Now : record.ChargeTime).ToString("yyyy-MM-dd HH:mm:ss"));
                // Returns true only when the insert reports at least one affected row.
                return db.ExecuteNonQuerySQL(@"INSERT INTO VipCardRechargeRecord(PayStyle,ChargeMoney,CheckOutMoney,PreMoney,VipCardCode,eid,ChargeTime)
                                               VALUES(@PayStyle,@ChargeMoney,@CheckOutMoney,@PreMoney,@VipCardCode,@eid,@ChargeTime)") > 0;
            }
        }

        public List<VipCardRechargeRecord> Query(int eid, DateTime startTime, DateTime endTime)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@eid", eid);
                db.AddParameter("@start", startTime.ToString("yyyy-MM-dd HH:mm:ss"));
                db.AddParameter("@end", endTime.ToString("yyyy-MM-dd HH:mm:ss"));
                // Both time bounds are inclusive, and rows come back oldest first.
                DataTable dt = db.ExecuteDataTable(@"SELECT PayStyle,CAST(ChargeMoney AS REAL) AS ChargeMoney,CAST(CheckOutMoney AS REAL) AS CheckOutMoney,CAST(PreMoney AS REAL) AS PreMoney,
                                                       VipCardCode,eid,ChargeTime FROM VipCardRechargeRecord
                                                     WHERE eid=@eid AND datetime(ChargeTime)>=datetime(@start) AND datetime(ChargeTime)<=datetime(@end) ORDER BY datetime(ChargeTime)");
                List<VipCardRechargeRecord> list = new List<VipCardRechargeRecord>();
                // When no rows match, the result is an empty list, not null.
                foreach (DataRow row in dt.Rows)
                {
                    list.Add(new VipCardRechargeRecord
                    {
                        PayStyle = Convert.ToInt32(row["PayStyle"]),
                        ChargeMoney = Convert.ToDecimal(row["ChargeMoney"]),
                        CheckOutMoney = Convert.ToDecimal(row["CheckOutMoney"]),
                        PreMoney = Convert.ToDecimal(row["PreMoney"]),
                        VipCardCode = row["VipCardCode"].ToString(),
                        eid = Convert.ToInt32(row["eid"]),
                        ChargeTime = Convert.ToDateTime(row["ChargeTime"])
                    });
                }
                return list;
            }
        }

        /// <summary>
        /// 班次开始以来收银员收取的充值实收金额
        /// </summary>
        public decimal getVipCardCheckOutMoney(int eid, DateTime startTime)
        {
            return Sum("CheckOutMoney", eid, startTime);
        }

        /// <summary>
        /// 班次开始以来充值赠送金额
        /// </summary>
        public decimal getVipCardPerMoney(int eid, DateTime startTime)
        {
            return Sum("PreMoney", eid, startTime);
        }

        /// <summary>
        /// The column name is formatted into the SQL text rather than bound as a parameter, and
        /// only the two fixed names CheckOutMoney and PreMoney reach it here. There is no upper
        /// time bound, so the sum runs from startTime to the newest row.
        /// </summary>
        private static decimal Sum(string column, int eid, DateTime startTime)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@eid", eid);
                db.AddParameter("@start", startTime.ToString("yyyy-MM-dd HH:mm:ss"));
                // SUM over no rows yields NULL, so ifnull turns it into 0 and row["total"] always
                // converts; a cashier with no top-ups since startTime gets 0.
                DataRow row = db.ExecuteFirstRowSQL(string.Format("SELECT ifnull(SUM(CAST({0} AS REAL)),0) AS total FROM VipCardRechargeRecord WHERE eid=@eid AND datetime(ChargeTime)>=datetime(@start)", column));
                return Convert.ToDecimal(row["total"]);
            }
        }
    }
}
