/*
 * Applies a salesperson discount coupon to the sale grid of RetailForm. Execute validates the
 * coupon, applies the discount to every row, and registers the handler and code on the UI before
 * refreshing it. Execute(row) applies the same rule to one row. Per row, the lower of the existing
 * discount and the coupon's discount is kept, and price and total are recomputed from RetailPrice.
 */
using System;
using Calmebex.PosBLL;
using Calmebex.PosModel.Coupon;
using System.Windows.Forms;

namespace Calmebex.PosUI.Coupon
{
    /// <summary>
    /// 营业员折扣券
    /// </summary>
    public class DiscountCouponHandler : CouponHandler
    {
        public DiscountCouponHandler(RetailForm ui, CouponCodeInfo codeInfo) : base(ui, codeInfo)
        {
        }

        public override void Execute()
        {
            CheckCodeInfo();

            ChangeDiscount();

            // The UI keeps this handler, which lets the row-level Execute be applied to rows
            // later, and IfDiscountCoupon flags that a discount coupon is active.
            UI.DiscountCouponHandler = this;
            UI.CouponCodes.Add(CodeInfo);
            UI.IfDiscountCoupon = true;
            RefreshUI();
        }

        /// <summary>
        /// 改变折扣率
        /// </summary>
        public override void Execute(DataGridViewRow rowData)
        {
            ChangeDiscount(rowData);
        }

        private void ChangeDiscount(DataGridViewRow rowData)
        {
            if (CouponUtility.IsRowUsedExchangeCoupon(rowData, UI))
                return;

            // Rows are left unchanged when they already used an exchange coupon, the product or
            // store type does not qualify, or the row is a gift (isgift 1).
            if (!IsSuitePType(Convert.ToInt32(rowData.Cells["pid"].Value))
                || !IsSuiteSType(PosConfigInfo.SID) //门店类型不适用
                || Convert.ToInt32(rowData.Cells["isgift"].Value) == 1
                )
                return;
            else
            {
                //上一张折扣券的折扣大
                decimal discount = Convert.ToDecimal(rowData.Cells["discount"].Value == null ? 1 : rowData.Cells["discount"].Value);
                // The smaller rate wins. For example, a row at 0.9 with a 0.8 coupon becomes 0.8
                // and is marked as priced by coupon, while a row at 0.7 keeps 0.7. A null discount
                // counts as 1.
                if (CodeInfo.Discount <= discount)
                {
                    rowData.Cells["discount"].Value = CodeInfo.Discount;
                    rowData.Cells["pricesource"].Value = "折扣券";
                }
                else rowData.Cells["discount"].Value = discount;

                // For example, RetailPrice 50 at 0.8 gives price 40, and with Qty 3 the total is
                // 120. The total multiplies the unrounded price, then ToTotal rounds it.
                rowData.Cells["price"].Value = DigitUtils.ToPrice(Convert.ToDecimal(rowData.Cells["RetailPrice"].Value) * Convert.ToDecimal(rowData.Cells["Discount"].Value));
                rowData.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(rowData.Cells["RetailPrice"].Value) * Convert.ToDecimal(rowData.Cells["Discount"].Value) * Convert.ToDecimal(rowData.Cells["Qty"].Value));
            }
        }

        private void ChangeDiscount()
        {
            // An empty grid leaves nothing to discount, though Execute still registers the coupon.
            if (UI.dgvMain.Rows == null || UI.dgvMain.Rows.Count == 0)
                return;

            foreach (DataGridViewRow dgvr in UI.dgvMain.Rows)
            {
                if (CouponUtility.IsRowUsedExchangeCoupon(dgvr, UI)) continue;

                if (!IsSuitePType(Convert.ToInt32(dgvr.Cells["pid"].Value)) || !IsSuiteSType(PosConfigInfo.SID) || Convert.ToInt32(dgvr.Cells["isgift"].Value) == 1)
                {
                    continue;
                }
                else
                {
                    //上一张折扣券的折扣大
                   decimal discount = Convert.ToDecimal(dgvr.Cells["discount"].Value == null ? 1 : dgvr.Cells["discount"].Value);
                    if (CodeInfo.Discount <= discount)
                    {
                        dgvr.Cells["discount"].Value = CodeInfo.Discount;
                        dgvr.Cells["pricesource"].Value = "折扣券";
                    }
                    else dgvr.Cells["discount"].Value = discount;
                    
                    dgvr.Cells["price"].Value = DigitUtils.ToPrice(Convert.ToDecimal(dgvr.Cells["RetailPrice"].Value) * Convert.ToDecimal(dgvr.Cells["Discount"].Value));
                    dgvr.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(dgvr.Cells["RetailPrice"].Value) * Convert.ToDecimal(dgvr.Cells["Discount"].Value) * Convert.ToDecimal(dgvr.Cells["Qty"].Value));
                }
            }

        }
    }
}
