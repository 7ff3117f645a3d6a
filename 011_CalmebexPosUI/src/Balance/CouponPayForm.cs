/*
 * Runs a coupon payment dialog at checkout. The constructor records the amounts and the owning
 * balance form. Confirm, by button or Enter, looks up the scanned code through CouponWebService
 * and checks its type, state, expiry, applicable products and minimum spend. It then lets
 * PriceCouponHandler apply the coupon and keeps the payer's result in Result. Cancel or Esc only
 * closes the form.
 */
using ZalneVio.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosModel.Coupon;
using Calmebex.PosUI.Coupon;
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI.Balance
{
    public partial class CouponPayForm : PayForm
    {
        /// <summary>
        /// payMoney holds the amount net of preMoney, set once in the constructor and read by the
        /// confirm checks.
        /// </summary>
        decimal payMoney = 0;
        decimal preMoney = 0;
        BalanceForm balanceForm = null;
         
        public CouponPayForm(decimal waitMoney, decimal payMoney,decimal preMoney , BalanceForm form)
        {
            InitializeComponent();
            //使用注册
            HotKeyRegister.RegisterHotKey(Keys.Escape, () => BtnCancel_LinkClicked(null, null));
            // Both hotkeys pass nulls, which is harmless because neither handler reads its
            // arguments.
            HotKeyRegister.RegisterHotKey(Keys.Enter, () => BtnConfirm_LinkClicked(null, null));//注册回车键（确定操作）
             
            // For example, payMoney 100 with preMoney 20 stores 80 here and 20 in preMoney.
            this.payMoney = payMoney - preMoney;
            this.preMoney = preMoney;
            this.balanceForm = form;
            this.TxtWaitPayBox.Text = DigitUtils.ToTotalText(waitMoney);
            this.ActiveControl = this.TxtPayCode;
            this.TxtPayCode.Focus();
        }

        //确定
        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The amount is read back from the box's text, so it depends on the text written by
            // DigitUtils.ToTotalText parsing as a decimal.
            decimal waitPayMoney = Convert.ToDecimal(this.TxtWaitPayBox.Text);
            if (waitPayMoney <= 0)
            {
                ExtMessageBox.Show("代收金额为0,不能使用优惠券！");
                return;
            }
            if (string.IsNullOrEmpty(this.TxtPayCode.Text))
            {
                ExtMessageBox.Show("请录入优惠条码！");
                return;
            }

            decimal couponMoney = 0;
            // A null result is the only lookup failure handled here; it clears the code so the
            // next scan starts fresh.
            CouponCodeInfo codeInfo = CouponWebService.GetCodeInfo(this.TxtPayCode.Text.Trim(), 0);
            if (codeInfo == null)
            {
                ExtMessageBox.Show("获取券编码信息失败！");
                this.TxtPayCode.Text = "";
                return;
            }
            if (codeInfo.CouponType != 1)
            { 
                ExtMessageBox.Show("结算时只能使用代金券！");
                this.TxtPayCode.Text = "";
                return;
            }
            // Only states 2, 4 and 5 are accepted; any other value rejects the code.
            if (codeInfo.State != 2 && codeInfo.State != 4 && codeInfo.State != 5)
            {
                ExtMessageBox.Show("该优惠券编码状态错误，不能使用！");
                this.TxtPayCode.Text = "";
                return;
            }
          
            if (codeInfo.InValidType != 1)
            {
                // For any other InValidType, the date is shifted to UTC plus eight hours before
                // the expiry test.
                codeInfo.InValidDate = codeInfo.InValidDate.ToUniversalTime().AddHours(8);
            }

            // Only the date part of today is compared, so a coupon expiring today still passes.
            if (codeInfo.InValidDate < DateTime.Today)
            {
                ExtMessageBox.Show("该券已过期,不能使用！");
                this.TxtPayCode.Text = "";
                return;
            }

            //适用商品编号为00000时，表示所有商品
            bool b = false;
            // With no retail form or no rows, b stays false and the coupon is rejected below
            // unless the minimum check fails first.
            if (BalanceForm.Retail != null && BalanceForm.Retail.dgvMain.RowCount > 0)
            {
                DataGridViewPos dgv = BalanceForm.Retail.dgvMain;
                List<SuitePType> suits = codeInfo.SuitePtypes;

                if (suits != null && suits.Count == 1 && suits[0].PTypeID == "00000")
                {
                    // A single "00000" entry makes the whole net amount eligible, with no per-row
                    // sum.
                    couponMoney = payMoney;
                    b = true;
                }
                else if (suits != null)
                {
                    // Each row is checked against the suite entries, and the first match adds that
                    // row's total.
                    for (int i = 0; i < dgv.RowCount; i++)
                    {
                        foreach (SuitePType suitePType in suits)
                        {
                            if (PtypeManager.IsApplyPtype(dgv.Rows[i].Cells["pid"].Value.ToString(), suitePType.PTypeID))
                            {
                                couponMoney += Convert.ToDecimal(dgv.Rows[i].Cells["total"].Value);
                                b = true;
                                break;
                            }
                        }
                    }
                }
            }

            // MoneyType 2 measures the minimum against the gross amount; with 80 net and 20 pre,
            // the limit is 100.
            decimal limitMoney = payMoney;
            if (codeInfo.MoneyType == 2)
            {
                limitMoney = payMoney + preMoney;
            }
            else
            {
                // This runs before the minimum checks, so CanPre stays false even when the coupon
                // is then rejected.
                this.balanceForm.CanPre = false; 
            }

            if (codeInfo.MinMoney > limitMoney)
            {
                ExtMessageBox.Show("该券不满足最低金额使用条件,不能使用！");
                this.TxtPayCode.Text = "";
                return;
            }
            else if (codeInfo.MinMoney > couponMoney || b == false)
            {
                ExtMessageBox.Show("该券不满足适用商品使用条件,不能使用！");
                this.TxtPayCode.Text = "";
                return;
            }

            // Labels are filled before the handler runs, so they keep the coupon details if it
            // throws.
            this.LabelCouponCode.Text = codeInfo.CouponCode;
            this.LabelCouponDiscount.Text = codeInfo.CouponValue.ToString();
            this.LabelCouponType.Text = "代金券";
            try
            {
                ICouponHandler couponHandler = new PriceCouponHandler(RetailVar.TargetForm as RetailForm, codeInfo);
                couponHandler.Execute();
                //计算代收金额
                IPayer payer = couponHandler as IPayer;
                decimal money = Convert.ToDecimal(this.TxtWaitPayBox.Text);
                // A positive CouponValue overrides VipTotal, and Money is capped at the amount
                // shown as waiting; 120 against 100 waiting becomes 100.
                Result = payer.GetPayResult();
                //如果代金券金额大于0,则以代金券金额为准
                if (codeInfo.CouponValue > 0)
                {
                    Result.VipTotal = codeInfo.CouponValue;
                }

                if (Result.Money > money)
                {
                    Result.Money = money;
                }
            }
            catch (Exception ex)
            {
                // On failure the state label is left unchanged and the form stays open for another
                // try.
                ExtMessageBox.Show(ex.Message);
                return;
            }
            this.LabelState.Text = "支付成功！";
            this.LabelState.ForeColor = Color.LightGreen;
            DelayClose();
        }

        //取消
        private void BtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
        }
    }
}
