/*
 * Exchange coupon: Execute validates the code and finds the first grid row the coupon can redeem.
 * If that row holds more than one unit, it splits off a single unit into a new row. It then stamps
 * that row with the coupon code and the exchange price-source marker, adds the coupon to the
 * form's list and refreshes. CouponUtility.IsRowUsedExchangeCoupon reads these marks, and at
 * checkout CouponUtility.GenExchargeCouponMulAtype turns each marked row's total into a coupon
 * payment.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel.Coupon;

namespace Calmebex.PosUI.Coupon
{
    /// <summary>
    /// 兑换券：把单据中一件适用商品标记为兑换商品（单独一行，数量1），结算时由券支付该行金额
    /// </summary>
    public class ExchangeCouponHandler : CouponHandler
    {
        /// <summary>
        /// 兑换商品行的价格来源
        /// </summary>
        internal const string PriceSource = "兑换券";

        public ExchangeCouponHandler(RetailForm ui, CouponCodeInfo codeInfo)
            : base(ui, codeInfo)
        {
        }

        public override void Execute()
        {
            CheckCodeInfo();
            DataGridViewRow row = FindSuiteRow();
            if (row == null)
                throw new Exception("当前单据中没有该兑换券可兑换的商品！");

            decimal qty = Convert.ToDecimal(row.Cells["qty"].Value);
            // Example: qty 3 becomes 2 on the original row, and a copy is made and set to 1.
            // SetQty recalculates the totals of both rows.
            if (qty > 1)
            {
                SetQty(row, qty - 1);
                int index = UI.dgvMain.Rows.Add();
                DataGridViewRow newRow = UI.dgvMain.Rows[index];
                foreach (DataGridViewCell cell in row.Cells)
                {
                    newRow.Cells[cell.ColumnIndex].Value = cell.Value;
                }
                // The copy gets id 0 instead of sharing the source row's id.
                newRow.Cells["id"].Value = 0;
                row = newRow;
            }
            SetQty(row, 1);
            row.Cells["couponcode"].Value = CodeInfo.CouponCode;
            row.Cells["pricesource"].Value = PriceSource;
            // Moves the grid's current cell to the marked row.
            UI.dgvMain.CurrentCell = row.Cells["fullname"];
            UI.CouponCodes.Add(CodeInfo);
            RefreshUI();
        }

        public override void Execute(DataGridViewRow rowData)
        {
        }

        private DataGridViewRow FindSuiteRow()
        {
            foreach (DataGridViewRow row in UI.dgvMain.Rows)
            {
                if (CouponUtility.IsRowUsedExchangeCoupon(row, UI))
                    continue;
                // Gift rows are skipped, and so are rows with a quantity below 1, such as 0.5 or
                // negative quantities.
                if (Convert.ToInt32(row.Cells["isgift"].Value ?? 0) == 1 || Convert.ToDecimal(row.Cells["qty"].Value ?? 0) < 1)
                    continue;
                // Rows are checked in grid order, and the first one whose product and store both
                // qualify is used.
                if (IsSuitePType(Convert.ToInt32(row.Cells["pid"].Value)) && IsSuiteSType(PosConfigInfo.SID))
                    return row;
            }
            return null;
        }

        private static void SetQty(DataGridViewRow row, decimal qty)
        {
            // Quantity and both totals are rounded through DigitUtils. For example, price 9.90
            // with qty 2 gives total 19.80; retailtotal uses retailprice the same way.
            row.Cells["qty"].Value = DigitUtils.ToQty(qty);
            row.Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal(row.Cells["retailprice"].Value) * qty);
            row.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(row.Cells["price"].Value) * qty);
        }
    }
}
