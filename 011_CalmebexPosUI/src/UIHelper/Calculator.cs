/*
 * Applies price changes and reductions to the sales grid of a retail form held in a static field:
 * single-line discount, whole-bill discount rate, whole-bill amount reduction for sales and for
 * returns, and manual price change. Each operation has two parts. The first checks the till state
 * and operator permission, then sets the input mode and prompt. The second parses the typed value,
 * validates it, and rewrites the discount, price and total cells. In the grid, price is
 * retailprice × discount and total is qty × price. The class also merges duplicate lines when the
 * bill is totalled and computes the rounding-off amount, persisting results through DataToFile.
 */
using System;
using System.Text;
using Calmebex.Enums;
using ZalneVio.Controls;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.Peripheral;
using Calmebex.AppUtils;
using Calmebex.PosUI.Coupon;

namespace Calmebex.PosUI.UIHelper
{
    internal static class Calculator
    {
        /// <summary>
        /// The single form that every method reads and writes: its grid, input text box, tip label
        /// and totals. NewCalculator must set it before any other method runs, because none of them
        /// checks it for null.
        /// </summary>
        private static RetailForm retail;

        /// <summary>
        /// Stores the form for all later static calls. Calling it again replaces the form these
        /// methods act on.
        /// </summary>
        public static void NewCalculator(RetailForm Retail)
        {
            retail = Retail;
        }

        /// <summary>
        /// 单项折扣:对当前的行 
        /// </summary>
        internal static void SingleDiscountCalac()
        {
            // The key is accepted only while the till is in the input display state, or during a
            // return without an original bill. Any other state only shows a tip.
            if (RetailVar.RetailCurrState != RetailState.InputDisplay && RetailVar.BuyBackType != BuyBackSteps.WithoutOriginalBill)
            {
                retail.lblTip.Text = "当前状态【单项折扣】功能键无效！";
                return;
            }
            DataGridViewPos da = retail.dgvMain;
            DataGridViewRow dr = da.CurrentRow;
            if (dr != null)
            {
                // A gift line (isgift "1") cannot get a single-item discount. Only the current row
                // is checked, and the check is skipped when there is no current row.
                if (dr.Cells["isgift"].Value.ToString() == "1")
                {
                    retail.lblTip.Text = "赠送状态商品不能单项折扣";
                    return;
                }
            }
            if (retail.dgvMain.RowCount == 0)
            {
                return;
            }
            // A line bought with an exchange coupon keeps its price, so it is refused here as
            // well.
            if (dr != null && CouponUtility.IsRowUsedExchangeCoupon(dr, retail))
            {
                retail.lblTip.Text = "兑换商品不能单项折扣";
                return;
            }
            // A global limit flag lets everyone through. Otherwise retail.Authority must return
            // true; if it returns false, the method ends with no message of its own.
            if (!Limit.LIMIT_NPOS_INDIVIDUALDISCOUNT && !retail.Authority(OperatorLimit.LIMIT_NPOS_INDIVIDUALDISCOUNT))
                return;
            retail.lblTip.Text = "";
            // Only the input mode and prompt change here. No grid cell is touched until
            // DoSingleDiscountCalac reads the typed rate.
            RetailVar.inputCodeType = InputCodeType.InputRightBillSingleDiscount;
            retail.SetInputDisplay("单项折扣：");
            retail.SetLblTip("请录入折扣");
            retail.DoChangeGrid();
        }

        /// <summary>
        /// Repeats the gift and exchange-coupon checks, because the current row may have changed
        /// since the prompt. It then turns the typed percentage into a fraction and applies it to
        /// the current row, deriving price from retailprice. If the row's state starts with "G", it
        /// also applies the rate to matching rows below it.
        /// </summary>
        public static void DoSingleDiscountCalac()
        {
            TextBoxPos tb = retail.TxbInput();
            DataGridViewPos dgv = retail.dgvMain;
            DataGridViewRow dr = dgv.CurrentRow;
            if (dr != null)
            {
                if (dr.Cells["isgift"].Value.ToString() == "1")
                {
                    retail.lblTip.Text = "赠送状态商品不能单项折扣";
                    return;
                }
            }
            if (dr != null && CouponUtility.IsRowUsedExchangeCoupon(dr, retail))
            {
                retail.lblTip.Text = "兑换商品不能单项折扣";
                return;
            }
            if (retail.dgvMain.RowCount == 0)
            {
                return;
            }
            // Text that is not a valid total is replaced with "0", so the later conversions get a
            // number. An empty trimmed input ends the method.
            bool flag = DoBalance.IsTotalNumeric(tb.Text);
            if (!flag) tb.Text = "0";
            if (string.IsNullOrEmpty(retail.TxbInput().Text.Trim())) return;
            decimal retailDis = DigitUtils.ToDiscount(Convert.ToDecimal(retail.TxbInput().Text));
            if (!DoBalance.IntlessThan100(retail.TxbInput().Text))
            {
                retail.TxbInput().Text = "";
                retail.lblTip.Text = "请输入扣率范围1-99内的数字";
                return;
            }
            // The typed value is a percentage, for example 85 becomes 0.85. Out-of-range input is
            // rejected by IntlessThan100 before this line, and it also clears the text box.
            decimal discount = DigitUtils.ToDiscount(retailDis / 100);
            if (discount == 0)
            {
                retail.lblTip.Text = "折后商品扣率不能为0";
                return;
            }
            // The price is always computed from retailprice and never from the current price, so
            // repeated discounts do not compound. For example, retailprice 20 at 0.85 gives price
            // 17, and qty 3 gives total 51.
            decimal retailPrice = Convert.ToDecimal(dr.Cells["retailprice"].Value);
            decimal history = DigitUtils.ToPrice(retailPrice * discount);
            decimal qty = Convert.ToDecimal(dr.Cells["qty"].Value);
            decimal total = DigitUtils.ToTotal(qty * history);
            // Validation happens after computing but before any cell is written, so a rejected
            // rate leaves the row exactly as it was.
            if (!DiscountValidate(discount))
            {
                return;
            }
            dr.Cells["discount"].Value = discount;
            dr.Cells["price"].Value = history;
            dr.Cells["total"].Value 
                = total;
            string state = dr.Cells["state"].Value.ToString();
            // For a row whose state starts with "G", each later row with the same pid gets the
            // same discount and price. Its state must match on every character except the last;
            // for example, "G1A" matches a later "G1B". Each matching row's total uses its own
            // qty.
            if (state.Substring(0, 1).Equals("G"))
            {
                for (int i = dr.Index + 1; i < dgv.Rows.Count; i++)
                {
                    DataGridViewRow dgr = dgv.Rows[i];
                    string stateTemp = dgr.Cells["state"].Value.ToString();
                    if (object.Equals(dgr.Cells["pid"].Value, dr.Cells["pid"].Value) 
                        &&
                        (state.Substring(0, state.Length - 1) == (stateTemp.Substring(0, state.Length - 1))))
                    {
                        qty = Convert.ToDecimal(dgr.Cells["qty"].Value);
                        total = DigitUtils.ToTotal(qty * history);
                        dgr.Cells["discount"].Value = discount;
                        dgr.Cells["price"].Value = history;
                        dgr.Cells["total"].Value = total;
                    }
                }
            }
            // Sends the form's current receivable text to the customer display. DoChangeGrid then
            // refreshes the form from the edited grid.
            PerInterface pif = new PerInterface();
            pif.PosScreenOut(ScreenAType.Yishou, retail.TotalInMoney.Text);
            retail.DoChangeGrid();
        }

