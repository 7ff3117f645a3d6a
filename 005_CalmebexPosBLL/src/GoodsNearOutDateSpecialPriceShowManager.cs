/*
 * Passes near-expiry special-price promotion lookups through to a service. Unlike the neighbouring
 * managers, this service is created directly from the Sqllit data layer instead of being picked
 * through the DAL factory.
 */
using Calmebex.PosDAL.Sqllit;
using Calmebex.PosDAL.IDAL;
using System.Data;

namespace Calmebex.PosBLL
{
    public class GoodsNearOutDateSpecialPriceShowManager
    {
        /// <summary>
        /// Bound to this concrete class, so these lookups use this implementation whatever the
        /// factory would return.
        /// </summary>
        private static IGoodsNearOutDateSpecialPriceService Service = new
            GoodsNearOutDateSpecialPriceShowService();
        /// <summary>
        /// 获取商品近效期折扣方案
        /// </summary>
        /// <param name="promoid">促销方案ID</param>
        /// <returns>促销方案行数据</returns>
        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        /// <summary>
        /// 获取商品近效期特价明细
        /// </summary>
        /// <param name="promoid">促销方案ID</param>
        /// <returns>促销明细</returns>
        public static DataTable GetPromoDetailData(string promoid)
        {
           return Service.GetPromoDetailData(promoid);
        }
    }
}
