/*
 * Static helpers that keep the retail form's coupon state consistent and turn coupons into payment
 * records. The state is the CouponCodes list, the comma-joined CouponCode string, the CouponNote
 * label and the discount handler with its flag. Loading a bill looks up each stored code through
 * CouponWebService and re-registers a discount handler. Loading and removing both rebuild the
 * joined string and the label from the list. Exchange-coupon rows are recognised by the marks
 * ExchangeCouponHandler writes, and they are grouped into one coupon payment per code. For
 * returns, the original payment accounts are split into coupon accounts and all the others by
 * comparing their pay-style text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosModel.Coupon;

namespace Calmebex.PosUI.Coupon
{
    /// <summary>
    /// 优惠券公共方法
    /// </summary>
    public static class CouponUtility
    {
        /// <summary>
        /// 行是否为兑换券兑换的商品
        /// </summary>
        public static bool IsRowUsedExchangeCoupon(DataGridViewRow row, RetailForm ui)
        {
            // A row counts only when it has a coupon code and its price source equals the exchange
            // marker, so a row with a code but any other price source returns false.
            if (row == null)
                return false;
            string code = (row.Cells["couponcode"].Value ?? string.Empty).ToString();
            if (string.IsNullOrEmpty(code))
                return false;
            return (row.Cells["pricesource"].Value ?? string.Empty).ToString() == ExchangeCouponHandler.PriceSource;
        }

        /// <summary>
        /// 单据已使用折扣券时，对新增行使用折扣券；失败返回false
        /// </summary>
        public static bool RowUseDiscountCoupon(DataGridViewRow row, RetailForm ui)
        {
            // When no discount coupon is active there is nothing to apply, so this reports success
            // and callers can treat it the same as a successful apply.
            if (!ui.IfDiscountCoupon || ui.DiscountCouponHandler == null)
                return true;
            // Any exception from the handler becomes false, and its message is not passed on to
            // the caller.
            try
            {
                ui.DiscountCouponHandler.Execute(row);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 本单使用的优惠券编码，以逗号分隔
        /// </summary>
        public static string JoinCouponCodes(RetailForm ui)
        {
            // A null or empty list yields an empty string, which the callers use to clear the
            // coupon note.
            if (ui.CouponCodes == null || ui.CouponCodes.Count == 0)
                return string.Empty;
            List<string> codes = new List<string>();
            foreach (CouponCodeInfo info in ui.CouponCodes)
                codes.Add(info.CouponCode);
            // For example, codes A1 and B2 give "A1,B2". Duplicate codes in the list are kept.
            return string.Join(",", codes.ToArray());
        }

        /// <summary>
        /// 载入单据（挂单、异常恢复）时恢复其使用的优惠券；获取失败的券不载入
        /// </summary>
        public static void LoadCouponCodeInfo(RetailForm ui, BillIndex bill)
        {
            // The previous bill's coupons and discount handler are cleared first so they cannot
            // carry over into the bill being loaded.
            ui.CouponCodes.Clear();
            ui.IfDiscountCoupon = false;
            ui.DiscountCouponHandler = null;
            if (bill == null || string.IsNullOrEmpty(bill.CouponCode))
            {
                ui.CouponCode = string.Empty;
                ui.CouponNote.Text = string.Empty;
                return;
            }
            // RemoveEmptyEntries means "A1,,B2," causes only two lookups.
            foreach (string code in bill.CouponCode.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Each code is one server call with type 0 (use). A null result, from a failed
                // call or an unknown code, skips that code, so the restored bill can hold fewer
                // coupons than were stored.
                CouponCodeInfo info = CouponWebService.GetCodeInfo(code, 0);
                if (info == null)
                    continue;
                ui.CouponCodes.Add(info);
                // If several discount coupons are loaded, the handler for the last one is the one
                // that remains.
                if (info.CouponType == (int)CouponType.DISCOUNT_COUPON)
                {
                    ui.DiscountCouponHandler = new DiscountCouponHandler(ui, info);
                    ui.IfDiscountCoupon = true;
                }
            }
            // The string is rebuilt from the loaded list rather than from bill.CouponCode, so
            // skipped codes also disappear from the note.
            ui.CouponCode = JoinCouponCodes(ui);
            ui.CouponNote.Text = string.IsNullOrEmpty(ui.CouponCode) ? string.Empty : "优惠券：" + ui.CouponCode;
        }

        /// <summary>
        /// 取消结算时去掉结算中加入的某类优惠券（1 代金券）
        /// </summary>
        public static void RemoveCouponCode(RetailForm ui, int couponType)
        {
            if (ui == null || ui.CouponCodes == null)
                return;
            // Every coupon of the given type is removed, not just the most recent one.
            ui.CouponCodes.RemoveAll(c => c.CouponType == couponType);
            ui.CouponCode = JoinCouponCodes(ui);
            ui.CouponNote.Text = string.IsNullOrEmpty(ui.CouponCode) ? string.Empty : "优惠券：" + ui.CouponCode;
        }

        /// <summary>
        /// 兑换商品行由兑换券支付：每张兑换券一条收款，金额为其兑换商品行金额
        /// </summary>
        public static List<BalanceResult> GenExchargeCouponMulAtype(RetailForm ui)
        {
            if (ui == null)
                return null;
            List<BalanceResult> results = new List<BalanceResult>();
            foreach (DataGridViewRow row in ui.dgvMain.Rows)
            {
                if (!IsRowUsedExchangeCoupon(row, ui))
                    continue;
                string code = row.Cells["couponcode"].Value.ToString();
                // A null total counts as 0. Each row is rounded with ToTotal before it is added to
                // the sum.
                decimal total = DigitUtils.ToTotal(Convert.ToDecimal(row.Cells["total"].Value ?? 0));
                // Rows are grouped by coupon code held in ReMark. For example, two rows for code X
                // with totals 12.50 and 7.50 give one result with Money 20.00.
                BalanceResult result = results.Find(r => r.ReMark == code);
                if (result == null)
                {
                    // The payment goes to the configured coupon account and starts at 0 before the
                    // row totals are added.
                    result = NewCouponResult(PosConfigInfo.CouponMoneyID, code, 0);
                    results.Add(result);
                }
                result.Money += total;
            }
            // This returns null rather than an empty list when no exchange rows exist, so callers
            // must check for null.
            return results.Count == 0 ? null : results;
        }

        /// <summary>
        /// 退货：原单的优惠券收款按原金额冲回
        /// </summary>
        public static List<BalanceResult> GenPriceCouponMulAtype(List<PosPayAccount> accounts)
        {
            if (accounts == null)
                return null;
            // Coupon accounts are recognised by text, so an account's PayStyle must match the
            // enum's description exactly.
            string couponText = EnumDescription.GetFieldText(PayStyle.Coupon);
            List<BalanceResult> results = new List<BalanceResult>();
            foreach (PosPayAccount account in accounts)
            {
                if (account.PayStyle != couponText)
                    continue;
                // The account comment is carried into ReMark, and the stored amount is used
                // unchanged.
                results.Add(NewCouponResult(account.atypeID, account.Comment, account.atotal));
            }
            return results.Count == 0 ? null : results;
        }

        /// <summary>
        /// 按原单退货：除优惠券外的原单收款方式按原金额退回
        /// </summary>
        public static List<BalanceResult> BackGenPriceMulAtype(List<PosPayAccount> accounts)
        {
            if (accounts == null)
                return null;
            string couponText = EnumDescription.GetFieldText(PayStyle.Coupon);
            List<BalanceResult> results = new List<BalanceResult>();
            foreach (PosPayAccount account in accounts)
            {
                // This is the complement of GenPriceCouponMulAtype: between the two methods, every
                // account lands in exactly one list.
                if (account.PayStyle == couponText)
                    continue;
                BalanceResult result = new BalanceResult();
                result.ID = Guid.NewGuid();
                // A name that matches no enum text maps to PayStyle.None, while STyleName still
                // keeps the original text.
                result.Style = GetPayStyle(account.PayStyle);
                result.STyleName = account.PayStyle;
                result.ATypeID = account.atypeID;
                result.Money = account.atotal;
                result.ReMark = account.Comment;
                result.VipCardId = account.vipcardID;
                results.Add(result);
            }
            return results.Count == 0 ? null : results;
        }

        /// <summary>
        /// Shared builder for coupon payments. Each call gets a new Guid.
        /// </summary>
        private static BalanceResult NewCouponResult(int atypeId, string code, decimal money)
        {
            BalanceResult result = new BalanceResult();
            result.ID = Guid.NewGuid();
            result.Style = PayStyle.Coupon;
            result.STyleName = EnumDescription.GetFieldText(PayStyle.Coupon);
            result.ATypeID = atypeId;
            result.Money = money;
            result.ReMark = code;
            return result;
        }

        /// <summary>
        /// 收款方式名称对应的PayStyle
        /// </summary>
        private static PayStyle GetPayStyle(string styleName)
        {
            // Linear scan over all enum values. If two values share the same text, the first one
            // wins.
            foreach (PayStyle style in Enum.GetValues(typeof(PayStyle)))
            {
                if (EnumDescription.GetFieldText(style) == styleName)
                    return style;
            }
            return PayStyle.None;
        }
    }
}
