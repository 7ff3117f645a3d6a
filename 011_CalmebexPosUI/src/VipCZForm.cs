/*
 * Collects a charge amount, a bonus amount and a receiving account for one member card, posts a
 * charge bill to the server, then prints a receipt. Card data arrives through the VipCZParam given
 * to the constructor and is read on Load. The balance parsed there feeds both the live
 * after-charge preview and the printed before and after amounts. The account id lives in
 * txtAccount.Tag, set from the card's default or from the account picker, and submission is
 * refused while it is null. The bill code seed is advanced only after the server reports no error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.UIHelper;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 会员卡充值（会员卡管理中）：输入充值金额、赠送金额和收款账户，向服务器提交充值单并打印
    /// </summary>
    public partial class VipCZForm : SkinForm
    {
        /// <summary>
        /// Card being charged; its fields are both shown on screen and copied into the server
        /// request.
        /// </summary>
        private readonly VipCZParam param;
        /// <summary>
        /// Balance before charging, parsed once on Load; it stays 0 when vipczhmoney is not a
        /// number.
        /// </summary>
        private decimal balance = 0;

        /// <summary>
        /// 充值单的单据类型
        /// </summary>
        private const string ChargeBillType = "181";

        public VipCZForm(VipCZParam param)
        {
            InitializeComponent();
            this.param = param;
        }

        private void VipCZForm_Load(object sender, EventArgs e)
        {
            lblCardCode.Text = "会员卡号：" + param.vipcardcode;
            lblBname.Text = "持 卡 人：" + param.bname;
            decimal.TryParse(param.vipczhmoney, out balance);
            lblBalance.Text = "当前余额：" + balance.ToString("0.00");
            // An empty nid leaves Tag null, so the user must pick an account before submitting.
            if (!string.IsNullOrEmpty(param.nid))
            {
                txtAccount.Tag = param.nid;
                txtAccount.Text = "默认收款账户";
            }
            txtMoney.Focus();
        }

        /// <summary>
        /// Trimmed text as a decimal, or 0 when blank or unparsable: " 12.5 " gives 12.5 and "abc"
        /// gives 0, and the checks in btnOk_Click rely on that 0.
        /// </summary>
        private decimal ReadMoney(TextBox box)
        {
            decimal value;
            return decimal.TryParse(box.Text.Trim(), out value) ? value : 0;
        }

        /// <summary>
        /// Both amount boxes are wired to this handler, so editing either one refreshes the
        /// preview: balance 100, charge 50 and bonus 10 show 160.00.
        /// </summary>
        private void txtMoney_TextChanged(object sender, EventArgs e)
        {
            lblAfter.Text = "充值后余额：" + (balance + ReadMoney(txtMoney) + ReadMoney(txtGiveMoney)).ToString("0.00");
        }

        private void SelectAccount()
        {
            using (VipAccountSelectFrm frm = new VipAccountSelectFrm(param.etypeid, param.stypeid, param.btypeid, param.cid))
            {
                // Only an OK result replaces the account; cancelling the picker keeps the previous
                // Tag and text.
                if (frm.ShowDialog() != DialogResult.OK) return;
                txtAccount.Tag = frm.selectednid;
                txtAccount.Text = frm.selectedafullname;
            }
        }

        private void txtAccount_DoubleClick(object sender, EventArgs e)
        {
            SelectAccount();
        }

        private void txtAccount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Keeps the Enter press from being passed on to the text box; ProcessCmdKey leaves
                // Enter to this handler while the account box has focus.
                e.SuppressKeyPress = true;
                SelectAccount();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal money = ReadMoney(txtMoney);
            decimal give = ReadMoney(txtGiveMoney);
            // A blank bonus reads as 0 and passes, while a blank or zero charge is rejected here.
            if (money <= 0)
            {
                lblMessage.Text = "请输入正确的充值金额！";
                txtMoney.Focus();
                return;
            }
            if (give < 0)
            {
                lblMessage.Text = "赠送金额不能小于0！";
                return;
            }
            if (txtAccount.Tag == null)
            {
                lblMessage.Text = "请选择收款账户！";
                return;
            }
            // Returns without a message of its own when the connectivity check fails, before any
            // bill code is built.
            if (!RetailUIUtils.CheckConnectInternet()) return;
            // The code is made of the user code, then -HYCZ-, then today's date as yyyyMMdd, then
            // the next flow number for this bill type formatted with "0000".
            string billcode = PosConfigInfo.UserCode + "-HYCZ-" + DateTime.Now.ToString("yyyyMMdd") + "-" + PosFlowNoConfig.GetOtherBillFlowNo(ChargeBillType, "0000");
            // With charge 100 and bonus 20 the request carries ntotalmoney 120.00, npreference
            // 20.00 and ntotalinmoney 100.00.
            Dictionary<string, object> data = new Dictionary<string, object>
            {
                { "vipcardno", param.vipcardcode }, { "dealbtypeid", param.btypeid }, { "billnumberid", -1 }, { "dealbname", param.bfullname },
                { "btypeid", param.btypeid }, { "bfullname", param.bfullname }, { "etypeid", UserInfo.EtypeID }, { "efullname", UserInfo.FullName },
                { "makebill", UserInfo.FullName }, { "checke", UserInfo.EtypeID }, { "billtype", ChargeBillType }, { "cid", param.cid },
                { "rate", param.rate }, { "billcode", billcode }, { "stypeid", param.stypeid }, { "dtypeid", param.dtypeid },
                { "vipcardid", param.vipcardid }, { "ifyearbill", "" }, { "vipcardcode", param.vipcardcode }, { "state", param.state },
                { "bname", param.bname }, { "atypeid1", param.atypeid1 ?? "" }, { "vipczmoney", param.vipczmoney }, { "vipczhmoney", param.vipczhmoney },
                // 与 VipReChargeForm 同一充值单：ntotalmoney 记入卡内（含赠送），npreference 为赠送（优惠），ntotalinmoney 为实收
                { "ntotalmoney", (money + give).ToString("0.00") }, { "npreferencemoney", give.ToString("0.00") }, { "npreference", give.ToString("0.00") },
                { "ntotalinmoney", money.ToString("0.00") }, { "nid", txtAccount.Tag }, { "explain", "会员卡充值" }, { "comment", "" },
                { "enddate", param.enddate }, { "details", null }, { "basistype", param.basistype }, { "billdate", DateTime.Now.ToString("yyyy-MM-dd") },
                { "sysrow", param.sysrow }, { "flag", Limit.LIMIT_POS_VIPRECHARGE ? "1" : "0" }
            };
            JsonData methodParams = new JsonData();
            methodParams["paramjson"] = JsonUtils<Dictionary<string, object>>.ToJson(data);
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["eid"] = UserInfo.EID;
            string error = ServerQuery.GetError(ServerQuery.Post("PosVipPriceService", "DoVipCharge", methodParams));
            // A non-null error string counts as failure; it is shown in the form, which stays
            // open, and the seed is not advanced.
            if (error != null)
            {
                lblMessage.Text = error;
                return;
            }
            CommonUtils.UpdateOtherBillCodeSeed(ChargeBillType, 1);
            // The printed after balance is balance plus charge plus bonus: 100 + 100 + 20 gives
            // 220.00.
            PrintBill.PrintVipChargeBill(new Dictionary<string, object>
            {
                { "vipcardcode", param.vipcardcode }, { "billcode", billcode }, { "efullname", param.bname },
                { "beforemoney", balance.ToString("0.00") }, { "aftermoney", (balance + money + give).ToString("0.00") },
                { "ntotalmoney", money.ToString("0.00") }, { "ntotalinmoney", (money + give).ToString("0.00") }
            });
            MessageBoxForm.ExtMessageBox.Show("充值成功！");
            // Setting DialogResult closes the modal form and reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 回车充值（收款账户框中回车仍是选择账户）
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter anywhere except the account box submits; returning true stops the key from
            // being processed further.
            if (keyData == Keys.Return && !txtAccount.Focused)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