        public static void DoBackBillTotalCalac()
        {
            /*
             retailprice*discount*qty*dis/qty/retailprice
             */
            TextBoxPos tb = retail.TxbInput();
            // Whole-bill amount reduction for a return bill. The typed amount is negated, and
            // every non-gift, non-exchange line's discount is scaled by one shared ratio. The last
            // line with a nonzero total absorbs the rounding difference, so the bill drops by
            // exactly the typed amount.
            DataGridViewPos dgv = retail.dgvMain;
            bool flag = DoBalance.IsTotalNumeric(tb.Text);
            if (!flag) tb.Text = "0";
            if (string.IsNullOrEmpty(retail.TxbInput().Text.Trim())) return;

            // Return totals are negative, so the amount is negated. For example, with a receivable
            // of -100 and input 10, llsDiscount is -10 and the ratio is (-100 + 10) / -100 = 0.9.
            decimal llsDiscount = -DigitUtils.ToTotal(Convert.ToDecimal(retail.TxbInput().Text));
            int j = 0;
            // Finds the last row with a nonzero total. That row takes the remainder later. Rows
            // after it have a zero total and are never changed.
            for (int i = retail.dgvMain.Rows.Count - 1; i >= 0; i--)
            {
                if (Convert.ToDecimal(retail.dgvMain.Rows[i].Cells["total"].Value) != 0)
                {
                    j = i;
                    break;
                }
            }
            decimal total = 0;
            decimal discount = 1;
            decimal retailPrice = 0;
            decimal history = 0;
            decimal qty = 0;
            decimal detailPrice = 0;
            decimal inmoney = Convert.ToDecimal(retail.TotalInMoney.Text);
            // A zero receivable would make the ratio a division by zero, so the method stops with
            // a tip.
            if (inmoney == 0)
            {
                retail.lblTip.Text = "整单应退金额为0，不能整单折让！";
                return;
            }
            decimal tempq = (inmoney - llsDiscount) / inmoney;
            // A dry run over the rows before j, adding the totals they will have after scaling.
            // Gift and exchange-coupon rows add their unchanged totals. Nothing is written yet, so
            // a non-positive discount aborts the method with the grid untouched.
            for (int i = 0; i < j; i++)
            {
                DataGridViewRow dgr = dgv.Rows[i];
                if (dgr.Cells["isgift"].Value.ToString() == "1" || CouponUtility.IsRowUsedExchangeCoupon(dgr, retail))
                {
                    total += Convert.ToDecimal(dgr.Cells["total"].Value);
                    continue;
                }
                discount = DigitUtils.ToDiscount(Convert.ToDecimal(dgr.Cells["discount"].Value) * tempq);
                if (discount <= 0)
                {
                    retail.lblTip.Text = "整单折后金额不能大于等于应退！";
                    return;
                }
                history = DigitUtils.ToPrice(Convert.ToDecimal(dgr.Cells["retailprice"].Value) * discount);
                qty = DigitUtils.ToQty(dgr.Cells["qty"].Value);
                total += DigitUtils.ToTotal(qty * history);
            }

            // The last row's total is the target bill total minus everything else. Its price and
            // discount are derived back from that total. For example, with target -90, other rows
            // summing to -54, and qty -1, this row's total is -36 and its price is 36.
            DataGridViewRow dgr1 = dgv.Rows[j];
            detailPrice = inmoney - llsDiscount - total;
            retailPrice = Convert.ToDecimal(dgr1.Cells["retailprice"].Value);
            qty = Convert.ToDecimal(dgr1.Cells["qty"].Value);
            history = DigitUtils.ToPrice(detailPrice / qty);
            discount = DigitUtils.ToDiscount(history / retailPrice);
            if (discount <= 0)
            {
                retail.lblTip.Text = "整单折后金额不能大于等于应退！";
                return;
            }
            // Validation runs after the dry run and before the first write. If it fails here, no
            // row has been changed.
            if (!DiscountValidate(discount))
            {
                return;
            }
            dgr1.Cells["discount"].Value = discount;
            dgr1.Cells["price"].Value = history;
            dgr1.Cells["total"].Value = detailPrice;
            // Gift and exchange-coupon rows are skipped here and were counted at their current
            // totals in the dry run above. Their totals do not change.
            for (int i = 0; i < j; i++)
            {
                dgr1 = dgv.Rows[i];
                if (dgr1.Cells["isgift"].Value.ToString() == "1")
                {
                    continue;
                }
                if (CouponUtility.IsRowUsedExchangeCoupon(dgr1, retail))
                {
                    continue;
                }
                discount = DigitUtils.ToDiscount(Convert.ToDecimal(dgr1.Cells["discount"].Value) * tempq);
                retailPrice = Convert.ToDecimal(dgr1.Cells["retailprice"].Value);
                history = DigitUtils.ToPrice(retailPrice * discount);
                qty = Convert.ToDecimal(dgr1.Cells["qty"].Value);
                detailPrice = DigitUtils.ToTotal(qty * history);
                dgr1.Cells["discount"].Value = discount;
                dgr1.Cells["price"].Value = history;
                dgr1.Cells["total"].Value = detailPrice;
            }
            PerInterface pif = new PerInterface();
            pif.PosScreenOut(ScreenAType.Yishou, retail.TotalInMoney.Text);
            retail.DoChangeGrid();
        }
        /// <summary>
        /// 整单折让金额
        /// </summary>
        public static void DoBillTotalCalac()
        {
            /*
             retailprice*discount*qty*dis/qty/retailprice
             */
            TextBoxPos tb = retail.TxbInput();
            // Whole-bill amount reduction for a sale. The base is the sum of the nonzero totals of
            // non-exchange-coupon rows. Every non-gift, non-exchange row's discount is scaled so
            // the total falls by the typed amount, and the last qualifying row absorbs the
            // rounding so the drop is exact.
            DataGridViewPos dgv = retail.dgvMain;
            bool flag = DoBalance.IsTotalNumeric(tb.Text);
            if (!flag) tb.Text = "0";
            // An input of "0", or one that fails numeric validation (which is replaced by "0"),
            // ends the method without changing anything.
            if (string.IsNullOrEmpty(retail.TxbInput().Text.Trim()) || tb.Text == "0") return;

            decimal llsDiscount = DigitUtils.ToTotal(Convert.ToDecimal(retail.TxbInput().Text));
            //计算行总金额不为0，且除兑换券以外的商品的行金额
            int j = 0;
            // Exchange-coupon rows are left out of the base, so their value is never reduced. Gift
            // rows with a nonzero total are included in the base.
            decimal summoneynotzero = 0;
            for (int i = retail.dgvMain.Rows.Count - 1; i >= 0; i--)
            {
                if (Convert.ToDecimal(retail.dgvMain.Rows[i].Cells["total"].Value) != 0
                    && !CouponUtility.IsRowUsedExchangeCoupon(retail.dgvMain.Rows[i], retail))
                {
                    summoneynotzero += Convert.ToDecimal(retail.dgvMain.Rows[i].Cells["total"].Value);
                }
            }
            // Finds the last row with a nonzero total that is not an exchange-coupon line. That
            // row is the remainder row.
            for (int i = retail.dgvMain.Rows.Count - 1; i >= 0; i--)
            {
                if (Convert.ToDecimal(retail.dgvMain.Rows[i].Cells["total"].Value) != 0
                    && !CouponUtility.IsRowUsedExchangeCoupon(retail.dgvMain.Rows[i], retail))
                {
                    j = i;
                    break;
                }
            }

            decimal total = 0;
            decimal discount = 1;
            decimal retailPrice = 0;
            decimal history = 0;
            decimal qty = 0;
            decimal detailPrice = 0;
            decimal inmoney = Convert.ToDecimal(retail.TotalInMoney.Text);
            if (inmoney == 0)
            {
                retail.lblTip.Text = "整单应收金额为0，不能整单折让！";
                return;
            }
            if (summoneynotzero == 0)
            {
                retail.lblTip.Text = "除兑换券金额外整单应收金额为0，不能整单折让！";
                return;
            }
            // This is the scaling factor applied to each row's existing discount. For example,
            // with a base of 100 and an input of 10, the factor is 0.9.
            decimal tempq = (summoneynotzero - llsDiscount) / summoneynotzero;
            //按比例改变每一行的折扣
            for (int i = 0; i < j; i++)
            {
                // Exchange-coupon rows are skipped outright, because they are not in the base.
                DataGridViewRow dgr = dgv.Rows[i];
                if (CouponUtility.IsRowUsedExchangeCoupon(dgr, retail))
                {
                    continue;
                }
                // Gift rows count at their current total, since that total is part of the base and
                // stays unchanged.
                if (dgr.Cells["isgift"].Value.ToString() == "1")
                {
                    total += Convert.ToDecimal(dgr.Cells["total"].Value);
                    continue;
                }
                discount = DigitUtils.ToDiscount(Convert.ToDecimal(dgr.Cells["discount"].Value) * tempq);
                if (discount <= 0)
                {
                    retail.lblTip.Text = "整单折后金额不能大于等于应收！";
                    return;
                }
                history = DigitUtils.ToPrice(Convert.ToDecimal(dgr.Cells["retailprice"].Value) * discount);
                qty = DigitUtils.ToQty(dgr.Cells["qty"].Value);
                total += DigitUtils.ToTotal(qty * history);
            }
            //调整解决四舍五入引起的差异
            DataGridViewRow dgr1 = dgv.Rows[j];
            // Example: row A has retailprice 60, qty 1 and discount 1, so scaling gives 54. Row B,
            // the remainder row, then gets 100 − 10 − 54 = 36, so price 36 and discount 0.9. The
            // bill drops by exactly 10.
            detailPrice = summoneynotzero - llsDiscount - total;
            retailPrice = Convert.ToDecimal(dgr1.Cells["retailprice"].Value);
            qty = Convert.ToDecimal(dgr1.Cells["qty"].Value);
            history = DigitUtils.ToPrice(detailPrice / qty);
            discount = DigitUtils.ToDiscount(history / retailPrice);
            if (discount <= 0)
            {
                retail.lblTip.Text = "整单折后金额不能大于等于应收！";
                return;
            }
            if (!DiscountValidate(discount))
            {
                return;
            }
            dgr1.Cells["discount"].Value = discount;
            dgr1.Cells["price"].Value = history;
            dgr1.Cells["total"].Value = detailPrice;
            // This is the real write pass. It repeats the same per-row formula as the dry run, so
            // each row gets the value counted there.
            for (int i = 0; i < j; i++)
            {
                dgr1 = dgv.Rows[i];
                if (dgr1.Cells["isgift"].Value.ToString() == "1")
                {
                    continue;
                }
                if (CouponUtility.IsRowUsedExchangeCoupon(dgr1, retail))
                {
                    continue;
                }
                discount = DigitUtils.ToDiscount(Convert.ToDecimal(dgr1.Cells["discount"].Value) * tempq);
                retailPrice = Convert.ToDecimal(dgr1.Cells["retailprice"].Value);
                history = DigitUtils.ToPrice(retailPrice * discount);
                qty = Convert.ToDecimal(dgr1.Cells["qty"].Value);
                detailPrice = DigitUtils.ToTotal(qty * history);
                dgr1.Cells["discount"].Value = discount;
                dgr1.Cells["price"].Value = history;
                dgr1.Cells["total"].Value = detailPrice;
            }
            PerInterface pif = new PerInterface();
            pif.PosScreenOut(ScreenAType.Yishou, retail.TotalInMoney.Text);
            retail.DoChangeGrid();
        }
        /// <summary>
        /// 整单折让扣率
        /// </summary>
        public static void DoBillDiscountCalac()
        {
            // Whole-bill discount rate. One typed percentage becomes the discount of every
            // non-gift, non-exchange row. Each price is recomputed from retailprice, replacing
            // earlier discounts instead of compounding with them.
            TextBoxPos tb = retail.TxbInput();
            DataGridViewPos dgv = retail.dgvMain;
            if (retail.dgvMain.RowCount == 0)
            {
                return;
            }
            bool flag = DoBalance.IsTotalNumeric(tb.Text);
            if (!flag) tb.Text = "0";
            // Non-numeric input becomes "0". Input outside the range accepted by IntlessThan100
            // clears the box and shows the 1–99 tip.
            decimal discount = DigitUtils.ToDiscount(Convert.ToDecimal(tb.Text));
            if (!DoBalance.IntlessThan100(retail.TxbInput().Text))
            {
                retail.TxbInput().Text = "";
                retail.lblTip.Text = "请输入扣率范围1-99内的数字";
                return;
            }

            // A zero rate ends the method silently, leaving the grid unchanged.
            if (discount == 0)
                return;
            // Example: input 80 gives 0.8. That rate is validated once against the operator's
            // minimum before any row is written.
            decimal discount1 = DigitUtils.ToDiscount(discount / 100);

            #region
            for (int i = 0; i < retail.dgvMain.Rows.Count; i++)
            {
                DataGridViewRow dgr = retail.dgvMain.Rows[i];
                if (discount1 == 0)
                {
                    retail.lblTip.Text = "折后所有商品的扣率都不能为0";
                    return;
                }
            }
            #endregion
            if (!DiscountValidate(discount1))
            {
                return;
            }
            decimal retailPrice = 0;
            decimal history = 0;
            decimal qty = 0;
            decimal total = 0;
            // For example, a row with retailprice 25 and qty 2 at 0.8 gets price 20 and total 40,
            // whatever its previous discount was.
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                DataGridViewRow dgr = dgv.Rows[i];
                if (dgr.Cells["isgift"].Value.ToString() == "1")
                {
                    continue;
                }
                if (CouponUtility.IsRowUsedExchangeCoupon(dgr, retail))
                {
                    continue;
                }
                discount1 = DigitUtils.ToDiscount(discount / 100);
                retailPrice = DigitUtils.ToPrice(dgr.Cells["retailprice"].Value);
                history = DigitUtils.ToPrice(retailPrice * discount1);
                qty = DigitUtils.ToQty(dgr.Cells["qty"].Value);
                total = DigitUtils.ToTotal(qty * history);
                dgr.Cells["discount"].Value = discount1;
                dgr.Cells["price"].Value = history;
                dgr.Cells["total"].Value = total;
            }

