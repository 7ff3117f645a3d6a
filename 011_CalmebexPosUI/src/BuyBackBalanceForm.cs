/*
 * Runs the refund settlement dialog for a returned sale. The five-argument constructor builds a
 * BuyBackBalanceContext from the refund total, the rounding-off amount and the discount, then
 * preloads rows from coupons and, for a whole-bill return, from the original bill's payment
 * accounts. The cashier picks a refund style with hotkeys or buttons and types an amount into
 * TxtMoneyBox; each entry becomes a BalanceResult added to Context, and BindBalanceResult redraws
 * the grid, the amount labels and the money box. Enter or Confirm runs HotKeyEnter, which checks
 * the totals, negates them, refunds the original Alipay, WeChat and AllinPay transactions for
 * whole-bill returns, hands Context to DoAllBalance and closes with OK. Context, PosAccount,
 * currentVipCardInfo and the IsEnter guard are shared by every handler, so only the five-argument
 * constructor yields a working form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosUI.Coupon;
using Calmebex.WxPayAPI;
using Calmebex.PosDAL.Sqllit;
using LitJson;
using Calmebex.PosDAL.IDAL;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Newtonsoft.Json;
using Com.Alipay.Model;
using Com.Alipay.Business;
using Com.Alipay.Domain;

namespace Calmebex.PosUI
{
    public partial class BuyBackBalanceForm : PosSkin.SkinForm
    {
        #region 全局变量
        /// <summary>
        /// Stored-value card picked through the VipCard flow. DelVipCardInfo sets it, and both
        /// BindBalanceResult and a switch to any other style clear it. The Enter branch of
        /// OnTxtMoneyBox_KeyDown reads it to fill the card fields of a new VipCard row, so a card
        /// must be chosen again after every rebind.
        /// </summary>
        private VipCardInfo currentVipCardInfo;

        /// <summary>
        /// Data accessor for the bill's payment-account rows; the constructor uses it once to fill
        /// PosAccount.
        /// </summary>
        private IPosMulAccount IposMulAccount;

        /// <summary>
        /// Payment lines of the bill identified by RetailVar.backBillNumberID. tryGetPayer looks up
        /// the original scan-pay record here, EnablePayStyle uses it to decide which scan buttons
        /// stay enabled, and the coupon helpers receive it to build preloaded rows.
        /// </summary>
        private List<PosPayAccount> PosAccount;

        #endregion

        #region 属性

        /// <summary>
        /// Shortcut registry bound to this form. The constructor creates it, calls InitializeInvoke
        /// and then registers every key before the form is shown.
        /// </summary>
        protected HotKey HotKeyRegister
        {
            get;
            private set;
        }

        /// <summary>
        /// Settlement state: refund total, rounding-off amount, discount, wait and change amounts,
        /// current style and the list of results. Only the five-argument constructor assigns it,
        /// and every handler reads it, so it is null on a form built with the parameterless
        /// constructor.
        /// </summary>
        public BuyBackBalanceContext Context
        {
            get;
            private set;
        }

        /// <summary>
        /// Last text that InvaildInputText accepted. It is restored when input stops being numeric,
        /// and BindBalanceResult sets it together with TxtMoneyBox. TxtMoneyBox and saveInCzMoney
        /// share this one value.
        /// </summary>
        public string OldMoneyText
        {
            get;
            set;
        }

        /// <summary>
        /// Alipay face-to-face client built from AliPay.Config when the form is constructed.
        /// HotKeyEnter uses it to call tradeRefund for whole-bill Alipay rows.
        /// </summary>
        private Com.Alipay.IAlipayTradeService serviceClient = Com.Alipay.F2FBiz.CreateClientInstance(AliPay.Config.serverUrl, AliPay.Config.appId, AliPay.Config.merchant_private_key, AliPay.Config.version, AliPay.Config.sign_type, AliPay.Config.alipay_public_key, AliPay.Config.charset);

        /// <summary>
        /// 是否按下回车
        /// </summary>
        public bool IsEnter = false;

        #endregion

        #region 构造函数
        /// <summary>
        /// Builds the controls and registers the shortcuts. Z, V and W select Alipay, AllinPay and
        /// WeChat and may start a scan at once. M, G, X, Y, C, B and N only switch the style. D
        /// opens the multi-account dialog and Delete removes the selected grid row. Every handler
        /// dereferences Context, which this constructor leaves null, so it is meant to run only as
        /// the base of the five-argument constructor.
        /// </summary>
        public BuyBackBalanceForm()
        {
            InitializeComponent();
            // This overrides the designer's KeyPreview = true, so the form no longer sees key
            // events before the focused control does. Form-level shortcuts go through
            // HotKeyRegister instead.
            KeyPreview = false;
            IsEnter = false;
            HotKeyRegister = new HotKey(this);
            // InitializeInvoke runs before the first RegisterHotKey call on the new HotKey
            // instance.
            HotKeyRegister.InitializeInvoke();

            HotKeyRegister.RegisterHotKey(Keys.Enter, new HotKeyMethod(HotKeyEnter));
            HotKeyRegister.RegisterHotKey(Keys.Escape, new HotKeyMethod(HotKeyEsc));
            // SetCurrnetBalanceStyle checks permission and sets the style. A ForceScanCode of
            // exactly 1 in the normal system config then starts ScanPayCode at once, so the
            // cashier does not have to press R.
            HotKeyRegister.RegisterHotKey(Keys.Z, new HotKeyMethod(() =>
                {
                    SetCurrnetBalanceStyle(PayStyle.Alipay);
                    PosComSysSataMD comSys = PosComSysdataManager.GetNormalConfigInfo();
                    if (comSys.ForceScanCode == 1 && comSys.ForceScanCode != null)
                    {
                        ScanPayCode();
                    }
                }));
                 HotKeyRegister.RegisterHotKey(Keys.V, new HotKeyMethod(() =>
                {
                    SetCurrnetBalanceStyle(PayStyle.AllinPay);
                    PosComSysSataMD comSys = PosComSysdataManager.GetNormalConfigInfo();
                    if (comSys.ForceScanCode == 1 && comSys.ForceScanCode != null)
                    {
                        ScanPayCode();
                    }
                }));
            HotKeyRegister.RegisterHotKey(Keys.W, new HotKeyMethod(() =>
                {
                    SetCurrnetBalanceStyle(PayStyle.Wxpay);
                    PosComSysSataMD comSys = PosComSysdataManager.GetNormalConfigInfo();
                    if (comSys.ForceScanCode == 1 && comSys.ForceScanCode != null)
                    {
                        ScanPayCode();
                    }
                }));

                        
            // Rounding-off and the on-account style just switch the input mode. No scan or dialog
            // follows.
            HotKeyRegister.RegisterHotKey(Keys.M, new HotKeyMethod(() => SetCurrnetBalanceStyle(PayStyle.Overlook)));
            HotKeyRegister.RegisterHotKey(Keys.G, new HotKeyMethod(() => SetCurrnetBalanceStyle(PayStyle.BuyBack)));

            // D opens the multi-account dialog instead of changing Context.CurrentStyle.
            HotKeyRegister.RegisterHotKey(Keys.D, new HotKeyMethod(DoMultAccountPay));
            HotKeyRegister.RegisterHotKey(Keys.X, new HotKeyMethod(() => SetCurrnetBalanceStyle(PayStyle.Cash)));
            HotKeyRegister.RegisterHotKey(Keys.Y, new HotKeyMethod(() => SetCurrnetBalanceStyle(PayStyle.BankCard)));
            HotKeyRegister.RegisterHotKey(Keys.C, new HotKeyMethod(() => SetCurrnetBalanceStyle(PayStyle.VipCard)));
            HotKeyRegister.RegisterHotKey(Keys.B, new HotKeyMethod(() => SetCurrnetBalanceStyle(PayStyle.CustomPay1)));
            HotKeyRegister.RegisterHotKey(Keys.N, new HotKeyMethod(() => SetCurrnetBalanceStyle(PayStyle.CustomPay2)));
            // Both arguments are null here. BtnDelete_LinkClicked works from the grid's current
            // row and uses neither argument.
            HotKeyRegister.RegisterHotKey(Keys.Delete, new HotKeyMethod(() => BtnDelete_LinkClicked(null, null)));



            saveInCzMoney.Visible = false;
            labSaveInCzMoney.Visible = false;


            // Adds the configurable payment buttons to ToolPanel, next to the fixed Confirm,
            // Cancel, rounding-off and Delete links from the designer.
            setButtonLocation();



        }
        /// <summary>
        /// Creates one LinkLabel per row of PosConfigInfo.PayStyle. Each button is named "btn_"
        /// plus the row's usercode, and BtnPayStyle_Clicked and EnablePayStyle find buttons by that
        /// name, so the names have to stay in this format. The 多帐户 row gets the multi-account
        /// handler; every other row gets BtnPayStyle_Clicked.
        /// </summary>
        private void setButtonLocation()
        {
            DataTable dt = PosConfigInfo.PayStyle;
            // A null or empty config table adds no buttons. Only the designer's links remain.
            if (dt != null && dt.Rows.Count > 0)
            {
                int X1 = 3;
                int Y1 = 60;
                int index = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    // Points and coupon rows get no button here. Because `continue` skips
                    // `index++`, skipped rows leave no gap in the layout or the tab order.
                    if ((dr["fullname"].ToString() == "积分" || dr["fullname"].ToString() == "优惠券"))
                    {
                        continue;
                    }
                    LinkLabel button2 = new LinkLabel();
                    // The caption combines the configured name with its shortcut letter in
                    // brackets, for example a name followed by "(X)".
                    button2.Text = dr["fullname"].ToString() + "(" + dr["Shortcutkey"].ToString() + ")";

                    button2.Size = new System.Drawing.Size(80, 40);
                    button2.ActiveLinkColor = System.Drawing.Color.LightGray;
                    button2.BackColor = System.Drawing.Color.LightGray;
                    button2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    button2.ForeColor = System.Drawing.Color.Black;
                    button2.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
                    button2.LinkColor = System.Drawing.Color.Black;
                    button2.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
                    button2.Name = "btn_" + dr["usercode"].ToString();
                    button2.TabIndex = index;
                    button2.TabStop = true;
                    button2.Tag = dr["usercode"].ToString();
                    button2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    if (dr["fullname"].ToString() == "多帐户")
                        button2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(BtnMultAccountPay_LinkClicked);
                    else
                        button2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(BtnPayStyle_Clicked);
                    // Buttons are 80 px wide with a 5 px gap, so each step is 85 px. Indexes 0 to
                    // 4 sit on y 60 at x 3, 88, 173, 258 and 343. Index 5 resets to x 3 on y 107,
                    // and later buttons continue to the right on that row.
                    if (index == 5)
                    {
                        X1 = 3;
                        Y1 = 105 + 2;
                    }
                    button2.Location = new System.Drawing.Point(X1, Y1);
                    ToolPanel.Controls.Add(button2);
                    index++;
                    X1 += (80 + 5);

                }
            }
        }
        /// <summary>
        /// preMoney becomes the rounding-off amount, totalInMoney the amount to refund, and
        /// prefrenceMoney the discount. The constructor loads the bill's payment accounts, fills
        /// Context, seeds the preloaded rows, then selects the default style and draws everything
        /// once.
        /// </summary>
        public BuyBackBalanceForm(decimal preMoney, decimal totalInMoney, decimal prefrenceMoney, string OrderId, EventHandler<BalanceEventArgs> eventOk)
            : this()
        {
            // The refund total is kept positive while the dialog is open, so -58.50 becomes 58.50.
            // HotKeyEnter negates it again just before settling.
            if (totalInMoney < 0)
            {
                totalInMoney = -totalInMoney;
            }

            IposMulAccount = new PosMulAccount();
            PosAccount = IposMulAccount.GetDataById(RetailVar.backBillNumberID.ToString());

            Context = new BuyBackBalanceContext();
            Context.PreMoney = preMoney;
            Context.TotalInMoney = totalInMoney;
            Context.PrefrenceMoney = prefrenceMoney;
            Context.CurrentStyle = UIHelper.BalanceHelper.GetOutFirstHasRightPayStyle();

            // A nonzero rounding-off amount is recorded as an Overlook row, just as if the cashier
            // had entered it. Only when it is zero is WaitMoney set directly below.
            if (preMoney != 0)
            {
                Context.AddResult(new BalanceResult()
                {
                    ATypeID = UIHelper.BalanceHelper.GetATypeID(PayStyle.Overlook),
                    Money = preMoney,
                    Style = PayStyle.Overlook,
                    STyleName = EnumDescription.GetFieldText(PayStyle.Overlook),
                    ReMark = string.Empty
                });
            }
            else
            {
                //回门单的待退金额，如果是整单退货，则不需要计算金额
                if (RetailVar.BuyBackType == BuyBackSteps.ByOriginalBill)
                {
                    Context.WaitMoney = 0m;
                }
                else
                {
                    Context.WaitMoney = Context.TotalInMoney;
                }
            }

            //退货时默认加入立减退赠券
            List<BalanceResult> genExchargeMoneyList = CouponUtility.GenExchargeCouponMulAtype(RetailVar.TargetForm as RetailForm);
            // Each coupon helper returns null when it has nothing to add, and that case is
            // skipped.
            if (genExchargeMoneyList != null)
                Context.AddResultRange(genExchargeMoneyList);

            List<BalanceResult> genPriceMoneyList = CouponUtility.GenPriceCouponMulAtype(PosAccount);
            if (genPriceMoneyList != null)
                Context.AddResultRange(genPriceMoneyList);

            // Only a whole-bill return copies the original bill's payment lines in as rows. Their
            // ReMark values are what HotKeyEnter later refunds online.
            if (RetailVar.BuyBackType == BuyBackSteps.ByOriginalBill)
            {
                List<BalanceResult> genReturnMoneyList = CouponUtility.BackGenPriceMulAtype(PosAccount);
                if (genReturnMoneyList != null)
                {
                    foreach (BalanceResult inreslist in genReturnMoneyList)
                    {
                        // For copied member-card rows tied to a card (VipCardId not 0), the card
                        // code travels in ReMark. It is copied into VipCardCode so these rows
                        // match rows that OnTxtMoneyBox_KeyDown builds.
                        if (inreslist.VipCardId != 0)
                        {
                            if (inreslist.STyleName == "会员卡")
                            {
                                inreslist.VipCardCode = inreslist.ReMark;
                            }
                        }
                    }
                    Context.AddResultRange(genReturnMoneyList);
                }
            }

            // Setting the style through SetCurrnetBalanceStyle updates LabelMoney, the scan button
            // caption and the money box. If that default is VipCard, the card dialog opens during
            // construction. BindBalanceResult below rewrites TxtMoneyBox again.
            SetCurrnetBalanceStyle(UIHelper.BalanceHelper.GetOutFirstHasRightPayStyle());
            TxtMoneyBox.Text = Context.TotalInMoney.ToString();

            // Automatic column generation is off, so only the designer's six columns appear.
            // BindBalanceResult fills the cells one by one by column name.
            BalanceResultGrid.AutoGenerateColumns = false;
            BindBalanceResult();

            LabelMoney.Text = GetFirstPayType(Context.CurrentStyle);
        }


        /// <summary>
        /// Returns the display name of a style. Custom styles use the names set in PosConfigInfo,
        /// and the rest use the enum description. The value comes from Context.CurrentStyle, which
        /// is also what every shown caller passes in.
        /// </summary>
        private string GetFirstPayType(PayStyle style)
        {
            string s = string.Empty;
            if (Context.CurrentStyle == PayStyle.CustomPay1)
                s = PosConfigInfo.CustomPayName1;
            else if (Context.CurrentStyle == PayStyle.CustomPay2)
                s = PosConfigInfo.CustomPayName2;
            else
                s = EnumDescription.GetFieldText(Context.CurrentStyle);
            return s;
        }

        //启用支付方式
        public void EnablePayStyle()
        {
            // Sets the alipay and wxpay flags when PosAccount holds a 支付宝 or 微信 line, then
            // disables the Alipay (btn_4) or WeChat (btn_3) button when the flag is still false.
            // It indexes the Find result directly, so it expects setButtonLocation to have created
            // those buttons.
            PosAccount.ForEach(a =>
            {
                switch (a.PayStyle)
                {
                    case "支付宝":
                        alipay = true;
                        break;
                    case "微信":
                        wxpay = true;
                        break;
                }
            });
            if (!alipay)
            {
                Control[] c = ToolPanel.Controls.Find("btn_4", false);
                LinkLabel alipayLb = (LinkLabel)c[0];
                alipayLb.Enabled = false;
            }
            if (!wxpay)
            {
                Control[] c = ToolPanel.Controls.Find("btn_3", false);
                LinkLabel alipayLb = (LinkLabel)c[0];
                alipayLb.Enabled = false;
            }
        }
        #endregion

        #region 内部实现

        /// <summary>
        /// 结算支付【回车事件】
        /// </summary>

        private void HotKeyEnter()
        {
            // IsEnter stops a second settlement from starting while one is running, since the
            // Enter hotkey, the Confirm link and the money box's Enter path all lead here. Every
            // early exit sets it back to false, either directly or through ResetEnterState. The
            // paths that close the form leave it set.
            if (IsEnter) return;
            IsEnter = true;
            // A positive remainder means not enough refund rows have been entered yet, so the
            // cashier is sent back to the money box.
            if (Context.WaitMoney > 0)
            {
                IsEnter = false;
                ExtMessageBox.Show("请先进行结算！", "系统提醒", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TxtMoneyBox.Focus();
            }
            else if (UserInfo.MaxPre != -9.9999999991899e+11 && (Context.PreMoney > (decimal)UserInfo.MaxPre))
            {
                // The per-order rounding-off limit check is skipped when UserInfo.MaxPre equals
                // that exact constant. Otherwise PreMoney must not exceed it.
                IsEnter = false;
                ExtMessageBox.Show("已超过每单抹零限额！", "系统提醒", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TxtMoneyBox.Focus();
            }
            else if ((Context.CashMoney + Context.PreMoney + Context.PrefrenceMoney) < Context.TotalInMoney)
            {
                // Entered refund plus rounding-off plus discount must reach the refund total. For
                // example, with a total of 100, cash 80, rounding-off 0.50 and discount 10, the
                // sum is 90.50, so settlement is blocked.
                IsEnter = false;
                ExtMessageBox.Show("您本次结算的金额小于本次应收的金额，不能确定，请确认后重试！", "系统提醒", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TxtMoneyBox.Focus();
            }

            else
            {
                // When the chosen card is not a stored-value card, the top-up box is reset to
                // zero.
                if (RetailVar.VipCardIsCz == false)
                {
                    saveInCzMoney.Text = "0.00";
                }
                //退货单负数处理
                if (Context != null)
                {
                    // A return is settled with negative amounts, so the totals are flipped here.
                    // Every refund-failure path calls ResetEnterState to flip them back, and a
                    // retry then starts again from positive values.
                    Context.TotalInMoney = -Context.TotalInMoney;
                    Context.PrefrenceMoney = -Context.PrefrenceMoney;
                }
                // Online refunds to the original transactions happen here only for whole-bill
                // returns. Other modes refund through the payer dialogs started by ScanPayCode.
                if (RetailVar.BuyBackType == BuyBackSteps.ByOriginalBill)
                {
                    string outNo;
                    string transactionNo;
                    // Each row with a non-empty ReMark is examined, and ReMark holds the original
                    // order number of a scan payment. Rows whose ReMark is 多账户 are skipped by
                    // every provider branch.
                    foreach (BalanceResult item in Context.Result)
                    {
                        if (!string.IsNullOrEmpty(item.ReMark))
                        {
                            string outName = "商户号";
                            // The AllinPay DJTD setting only changes the label used in the log
                            // text.
                            if (AllInPay.AllInPayConfig.DJTD == "1")
                            {
                                outName = "订单号";
                            }
                            if (item.STyleName == "易支付" && item.ReMark != "多账户")
                            {
                                // AllInPayRefund returns 1 on success. A result of 2 and any other
                                // value both count as failure; 2 only adds a whole-bill note to
                                // the log. A failure shows a message, undoes the negation through
                                // ResetEnterState and leaves the dialog open.
                                int num = Calmebex.PosUI.Balance.Helper.PayBalanceHelper.AllInPayRefund(item.Money.ToString(), item.ReMark, out outNo, out transactionNo);
                                if (num == 2)
                                {
                                    Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【易支付】退款失败，" + outName + "：【" + Calmebex.PosUI.Balance.Helper.PayBalanceHelper.out_trade_no + "】【详细信息：此单为整单退货！】");
                                    DialogResult result = ExtMessageBox.Show("易支付退款失败,请稍后重试！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    if (result == DialogResult.OK)
                                    { ResetEnterState(); return; }
                                }
                                else if (num == 1)
                                {
                                    Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【易支付】退款成功，" + outName + "：【" + Calmebex.PosUI.Balance.Helper.PayBalanceHelper.out_trade_no + "】");
                                }
                                else
                                {
                                    Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【易支付】退款失败，" + outName + "：【" + Calmebex.PosUI.Balance.Helper.PayBalanceHelper.out_trade_no + "】");
                                    DialogResult result = ExtMessageBox.Show("易支付退款失败,请稍后重试！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    if (result == DialogResult.OK)
                                    { ResetEnterState(); return; }
                                }
                            }
                            else if (item.STyleName == "支付宝" && item.ReMark != "多账户")
                            {
                                // The refund request uses the row's ReMark as out_trade_no and the
                                // row's full Money as the amount, with an empty out_request_no.
                                AlipayTradeRefundContentBuilder builder = new AlipayTradeRefundContentBuilder();

                                builder.out_trade_no = item.ReMark;
                                builder.out_request_no = "";
                                builder.refund_amount = item.Money.ToString();
                                builder.refund_reason = "refund reason";

                                // This call is synchronous. FAILED and UNKNOWN abort the
                                // settlement like the AllinPay failures; SUCCESS, and any status
                                // not tested here, continue with the next row.
                                AlipayF2FRefundResult refundResult = serviceClient.tradeRefund(builder);

                                if (refundResult.Status == ResultEnum.SUCCESS)
                                {
                                    Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【支付宝】退款成功，商户号：【" + Calmebex.PosUI.Balance.Helper.PayBalanceHelper.out_trade_no + "】");
                                }
                                else if (refundResult.Status == ResultEnum.FAILED)
                                {
                                    Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【支付宝】退款失败，商户号：【" + Calmebex.PosUI.Balance.Helper.PayBalanceHelper.out_trade_no + "】");
                                    DialogResult result = ExtMessageBox.Show("支付宝退款失败,请稍后重试！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    if (result == DialogResult.OK)
                                    { ResetEnterState(); return; }
                                }
                                else if (refundResult.Status == ResultEnum.UNKNOWN)
                                {
                                    Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【支付宝】退款失败，商户号：【" + Calmebex.PosUI.Balance.Helper.PayBalanceHelper.out_trade_no + "】，refundResult.response：【" + refundResult.response + "】");
                                    DialogResult result = ExtMessageBox.Show("支付宝退款失败,请稍后重试！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    if (result == DialogResult.OK)
                                    { ResetEnterState(); return; }
                                }
                            }
                            else if (item.STyleName == "微信" && item.ReMark != "多账户")
                            {
                                HttpHelper http = new HttpHelper();
                                // Casting to int truncates rather than rounds, so 12.34 becomes
                                // 1234 and 12.345 also becomes 1234. The total and the refund fee
                                // are both set to this row's amount.
                                string parameters = "transaction_id=&out_trade_no=" + item.ReMark + "&total_fee=" + ((int)(item.Money * 100)).ToString() + "&refund_fee=" + ((int)(item.Money * 100)).ToString() + "&sub_mch_id=" + WxPayConfig.SUBMCHID + "";//金额单位为分，同 WxBuyBack
                                HttpItem item1 = new HttpItem()
                                {
                                    URL = AppUtil.WxOutMoneyAddress + parameters,//URL     必需项
                                    Method = "POST",
                                    Encoding = Encoding.UTF8,
                                };

                                // Network errors and unreadable JSON both land in the catch block,
                                // which treats them the same as a refused refund.
                                try
                                {
                                    HttpResult httpResult = http.GetHtml(item1);
                                    BuyBack.ReqResult result22 = JsonConvert.DeserializeObject<BuyBack.ReqResult>(httpResult.Html);
                                    if (result22.IsoK)
                                    {
                                        Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【微信】退款成功，商户号：【" + Calmebex.PosUI.Balance.Helper.PayBalanceHelper.out_trade_no + "】");
                                    }
                                    else
                                    {
                                        Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【微信】退款失败，商户号：【" + Calmebex.PosUI.Balance.Helper.PayBalanceHelper.out_trade_no + "】");
                                        DialogResult result = ExtMessageBox.Show("微信退款失败,请稍后重试！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        if (result == DialogResult.OK)
                                        { ResetEnterState(); return; }
                                    }
                                }
                                catch (Exception)
                                {
                                    Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【微信】退款失败，商户号：【" + Calmebex.PosUI.Balance.Helper.PayBalanceHelper.out_trade_no + "】");
                                    DialogResult result = ExtMessageBox.Show("微信退款失败,请稍后重试！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    if (result == DialogResult.OK)
                                    { ResetEnterState(); return; }
                                }

                            }
                        }
                    }
                }
                // Settles the refund with the totals already negated. Afterwards the labels below
                // still show the positive values that BindBalanceResult drew earlier.
                UIHelper.DoBalance.DoAllBalance(Context, true);
                PosConfigInfoMD posconfig = PosConfigInfo.GetData();
                // The labels were drawn before the negation, so they hold positive text, for
                // example "58.50" - "0.50" = 58.00. Convert.ToDecimal throws if a label holds text
                // that is not a number.
                decimal money = Convert.ToDecimal(LabelTotalInMoney.Text) - Convert.ToDecimal(LabelPrefrencemMoney.Text);

                // Shows the change amount on the customer display.
                NewPrint.Print.PrintUtils.ScreenOut(NewPrint.Print.ScreenType.GiveChange, LabelChangeMoney.Text);
                // With autozeroui set to 1, a change of zero or less closes at once. Otherwise a
                // summary dialog is shown before closing.
                if (posconfig.autozeroui == 1)
                {
                    if (Convert.ToDecimal(LabelChangeMoney.Text) <= 0)
                    {
                        // Setting DialogResult closes the modal form with OK. IsEnter and the
                        // negated totals are left as they are, because the dialog is finished.
                        DialogResult = DialogResult.OK;
                        return;
                    }
                    Balance.BalanceShowMsg bsm = new Balance.BalanceShowMsg();
                    try
                    {
                        bsm.AccountsMoney = money.ToString();
                        bsm.DeposMoney = LabelCashMoney.Text;
                        bsm.ChangeMoney = LabelChangeMoney.Text;
                        // The designer sets labelPos7 to "应退：" with a colon, so this comparison
                        // holds unless other code changes that text.
                        if (labelPos7.Text != "应退")
                        {
                            bsm.setLabel("应退", "已退");
                            bsm.ShowDialog();
                        }
                    }
                    finally
                    {
                    }
                }
                DialogResult = DialogResult.OK;
                IsEnter = false;
            }
        }

        /// <summary>
        /// Undoes the sign flip made in HotKeyEnter and releases the guard. It has to run exactly
        /// once for each flip, or the totals keep the wrong sign for the next attempt.
        /// </summary>
        private void ResetEnterState()
        {
            Context.TotalInMoney = -Context.TotalInMoney;
            Context.PrefrenceMoney = -Context.PrefrenceMoney;
            IsEnter = false;
        }

        /// <summary>
        /// 结算取消【ESC键】
        /// </summary>
        private void HotKeyEsc()
        {
            // Cancelling is refused once any Alipay, WeChat or AllinPay row carries a ReMark
            // transaction reference. Otherwise Close ends the modal dialog with
            // DialogResult.Cancel.
            if (Context.Result.Find(item => !string.IsNullOrEmpty(item.ReMark) && (item.Style == PayStyle.Alipay || item.Style == PayStyle.Wxpay || item.Style == PayStyle.AllinPay)) != null)
            {
                UIHelper.MainFormMessager.ShowMessage("已通过支付宝或微信联网或者易支付支付，不能取消！");
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Opens the multi-account refund dialog when that style is permitted. The dialog gets the
        /// remaining WaitMoney and the existing MultipleBankCard rows.
        /// </summary>
        private void DoMultAccountPay()
        {
            if (!UIHelper.BalanceHelper.PayStyleCanBeUsed(PayStyle.MultipleBankCard))
            {
                UIHelper.MainFormMessager.ShowMessage("没有权限或未启用该支付方式！");
                return;
            }

            Balance.MultAccountPay pay = new Balance.MultAccountPay(Context.WaitMoney);
            List<BalanceResult> results = pay.GetPayResultCollection(Context.Result.FindAll(item => item.Style == PayStyle.MultipleBankCard));
            // Returned rows are added only if CheckOutOfMoney accepts them as a group. An empty
            // result adds nothing.
            if (results.Count != 0)
            {
                if (!UIHelper.BalanceHelper.CheckOutOfMoney(Context, results))
                    return;

                Context.AddResultRange(results);
            }

            // The grid is rebound even when nothing was added, which also resets the money box to
            // the remainder.
            BindBalanceResult();
        }


        private void SetCurrnetBalanceStyle(PayStyle style)
        {
            if (!UIHelper.BalanceHelper.BuyBackPayStyleCanBeUsed(style))
            {
                UIHelper.MainFormMessager.ShowMessage("没有权限或退货状态不能使用该支付方式！");
                return;
            }

            Context.CurrentStyle = style;

            string money1 = string.Empty;
            string moneay_pre = string.Empty;
            switch (Context.CurrentStyle)
            {
                case PayStyle.BankCard:
                    money1 = "银行卡";
                    moneay_pre = "￥";
                    BtnScanCode.Font = new System.Drawing.Font(BtnScanCode.Font.FontFamily, 21.75F, System.Drawing.FontStyle.Bold);
                    break;
                case PayStyle.Cash:
                    money1 = "现金";
                    moneay_pre = "￥";
                    BtnScanCode.Font = new System.Drawing.Font(BtnScanCode.Font.FontFamily, 21.75F, System.Drawing.FontStyle.Bold);
                    break;
                case PayStyle.VipCard:
                    money1 = "储值卡";
                    moneay_pre = "￥";
                    BtnScanCode.Font = new System.Drawing.Font(BtnScanCode.Font.FontFamily, 21.75F, System.Drawing.FontStyle.Bold);
                    break;
                case PayStyle.BuyBack:
                    money1 = "挂往来";
                    moneay_pre = "￥";
                    BtnScanCode.Font = new System.Drawing.Font(BtnScanCode.Font.FontFamily, 21.75F, System.Drawing.FontStyle.Bold);
                    break;
                case PayStyle.Alipay:
                    {
                        money1 = "支付宝";
                        moneay_pre = "扫码\n(R)";
                        BtnScanCode.Font = new System.Drawing.Font(BtnScanCode.Font.FontFamily, 12F, System.Drawing.FontStyle.Bold);
                        break;
                    }
                case PayStyle.AllinPay:
                    {
                        money1 = "易支付";
                        moneay_pre = "扫码\n(R)";
                        BtnScanCode.Font = new System.Drawing.Font(BtnScanCode.Font.FontFamily, 12F, System.Drawing.FontStyle.Bold);
                        break;
                    }
                case PayStyle.Wxpay:
                    {
                        money1 = "微信";
                        moneay_pre = "扫码\n(R)";
                        BtnScanCode.Font = new System.Drawing.Font(BtnScanCode.Font.FontFamily, 12F, System.Drawing.FontStyle.Bold);
                        break;
                    }
                case PayStyle.JFPay:
                    money1 = "积分";
                    moneay_pre = "刷卡\n(R)";
                    BtnScanCode.Font = new System.Drawing.Font(BtnScanCode.Font.FontFamily, 12F, System.Drawing.FontStyle.Bold);
                    break;
                case PayStyle.Coupon:
                    money1 = "优惠券";
                    moneay_pre = "扫码\n(R)";
                    BtnScanCode.Font = new System.Drawing.Font(BtnScanCode.Font.FontFamily, 12F, System.Drawing.FontStyle.Bold);
                    break;
                case PayStyle.Overlook:
                    money1 = "抹零";
                    moneay_pre = "￥";
                    BtnScanCode.Font = new System.Drawing.Font(BtnScanCode.Font.FontFamily, 21.75F, System.Drawing.FontStyle.Bold);
                    break;
                // The custom styles take their names from config and leave BtnScanCode's font as
                // it was.
                case PayStyle.CustomPay1:
                    money1 = PosConfigInfo.CustomPayName1;
                    moneay_pre = "￥";
                    break;
                case PayStyle.CustomPay2:
                    money1 = PosConfigInfo.CustomPayName2;
                    moneay_pre = "￥";
                    break;
            }

            LabelMoney.Text = money1;

            //储值卡结算    弹出储值卡识别框
            if (PayStyle.VipCard == Context.CurrentStyle)
            {
                // For stored-value cards, the box is prefilled with the raw WaitMoney text before
                // the card dialog opens.
                TxtMoneyBox.Text = Context.WaitMoney.ToString();

                try
                {
                    // Any exception thrown between here and the catch, including the validation
                    // failures below, is shown as a warning. currentVipCardInfo then keeps its
                    // previous value.
                    VipCardInput io = new VipCardInput();
                    io.ShowDialog();

                    if (io.DialogResult == DialogResult.OK)
                    {
                        JsonData jd = new JsonData();
                        // A physically read card is looked up only by VipCardID. A typed lookup
                        // sends the code and phone number and leaves the ID empty.
                        jd["VipCardCode"] = io.IsVipCardRead ? "" : io.VipCardCode;
                        jd["Tel"] = io.IsVipCardRead ? "" : io.Tel;
                        jd["database"] = MasterFormManager.DataBase;
                        jd["VipCardID"] = io.IsVipCardRead ? io.VipCardID : "";
                        jd["posid"] = PosConfigInfo.ID;
                        jd["billstypeid"] = PosConfigInfo.StypeId;

                        // Looks up the card on the server with a 30 s timeout. A request that does
                        // not succeed is reported as a card that does not exist.
                        HttpRequestResult<string, string> req = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
                        {
                            Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetVipCardInfoByCode", MasterFormManager.ServiceUrl),
                            MethodParams = jd,
                            Timeout = 30000
                        });
                        if (req.Status)
                        {
                            List<VipCardInfo> vl = LitJson.JsonMapper.ToObject<List<VipCardInfo>>(req.Value);
                            if (vl.Count == 0)
                                throw new Exception("所查询的会员卡不存在！");
                            else
                            {
                                if (vl.Count == 1)
                                {
                                    // A single match must be a stored-value card that has not
                                    // expired, is not lost (3) and is not stopped (2) before it
                                    // becomes the current card.
                                    VipCardInfo vipinfo = vl[0];
                                    if (vipinfo.isCz == false)
                                        throw new Exception("该会员卡不是储值卡，不能结算！");
                                    // Expiry is compared by calendar day against the server's
                                    // date, not the local clock, so a card is still valid on its
                                    // end date.
                                    if (Convert.ToDateTime(vipinfo.EndDate).Date < Convert.ToDateTime(vipinfo.serverDate).Date)
                                        throw new Exception(string.Format("该会员卡已过有效期,服务器当前日期为【{0}】", vipinfo.serverDate));
                                    if (vipinfo.deleted == "3")
                                        throw new Exception("该会员卡已挂失");
                                    if (vipinfo.deleted == "2")
                                        throw new Exception("该会员卡已停用");

                                    DelVipCardInfo(vipinfo);
                                }
                                else
                                {
                                    // The loop walks backwards so that Remove does not shift
                                    // elements the loop has yet to visit. Lost, stopped and
                                    // expired cards are dropped before the picker opens.
                                    for (int i = vl.Count - 1; i >= 0; i--)
                                    {
                                        VipCardInfo vipinfo = vl[i];
                                        if (vipinfo.deleted == "3" || vipinfo.deleted == "2" || Convert.ToDateTime(vipinfo.EndDate).Date < Convert.ToDateTime(vipinfo.serverDate).Date)
                                            vl.Remove(vipinfo);
                                    }
                                    // The cashier picks one of the remaining cards. It is matched
                                    // back by vfrm.vipCardID and then goes through the same
                                    // duplicate check as a single match.
                                    VipCardFrm vfrm = new VipCardFrm(vl);
                                    vfrm.ShowDialog();
                                    if (vfrm.DialogResult == DialogResult.OK)
                                    {
                                        VipCardInfo vipinfo;
                                        foreach (VipCardInfo item in vl)
                                        {
                                            vipinfo = item as VipCardInfo;
                                            if (vipinfo.VipCardID == vfrm.vipCardID)
                                            {
                                                DelVipCardInfo(vipinfo);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                            throw new Exception("所查询的会员卡不存在");
                    }
                }
                catch (Exception e)
                {
                    ExtMessageBox.Show(e.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                // Any other style prefills the formatted remainder and forgets the chosen card, so
                // a card cannot carry over to a different style.
                TxtMoneyBox.Text = Context.WaitMoney.ToTotalText();
                lb_VipCardInfo.Visible = false;
                currentVipCardInfo = null;
            }

            BtnScanCode.Text = moneay_pre;
            // Focusing and selecting the whole amount lets the next keystrokes replace it.
            TxtMoneyBox.Select();
            TxtMoneyBox.SelectAll();
        }


        /// <summary>
        /// Makes vipinfo the current card and shows its code, holder, balance and points. It throws
        /// if that card already has a VipCard row in Context.Result, so one card cannot be charged
        /// twice, and the caller's catch shows that message.
        /// </summary>
        protected void DelVipCardInfo(VipCardInfo vipinfo)
        {
            if (Context.Result.Find(x => x.VipCardId == vipinfo.VipCardID && x.Style == PayStyle.VipCard) != null)
                throw new Exception("该会员卡号已经被录入，不能再次录入，请确认后再试！");
            lb_VipCardInfo.Text = string.Format("会员卡:{0}, 持卡人:{1}, 卡余额:{2}, 卡积分:{3}", vipinfo.VipCardCode, vipinfo.EFullName, vipinfo.stypeczyemoney, vipinfo.totalCent);
            lb_VipCardInfo.Visible = true;
            currentVipCardInfo = vipinfo;
        }

        /// <summary>
        /// These flags are set to true by EnablePayStyle when PosAccount contains a matching line.
        /// Nothing shown resets them.
        /// </summary>
        private bool alipay = false;
        private bool wxpay = false;
        private bool vipcard = false;

        /// <summary>
        /// 扫码结算
        /// </summary>
        internal void ScanPayCode()
        {
            // Only scan-type refunds continue past this check: Alipay, AllinPay and WeChat get a
            // payer from tryGetPayer. Styles that reach the switch without a payer, such as JFPay
            // or Coupon, leave payer null and return without changes.
            if (Context.CurrentStyle == PayStyle.Overlook || Context.CurrentStyle == PayStyle.BuyBack || Context.CurrentStyle == PayStyle.Cash || Context.CurrentStyle == PayStyle.BankCard || Context.CurrentStyle == PayStyle.VipCard)
                return;

            Balance.IPayer payer = null;

            decimal money;

            // Text that does not parse leaves money at 0, and the payer receives that value.
            decimal.TryParse(TxtMoneyBox.Text, out money);

            switch (Context.CurrentStyle)
            {
                case PayStyle.BankCard:
                    {
                        payer = new Balance.BankPayForm(Context.WaitMoney, money);
                        break;
                    }
                case PayStyle.VipCard:
                    {
                        payer = new Balance.VipCardPayForm(Context.WaitMoney, money);
                        break;
                    }
                case PayStyle.Alipay:
                    {
                        // tryGetPayer returns true when it has already shown why no refund is
                        // possible, so the method stops here.
                        if (tryGetPayer(PayStyle.Alipay, money, ref payer))
                        {
                            return;
                        }
                        break;
                    }
                case PayStyle.AllinPay:
                    {
                        if (tryGetPayer(PayStyle.AllinPay, money, ref payer))//易支付支付判断
                        {
                            return;
                        }
                        break;
                    }
                case PayStyle.Wxpay:
                    {
                        if (tryGetPayer(PayStyle.Wxpay, money, ref payer))
                        {
                            return;
                        }
                        break;
                    }
                case PayStyle.Cash:
                    {
                        break;
                    }
                case PayStyle.BuyBack:
                    {
                        break;
                    }
            }
            if (payer == null)
                return;

            // The payer produces the refund row. CheckOutOfMoney can still reject it, and an
            // accepted row is added, the box cleared and the grid redrawn.
            BalanceResult result = payer.GetPayResult();

            if (!UIHelper.BalanceHelper.CheckOutOfMoney(Context, result))
                return;

            Context.AddResult(result);

            TxtMoneyBox.Text = string.Empty;

            BindBalanceResult();

            // After a successful scan refund, the input returns to the default style when that
            // style is usable.
            if (UIHelper.BalanceHelper.PayStyleCanBeUsed(UIHelper.BalanceHelper.GetOutFirstHasRightPayStyle()))
                SetCurrnetBalanceStyle(UIHelper.BalanceHelper.GetOutFirstHasRightPayStyle());
        }

        /// <summary>
        /// 获取退款对象
        /// </summary>
        /// <param name="paystyle"></param>
        /// <param name="money"></param>
        /// <param name="ipayer"></param>
        /// <returns></returns>
        private bool tryGetPayer(PayStyle paystyle, decimal money, ref Balance.IPayer ipayer)
        {
            // Returns true to mean "stop", after telling the user why, and false with ipayer set
            // when a refund can proceed. Any style other than Alipay and WeChat maps to the
            // AllinPay name; the callers pass only these three.
            var paystylestr = paystyle == PayStyle.Alipay ? "支付宝" : paystyle == PayStyle.Wxpay ? "微信" : "易支付";
            var accounts = PosAccount.FindAll(c => c.PayStyle == paystylestr && c.Comment != "");
            // Exactly one original scan-pay line with a non-empty Comment is required. No line, or
            // more than one, blocks the refund.
            if (accounts == null || accounts.Count == 0)
            {
                ExtMessageBox.Show(string.Format("没有找到{0}扫码支付的记录", paystylestr));
                return true;
            }
            else if (accounts.Count > 1)
            {
                ExtMessageBox.Show(string.Format("订单大于1个{0}记录，暂不支持退款", paystylestr));
                return true;
            }

            PosPayAccount ppa = new PosPayAccount();
            ppa = accounts[0];
            var total = paystyle == PayStyle.Alipay ? Context.AliPayMoney : paystyle == PayStyle.Wxpay ? Context.WxpayMoney : Context.AllInPayMoney;
            // Refunding stops once the amount already refunded through this style reaches the
            // original line's atotal. For example, with atotal 30, a refunded total of 30 blocks
            // and 20 proceeds.
            if (total >= ppa.atotal)
            {
                ExtMessageBox.Show(string.Format("订单中使用{0}收取的金额已全部退款", paystylestr));
                return true;
            }
            //退单时多账户false判断
            if (RetailVar.BuyBackType == BuyBackSteps.ByOriginalBill)
            {
                // For whole-bill returns, a style that already has a row (such as one copied from
                // the original bill) cannot be chosen again. Chinese row names are mapped to the
                // enum identifiers so they can be compared with paystyle.ToString().
                string paystrAndName = "";
                foreach (BalanceResult context in Context.Result)
                {
                    paystrAndName = string.Empty;
                    if (context.STyleName == "易支付")
                    {
                        paystrAndName = "AllinPay";
                    }
                    else if (context.STyleName == "支付宝")
                    {
                        paystrAndName = "Alipay";
                    }
                    else if (context.STyleName == "微信")
                    {
                        paystrAndName = "Wxpay";
                    }
                    if (paystyle.ToString() == paystrAndName)
                    {
                        ExtMessageBox.Show("账户已存在，不能在重复选择！");
                        return true;
                    }
                }
            }
            // Alipay and WeChat payers get the remainder, the typed amount and the original line.
            // The AllinPay payer gets only the original line.
            switch (paystyle)  //退款分支
            {
                case PayStyle.Alipay:
                    ipayer = new BuyBack.AliBuyBack(Context.WaitMoney, money, ppa, Context.WaitMoney);//退款
                    break;
                case PayStyle.Wxpay:
                    ipayer = new BuyBack.WxBuyBack(Context.WaitMoney, money, ppa, Context.WaitMoney);//退款
                    break;
                case PayStyle.AllinPay:
                    ipayer = new BuyBack.AllInPayBuyBack(ppa);//退款
                    break;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the grid from Context.Result and refreshes the amount labels and the customer
        /// display. Hidden cells store ID, ATypeID and Style so that BtnDelete_LinkClicked can find
        /// the row's result again by ID.
        /// </summary>
        private void BindBalanceResult()
        {
            BalanceResultGrid.Rows.Clear();

            foreach (BalanceResult result in Context.Result)
            {
                int index = BalanceResultGrid.Rows.Add();

                DataGridViewRow row = BalanceResultGrid.Rows[index];
                row.Cells["ID"].Value = result.ID;
                row.Cells["ATypeID"].Value = result.ATypeID;
                row.Cells["Money"].Value = result.Money.ToTotalText();
                row.Cells["Style"].Value = result.Style;
                row.Cells["StyleName"].Value = result.STyleName;
                row.Cells["ReMark"].Value = result.ReMark;
            }

            LabelCashMoney.Text = Context.CashMoney.ToTotalText();
            LabelDiscountMoney.Text = Context.PrefrenceMoney.ToTotalText();
            LabelChangeMoney.Text = Context.ChangeMoney.ToTotalText();
            LabelTotalInMoney.Text = Context.TotalInMoney.ToTotalText();

            NewPrint.Print.PrintUtils.ScreenOut(NewPrint.Print.ScreenType.SumPrice, Context.TotalInMoney.ToTotalText());

            // A negative remainder is shown as 0 formatted by ToTotalText, and a remainder of
            // exactly zero is shown as "0". This text is what the Enter branch of
            // OnTxtMoneyBox_KeyDown parses as the wait amount.
            LabelWaitMoney.Text = (Context.WaitMoney < 0 ? 0 : Context.WaitMoney).ToTotalText();

            if (Context.WaitMoney == 0)
            {
                LabelWaitMoney.Text = "0";
            }

            LabelPrefrencemMoney.Text = Context.PreMoney.ToTotalText();

            // Setting Text fires TxtMoneyBox_TextChanged, which runs InvaildInputText. The chained
            // assignment keeps OldMoneyText in step with what the box shows.
            if (Context.WaitMoney > 0)
                TxtMoneyBox.Text = OldMoneyText = Context.WaitMoney.ToTotalText();
            else
                TxtMoneyBox.Text = OldMoneyText = string.Empty;

            // The card selection is dropped after every redraw, so each stored-value row needs the
            // card chosen again.
            lb_VipCardInfo.Visible = false;
            currentVipCardInfo = null;
            TxtMoneyBox.Focus();
            TxtMoneyBox.Select(0, TxtMoneyBox.Text.Length);
        }

        /// <summary>
        /// 结算确认【鼠标确认按钮】
        /// </summary>

        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clicking Confirm follows the same path as the Enter shortcut, guard included.
            HotKeyEnter();
        }

        /// <summary>
        /// Clicking Cancel follows the same rule as Esc and refuses once an online payment
        /// reference exists.
        /// </summary>
        private void BtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HotKeyEsc();
        }

        /// <summary>
        /// Shared click handler for the generated payment buttons and the designer's rounding-off
        /// link. It maps the button name to a style, applies it through SetCurrnetBalanceStyle,
        /// then may start a scan at once for the three scan styles.
        /// </summary>
        private void BtnPayStyle_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel label = sender as LinkLabel;

            // A sender that is not a LinkLabel, or one without a Tag, is ignored. Every button
            // that uses this handler sets its Tag.
            if (label == null || label.Tag == null)
                return;

            //退单时多账户false判断
            if (RetailVar.BuyBackType == BuyBackSteps.ByOriginalBill)
            {
                // For whole-bill returns this loop runs before the style switch so it can stop the
                // click with a message. Each row's name is compared against the clicked button's
                // name.
                string name = "";
                foreach (BalanceResult context in Context.Result)
                {
                    name = string.Empty;
                    if (context.STyleName == "易支付")
                    {
                        name = "2";
                    }
                    else if (context.STyleName == "支付宝")
                    {
                        name = "4";
                    }
                    else if (context.STyleName == "微信")
                    {
                        name = "3";
                    }
                    if (label.Name == name)
                    {
                        ExtMessageBox.Show("账户已存在，不能在重复选择！");
                        return;
                    }
                }
            }

            // The names follow the "btn_" + usercode scheme from setButtonLocation, plus the
            // designer's BtnPrefrence. An unknown name leaves the current style unchanged.
            switch (label.Name)
            {
                case "btn_1":
                    Context.CurrentStyle = PayStyle.Cash;
                    break;
                case "btn_10":
                    Context.CurrentStyle = PayStyle.BankCard;
                    break;
                case "btn_3":
                    Context.CurrentStyle = PayStyle.Wxpay;//扫微信
                    break;
                case "btn_4":
                    Context.CurrentStyle = PayStyle.Alipay;
                    break;
                case "btn_2":
                    Context.CurrentStyle = PayStyle.AllinPay;
                    break;
                case "btn_5":
                    Context.CurrentStyle = PayStyle.VipCard;
                    break;
                case "btn_9":
                    Context.CurrentStyle = PayStyle.JFPay;
                    break;
                case "btn_8":
                    Context.CurrentStyle = PayStyle.Coupon;
                    break;
                case "btn_7":
                    Context.CurrentStyle = PayStyle.MultipleBankCard;
                    break;
                case "btn_6":
                    Context.CurrentStyle = PayStyle.BuyBack;
                    break;
                case "btn_998":
                    Context.CurrentStyle = PayStyle.CustomPay1;
                    break;
                case "btn_999":
                    Context.CurrentStyle = PayStyle.CustomPay2;
                    break;
                case "BtnPrefrence":
                    Context.CurrentStyle = PayStyle.Overlook;
                    break;
            }

            // This call can still refuse the style for lack of permission. In that case LabelMoney
            // and the money box keep showing the previous style.
            SetCurrnetBalanceStyle(Context.CurrentStyle);
            //扫微信
            if (Context.CurrentStyle == PayStyle.Wxpay || Context.CurrentStyle == PayStyle.Alipay || Context.CurrentStyle == PayStyle.AllinPay)
            {
                // The scan only starts when ForceScanCode is exactly 1. Otherwise the cashier
                // starts it with R.
                PosComSysSataMD comSys = PosComSysdataManager.GetNormalConfigInfo();
                if (comSys.ForceScanCode == 1 && comSys.ForceScanCode != null)
                {
                    ScanPayCode();
                }
            }

        }

        private void BtnMultAccountPay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DoMultAccountPay();
        }

        private void OnTxtMoneyBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs on every key before any of the branches below.
            RetryRegisterHotKeyEnter();
            // Delete is marked as handled and focus stays in the box. The Delete hotkey is what
            // removes the selected grid row.
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
                TxtMoneyBox.Focus();
            }
            if (e.KeyCode == Keys.Return)
            {
                // Pressing Enter in the box records a row for the current style. It first checks
                // that the style is enabled and that the box is not empty.
                if (!UIHelper.BalanceHelper.PayStyleCanBeUsed(Context.CurrentStyle))
                {
                    UIHelper.MainFormMessager.ShowMessage("没有权限或未启用该支付方式！");
                    return;
                }

                if (string.IsNullOrEmpty(TxtMoneyBox.Text))
                    return;

                decimal money;

                decimal.TryParse(TxtMoneyBox.Text, out money);

                decimal waitMoney = 0;

                decimal.TryParse(LabelWaitMoney.Text, out waitMoney);

                // With nothing left to refund and a zero entry, Enter settles instead of recording
                // a zero row. For example, a wait of "0" and an amount of "0" under Cash leads to
                // HotKeyEnter. Rounding-off is excluded from this shortcut and goes on to record a
                // row.
                if (waitMoney == 0 && money == 0 && Context.CurrentStyle != PayStyle.Overlook)
                {
                    HotKeyEnter();
                    return;
                }
                if (Context.CurrentStyle == PayStyle.VipCard)
                {
                    #region 储值卡
                    // An empty message means the card and amount pass the helper's checks. Any
                    // other message is shown and no row is created.
                    string checkmsg = UIHelper.BalanceHelper.CheckCanBalanceByVipCard(currentVipCardInfo, money, false);
                    if (checkmsg != "")
                    {
                        ExtMessageBox.Show(checkmsg, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // When the card has a password, the entry is recorded only after
                    // VipPassWordInput returns OK.
                    if (!string.IsNullOrEmpty(currentVipCardInfo.pWord))
                    {
                        VipPassWordInput vps = new VipPassWordInput(currentVipCardInfo.pWord);
                        if (vps.ShowDialog() != DialogResult.OK)
                        {
                            ExtMessageBox.Show("未输入正确的密码，结算取消！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    #endregion
                }
                string money1 = GetFirstPayType(Context.CurrentStyle);

                // Rows typed here get CanReplace = true so Delete can remove them. Card fields are
                // filled only for VipCard rows, and other styles get VipCardId -1 and an empty
                // code.
                BalanceResult result = new BalanceResult()
                {
                    ATypeID = UIHelper.BalanceHelper.GetATypeID(Context.CurrentStyle),
                    Money = money,
                    Style = Context.CurrentStyle,
                    STyleName = money1,
                    ReMark = Context.CurrentStyle == PayStyle.VipCard ? currentVipCardInfo.VipCardCode : string.Empty,
                    CanReplace = true,
                    VipCardId = Context.CurrentStyle == PayStyle.VipCard ? currentVipCardInfo.VipCardID : -1,
                    VipCardCode = Context.CurrentStyle == PayStyle.VipCard ? currentVipCardInfo.VipCardCode : ""
                };


                // CheckOutOfMoney can reject the row, and the Context is then left unchanged.
                if (!UIHelper.BalanceHelper.CheckOutOfMoney(Context, result))
                    return;

                Context.AddResult(result);
                BindBalanceResult();

                // After a row is recorded, the input returns to the default style when that style
                // is usable, ready for the next amount.
                if (UIHelper.BalanceHelper.PayStyleCanBeUsed(UIHelper.BalanceHelper.GetOutFirstHasRightPayStyle()))
                    SetCurrnetBalanceStyle(UIHelper.BalanceHelper.GetOutFirstHasRightPayStyle());

                CalcSaveInCzMoney();
            }
            else if (e.KeyCode == Keys.R)
            {
                // R starts ScanPayCode, which does nothing for the styles where amounts are typed
                // directly.
                ScanPayCode();
            }
        }

        /// <summary>
        /// PreviewKeyDown fires before KeyDown. Enter calls BlockHotKeyEnterWhenNotCompleted, and
        /// every other key calls RetryRegisterHotKeyEnter.
        /// </summary>
        private void OnBeforeTxtMoney_KeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                BlockHotKeyEnterWhenNotCompleted();
            }
            else
            {
                RetryRegisterHotKeyEnter();
            }
        }

        /// <summary>
        /// Every edit is checked at once, so the box only ever keeps numeric text with the allowed
        /// number of decimals.
        /// </summary>
        private void TxtMoneyBox_TextChanged(object sender, EventArgs e)
        {
            InvaildInputText(TxtMoneyBox);
        }

        /// <summary>
        /// Returns true only when the text is numeric and has no more than DigitUtils.TotalDigit
        /// decimals. Empty text clears the box and OldMoneyText. Setting Text here fires
        /// TextChanged again, and that second pass sees text that is already valid.
        /// </summary>
        private bool InvaildInputText(TextBox invalidControl)
        {
            if (string.IsNullOrEmpty(invalidControl.Text))
            {
                OldMoneyText = invalidControl.Text = string.Empty;
                return false;
            }

            string str = invalidControl.Text;
            if (UIHelper.DoBalance.IsNumeric(str))
            {
                if (str.IndexOf(".") != -1 && (str.Length - 1 - str.IndexOf(".")) > DigitUtils.TotalDigit)
                {
                    // Extra decimals are cut off, not rounded. With TotalDigit 2, "12.345" becomes
                    // "12.34", which is then reformatted by ToTotalText with the caret placed at
                    // the end.
                    str = str.Substring(0, str.IndexOf(".") + 1 + +DigitUtils.TotalDigit);
                    decimal money;
                    decimal.TryParse(str, out money);
                    OldMoneyText = invalidControl.Text = money.ToTotalText();
                    invalidControl.SelectionStart = OldMoneyText.Length;
                    return false;
                }
                else
                {
                    OldMoneyText = invalidControl.Text;
                    return true;
                }
            }
            else
            {
                // For any non-empty text that fails IsNumeric this condition holds, so the last
                // accepted text comes back. For example, typing "a" after "12" restores "12".
                if (str.IndexOf(".") != -1 || str.IndexOf(".") != str.Length - 1)
                {
                    invalidControl.Text = OldMoneyText;
                    invalidControl.SelectionStart = OldMoneyText.Length;
                }
                return false;
            }
        }

        #endregion

        private void BtnDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Works on the grid's current row. No row, or a negative index, does nothing.
            DataGridViewRow row = BalanceResultGrid.CurrentRow;
            if (row == null || row.Index < 0)
                return;

            string id = BalanceResultGrid.Rows[row.Index].Cells["ID"].Value.ToString();

            if (string.IsNullOrEmpty(id))
                return;
            // The row is matched to its result by comparing ID values as strings.
            BalanceResult result = Context.Result.Find(item => item.ID.ToString() == id);

            // Rows whose CanReplace is false cannot be deleted. Rows typed in the money box always
            // have it set to true.
            if (result != null && !result.CanReplace)
            {
                UIHelper.MainFormMessager.ShowTips("该支付记录无法删除！");
                return;
            }

            // A deletion needs a Yes answer. After removal the grid and totals are redrawn, which
            // resets the money box to the new remainder.
            DialogResult dr = ExtMessageBox.Show("是否删除该收款记录，删除后无法恢复，是否继续?", "删除收款记录提示",
                MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
            {
                Context.RemoveResult(result);
                BindBalanceResult();
            }
        }

        //存款金额
        private void saveInCzMoney_TextChanged(object sender, EventArgs e)
        {
            // An empty top-up box recalculates directly. Non-empty text must first pass
            // InvaildInputText, which shares OldMoneyText with TxtMoneyBox.
            if (string.IsNullOrEmpty(saveInCzMoney.Text))
            {
                CalcSaveInCzMoney(true);
            }
            else
            {
                bool isOk = InvaildInputText(saveInCzMoney);
                if (isOk)
                {
                    CalcSaveInCzMoney(true);
                }
            }
        }

        private void saveInCzMoney_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Recalculates on every key. Pressing Enter stops early when the recalculation reports
            // false.
            RetryRegisterHotKeyEnter();
            bool flag = CalcSaveInCzMoney(true);
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                if (!flag)
                {
                    return;
                }
            }

        }

        private bool CalcSaveInCzMoney(bool isCalc = true)
        {
            // Returns true and does nothing else, so callers that branch on its result always take
            // the success path.
            return true;
        }

        /// <summary>
        /// Sends a stored-value top-up to the server's DoVipCharge endpoint. It returns true when
        /// the top-up box is empty or money is 0, since there is nothing to send. On failure
        /// errCode reports the step: "-1" means no card parameters, "-2" the request failed, and
        /// "-3" the server's type was not "ok".
        /// </summary>
        private bool SaveInCzMoneyInService(decimal money, ref string errCode)
        {
            if (string.IsNullOrEmpty(saveInCzMoney.Text))
                return true;
            decimal saveInCzMoneyvalue = money;
            if (saveInCzMoneyvalue == 0)
                return true;
            // Without an internet connection it returns false and leaves errCode as the caller
            // passed it.
            if (!RetailUIUtils.CheckConnectInternet())
                return false;
            ServiceRequestParams serviceParams = new ServiceRequestParams();
            serviceParams.Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax/DoVipCharge", MasterFormManager.ServiceUrl);

            errCode = "1";
            // GetSavePraram sets errCode back to "1" and only changes it on failure. Any other
            // value stops the request from being sent.
            serviceParams.MethodParams = GetSavePraram(ref errCode, saveInCzMoneyvalue);
            if (!errCode.Equals("1"))
            {
                return false;
            }
            serviceParams.Timeout = 30000;
            HttpRequestResult<string, string> requestResult = InvokeService.ServiceRequest<string>(serviceParams);
            if (!requestResult.Status)
            {
                errCode = "-2";
                return false;
            }
            Dictionary<string, string> saveStatus = new Dictionary<string, string>();
            // An empty or "null" response counts as success. A response without a "type" key makes
            // the dictionary lookup throw.
            if (!string.IsNullOrEmpty(requestResult.Value) && requestResult.Value.ToLower() != "null")
            {
                saveStatus = JsonUtils<Dictionary<string, string>>.FromJson(requestResult.Value);
                if (saveStatus["type"].ToLower() != "ok")
                {
                    errCode = "-3";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the top-up request: the card and business fields from GetVipCzParam, with the
        /// amount used for both the total and the amount received, and no discount. The dictionary
        /// is serialized into paramjson next to the database name and user ID.
        /// </summary>
        private LitJson.JsonData GetSavePraram(ref string haserror, decimal money)
        {
            haserror = "1";
            VipCZParam vipCzParam = GetVipCzParam();
            // A null parameter object marks haserror as "-1" and returns an empty payload.
            if (vipCzParam == null)
            {
                haserror = "-1";
                return new LitJson.JsonData();
            }
            LitJson.JsonData jd = new LitJson.JsonData();

            Dictionary<string, object> vipChargeBill = new Dictionary<string, object>();
            vipChargeBill.Add("vipcardno", vipCzParam.vipcardcode);
            vipChargeBill.Add("dealbtypeid", vipCzParam.btypeid);
            vipChargeBill.Add("billnumberid", -1);
            vipChargeBill.Add("dealbname", "");
            vipChargeBill.Add("btypeid", vipCzParam.btypeid);
            vipChargeBill.Add("bfullname", "");
            vipChargeBill.Add("etypeid", vipCzParam.etypeid);
            vipChargeBill.Add("efullname", vipCzParam.efullname);
            vipChargeBill.Add("makebill", "");
            vipChargeBill.Add("checke", vipCzParam.etypeid);
            vipChargeBill.Add("billtype", "181");
            vipChargeBill.Add("cid", vipCzParam.cid);
            vipChargeBill.Add("rate", vipCzParam.rate);
            // The bill code sent to the server is the card data's billcode with a "POS" prefix.
            vipChargeBill.Add("billcode", "POS" + vipCzParam.billcode);
            vipChargeBill.Add("stypeid", vipCzParam.stypeid);
            vipChargeBill.Add("dtypeid", vipCzParam.dtypeid);
            vipChargeBill.Add("vipcardid", vipCzParam.vipcardid);
            vipChargeBill.Add("ifyearbill", "");
            vipChargeBill.Add("vipcardcode", vipCzParam.vipcardcode);
            vipChargeBill.Add("state", vipCzParam.state);
            vipChargeBill.Add("bname", vipCzParam.bname);
            vipChargeBill.Add("atypeid1", vipCzParam.atypeid1);
            vipChargeBill.Add("vipczmoney", vipCzParam.vipczmoney);
            vipChargeBill.Add("vipczhmoney", vipCzParam.vipczhmoney);
            vipChargeBill.Add("ntotalmoney", money);
            vipChargeBill.Add("npreferencemoney", 0);
            vipChargeBill.Add("npreference", 0);
            vipChargeBill.Add("ntotalinmoney", money);
            vipChargeBill.Add("nid", PosConfigInfo.CashID.ToString());
            vipChargeBill.Add("explain", "");
            vipChargeBill.Add("comment", "");
            vipChargeBill.Add("enddate", vipCzParam.enddate);
            vipChargeBill.Add("details", null);
            vipChargeBill.Add("basistype", vipCzParam.basistype);
            vipChargeBill.Add("billdate", vipCzParam.billdate);
            vipChargeBill.Add("sysrow", vipCzParam.sysrow);
            // The flag reflects the user's right to top up stored-value cards at the POS.
            vipChargeBill.Add("flag", UIHelper.Limit.LIMIT_POS_VIPRECHARGE ? "1" : "0");
            jd["paramjson"] = JsonUtils<Dictionary<string, object>>.ToJson(vipChargeBill);
            jd["database"] = MasterFormManager.DataBase;
            jd["eid"] = UserInfo.EID;
            return jd;
        }

        /// <summary>
        /// Asks the server for the top-up parameters of the card held in RetailVar. It returns an
        /// empty VipCZParam, never null, when offline, when there is no card ID, on an error
        /// response, or when the result does not contain exactly one detail row.
        /// </summary>
        private VipCZParam GetVipCzParam()
        {
            VipCZParam vipCzParam = new VipCZParam();
            if (!RetailUIUtils.CheckConnectInternet())
                return vipCzParam;
            ServiceRequestParams serviceParams = new ServiceRequestParams();
            serviceParams.Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax/GetVipCardInfo", MasterFormManager.ServiceUrl);
            LitJson.JsonData jd = new LitJson.JsonData();
            string vipCardIdVal = RetailVar.VipCardId.ToString();
            if (string.IsNullOrEmpty(vipCardIdVal))
                return vipCzParam;
            jd["database"] = MasterFormManager.DataBase;
            jd["eid"] = UserInfo.EID;
            jd["posid"] = PosConfigInfo.ID;
            jd["vipcardcode"] = RetailVar.VipCardCode.ToString();
            jd["vipcardid"] = vipCardIdVal;
            // The query date is today's local date in yyyy-MM-dd form.
            jd["billdate"] = System.DateTime.Now.ToString("yyyy-MM-dd");
            serviceParams.MethodParams = jd;
            serviceParams.Timeout = 30000;
            HttpRequestResult<string, string> requestResult = InvokeService.ServiceRequest<string>(serviceParams);
            if (!string.IsNullOrEmpty(requestResult.Value) && requestResult.Value.ToLower() != "null")
            {
                VipQueryResult vipInfoResult = JsonUtils<VipQueryResult>.FromJson(requestResult.Value);
                if (vipInfoResult.type == "error")
                    return vipCzParam;
                if (vipInfoResult.details == null || vipInfoResult.details.Count == 0)
                    return vipCzParam;
                // Only a single detail row is accepted. Several matches give back the empty
                // default.
                if (vipInfoResult.details != null && vipInfoResult.details.Count == 1)
                {
                    vipCzParam = vipInfoResult.details[0];
                }
            }
            return vipCzParam;

        }

    }
}
