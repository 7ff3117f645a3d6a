/*
 * Handles three bill-editing keys on the shared RetailForm grid and the global RetailVar state:
 * toggling correction mode, deleting the current row, and writing a new quantity into the current
 * row. NewEditBillClass must run first, because every method uses retail without a null check.
 * Each method checks RetailVar.RetailCurrState, changes the grid or tip label, and moves the state
 * on through SetRetailCurrState. The delete and quantity paths then send the total to the customer
 * display.
 */
using System;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.Peripheral;
using Calmebex.PosBLL;
using Calmebex.PosUI.Coupon;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 单据编辑：更正（进入/退出更正状态）、删除当前商品行、修改当前行数量
    /// </summary>
    public static class EditBillClass
    {
        /// <summary>
        /// Form that all methods act on; it is set once by NewEditBillClass.
        /// </summary>
        private static RetailForm retail;

        internal static void NewEditBillClass(RetailForm form)
        {
            retail = form;
        }

        /// <summary>
        /// 更正：销售中有商品时进入更正状态（录入要更正的商品后回车删除该商品）；
        /// 在更正或修改数量状态下执行则退出该状态，回到销售或退货
        /// </summary>
        internal static void ModifyGoods()
        {
            // Pressing the key again in correction (BuyCoupon) or quantity-edit (ModifyGoods)
            // state leaves that state. Only a quantity edit begun during a return goes back to
            // BuyBack with its saved PreviousSteps. Every other case goes to InputDisplay if rows
            // remain, or to Wait on an empty grid.
            if (RetailVar.RetailCurrState == RetailState.BuyCoupon || RetailVar.RetailCurrState == RetailState.ModifyGoods)
            {
                bool isBack = RetailVar.RetailCurrState == RetailState.ModifyGoods && RetailVar.PreviousState == RetailState.BuyBack;
                RetailVar.SetRetailCurrState(isBack ? RetailState.BuyBack : (retail.dgvMain.Rows.Count > 0 ? RetailState.InputDisplay : RetailState.Wait));
                RetailVar.Steps = isBack ? RetailVar.PreviousSteps : null;
                retail.ClearInputText();
                retail.lblTip.Text = isBack ? "退货中" : "销售中";
                return;
            }
            // Correction can only start from sale input with at least one row, so an empty bill or
            // a return cannot enter it.
            if (RetailVar.RetailCurrState != RetailState.InputDisplay || retail.dgvMain.Rows.Count == 0)
            {
                retail.lblTip.Text = "当前状态下【更正】功能键无效！";
                return;
            }
            RetailVar.SetRetailCurrState(RetailState.BuyCoupon);
            retail.lblTip.Text = "更正：请录入要更正的商品编码或条码，按Enter确认，Esc退出";
            retail.txbInput.Focus();
        }

        /// <summary>
        /// 删除表格当前商品行
        /// </summary>
        internal static void ModifyGoodsRightNow()
        {
            DataGridViewRow row = retail.dgvMain.CurrentRow;
            if (row == null)
            {
                retail.lblTip.Text = "请选择要删除的商品！";
                return;
            }
            // Deleting is allowed in sale input, correction and return states. Rows tied to an
            // exchange coupon are refused before anything is removed.
            if (RetailVar.RetailCurrState != RetailState.InputDisplay && RetailVar.RetailCurrState != RetailState.BuyCoupon
                && RetailVar.RetailCurrState != RetailState.BuyBack)
            {
                retail.lblTip.Text = "当前状态下【删除】功能键无效！";
                return;
            }
            if (CouponUtility.IsRowUsedExchangeCoupon(row, retail))
            {
                retail.lblTip.Text = "兑换商品不能删除！";
                return;
            }
            // The name is read before Remove because the row leaves the grid afterwards; a null
            // cell gives an empty name.
            string fullname = (row.Cells["fullname"].Value ?? "").ToString();
            retail.dgvMain.Rows.Remove(row);
            retail.lblTip.Text = string.Format("商品【{0}】已删除", fullname);
            // Correction ends after one deletion. Sale input drops to Wait only when the last row
            // goes, and BuyBack stays as it is even when the grid empties.
            if (RetailVar.RetailCurrState == RetailState.BuyCoupon || (RetailVar.RetailCurrState == RetailState.InputDisplay && retail.dgvMain.Rows.Count == 0))
                RetailVar.SetRetailCurrState(retail.dgvMain.Rows.Count > 0 ? RetailState.InputDisplay : RetailState.Wait);
            RetailVar.perInterface.PosScreenOut(ScreenAType.Total, retail.TotalInMoney.Text);
        }

        /// <summary>
        /// 把录入框中的数量写入当前行（退货时为负数且不超过原单数量），然后回到修改前的状态
        /// </summary>
        internal static void EditGoodsCount()
        {
            DataGridViewRow row = retail.dgvMain.CurrentRow;
            decimal qty;
            // Empty, non-numeric, zero and negative input are rejected and the box is cleared. The
            // state stays the same so the user can type again.
            if (row == null || !decimal.TryParse(retail.txbInput.Text.Trim(), out qty) || qty <= 0)
            {
                retail.lblTip.Text = "请输入大于0的数量！";
                retail.txbInput.ResetText();
                return;
            }
            qty = DigitUtils.ToQty(qty);
            // Return mode comes from PreviousState, the state before quantity editing began. For
            // returns the input is negated and compared with the negative oldqty: with oldqty -3,
            // input 5 gives -5 < -3 and is refused, while input 2 gives -2 and passes. The check
            // is skipped when oldqty is missing or not negative.
            bool isBack = RetailVar.PreviousState == RetailState.BuyBack;
            if (isBack)
            {
                qty = -qty;
                decimal oldQty;
                if (decimal.TryParse((row.Cells["oldqty"].Value ?? "").ToString(), out oldQty) && oldQty < 0 && qty < oldQty)
                {
                    retail.lblTip.Text = string.Format("退货数量不能超过原单数量{0}！", -oldQty);
                    retail.txbInput.ResetText();
                    return;
                }
            }
            // Both totals are worked out again from the row's prices and the signed quantity:
            // price 2.5 and qty -2 give -5 before DigitUtils.ToTotal. A missing price counts as 0.
            decimal retailPrice = Convert.ToDecimal(row.Cells["retailprice"].Value ?? 0);
            decimal price = Convert.ToDecimal(row.Cells["price"].Value ?? 0);
            row.Cells["qty"].Value = qty;
            row.Cells["retailtotal"].Value = DigitUtils.ToTotal(retailPrice * qty);
            row.Cells["total"].Value = DigitUtils.ToTotal(price * qty);

            RetailVar.SetRetailCurrState(isBack ? RetailState.BuyBack : RetailState.InputDisplay);
            RetailVar.Steps = isBack ? RetailVar.PreviousSteps : null;
            retail.ClearInputText();
            retail.lblTip.Text = "数量已修改";
            RetailVar.perInterface.PosScreenOut(ScreenAType.Total, retail.TotalInMoney.Text);
        }
    }
}