            PerInterface pif = new PerInterface();
            pif.PosScreenOut(ScreenAType.Yishou, retail.TotalInMoney.Text);
            retail.DoChangeGrid();
        }
        /// <summary>
        /// 整单折让扣率
        /// </summary>
        internal static void BillDiscountCalac()
        {
            // This only sets the input mode for the whole-bill rate. It applies the same state
            // check as the other prompts and the whole-bill permission, and does nothing on an
            // empty grid.
            if (RetailVar.RetailCurrState != RetailState.InputDisplay && RetailVar.BuyBackType != BuyBackSteps.WithoutOriginalBill)
            {
                retail.lblTip.Text = "当前状态【整单折让扣率】功能键无效！";
                return;
            }
            if (!Limit.LIMIT_NPOS_ALLBILLDISCOUNT && !retail.Authority(OperatorLimit.LIMIT_NPOS_ALLBILLDISCOUNT))
                return;
            DataGridViewPos da = retail.dgvMain;
            if (retail.dgvMain.RowCount == 0)
            {
                return;
            }
            retail.lblTip.Text = "";
            RetailVar.inputCodeType = InputCodeType.InputRightBillDiscount;
            retail.SetInputDisplay("整单折扣：");
            retail.SetLblTip("请录入折扣");
        }
        /// <summary>
        /// 整单折让金额
        /// </summary>
        internal static void BillTotalCalac()
        {
            // This sets the input mode for a whole-bill amount reduction. It shares its permission
            // flag with the whole-bill rate.
            if (RetailVar.RetailCurrState != RetailState.InputDisplay && RetailVar.BuyBackType != BuyBackSteps.WithoutOriginalBill)
            {
                retail.lblTip.Text = "当前状态【整单折让金额】功能键无效！";
                return;
            }
            if (!Limit.LIMIT_NPOS_ALLBILLDISCOUNT && !retail.Authority(OperatorLimit.LIMIT_NPOS_ALLBILLDISCOUNT))
                return;
            DataGridViewPos da = retail.dgvMain;
            if (retail.dgvMain.RowCount == 0)
            {
                return;
            }
            retail.lblTip.Text = "";
            RetailVar.inputCodeType = InputCodeType.InputRightPrice;
            retail.SetInputDisplay("整单折让：");
            retail.SetLblTip("请录入金额");
        }
        /// <summary>
        /// 手工折扣
        /// </summary>
        internal static void ManulDiscountCalac()
        {
            // Manual price change prompt. It checks state, refuses the weighing-price state, empty
            // grids, gift lines and exchange-coupon lines, and checks permission. In the wholesale
            // state it ends without prompting.
            if (RetailVar.RetailCurrState != RetailState.InputDisplay && RetailVar.BuyBackType != BuyBackSteps.WithoutOriginalBill)
            {
                retail.lblTip.Text = "当前状态【手工改价】功能键无效！";
                return;
            }
            // PriceWeigh already fails the preceding check unless the return type is
            // WithoutOriginalBill. This check refuses it in that case too.
            if (RetailVar.RetailCurrState == RetailState.PriceWeigh)
            {
                retail.lblTip.Text = "当前状态【手工改价】功能键无效！";
                return;
            }
            if (retail.dgvMain.RowCount == 0)
            {
                return;
            }
            DataGridViewPos da = retail.dgvMain;
            DataGridViewRow dr = da.CurrentRow;
            if (dr != null)
            {
                if (dr.Cells["isgift"].Value.ToString() == "1")
                {
                    retail.lblTip.Text = "赠送商品不能修改价格";
                    return;
                }
            }
            if (dr != null && CouponUtility.IsRowUsedExchangeCoupon(dr, retail))
            {
                retail.lblTip.Text = "兑换商品不能更改价格！";
                return;
            }
            if (!Limit.LIMIT_NPOS_CHANGEPRICE && !retail.Authority(OperatorLimit.LIMIT_NPOS_CHANGEPRICE))
                return;
            // The wholesale state is checked only after permission, so the authority prompt may
            // still appear before the method quietly returns.
            if (RetailVar.RetailCurrState == RetailState.Wholesale)
            {
                return;
            }
            retail.lblTip.Text = "";
            TextBoxPos tb = retail.TxbInput();
            RetailVar.inputCodeType = InputCodeType.InputRightDiscount;
            retail.SetInputDisplay("手工改价：");
            retail.SetLblTip("请录入单价");
            retail.DoChangeGrid();
        }
        /// <summary>
        /// 执行手工改价调价
        /// </summary>
        public static void DoManulDiscountCalac()
        {
            TextBoxPos tb = retail.TxbInput();
            DataGridViewPos dgv = retail.dgvMain;
            DataGridViewRow dr = dgv.CurrentRow;
            if (dr != null)
            {
                if (dr.Cells["isgift"].Value.ToString() == "1")
                {
                    retail.lblTip.Text = "赠送商品不能修改价格";
                    return;
                }
            }
            if (dr != null && CouponUtility.IsRowUsedExchangeCoupon(dr, retail))
            {
                retail.lblTip.Text = "兑换商品不能更改价格！";
                return;
            }
            if (retail.dgvMain.RowCount == 0)
            {
                return;
            }
            
            // A typed unit price replaces the current row's price. The discount becomes the new
            // price divided by retailprice; a zero price or a zero retail price is handled
            // specially.
            bool flag = DoBalance.IsPriceNumeric(tb.Text);
            if (!flag) tb.Text = "0";
            decimal tbvalue;
            decimal.TryParse(tb.Text,out tbvalue);
            if (string.IsNullOrEmpty(retail.TxbInput().Text.Trim())) return;
            decimal history = DigitUtils.ToPrice(Convert.ToDecimal(retail.TxbInput().Text));
            decimal qty = DigitUtils.ToQty(dr.Cells["qty"].Value);
            decimal total = DigitUtils.ToTotal(qty * history);
            decimal discount = 1;
            // The ratio is computed only when both prices are positive; otherwise it stays 1. For
            // example, retailprice 20 and a new price 15 give 0.75.
            if (history > 0 && Convert.ToDecimal(dr.Cells["retailprice"].Value) > 0)
            {
                discount = history / Convert.ToDecimal(dr.Cells["retailprice"].Value);
                discount = DigitUtils.ToDiscount(discount);
            }

            // A new price 10 or more times the retail price is refused. For example, retailprice 2
            // and a new price 20 give a ratio of 10, so the change is refused.
            if (discount >= 10)//改为大于等于10，就不做改动
            {
                retail.lblTip.Text = "手工改价后商品扣率不能超过10";
                return;
            }
            if (discount == 0)
            {
                retail.lblTip.Text = "手工改价后商品扣率不能为0";
                return;
            }
            if (!DiscountValidate(discount))
            {
                return;
            }
            // A zero price on a line with a positive retail price gets discount 0 here. The
            // zero-price block further down then sets it to 1.
            if (history == 0 && Convert.ToDecimal(dr.Cells["retailprice"].Value) > 0)//改为0时，扣率为0
            {
                discount = 0;
            }
            #region
            // When the line had no retail price, the typed price becomes its retail price too. The
            // discount stays 1 and retailtotal equals total.
            if (history > 0 && Convert.ToDecimal(dr.Cells["retailprice"].Value) == 0)
            {
                dr.Cells["discount"].Value = discount;
                dr.Cells["retailprice"].Value = history;
                dr.Cells["price"].Value = history;
                dr.Cells["retailtotal"].Value = total;
                dr.Cells["total"].Value = total;
            }
            else
            {
                dr.Cells["discount"].Value = discount;
                dr.Cells["price"].Value = history;
                dr.Cells["total"].Value = total;
            }
            // A zero price zeroes every price and total cell on the row, whichever branch ran
            // above.
            if (history == 0)//价格为0
            {
                dr.Cells["retailprice"].Value = 0;
                dr.Cells["price"].Value = 0;
                dr.Cells["retailtotal"].Value = 0;
                dr.Cells["total"].Value = 0;
                dr.Cells["discount"].Value = 1;//折扣也置1，由于运费
            }
            #endregion
            PerInterface pif = new PerInterface();
            pif.PosScreenOut(ScreenAType.Yishou, retail.TotalInMoney.Text);
            retail.DoChangeGrid();
        }

