/*
 * Takes a stored-value card payment. It shows the amount owed, lets the cashier edit the amount to
 * take, and asks for a card code. Confirm checks the amount and code, looks the card up through an
 * HTTP service call and runs the balance check. If the card has a password, it shows a password
 * dialog. It then builds Result from the card data, shows success and closes through DelayClose.
 * Any failure shows a message and leaves the form open for another try. Cancel closes without
 * setting Result, so GetPayResult returns null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using LitJson;

namespace Calmebex.PosUI.Balance
{
    /// <summary>
    /// 描述：储值卡结算，录入会员卡号后在线校验余额
    /// </summary>
    public partial class VipCardPayForm : PayForm
    {
        public VipCardPayForm(decimal waitMoney, decimal payMoney)
        {
            InitializeComponent();
            HotKeyRegister.RegisterHotKey(Keys.Escape, new HotKeyMethod(() => BtnCancel_LinkClicked(null, null)));
            HotKeyRegister.RegisterHotKey(Keys.Enter, new HotKeyMethod(() => BtnConfirm_LinkClicked(null, null)));
            this.TxtWaitPayBox.Text = DigitUtils.ToTotalText(waitMoney);
            this.TxtPayMoneyBox.Text = DigitUtils.ToTotalText(payMoney);
            // Seeds the fallback text so a bad first keystroke reverts to the initial amount.
            OldPayMoneyText = DigitUtils.ToTotalText(payMoney);
            // Attached after the initial text is set, so that text is not filtered.
            this.TxtPayMoneyBox.TextChanged += new EventHandler(OnPayMoney_TextChanged);
            this.TxtPayCode.Focus();
            // Input starts in the card-code box.
            this.ActiveControl = this.TxtPayCode;
        }

        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            decimal money;
            // A parse failure leaves 0, which the next check reports as no amount entered.
            decimal.TryParse(this.TxtPayMoneyBox.Text, out money);
            decimal waitMoney;
            // Read back from the read-only box the constructor filled.
            decimal.TryParse(this.TxtWaitPayBox.Text, out waitMoney);
            string cardCode = this.TxtPayCode.Text.Trim();
            if (money == 0)
            {
                ShowErrorMessage("请输入收款金额！");
                return;
            }
            // With 50 owed, an entry of 60 is rejected.
            if (money > waitMoney)
            {
                ShowErrorMessage("收款金额不能超过待收金额！");
                return;
            }
            if (cardCode == string.Empty)
            {
                ShowErrorMessage("请录入会员卡号！");
                return;
            }
            VipCardInfo card;
            try
            {
                // Lookup failures arrive as exceptions, and their message is shown as is.
                card = GetVipCardInfo(cardCode);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
                return;
            }
            // An empty string means the card may pay this amount; any other text is the reason it
            // cannot.
            string error = UIHelper.BalanceHelper.CheckCanBalanceByVipCard(card, money, true);
            if (error != "")
            {
                ShowErrorMessage(error);
                return;
            }
            // The password dialog appears only when the card has a password, and any result but OK
            // cancels the payment.
            if (!string.IsNullOrEmpty(card.pWord))
            {
                VipPassWordInput input = new VipPassWordInput(card.pWord);
                if (input.ShowDialog() != DialogResult.OK)
                {
                    ShowErrorMessage("未输入正确的密码，结算取消！");
                    return;
                }
            }
            // The account ID comes from VIPMoneyID, the remark is the card code, and the card's
            // stored-value balance and points before payment are recorded.
            Result = new BalanceResult()
            {
                ATypeID = PosConfigInfo.VIPMoneyID,
                Money = money,
                Style = PayStyle.VipCard,
                STyleName = EnumDescription.GetFieldText(PayStyle.VipCard),
                ReMark = card.VipCardCode,
                CanReplace = true,
                VipCardId = card.VipCardID,
                VipCardCode = card.VipCardCode,
                VipCardIsJf = card.isJf,
                VipCardTypeId = card.VipCardTypeID,
                VipBeforeMoney = card.stypeczyemoney,
                BeforeCent = (long)card.totalCent
            };
            LabelState.Text = "支付成功！";
            LabelState.ForeColor = Color.LightGreen;
            // Success is shown first, then the form closes with OK after a second.
            DelayClose();
        }

        /// <summary>
        /// 按卡号在线查询储值卡
        /// </summary>
        private VipCardInfo GetVipCardInfo(string cardCode)
        {
            // Sends the card code with empty phone and card ID fields, plus the database, POS ID
            // and bill-type ID.
            JsonData param = new JsonData();
            param["VipCardCode"] = cardCode;
            param["Tel"] = "";
            param["database"] = MasterFormManager.DataBase;
            param["VipCardID"] = "";
            param["posid"] = PosConfigInfo.ID;
            param["billstypeid"] = PosConfigInfo.StypeId;
            HttpRequestResult<string, string> json = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetVipCardInfoByCode", MasterFormManager.ServiceUrl),
                MethodParams = param,
                Timeout = 30000
            });
            // A failed status is reported as "card not found", whatever the cause.
            if (!json.Status)
                throw new Exception("所查询的会员卡不存在");
            List<VipCardInfo> cards = JsonMapper.ToObject<List<VipCardInfo>>(json.Value);
            // The reply is a list, and only an exact card-code match is used.
            VipCardInfo card = cards.Find(item => item.VipCardCode == cardCode);
            if (card == null)
                throw new Exception("所查询的会员卡不存在！");
            if (!card.isCz)
                throw new Exception("该会员卡不是储值卡，不能结算！");
            // Only dates are compared, against the server's date, so a card whose end date is
            // today still passes.
            if (Convert.ToDateTime(card.EndDate).Date < Convert.ToDateTime(card.serverDate).Date)
                throw new Exception(string.Format("该会员卡已过有效期,服务器当前日期为【{0}】", card.serverDate));
            // Per the messages, deleted "3" means lost and "2" means disabled.
            if (card.deleted == "3")
                throw new Exception("该会员卡已挂失");
            if (card.deleted == "2")
                throw new Exception("该会员卡已停用");
            return card;
        }

        private void BtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Closing without setting Result leaves it null for GetPayResult.
            this.Close();
        }
    }
}
