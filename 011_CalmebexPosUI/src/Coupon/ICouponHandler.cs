using System.Windows.Forms;

namespace Calmebex.PosUI.Coupon
{
    /// <summary>
    /// 优惠券处理
    /// </summary>
    public interface ICouponHandler
    {
        /// <summary>
        /// 对整张单据使用优惠券
        /// </summary>
        void Execute();

        /// <summary>
        /// 对新增的一行商品使用优惠券
        /// </summary>
        void Execute(DataGridViewRow rowData);
    }
}