        /// <summary>
        /// Rejects a discount below UserInfo.SaleMinValue, unless that minimum is 0, which means no
        /// limit. For example, a minimum of 0.7 refuses 0.65 and accepts 0.7. On refusal it shows a
        /// tip and the caller returns before writing.
        /// </summary>
        private static bool DiscountValidate( decimal discount)
        {
            if (UserInfo.SaleMinValue != 0)
            {
                decimal MaxControlDis;
                if (UserInfo.SaleMinValue.ToString().Length > 0)
                {
                    MaxControlDis = Convert.ToDecimal(UserInfo.SaleMinValue);
                    if (discount < MaxControlDis)
                    {
                        retail.lblTip.Text = "更改价格后，折扣小于了您的最小折扣值，不能更改！请确认后再试！";
                        return false;
                    }
                }
            }
            return true; 
        }
        /// <summary>
        /// 单品合计
        /// </summary>
        internal static void Sum() 
        {
            // Totals the bill. It refuses to proceed when day-end closing is ahead of today, or
            // when the day of the latest bill is still open. It then merges identical lines,
            // removes lines whose merged qty is 0, and saves the form data.
            DateTime d = DateTime.Now;
            if (DayBanalcesManager.GetMaxDayBanalcesDate()> d.Date)
            {
                retail.lblTip.Text = string.Format("{0}已经日结，今天不能再做单！", DayBanalcesManager.GetMaxDayBanalcesDate().ToString("yyyy-MM-dd"));
                return;
            }

            // If the latest bill is not from today, that bill's day must already be closed before
            // a new bill can be totalled.
            if (!DayBanalcesManager.MaxBillIsOfDay(DateTime.Now))
            {
                DayBanalcesManager drb = new DayBanalcesManager();
                bool isBank = drb.IsEndofDay(PosSaleBillManager.GetMaxBillDate(DateTime.Now));
                if (!isBank)
                {
                    retail.lblTip.Text = string.Format("{0}没有日结，请先进行日结再操作！", PosSaleBillManager.GetMaxBillDate(DateTime.Now).ToString("yyyy-MM-dd"));
                    return;
                }
            }
            // Unlike the discount keys, the return-without-original-bill case is accepted here
            // only while the state is actually BuyBack.
            if (RetailVar.RetailCurrState != RetailState.InputDisplay && (RetailVar.RetailCurrState != RetailState.BuyBack || RetailVar.BuyBackType != BuyBackSteps.WithoutOriginalBill))
            {
                retail.lblTip.Text = "当前状态【合计】功能键无效！";
                return;
            }

            // Automatic saving is blocked while rows are being merged and removed. It is
            // re-enabled and a save is forced after the merge.
            DataToFile.BlockSaveRetailDataToFile();
            DataGridViewPos dgv = retail.dgvMain;
            //合并行
            for (int k1 = 0; k1 < dgv.RowCount; k1++)
            {
                // Each row in turn becomes a merge target, accumulating qty, retailtotal, total
                // and serials from the identical rows below it.
                DataGridViewRow dr1 = dgv.Rows[k1];
                decimal qty = Convert.ToDecimal(dr1.Cells["qty"].Value);
                decimal retailTotal = Convert.ToDecimal(dr1.Cells["retailtotal"].Value);
                decimal total = Convert.ToDecimal(dr1.Cells["total"].Value);
                string serial = (dr1.Cells["serial"].Value ?? "").ToString();
                // The loop walks backwards, so removing dr2 does not shift the indexes of rows
                // still to be visited.
                for (int j = dgv.RowCount - 1; j > k1; j--)
                {
                    DataGridViewRow dr2 = dgv.Rows[j];

                    // Empty cost prices are set to "0" on both rows, so the batch-cost comparison
                    // below sees comparable values.
                    if (dr2.Cells["goodscostprice"].Value == null || string.IsNullOrEmpty(dr2.Cells["goodscostprice"].Value.ToString()))
                    {
                        dr2.Cells["goodscostprice"].Value = "0";
                    }
                    if (dr1.Cells["goodscostprice"].Value == null || string.IsNullOrEmpty(dr1.Cells["goodscostprice"].Value.ToString()))
                    {
                        dr1.Cells["goodscostprice"].Value = "0";
                    }
                    //价格，折扣，赠送状态，柜组，需要保修单号，串号，备注，券码一样时合并
                    if (dr2.Cells["pid"].Value.Equals(dr1.Cells["pid"].Value)
                        && dr2.Cells["unitid"].Value.Equals(dr1.Cells["unitid"].Value) 
                        && dr2.Cells["retailprice"].Value.Equals(dr1.Cells["retailprice"].Value)
                        && dr2.Cells["discount"].Value.Equals(dr1.Cells["discount"].Value)
                        && (dr2.Cells["itemname"].Value ?? string.Empty).Equals(dr1.Cells["itemname"].Value)
                        && (dr2.Cells["IsGift"].Value ?? string.Empty).Equals(dr1.Cells["IsGift"].Value)
                        && (dr2.Cells["saleeid"].Value ?? "").ToString().Equals((dr1.Cells["saleeid"].Value ?? "").ToString())
                        && (dr2.Cells["goodsnumber"].Value ?? "").Equals(dr1.Cells["goodsnumber"].Value ?? "")
                        && (dr2.Cells["producedate"].Value ?? "").Equals(dr1.Cells["producedate"].Value ?? "")
                        && (dr2.Cells["validdate"].Value ?? "").Equals(dr1.Cells["validdate"].Value ?? "")
                        && (dr2.Cells["billcomment"].Value ?? "").Equals(dr1.Cells["billcomment"].Value ?? "")
                        && (dr2.Cells["couponcode"].Value ?? "").Equals(dr1.Cells["couponcode"].Value ?? "")
                        && ((SysDataCache.costway == CostWay.Batch && SysDataCache.costway == CostWay.Batch && DigitUtils.ToPrice(dr2.Cells["goodscostprice"].Value ?? "0") == DigitUtils.ToPrice(dr1.Cells["goodscostprice"].Value ?? "")) || (SysDataCache.costway != CostWay.Batch)))
                    {
                        // Serial numbers are kept only for serial-tracked products. Non-empty
                        // serials from merged rows are appended with 'я' as the separator.
                        var pid=(dr2.Cells["pid"].Value ?? "").ToString();
                        if (PtypeManager.IfPtypeSerial(pid))
                        {
                            if (!string.IsNullOrEmpty((dr2.Cells["serial"].Value ?? "").ToString()))
                                serial = serial + "я" + (dr2.Cells["serial"].Value ?? "").ToString();
                        }
                        // For example, rows with qty 2 / total 20 and qty 1 / total 10 become one
                        // row with qty 3 / total 30.
                        qty += Convert.ToDecimal(dr2.Cells["qty"].Value);
                        retailTotal += Convert.ToDecimal(dr2.Cells["retailtotal"].Value);
                        total += Convert.ToDecimal(dr2.Cells["total"].Value);
                        dgv.Rows.Remove(dr2);
                    }
                }
                // A sale and a return of the same item can cancel out; for example, qty 1 and qty
                // -1 give 0. The row is then removed and k1 is decremented, so the row that moved
                // into this index is also processed.
                if (qty == 0)
                {
                    dgv.Rows.Remove(dr1);
                    k1--;
                    continue;
                }

                decimal price = Convert.ToDecimal(dr1.Cells["price"].Value);
                decimal retailPrice = Convert.ToDecimal(dr1.Cells["retailprice"].Value);
                // The merged sums are written back. State "0" clears any grouping marker, such as
                // the "G" prefix used by the single-item discount.
                dr1.Cells["serial"].Value = serial;
                dr1.Cells["qty"].Value = qty;
                dr1.Cells["retailtotal"].Value = retailTotal;
                dr1.Cells["total"].Value = total;
                dr1.Cells["state"].Value = "0";
            }
            // Saving resumes. SaveFileData then writes the merged grid.
            DataToFile.AllowSaveRetailDataToFile();
            DataToFile.SaveFileData(retail);
            retail.DoChangeGrid();
        }
        /// <summary>
        /// 串好合并方法
        /// </summary>
        /// <param name="dgv">Dgv</param>
        private static void CombineSerial(DataGridViewPos dgv)
        {
            // Rewrites each row's serial list, dropping the empty entries produced by leading,
            // trailing or doubled separators.
            foreach (DataGridViewRow dgr in dgv.Rows)
            {
                string serial = (dgr.Cells["serial"].Value ?? "").ToString();
                if (string.IsNullOrEmpty(serial))
                {
                    continue;
                }
                // Example: "яAяяB" splits into "", "A", "", "" and "B", and is rebuilt as "AяB".
                string[] serialArr = serial.Split('я');
                StringBuilder sbserial = new StringBuilder();
                foreach (string s in serialArr)
                {
                    if (string.IsNullOrEmpty(s))
                    {
                        continue;
                    }
                    sbserial.AppendFormat(string.Format("{0}я", s));

                }
                dgr.Cells["serial"].Value=sbserial.ToString().TrimEnd('я');
            }
        }
        /// <summary>
        /// Computes the amount removed by rounding off small change and stores it as the form's
        /// PreMoney. Rounding is applied either to each line or to the bill total, as PosConfigInfo
        /// selects. Exchange-coupon lines are excluded.
        /// </summary>
        internal static void DoCaculatePreMoney()
        {
            // During goods weighing, or a tested return, PreMoney is left as it was and nothing is
            // saved.
            if (RetailVar.RetailCurrState == RetailState.WeighGoods) return;
            if (RetailVar.RetailCurrState == RetailState.BuyBack && RetailVar.BuyBackType == BuyBackSteps.OperTested) return;
            decimal cmoney = 0, pmoney = 0;            
            DataGridViewPos dgv = retail.dgvMain;
            for (int i = 0; i < dgv.RowCount; i++)
            {
                DataGridViewRow dr = dgv.Rows[i];
                // Exchange-coupon lines contribute neither to the rounded total nor to the
                // rounding amount.
                if (CouponUtility.IsRowUsedExchangeCoupon(dr, retail))
                {
                    continue;
                }
                decimal rowtotal = DigitUtils.ToTotal(Convert.ToDecimal(dr.Cells["total"].Value));

                decimal rowtotaldis = rowtotal;
                // In per-line mode, each line's rounding difference is added to pmoney. When a cut
                // leaves 0, the whole line total counts as the difference.
                if (PosConfigInfo.canclezerotype == CancleZeroType.CancleAfterEveryGoodTotalAmount)
                {
                    switch (PosConfigInfo.canclezeroway)
                    {
                        case CancleZeroWay.CutWithZero:
                            rowtotaldis = rowtotal;
                            if (rowtotaldis != 0)
                            {
                                pmoney += rowtotal % rowtotaldis;
                            }
                            break;
                        case CancleZeroWay.CutWithOneAfterDot:
                            rowtotaldis = NumberUtils.CutWithN(rowtotal, 1);
                            if (rowtotaldis != 0)
                            {
                                pmoney += rowtotal % rowtotaldis;
                            }
                            else
                            {
                                pmoney += rowtotal;
                            }
                            break;
                        case CancleZeroWay.CutWithTwoAfterDot:
                            rowtotaldis = NumberUtils.CutWithN(rowtotal, 0);
                            if (rowtotaldis != 0)
                            {
                                pmoney += rowtotal % rowtotaldis;
                            }
                            else
                            {
                                pmoney += rowtotal;
                            }
                            break;
                        // For example, 12.35 rounds half away from zero to 12.4, so pmoney gains
                        // -0.05. Rounding up therefore gives a negative amount.
                        case CancleZeroWay.OffWithOneAfterDot:
                            rowtotaldis = decimal.Round(rowtotal, 1, MidpointRounding.AwayFromZero);
                            pmoney += rowtotal - rowtotaldis;
                            break;
                        case CancleZeroWay.OffWithTwoAfterDot:
                            rowtotaldis = decimal.Round(rowtotal, 0, MidpointRounding.AwayFromZero);
                            pmoney += rowtotal - rowtotaldis;
                            break;
                        default:
                            break;
                    }
                }
                cmoney += rowtotaldis;
            }

            // In end-total mode, the rounding is worked out once on the summed total. pmoney is
            // assigned rather than accumulated, so only this figure remains.
            if (PosConfigInfo.canclezerotype == CancleZeroType.CancleEndTotalAmount)
            {
                decimal cmon = 0;
                switch (PosConfigInfo.canclezeroway)
                {
                    case CancleZeroWay.CutWithZero:
                        cmon = cmoney;
                        if (cmon != 0)
                        {
                            pmoney = cmoney % cmon;
                        }
                        break;
                    case CancleZeroWay.CutWithOneAfterDot:
                        cmon = NumberUtils.CutWithN(cmoney, 1);
                        if (cmon != 0)
                        {
                            pmoney = cmoney % cmon;
                        }
                        else if (cmoney < 1)
                        {
                            pmoney = cmoney;
                        }
                        break;
                    case CancleZeroWay.CutWithTwoAfterDot:
                        cmon = NumberUtils.CutWithN(cmoney, 0);
                        if (cmon != 0)
                        {
                            pmoney = cmoney % cmon;
                        }
                        else if (cmoney < 1)
                        {
                            pmoney = cmoney;
                        }
                        break;
                    // With the Off modes, pmoney is the sum minus its rounded value. For example,
                    // 57.24 rounded to one decimal becomes 57.2, so pmoney is 0.04, provided
                    // NumberUtils.Round rounds as decimal.Round does above.
                    case CancleZeroWay.OffWithOneAfterDot:
                        cmon = NumberUtils.Round(cmoney, 1);
                        pmoney = cmoney - cmon;
                        break;
                    case CancleZeroWay.OffWithTwoAfterDot:
                        cmon = NumberUtils.Round(cmoney, 0);
                        pmoney = cmoney - cmon;
                        break;
                    default:
                        break;
                }
                cmoney = cmon;
            }
            // The rounding amount is stored as text on the form and saved with the rest of the
            // form data.
            retail.PreMoney = pmoney.ToString();
            DataToFile.SaveFileData(retail);
        }
    }
}
