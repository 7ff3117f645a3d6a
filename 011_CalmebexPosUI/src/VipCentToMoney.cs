/*
 * Converts a member card's points into stored-value balance and records the exchange as a bill on
 * the server. A card is loaded either from a card-reader event or when focus leaves the card-code
 * box, and GetVipCardInfo fills the balances and the point-to-money tiers in centChangeRule. Each
 * change to the points entered reruns DealCentChange, which recomputes the after-balances that
 * btnOk_Click later checks. On confirmation GetBill collects the control texts and posts them, and
 * a successful save advances the local bill-number seed, prints the bill and closes the form. Much
 * of the state lives only in control texts, including the card id held in the hidden lb_vipCardId
 * label.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using LitJson;

namespace Calmebex.PosUI
{
    public partial class VipCentToMoney : SkinForm
    {
        /// <summary>
        /// Conversion tiers from the last card lookup: the key is a points threshold and the value
        /// is the money paid per full threshold, both kept as server-supplied strings.
        /// </summary>
        Dictionary<string, string> centChangeRule;
        /// <summary>
        /// Code of the card last loaded; GetVipCardInfo uses it to skip the password prompt when
        /// the same card is queried again.
        /// </summary>
        string VipCardCode;
        AutoVipHelper helper;
        /// <summary>
        /// The reader helper is started here, so a card read can arrive before or after Load. When
        /// VipCardDoNotInput is false, typing is disabled and focus starts on the points box.
        /// </summary>
        public VipCentToMoney()
        {
            InitializeComponent();
            centChangeRule = new Dictionary<string, string>();
            VipCardCode = string.Empty;
            helper = new AutoVipHelper();
            helper.OnVipReaded += helper_OnVipReaded;
            helper.Init();
            this.ActiveControl = this.txb_VipCardCode;
            if (!SysDataCache.VipCardDoNotInput)
            {
                this.txb_VipCardCode.Enabled = false;
                this.ActiveControl = this.txb_ChangeCent;
            }

        }

        /// <summary>
        /// Raised by the card reader with a card id. The helper is disposed before anything else,
        /// so no further reads come from it. Invoke moves the lookup onto the form's thread, and
        /// the lookup passes the id with an empty code.
        /// </summary>
        void helper_OnVipReaded(string value)
        {
            try
            {
                helper.Dispose();
                if (string.IsNullOrEmpty(value)) return;
                this.Invoke(new Action<string>(a =>
                {
                    this.lb_vipCardId.Text = a;
                    this.GetVipCardInfo("", a);
                }), value);
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }

        #region 热键
        /// <summary>
        /// Closing is tied to the Cancel button's Enabled state, so Esc and Cancel behave the same
        /// way.
        /// </summary>
        private void HotKeyEsc()
        {
            if (btnCancel.Enabled) this.Close();
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            HotKeyEsc();
        }

        /// <summary>
        /// Checks run in this order: card code, points present, points made only of digits,
        /// non-negative points left, and money greater than zero. The last two read texts that
        /// DealCentChange has already computed.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txb_VipCardCode.Text) || this.txb_VipCardCode.Text.Trim() == "")
            {
                ExtMessageBox.Show("卡号为空，不能确定！");
                this.txb_VipCardCode.Focus();
            }
            else if (string.IsNullOrEmpty(this.txb_ChangeCent.Text) || this.txb_ChangeCent.Text.Trim() == "")
            {
                ExtMessageBox.Show("本次兑换积分为空，不能确定！");
                this.txb_ChangeCent.Focus();
            }
            else if (!Regex.IsMatch(this.txb_ChangeCent.Text.Trim(), @"^\d*$"))
            {
                this.txb_ChangeCent.Focus();
                ExtMessageBox.Show("请输入正确的兑换积分");
            }
            else if (Convert.ToDecimal(this.txb_AfterYeCent.Text) < 0)
            {
                ExtMessageBox.Show("兑换后积分余额为负数，不能确定！");
                this.txb_ChangeCent.Focus();
            }
            else if (Convert.ToDecimal(this.txb_ChangeMoney.Text) <= 0)
            {
                ExtMessageBox.Show("本次兑换储值金额必须大于0，请确认后再试！");
                this.txb_ChangeCent.Focus();
            }
            else
            {
                try
                {
                    Dictionary<string, object> bill = GetBill();
                    JsonData methodParams = new JsonData();
                    methodParams["database"] = MasterFormManager.DataBase;
                    methodParams["posid"] = PosConfigInfo.ID;
                    methodParams["paramjson"] = JsonUtils<Dictionary<string, object>>.ToJson(bill);
                    // The request is bounded by a 30-second timeout. When result.Status is false,
                    // nothing is shown to the user.
                    HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams { Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax/DoVipCentToMoney", MasterFormManager.ServiceUrl), MethodParams = methodParams, Timeout = 30000 });
                    if (result.Status)
                    {
                        Dictionary<string, string> retDict = JsonMapper.ToObject<Dictionary<string, string>>(result.Value);
                        if (retDict["type"] == "ok")
                        {
                            // The seed for bill type "427" is advanced only after the server
                            // accepts the bill, so the next bill gets a new number.
                            CommonUtils.UpdateOtherBillCodeSeed("427", 1);
                            Print();
                            if (ExtMessageBox.Show("保存成功") == DialogResult.OK)
                            {
                                HotKeyEsc();
                            }
                        }
                        else if (retDict["type"] == "recode")
                        {
                            // "recode" means the server rejected the bill number. After the user
                            // confirms, the seed is advanced and a fresh code is built in the same
                            // format that InitialControlData uses.
                            if (ExtMessageBox.Show(retDict["message"] + "\n" + "注：点击确认后将重新获取单据编号") == DialogResult.OK)
                            {
                                CommonUtils.UpdateOtherBillCodeSeed("427", 1);
                                txb_billCode.Text = PosConfigInfo.UserCode + "-JFZC-" + DateTime.Now.ToString("yyyyMMdd") + "-" + PosFlowNoConfig.GetOtherBillFlowNo("427", "0000");
                            }
                        }
                        else ExtMessageBox.Show(retDict["message"]);
                    }
                }
                catch (Exception ex)
                {
                    this.lb_massge.Text = string.Format("在线获取会员卡信息失败！错误信息：{0}", ex.Message);
                    this.lb_massge.Visible = true;
                }
            }
        }

        /// <summary>
        /// 打印兑换积分为储值
        /// </summary>
        private void Print()
        {
            // GetBill is called again, so the printout shows the controls as they are after the
            // save.
            PrintBill.PrintVipCentToMoneyBill(GetBill());
        }

        /// <summary>
        /// Every value except the ids and names from static config is the raw display text of a
        /// control. Money fields therefore carry the two-decimal strings written by
        /// FormatMoneyDisplay.
        /// </summary>
        private Dictionary<string, object> GetBill()
        {
            return new Dictionary<string, object>
            {
                {"stypeid", PosConfigInfo.StypeId},
                {"bname", this.txb_Bname.Text},
                {"etypeid", UserInfo.EtypeID},
                {"efullname", UserInfo.FullName},
                {"vipcardid", this.lb_vipCardId.Text},
                {"vipcardcode", this.txb_VipCardCode.Text},
                {"billcode", this.txb_billCode.Text},
                {"billdate", this.dtp_billDate.Text},
                {"beforeyecent", this.txb_BeforeYeCent.Text},
                {"beforeczmoney", this.txb_BeforeCzMoney.Text},
                {"changecent", this.txb_ChangeCent.Text},
                {"changemoney", this.txb_ChangeMoney.Text},
                {"afteryecent", this.txb_AfterYeCent.Text},
                {"afterczmoney", this.txb_AfterCzMoney.Text},
                {"comment", this.txb_comment.Text},
            };
        }

        /// <summary>
        /// The bill code is built as UserCode-JFZC-yyyyMMdd-flow number, with the flow number for
        /// type "427" padded by the "0000" pattern.
        /// </summary>
        private void InitialControlData()
        {
            this.txb_ChangeCent.Text = "0";
            ClearVipCardInfo();
            txb_billCode.Text = PosConfigInfo.UserCode + "-JFZC-" + DateTime.Now.ToString("yyyyMMdd") + "-" + PosFlowNoConfig.GetOtherBillFlowNo("427", "0000");
        }

        private void InitialControl()
        {
            InitialControlData();
        }

        private void VipCentToMoney_Load(object sender, EventArgs e)
        {
            InitialControl();
        }

        /// <summary>
        /// KeyPreview lets the form see these keys before the focused control does. Enter steps
        /// from card code to points to comment, and from any other control, including the comment
        /// box, it confirms the bill.
        /// </summary>
        private void VipCentToMoney_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                HotKeyEsc();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                if (this.txb_VipCardCode.Focused) this.txb_ChangeCent.Focus();
                else if (this.txb_ChangeCent.Focused) this.txb_comment.Focus();
                else btnOk_Click(null, null);
            }
        }

        /// <summary>
        /// An empty or blank code wipes any loaded card; otherwise the card is looked up by code
        /// with an empty id.
        /// </summary>
        private void txb_VipCardCode_Leave(object sender, EventArgs e)
        {

            this.lb_massge.Visible = false;
            if (string.IsNullOrEmpty(this.txb_VipCardCode.Text) || this.txb_VipCardCode.Text.Trim() == "")
            {
                ClearVipCardInfo();
            }
            else
            {
                GetVipCardInfo(this.txb_VipCardCode.Text,"");
            }
        }

        /// <summary>
        /// Exactly one of code or id is expected to be filled; the other is sent empty. The reply
        /// is a JSON array in which element 0 is either the card record (more than one field) or an
        /// error object holding errmsg, and elements 1 onward are conversion tiers.
        /// </summary>
        private void GetVipCardInfo(string vipcardcode,string vipcardid)
        {
            try
            {
                JsonData methodParams = new JsonData();
                methodParams["database"] = MasterFormManager.DataBase;
                methodParams["VipCardCode"] = vipcardcode;
                methodParams["billstypeid"] = PosConfigInfo.StypeId;
                methodParams["billdate"] = this.dtp_billDate.Value.Date.ToShortDateString();
                methodParams["posid"] = PosConfigInfo.ID;
                methodParams["OperatorId"] = UserInfo.EtypeID;
                methodParams["VipCardID"] = vipcardid;
                HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams { Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetVipCardInfoForChangeCent", MasterFormManager.ServiceUrl), MethodParams = methodParams, Timeout = 30000 });
                if (result.Status)
                {
                    JsonData retData = JsonMapper.ToObject(result.Value);
                    if (retData[0].Count > 1)
                    {
                        //密码处理
                        var pw = retData[0]["pword"].ToString();
                        // The password dialog appears only when the card has a password and
                        // differs from the card already loaded, so re-entering the same card skips
                        // it.
                        if (!string.IsNullOrEmpty(pw) && retData[0]["vipcardcode"].ToString() != VipCardCode)
                        {
                            VipPassWordInput vpw = new VipPassWordInput(pw);
                            if (vpw.ShowDialog() != DialogResult.OK)
                            {
                                this.lb_massge.Text = "未输入会员卡密码！";
                                this.lb_massge.Visible = true;
                                ClearVipCardInfo();
                                this.txb_VipCardCode.Focus();
                                return;
                            }
                        }

                        this.txb_Bname.Text = retData[0]["bname"].ToString();
                        this.txb_BeforeYeCent.Text = retData[0]["totalcent"].ToString();
                        this.txb_BeforeCzMoney.Text = retData[0]["stypeczyemoney"].ToString();
                        this.lb_vipCardId.Text = retData[0]["vipcardid"].ToString();
                        // The box is overwritten with the server's card code, which also fills it
                        // in when the lookup came from the reader by id.
                        this.txb_VipCardCode.Text = retData[0]["vipcardcode"].ToString();
                        VipCardCode = retData[0]["vipcardcode"].ToString();
                        // Tiers are replaced on each successful lookup. A repeated jfcent value
                        // makes Add throw, and the catch below then clears the card.
                        centChangeRule.Clear();
                        if (retData.Count > 1)
                        {
                            for (int i = 1; i < retData.Count; i++)
                            {
                                centChangeRule.Add(retData[i]["jfcent"].ToString(), retData[i]["jfmoney"].ToString());
                            }
                        }
                        DealCentChange();
                        FormatMoneyDisplay();
                        this.txb_ChangeCent.Focus();
                    }
                    else
                    {
                        ClearVipCardInfo();
                        this.txb_VipCardCode.Focus();
                        this.lb_massge.Text = string.Format("{0}", retData[0]["errmsg"].ToString());
                        this.lb_massge.Visible = true;
                    }
                }
                else
                {
                    ClearVipCardInfo();
                    this.txb_VipCardCode.Focus();
                    this.lb_massge.Text = string.Format("在线获取会员卡信息失败！错误信息：{0}", "远程方法内部异常");
                    this.lb_massge.Visible = true;
                }
            }
            catch (Exception exception)
            {
                ClearVipCardInfo();
                this.txb_VipCardCode.Focus();
                this.lb_massge.Text = string.Format("在线获取会员卡信息失败！错误信息：{0}", exception.Message);
                this.lb_massge.Visible = true;
            }
        }

        /// <summary>
        /// Digits-only input is passed through Int32 to normalise it, so "007" becomes "7";
        /// MaxLength 9 keeps it within int range. Invalid text returns focus to the box and skips
        /// the recalculation.
        /// </summary>
        private void txb_ChangeCent_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txb_ChangeCent.Text) || this.txb_ChangeCent.Text.Trim() == "")
            {
                this.txb_ChangeCent.Text = "0";
            }
            else if (Regex.IsMatch(this.txb_ChangeCent.Text.Trim(), @"^\d*$"))
            {
                int a = Convert.ToInt32(this.txb_ChangeCent.Text.Trim());
                this.txb_ChangeCent.Text = a.ToString();
            }
            else
            {
                this.txb_ChangeCent.Focus();
                ExtMessageBox.Show("请输入正确的兑换积分");
                return;
            }
            DealCentChange();
        }

        /// <summary>
        /// Points are always subtracted in full, while money comes from the largest tier threshold
        /// not above the points entered. Example: tiers {100:1, 500:6} and 1250 points give
        /// threshold 500, floor(1250/500)=2, so 12.00 is added. With 80 points no tier applies, the
        /// money stays 0, and btnOk_Click then refuses the bill.
        /// </summary>
        private void DealCentChange()
        {
            decimal change = Convert.ToDecimal(this.txb_ChangeCent.Text.Trim());
            if (change == 0)
            {
                this.txb_AfterYeCent.Text = this.txb_BeforeYeCent.Text;
                this.txb_AfterCzMoney.Text = this.txb_BeforeCzMoney.Text;
                this.txb_ChangeMoney.Text = "0";
            }
            else
            {
                this.txb_AfterYeCent.Text = (Convert.ToDecimal(this.txb_BeforeYeCent.Text) - change).ToString();
                decimal mindiff = 0;
                foreach (var r in centChangeRule.Keys)
                {
                    decimal decR = Convert.ToDecimal(r);
                    if (decR <= change && decR > mindiff) mindiff = decR;
                }
                if (mindiff > 0)
                {
                    // The tier is found by turning the chosen decimal back into a string. Decimal
                    // keeps its scale, so "100" and "100.0" each map back to their own key.
                    decimal changeM = Convert.ToDecimal(centChangeRule[mindiff.ToString()]);
                    decimal czMoney = Math.Floor(change / mindiff) * changeM;
                    this.txb_ChangeMoney.Text = czMoney.ToString();
                    this.txb_AfterCzMoney.Text = (Convert.ToDecimal(this.txb_BeforeCzMoney.Text) + czMoney).ToString();
                }
                else{
                    this.txb_AfterCzMoney.Text = this.txb_BeforeCzMoney.Text;
                    this.txb_ChangeMoney.Text = "0";
                }
                FormatMoneyDisplay();

            }
        }

        /// <summary>
        /// Resetting VipCardCode makes the next lookup of any card ask for its password again.
        /// </summary>
        private void ClearVipCardInfo()
        {
            this.txb_BeforeYeCent.Text = "0";
            this.txb_BeforeCzMoney.Text = "0";
            this.txb_AfterYeCent.Text = "0";
            this.txb_AfterCzMoney.Text = "0";
            this.txb_ChangeMoney.Text = "0";
            this.txb_Bname.Text = "";
            this.txb_VipCardCode.Text = "";
            this.lb_vipCardId.Text = "";
            VipCardCode = "";
            FormatMoneyDisplay();
        }

        /// <summary>
        /// Only the three money boxes are formatted to two decimals, while point boxes keep their
        /// raw text. Each box must already hold text that Convert.ToDecimal can parse.
        /// </summary>
        private void FormatMoneyDisplay()
        {
            this.txb_AfterCzMoney.Text = Convert.ToDecimal(this.txb_AfterCzMoney.Text).ToString("0.00");
            this.txb_BeforeCzMoney.Text = Convert.ToDecimal(this.txb_BeforeCzMoney.Text).ToString("0.00");
            this.txb_ChangeMoney.Text = Convert.ToDecimal(this.txb_ChangeMoney.Text).ToString("0.00");
        }
    }
}
