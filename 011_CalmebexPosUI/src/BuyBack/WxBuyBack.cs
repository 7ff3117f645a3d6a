/*
 * Shows a WeChat refund dialog for one paid account entry and, on confirm, either records the
 * refund locally or sends it to a remote refund address. The constructor fills the read-only order
 * number and amount fields and binds Esc and Enter to the cancel and confirm handlers.
 * BtnConfirm_LinkClicked checks the input, then builds a BalanceResult in the form's Result and
 * closes the form with DelayClose. ReturnPayResult shows the outcome of the remote path.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Calmebex.PosModel;
using Calmebex.PosBLL;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosUI.Balance;
using Newtonsoft.Json;
using Calmebex.AppUtils;


namespace Calmebex.PosUI.BuyBack
{
    public partial class WxBuyBack : PayForm
    {
        private PosPayAccount posPayAccount;
        private decimal MaxMoney = 0;
        public WxBuyBack()
        {
            InitializeComponent();
        }

        public WxBuyBack(decimal waitMoney, decimal payMoney, PosPayAccount payAccount,decimal maxMoney)
        {
            InitializeComponent();
            // The hotkeys call the handlers with null sender and args, which neither handler
            // reads.
            HotKeyRegister.RegisterHotKey(Keys.Escape, new HotKeyMethod(() => BtnCancel_LinkClicked(null, null)));
            HotKeyRegister.RegisterHotKey(Keys.Enter, new HotKeyMethod(() => BtnConfirm_LinkClicked(null, null)));
            out_trade_no.Text = payAccount.Comment;
            total_fee.Text = payAccount.atotal.ToString();
            this.posPayAccount = payAccount;
            this.MaxMoney = maxMoney;

        }


        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (out_trade_no.Text.Trim() == "")
                {
                    ExtMessageBox.Show("商户订单号不能为空");
                    return;
                }
                if (total_fee.Text.Trim() == "" || refund_fee.Text.Trim() == "")
                {

                    ExtMessageBox.Show("订单金额和退款金额不能为空");
                    return;
                }
                // Convert.ToDecimal throws on non-numeric text, which the catch below shows as a
                // message. The amounts are compared as decimals, so 12.50 and 12.5 match, and
                // partial refunds are rejected.
                if (Convert.ToDecimal(refund_fee.Text) != Convert.ToDecimal(total_fee.Text))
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

            HttpHelper http = new HttpHelper();

            // Amounts are sent in hundredths and truncated by the int cast, for example 12.50
            // becomes 1250 and 0.019 becomes 1.
            int newMoney = (int)(Convert.ToDecimal(total_fee.Text) * 100);
            int withDrawMoney = (int)(Convert.ToDecimal(refund_fee.Text) * 100);

            //out_trade_no=C20170305112541249195&refund_fee=1&total_fee=1&transaction_id=(可选)&sub_mch_id=(可选)
            var stritem = "transaction_id=&out_trade_no=" + out_trade_no.Text + "&total_fee=" + newMoney + "&refund_fee=" + withDrawMoney + "&sub_mch_id=" + WxPayAPI.WxPayConfig.SUBMCHID;
            // The query string is appended to the configured address and sent as a POST with UTF-8
            // encoding.
            var item = new HttpItem()
            {
                URL = AppUtil.WxOutMoneyAddress + stritem,//URL     必需项    
                Method = "POST",//URL     可选项 默认为Get  
                Encoding = Encoding.UTF8 //编码格式（utf-8,gb2312,gbk）     可选项 默认类会自动识别
            };

            try
            {

                // Local mode skips the network and keeps the order number as the remark.
                if (RetailVar.BuyBackType== BuyBackSteps.Local)
                {
                    Result = new BalanceResult() { ATypeID = PosConfigInfo.WxPayID, Money = Convert.ToDecimal(refund_fee.Text), Style = PayStyle.Wxpay, STyleName = PayStyle.Wxpay.GetFieldText(), ReMark = out_trade_no.Text.Trim(), CanReplace = false };
                    DelayClose();
                }
                else
                {
                    var result = http.GetHtml(item);
                    // The response body is parsed as JSON, and its IsoK flag decides success.
                    var reqResult = JsonConvert.DeserializeObject<ReqResult>(result.Html);
                    if (reqResult.IsoK)
                    {
                        // This remark is replaced by the order number inside ReturnPayResult.
                        Result = new BalanceResult() { ATypeID = PosConfigInfo.WxPayID, Money = Convert.ToDecimal(refund_fee.Text), Style = PayStyle.Wxpay, STyleName = PayStyle.Wxpay.GetFieldText(), ReMark = "刷卡/扫码", CanReplace = false };
                        ReturnPayResult(true, out_trade_no.Text);
                    }
                    else
                    {
                        ExtMessageBox.Show("退款失败," + reqResult.Msg);
                    }
                }
                
            }
            catch (Exception ex)
            {
                // Network, parsing and server errors all end here, and Result is not set on this
                // path.
                ExtMessageBox.Show("退款失败，请检查:\n 1.网络是否畅通 \n 2.支付配置是否正确 \n 3.服务商是否签约授权");
            }

        }

        /// <summary>
        /// On success it marks the label green, stores the order number in the remark and closes
        /// after a delay. On failure it clears Result so no refund is reported.
        /// </summary>
        public void ReturnPayResult(bool result, string _out_trade_no)
        {
            if (result)
            {
                LabelState.Text = "退款成功！";
                LabelState.ForeColor = Color.LightGreen;

                this.BtnCancel.Enabled = true;
                Result.ReMark = _out_trade_no;
                DelayClose();
               
            }
            else
            {
                LabelState.Text = "退款失败！";
                LabelState.ForeColor = Color.Red;
                this.BtnCancel.Enabled = true;
                Result = null;
            }
        }

        private void BtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Closing here leaves Result as it was, so cancelling reports no new refund.
            this.Close();
        }

        private void labelPos2_Click(object sender, EventArgs e)
        {

        }
    }
}
