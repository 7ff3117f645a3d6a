using System.Data;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 促销方案明细数据：满额减免金额
    /// </summary>
    internal class BuyOverMinusTotalShowService : IBuyOverMinusTotalShowService
    {
        public DataRow GetPromoIndexData(string promoid)
        {
            return PromoData.GetPromoIndexData(promoid);
        }

        /// <summary>
        /// 方案的全部档次（按 buytotal 升序），不带 id 列（档次序号 id 由 BuyOverMinusTotalShowManager 编排），
        /// 带空的达标标记 flag（由 BuyOverMinusTotalShowManager 标记达到的档次）
        /// </summary>
        public DataTable GetPromoDetailData(string promoid)
        {
            DataTable dt = PromoData.GetPromoDetailData(promoid, "buytotal");
            dt.Columns.Remove("id");
            dt.Columns.Add(new DataColumn("flag", typeof(string)) { DefaultValue = "" });
            return dt;
        }
    }
}
