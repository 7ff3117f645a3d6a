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
        /// 方案的全部档次（按 buytotal 升序）
        /// </summary>
        public DataTable GetPromoDetailData(string promoid)
        {
            return PromoData.GetPromoDetailData(promoid, "buytotal");
        }
    }
}
