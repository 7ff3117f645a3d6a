/*
 * Extends the return settlement context with a total of AllinPay refund lines. The total is
 * recomputed on each read by summing Money over the Result entries whose Style is AllinPay, and it
 * is 0 when there are none.
 */
using Calmebex.Enums;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 退货结算上下文
    /// </summary>
    public class BuyBackBalanceContext : BalanceContext
    {
        /// <summary>
        /// 易支付退款金额
        /// </summary>
        public decimal AllInPayMoney
        {
            get
            {
                decimal money = 0m;
                foreach (BalanceResult item in this.Result)
                {
                    if (item.Style == PayStyle.AllinPay)
                        money += item.Money;
                }
                return money;
            }
        }
    }
}
