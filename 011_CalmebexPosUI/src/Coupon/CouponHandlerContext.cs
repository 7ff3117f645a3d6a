/*
 * Holds one ICouponHandler and runs it. A null handler makes Execute throw, with a message saying
 * the coupon type cannot be used here.
 */
using System;

namespace Calmebex.PosUI.Coupon
{
    /// <summary>
    /// 执行选定的优惠券处理
    /// </summary>
    public class CouponHandlerContext
    {
        private ICouponHandler handler;

        public CouponHandlerContext(ICouponHandler handler)
        {
            this.handler = handler;
        }

        public void Execute()
        {
            if (handler == null)
                throw new Exception("该优惠券类型不能在此使用！");
            handler.Execute();
        }
    }
}
