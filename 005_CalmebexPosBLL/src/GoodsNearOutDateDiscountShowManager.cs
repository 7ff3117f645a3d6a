/*
 * Passes near-expiry discount promotion lookups straight through to the service chosen by the DAL
 * factory. The plan header row and the detail table come back without any rounding or conversion.
 */
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using System.Data;
using Calmebex.AppUtils; 

namespace Calmebex.PosBLL
{
    public class GoodsNearOutDateDiscountShowManager
    {
        /// <summary>
        /// Resolved once and shared by both lookups.
        /// </summary>
        private static IGoodsNearOutDateDiscountShowService Service = AbstractDALFactory<IGoodsNearOutDateDiscountShowService>.ChooseFactory();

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
        /// 获取商品近效期折扣明细
        /// </summary>
        /// <param name="promoid">促销方案ID</param>
        /// <returns>促销明细</returns>
        public static DataTable GetPromoDetailData(string promoid)
        {
           return Service.GetPromoDetailData(promoid);
        }
    }
}
