/*
 * Takes a WeChat Pay payment from a scanned pay code during checkout. The constructor shows the
 * amounts and binds Enter and Escape to the two link buttons. Confirming validates the amount,
 * builds a pending BalanceResult and calls PayBalanceHelper.Wxpay. A result of 1 succeeds, 2
 * starts timer polling by _out_trade_no, and anything else fails and shows the re-check button.
 * The flag field blocks repeat submits, and Result is set to null on failure or on a confirmed
 * cancel while paying.
 */
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI.Balance.Helper;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calmebex.PosUI.Balance
{
    public partial class WxPayForm : PayForm
    {
        /// <summary>
        /// Trade number filled in by Wxpay; both the timer polling and the manual re-check query
        /// the trade with it.
        /// </summary>
        string _out_trade_no = string.Empty;
        /// <summary>
        /// Polls left for a pending payment; reset to 6 each time confirm gets a pending result.
        /// </summary>
        int queryTimes = 6;

        public WxPayForm(decimal waitMoney, decimal payMoney)
        {
            InitializeComponent();
            // The hot keys call the link handlers with null arguments, which neither handler
            // reads.
            HotKeyRegister.RegisterHotKey(Keys.Escape, new HotKeyMethod(() => BtnCancel_LinkClicked(null, null)));
            HotKeyRegister.RegisterHotKey(Keys.Enter, new HotKeyMethod(() => BtnConfirm_LinkClicked(null, null)));

            this.TxtWaitPayBox.Text = DigitUtils.ToTotalText(waitMoney);

            this.TxtPayMoneyBox.Text = DigitUtils.ToTotalText(payMoney);
            this.TxtPayMoneyBox.TextChanged += new EventHandler(OnPayMoney_TextChanged);
            OldPayMoneyText = DigitUtils.ToTotalText(payMoney);
            this.TxtPayCode.Focus();
            this.ActiveControl = this.TxtPayCode;
            this.flag = 0;
        }
        /// <summary>
        /// 0 lets confirm run; 1 means a payment is in progress or has succeeded, so repeated Enter
        /// presses do nothing. Every failure path resets it to 0 so the cashier can retry.
        /// </summary>
        int flag = 0;
        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (flag != 0) return;
            flag = 1;
            decimal money;
            // A failed TryParse leaves money at 0, so blank or non-numeric input falls into the
            // "enter an amount" check below.
            decimal.TryParse(this.TxtPayMoneyBox.Text, out money);

            decimal waitMoney;
            decimal.TryParse(this.TxtWaitPayBox.Text, out waitMoney);

            if (money == 0)
            {
                ShowErrorMessage("请输入收款金额！");
                flag = 0;
                return;
            }

            // For example, with 100.00 waiting and 120.00 entered, the payment is refused and flag
            // is reset.
            if (money > waitMoney)
            {
                ShowErrorMessage("收款金额不能超过待收金额！");
                flag = 0;
                return;
            }

            // Built before the gateway call; on success ReMark is replaced by the trade number,
            // and on failure Result is set to null.
            Result = new BalanceResult()

            {
                ATypeID = PosConfigInfo.WxPayID,
                Money = money,
                Style = PayStyle.Wxpay,
                STyleName = EnumDescription.GetFieldText(PayStyle.Wxpay),
                ReMark = "刷卡/扫码",
                CanReplace = false,
                VipCardId = -1

            };
            // Treated as 1 for paid, 2 for still pending, and any other value for failed.
            int result = PayBalanceHelper.Wxpay(this.TxtPayMoneyBox.Text, this.TxtPayCode.Text, out _out_trade_no);

            if (result == 2)
            {
                LabelState.Text = "支付中...";
                queryTimes = 6;
                timer1.Enabled = true;
                // The first status query runs 5 seconds after the payment is sent.
                timer1.Interval = 5000;
                timer1.Start();
            }
            else
            {
                ReturnPayResult(result == 1, _out_trade_no);
            }

        }

        /// <summary>
        /// On success flag stays 1 and Cancel is disabled so the form can only close through
        /// DelayClose. On failure flag returns to 0 so confirm can run again.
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
                Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【微信】支付成功，商户号：【" + _out_trade_no + "】");
            }
            else
            {
                flag = 0;
                LabelState.Text = "支付失败！";
                LabelState.ForeColor = Color.Red;
                BtnCancel.Visible = true;
                BtnCancel.Enabled = true;
                btnReCha.Visible = true;
                Result = null;
            }
        }

        private void BtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only a payment shown as in progress needs the cashier's OK and a cancel call;
            // otherwise the form closes and leaves Result as it is.
            if (LabelState.Text == "支付中..." || LabelState.Text == "取消中...")
            {
                DialogResult dr = ExtMessageBox.Show("取消支付将导致当前系统中付款记录无效！请确认用户已取消该订单?", "错误提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (dr == DialogResult.OK)
                {
                    try
                    {
                        PayBalanceHelper.WxPayCancel();
                    }
                    catch (Exception ex)
                    {
                        // A failed cancel is only logged; the form still closes with Result set to
                        // null.
                        Log.Error("微信取消订单错误:" + ex.StackTrace);
                    }
                    Result = null;
                    this.timer1.Stop();
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }

        private void btnReCha_Click(object sender, EventArgs e)
        {
            decimal money;
            decimal.TryParse(this.TxtPayMoneyBox.Text, out money);


            decimal waitMoney;
            decimal.TryParse(this.TxtWaitPayBox.Text, out waitMoney);
            try
            {
                // The query runs only while the button still shows its designer text.
                if (btnReCha.Text == "重查交易状态")
                {
                    int iresult = PayBalanceHelper.WxPayLoopQuery(_out_trade_no);
                    if (iresult == 1)
                    {
                        DialogResult dr = ExtMessageBox.Show("支付成功");
                        if (dr == DialogResult.OK)
                        {
                            Result = new BalanceResult()
                            {
                                ATypeID = PosConfigInfo.WxPayID,
                                Money = money,
                                Style = PayStyle.Wxpay,
                                STyleName = EnumDescription.GetFieldText(PayStyle.Wxpay),

                                ReMark = "刷卡/扫码",
                                CanReplace = false,
                            };
                            flag = 1;
                            LabelState.Text = "支付成功！";
                            LabelState.ForeColor = Color.LightGreen;
                            Result.ReMark = _out_trade_no;
                            btnReCha.Visible = false;
                            DelayClose();
                        }
                    }
                    else
                    {
                        ExtMessageBox.Show("支付失败，请稍后再试！");
                    }

                }
            }
            catch (Exception)
            {
                // Any exception from the query or the message box is reported as a timeout.
                ExtMessageBox.Show("查询超时，请稍后再试！");
            }

        }

        /// <summary>
        /// Each tick makes at most one query, because every branch returns. Traced: ticks come at
        /// about 5, 10 and 15 s. After the third tick, each pending reply adds 5 s to the interval,
        /// so the later ticks come at about 25, 40 and 60 s. The seventh tick, at about 85 s, finds
        /// queryTimes at 0 and skips the loop.
        /// </summary>
        private void Timer_CheckStatus_Tick(object sender, EventArgs e)
        {
            while (queryTimes-- > 0)
            {
                int iresult = PayBalanceHelper.WxPayLoopQuery(_out_trade_no);
                if (iresult == 2)
                {
                    if (queryTimes < 4)
                    {
                        //每次加5s
                        timer1.Interval += 5000;
                        return;
                    }
                    return;

                }
                else
                {
                    if (iresult == 1)
                    {
                        ReturnPayResult(true, _out_trade_no);
                        timer1.Stop();
                        return;
                    }
                    else
                    {
                        ReturnPayResult(false, _out_trade_no);
                        timer1.Stop();
                        return;
                    }
                }
            }
            // Still pending after the last query: shown as failed, so the cashier can re-check
            // the trade or pay again.
            ReturnPayResult(false, _out_trade_no);
            timer1.Stop();
            return;

        }
    }
}
