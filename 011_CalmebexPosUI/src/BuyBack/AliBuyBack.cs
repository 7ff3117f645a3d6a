/*
 * Shows a modal Alipay refund form for one paid account and hands back a BalanceResult to the
 * caller of GetPayResult. The four-argument constructor stores the account and binds Enter and Esc
 * to the two link buttons, and the Load handler fills the read-only order number and order amount
 * from that account. Enter validates the amounts, then either records a local refund without
 * contacting Alipay or calls tradeRefund through serviceClient. On success Result is filled and
 * ReturnPayResult closes the form, while any failure leaves the form open with a message.
 */
using System;
using System.Windows.Forms;
using Com.Alipay;
using Com.Alipay.Business;
using Com.Alipay.Model;
using Com.Alipay.Domain;
using Calmebex.Enums;
using Calmebex.PosModel;
using Calmebex.PosUI.Balance;
using Calmebex.PosBLL;
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI.BuyBack
{
    public partial class AliBuyBack : PayForm
    {
        private PosPayAccount _payAccount;

        /// <summary>
        /// Built once per form instance from the AliPay.Config settings and used only in the
        /// non-local branch of Enter.
        /// </summary>
        private IAlipayTradeService serviceClient 
            = F2FBiz.CreateClientInstance(AliPay.Config.serverUrl, AliPay.Config.appId, AliPay.Config.merchant_private_key, 
            AliPay.Config.version, AliPay.Config.sign_type, AliPay.Config.alipay_public_key, AliPay.Config.charset);

        /// <summary>
        /// Holds the maxDecimal constructor argument.
        /// </summary>
        public decimal MaxMoney = 0;
        /// <summary>
        /// 默认构造方法
        /// </summary>
        public AliBuyBack()
        {
            InitializeComponent();
        }
        string result = "";
        /// <summary>
        /// Only this constructor assigns _payAccount, which AliBuyBack_Load reads, so the form must
        /// be built through it before it is shown.
        /// </summary>
        public AliBuyBack(decimal waitMoney, decimal payMoney,PosPayAccount payAccount,decimal maxDecimal)
        {
            InitializeComponent();
            _payAccount = payAccount;
            // The hotkeys pass null sender and args, so the handlers must not read them.
            HotKeyRegister.RegisterHotKey(Keys.Escape, new HotKeyMethod(()=>BtnCancel_LinkClicked(null, null)));
            HotKeyRegister.RegisterHotKey(Keys.Enter, new HotKeyMethod(() => BtnConfirm_LinkClicked(null, null)));
            this.MaxMoney = maxDecimal;
        }

        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Enter();
        }
        private void Enter()
        {
            //非空判断
            try
            {
                // Checks run in this order: order number, then refund amount, then equality; the
                // first failure shows its message and returns without calling Alipay.
                if (WIDout_trade_no.Text.Trim() == "")
                {
                    ExtMessageBox.Show("商户订单号不能为空");
                    return;
                }
                if (WIDrefund_amount.Text.Trim() == "")
                {
                    ExtMessageBox.Show("退款金额不能为空");;
                    return;
                }
                // Compares numeric values, not text, so "12.5" against "12.50" passes while "12"
                // against "12.50" is rejected; non-numeric text throws a FormatException, which
                // the catch below shows as its message.
                if (Convert.ToDecimal(WIDrefund_amount.Text) != Convert.ToDecimal(total_fee.Text))
                {
                    ExtMessageBox.Show("退款金额必须等于订单金额");
                    return;
                }
            }
            catch (Exception ex)
            {
                ExtMessageBox.Show(ex.Message);
                return;
            }
            AlipayTradeRefundContentBuilder content = BuildContent();
            // In local mode Result carries the order amount and keeps the merchant order number in
            // ReMark.
            if (RetailVar.BuyBackType == Enums.BuyBackSteps.Local)
            {
                //本地退款不需要调取调取支付宝退款
                Result = new BalanceResult
                {
                    ATypeID = PosConfigInfo.AlipayID,
                    Money = Convert.ToDecimal(total_fee.Text),
                    Style = PayStyle.Alipay,
                    STyleName = PayStyle.Alipay.GetFieldText(),
                    ReMark = WIDout_trade_no.Text.Trim(),
                    CanReplace = false
                };
                DelayClose();       //结束界面。
            }
            else
            { 
                //退款
                AlipayF2FRefundResult honorRefundResult = serviceClient.tradeRefund(content);
                switch (honorRefundResult.Status)
                {
                    case ResultEnum.SUCCESS:
                        MessageBox.Show("退款成功");
                        decimal d;
                        // A parse failure would leave d at 0, but validation above has already
                        // proved the text numeric and equal to the order amount.
                        decimal.TryParse(WIDrefund_amount.Text, out d);
                        Result = new BalanceResult
                        {
                            ATypeID = PosConfigInfo.AlipayID,
                            Money = d,
                            Style = PayStyle.Alipay,
                            STyleName = PayStyle.Alipay.GetFieldText(),
                            ReMark = "刷卡/扫码",
                            CanReplace = false
                        };      //刷卡的时候把该对象返回
                        // Result must already be set here, because ReturnPayResult writes the
                        // returned trade number over the ReMark placeholder.
                        ReturnPayResult(true, honorRefundResult.response.TradeNo);
                        break;
                    case ResultEnum.FAILED:
                        MessageBox.Show("退款失败：" + honorRefundResult.response.SubMsg);
                        break;
                    case ResultEnum.UNKNOWN:
                        // A null response is reported as a configuration or network problem;
                        // otherwise the sub-code and sub-message are shown.
                        if (honorRefundResult.response == null)
                        {
                            MessageBox.Show("配置或网络异常，请检查");
                        }
                        else
                        {
                            MessageBox.Show("系统异常:" + honorRefundResult.response.SubCode+"-"+honorRefundResult.response.SubMsg);
                        }
                        break;
                }
            }
            
            
        }

        private AlipayTradeRefundContentBuilder BuildContent()
        {
            AlipayTradeRefundContentBuilder builder 
                = new AlipayTradeRefundContentBuilder
            {
                out_trade_no = WIDout_trade_no.Text.Trim(),     
                out_request_no = "",                            
                refund_amount = WIDrefund_amount.Text.Trim(),   
                refund_reason = "refund reason",                
            };
            return builder;
        }

        private void BtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Close();
        }

        #region Public Methods

        /// <summary>
        /// 显示本窗体并返回支付结果
        /// </summary>
        /// <returns>支付结果</returns>
        public BalanceResult GetPayResult()
        {
            // Blocks until the form closes; the caller then receives whatever Enter or
            // ReturnPayResult last left in Result.
            this.ShowDialog();
            return Result;
        }

        //返回售卢界面确认付款情况
        public void ReturnPayResult(bool result,string _out_trade_no)
        {
            // On success the refund state is shown and the form closes after a delay; on failure
            // Result is cleared so the caller receives null.
            if (result)
            {
                LabelState.Text = "退款成功！";
                LabelState.ForeColor = System.Drawing.Color.LightGreen;
                BtnCancel.Enabled = true;
                Result.ReMark = _out_trade_no;
                DelayClose();
            }
            else
            {
                LabelState.Text = "退款失败！";
                LabelState.ForeColor = System.Drawing.Color.Red;
                BtnCancel.Enabled = true;
                Result = null;
            }
        }
        #endregion

        private void AliBuyBack_Load(object sender, EventArgs e)
        {
            // Fills the two read-only fields that Enter validates and sends; the refund amount is
            // left for the operator to type.
            total_fee.Text = _payAccount.atotal.ToString();
            WIDout_trade_no.Text = _payAccount.Comment.ToString();
        }
    }
}
