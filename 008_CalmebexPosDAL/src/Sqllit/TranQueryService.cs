/*
 * Pages through finished sale bills in windows of twenty and looks up single bill headers,
 * optionally for one cashier only. The list methods share listColumns and eidFilter, and each
 * returns its page oldest first. The header methods map the newest matching row through
 * ToBillIndex.
 */
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 小票查询：按收银员分页（每页 20 张，按单号升序）、按流水号取单据头、取收银员的上一单
    /// </summary>
    internal class TranQueryService : ITranQueryService
    {
        private const string listColumns = "PosBillNumberID AS posbillnumberid,BillCode AS billcode,BillType AS billtype,BillDate AS billdate,billtime,EID AS eid,TotalQty AS totalqty,TotalMoney AS totalmoney,TotalInMoney AS totalinmoney,VipCardCode AS vipcardcode";
        /// <summary>
        /// A null or empty eid turns the filter off, so bills from all cashiers are included.
        /// </summary>
        private const string eidFilter = " AND (ifnull(@eid,'')='' OR EID=@eid) ";

        public DataTable GetLastBillCode(string eid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@eid", eid);
                // The inner query takes the 20 highest ids and the outer query puts them back in
                // ascending order; for example, with ids 1 to 50 this returns 31 to 50.
                return db.ExecuteDataTable("SELECT * FROM (SELECT " + listColumns + " FROM PosSaleBillIndex WHERE Draft=0" + eidFilter + "ORDER BY PosBillNumberID DESC LIMIT 20) ORDER BY posbillnumberid");
            }
        }

        /// <summary>
        /// billNumberID 之前（更早）的 20 张
        /// </summary>
        public DataTable GetPreBillCode(string billNumberID, string eid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@eid", eid);
                db.AddParameter("@id", billNumberID);
                // Continuing the example, id 31 gives 11 to 30; when fewer than 20 earlier bills
                // exist, the page is shorter.
                return db.ExecuteDataTable("SELECT * FROM (SELECT " + listColumns + " FROM PosSaleBillIndex WHERE Draft=0 AND PosBillNumberID<@id" + eidFilter + "ORDER BY PosBillNumberID DESC LIMIT 20) ORDER BY posbillnumberid");
            }
        }

        /// <summary>
        /// billNumberID 之后（更新）的 20 张
        /// </summary>
        public DataTable GetNextBillCode(string billNumberID, string eid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@eid", eid);
                db.AddParameter("@id", billNumberID);
                // Ascending order with LIMIT 20 already yields the next window; for example, id 30
                // gives 31 to 50.
                return db.ExecuteDataTable("SELECT * FROM (SELECT " + listColumns + " FROM PosSaleBillIndex WHERE Draft=0 AND PosBillNumberID>@id" + eidFilter + "ORDER BY PosBillNumberID LIMIT 20)");
            }
        }

        public BillIndex GetBillIndex(string queryCode)
        {
            // A null eid means any cashier.
            return GetBillIndex(queryCode, null);
        }

        /// <summary>
        /// 按流水号取已完成的单据头；找不到时返回 PosBillNumberID=0 的空单据
        /// </summary>
        public BillIndex GetBillIndex(string queryCode, string eid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@billcode", queryCode);
                db.AddParameter("@eid", eid);
                // If a bill code appears more than once, the one with the highest PosBillNumberID
                // is returned.
                return ToBillIndex(db.ExecuteDataTable("SELECT * FROM PosSaleBillIndex WHERE Draft=0 AND BillCode=@billcode" + eidFilter + "ORDER BY PosBillNumberID DESC LIMIT 1"));
            }
        }

        /// <summary>
        /// 收银员（参数为收银员 EID，空为全部）的上一张已完成小票；没有时 PosBillNumberID=0
        /// </summary>
        public BillIndex GetLastBillInfo(string pid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@eid", pid);
                return ToBillIndex(db.ExecuteDataTable("SELECT * FROM PosSaleBillIndex WHERE Draft=0" + eidFilter + "ORDER BY PosBillNumberID DESC LIMIT 1"));
            }
        }

        private static BillIndex ToBillIndex(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0) return new BillIndex();
            // Only the first mapped row is used; the queries above return at most one.
            List<BillIndex> list = StringHelper.DataTableToModel<BillIndex>(dt);
            return list[0];
        }
    }
}
