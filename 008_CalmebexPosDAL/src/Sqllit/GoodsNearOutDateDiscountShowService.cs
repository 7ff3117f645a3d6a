/*
 * Supplies the data for a near-expiry discount promotion. It delegates to PromoData, with the
 * tiers ordered by the days column.
 */
using System.Data;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 促销方案明细数据：临期商品打折
    /// </summary>
    internal class GoodsNearOutDateDiscountShowService : IGoodsNearOutDateDiscountShowService
    {
        public DataRow GetPromoIndexData(string promoid)
        {
            return PromoData.GetPromoIndexData(promoid);
        }

        /// <summary>
        /// 方案的全部档次（按 days 升序）
        /// </summary>
        public DataTable GetPromoDetailData(string promoid)
        {
            // "days" is the column PromoData sorts the tiers by, in ascending order.
            return PromoData.GetPromoDetailData(promoid, "days");
        }
    }
}
