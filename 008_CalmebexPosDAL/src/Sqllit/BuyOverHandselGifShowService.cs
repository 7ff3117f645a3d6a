/*
 * Reads a spend-over gift promotion for the SQLite build: the header comes from PromoData, and the
 * tier rows, sorted by buytotal, get an extra flag column before being returned.
 */
using System.Data;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 促销方案明细数据：满额方案送赠品
    /// </summary>
    internal class BuyOverHandselGifShowService : IBuyOverHandselGifShowService
    {
        public DataRow GetPromoIndexData(string promoid)
        {
            return PromoData.GetPromoIndexData(promoid);
        }

        /// <summary>
        /// 方案的全部档次（按 buytotal 升序），带空的达标标记 flag（由 BuyOverHandselGifShowManager 标记达到的档次）
        /// </summary>
        public DataTable GetPromoDetailData(string promoid)
        {
            DataTable dt = PromoData.GetPromoDetailData(promoid, "buytotal");
            // A string column with an empty default, so a tier counts as unmarked until a caller
            // sets flag on it.
            dt.Columns.Add(new DataColumn("flag", typeof(string)) { DefaultValue = "" });
            return dt;
        }
    }
}
