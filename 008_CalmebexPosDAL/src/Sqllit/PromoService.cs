/*
 * Decides which promotion schemes apply to a bill and how far the bill reaches each scheme's
 * tiers. GetPromoList filters PromoRule in one query, using the bill context passed in a
 * dictionary. GetPromoRest sums the bill lines that belong to a scheme, taking the product set
 * from GetPromoPtypeQty, and marks each tier from PromoData.GetPromoDetailData as reached or not.
 * GetPromoRestWithInDate runs a date check before doing the same work. Value reads dictionary
 * entries so that absent keys become null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 促销方案：可执行方案列表、促销商品、档次达标情况、赠品资料
    /// </summary>
    internal class PromoService : IPromoService
    {
        /// <summary>
        /// 方案的促销商品及数量：键为商品 pid，值为数量
        /// </summary>
        public Dictionary<string, object> GetPromoPtypeQty(string promoid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@promoid", promoid);
                DataTable dt = db.ExecuteDataTable("SELECT pid,CAST(ifnull(qty,0) AS REAL) AS qty FROM PromoRule_Detail_PConfig WHERE promoruleid=@promoid");
                Dictionary<string, object> result = new Dictionary<string, object>();
                foreach (DataRow row in dt.Rows)
                    result[row["pid"].ToString()] = Convert.ToDecimal(row["qty"]);
                return result;
            }
        }

        /// <summary>
        /// 当前可执行的促销方案。参数：eid、kid、vipid、vipcardtypeid、sid、pid（逗号分隔的单据商品）。
        /// 条件：未停用；日期、时段、星期在范围内；职员、仓库、会员卡类型符合；单据中有方案的促销商品（方案没有指定商品时适用全部商品）
        /// </summary>
        public DataTable GetPromoList(Dictionary<string, object> dic)
        {
            // An empty start or end time, or two equal times, means all day; otherwise the current
            // time must lie between them, inclusive. Schemes with no PConfig rows apply to every
            // bill.
            string sql = @"SELECT r.* FROM PromoRule r
                WHERE ifnull(r.deleted,0)=0
                  AND date(ifnull(r.startdate,'1990-01-01'))<=date('now','localtime') AND date('now','localtime')<=date(ifnull(r.enddate,'3000-01-01'))
                  AND (ifnull(r.starttime,'')='' OR ifnull(r.endtime,'')='' OR r.starttime=r.endtime
                       OR time(r.starttime)<=time('now','localtime') AND time('now','localtime')<=time(r.endtime))
                  AND (ifnull(r.promoday,'')='' OR r.promoday LIKE @weekday)
                  AND (ifnull(r.econfig,0)=0 OR EXISTS(SELECT 1 FROM PromoRule_Detail_EConfig e WHERE e.promoruleid=r.id AND e.eid=@eid))
                  AND (ifnull(r.kconfig,0)=0 OR EXISTS(SELECT 1 FROM PromoRule_Detail_KConfig k WHERE k.promoruleid=r.id AND k.kid=@kid))
                  AND (ifnull(r.vipconfig,0)=0 OR r.vipconfig=1 AND @vipid>0
                       OR r.vipconfig=2 AND EXISTS(SELECT 1 FROM PromoRule_Detail_VipConfig v WHERE v.promoruleid=r.id AND v.viptypeid=@vipcardtypeid))
                  AND (NOT EXISTS(SELECT 1 FROM PromoRule_Detail_PConfig p WHERE p.promoruleid=r.id)
                       OR EXISTS(SELECT 1 FROM PromoRule_Detail_PConfig p WHERE p.promoruleid=r.id AND instr(@pids, ',' || p.pid || ',')>0))
                ORDER BY r.id";
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // DayOfWeek gives Sunday as 0, which is mapped to 7 so days run 1 to 7 from
                // Monday; on a Wednesday, LIKE '%3%' then matches a promoday such as "1,3,5".
                int weekDay = (int)DateTime.Now.DayOfWeek;
                db.AddParameter("@weekday", "%" + (weekDay == 0 ? 7 : weekDay) + "%");
                db.AddParameter("@eid", Value(dic, "eid"));
                db.AddParameter("@kid", Value(dic, "kid"));
                // An absent vipid becomes -1, so schemes with vipconfig=1 need a vipid above 0 and
                // are skipped. An absent eid or kid binds null and fails the staff or store EXISTS
                // check.
                db.AddParameter("@vipid", Convert.ToInt32(Value(dic, "vipid") ?? -1));
                db.AddParameter("@vipcardtypeid", Value(dic, "vipcardtypeid"));
                // The bill's product ids are wrapped as ",a,b," so instr matches whole ids only.
                db.AddParameter("@pids", "," + Convert.ToString(Value(dic, "pid")) + ",");
                return db.ExecuteDataTable(sql);
            }
        }

        /// <summary>
        /// 各档次的达标情况：单据中方案促销商品的合计数量 totalqty、金额 totalmoney，
        /// 达到档次数量（buyqty）的倍数 calqty，达标的档次 flag 为 "&gt;="，未达标为空串
        /// </summary>
        public IList GetPromoRest(Dictionary<string, object> obj, string promoid)
        {
            Dictionary<string, object> promoPtypes = GetPromoPtypeQty(promoid);
            decimal totalQty = 0, totalMoney = 0;
            // details is read as a list of dictionaries, and OfType skips any other items. An
            // absent list leaves both totals at 0.
            IList details = Value(obj, "details") as IList;
            if (details != null)
            {
                foreach (IDictionary<string, object> item in details.OfType<IDictionary<string, object>>())
                {
                    object pid;
                    // The product id is read from ptypeid, falling back to pid; a line with
                    // neither key is skipped.
                    if (!item.TryGetValue("ptypeid", out pid) && !item.TryGetValue("pid", out pid)) continue;
                    // When the scheme names no products, every line counts; otherwise only lines
                    // for its products count.
                    if (promoPtypes.Count > 0 && !promoPtypes.ContainsKey(Convert.ToString(pid))) continue;
                    totalQty += Convert.ToDecimal(item.ContainsKey("qty") ? item["qty"] : 0);
                    totalMoney += Convert.ToDecimal(item.ContainsKey("totalmoney") ? item["totalmoney"] : 0);
                }
            }

            IList result = new List<Dictionary<string, object>>();
            DataTable tiers = PromoData.GetPromoDetailData(promoid, "buyqty,buytotal");
            int rowId = 1;
            foreach (DataRow row in tiers.Rows)
            {
                Dictionary<string, object> tier = new Dictionary<string, object>();
                foreach (DataColumn column in tiers.Columns)
                    tier[column.ColumnName.ToLower()] = row[column] == DBNull.Value ? string.Empty : row[column];
                decimal buyQty = Convert.ToDecimal(row["buyqty"]);
                decimal buyTotal = Convert.ToDecimal(row["buytotal"]);
                // A tier needs at least one positive threshold, and both thresholds must be met; a
                // tier with buyqty and buytotal both 0 is never reached.
                bool reached = (buyQty > 0 || buyTotal > 0) && totalQty >= buyQty && totalMoney >= buyTotal;
                tier["rowid"] = rowId++;
                tier["totalqty"] = totalQty;
                tier["totalmoney"] = totalMoney;
                // For example, totalQty 7 with buyqty 3 gives calqty 2. A tier reached by amount
                // only (buyqty 0, buytotal 100, totalmoney 150) gives 1, and an unreached tier
                // gives 0.
                tier["calqty"] = reached && buyQty > 0 ? Math.Floor(totalQty / buyQty) : (reached ? 1 : 0);
                tier["flag"] = reached ? ">=" : string.Empty;
                result.Add(tier);
            }
            return result;
        }

        /// <summary>
        /// 赠品（商品）资料
        /// </summary>
        public DataRow GetSelGifInfo(string ptypeid)
        {
            return PromoData.GetPtypeInfo(ptypeid);
        }

        /// <summary>
        /// 商品编号（第 0 列 usercode）
        /// </summary>
        public DataRow GetPtypeUserCode(string ptypeid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@pid", ptypeid);
                return db.ExecuteFirstRowSQL("SELECT usercode FROM ptype WHERE pid=@pid LIMIT 1");
            }
        }

        public DataTable GetPromoDetailesById(string promoid)
        {
            return PromoData.GetPromoDetailData(promoid, "buyqty,buytotal");
        }

        /// <summary>
        /// 同 GetPromoRest，但方案已过期或未开始时没有档次
        /// </summary>
        public IList GetPromoRestWithInDate(Dictionary<string, object> ptype, string promoid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@promoid", promoid);
                // Only the date range is checked here, not the deleted flag, time or weekday; an
                // unknown id also yields an empty list.
                DataRow row = db.ExecuteFirstRowSQL(@"SELECT 1 FROM PromoRule WHERE id=@promoid
                    AND date(ifnull(startdate,'1990-01-01'))<=date('now','localtime') AND date('now','localtime')<=date(ifnull(enddate,'3000-01-01'))");
                if (row == null) return new List<Dictionary<string, object>>();
            }
            return GetPromoRest(ptype, promoid);
        }

        private static object Value(Dictionary<string, object> dic, string key)
        {
            object value;
            // A null dictionary and an absent key both give null.
            return dic != null && dic.TryGetValue(key, out value) ? value : null;
        }
    }
}
