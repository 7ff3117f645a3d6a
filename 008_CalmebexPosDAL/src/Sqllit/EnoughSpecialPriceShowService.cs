/*
 * Supplies the data for a spend-threshold special-price promotion. It delegates to PromoData, with
 * the tiers ordered by buytotal.
 */
using System.Data;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 促销方案明细数据：满够方案特价
    /// </summary>
    internal class EnoughSpecialPriceShowService : IEnoughSpecialPriceShowService
    {
        public DataRow GetPromoIndexData(string promoid)
        {
            return PromoData.GetPromoIndexData(promoid);
        }

        /// <summary>
        /// 方案的全部档次（按 buytotal 升序），由调用方按 totalmoney 判断达到的档次
        /// </summary>
        public DataTable GetPromoDetailData(string promoid, decimal totalmoney)
        {
            // "buytotal" only sets the sort order; every tier row comes back.
            return PromoData.GetPromoDetailData(promoid, "buytotal");
        }
    }
}
