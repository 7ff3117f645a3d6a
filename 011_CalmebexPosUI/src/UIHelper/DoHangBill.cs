/*
 * Suspends ("hangs") the current retail sale, or recalls a hung one, by driving the RetailForm
 * that NewDoHangBill stores in a shared static field. NewDoHangBill must therefore run before
 * HangBill, because that field starts as null. HangBill first checks the permission flag, the
 * retail state and whether coupons are present. If the grid has rows, it saves the bill with
 * SaveBill(1) and opens a fresh bill. If the grid is empty, it shows HangBillsForm and loads the
 * chosen bill together with its coupon and member data. Every exit either sets a follow-up state
 * or writes a reason to lblTip.
 */
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.Enums;
using Calmebex.AppUtils;

namespace Calmebex.PosUI.UIHelper
{
    public class DoHangBill
    {
        /// <summary>
        /// Shared by every static call here, and null until NewDoHangBill assigns it.
        /// </summary>
        public static RetailForm retailFrom = null;

        #region 挂单

        /// <summary>
        /// 设置零售窗体
        /// </summary>
        /// <param name="retail"></param>
        internal static void NewDoHangBill(RetailForm retail)
        {
            retailFrom = retail;
        }

        public static void HangBill()
        {
            if (!Limit.LIMIT_NPOS_STOPBILL)
            { 
               retailFrom.lblTip.Text = "无权限进行挂单操作"; 
               return; 
            }

            // An idle register is moved to InputDisplay first, so hanging from Wait is allowed;
            // after that, only InputDisplay or StationPromotion pass.
            if (RetailVar.RetailCurrState == RetailState.Wait) RetailVar.SetRetailCurrState(RetailState.InputDisplay);
            if (RetailVar.RetailCurrState != RetailState.InputDisplay && RetailVar.RetailCurrState != RetailState.StationPromotion) { retailFrom.lblTip.Text = "当前状态下,挂单操作无效！"; return; }

            //判断，如果存在优惠券，给出错误提示
            if (retailFrom.CouponCodes != null && retailFrom.CouponCodes.Count > 0)
            {
                retailFrom.lblTip.Text = "当前单据包含优惠券信息，无法进行挂单操作";
                return;
            }

            // The state is set before any bill work, so each later failure path has to reset it.
            RetailVar.SetRetailCurrState(RetailState.挂单);

            // The same argument 1 is passed to SaveBill, so this list and the save refer to the
            // same kind of bill.
            RetailVar.HangBills = PosSaleBillManager.GetBills(1);

            if (retailFrom.dgvMain.Rows.Count == 0 && RetailVar.HangBills.Count == 0)
            {
                retailFrom.lblTip.Text = "无商品挂过单！"; RetailVar.SetRetailCurrState(RetailState.Wait); 
                return;
            }

            if (retailFrom.dgvMain.Rows.Count > 0)//有商品挂单
            {
                int count = RetailVar.HangBills.Count;

                // A nonzero posBillNumberID takes one off the count. For example, with a limit of
                // 5, five hung bills and a nonzero ID, the count is 4 and the hang goes ahead.
                if (RetailVar.posBillNumberID != 0)
                    count--;

                if (count >= PosComSysdataCache.MAXHangBillCount)
                {
                    RetailVar.SetRetailCurrState(RetailState.InputDisplay);
                    retailFrom.lblTip.Text = "当前挂单数已经达到最大挂单数，无法进行挂单操作";
                    return;
                }

                //保存小票
                string strError;
                if (RetailVar.posBillNumberID == 0)
                {
                    strError = retailFrom.SaveBill(1);
                    // Failure is detected only by this exact message text; any other returned
                    // string is treated as success.
                    if (strError == "保存小票失败！" ) {
                        retailFrom.lblTip.Text = "挂单失败";
                        RetailVar.SetRetailCurrState(RetailState.InputDisplay);
                        return;
                    }
                }
                else
                {
                    strError = retailFrom.SaveBill(1);
                    if (strError == "保存小票失败！" )
                    {
                        retailFrom.lblTip.Text = "挂单失败";
                        RetailVar.SetRetailCurrState(RetailState.InputDisplay);
                        return;
                    }
                }

                //加载所有挂单
                RetailVar.HangBills = PosSaleBillManager.GetBills(1);
                // After saving, the list has already been reloaded; the form is then reset and its
                // salesman defaults to the logged-in user.
                retailFrom.NewBill();
                retailFrom.LastSelectedSaleMan = new PosModel.Selector.SaleMan() { saleeid = UserInfo.EID.ToString(), fullname = UserInfo.FullName, usercode = UserInfo.UserCode };
                retailFrom.DoChangeGrid();
                return;
            }
            else //无商品挂单 能否调出单据。。有则调出，无则不调
            {
                // Both the grid and the hung list are empty, so there is nothing to recall; only
                // the grid view is refreshed.
                if (RetailVar.HangBills.Count < 1) {  retailFrom.DoChangeGrid(); return; }
                HangBillsForm gform = new HangBillsForm();

                DialogResult dr = gform.ShowDialog();
                if (dr == DialogResult.Cancel || gform.SelectBillIndex == null)
                {
                    retailFrom.RefreshUI();
                    return;
                }

                retailFrom.RefreshUI();
                // A recalled bill that carries a coupon code may only be loaded while the network
                // is online.
                if (!string.IsNullOrEmpty(gform.SelectBillIndex.CouponCode) && NetWork.SystemNetWorkStatus != NetWorkStatus.Online)
                {
                    retailFrom.lblTip.Text = "此单使用了优惠券信息，不允许单机模式调入此单据，请确认后再试！";
                    retailFrom.CouponNote.Text = string.Empty;
                    RetailVar.SetRetailCurrState(RetailState.Wait);
                    return;
                }

                retailFrom.DoLoadBill(gform.SelectBillIndex);

                // Coupon info is loaded after DoLoadBill, onto the bill that call has just put on
                // the form.
                Coupon.CouponUtility.LoadCouponCodeInfo(retailFrom,gform.SelectBillIndex);

                // The outcome of member lookup is read from RetailVar.GetVipSuccess after both
                // load calls.
                if (RetailVar.GetVipSuccess)
                {
                    // If the bill has a coupon code but no coupons came back, the loaded bill is
                    // discarded through NewBill.
                    if (!string.IsNullOrEmpty(gform.SelectBillIndex.CouponCode) && (retailFrom.CouponCodes == null || retailFrom.CouponCodes.Count == 0))
                    {
                        retailFrom.NewBill();
                        retailFrom.lblTip.Text = "优惠券信息获取失败，加载挂单失败";
                        retailFrom.CouponNote.Text = string.Empty;
                        RetailVar.SetRetailCurrState(RetailState.Wait);
                    }
                    else
                    {
                        RetailVar.perInterface.PosScreenOut(Peripheral.ScreenAType.商品总金额, gform.SelectBillIndex.TotalInMoney.ToString("0.00"));

                        // The label shows the hung count minus one. For example, 3 gives "挂单2" and
                        // 1 gives an empty label.
                        if (RetailVar.HangBills.Count - 1 == 0) retailFrom.HangCount.Text = ""; else retailFrom.HangCount.Text = string.Format("挂单{0}", RetailVar.HangBills.Count - 1);
                        if (RetailVar.PromoRuleId > 0)
                            RetailVar.SetRetailCurrState(RetailState.StationPromotion);
                        else
                            RetailVar.SetRetailCurrState(RetailState.InputDisplay);
                    }

                }
                else
                {
                    retailFrom.lblTip.Text = "会员卡信息获取失败，加载挂单失败"; RetailVar.SetRetailCurrState(RetailState.Wait);
                }

                // Reached on every recall path that did not return earlier, so the grid is redrawn
                // whatever the outcome.
                retailFrom.DoChangeGrid();
            }
        }
        /// <summary>
        /// 获取挂单单据数量
        /// </summary>
        /// <returns></returns>
        public static string GetHangBillCount()
        {
            // Passes the count through from PosSaleBillManager unchanged, as a string.
            return PosSaleBillManager.GetHangBillCount();
        }
        #endregion
    }
}
