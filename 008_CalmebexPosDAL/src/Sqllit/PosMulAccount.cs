/*
 * Reads the payment lines of sale bills from PosMulAccount and totals them by bill type and pay
 * style. Both list readers use payColumns and ToList, so every PosPayAccount is filled from the
 * same column shape. The summary queries join PosSaleBillIndex with Draft=0, so only payments of
 * finished bills are counted. One date overload takes the caller's DBHelper so it can run on a
 * connection the caller already holds, and the list overload filters by bill ids instead of by
 * date.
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
    /// 单据支付明细（PosMulAccount）：按单据读取、按日汇总
    /// </summary>
    public class PosMulAccount : IPosMulAccount
    {
        /// <summary>
        /// The aliases and CASTs shape each column before ConvertProperties copies it into
        /// PosPayAccount: Rate and ATotal come back as REAL, and a null comment becomes an empty
        /// string.
        /// </summary>
        private const string payColumns = "billnumberid,billtype,ATypeID AS atypeID,Paystyle AS PayStyle,PayDate,CAST(Rate AS REAL) AS Rate,CAST(ATotal AS REAL) AS atotal,VipCardID AS vipcardID,ifnull(comment,'') AS Comment";

        public List<PosPayAccount> GetData()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Returns every payment line of every bill, in id order.
                return ToList(db.ExecuteDataTable("SELECT " + payColumns + " FROM PosMulAccount ORDER BY id"));
            }
        }

        /// <summary>
        /// 一张单据的支付明细
        /// </summary>
        public List<PosPayAccount> GetDataById(string billNumberId)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@billnumberid", billNumberId);
                return ToList(db.ExecuteDataTable("SELECT " + payColumns + " FROM PosMulAccount WHERE billnumberid=@billnumberid ORDER BY id"));
            }
        }

        public DataTable GetCollectData(DateTime now)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                return GetCollectData(now, db);
            }
        }

        /// <summary>
        /// 当天（支付日期）已完成单据按单据类型、支付方式的收款汇总：paystyle,billtype,sumtotal
        /// </summary>
        public DataTable GetCollectData(DateTime now, DBHelper db)
        {
            // Only the date part is compared, so a payment at any hour of that day counts. For
            // example, two cash lines of 10 and 5.5 on the same bill type give one row with
            // sumtotal 15.5.
            db.AddParameter("@payday", now.ToString("yyyy-MM-dd"));
            return db.ExecuteDataTable(@"SELECT a.Paystyle AS paystyle,a.billtype,SUM(CAST(a.ATotal AS REAL)) AS sumtotal
                                         FROM PosMulAccount a INNER JOIN PosSaleBillIndex b ON a.billnumberid=b.PosBillNumberID AND b.Draft=0
                                         WHERE date(a.PayDate)=date(@payday) GROUP BY a.billtype,a.Paystyle ORDER BY a.billtype,a.Paystyle");
        }

        /// <summary>
        /// 指定单据的收款汇总：paystyle,billtype,sumtotal（日结按上次日结到本次日结之间的单据汇总）
        /// </summary>
        public DataTable GetCollectData(DateTime now, List<int> posbillnumberid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // The ids are joined into a comma-wrapped string such as ",3,7,12,", and instr
                // looks for ",id,", so 7 matches but 1 does not match inside 12. An empty list
                // gives ",," and an empty result.
                db.AddParameter("@ids", "," + string.Join(",", posbillnumberid) + ",");
                return db.ExecuteDataTable(@"SELECT a.Paystyle AS paystyle,a.billtype,SUM(CAST(a.ATotal AS REAL)) AS sumtotal
                                             FROM PosMulAccount a INNER JOIN PosSaleBillIndex b ON a.billnumberid=b.PosBillNumberID AND b.Draft=0
                                             WHERE instr(@ids, ',' || a.billnumberid || ',')>0 GROUP BY a.billtype,a.Paystyle ORDER BY a.billtype,a.Paystyle");
            }
        }

        private static List<PosPayAccount> ToList(DataTable dt)
        {
            List<PosPayAccount> list = new List<PosPayAccount>();
            foreach (DataRow row in dt.Rows)
            {
                PosPayAccount account = new PosPayAccount();
                StringHelper.ConvertProperties<PosPayAccount>(row, account);
                list.Add(account);
            }
            return list;
        }
    }
}
