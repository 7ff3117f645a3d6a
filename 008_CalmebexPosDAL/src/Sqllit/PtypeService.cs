/*
 * Reads and maintains product records in a local database: category and product listings, lookups
 * by code, barcode, shortcut key and pid, per-unit price checks, scale-item searches, custom
 * option tables and product or advertisement picture names. Each method opens its own DBHelper on
 * AppUtils.Settings.DbConnectionString inside a using block, adds its parameters, runs one or two
 * statements and returns the raw DataTable, DataSet or DataRow, or a value derived from it. No
 * state is kept between calls, so the methods can be called in any order. Retail price columns
 * come from either PType_Price or ptype_stypeprice, chosen by the StypePriceType value in
 * posconfiginfo, and are usually scaled by the unit's conversion rate. The picture methods also
 * delete image files under the imgfile folder beside the application.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Calmebex.DBUtility;
using Calmebex.PosModel;
using Calmebex.Enums;
using Calmebex.PosDAL.IDAL;
using System.IO;
using Calmebex.AppUtils;
using System.Data.SqlClient;
using System.Linq;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// Implements IPtypeService with one short-lived DBHelper per call; the class holds no fields,
    /// so instances can be shared freely.
    /// </summary>
    class PtypeService : IPtypeService
    {
        /// <summary>
        /// Returns one row per distinct parent category. Rows whose parentfullname is NULL drop out
        /// as well, because NULL&lt;&gt;'其他' is not true in SQL.
        /// </summary>
        public System.Data.DataTable QueryCategory()
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                string sql = "select parentfullname as fullname from ptype where parentfullname<>'其他' group by parentfullname";
                return dbhelp.ExecuteDataTable(sql);
            }
        }



        #region IPtypeService 成员

        /// <summary>
        /// Returns every ptype row with no deleted filter, plus its default unit and a retail
        /// price. The price comes from ptype_stypeprice when StypePriceType is non-zero, otherwise
        /// from PType_Price, and a missing price becomes 0. The price is returned as stored,
        /// without rate scaling; ptype_stypeprice is matched on the default unit id. Rows are
        /// ordered by usercode.
        /// </summary>
        public System.Data.DataSet GetPtypeDataSet()
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                // The posconfiginfo subquery is evaluated inside each row's CASE, so the price
                // source follows the current setting with no separate read. A product without a
                // default unit row still appears, with null unit columns.
                string sql = @"select  p.*,'0' as PromoType,'' as comment,ext.unitsid,ext.UnitsName,ext.rate, 
                        CASE WHEN (select StypePriceType from posconfiginfo)=0 
                        THEN
                            ifnull(price.retailprice,0)
                        ELSE 
                            ifnull(sp.retailprice,0)
                        END AS retailprice from ptype p left join ptype_units_ext ext on p.pid=ext.pid and ext.IsDefaultUnit=1 left join PType_Price price on p.pid=price.pid left join ptype_stypeprice sp on sp.pid=p.pid and sp.UnitID=ext.unitsid order by usercode ";
                return dbhelp.ExecuteDataSet(sql);
            }
        }

        /// <summary>
        /// 单位售价的价格限制：按单位换算率换算商品物价的最近进价、最低售价、最高售价和成本价，
        /// 超出限制的项为 1；商品不存在时为 null
        /// </summary>
        public DataRow JudgePricePermit(string pid, string kid, string unitId, decimal saleprice)
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                dbhelp.AddParameter("@pid", pid);
                dbhelp.AddParameter("@unitid", unitId);
                // The price is passed as double so the comparison uses the same numeric type as
                // the REAL casts in the query.
                dbhelp.AddParameter("@saleprice", (double)saleprice);
                // The LEFT JOIN to PType_Price keeps products that have no price row; their limits
                // become 0, so only a positive sale price can be flagged. A topsaleprice of 0 or
                // NULL never sets highhighestsaleprice, because of the ifnull>0 guard.
                return dbhelp.ExecuteFirstRowSQL(@"SELECT p.fullname,
                        CAST(ifnull(pp.recamgstypebuyprice,0)*ifnull(u.rate,1) AS REAL) AS recamgstypebuyprice,
                        CAST(ifnull(pp.lowsaleprice,0)*ifnull(u.rate,1) AS REAL) AS lowsaleprice,
                        CAST(ifnull(pp.topsaleprice,0)*ifnull(u.rate,1) AS REAL) AS topsaleprice,
                        CAST(ifnull(p.avgcostprice,0)*ifnull(u.rate,1) AS REAL) AS avgcostprice,
                        CASE WHEN ifnull(pp.recamgstypebuyprice,0)*ifnull(u.rate,1)>@saleprice THEN 1 ELSE 0 END AS lowlastbuyprice,
                        CASE WHEN ifnull(pp.lowsaleprice,0)*ifnull(u.rate,1)>@saleprice THEN 1 ELSE 0 END AS lowlowestsaleprice,
                        CASE WHEN ifnull(pp.topsaleprice,0)>0 AND @saleprice>pp.topsaleprice*ifnull(u.rate,1) THEN 1 ELSE 0 END AS highhighestsaleprice,
                        CASE WHEN ifnull(p.avgcostprice,0)*ifnull(u.rate,1)>@saleprice THEN 1 ELSE 0 END AS lowavgcostprice
                    FROM ptype p LEFT JOIN PType_Price pp ON p.pid=pp.pid LEFT JOIN PType_Units_Ext u ON u.pid=p.pid AND u.unitsid=@unitid
                    WHERE p.pid=@pid");
            }
        }

        /// <summary>
        /// 券的适用商品：00000 为全部商品，否则为商品 pid 或商品编号
        /// </summary>
        public bool IsApplyPtype(string pid, string suitePTypeId)
        {
            // The "00000" check runs before any database access, so a coupon for all products
            // never needs the product to exist.
            if (suitePTypeId == "00000") return true;
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                dbhelp.AddParameter("@pid", pid);
                dbhelp.AddParameter("@suite", suitePTypeId);
                // The cast lets a numeric pid be compared with the string parameter. A non-null
                // first row means a match, and limit 1 keeps the read to a single row.
                return dbhelp.ExecuteFirstRowSQL("select 1 from ptype where pid=@pid and (cast(pid as text)=@suite or usercode=@suite) limit 1") != null;
            }
        }

        /// <summary>
        /// 全部未停用的商品
        /// </summary>
        public IList<Ptype> GetPtypeList()
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                List<Ptype> list = new List<Ptype>();
                // ifnull turns NULL isservice, iscombinationproduct and deleted into 0, so the
                // mapped model gets 0 rather than a null for these flags. The deleted filter
                // likewise treats NULL as not deleted.
                DataTable dt = dbhelp.ExecuteDataTable("select pid,usercode,fullname,name,standard,type,pycode,EntryCode,parentfullname,ifnull(isservice,0) as isservice,ifnull(iscombinationproduct,0) as iscombinationproduct,ifnull(deleted,0) as deleted from ptype where ifnull(deleted,0)=0 order by usercode");
                foreach (DataRow row in dt.Rows)
                {
                    Ptype model = new Ptype();
                    // Copies the row's columns onto the model's properties; the list keeps the
                    // query's usercode order.
                    StringHelper.ConvertProperties<Ptype>(row, model);
                    list.Add(model);
                }
                return list;
            }
        }

        /// <summary>
        /// Returns true only when the product exists and its isservice value prints as "1". A
        /// missing pid returns false.
        /// </summary>
        public bool IsService(string pid)
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                dbhelp.AddParameter("@pid", pid);
                string sql = "SELECT isservice from ptype where pid=@pid";
                DataRow dr = dbhelp.ExecuteFirstRowSQL(sql);
                // A missing product is treated as "not a service", not as an error.
                if (dr == null) return false;
                // 在sqllit 中数据库为 bool 类型
                return dr["isservice"].ToString() == "1";
            }
        }

        /// <summary>
        /// Same shape as IsService, using the iscombinationproduct flag; an unknown pid returns
        /// false.
        /// </summary>
        public bool IsCombination(string pid)
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                dbhelp.AddParameter("@pid", pid);
                string sql = "SELECT iscombinationproduct from ptype where pid=@pid";
                DataRow dr = dbhelp.ExecuteFirstRowSQL(sql);
                if (dr == null) return false;
                // 在sqllit 中数据库为 bool 类型
                return dr["iscombinationproduct"].ToString() == "1";
            }
        }


        #endregion


        /// <summary>
        /// Fuzzy product search that returns at most 200 rows. strFilter is matched anywhere in
        /// codes, names, spec, pinyin code and all three entry-code sources. With isTransher at 0,
        /// every unit with ratetype 0 is returned. Any other value restricts the search to each
        /// product's default unit, excludes combination and service products, and adds the ifserial
        /// column.
        /// </summary>
        public DataSet GetPtypeWithCondition(string strFilter,int isTransher = 0)
        {
            string sql = "";
            string sqlWhere = "";
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                // EntryCode is resolved in order: the product's own code, then PType_EntryCode
                // matched by usercode, then the unit's code; each level is skipped when empty or
                // NULL. retailprice is the chosen price times ext.rate. Example: 2.5 at rate 12
                // gives 30.0, and a zero or missing price gives 0.0.
                if (isTransher == 0)
                    sql = "select distinct  p.iscombinationproduct,p.ifusegoodsnum,p.pid,p.usercode,p.fullname,p.name,p.standard,p.type,ext.unitsid,ext.UnitsName,ext.rate,p.pycode,p.customitemid,p.customitemfrom,p.isservice,\r\n                        CASE WHEN ifnull(p.EntryCode, '') <> '' THEN p.EntryCode WHEN ifnull(e.EntryCode, '') <> '' THEN e.EntryCode ELSE ext.EntryCode END AS EntryCode,\r\n                        CASE WHEN (select StypePriceType from posconfiginfo)=0 THEN\r\n                            CASE WHEN ifnull(price.retailprice,0.0)<>0.0 THEN price.retailprice*ext.rate*1.0000000000 ELSE 0.0 END\r\n                        ELSE \r\n                            CASE WHEN ifnull(sp.retailprice,0.0)<>0.0 THEN sp.retailprice*ext.rate*1.0000000000 ELSE 0.0 END\r\n                        END AS retailprice\r\n                        from ptype p inner join ptype_units_ext ext on p.pid=ext.pid \r\n                        left join PType_EntryCode e on e.Ptypeid=p.usercode\r\n                        left join ptype_price price on p.pid=price.pid \r\n                        left join ptype_StypePrice sp on p.pid=sp.pid   where 1=1";
                else
                    sql = "select distinct  p.iscombinationproduct,p.ifusegoodsnum,p.pid,p.usercode,p.fullname,p.name,p.standard,p.type,ext.unitsid,ext.UnitsName,ext.rate,p.pycode,p.customitemid,p.customitemfrom,p.isservice,p.ifserial,\r\n                        CASE WHEN ifnull(p.EntryCode, '') <> '' THEN p.EntryCode WHEN ifnull(e.EntryCode, '') <> '' THEN e.EntryCode ELSE ext.EntryCode END AS EntryCode,\r\n                        CASE WHEN (select StypePriceType from posconfiginfo)=0 THEN\r\n                            CASE WHEN ifnull(price.retailprice,0.0)<>0.0 THEN price.retailprice*ext.rate*1.0000000000 ELSE 0.0 END\r\n                        ELSE \r\n                            CASE WHEN ifnull(sp.retailprice,0.0)<>0.0 THEN sp.retailprice*ext.rate*1.0000000000 ELSE 0.0 END\r\n                        END AS retailprice\r\n                        from ptype p \r\n                        inner join ptype_units_ext ext on p.pid=ext.pid \r\n                        left join PType_EntryCode e on e.Ptypeid=p.usercode\r\n                        left join ptype_price price on p.pid=price.pid \r\n                        left join ptype_StypePrice sp on p.pid=sp.pid  \r\n                        where 1=1 and ext.IsDefaultUnit = 1 and p.iscombinationproduct = 0 and p.isservice = 0 ";
                
                // The filter is wrapped as %text%. An empty filter gives "%%", which matches every
                // non-null value and so returns the first 200 products.
                dbhelp.AddParameter("@filter", string.Format("%{0}%", strFilter));
                sqlWhere = " and (usercode like @filter or fullname like @filter or name like @filter or standard like @filter or pycode like @filter or e.EntryCode like @filter or p.EntryCode like @filter or ext.entrycode like @filter) ";
                // The trailing "where 1=1" in both base queries lets this method append conditions
                // with a plain " and ...". distinct removes duplicates caused by several
                // PType_EntryCode rows per product.
                sql = string.Format("{0}{1} and p.deleted=0 and ext.ratetype=0 order by usercode limit 200 ", sql, sqlWhere);
                return dbhelp.ExecuteDataSet(sql);
            }
        }


        /// <summary>
        /// 判断一个商品的售价是否合理
        /// </summary>
        /// <param name="pid">商品Pid</param>
        /// <param name="saleprice">售价(含税)</param>
        public DataRow JudgePricePermit(string pid, decimal saleprice)
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT CASE WHEN pp.recamgstypebuyprice>@saleprice THEN 1 ELSE 0 END lowlastbuyprice,p.fullname,pp.recamgstypebuyprice,pp.lowsaleprice,pp.topsaleprice, ");
                strSql.Append(" CASE WHEN  lowsaleprice>@saleprice THEN 1 ELSE 0 END lowlowestsaleprice, ");
                strSql.Append(" CASE WHEN  @saleprice>topsaleprice THEN 1 ELSE 0 END highhighestsaleprice ");
                strSql.Append(" FROM ptype p ");
                strSql.Append(" INNER JOIN PType_Price pp ON p.pid=pp.Pid  ");
                strSql.Append(" WHERE p.pid=@pid ");
                // Parameters are added after the SQL text is built; only the order of addition
                // before ExecuteFirstRowSQL matters.
                dbhelp.AddParameter("@saleprice", saleprice);
                dbhelp.AddParameter("@pid", pid);
                DataRow dr = dbhelp.ExecuteFirstRowSQL(strSql.ToString());
                return dr;
            }
        }

        /// <summary>
        /// 根据电子秤条码 或 EntryCode or 商品编码 查询
        /// </summary>
        /// <param name="Filter"></param>
        /// <param name="isElecCodeQuery">是否为电子秤称条码查询</param>
        /// <returns></returns>
        public DataSet GetPtypeWithFilter(string Filter, bool isElecCodeQuery, int inputCodeType, bool codevague)
        {
            DataSet PtypeResult = null;

            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                string strSQL = "";
                // Scale barcodes and the 编码查询 mode both take the exact-match path.
                if (isElecCodeQuery || (inputCodeType == (int)EnumPtypeQueryCode.编码查询))
                {
                    strSQL = "select distinct  p.type,p.ifserial,'' as comment,p.ScaleWeightType,p.iscombinationproduct,p.ifusegoodsnum,p.pid,p.usercode,p.fullname,p.name,p.standard,p.customitemid,p.customitemfrom,p.pycode,p.isservice,ext.unitsid,ext.UnitsName,";
                    strSQL = string.Format(@"{0}  CASE WHEN (select StypePriceType from posconfiginfo)=0 THEN
                                                    CASE WHEN ifnull(price.retailprice,0.0)<>0.0 THEN price.retailprice*ext.rate*1.0000000000 ELSE 0.0 END
                                                ELSE 
                                                    CASE WHEN ifnull(sp.retailprice,0.0)<>0.0 THEN sp.retailprice*ext.rate*1.0000000000 ELSE 0.0 END
                                                END AS retailprice,", strSQL);
                    // The first exact attempt checks only PType_EntryCode and the product's own
                    // EntryCode, not unit codes.
                    strSQL = string.Format("{0}ext.rate,CASE WHEN ifnull(p.EntryCode,0)<>0 THEN p.EntryCode ELSE e.EntryCode END AS EntryCode,'0' as PromoType from ptype p inner join ptype_units_ext ext on p.pid=ext.pid left join PType_EntryCode e on e.Ptypeid=p.usercode left join ptype_price price on p.pid=price.pid left join ptype_stypeprice sp on sp.pid=p.pid where (e.EntryCode = @Filter or p.Entrycode = @Filter) and p.deleted=0 and ext.ratetype=0 order by usercode limit 200 ", strSQL);
                    dbhelp.AddParameter("@Filter", Filter);

                    PtypeResult = dbhelp.ExecuteDataSet(strSQL);

                    // 再用单位条码查询一次
                    if (PtypeResult.Tables[0].Rows.Count == 0)
                    {
                        strSQL = "select distinct  p.type,p.ifserial,'' as comment,p.iscombinationproduct,p.ifusegoodsnum,p.pid,p.usercode,p.fullname,p.name,p.standard,p.tax,p.customitemid,p.customitemfrom,p.pycode,p.isservice,ext.unitsid,ext.UnitsName,";
                        strSQL = string.Format(@"{0} CASE WHEN (select StypePriceType from posconfiginfo)=0 THEN
                                                        CASE WHEN ifnull(price.retailprice,0.0)<>0.0 THEN price.retailprice*ext.rate*1.0000000000 ELSE 0.0 END
                                                    ELSE 
                                                        CASE WHEN ifnull(sp.retailprice,0.0)<>0.0 THEN sp.retailprice*ext.rate*1.0000000000 ELSE 0.0 END
                                                    END AS retailprice,", strSQL);

                        strSQL = string.Format("{0}ext.rate,ext.EntryCode,'0' as PromoType from ptype p inner join ptype_units_ext ext on p.pid=ext.pid left join ptype_price price on p.pid=price.pid left join ptype_stypeprice sp on sp.pid=p.pid where ext.EntryCode = @Filter and p.deleted=0 and ext.ratetype=0 order by usercode limit 200 ", strSQL);
                        dbhelp.AddParameter("@Filter", Filter);
                        // Returns directly from the fallback, whether or not it found rows. When
                        // the first query found rows, control falls through to the final return of
                        // PtypeResult.
                        return dbhelp.ExecuteDataSet(strSQL);
                    }
                }
                else
                {
                    strSQL = "select distinct  p.type,p.ifserial,'' as comment,p.iscombinationproduct,p.ifusegoodsnum,p.pid,p.usercode,p.fullname,p.name,p.standard,p.customitemid,p.customitemfrom,p.pycode,p.isservice,ext.unitsid,ext.UnitsName,";
                    strSQL = string.Format(@"{0} CASE WHEN (select StypePriceType from posconfiginfo)=0 THEN
                                                    CASE WHEN ifnull(price.retailprice,0.0)<>0.0 THEN price.retailprice*ext.rate*1.0000000000 ELSE 0.0 END
                                                ELSE 
                                                    CASE WHEN ifnull(sp.retailprice,0.0)<>0.0 THEN sp.retailprice*ext.rate*1.0000000000 ELSE 0.0 END
                                                END AS retailprice,", strSQL);

                    // This branch also searches usercode, spec, full name and pinyin code, and it
                    // includes unit entry codes in the same query, so it needs no fallback.
                    strSQL = string.Format("{0}ext.rate,CASE WHEN ifnull(p.EntryCode,0)<>0 THEN p.EntryCode ELSE e.EntryCode END AS EntryCode,'0' as PromoType from ptype p inner join ptype_units_ext ext on p.pid=ext.pid left join PType_EntryCode e on e.Ptypeid=p.usercode left join ptype_price price on p.pid=price.pid left join ptype_stypeprice sp on sp.pid=p.pid where (p.UserCode like @Filter or p.Standard like @Filter or p.fullname like @Filter or p.PyCode like @Filter or e.EntryCode like @Filter or p.EntryCode like @Filter or ext.EntryCode like @Filter) and p.deleted=0 and ext.ratetype=0 order by usercode limit 200 ", strSQL);
                    // With codevague the input is wrapped as %text% for a substring match.
                    // Otherwise LIKE compares against the bare text, which matches exactly unless
                    // the input itself contains % or _.
                    dbhelp.AddParameter("@Filter", codevague ? string.Format("%{0}%", Filter) : Filter);

                    PtypeResult = dbhelp.ExecuteDataSet(strSQL);
                }
                return PtypeResult;
            }
        }

        /// <summary>
        /// Lists weighable products (isscaleweight=1) on their default unit, returning the retail
        /// price, ten preset prices and the top and low limits, each multiplied by the unit rate.
        /// StypePriceType is read first in C# and decides which price table is joined as alias
        /// price. A missing posconfiginfo row falls back to PType_Price.
        /// </summary>
        public DataTable SearchScalePtypeInfo(string filter)
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                DataRow dr = dbhelp.ExecuteFirstRowSQL("select StypePriceType from posconfiginfo");
                bool isStyle = false;
                if (dr != null)
                {
                    // Only the text "1" selects ptype_stypeprice; any other value uses
                    // PType_Price.
                    isStyle = dr["stypepricetype"].ToString() == "1";
                }
                StringBuilder strsql = new StringBuilder();
                strsql.Append("select distinct  p.pid,p.usercode,p.fullname,p.name,p.type,p.standard,p.pycode,p.entrycode,p.scaleweighttype,");
                // The price columns all read from alias price, so they work with either joined
                // table as long as it has these columns. Zero or missing values come back as 0.0.
                strsql.Append("CASE WHEN ifnull(price.retailprice,0)<>0 THEN price.retailprice*ext.rate*1.0000000000 ELSE 0.0 END AS RetailPrice,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice1,0)<>0 THEN price.presaleprice1*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice1,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice2,0)<>0 THEN price.presaleprice2*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice2,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice3,0)<>0 THEN price.presaleprice3*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice3,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice4,0)<>0 THEN price.presaleprice4*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice4,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice5,0)<>0 THEN price.presaleprice5*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice5,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice6,0)<>0 THEN price.presaleprice6*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice6,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice7,0)<>0 THEN price.presaleprice7*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice7,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice8,0)<>0 THEN price.presaleprice8*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice8,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice9,0)<>0 THEN price.presaleprice9*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice9,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice10,0)<>0 THEN price.presaleprice10*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice10,");
                strsql.Append("CASE WHEN ifnull(price.topsaleprice,0)<>0 THEN price.topsaleprice*ext.rate*1.0000000000 ELSE 0.0 END AS topsaleprice,");
                strsql.Append("CASE WHEN ifnull(price.lowsaleprice,0)<>0 THEN price.lowsaleprice*ext.rate*1.0000000000 ELSE 0.0 END AS lowsaleprice  ");
                strsql.Append("FROM ptype p inner join ptype_units_ext ext on p.pid=ext.pid  AND ext.isdefaultunit=1 ");
                // The PType_EntryCode join exists only so the optional filter can match those
                // codes; distinct folds the extra rows back together.
                strsql.Append("LEFT JOIN PType_EntryCode e on e.Ptypeid=p.usercode ");
                if (isStyle)
                {
                    strsql.Append("LEFT JOIN ptype_stypeprice price on p.pid=price.pid ");
                }
                else
                    strsql.Append("LEFT JOIN ptype_price price on p.pid=price.pid ");

                strsql.Append("WHERE p.deleted=0 and ext.ratetype=0 ");
                // With a null or empty filter, no LIKE clause or parameter is added, so every
                // weighable product is listed, up to 200.
                if (!string.IsNullOrEmpty(filter))
                {
                    strsql.Append(" AND (e.EntryCode LIKE @Filter or p.Entrycode LIKE @Filter ");
                    strsql.Append(" OR p.usercode LIKE @Filter or p.fullname LIKE @Filter or p.pycode LIKE @Filter) ");

                    dbhelp.AddParameter("@Filter", string.Format("%{0}%", filter));
                }

                //只显示电子称
                strsql.Append("AND ifnull(p.isscaleweight,0)=1 order by usercode limit 200 ");
                return dbhelp.ExecuteDataTable(strsql.ToString());
            }
        }

        /// <summary>
        /// Same result shape and price-table choice as SearchScalePtypeInfo, but the optional
        /// filter matches only the product's full name.
        /// </summary>
        public DataTable SearchScalePtypeInfo1(string filter)
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                DataRow dr = dbhelp.ExecuteFirstRowSQL("select StypePriceType from posconfiginfo");
                bool isStyle = false;
                if (dr != null)
                {
                    isStyle = dr["stypepricetype"].ToString() == "1";
                }
                StringBuilder strsql = new StringBuilder();
                strsql.Append("select distinct  p.pid,p.usercode,p.fullname,p.name,p.type,p.standard,p.pycode,p.entrycode,p.scaleweighttype,");
                strsql.Append("CASE WHEN ifnull(price.retailprice,0)<>0 THEN price.retailprice*ext.rate*1.0000000000 ELSE 0.0 END AS RetailPrice,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice1,0)<>0 THEN price.presaleprice1*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice1,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice2,0)<>0 THEN price.presaleprice2*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice2,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice3,0)<>0 THEN price.presaleprice3*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice3,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice4,0)<>0 THEN price.presaleprice4*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice4,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice5,0)<>0 THEN price.presaleprice5*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice5,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice6,0)<>0 THEN price.presaleprice6*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice6,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice7,0)<>0 THEN price.presaleprice7*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice7,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice8,0)<>0 THEN price.presaleprice8*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice8,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice9,0)<>0 THEN price.presaleprice9*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice9,");
                strsql.Append("CASE WHEN ifnull(price.presaleprice10,0)<>0 THEN price.presaleprice10*ext.rate*1.0000000000 ELSE 0.0 END AS presaleprice10,");
                strsql.Append("CASE WHEN ifnull(price.topsaleprice,0)<>0 THEN price.topsaleprice*ext.rate*1.0000000000 ELSE 0.0 END AS topsaleprice,");
                strsql.Append("CASE WHEN ifnull(price.lowsaleprice,0)<>0 THEN price.lowsaleprice*ext.rate*1.0000000000 ELSE 0.0 END AS lowsaleprice  ");
                strsql.Append("FROM ptype p inner join ptype_units_ext ext on p.pid=ext.pid AND ext.isdefaultunit=1 ");
                strsql.Append("LEFT JOIN PType_EntryCode e on e.Ptypeid=p.usercode ");
                if (isStyle)
                {
                    strsql.Append("LEFT JOIN ptype_stypeprice price on p.pid=price.pid ");
                }
                else
                    strsql.Append("LEFT JOIN ptype_price price on p.pid=price.pid ");

                strsql.Append("WHERE p.deleted=0 and ext.ratetype=0 ");
                if (!string.IsNullOrEmpty(filter))
                {
                    // Only fullname is searched, so codes and pinyin typed here find nothing
                    // unless they also appear in the name.
                    strsql.Append(" AND p.fullname LIKE @Filter ");
                    dbhelp.AddParameter("@Filter", string.Format("%{0}%", filter));
                }

                //只显示电子称
                strsql.Append("AND ifnull(p.isscaleweight,0)=1 order by usercode limit 200 ");
                return dbhelp.ExecuteDataTable(strsql.ToString());
            }
        }

        /// <summary>
        /// Builds a table of custom option values for one product option. Column 0 is itemid and
        /// column 1 is iscombined, which holds customitemfrom. The following columns hold the
        /// option values. When the source returns no rows, the DataTable has no columns.
        /// </summary>
        public DataTable GetFreeItems(int customitemid, int customitemfrom)
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                dbhelp.AddParameter("@customitemid", customitemid);
                dbhelp.AddParameter("@customitemfrom", customitemfrom);

                DataTable dt = new DataTable();
                string sql = "";
                // When customitemfrom is 1, options come from CustomReferenceValue rows whose
                // ReferenId and Fullname fields list several values separated by 'я'. Any other
                // value reads single-column options from xw_SelfData.
                if (customitemfrom == 1)
                {
                    sql = "select ReferenId,Fullname,id from CustomReferenceValue where itemsid=@customitemid";
                    DataTable dtGoodsType = dbhelp.ExecuteDataTable(sql);

                    if (dtGoodsType.Rows.Count > 0)
                    {
                        // Only the first row's ReferenId defines the columns. It is split on 'я',
                        // trimmed, kept only where it parses as a long, and joined with commas.
                        // Example: "3я 5я" gives "3,5". Because every kept id is a whole number,
                        // the IN list built next contains only numbers.
                        string typeIds = string.Join(",", dtGoodsType.Rows[0]["ReferenId"].ToString().Split('я')
                            .Select(id => id.Trim())
                            .Where(id => { long value; return long.TryParse(id, out value); })
                            .ToArray());
                        sql = "select id,name from xw_SelfDataType where id in (" + typeIds + ")";
                        DataTable dtSelfType = dbhelp.ExecuteDataTable(sql);

                        // One value column is added per xw_SelfDataType name, in the order the
                        // type rows come back.
                        dt.Columns.Add("itemid");
                        dt.Columns.Add("iscombined");
                        foreach (DataRow dr in dtSelfType.Rows)
                            dt.Columns.Add(dr["name"].ToString());

                        for (int index = 0; index < dtGoodsType.Rows.Count; index++)
                        {
                            // The value computed here is not read later in the loop.
                            string ReferenId = dtGoodsType.Rows[index]["ReferenId"].ToString().Replace('я', ',');
                            // RemoveEmptyEntries drops empty parts, so a value string with a
                            // trailing 'я' does not shift the columns.
                            string[] Fullname = dtGoodsType.Rows[index]["Fullname"].ToString().Split(new char[] { 'я' }, StringSplitOptions.RemoveEmptyEntries);
                            // Values start at column 2, after itemid and iscombined, and fill the
                            // type columns left to right.
                            int j = 2;


                            DataRow dr = dt.NewRow();
                            dr[0] = dtGoodsType.Rows[index]["id"].ToString();
                            dr[1] = customitemfrom;

                            foreach (var item in Fullname)
                            {
                                dr[j] = item;
                                j++;
                            }
                            dt.Rows.Add(dr);
                        }
                    }
                }
                else
                {
                    sql = "select d.Id,fullname,t.Name from xw_SelfData d inner JOIN xw_SelfDataType t ON d.DataTypeId=t.id  where d.DataTypeId=@customitemid";
                    DataTable dtSelfType = dbhelp.ExecuteDataTable(sql);

                    if (dtSelfType.Rows.Count > 0)
                    {
                        dt.Columns.Add("itemid");
                        dt.Columns.Add("iscombined");

                        // All rows share the same DataTypeId, so the first row's type name serves
                        // as the single value column.
                        string name = dtSelfType.Rows[0]["Name"].ToString();
                        dt.Columns.Add(name);

                        for (int index = 0; index < dtSelfType.Rows.Count; index++)
                        {
                            DataRow dr = dt.NewRow();
                            dr["itemid"] = dtSelfType.Rows[index]["id"];
                            dr["iscombined"] = customitemfrom;
                            dr[name] = dtSelfType.Rows[index]["FullName"];
                            dt.Rows.Add(dr);
                        }
                    }
                }
                return dt;
            }
        }
        /// <summary>
        /// Returns every WeighBeamConfig row with the six amount and code settings used to split
        /// scale barcodes; the table is returned unchanged.
        /// </summary>
        public DataTable GetWeighBeamSource()
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                string sql = "SELECT RecogniseAmount,RecogniseCode,CodingAmount,PriceAmount,WeightAmount,XiaoYanAmount FROM WeighBeamConfig";
                DataTable dt = dbhelp.ExecuteDataTable(sql);
                return dt;
            }
        }
        /// <summary>
        ///  判断商品是否可记重商品
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public bool IsGoodNumberPtype(string pid)
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                StringBuilder strsql = new StringBuilder();
                strsql.Append(" SELECT count(1) ifusegoodsnumcount From ptype ");
                strsql.Append(" WHERE pid=@pid and ifusegoodsnum=1 ");

                dbhelp.AddParameter("@pid", pid);


                DataRow dr = dbhelp.ExecuteFirstRowSQL(strsql.ToString());

                if (dr == null) return false;

                // The count is converted with Convert.ToInt32, which accepts the numeric type the
                // provider returns for count(1).
                return Convert.ToInt32(dr["ifusegoodsnumcount"]) > 0;
            }
        }

        /// <summary>
        /// 判断商品是否启用保质期
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public bool IfPtypeSerial(string pid)
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                StringBuilder strsql = new StringBuilder();
                strsql.Append(" SELECT count(1) ifserialcount From ptype ");
                strsql.Append(" WHERE pid=@pid and ifserial=1 ");

                dbhelp.AddParameter("@pid", pid);


                DataRow dr = dbhelp.ExecuteFirstRowSQL(strsql.ToString());

                if (dr == null) return false;

                return Convert.ToInt32(dr["ifserialcount"]) > 0;
            }
        }

        /// <summary>
        /// 获得商品图片名称
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public DataRow GetPtypePicFilename(string pid)
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                string sql = @"select imgfilename from PType_Picture where pid=@pid ";
                dbhelp.AddParameter("@pid", pid);
                DataRow dr = dbhelp.ExecuteFirstRowSQL(sql);
                return dr;
            }
        }


        /// <summary>
        /// 更新商品照片名称
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="filename"></param>
        public void UpdatePicFilename(long pid, string filename)
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                string sql = @"select  pid  from PType_Picture where pid=@pid ";
                dbhelp.AddParameter("@pid", pid);
                DataRow dr = dbhelp.ExecuteFirstRowSQL(sql);
                if (dr != null)
                {
                    sql = string.Format("update PType_Picture set imgfilename=@imgfilename,updatetime=@updatetime where pid=@pid");

                }
                else
                {
                    sql = @" insert into PType_Picture(pid,imgfilename,updatetime) values(@pid,@imgfilename,@updatetime) ";
                }
                // These parameters serve both the UPDATE and the INSERT text, so they are added
                // after the choice between the two.
                dbhelp.AddParameter("@pid", pid);
                dbhelp.AddParameter("@imgfilename", filename);
                dbhelp.AddParameter("@updatetime", DateTime.Now);
                dbhelp.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// 获得促销商品图片名称
        /// </summary>
        /// <returns></returns>
        public List<string> GetPosAdvertismentFilename()
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                List<string> list = new List<string>();
                string sql = @"select imgfilename from PosAdvertisment_picture  ";
                DataTable dt = dbhelp.ExecuteSQL(sql);
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(dr["imgfilename"].ToString());
                }
                return list;
            }
        }

        /// <summary>
        /// Clears all advertisement pictures by deleting the files first and then every
        /// PosAdvertisment_picture row. The names must be read before the table is emptied, or the
        /// files could no longer be found.
        /// </summary>
        public void DeleteAdvPic()
        {
            List<string> filenamelist = GetPosAdvertismentFilename();
            foreach (string filename in filenamelist)
            {
                // Files are looked for in the imgfile folder under the application base directory;
                // names whose file is already gone are skipped.
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "imgfile\\" + filename);
                if (System.IO.File.Exists(path))
                    System.IO.File.Delete(path); //删除以前图片信息
            }
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                // The DELETE has no WHERE clause, so every advertisement row is removed, including
                // rows whose file was not found.
                string sql = @"Delete from  PosAdvertisment_picture  ";
                dbhelp.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// 更新促销商品照片名称
        /// </summary>
        /// <param name="filename"></param>
        public void UpdateAdvPicFilename(string filename)
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                string sql = @" insert into PosAdvertisment_picture(imgfilename,updatetime) values(@imgfilename,@updatetime) ";
                dbhelp.AddParameter("@imgfilename", filename);
                dbhelp.AddParameter("@updatetime", DateTime.Now);
                dbhelp.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// 确定是否存在商品图片
        /// </summary>
        /// <returns></returns>
        public bool ExistsPtypePic()
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                string sql = @" Select Count(1) as number From PType_Picture ";

                DataRow dr = dbhelp.ExecuteFirstRowSQL(sql);
                return dr != null && Convert.ToInt32(dr["number"]) != 0;
            }
        }

        /// <summary>
        /// 删除商品图片
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="filename"></param>
        public void DeletedPicFilename(int pid, string filename)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "imgfile\\" + filename);
            if (System.IO.File.Exists(path))
                System.IO.File.Delete(path); //删除以前图片信息
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                string sql = @" Delete from  Ptype_Picture where pid=@pid  ";
                dbhelp.AddParameter("@pid", pid);
                dbhelp.ExecuteNonQuerySQL(sql);
            }
        }

        #region IPtypeService 成员

        /// <summary>
        /// 根据商品快捷键信息读取商品资料
        /// </summary>
        /// <param name="ShortCut"></param>
        /// <returns></returns>
        public DataTable GetPtypeWithShortCut(string ShortCut)
        {
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                StringBuilder strsql = new StringBuilder();
                strsql.Append(" select   p.type,p.ifserial,'' as comment,p.iscombinationproduct,p.ifusegoodsnum,p.pid,p.usercode,p.fullname,p.name,p.standard,p.tax,p.customitemid,p.customitemfrom,p.pycode,p.isservice,ext.unitsid,ext.UnitsName, ");
                strsql.Append("  CASE WHEN (select StypePriceType from posconfiginfo)=0 THEN\r\n                                        CASE WHEN ifnull(price.retailprice,0.0)<>0.0 THEN price.retailprice*ext.rate*1.0000000000 ELSE 0.0 END\r\n                                    ELSE \r\n                                        CASE WHEN ifnull(sp.retailprice,0.0)<>0.0 THEN sp.retailprice*ext.rate*1.0000000000 ELSE 0.0 END\r\n                                    END AS retailprice, ");
                strsql.Append(" ext.rate,ext.EntryCode,'0' as PromoType ");
                strsql.Append(" from ptype p ");
                strsql.Append(" inner join ptype_units_ext ext on p.pid=ext.pid  ");
                strsql.Append("  left join ptype_price price on p.pid=price.pid left join ptype_stypeprice sp on p.pid=sp.pid  ");
                // The INNER JOIN on the shortcut config is what limits the rows to the key's
                // products; a shortcut with no bound product returns an empty table.
                strsql.Append(" inner join POSPtypeShortCutConfig psc on p.pid=psc.pid and shortcut=@shortcut ");
                // This query has no distinct and no limit, so every matching unit row comes back.
                strsql.Append(" where  p.deleted=0 and ext.ratetype=0 order by usercode ");
                dbhelp.AddParameter("@shortcut", ShortCut);
                return dbhelp.ExecuteDataTable(strsql.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Same columns and price rules as GetPtypeWithCondition with isTransher at 0, but it
        /// matches one pid exactly instead of using a text filter. One row per ratetype 0 unit is
        /// possible.
        /// </summary>
        public DataSet GetPtypeWithPid(int pid)
        {
            string sql = "";
            string sqlWhere = "";
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                sql = @"select distinct  p.iscombinationproduct,p.ifusegoodsnum,p.pid,p.usercode,p.fullname,p.name,p.standard,ext.unitsid,ext.UnitsName,ext.rate,p.pycode,p.customitemid,p.customitemfrom,p.isservice,
                        CASE WHEN ifnull(p.EntryCode, '') <> '' THEN p.EntryCode WHEN ifnull(e.EntryCode, '') <> '' THEN e.EntryCode ELSE ext.EntryCode END AS EntryCode,
                         CASE WHEN (select StypePriceType from posconfiginfo)=0 THEN
                            CASE WHEN ifnull(price.retailprice,0.0)<>0.0 THEN price.retailprice*ext.rate*1.0000000000 ELSE 0.0 END
                        ELSE 
                            CASE WHEN ifnull(sp.retailprice,0.0)<>0.0 THEN sp.retailprice*ext.rate*1.0000000000 ELSE 0.0 END
                        END AS retailprice
                        from ptype p inner join ptype_units_ext ext on p.pid=ext.pid 
                        left join PType_EntryCode e on e.Ptypeid=p.usercode
                        left join ptype_stypeprice sp on sp.pid=p.pid
                        left join ptype_price price on p.pid=price.pid where 1=1 ";
                dbhelp.AddParameter("@pid", pid);
                sqlWhere = " and p.pid=@pid ";
                sql = string.Format("{0}{1} and p.deleted=0 and ext.ratetype=0 order by usercode limit 200 ", sql, sqlWhere);
                return dbhelp.ExecuteDataSet(sql);
            }
        }

        /// <summary>
        /// Reads a price from PriceDetail for one price bill and product, with -1 meaning no match.
        /// Passing 0 for freeid or unitid makes that condition always true, so any value matches.
        /// Example: unitid 0 accepts every unit, and the first returned row's price is used.
        /// </summary>
        public decimal GetPriceRuleInfo(string pid, int pricebillindexid, int freeid, int unitid)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" select  price ");
            sb.Append(" from PriceDetail ");
            sb.Append(" where PriceBillIndexID=@pricebillindexid and pid=@pid ");
            // "@freeid=0 or freeid=@freeid" lets one statement serve both a filtered and an
            // unfiltered lookup.
            sb.Append(" and (@freeid=0 or freeid=@freeid )");
            sb.Append(" and (@unitid=0 or unitid=@unitid )");
            using (DBHelper dbhelp = new DBHelper(AppUtils.Settings.DbConnectionString))
            {
                dbhelp.AddParameter("@pid", pid);
                dbhelp.AddParameter("@unitid", unitid);
                dbhelp.AddParameter("@freeid", freeid);
                dbhelp.AddParameter("@pricebillindexid", pricebillindexid);
                DataTable dt = dbhelp.ExecuteDataTable(sb.ToString());
                if (dt != null && dt.Rows.Count > 0)
                    return decimal.Parse(dt.Rows[0]["price"].ToString());
                // -1 is the no-price result, so callers must test for it before using the value as
                // a price.
                return Convert.ToDecimal(-1);
            }
        }
    }
}
