/*
 * Shared readers for the promotion detail screens: a scheme row from PromoRule, its tiers from
 * PromoRule_Detail_PromotConfig, and a product with its default unit and retail price. Each call
 * opens its own connection and returns a raw DataRow or DataTable. PromoService uses the tier
 * reader and the product reader.
 */
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 各促销方案明细窗体共用的读取：方案（PromoRule）、方案档次（PromoRule_Detail_PromotConfig）、商品资料
    /// </summary>
    internal static class PromoData
    {
        /// <summary>
        /// Amount, quantity, price and discount columns are CAST to REAL so callers can pass them
        /// straight to Convert.ToDecimal.
        /// </summary>
        private const string detailColumns = "id,promoruleid,pid,cxpid,CAST(buyqty AS REAL) AS buyqty,CAST(buytotal AS REAL) AS buytotal,CAST(othertotal AS REAL) AS othertotal,CAST(qty AS REAL) AS qty,CAST(discount AS REAL) AS discount,CAST(price AS REAL) AS price,days,Bindpid,InDatesNum";

        /// <summary>
        /// 促销方案，不存在时为 null
        /// </summary>
        internal static DataRow GetPromoIndexData(string promoid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@promoid", promoid);
                return db.ExecuteFirstRowSQL("SELECT * FROM PromoRule WHERE id=@promoid LIMIT 1");
            }
        }

        /// <summary>
        /// 方案档次，按 orderBy 排序
        /// </summary>
        internal static DataTable GetPromoDetailData(string promoid, string orderBy)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@promoid", promoid);
                // orderBy is placed into the ORDER BY clause as given, so it must be a column list
                // such as "buyqty,buytotal", which is what PromoService passes.
                return db.ExecuteDataTable("SELECT " + detailColumns + " FROM PromoRule_Detail_PromotConfig WHERE promoruleid=@promoid ORDER BY " + orderBy);
            }
        }

        /// <summary>
        /// 商品资料（基本单位、零售价），不存在时为 null
        /// </summary>
        internal static DataRow GetPtypeInfo(string pid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@pid", pid);
                // The LEFT JOINs keep a product that has no default unit or price row; unitsid
                // then reads 0, unitsname is empty, rate is 1 and retailprice is 0. entrycode
                // takes the product's own EntryCode when it is not empty, otherwise the default
                // unit's.
                return db.ExecuteFirstRowSQL(@"SELECT p.pid,p.usercode,p.fullname,p.name,p.standard,p.type,ifnull(p.tax,0) AS tax,ifnull(p.ifserial,0) AS ifserial,
                                                   ifnull(p.customitemid,'') AS customitemid,ifnull(p.customitemfrom,'') AS customitemfrom,
                                                   ifnull(p.iscombinationproduct,0) AS iscombinationproduct,ifnull(p.isservice,0) AS isservice,
                                                   ifnull(ext.unitsid,0) AS unitsid,ifnull(ext.UnitsName,'') AS unitsname,ifnull(ext.rate,1) AS rate,
                                                   CASE WHEN ifnull(p.EntryCode,'')<>'' THEN p.EntryCode ELSE ifnull(ext.EntryCode,'') END AS entrycode,
                                                   CAST(ifnull(price.retailprice,0) AS REAL) AS retailprice
                                               FROM ptype p LEFT JOIN ptype_units_ext ext ON p.pid=ext.pid AND ext.IsDefaultUnit=1
                                               LEFT JOIN ptype_price price ON p.pid=price.pid
                                               WHERE p.pid=@pid LIMIT 1");
            }
        }
    }
}
