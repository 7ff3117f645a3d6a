/*
 * Gates the retail screen's coupon features behind sale state, network status and permission
 * checks, then opens the matching dialog. NewCouponOperator must run first: it stores the
 * RetailForm in a static field, and InputCouponCode later hands a validated coupon to it. Coupon
 * entry refuses type 1 coupons, states other than 2, 4 and 5, and expired dates. The out-stock,
 * back-stock and report actions only open their dialogs. ExecuteCoupon picks a handler by coupon
 * type and shows any failure in a message box.
 */
namespace Calmebex.PosUI
{
    using Calmebex.Enums;
    using Calmebex.MessageBoxForm;
    using Calmebex.PosModel.Coupon;
    using Calmebex.PosUI.Coupon;
    using Calmebex.PosUI.UIHelper;
    using System;
    using System.Windows.Forms;

    internal class CouponOperator
    {
        /// <summary>
        /// Shared by all static members and set only by NewCouponOperator, so it is null until that
        /// call runs.
        /// </summary>
        private static RetailForm retailForm;

        /// <summary>
        /// The cast throws InvalidCastException if the form is not a RetailForm.
        /// </summary>
        internal static void NewCouponOperator(Form form)
        {
            retailForm = (RetailForm) form;
        }

        internal static void InputCouponCode()
        {
            // Entry is blocked while printing the receipt, getting goods status or while payment
            // is suspended.
            if ((RetailVar.RetailCurrState == RetailState.InPrnReceipt) || (RetailVar.RetailCurrState == RetailState.GetGoodsStatus) || (RetailVar.RetailCurrState == RetailState.PaySusspend))
            {
                ExtMessageBox.Show("该功能键在当前状态下无效！");
            }
            else if (Calmebex.AppUtils.NetWork.SystemNetWorkStatus != NetWorkStatus.Online)
            {
                MainFormMessager.ShowTips("单机模式下不能使用优惠券！");
            }
            else if (!UIHelper.Limit.LIMIT_POS_COUPON)
            {
                MainFormMessager.ShowTips("没有使用优惠券的权限！");
            }
            else
            {
                CouponCodeInput input = new CouponCodeInput();
                if (input.ShowDialog() == DialogResult.OK)
                {
                    CouponCodeInfo codeInfo = input.CodeInfo;
                    // Type 1 coupons are turned away here and pointed to settlement instead.
                    if (codeInfo.CouponType == 1)
                    {
                        ExtMessageBox.Show("代金券请在结算时使用！");
                    }
                    else if ((codeInfo.State != 2) && (codeInfo.State != 4) && (codeInfo.State != 5))
                    {
                        ExtMessageBox.Show("该优惠券编码状态错误，不能使用！");
                    }
                    else
                    {
                        // When InValidType is not 1, the expiry is converted to UTC and shifted
                        // forward eight hours before the check. When it is 1, the stored value is
                        // compared as it is.
                        if (codeInfo.InValidType != 1)
                        {
                            codeInfo.InValidDate = codeInfo.InValidDate.ToUniversalTime().AddHours(8.0);
                        }
                        // The comparison is against midnight today, so a coupon expiring today is
                        // still accepted and one dated yesterday is refused.
                        if (codeInfo.InValidDate < DateTime.Today)
                        {
                            ExtMessageBox.Show("该券已过期,不能使用！");
                        }
                        else
                        {
                            retailForm.ExecuteCoupon(codeInfo);
                        }
                    }
                }
            }
        }

        internal static void ShowCouponOutStock()
        {
            if (Calmebex.AppUtils.NetWork.SystemNetWorkStatus != NetWorkStatus.Online)
            {
                MainFormMessager.ShowTips("单机模式下不能使用优惠券出库！");
            }
            else if (UIHelper.Limit.LIMIT_POS_COUPON_SALEBILL)
            {
                CouponOutStock stock = new CouponOutStock();
                stock.ShowDialog();
            }
            else
            {
                MainFormMessager.ShowTips("您无操作此业务的权限，请确认后再试！");
            }
        }

        internal static void ShowCouponBackStock()
        {
            // Back-stock is refused only in the InputDisplay state; out-stock and report query
            // have no state check.
            if (RetailVar.RetailCurrState == RetailState.InputDisplay)
            {
                MainFormMessager.ShowTips("该功能键在当前状态下无效！");
            }
            else if (Calmebex.AppUtils.NetWork.SystemNetWorkStatus != NetWorkStatus.Online)
            {
                MainFormMessager.ShowTips("单机模式下不能使用优惠券退库！");
            }
            else if (UIHelper.Limit.LIMIT_POS_COUPON_SALEBACKBILL)
            {
                CouponBackStock stock = new CouponBackStock();
                stock.ShowDialog();
            }
            else
            {
                MainFormMessager.ShowTips("您无操作此业务的权限，请确认后再试！");
            }
        }

        internal static void ShowCouponReportQuery()
        {
            if (Calmebex.AppUtils.NetWork.SystemNetWorkStatus != NetWorkStatus.Online)
            {
                MainFormMessager.ShowTips("单机模式下不能使用优惠券报表查询！");
            }
            else if (!UIHelper.Limit.LIMIT_POS_COUPON_REPORT)
            {
                MainFormMessager.ShowTips("没有优惠券报表查询的权限！");
            }
            else
            {
                CouponReportQuery query = new CouponReportQuery();
                query.ShowDialog();
            }
        }

        /// <summary>
        /// Maps type 2 to the discount handler and type 3 to the exchange handler, both bound to
        /// the stored retail form.
        /// </summary>
        protected static void ExecuteCoupon(CouponCodeInfo codeInfo)
        {
            ICouponHandler handler = null;
            switch (codeInfo.CouponType)
            {
                case 2:
                    handler = new DiscountCouponHandler(retailForm, codeInfo);
                    break;

                case 3:
                    handler = new ExchangeCouponHandler(retailForm, codeInfo);
                    break;
            }
            // Any exception from the handler context is caught and its message shown, so a failed
            // coupon does not reach the caller.
            try
            {
                new CouponHandlerContext(handler).Execute();
            }
            catch (Exception exception)
            {
                ExtMessageBox.Show(exception.Message);
            }
        }
    }
}
