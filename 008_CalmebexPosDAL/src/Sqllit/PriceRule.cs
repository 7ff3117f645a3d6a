/*
 * Looks up selling prices for a product in the local SQLite price tables, each method on its own
 * disposed DBHelper. GetRowPrice chooses an active price rule for the bid, employee, VIP card type
 * and the current date, time and weekday, then returns that rule's price row for the product and
 * unit, scaling base-unit prices by the unit rate. The other methods read a single retail or
 * weighing price from the branch price table or the product tables. A missing price comes back as
 * null from GetRowPrice and as 0 from the decimal methods.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using Calmebex.PosDAL.IDAL;
using Calmebex.DBUtility;
using Calmebex.PosModel;
using Calmebex.AppUtils;

namespace Calmebex.PosDAL.Sqllit
{
    public class PriceRule : IPriceRule
    {
        /// <summary>
        /// Returns the first price row (price, discount, discount price, enable flags, price style)
        /// the chosen rule gives for pid in unit unitid, or null when none. eid and vipcardtypeid
        /// decide which rules apply, bid limits rules to one pricerule.bid value, itemid and
        /// iscombined select among free-price rows, and unitrate scales base-unit prices.
        /// IsCombinePrice switches to a query that picks the rule after matching the product.
        /// </summary>
        public System.Data.DataRow GetRowPrice(string pid, string eid, string vipcardtypeid, string unitid, string unitrate, bool IsCombinePrice, string itemid, string iscombined, int bid)
        {
	        // Weekday as a digit from Monday 1 to Sunday 7, since DayOfWeek gives Sunday as 0; a
	        // rule matches when its priceday text contains that digit, so on a Sunday "7" is
	        // searched, and an empty priceday matches every day.
	        string weekDay = (Convert.ToInt32(DateTime.Now.DayOfWeek)==0?7:Convert.ToInt32(DateTime.Now.DayOfWeek)).ToString();
            // The inner subquery keeps rules of this bid whose date window holds today (missing
            // start or end dates count as open-ended), whose time window holds now (equal start
            // and end at 00:00 means all day), whose weekday matches, whose econfig is 0 or lists
            // eid, and whose vipconfig is 0, 1 with any card type given, or 2 with this card type
            // listed; the sysdata IsUnifiedPriority value chooses how pricerulepriority.sid is
            // compared with posconfiginfo. Only the first rule by SortID survives, before any
            // product is matched.
            string sql = @"select price,discount,discountprice,vipenable,btypeenable,vbenable,pricestyle
                        from 
                        (
	                        select a.* from pricerule a left join  pricerulepriority b on a.id=b.priceruleid where
                            a.bid = " + bid + @"
	                        and  date(ifnull(startdate,'1990-01-01'))<=date('now','localtime') and date('now','localtime')<=date(ifnull(enddate,'3000-01-01')) 
                            and
                              (starttime=endtime and time(starttime)=time('00:00') or time( ifnull(starttime,'00:00'))<=time('now','localtime') and time('now','localtime')<=time(ifnull(endtime,'23:59:59')) )
and  ( ifnull(priceday,'')=='' or   priceday like '%" + weekDay + @"%'  ) 
	                        and 
	                        (
	                        a.econfig =0 or
	                        exists(select priceruleid from  PriceRule_Detail_eConfig e where priceruleid=a.id and e.eid=@eid)
	                        )
                            and 
	                        (
	                        a.vipconfig =0 or a.vipconfig =1 and ifnull(@vipcardtypeid,'')<>'' or a.vipconfig =2 and
	                        exists(select priceruleid from  PriceRule_Detail_vipConfig e where priceruleid=a.id and viptypeid=@vipcardtypeid)
	                        )
	                         and 
                            ( 
                            exists(select sid from posconfiginfo where sid=b.sid )and exists(select * from sysdata where SubName='IsUnifiedPriority' and SubValue<>1) 
                            or 
                            exists(select sid from posconfiginfo where sid<>b.sid )and exists(select * from sysdata where SubName='IsUnifiedPriority' and SubValue=1)
                            )
	                        order by SortID limit 0,1
                        ) tb left join pricebillindex  pb on tb.pricebillindexid=pb.id
                        left join pricedetail pd on  pb.id=pd.pricebillindexid
                        where  pd.pid=@pid and IsUnitPrice=1 and cid=1
                        and UnitId=@unitid
                        and
	                    (
		                    IsFreePrice=0 
		                    or  
		                    IsFreePrice=1 and pd.FreeID=ifnull(@freeid,0) and (pd.IsCombined=@iscombined  OR ifnull(pd.IsCombined,0)=ifnull(@iscombined,0))
		                    or 
		                    IsFreePrice=1 and ifnull(pd.FreeID,0)=0 and ifnull(pd.IsCombined,0)=0
	                    )

                        union

                        select price*@unitrate as price,discount,discountprice*@unitrate as discountprice,vipenable,btypeenable,vbenable,pricestyle
                        from 
                        (
	                        select a.* from pricerule a left join  pricerulepriority b on a.id=b.priceruleid where
                            a.bid = " + bid + @"
	                        and  date(ifnull(startdate,'1990-01-01'))<=date('now','localtime') and date('now','localtime')<=date(ifnull(enddate,'3000-01-01'))  
                            and
                              (starttime=endtime and time(starttime)=time('00:00') or time( ifnull(starttime,'00:00'))<=time('now','localtime') and time('now','localtime')<=time(ifnull(endtime,'23:59:59')) )
and  ( ifnull(priceday,'')=='' or   priceday like '%" + weekDay + @"%'  ) 
	                        and 
	                        (
	                        a.econfig =0 or
	                        exists(select priceruleid from  PriceRule_Detail_eConfig e where priceruleid=a.id and e.eid=@eid)
	                        )
                            and 
	                        (
	                        a.vipconfig =0 or a.vipconfig =1 and ifnull(@vipcardtypeid,'')<>'' or a.vipconfig =2 and
	                        exists(select priceruleid from  PriceRule_Detail_vipConfig e where priceruleid=a.id and viptypeid=@vipcardtypeid)
	                        )
	                         and 
                            ( 
                            exists(select sid from posconfiginfo where sid=b.sid )and exists(select * from sysdata where SubName='IsUnifiedPriority' and SubValue<>1) 
                            or 
                            exists(select sid from posconfiginfo where sid<>b.sid )and exists(select * from sysdata where SubName='IsUnifiedPriority' and SubValue=1)
                            )
	                        order by SortID limit 0,1
                        ) tb left join pricebillindex  pb on tb.pricebillindexid=pb.id
                        left join pricedetail pd on  pb.id=pd.pricebillindexid
                        where  pd.pid=@pid and IsUnitPrice=0 and cid=1
                        and
	                    (
		                    IsFreePrice=0 
		                    or  
		                    IsFreePrice=1 and pd.FreeID=ifnull(@freeid,0) and (pd.IsCombined=@iscombined  OR ifnull(pd.IsCombined,0)=ifnull(@iscombined,0))
		                    or 
		                    IsFreePrice=1 and ifnull(pd.FreeID,0)=0 and ifnull(pd.IsCombined,0)=0
	                    )";

            if (IsCombinePrice)//当买组合货号时使用，不去查单品货号价格
            {
                // This query does not cut to one rule first: it gathers price rows from every
                // applicable rule that prices the product, in unit and base-unit form through
                // UNION ALL, then joins pricerulepriority with the same IsUnifiedPriority test and
                // keeps the first by SortID, so a lower-sorted rule still prices the product when
                // a higher one has no row for it.
                sql = @"select price,discount,discountprice,vipenable,btypeenable,vbenable,pricestyle
                    from (
                        select price,discount,discountprice,tb.id as priceruleid,vipenable,btypeenable,vbenable,pricestyle
                        from 
                        (
                            select a.* from pricerule a 
                            where
                            a.bid = " + bid + @"
                            and   date(ifnull(startdate,'1990-01-01'))<=date('now','localtime') and date('now','localtime')<=date(ifnull(enddate,'3000-01-01')) 
                            and
                              (starttime=endtime and time(starttime)=time('00:00') or time( ifnull(starttime,'00:00'))<=time('now','localtime') and time('now','localtime')<=time(ifnull(endtime,'23:59:59')) )
and  ( ifnull(priceday,'')=='' or   priceday like '%" + weekDay + @"%'  ) 
                            and 
                            (
                            a.econfig =0 or
                            exists(select priceruleid from  PriceRule_Detail_eConfig e where priceruleid=a.id and e.eid=@eid )
                            )
                            and 
	                        (
	                        a.vipconfig =0 or a.vipconfig =1 and ifnull(@vipcardtypeid,'')<>'' or a.vipconfig =2 and
	                        exists(select priceruleid from  PriceRule_Detail_vipConfig e where priceruleid=a.id and viptypeid=@vipcardtypeid)
	                        )
                        ) tb left join pricebillindex  pb on tb.pricebillindexid=pb.id

                        left join pricedetail pd on  pb.id=pd.pricebillindexid
                        where   pd.pid=@pid and IsUnitPrice=1 and cid=1
                        and UnitId=@unitid
                        and
	                    (
		                    IsFreePrice=0 
		                    or  
		                    IsFreePrice=1 and pd.FreeID=ifnull(@freeid,0) and (pd.IsCombined=@iscombined  OR ifnull(pd.IsCombined,0)=ifnull(@iscombined,0))
		                    or 
		                    IsFreePrice=1 and ifnull(pd.FreeID,0)=0 and ifnull(pd.IsCombined,0)=0
	                    )

                        union all

                        select price*@unitrate as price,discount,discountprice*@unitrate as discountprice,tb.id as priceruleid,vipenable,btypeenable,vbenable,pricestyle
                        from 
                        (
                            select a.* from pricerule a 
                            where
                            a.bid = " + bid + @"
                            and date(ifnull(startdate,'1990-01-01'))<=date('now','localtime') and date('now','localtime')<=date(ifnull(enddate,'3000-01-01')) 
                            and
                              (starttime=endtime  and time(starttime)=time('00:00') or time( ifnull(starttime,'00:00'))<=time('now','localtime') and time('now','localtime')<=time(ifnull(endtime,'23:59:59')) )
and  ( ifnull(priceday,'')=='' or   priceday like '%" + weekDay + @"%'  ) 
                            and 
                            (
                            a.econfig =0 or    exists(select priceruleid from  PriceRule_Detail_eConfig e where priceruleid=a.id and e.eid=@eid)
                            )
                            and 
	                        (
	                        a.vipconfig =0 or a.vipconfig =1 and ifnull(@vipcardtypeid,'')<>'' or a.vipconfig =2 and
	                        exists(select priceruleid from  PriceRule_Detail_vipConfig e where priceruleid=a.id and viptypeid=@vipcardtypeid)
	                        )
                        ) tb left join pricebillindex  pb on tb.pricebillindexid=pb.id
                        left join pricedetail pd on  pb.id=pd.pricebillindexid
                        where pd.pid=@pid and IsUnitPrice=0 and cid=1
                        and
	                    (
		                    IsFreePrice=0 
		                    or  
		                    IsFreePrice=1 and pd.FreeID=ifnull(@freeid,0) and (pd.IsCombined=@iscombined  OR ifnull(pd.IsCombined,0)=ifnull(@iscombined,0))
		                    or 
		                    IsFreePrice=1 and ifnull(pd.FreeID,0)=0 and ifnull(pd.IsCombined,0)=0
	                    )
                        ) hb inner join  pricerulepriority pc on hb.priceruleid=pc.priceruleid 
                        and 
                        ( 
                        exists(select sid from posconfiginfo where sid=pc.sid )and exists(select * from sysdata where SubName='IsUnifiedPriority' and SubValue<>1) 
                        or 
                        exists(select sid from posconfiginfo where sid<>pc.sid )and exists(select * from sysdata where SubName='IsUnifiedPriority' and SubValue=1)
                        )
	                    order by SortID limit 0,1";
            }

            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // @freeid receives itemid and @iscombined receives iscombined; both are compared
                // through ifnull, so null values act as 0.
                dbHelper.AddParameter("@eid", eid);
                dbHelper.AddParameter("@vipcardtypeid", vipcardtypeid);
                dbHelper.AddParameter("@pid", pid);
                dbHelper.AddParameter("@unitid", unitid);
                // unitrate is bound as a string; SQLite arithmetic converts numeric text, so "12"
                // scales a base price twelvefold.
                dbHelper.AddParameter("@unitrate", unitrate);
                dbHelper.AddParameter("@pid", pid);
                dbHelper.AddParameter("@freeid", itemid);
                dbHelper.AddParameter("@iscombined", iscombined);

                // The default query unions two parts: detail rows with IsUnitPrice 1 give the
                // price stored for unitid as is, rows with IsUnitPrice 0 hold a base-unit price
                // times unitrate, e.g. 2.50 at rate 12 gives 30.00 while discount stays unscaled.
                // Free-price rows count only when FreeID matches itemid and the combined flag
                // matches, or when they have neither. In that query UNION drops identical rows and
                // no ORDER BY spans the union, so Rows[0] is whichever row comes first.
                System.Data.DataTable dt = dbHelper.ExecuteDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.Rows[0];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Reads retailprice for pid from ptype_stypeprice when isstypeprice is set, else from
        /// ptype_price, with no unit filter; the first row's value is parsed from its string form,
        /// and no row gives 0.
        /// </summary>
        public decimal GetRowStypePrice(string pid, bool isstypeprice)
        {
            string sql = isstypeprice ? "select retailprice from ptype_stypeprice where pid=@pid" : "select retailprice from ptype_price where pid=@pid";

            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                dbHelper.AddParameter("@pid", pid);
                System.Data.DataTable dt = dbHelper.ExecuteDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return decimal.Parse(dt.Rows[0][0].ToString());
                }
                else
                {
                    return 0;
                }
            }
        }


        /// <summary>
        /// 单位零售价：分支机构物价按单位取；商品物价是基本单位的价格，按单位换算率换算（同商品选择框的零售价）
        /// </summary>
        public decimal GetRowStypePrice(string pid, string unitid, bool isstypeprice)
        {
            // A branch price row matches the unit by number, with a NULL UnitID treated as unit 0.
            // The product path multiplies the base retail price by the unit's rate, e.g. 3.00 at
            // rate 6 gives 18.00; a unit missing from PType_Units_Ext gives no row and so 0.
            string sql = isstypeprice
                ? "select retailprice from ptype_stypeprice where pid=@pid and ifnull(UnitID,0)=cast(@unitid as integer)"
                : "select p.retailprice*u.rate from ptype_price p inner join PType_Units_Ext u on u.pid=p.pid and u.unitsid=@unitid where p.pid=@pid";
            return GetPrice(sql, pid, unitid);
        }

        /// <summary>
        /// 称重价格（RecPrice）：分支机构物价按单位（unitid 为 null 时不限单位）；否则取商品资料的 recprice（基本单位）
        /// </summary>
        public decimal GetRowWeightPrice(string pid, string unitid, bool isstypeprice)
        {
            // With a null unitid the branch path takes any unit, ordered so the lowest unit number
            // (NULL as 0) comes first for GetPrice to take. The product path returns recprice only
            // when unitid is null or names the product's default unit; any other unit gives no row
            // and so 0.
            string sql = isstypeprice
                ? "select RecPrice from ptype_stypeprice where pid=@pid and (@unitid is null or ifnull(UnitID,0)=cast(@unitid as integer)) order by ifnull(UnitID,0)"
                : "select p.recprice from ptype p where p.pid=@pid and (@unitid is null or exists(select 1 from PType_Units_Ext u where u.pid=p.pid and u.unitsid=@unitid and u.IsDefaultUnit=1))";
            return GetPrice(sql, pid, unitid);
        }

        private static decimal GetPrice(string sql, string pid, string unitid)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                dbHelper.AddParameter("@pid", pid);
                dbHelper.AddParameter("@unitid", unitid);
                System.Data.DataRow row = dbHelper.ExecuteFirstRowSQL(sql);
                if (row == null || row[0] == System.DBNull.Value)
                    return 0;
                return System.Convert.ToDecimal(row[0]);
            }
        }
    }
}
