/*
 * Runs the coupon stock-out form in return mode by calling base(true).
 */
namespace Calmebex.PosUI
{
    /// <summary>
    /// 优惠券退库：录入已出库未使用的券，保存退库单（退还券金额）并打印
    /// </summary>
    public class CouponBackStock : CouponOutStock
    {
        public CouponBackStock() : base(true)
        {
        }
    }
}
