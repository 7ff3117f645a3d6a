/*
 * Business layer for register payment records. Amounts pass through DigitUtils.ToTotal when a
 * record is added, when the pending sum is read, and when the detail rows for a clearing record
 * are fetched. Callers therefore see totals at that rounding.
 */
using System.Collections.Generic;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;
using System.Data;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// Pos机收银流水账业务逻辑
    /// </summary>
    public class PosCashDetailManager
    {
        /// <summary>
        /// Resolved once through the DAL factory and shared by all three methods.
        /// </summary>
        private static IPosCashDetailService posCashDetailService = AbstractDALFactory<IPosCashDetailService>.ChooseFactory();

        /// <summary>
        /// 添加一条收银明细
        /// </summary>
        /// <remarks>
        /// 由于收银是按一个订单支付一次，基本上添加的流水账信息只有一条。
        /// 但是不排除作廢所引起的负数。
        /// </remarks>
        /// <param name="posCashDetail">PosCashDetail收银明细实体</param>
        public static void AddPosCashDetail(PosCashDetail posCashDetail)
        {
            // Total is rounded on the passed entity before the service stores it.
            posCashDetail.Total = DigitUtils.ToTotal(posCashDetail.Total);
            posCashDetailService.AddPosCashDetail(posCashDetail);
        }

        /// <summary>
        /// 获取Pos机一次等待收银的汇总
        /// </summary>
        /// <returns></returns>
        public static decimal GetPosCashDetailSumTotal()
        {
            return DigitUtils.ToTotal(posCashDetailService.GetPosCashDetailSumTotal());
        }

        /// <summary>
        /// 获取由清机表序号关联的收银明细
        /// </summary>
        /// <param name="parm">pccashid:清机表DCformid、billdate:单据日期</param>
        /// <returns></returns>
        public static DataTable GetCashDetail(Dictionary<string, string> parm)
        {
            DataTable result = posCashDetailService.GetCashDetail(parm);
            // A null result is returned as null, not as an empty table.
            if (result == null)
                return null;

            foreach (DataRow row in result.Rows)
            {
                // Rounded in place, so the returned table holds the adjusted totals.
                row["total"] = DigitUtils.ToTotal(row["total"]);
            }
            return result;
        }

    }
}
