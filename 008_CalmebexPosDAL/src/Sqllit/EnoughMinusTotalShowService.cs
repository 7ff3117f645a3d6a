/*
 * Supplies the data for a spend-threshold amount-off promotion. It returns only the promotion
 * header and product rows, both delegated to PromoData; there is no tier method.
 */
using System.Data;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 促销方案明细数据：满够减免金额
    /// </summary>
    internal class EnoughMinusTotalShowService : IEnoughMinusTotalShowService
    {
        public DataRow GetPromoIndexData(string promoid)
        {
            return PromoData.GetPromoIndexData(promoid);
        }

        /// <summary>
        /// Looks up a product row by pid through PromoData.
        /// </summary>
        public DataRow GetPtypeInfo(string pid)
        {
            return PromoData.GetPtypeInfo(pid);
        }
    }
}
