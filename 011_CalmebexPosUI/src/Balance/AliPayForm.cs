/*
 * Takes an Alipay face-to-face barcode payment for part of a bill. The constructor shows the
 * pending and payment amounts and puts focus in the code box. Confirm checks the amount and the
 * scanned code, builds a BalanceResult and a trade request, and calls tradePay synchronously. The
 * outcome then goes to ReturnPayResult. The flag field blocks re-entry from the moment confirm
 * starts until a failure resets it, and cancel uses the same flag together with Result to refuse
 * closing after a successful payment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Com.Alipay;
using Com.Alipay.Business;
using Com.Alipay.Domain;
using Com.Alipay.Model;

namespace Calmebex.PosUI.Balance
{
    /// <summary>
    /// 描述：支付宝当面付条码支付
    /// </summary>
    public partial class AliPayForm : PayForm
    {
        /// <summary>
        /// Built once per form instance from the static AliPay.Config values; both the trade and
        /// the cancel below go through this one client.
        /// </summary>
        private IAlipayTradeService serviceClient
            = F2FBiz.CreateClientInstance(AliPay.Config.serverUrl, AliPay.Config.appId, AliPay.Config.merchant_private_key,
            AliPay.Config.version, AliPay.Config.sign_type, AliPay.Config.alipay_public_key, AliPay.Config.charset);

        /// <summary>
        /// 防止重复提交：1 表示正在支付或已支付成功
        /// </summary>
        private int flag = 0;

        public AliPayForm(decimal waitMoney, decimal payMoney)
        {
            InitializeComponent();
            // Both hotkeys call the link handlers with null sender and args, so those handlers
            // must not read their parameters.
            HotKeyRegister.RegisterHotKey(Keys.Escape, new HotKeyMethod(() => BtnCancel_LinkClicked(null, null)));
            HotKeyRegister.RegisterHotKey(Keys.Enter, new HotKeyMethod(() => BtnConfirm_LinkClicked(null, null)));

            this.TxtWaitPayBox.Text = DigitUtils.ToTotalText(waitMoney);
            this.TxtPayMoneyBox.Text = DigitUtils.ToTotalText(payMoney);
            // Set before the TextChanged handler is attached, so filling the initial text above
            // does not raise OnPayMoney_TextChanged.
            OldPayMoneyText = DigitUtils.ToTotalText(payMoney);
            this.TxtPayMoneyBox.TextChanged += new EventHandler(OnPayMoney_TextChanged);
            this.TxtPayCode.Focus();
            // ActiveControl is set as well as Focus so the scanner's input lands in the code box
            // once the form is shown.
            this.ActiveControl = this.TxtPayCode;
        }

        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Set to 1 before any check so a repeated Enter or click returns at once; each
            // validation failure below puts it back to 0.
            if (flag != 0) return;
            flag = 1;
            decimal money;
            // An unparsable entry leaves money at 0, so it is caught by the "enter amount" check
            // below.
            decimal.TryParse(this.TxtPayMoneyBox.Text, out money);
            decimal waitMoney;
            decimal.TryParse(this.TxtWaitPayBox.Text, out waitMoney);
            if (money == 0)
            {
                ShowErrorMessage("请输入收款金额！");
                flag = 0;
                return;
            }
            // With 50.00 pending, an entry of 60.00 is rejected here.
            if (money > waitMoney)
            {
                ShowErrorMessage("收款金额不能超过待收金额！");
                flag = 0;
                return;
            }
            if (string.IsNullOrEmpty(this.TxtPayCode.Text.Trim()))
            {
                ShowErrorMessage("请扫描支付条码！");
                flag = 0;
                return;
            }

            // Built before the trade so ReturnPayResult can write the trade number into ReMark on
            // success; it is set back to null on failure.
            Result = new BalanceResult()
            {
                ATypeID = PosConfigInfo.AlipayID,
                Money = money,
                Style = PayStyle.Alipay,
                STyleName = EnumDescription.GetFieldText(PayStyle.Alipay),
                ReMark = "刷卡/扫码",
                CanReplace = false,
                VipCardId = -1
            };
            AlipayTradePayContentBuilder builder = new AlipayTradePayContentBuilder
            {
                out_trade_no = PosConfigInfo.ID.ToString() + DateTime.Now.ToString("yyyyMMddHHmmssfff"),
                scene = "bar_code",
                auth_code = this.TxtPayCode.Text.Trim(),
                total_amount = DigitUtils.ToTotalText(money),
                subject = PosConfigInfo.FullName,
                operator_id = UserInfo.UserCode,
                store_id = PosConfigInfo.UserCode
            };
            LabelState.Text = "支付中...";
            // Forces the label to repaint now, because tradePay blocks the UI thread until it
            // returns.
            LabelState.Refresh();
            AlipayF2FPayResult payResult = serviceClient.tradePay(builder);
            // SUCCESS and FAILED are final; any other status is treated as unknown and the order
            // is cancelled before reporting failure.
            switch (payResult.Status)
            {
                case ResultEnum.SUCCESS:
                    ReturnPayResult(true, builder.out_trade_no);
                    break;
                case ResultEnum.FAILED:
                    Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【支付宝】支付失败，商户号：【" + builder.out_trade_no + "】" + payResult.response);
                    ReturnPayResult(false, builder.out_trade_no);
                    break;
                default:
                    //结果未知时撤销订单，避免重复扣款
                    serviceClient.tradeCancel(builder.out_trade_no);
                    Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【支付宝】支付结果未知，已撤销，商户号：【" + builder.out_trade_no + "】");
                    ReturnPayResult(false, builder.out_trade_no);
                    break;
            }
        }

        /// <summary>
        /// On success, flag stays 1 and cancel is disabled, so neither confirm nor cancel acts
        /// again. The trade number also replaces the "刷卡/扫码" remark. On failure, the flag is reset,
        /// Result is dropped and the code box is cleared for a rescan.
        /// </summary>
        public void ReturnPayResult(bool result, string _out_trade_no)
        {
            if (result)
            {
                flag = 1;
                LabelState.Text = "支付成功！";
                LabelState.ForeColor = Color.LightGreen;
                BtnCancel.Enabled = false;
                Result.ReMark = _out_trade_no;
                DelayClose();
                Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【支付宝】支付成功，商户号：【" + _out_trade_no + "】");
            }
            else
            {
                flag = 0;
                LabelState.Text = "支付失败！";
                LabelState.ForeColor = Color.Red;
                BtnCancel.Enabled = true;
                Result = null;
                this.TxtPayCode.Text = string.Empty;
                this.TxtPayCode.Focus();
            }
        }

        private void BtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Closing is refused while flag is 1 and Result is held, which is the case after a
            // successful payment; after a failure both are reset and the form closes with no
            // result.
            if (flag != 0 && Result != null)
                return;
            Result = null;
            this.Close();
        }
    }
}
