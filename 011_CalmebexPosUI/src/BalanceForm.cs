/*
 * Runs the checkout dialog of a sale. The cashier chooses payment styles by hotkey or by link
 * labels built from configuration, types or scans amounts, and each payment becomes a
 * BalanceResult in the shared BalanceContext. After every change BindBalanceResult redraws the
 * grid and totals from the context, copies cash and change to the RetailForm, and confirms by
 * itself once nothing is owed. HotKeyEnter validates the totals, sends card deposit, points
 * payment and points accrual to the server in one request when a member card is entered, then
 * saves the bill through DoBalance. Card lookups are server calls whose results are kept in
 * RetailVar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using System.Drawing;
using Calmebex.PosUI.NewPrint.Print;
using Calmebex.PosUI.UIHelper;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.PosUI.Coupon;
using Calmebex.MessageBoxForm;
using Calmebex.PosUI.Balance;
using LitJson;

namespace Calmebex.PosUI
{
    public partial class BalanceForm : PosSkin.SkinForm
    {
        /// <summary>
        /// Card picked for the VipCard or JFPay style by DelVipCardInfo; its code, ID and password
        /// are read when Enter turns the typed amount into a payment. BindBalanceResult and a
        /// switch to any style other than JFPay set it back to null, so a card has to be looked up
        /// again for each card payment.
        /// </summary>
        private VipCardInfo currentVipCardInfo;
        /// <summary>
        /// Collects the card ID, the balance before the sale and the deposit amount while recharge
        /// parameters are built, and is passed to PosSaleBillManager.AutoSendSMS once the server
        /// accepts a deposit.
        /// </summary>
        private VipSmsInfo vipinfo;
        /// <summary>
        /// Dispatches the single-key shortcuts registered in the constructor to their handlers.
        /// </summary>
        protected HotKey HotKeyRegister { get; private set; }
        /// <summary>
        /// 一些信息的上下文
        /// </summary>
        public BalanceContext Context { get; private set; }

        /// <summary>
        /// Last text accepted in an amount box. InvaildInputText writes it on every valid edit and
        /// puts it back when non-numeric text is typed, and BindBalanceResult sets it together with
        /// TxtMoneyBox.
        /// </summary>
        public string OldMoneyText { get; set; }

        /// <summary>
        /// 主界面的实例
        /// </summary>
        public static RetailForm Retail
        {
            get;
            set;
        }

        public static BillIndex billIndex { get; set; }

        /// <summary>
        /// Read only when the Overlook style is chosen: if false, the switch is refused and the
        /// previous style is restored. The constructor starts it at true.
        /// </summary>
        public bool CanPre { get; set; } //是否可以进行手工抹零
        /// <summary>
        /// 积分兑换比例
        /// </summary>
        public Int32 PerCent{get;set;}
        /// <summary>
        /// DataGridViewPos是否需要绑定支付结果数据
        /// 当前判断时候为了解决,检测当前会员卡判断的逻辑
        /// 该方法会导致当前会员卡无法录入，BalanceForm_Shown需要进行验证
        /// </summary>
        private bool needBindBalanceResult = false;
        /// <summary>
        /// Every shortcut reads Context, which only the four-argument constructor fills after
        /// chaining to this one. Z, V and W switch to Alipay, AllinPay and Wxpay and also start a
        /// scan at once when the ForceScanCode setting is 1; the other letters only switch the
        /// style. Delete reuses the grid's delete handler with null arguments, which that handler
        /// does not read.
        /// </summary>
        public BalanceForm()
        {
            InitializeComponent();
            this.KeyPreview = false;
            this.IsEnter = false;
            this.HotKeyRegister = new HotKey(this);
            this.HotKeyRegister.InitializeInvoke();
            this.HotKeyRegister.RegisterHotKey(Keys.Enter, HotKeyEnter);
            this.HotKeyRegister.RegisterHotKey(Keys.Escape, HotKeyEsc);
            this.HotKeyRegister.RegisterHotKey(Keys.Z, () =>
            {
                SetCurrnetBalanceStyle(PayStyle.Alipay, true);
                PosComSysSataMD data = PosComSysdataManager.GetNormalConfigInfo();
                if (data.ForceScanCode == 1)
                {
                    ScanPayCode();
                }
            });
            this.HotKeyRegister.RegisterHotKey(Keys.V, () =>
            {
                SetCurrnetBalanceStyle(PayStyle.AllinPay, true);
                PosComSysSataMD data = PosComSysdataManager.GetNormalConfigInfo();
                if (data.ForceScanCode == 1)
                {
                    ScanPayCode();
                }
            });
            this.HotKeyRegister.RegisterHotKey(Keys.W, () =>
            {
                SetCurrnetBalanceStyle(PayStyle.Wxpay, true);
                PosComSysSataMD data = PosComSysdataManager.GetNormalConfigInfo();
                if (data.ForceScanCode == 1)
                {
                    ScanPayCode();
                }
            });
            this.HotKeyRegister.RegisterHotKey(Keys.M, () => SetCurrnetBalanceStyle(PayStyle.Overlook, true));
            this.HotKeyRegister.RegisterHotKey(Keys.G, () => SetCurrnetBalanceStyle(PayStyle.BuyBack, true));
            this.HotKeyRegister.RegisterHotKey(Keys.D, DoMultAccountPay);
            this.HotKeyRegister.RegisterHotKey(Keys.X, () => SetCurrnetBalanceStyle(PayStyle.Cash, true));
            this.HotKeyRegister.RegisterHotKey(Keys.Y, () => SetCurrnetBalanceStyle(PayStyle.BankCard, true));
            this.HotKeyRegister.RegisterHotKey(Keys.C, () => SetCurrnetBalanceStyle(PayStyle.VipCard, true));
            this.HotKeyRegister.RegisterHotKey(Keys.Q, () => SetCurrnetBalanceStyle(PayStyle.Coupon, true));
            this.HotKeyRegister.RegisterHotKey(Keys.J, () => SetCurrnetBalanceStyle(PayStyle.JFPay, true));
            this.HotKeyRegister.RegisterHotKey(Keys.B, () => SetCurrnetBalanceStyle(PayStyle.CustomPay1, true));
            this.HotKeyRegister.RegisterHotKey(Keys.N, () => SetCurrnetBalanceStyle(PayStyle.CustomPay2, true));
            this.HotKeyRegister.RegisterHotKey(Keys.Delete, () => BtnDelete_LinkClicked(null ,null));
            CanPre = true;
            // The box for depositing change into the member's stored-value card is shown only when
            // the card entered on the main screen is a stored-value card.
            saveInCzMoney.Visible = RetailVar.VipCardIsCz;
            labSaveInCzMoney.Visible = RetailVar.VipCardIsCz;
            vipinfo = new VipSmsInfo();
        }

        /// <summary>
        /// 结算窗口的构造函数
        /// </summary>
        /// <param name="preMoney"></param>
        /// <param name="totalInMoney"></param>
        /// <param name="prefrenceMoney"></param>
        /// <param name="form"></param>
        public BalanceForm(decimal preMoney, decimal totalInMoney, decimal prefrenceMoney, RetailForm form)
            : this()
        {
            // The context is filled before anything is drawn: the three amounts, the first payment
            // style the user is allowed to use, and the RetailForm shared by all instances through
            // the static property.
            Context = new BalanceContext();
            Context.PreMoney = preMoney;
            Context.TotalInMoney = totalInMoney;
            Context.PrefrenceMoney = prefrenceMoney;
            Context.CurrentStyle = BalanceHelper.GetFirstHasRightPayStyle();
            Retail = form;
            // A nonzero rounding-off amount from the main screen is recorded as an Overlook
            // payment row; only the zero case assigns WaitMoney directly here, setting it to the
            // full amount due.
            if (preMoney != 0)
            {
                Context.AddResult(new BalanceResult()
                {
                    ATypeID = BalanceHelper.GetATypeID(PayStyle.Overlook), 
                    Money = preMoney, 
                    Style = PayStyle.Overlook, 
                    STyleName = EnumDescription.GetFieldText(PayStyle.Overlook), 
                    ReMark = string.Empty
                });
            }
            else
            {
                Context.WaitMoney = Context.TotalInMoney;
            }
            // 处理兑换券形式结算回来的数据
            List<BalanceResult> couponList = CouponUtility.GenExchargeCouponMulAtype(RetailVar.TargetForm as RetailForm);
            // GenExchargeCouponMulAtype may return null, in which case no coupon rows are added.
            if (couponList != null)
                Context.AddResultRange(couponList);
            this.TxtMoneyBox.Text = Context.TotalInMoney.ToString();
            this.BalanceResultGrid.AutoGenerateColumns = false;
            // The grid is not filled here; BalanceForm_Shown sees this flag, clears it and calls
            // BindBalanceResult once the window is visible.
            needBindBalanceResult = true;
            setButtonLocation();
            LabelMoney.Text = GetFirstPayType(Context.CurrentStyle);
        }

        /// <summary>
        /// Creates one LinkLabel per row of PosConfigInfo.PayStyle, naming and tagging it with the
        /// row's usercode so BtnPayStyle_Clicked can map it to a PayStyle. Labels are 80 wide and
        /// placed 85 apart: the first six sit at y 60 with x 3, 88, 173, 258, 343, 428; the seventh
        /// resets to x 3, y 107, and every later one continues along that second row. A row whose
        /// fullname is 多帐户 opens the multi-account dialog instead of switching style.
        /// </summary>
        private void setButtonLocation()
        {
            DataTable dt = PosConfigInfo.PayStyle;
            if (dt != null && dt.Rows.Count > 0)
            {
                int x = 3;
                int y = 60;
                int index = 0;
                LinkLabel l;
                foreach (DataRow dr in dt.Rows)
                {
                    l = new LinkLabel();
                    l.Text = dr["fullname"].ToString() + "(" + dr["Shortcutkey"].ToString() + ")";
                    l.Size = new Size(80, 40);
                    l.ActiveLinkColor = Color.LightGray;
                    l.BackColor = Color.LightGray;
                    l.Font = new Font("宋体", 12F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    l.ForeColor = Color.Black;
                    l.LinkBehavior = LinkBehavior.NeverUnderline;
                    l.LinkColor = Color.Black;
                    l.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
                    l.Name = dr["usercode"].ToString();
                    l.TabIndex = index;
                    l.TabStop = true;
                    l.Tag = dr["usercode"].ToString();
                    l.TextAlign = ContentAlignment.MiddleCenter;
                    if (dr["fullname"].ToString() == "多帐户")
                        l.LinkClicked += new LinkLabelLinkClickedEventHandler(BtnMultAccountPay_LinkClicked);
                    else
                        l.LinkClicked += new LinkLabelLinkClickedEventHandler(BtnPayStyle_Clicked);
                    if (index == 6)
                    {
                        x = 3;
                        y = 107;
                    }
                    l.Location = new Point(x, y);
                    this.ToolPanel.Controls.Add(l);
                    index++;
                    x += 85;
                }
            }
        }

        /// <summary>
        /// Builds the caption of the amount label and the StyleName of new payment rows from
        /// Context.CurrentStyle: the two custom styles take their configured names, every other
        /// style uses the enum's description text.
        /// </summary>
        private string GetFirstPayType(PayStyle style)
        {
            string type = string.Empty;
            if (Context.CurrentStyle == PayStyle.CustomPay1)//自定义方式I
                type = PosConfigInfo.CustomPayName1;
            else if (Context.CurrentStyle == PayStyle.CustomPay2)//自定义方式II
                type= PosConfigInfo.CustomPayName2;
            else
                type= EnumDescription.GetFieldText(Context.CurrentStyle);
            return type;
        }

        /// <summary>
        /// Re-entry guard for HotKeyEnter: set on entry and cleared when a check or server request
        /// fails. BindBalanceResult can call HotKeyEnter from inside a payment flow, and the flag
        /// keeps a second confirm from starting while one is running.
        /// </summary>
        public Boolean IsEnter = false;

        /// <summary>
        /// 回车键
        /// </summary>
        private void HotKeyEnter()
        {
            // Ignored while a previous confirm is still in progress.
            if (IsEnter)
                return;
            // Checks run in this order and the first failure stops the confirm: money still owed;
            // the rounding-off amount above the user's per-bill limit, checked only when
            // UserInfo.MaxPre is not -999999999999; money collected plus rounding-off below the
            // amount due; and a member card entered while offline or with the service unreachable.
            IsEnter = true;
            //待收为0判定
            if (Context.WaitMoney > 0)
            {
                IsEnter = false;
                ExtMessageBox.Show("请先进行结算！", "系统提醒", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                TxtMoneyBox.Focus();
            }
            else if (UserInfo.MaxPre != -999999999999 && Context.PreMoney > (Decimal)UserInfo.MaxPre)// 抹零金额判定
            {
                IsEnter = false;
                ExtMessageBox.Show("已超过每单抹零限额！", "系统提醒", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                TxtMoneyBox.Focus();
            }
            else if (Context.CashMoney + Context.PreMoney < Context.TotalInMoney)//实收判定
            {
                IsEnter = false;
                ExtMessageBox.Show("您本次结算的金额小于本次应收的金额，不能确定，请确认后重试！", "系统提醒", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                TxtMoneyBox.Focus();
            }
            else if (RetailVar.VipCardId > 0 && (AppUtils.NetWork.LocalStatusSwitch == NetWorkStatus.Offline || !AppUtils.NetWork.CheckIsOnline(MasterFormManager.ServiceUrl)))//联网失败，会员卡在线积分不允许结算
            {
                ExtMessageBox.Show("联网失败！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                IsEnter = false;
            }
            else
            {
                // Three flags tell the server which parts of the single DoVipCzAndCharge request
                // to act on: the stored-value deposit, payment with points, and updating the
                // card's points from the bill.
                int iscz = 0;//是否储值卡 0/1
                int isjf = 0;//是否是积分 0/1
                int updatejf = 0;//是否有积分抵现
                LitJson.JsonData param = new LitJson.JsonData();

                #region 充值
                // The deposit part is prepared only when the card is a stored-value card;
                // otherwise the deposit box is reset to 0.00.
                if (RetailVar.VipCardIsCz)
                {
                    iscz = 1;

                    // An empty deposit box counts as zero so the comparison below has a number to
                    // work with.
                    if (string.IsNullOrEmpty(saveInCzMoney.Text)) {
                        Context.SaveInCzMoney = 0;
                        saveInCzMoney.Text="0.00";
                    }

                    // With isCalc false the change is not recomputed; this only checks that the
                    // deposit does not exceed cash collected minus the amount due, e.g. 120.00
                    // collected against 99.50 due allows at most 20.50 to be deposited.
                    if (!CalcSaveInCzMoney(false))
                    {
                        IsEnter = false;
                        DialogResult result = ExtMessageBox.Show("存入储值卡金额不能大于找零金额，请确认后重试！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        saveInCzMoney.Focus();
                        saveInCzMoney.SelectAll();
                        return;
                    }

                    //检查输入存入金额是否有问题
                    bool hasError = true;
                    // An empty or zero deposit clears iscz, yet the recharge JSON is still built
                    // below; the iscz == 0 block further down replaces paramjson with an empty
                    // string, so the server receives no deposit.
                    if (string.IsNullOrEmpty(saveInCzMoney.Text))
                        iscz = 0;
                    decimal t = 0;
                    decimal.TryParse(saveInCzMoney.Text, out t);
                    if (t == 0)
                        iscz = 0;
                    //网络状态判定
                    if (!RetailUIUtils.CheckConnectInternet())
                        hasError = false;
                    // GetVipCzParam fetches the card's billing data from the server; a null
                    // result, like a failed connection check, stops the confirm with the network
                    // message.
                    VipCZParam vcp = GetVipCzParam();
                    if (vcp == null)
                    {
                        hasError = false;
                    }
                    //网络中断、获取vip信息失败
                    if (!hasError)
                    {
                        IsEnter = false;
                        DialogResult result = ExtMessageBox.Show("会员卡积分、储值处理失败，请检查网络后重试！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        saveInCzMoney.Focus();
                        saveInCzMoney.SelectAll();
                        return;
                    }

                    // These keys are the server's recharge fields; GetSavePraram builds the same
                    // set, except that flag is fixed at 0 here and the database is added at the
                    // top level later. While filling it, vipinfo picks up the card ID, the balance
                    // before and the deposit amount for the SMS sent after success.
                    Dictionary<string, object> paramjson = new Dictionary<string, object>();
                    paramjson.Add("vipcardno", vcp.vipcardcode);
                    paramjson.Add("dealbtypeid", vcp.btypeid);//先设置
                    paramjson.Add("billnumberid", -1);
                    paramjson.Add("dealbname", "");
                    paramjson.Add("btypeid", vcp.btypeid);
                    paramjson.Add("bfullname", "");
                    paramjson.Add("etypeid", vcp.etypeid);
                    paramjson.Add("efullname", vcp.efullname);
                    paramjson.Add("makebill", "");
                    paramjson.Add("checke", vcp.etypeid);
                    paramjson.Add("billtype", "181");
                    paramjson.Add("cid", vcp.cid);
                    paramjson.Add("rate", vcp.rate);
                    paramjson.Add("billcode", "POS" + vcp.billcode);
                    paramjson.Add("stypeid", vcp.stypeid);
                    paramjson.Add("dtypeid", vcp.dtypeid);
                    paramjson.Add("vipcardid", vcp.vipcardid);
                    vipinfo.VipCardID = vcp.vipcardid;
                    paramjson.Add("ifyearbill", "");
                    paramjson.Add("vipcardcode", vcp.vipcardcode);
                    paramjson.Add("state", vcp.state);
                    paramjson.Add("bname", vcp.bname);
                    paramjson.Add("atypeid1", vcp.atypeid1);
                    paramjson.Add("vipczmoney", vcp.vipczmoney);
                    paramjson.Add("vipczhmoney", vcp.vipczhmoney);
                    // A missing balance from the server counts as 0.
                    vipinfo.VipBeforeMoney = string.IsNullOrEmpty(vcp.vipczhmoney) ? 0 : Convert.ToDecimal(vcp.vipczhmoney);
                    paramjson.Add("ntotalmoney", saveInCzMoney.Text);
                    vipinfo.SaveInCzMoney= string.IsNullOrEmpty(saveInCzMoney.Text) ? 0 : Convert.ToDecimal(saveInCzMoney.Text);
                    paramjson.Add("npreferencemoney", 0);
                    paramjson.Add("npreference", 0);
                    paramjson.Add("ntotalinmoney", saveInCzMoney.Text);
                    paramjson.Add("nid", PosConfigInfo.CashID.ToString());
                    paramjson.Add("explain", "");
                    paramjson.Add("comment", "");
                    paramjson.Add("enddate", vcp.enddate);
                    paramjson.Add("details", null);
                    paramjson.Add("basistype", vcp.basistype);
                    paramjson.Add("billdate", vcp.billdate);
                    paramjson.Add("sysrow", vcp.sysrow);
                    paramjson.Add("flag", "0");

                    // The recharge fields travel as one JSON string under paramjson rather than as
                    // nested JSON.
                    param["paramjson"] = JsonUtils<Dictionary<string, object>>.ToJson(paramjson);
                    param["eid"] = UserInfo.EID;
                    param["iscz"] = iscz;
                }
                else
                {
                    saveInCzMoney.Text="0.00";
                }
                #endregion

                #region 传给服务器积分消息
                // A payment row counts as points payment when its style name, trimmed, is 积分收款;
                // only the first such row is used, and its amount is sent as JFPayTotal.
                BalanceResult jfpayResult = null;
                foreach (BalanceResult result in Context.Result) {
                    if (result.STyleName.Trim() == "积分收款") {
                        jfpayResult = result;
                        break;
                    }
                }
                if (jfpayResult != null) {
                    isjf = 1;
                    // Setting RetailVar.IsJFPayMoney here feeds the next block: with
                    // UseScoreNotScore equal to 1, a bill paid partly with points earns no new
                    // points.
                    RetailVar.IsJFPayMoney = true;
                    param["BillDate"] = DateTime.Now.ToString("yyyy-MM-dd");
                    param["OperatorId"] = UserInfo.EtypeID;
                    param["JFPayTotal"] = jfpayResult.Money.ToString();
                    param["isjf"] = isjf;
                }
                #endregion

                #region  积分管理_积分+积分赠送
                // Points accrual runs when a card is entered (VipCardId not -1) and it is a points
                // card, except when UseScoreNotScore is 1 and points were used to pay.
                PosComSysSataMD data = PosComSysdataManager.GetNormalConfigInfo();
                if (RetailVar.VipCardId != -1 && RetailVar.VipCardIsJf
                    && !(data.UseScoreNotScore == 1 && RetailVar.IsJFPayMoney))
                {
                    updatejf = 1;

                    bool type = false;
                    if (Context.CashMoney >= 0)
                    {
                        // The bill is assembled from the main screen's data plus the sale state
                        // kept in RetailVar, and its detail lines are what the server gets for the
                        // points calculation. PromoIDs and PromotionMsg in RetailVar are cleared
                        // as they are copied, so PromotionMsg goes into the bill empty.
                        IDictionary<string, object> r = Retail.UIData.SaveData();

                        r["PosBillNumberID"] = RetailVar.posBillNumberID;
                        r["BackBillnumberID"] = RetailVar.backBillNumberID;
                        r["BillType"] = (Int32)RetailVar.BillType;
                        r["Draft"] = 0;
                        r["VipCardID"] = RetailVar.VipCardId;
                        // BID falls back to the configured store value when none was set for the
                        // sale.
                        r["BID"] = RetailVar.BID == 0 ? PosConfigInfo.BID : RetailVar.BID;
                        r["PromoRuleId"] = RetailVar.PromoRuleId;
                        r["PromoIDs"] = RetailVar.PromoIDs;
                        RetailVar.PromoIDs = "";
                        RetailVar.PromotionMsg = "";
                        r["PromotionMsg"] = RetailVar.PromotionMsg;
                        r["VipBeforeMoney"] = RetailVar.VipBeforeMoney;
                        r["IsMulAccountPay"] = PosConfigInfo.enablemultipleaccounts;
                        r["BillDescription"] = RetailVar.BillDescription;
                        r["CouponCode"] = Retail.CouponCode ?? string.Empty;

                        BillIndex index = DataAssembly.AssemblyBillPro(0, r, Context);

                        // If the assembled bill carries a card code, CheckVipCardCode asks the
                        // server about it; a true reply aborts the confirm with the card-invalid
                        // message.
                        string vipcode = index.VipCardCode;
                        if (vipcode != null)
                        {
                            bool checkResult = CheckVipCardCode(vipcode);
                            if (checkResult)
                            {
                                IsEnter = false;
                                MainFormMessager.ShowMessage("会员卡无效或会员卡信息有更改，请确认后重试！");
                                return;
                            }
                        }

                        index.TotalInMoney = Context.TotalInMoney;
                        if (!type)
                        {
                            index.VipCurrentMoney = Context.VipCardMoney;
                        }
                        index.CashMoney = Context.CashMoney;
                        // Return bills store change and rounding-off as negative amounts, e.g.
                        // 5.00 change becomes -5.00.
                        index.ChangeMoney = (RetailVar.BillType == BillTypes.BackBill) ? -Context.ChangeMoney : Context.ChangeMoney;
                        index.SaveInCzMoney = Context.SaveInCzMoney;
                        index.PreMoney = RetailVar.BillType == BillTypes.BackBill ? -Context.PreMoney : Context.PreMoney;
                        index.PreferenceMoney = Context.PrefrenceMoney;
                        // Only the detail lines are serialized into the request; the amounts set
                        // on index above stay on the local object.
                        param["details"] = LitJson.JsonMapper.ToJson(index.details);
                        param["updatejf"] = updatejf;
                    }
                }
                #endregion

                #region 该if块中为没有VipCardIsCz、isJF,updatejf都为0时的情况,在写数据前必须设置为""服务器才不会充值
                // A part that does not apply is still sent with empty values and a 0 flag, so the
                // request carries the same keys whatever combination of deposit, points payment
                // and accrual applies.
                if (iscz == 0)
                {
                    param["paramjson"] = "";
                    param["eid"] = UserInfo.EID;
                    param["iscz"] = iscz;
                }
                if (isjf == 0)
                {
                    param["BillDate"] = DateTime.Now.ToString("yyyy-MM-dd");
                    param["OperatorId"] = UserInfo.EtypeID;
                    param["JFPayTotal"] = "";
                    param["isjf"] = isjf;
                }
                if (updatejf == 0)
                {
                    param["details"] = "";
                    param["updatejf"] = updatejf;
                }
                #endregion

                param["VipCardID"] = RetailVar.VipCardId;
                param["database"] = MasterFormManager.DataBase;
                //先进行储值卡及积分处理
                if (RetailVar.VipCardId != -1)
                {
                    // Card work is done on the server before the bill is saved, so a failure here
                    // leaves the sale unsaved and the dialog open for another try.
                    ServiceRequestParams sp = new ServiceRequestParams
                    {
                        Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax/DoVipCzAndCharge",
                            MasterFormManager.ServiceUrl),
                        MethodParams = param,
                        Timeout = 30000
                    };
                    HttpRequestResult<string, string> kk = InvokeService.ServiceRequest<string>(sp);
                    //网络状态判定
                    if (!kk.Status)
                    {
                        IsEnter = false;
                        ExtMessageBox.Show("会员卡积分、储值处理失败，请检查网络后重试！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    Dictionary<string, string> vipczResult = new Dictionary<string, string>();
                    // An empty or literal null reply lets the save continue; a reply whose type is
                    // not ok shows the server's message and stops.
                    if (!string.IsNullOrEmpty(kk.Value) && kk.Value.ToLower() != "null")
                    {
                        vipczResult = JsonUtils<Dictionary<string, string>>.FromJson(kk.Value);
                        if (vipczResult["type"].ToLower() == "ok")
                        {
                            //本次小票导入前现有积分总和 + 兑换积分 + 本次小票实际得到的积分总和 -（减去）小票抵现积分
                            RetailVar.Intcent = Convert.ToInt32(vipczResult["CurrentCent"]);
                            // The SMS is sent only when a deposit was actually made.
                            if (iscz == 1)
                            {
                                PosSaleBillManager.AutoSendSMS(vipinfo);
                            }
                        }
                        else
                        {
                            IsEnter = false;
                            ExtMessageBox.Show(vipczResult["message"], "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
                // Once the card work succeeds the sale is written through DoBalance; DoAllBalance
                // returns an empty string on success and a message to show otherwise.
                UIHelper.DoBalance.NewDoBalance(Retail);
                string resultInfo = UIHelper.DoBalance.DoAllBalance(Context, false);
                if (resultInfo != "")
                {
                    ExtMessageBox.Show(resultInfo, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    IsEnter = false;
                }
                else
                {

                    Log.InfoFormat("手动保存小票【{0}】", Retail.BillCode.Text);

                    PosConfigInfoMD config = PosConfigInfo.GetData();
                    // prefer is the amount due after the rounding-off amount, both read back from
                    // the label texts, and is shown as the payable amount in the change dialog.
                    Decimal prefer = Convert.ToDecimal(LabelTotalInMoney.Text) - Convert.ToDecimal(LabelPrefrencemMoney.Text);
                    PrintUtils.ScreenOut(ScreenType.GiveChange, LabelChangeMoney.Text);
                    // With autozeroui set to 1, a bill with no change closes at once; otherwise
                    // the change dialog is shown unless labelPos7 reads 应退, and the form then
                    // closes with OK.
                    if (config.autozeroui == 1)
                    {
                        if (Convert.ToDecimal(LabelChangeMoney.Text) <= 0)
                        {
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            return;
                        }
                        BalanceShowMsg ss = new BalanceShowMsg();
                        try{
                            ss.AccountsMoney=prefer.ToString();
                            ss.DeposMoney = LabelCashMoney.Text;
                            //应找
                            ss.ChangeMoney = LabelChangeMoney.Text;
                            if(labelPos7.Text!="应退")
                            {
                                ss.ShowDialog();
                            }
                        }
                        finally
                        {
                        }
                    }
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    IsEnter = false;
                }
            }
        }

        /// <summary>
        /// esc退出
        /// </summary>
        private void HotKeyEsc()
        {
            //在线时不允许退同的情况下可以退出，前提必须未支付完成
            if (Context.Result.Find(item => (!string.IsNullOrEmpty(item.ReMark)) && ((item.Style == PayStyle.Alipay || item.Style == PayStyle.Wxpay) || item.Style == PayStyle.AllinPay)) != null)
            {
                // Once an Alipay, Wxpay or AllinPay row carries a remark, the form cannot be
                // cancelled.
                MainFormMessager.ShowMessage("已通过支付宝或微信或易支付联网支付，不能取消！");
            }
            else
            {
                // Otherwise the main screen's cash and change are zeroed and the form closes
                // without saving the bill.
                Retail.CashMoney.Text = DigitUtils.ToTotalText(0);
                Retail.ChangeMoney = DigitUtils.ToTotalText(0);
                Close();
            }
        }

        /// <summary>
        /// Opens the multi-account dialog with the amount still owed and the existing
        /// MultipleBankCard rows, which the dialog edits in place. A non-empty returned list is
        /// checked against the amount due and appended; past the permission check the grid is
        /// rebound in every case, so edits made inside the dialog show even when nothing new is
        /// returned.
        /// </summary>
        private void DoMultAccountPay()
        {
            if (!BalanceHelper.PayStyleCanBeUsed(PayStyle.MultipleBankCard))
            {
                MainFormMessager.ShowMessage("没有权限或未启用该支付方式！");
                return;
            }
            MultAccountPay pay = new MultAccountPay(Context.WaitMoney);
            //获取已有的多帐户付款结果，多帐户界面中改变已有结果所以不在List中添加model
            List<BalanceResult> multResult = pay.GetPayResultCollection(Context.Result.FindAll((item => item.Style == PayStyle.MultipleBankCard)));
            if (multResult.Count != 0)
            {
                //超出删除，注：多帐户中存会员卡支付不会报警收款不够present
                if (!BalanceHelper.CheckOutOfMoney(Context, multResult))
                    return;
                Context.AddResultRange(multResult);
            }
            //直接绑定
            BindBalanceResult();
        }

        /// <summary>
        /// 切换支付方式
        /// </summary>
        /// <param name="style"></param>
        private void SetCurrnetBalanceStyle(PayStyle style, bool manualSwitch = true)
        {
            // Guards run before any state changes: offline mode rules out Coupon and VipCard, then
            // the style must be enabled and permitted for the user.
            if (AppUtils.NetWork.SystemNetWorkStatus != NetWorkStatus.Online && style == PayStyle.Coupon)
            {
                MainFormMessager.ShowTips("单机模式下不能使用优惠券结算！");
                return;
            }
            if (AppUtils.NetWork.SystemNetWorkStatus != NetWorkStatus.Online && style == PayStyle.VipCard)
            {
                MainFormMessager.ShowTips("单机模式下不能使用储值卡结算！");
                return;
            }
            //是否开启该项配置
            if (!BalanceHelper.PayStyleCanBeUsed(style))
            {
                MainFormMessager.ShowMessage("没有权限或未启用该支付方式！");
                return;
            }
            //获取会员卡积分兑换规则
            if (PayStyle.JFPay == style)
            {
                //前提是有会员卡
                if (RetailVar.VipCardId <= 0)
                {
                    MainFormMessager.ShowMessage("主界面未录入会员卡不能使用积分收款功能！");
                    return;
                }
                else
                {
                    //获取会员卡的详细信息
                    try
                    {
                        // For points payment the card entered on the main screen is fetched with
                        // its exchange rule. A CentToMoney or JFPayId of 0 returns without
                        // switching; an unknown, expired, lost or stopped card throws, the catch
                        // shows the message, and the method then carries on to switch the style.
                        LitJson.JsonData param = new LitJson.JsonData();
                        param["vipCardID"] = RetailVar.VipCardId;
                        param["posId"] = PosConfigInfo.ID;
                        param["dataBase"] = MasterFormManager.DataBase;
                        HttpRequestResult<string, string> getJson = InvokeService.ServiceRequest<string>(new ServiceRequestParams
                        {
                            Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetJFPayVipCardInfoByCode",
                            MasterFormManager.ServiceUrl),
                            MethodParams = param,
                            Timeout = 30000
                        });
                        if (getJson.Status)
                        {
                            List<VipCardInfo> vipCardInfoList = JsonMapper.ToObject<List<VipCardInfo>>(getJson.Value);
                            if (vipCardInfoList.Count == 0)
                                throw new Exception("所查询的会员卡不存在！");
                            else if (vipCardInfoList.Count == 1)
                            {
                                VipCardInfo vipCardInfo = vipCardInfoList[0];
                                vipCardInfo.PayFlag = "jfpay";
                                RetailVar.VipCardCode = vipCardInfo.VipCardCode;
                                // PerCent holds the points needed per currency unit and is reused
                                // for every later points calculation on this form.
                                PerCent = vipCardInfo.CentToMoney;
                                if (vipCardInfo.CentToMoney == 0)
                                {
                                    MainFormMessager.ShowMessage("ERP端未设置积分兑换规则，请设置后再试！");
                                    return;
                                }
                                if (vipCardInfo.JFPayId == 0)
                                {
                                    MainFormMessager.ShowMessage("ERP端的POS终端设置里未设置积分收款对应的项目，请设置后再试！");
                                    return;
                                }
                                if (Convert.ToDateTime(vipCardInfo.EndDate).Date < Convert.ToDateTime(vipCardInfo.serverDate).Date)
                                    throw new Exception(string.Format("该会员卡已过有效期,服务器当前日期为【{0}】", vipCardInfo.serverDate));
                                if (vipCardInfo.deleted == "3")
                                    throw new Exception("该会员卡已挂失");//该会员卡已挂失
                                if (vipCardInfo.deleted == "2")
                                    throw new Exception("该会员卡已停用");
                                DelVipCardInfo(vipCardInfo, 2);
                                // The amount box is prefilled with the smaller of the points' cash
                                // value and the amount owed, e.g. points worth 30.00 against 45.00
                                // owed gives 30.00; the label then shows that amount times
                                // PerCent, so 30.00 at 100 per unit reads 3000 points.
                                if ((decimal)vipCardInfo.JFPayTotal < Context.WaitMoney)
                                    TxtMoneyBox.Text = DigitUtils.ToTotalText((decimal)vipCardInfo.JFPayTotal);
                                else if ((decimal)vipCardInfo.JFPayTotal >= Context.WaitMoney)
                                    TxtMoneyBox.Text = DigitUtils.ToTotalText(Context.WaitMoney);
                                lblCurrentScore.Visible = true;
                                lblCurrentScore.Text = "本次使用积分:" + (decimal.Parse(TxtMoneyBox.Text) * PerCent).ToString() + "分";
                            }
                        }
                        else
                            throw new Exception("所查询的会员卡不存在");
                    }
                    catch (Exception om)
                    {
                        ExtMessageBox.Show(om.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            else
            {
                // Any style other than JFPay hides the card info and forgets the selected card.
                lblCurrentScore.Visible = false;
                lb_VipCardInfo.Visible = false;
                currentVipCardInfo = null;
            }
            //电子券只能扫码结算
            TxtMoneyBox.ReadOnly = style != PayStyle.Coupon ? false : true;
            // The previous style is kept so a refused Overlook switch can restore it.
            PayStyle formerStyle = Context.CurrentStyle;
            Context.CurrentStyle = style;
            string lableCnfText = string.Empty;
            string scanText = string.Empty;

            // Each style sets the amount label caption and the scan button's text and font; styles
            // with a two-line scan caption use the smaller font. Coupon starts scanning right away
            // and returns before the captions and the amount box below are touched.
            switch (Context.CurrentStyle)
            {

                case PayStyle.BankCard:
                    lableCnfText = "银行卡";
                    scanText = "￥";
                    BtnScanCode.Font = new Font(BtnScanCode.Font.FontFamily, 21.75F, FontStyle.Bold);
                    break;
                case PayStyle.Cash:
                    lableCnfText = "现金";
                    scanText = "￥";
                    BtnScanCode.Font = new Font(BtnScanCode.Font.FontFamily, 21.75F, FontStyle.Bold);
                    break;
                case PayStyle.VipCard:
                    lableCnfText = "储值卡";
                    scanText = "￥";
                    BtnScanCode.Font = new Font(BtnScanCode.Font.FontFamily, 21.75F, FontStyle.Bold);
                    break;
                case PayStyle.BuyBack:
                    lableCnfText = "挂往来";
                    scanText = "￥";
                    BtnScanCode.Font = new Font(BtnScanCode.Font.FontFamily, 21.75F, FontStyle.Bold);
                    break;
                case PayStyle.Alipay:
                    lableCnfText = "支付宝";
                    scanText = "扫码\n(R)";
                    BtnScanCode.Font = new Font(BtnScanCode.Font.FontFamily, 12F, FontStyle.Bold);
                    break;
                case PayStyle.AllinPay:
                    lableCnfText = "易支付";
                    scanText = "扫码\n(R)";
                    BtnScanCode.Font = new Font(BtnScanCode.Font.FontFamily, 12F, FontStyle.Bold);
                    break;
                case PayStyle.Wxpay:
                    lableCnfText = "微信";
                    scanText = "扫码\n(R)";
                    BtnScanCode.Font = new Font(BtnScanCode.Font.FontFamily, 12F, FontStyle.Bold);
                    break;
                case PayStyle.JFPay:
                    lableCnfText = "积分";
                    scanText = "￥";
                    BtnScanCode.Font = new Font(BtnScanCode.Font.FontFamily, 12F, FontStyle.Bold);
                    break;
                case PayStyle.Coupon:
                    lableCnfText = "优惠券";
                    scanText = "扫码\n(R)";
                    BtnScanCode.Font = new Font(BtnScanCode.Font.FontFamily, 12F, FontStyle.Bold);
                    ScanPayCode();
                    return;
                case PayStyle.Overlook:
                    // Rounding-off by hand is refused once CanPre has been set to false.
                    if (!CanPre)
                    {
                        MainFormMessager.ShowMessage("本单使用了用抹零后金额判断的代金券，不能再手工抹零！");
                        Context.CurrentStyle = formerStyle;
                        return;
                    }
                    lableCnfText = "抹零";
                    scanText = "￥";
                    BtnScanCode.Font = new Font(BtnScanCode.Font.FontFamily, 21.75F, FontStyle.Bold);
                    break;
                // The custom styles keep the scan button's current font.
                case PayStyle.CustomPay1:
                    lableCnfText = PosConfigInfo.CustomPayName1;
                    scanText = "￥";
                    break;
                case PayStyle.CustomPay2:
                    lableCnfText = PosConfigInfo.CustomPayName2;
                    scanText = "￥";
                    break;
                case PayStyle.MultipleBankCard:
                default:
                    break;

            }
            LabelMoney.Text = lableCnfText;
            BtnScanCode.Text = scanText;

            // For stored-value card payment the box is first filled with the amount owed, then a
            // card is looked up: through the card entry dialog when switched by hand, or directly
            // from the main screen's card otherwise.
            if (PayStyle.VipCard == Context.CurrentStyle)
            {
                TxtMoneyBox.Text = DigitUtils.ToTotalText(Context.WaitMoney);
                if (manualSwitch)
                {
                    // The dialog is prefilled with the code of the card shown last, cut out of the
                    // info label: for 会员卡:A001, 持卡人:... splitting at ',' and then ':' yields A001.
                    // While the label still reads 会员卡信息 the field starts empty.
                    string vipInfo = lb_VipCardInfo.Text;
                    string cardInfo = string.Empty;
                    string tag = "储蓄卡";
                    if (vipInfo != "会员卡信息")
                    {
                        cardInfo = vipInfo.Split(',')[0].ToString().Split(':')[1].ToString();
                    }
                    //不能异卡结算，且未录入会员卡
                    if (!Limit.LIMIT_POS_OTHERCARD)
                    {
                        // Without the right to pay with another card, card payment is allowed only
                        // when the main screen's card is a stored-value card.
                        if (!RetailVar.VipCardIsCz)
                        {
                            ExtMessageBox.Show(this, "您没有异卡结算权限，且在首页未录入会员卡或录入了不支持结算的会员卡，请返回首页调整！");
                            return;
                        }
                    }
                    VipCardInput input = new VipCardInput(cardInfo, tag);
                    input.ShowDialog();
                    // A read card is looked up by its ID; a typed entry by code and phone number.
                    if (input.DialogResult == DialogResult.OK)
                    {
                        if (input.IsVipCardRead)
                            GetVipCardInfo(input.VipCardID, "", "");
                        else
                            GetVipCardInfo("", input.VipCardCode, input.Tel);
                    }
                }
                else
                    GetVipCardInfo(RetailVar.VipCardId.ToString(), "", "");
            }
            else if (Context.CurrentStyle == PayStyle.JFPay)
            {

            }
            else
            {
                // Every other style except JFPay starts with the full amount owed in the box;
                // JFPay keeps the amount set from the points lookup.
                TxtMoneyBox.Text = DigitUtils.ToTotalText(Context.WaitMoney);
                lb_VipCardInfo.Visible = false;
                currentVipCardInfo = null;
            }
            // The box gets focus with its text selected so typing replaces the suggested amount.
            TxtMoneyBox.Select();
            TxtMoneyBox.SelectAll();


        }

        /// <summary>
        /// 根据会员卡ID或卡号 查询会员信息
        /// </summary>
        /// <param name="VipCardID">会员卡ID</param>
        /// <param name="VipCardCode">会员卡代码</param>
        private void GetVipCardInfo(string VipCardID, string VipCardCode, string Tel)
        {
            // Every failure, including exceptions thrown by DelVipCardInfo and
            // CheckVipCardApplyStypeAndPosId, ends in the catch below and is shown in a message
            // box.
            try
            {
                LitJson.JsonData param = new LitJson.JsonData();
                param["VipCardCode"] = VipCardCode;
                param["Tel"] = Tel;
                param["database"] = MasterFormManager.DataBase;
                param["VipCardID"] = VipCardID;
                param["posid"] = PosConfigInfo.ID;
                param["billstypeid"] = PosConfigInfo.StypeId;
                HttpRequestResult<string, string> getJson = InvokeService.ServiceRequest<string>(new ServiceRequestParams
                {
                    Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetVipCardInfoByCode",
                    MasterFormManager.ServiceUrl),
                    MethodParams = param,
                    Timeout = 30000
                });
                if (getJson.Status)
                {
                    List<VipCardInfo> vipCardInfoList = JsonMapper.ToObject<List<VipCardInfo>>(getJson.Value);
                    if (vipCardInfoList.Count == 0)
                    {
                        // A reply of exactly [] is ignored without a message; an empty list from
                        // any other reply text is reported as a missing card.
                        if (getJson.Value == "[]")
                        {
                            return;
                        }
                        throw new Exception("所查询的会员卡不存在！");
                    }
                    else if (vipCardInfoList.Count == 1)
                    {
                        // A single match must be a stored-value card, not expired by the server's
                        // date rather than the till's clock, and not flagged deleted 3 or 2.
                        VipCardInfo vipCardInfo = vipCardInfoList[0];
                        if (!vipCardInfo.isCz)
                            throw new Exception("该会员卡不是储值卡，不能结算！");
                        if (Convert.ToDateTime(vipCardInfo.EndDate).Date < Convert.ToDateTime(vipCardInfo.serverDate).Date)
                            throw new Exception(string.Format("该会员卡已过有效期,服务器当前日期为【{0}】", vipCardInfo.serverDate));
                        if (vipCardInfo.deleted == "3")
                            throw new Exception("该会员卡已挂失");//该会员卡已挂失
                        if (vipCardInfo.deleted == "2")
                            throw new Exception("该会员卡已停用");
                        DelVipCardInfo(vipCardInfo, 1);
                    }
                    else
                    {
                        // With several matches, unusable cards are removed walking backwards so
                        // removals do not shift entries still to be checked; the cashier then
                        // picks one in VipCardFrm, matched back by VipCardID. Cancelling leaves no
                        // card selected.
                        for (int j = vipCardInfoList.Count - 1; j >= 0; j--)
                        {
                            VipCardInfo vipCardInfo = vipCardInfoList[j];
                            if (vipCardInfo.deleted == "3" || vipCardInfo.deleted == "2" || Convert.ToDateTime(vipCardInfo.EndDate).Date < Convert.ToDateTime(vipCardInfo.serverDate).Date)
                                vipCardInfoList.Remove(vipCardInfo);
                        }
                        VipCardFrm vipcardfrmobj = new VipCardFrm(vipCardInfoList);
                        vipcardfrmobj.ShowDialog();
                        if (vipcardfrmobj.DialogResult == DialogResult.OK)
                        {
                            foreach (VipCardInfo vipCardInfo in vipCardInfoList)
                            {
                                if (vipCardInfo.VipCardID == vipcardfrmobj.vipCardID)
                                {
                                    DelVipCardInfo(vipCardInfo, 1);
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                    throw new Exception("所查询的会员卡不存在");
            }
            catch (Exception om)
            {
                ExtMessageBox.Show(om.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Applies a looked-up card: type 1 for stored-value payment, type 2 for points payment.
        /// For type 1 the card may appear in only one VipCard row and the server must accept it for
        /// this organization and store, otherwise an exception goes back to the caller's catch; the
        /// amount box then gets the smaller of the card balance and the amount owed. Both types
        /// show the info label, keep the card in currentVipCardInfo and copy its balance, type,
        /// stored-value and points flags and points total into RetailVar, where HotKeyEnter and new
        /// payment rows read them.
        /// </summary>
        protected void DelVipCardInfo(VipCardInfo vipinfo, int type)
        {

            //向会员信息中添加必要字段
            if (type == 1)
            {
                if (this.Context.Result.Find(x => x.VipCardId == vipinfo.VipCardID && x.Style == PayStyle.VipCard) != null)
                    throw new Exception("该会员卡号已经被录入，不能再次录入，请确认后再试！");
                CheckVipCardApplyStypeAndPosId(vipinfo.VipCardID.ToString());//检查该会员卡是否可以在当前机构或门店使用

                lb_VipCardInfo.Text = string.Format("会员卡:{0}, 持卡人:{1}, 卡余额:{2}, 卡积分:{3}",
                    vipinfo.VipCardCode, vipinfo.EFullName, vipinfo.stypeczyemoney, vipinfo.totalCent);
                if (vipinfo.stypeczyemoney < Context.WaitMoney)
                    TxtMoneyBox.Text = DigitUtils.ToTotalText(vipinfo.stypeczyemoney);
                else if (vipinfo.stypeczyemoney >= Context.WaitMoney)
                {
                    TxtMoneyBox.Text = DigitUtils.ToTotalText(Context.WaitMoney);
                }
            }
            else if(type==2)
                lb_VipCardInfo.Text = string.Format("积分兑换规则:每{0}积分兑换一元人民币；\n此前剩余积分:{1} ；此前可兑人民币:{2}",vipinfo.CentToMoney,vipinfo.totalCent,vipinfo.JFPayTotal);
            lb_VipCardInfo.Visible = true;
            currentVipCardInfo = vipinfo;
            //新增字段
            RetailVar.VipBeforeMoney = vipinfo.czYeMoney;
            RetailVar.VipCardTypeId = vipinfo.VipCardTypeID;
            RetailVar.VipCardIsCz = vipinfo.isCz;
            RetailVar.VipCardIsJf = vipinfo.isJf;
            RetailVar.BeforeCent = (long)vipinfo.totalCent;
            
        }
       /// <summary>
        /// 检查该会员卡是否可以在当前机构或门店使用
        /// </summary>
        /// <param name="vipcardid"></param>
        /// <returns></returns>
        private bool CheckVipCardApplyStypeAndPosId(string vipcardid)
        {
            // Reply 1 returns true; 0, -1 and -2 throw with a matching message, which is rethrown
            // to the caller; any other reply or a failed request returns false without throwing.
            bool result = false;
            try
            {
                LitJson.JsonData param = new LitJson.JsonData();
                param["database"] = MasterFormManager.DataBase;
                param["VipCardId"] = vipcardid;
                param["billstypeid"] = PosConfigInfo.StypeId;
                param["posid"] = PosConfigInfo.ID;
                param["OperatorId"] = UserInfo.EtypeID;
                HttpRequestResult<string, string> json = InvokeService.ServiceRequest<string>(new ServiceRequestParams
                {
                    Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosLoginService.ajax/CheckVipCardApplyStypeAndPosId",
                    MasterFormManager.ServiceUrl),
                    MethodParams = param,
                    Timeout = 30000
                });
                if (json.Status)
                {
                    int mark = Convert.ToInt32(json.Value);
                    switch (mark)
                    {
                        case 1:
                            result = true;
                            break;
                        case 0:
                            throw new Exception("在线获取会员卡信息失败！错误信息：连接信息异常");
                        case -1:
                            throw new Exception("该会员卡不适用于当前机构");
                        case -2:
                            throw new Exception("该会员卡不适用于当前门店");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        #region 异步扫描支付方式
        /// <summary>
        /// Runs a payment dialog for the scan-based styles and records its result. Overlook,
        /// BuyBack, VipCard, Cash and BankCard return at once, and of the remaining styles only
        /// Alipay, AllinPay, Wxpay and Coupon get a payer, so for anything else nothing happens.
        /// Payers receive the amount owed and the typed amount; the coupon payer instead gets the
        /// total due label value, the rounding-off amount and this form.
        /// </summary>
        internal void ScanPayCode()
        {
            if (Context.CurrentStyle == PayStyle.Overlook ||
                Context.CurrentStyle == PayStyle.BuyBack ||
                Context.CurrentStyle == PayStyle.VipCard ||
                Context.CurrentStyle == PayStyle.Cash ||
                Context.CurrentStyle == PayStyle.BankCard)
                return;
            IPayer payer = null;
            Decimal money;
            Decimal.TryParse(TxtMoneyBox.Text, out money);
            decimal couponmoneys;
            Decimal.TryParse(LabelTotalInMoney.Text, out couponmoneys);
            switch (Context.CurrentStyle)
            {
                case PayStyle.BankCard:
                    payer = new BankPayForm(Context.WaitMoney, money);
                    break;
                case PayStyle.VipCard:
                    payer = new VipCardPayForm(Context.WaitMoney, money);
                    break;
                case PayStyle.Alipay:
                    payer = new AliPayForm(Context.WaitMoney, money);
                    break;
                case PayStyle.AllinPay:
                    payer = new AllInPayForm(Context.WaitMoney, money);
                    break;
                case PayStyle.Wxpay:
                    payer = new WxPayForm(Context.WaitMoney, money);
                    break;
                case PayStyle.Coupon:
                    payer = new CouponPayForm(Context.WaitMoney, couponmoneys, Context.PreMoney, this);
                    break;
                case PayStyle.Cash:
                    break;
                case PayStyle.MultipleBankCard:
                    break;
                case PayStyle.JFPay:
                    break;
            }
            if (payer == null)
                return;
            // The result is kept only if CheckOutOfMoney allows it; after adding, the box is
            // cleared and the grid rebound, and the style returns to the first permitted one when
            // that style is usable.
            BalanceResult payResult = payer.GetPayResult();
            //超出删除                 
            if (!BalanceHelper.CheckOutOfMoney(Context, payResult))
                return;
            Context.AddResult(payResult);
            //直接绑定
            TxtMoneyBox.Text = string.Empty;
            BindBalanceResult();
            if (BalanceHelper.PayStyleCanBeUsed(BalanceHelper.GetFirstHasRightPayStyle()))
                SetCurrnetBalanceStyle(BalanceHelper.GetFirstHasRightPayStyle(), true);
            
        }
        #endregion

        #region 将收款结果绑定到收款结果列表
        /// <summary>
        /// 将收款结果绑定到收款结果列表
        /// </summary>
        private void BindBalanceResult()
        {
            // Rebuilds the grid rows from Context.Result each time, so the grid is only a view and
            // never the source of amounts; each row also stores the current PerCent.
            this.BalanceResultGrid.Rows.Clear();
            foreach (BalanceResult result in Context.Result)
            {
                int rowIndex = this.BalanceResultGrid.Rows.Add();
                DataGridViewRow row = this.BalanceResultGrid.Rows[rowIndex];
                row.Cells["ID"].Value = result.ID;
                row.Cells["ATypeID"].Value = result.ATypeID;
                row.Cells["Money"].Value = DigitUtils.ToTotalText(result.Money);
                row.Cells["Style"].Value = result.Style;
                row.Cells["StyleName"].Value = result.STyleName;
                row.Cells["ReMark"].Value = result.ReMark;
                row.Cells["CentToMoney"].Value = PerCent;
            }

            // Totals come straight from the context; a negative amount owed is shown as 0.
            LabelCashMoney.Text = DigitUtils.ToTotalText(Context.CashMoney);
            LabelDiscountMoney.Text = DigitUtils.ToTotalText(Context.PrefrenceMoney);
            LabelChangeMoney.Text = DigitUtils.ToTotalText(Context.ChangeMoney);
            LabelTotalInMoney.Text = DigitUtils.ToTotalText(Context.TotalInMoney);
            PrintUtils.ScreenOut(ScreenType.SumPrice, DigitUtils.ToTotalText(Context.TotalInMoney));
            LabelWaitMoney.Text = DigitUtils.ToTotalText(Context.WaitMoney < 0 ? 0 : Context.WaitMoney);
            LabelPrefrencemMoney.Text = DigitUtils.ToTotalText(Context.PreMoney);
            // When something is still owed the box is prefilled with it, e.g. 100.00 due with
            // 60.00 paid gives 40.00; otherwise it is emptied.
            if (Context.WaitMoney > 0)
            {
                OldMoneyText = TxtMoneyBox.Text = DigitUtils.ToTotalText(Context.WaitMoney);
            }
            else
            {
                OldMoneyText = TxtMoneyBox.Text = string.Empty;
            }
            TxtMoneyBox.Focus();
            TxtMoneyBox.Select(0, TxtMoneyBox.Text.Length);

            // The card label and the selected card are cleared after every bind, so the next card
            // payment needs a new lookup.
            lb_VipCardInfo.Visible = false;
            currentVipCardInfo = null;

            // Cash and change are copied to the main screen with plain ToString, not the formatted
            // text used on the labels here.
            Retail.CashMoney.Text = Context.CashMoney.ToString();
            Retail.ChangeMoney = Context.ChangeMoney.ToString();
            // Once nothing is owed and no change is due, the sale is confirmed without pressing
            // Enter; with change due, confirmation waits for Enter.
            if (Context.WaitMoney <= 0 && Context.ChangeMoney <= 0)
            {
                HotKeyEnter();
            }
        } 
        #endregion

        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HotKeyEnter();
        }

        private void BtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HotKeyEsc();
        }

        private void BtnPayStyle_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel link = sender as LinkLabel;
            if (link == null || link.Tag == null)
                return;
            #region 付款方式赋值
            // link.Name is the usercode from the payment configuration, and BtnPrefrence maps to
            // Overlook; a name not listed keeps the current style.
            switch (link.Name)
            {
                case "1":
                    Context.CurrentStyle = PayStyle.Cash;
                    break;
                case "10":
                    Context.CurrentStyle = PayStyle.BankCard;//银行卡
                    break;
                case "3":
                    Context.CurrentStyle = PayStyle.Wxpay;
                    break;
                case "4":
                    Context.CurrentStyle = PayStyle.Alipay;
                    break;
                case "2":
                    Context.CurrentStyle = PayStyle.AllinPay;//易支付
                    break;
                case "5":
                    Context.CurrentStyle = PayStyle.VipCard;//储蓄卡
                    break;
                case "9":
                    Context.CurrentStyle = PayStyle.JFPay;
                    break;
                case "8":
                    Context.CurrentStyle = PayStyle.Coupon;
                    break;
                case "7":
                    Context.CurrentStyle = PayStyle.MultipleBankCard;
                    break;
                case "6":
                    Context.CurrentStyle = PayStyle.BuyBack;
                    break;
                case "998":
                    Context.CurrentStyle = PayStyle.CustomPay1;
                    break;
                case "999":
                    Context.CurrentStyle = PayStyle.CustomPay2;
                    break;
                case "BtnPrefrence":
                    Context.CurrentStyle = PayStyle.Overlook;
                    break;
            }
            #endregion
            // The chosen style goes through the same guards as a hotkey, and Wxpay, Alipay and
            // AllinPay scan at once when ForceScanCode is 1.
            SetCurrnetBalanceStyle(Context.CurrentStyle, true);
            if (Context.CurrentStyle == PayStyle.Wxpay || Context.CurrentStyle == PayStyle.Alipay || Context.CurrentStyle == PayStyle.AllinPay)
            {
                PosComSysSataMD data = PosComSysdataManager.GetNormalConfigInfo();
                if (data.ForceScanCode == 1)
                {
                    ScanPayCode();
                }
            }
        }

        private void BtnMultAccountPay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DoMultAccountPay();
        }

        /// <summary>
        /// TxtMoneyBox 特殊按键
        /// </summary>
        private void OnTxtMoneyBox_KeyDown(object sender, KeyEventArgs e)
        {
            //处理热键
            RetryRegisterHotKeyEnter();
            // Delete is marked handled and does nothing else inside the box.
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
                TxtMoneyBox.Focus();
                return;
            }
            // In Coupon style every key except R is ignored, so no amount can be entered by hand.
            if (Context.CurrentStyle == PayStyle.Coupon && e.KeyCode != Keys.R)
                return;
            // For points payment, amount times PerCent must be a whole number of at least 1: with
            // PerCent 100, 0.50 gives 50 points and passes, while 0.005 gives 0.5 and is refused.
            if (e.KeyCode == Keys.Enter)
            {
                //限制不允许用不能使用的方式买卖（异卡结算）
                if (!BalanceHelper.PayStyleCanBeUsed(Context.CurrentStyle))
                {
                    MainFormMessager.ShowMessage("没有权限或未启用该支付方式！");
                    return;
                }
                else if (Context.CurrentStyle == PayStyle.JFPay && !string.IsNullOrEmpty(TxtMoneyBox.Text))
                {
                    //判断TxtMoneyBox.Text的值是否是小数，整数
                    if (decimal.Parse(TxtMoneyBox.Text) * PerCent < 1 || 
                        Convert.ToDouble(decimal.Parse(TxtMoneyBox.Text) * PerCent) % 1 != 0)
                    {
                        MessageBoxForm.ExtMessageBox.Show("积分收款只能录入大于0的整数，请确认后重试！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        TxtMoneyBox.SelectAll();
                        return;
                    }
                }
                if (string.IsNullOrEmpty(TxtMoneyBox.Text))
                    return;
                decimal money;
                // Unparsable text and amounts above 100000000 are refused with the same message.
                if (!decimal.TryParse(TxtMoneyBox.Text, out money)||money>100000000)
                {
                    MessageBoxForm.ExtMessageBox.Show("录入金额不能超过100000000，请确认后重试！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    TxtMoneyBox.Focus();
                } 
                else
                {
                    // The amount owed is read from the label, which BindBalanceResult clamps at 0;
                    // with nothing owed and 0 entered, Enter confirms the sale instead, except in
                    // Overlook style.
                    decimal wm=0;
                    decimal.TryParse(LabelWaitMoney.Text, out wm);
                    if (wm == 0 && money == 0 && Context.CurrentStyle != PayStyle.Overlook)
                    {
                        HotKeyEnter();
                        return;
                    }
                    #region 扫描仪支持判定
                    if (Context.CurrentStyle == PayStyle.Wxpay || Context.CurrentStyle == PayStyle.Alipay || Context.CurrentStyle == PayStyle.AllinPay)
                    {
                        PosComSysSataMD data = PosComSysdataManager.GetNormalConfigInfo();
                        if (data.ForceScanCode == 1)
                        {
                            ScanPayCode();
                            return;
                        }
                    } 
                    #endregion
                    //会员卡检验
                    if (Context.CurrentStyle == PayStyle.VipCard || Context.CurrentStyle == PayStyle.JFPay)
                    {
                        // Card and points payments are checked against the selected card by
                        // CheckCanBalanceByVipCard, and a card with a password must have it
                        // entered before the row is added.
                        string errorCode = BalanceHelper.CheckCanBalanceByVipCard(currentVipCardInfo, money, true);
                        if (errorCode != "")
                        {
                            ExtMessageBox.Show(errorCode, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        if (!string.IsNullOrEmpty(currentVipCardInfo.pWord))
                        {
                            VipPassWordInput input = new VipPassWordInput(currentVipCardInfo.pWord);
                            if (input.ShowDialog() != DialogResult.OK)
                            {
                                ExtMessageBox.Show("未输入正确的密码，结算取消！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }

                    }

                    string moneyName = GetFirstPayType(Context.CurrentStyle);
                    // Rows added here can always be deleted later (CanReplace true). For VipCard
                    // the row carries the selected card's code and ID, for JFPay the main screen's
                    // card and PerCent, and -1 or empty values for other styles; the card's type,
                    // balance and points before the sale come from RetailVar for every row.
                    BalanceResult payResult = new BalanceResult()
                    {
                        ATypeID = BalanceHelper.GetATypeID(Context.CurrentStyle), Money = money, Style = Context.CurrentStyle, STyleName = moneyName,
                        ReMark = Context.CurrentStyle == PayStyle.VipCard ? currentVipCardInfo.VipCardCode : Context.CurrentStyle == PayStyle.JFPay ? RetailVar.VipCardCode : string.Empty, 
                        CanReplace = true,
                        VipCardId = Context.CurrentStyle == PayStyle.VipCard ? currentVipCardInfo.VipCardID : Context.CurrentStyle == PayStyle.JFPay ? RetailVar.VipCardId : -1,
                        VipCardCode = Context.CurrentStyle == PayStyle.VipCard ? currentVipCardInfo.VipCardCode : Context.CurrentStyle == PayStyle.JFPay ? RetailVar.VipCardCode : "",
                        CentToMoney = Context.CurrentStyle == PayStyle.JFPay ? PerCent : 0,VipCardIsJf = RetailVar.VipCardIsJf
                    ,VipCardTypeId=RetailVar.VipCardTypeId,VipBeforeMoney=RetailVar.VipBeforeMoney,BeforeCent=RetailVar.BeforeCent
                    };
                    if (!BalanceHelper.CheckOutOfMoney(Context, payResult))
                        return;
                    //直接绑定
                    Context.AddResult(payResult);
                    BindBalanceResult();
                    if (BalanceHelper.PayStyleCanBeUsed(BalanceHelper.GetFirstHasRightPayStyle()))
                        SetCurrnetBalanceStyle(BalanceHelper.GetFirstHasRightPayStyle(), true);
                    // Change is recomputed after the new payment, keeping any deposit amount
                    // already typed.
                    CalcSaveInCzMoney(true);
                }
            }
            else if (e.KeyCode == Keys.R)
            {
                // R starts a scan in any style; ScanPayCode itself returns for styles without a
                // scanner dialog.
                ScanPayCode();
            }
        }

        /// <summary>
        /// 改变值前
        /// </summary>
        private void OnBeforeTxtMoney_KeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                BlockHotKeyEnterWhenNotCompleted();
            }
            else
            {
                RetryRegisterHotKeyEnter();
            }
        }

        private void TxtMoneyBox_TextChanged(object sender, EventArgs e)
        {
            // In points style the live label shows amount times PerCent, e.g. 12.50 at 100 per
            // unit reads 1250 points, and an empty box or a lone dot counts as 0; over 100000000
            // the warning is appended only once. Both branches run InvaildInputText, so the text
            // is always checked.
            if (Context.CurrentStyle == PayStyle.JFPay && InvaildInputText(TxtMoneyBox))
            {
                decimal money;
                if (!decimal.TryParse(TxtMoneyBox.Text, out money) || money > 100000000)
                {
                    if (!lblCurrentScore.Text.Contains("注意：录入金额不能超过100000000！"))
                        lblCurrentScore.Text += "    注意：录入金额不能超过100000000！";
                }
                else
                    lblCurrentScore.Text = "本次使用积分:" + ((TxtMoneyBox.Text == "" || TxtMoneyBox.Text == ".") ? 0 : decimal.Parse(TxtMoneyBox.Text) * PerCent).ToString() + "分";
            }
            else
                InvaildInputText(TxtMoneyBox);
        }

        /// <summary>
        /// Checks an amount box as the user types and returns true only when its text is a number
        /// within the allowed decimals. Empty text clears the box and OldMoneyText. Extra decimals
        /// are cut, not rounded: with TotalDigit 2, 12.345 becomes 12.34, is formatted by
        /// ToTotalText and the caret moves to the end. Non-numeric text is replaced with
        /// OldMoneyText, since for non-empty text the condition below holds whether or not a dot is
        /// present.
        /// </summary>
        private bool InvaildInputText(TextBox invalidControl)
        {
            if (string.IsNullOrEmpty(invalidControl.Text))
            {
                OldMoneyText = invalidControl.Text = string.Empty;
                return false;
            }
            string Text = invalidControl.Text;
            //检查是否是数字
            if (DoBalance.IsNumeric(Text))
            {
                //检查是否超出小数位数
                if (Text.IndexOf(".") != -1)
                {
                    if ((Text.Length - 1 - Text.IndexOf(".")) > DigitUtils.TotalDigit)
                    {
                        Text = Text.Substring(0, Text.IndexOf(".") + 1 + DigitUtils.TotalDigit);
                        Decimal TextDecimal;
                        Decimal.TryParse(Text, out TextDecimal);
                        OldMoneyText = invalidControl.Text = DigitUtils.ToTotalText(TextDecimal);
                        invalidControl.SelectionStart = OldMoneyText.Length;
                        return false;
                    }
                }
                OldMoneyText = invalidControl.Text;
                return true;
            }
            else
            {
                if (Text.IndexOf(".") != -1 ||
                    Text.IndexOf(".") != Text.Length - 1)
                {
                    invalidControl.Text = OldMoneyText;
                    invalidControl.SelectionStart = OldMoneyText.Length;
                }
                return false;
            }
        }

        /// <summary>
        /// Finds the selected row in Context.Result by the ID shown in the grid; rows with
        /// CanReplace false cannot be removed. The amount box stays disabled while the grid is
        /// rebuilt and is enabled again afterwards.
        /// </summary>
        private void BtnDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BtnDelete.Focus();
            DataGridViewRow dr = this.BalanceResultGrid.CurrentRow;
            if (dr == null || dr.Index < 0)
                return;
            string id = this.BalanceResultGrid.Rows[dr.Index].Cells["ID"].Value.ToString();
            if (string.IsNullOrEmpty(id))
                return;
            //确认时判断是否能改变
            BalanceResult rs = Context.Result.Find(item => item.ID.ToString() == id);
            if (rs != null && !rs.CanReplace)
            {
                MainFormMessager.ShowTips("该支付记录无法删除！");
                return;
            }

            DialogResult r = ExtMessageBox.Show("是否删除该收款记录，删除后无法恢复，是否继续?", "删除收款记录提示", MessageBoxButtons.YesNo);
            if (r == DialogResult.Yes)
            {
                Context.RemoveResult(rs);
                TxtMoneyBox.Enabled = false;
                this.BindBalanceResult();
                TxtMoneyBox.Enabled = true;


            }
        }

        /// <summary>
        /// Clearing the deposit recomputes change as if nothing were deposited; other edits
        /// recompute only once InvaildInputText accepts the text, so a rejected keystroke leaves
        /// the change as it was.
        /// </summary>
        private void saveInCzMoney_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(saveInCzMoney.Text))
            {
                CalcSaveInCzMoney(true);
            }
            else
            {
                bool flag = InvaildInputText(saveInCzMoney);
                //存储充值卡防误操作
                if (flag)
                {
                    CalcSaveInCzMoney();
                }
            }
        }

        private void saveInCzMoney_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Every key in the deposit box recomputes the change from the current text.
            RetryRegisterHotKeyEnter();
            //存储充值卡防误操作
            bool flag = CalcSaveInCzMoney(true);
            if (e.KeyCode == Keys.Enter)
            {
                if (!flag)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// 计算存入储值卡金额与找零
        /// </summary>
        /// <param name="isCalc">是否进行计算</param>
        /// <returns></returns>
        private bool CalcSaveInCzMoney(bool isCalc=true)
        {
            // Change equals cash collected minus (amount due minus rounding-off) minus deposit:
            // 120.00 collected, 100.00 due, 0.50 rounded off and 10.00 deposited gives 120 - 99.5
            // - 10 = 10.50. The cash figure is read from LabelCashMoney, so it reflects the last
            // BindBalanceResult.
            decimal cashmoney = 0;//现金收款
            decimal.TryParse(LabelCashMoney.Text,out cashmoney);//收取总金额
            decimal needpaymoney = Context.TotalInMoney - Context.PreMoney;//应收金额

            decimal savemoney = 0;
            decimal.TryParse(saveInCzMoney.Text,out savemoney);//存入储值卡金额
            if (string.IsNullOrEmpty(saveInCzMoney.Text)) savemoney = 0;//存入储值卡金额为0
            //需要计算
            if (isCalc)
            {
                Context.SaveInCzMoney = savemoney;
                Context.ChangeMoney = cashmoney - needpaymoney - savemoney;
                LabelChangeMoney.Text = Context.ChangeMoney.ToString();
            }
            //重新获取change  保证与工具栏界面sum找零相等
            decimal changemoneyResult = 0;
            decimal.TryParse(LabelChangeMoney.Text, out changemoneyResult);

            // False when the deposit is larger than the change before depositing; in the example
            // any deposit above 20.50 fails, and HotKeyEnter then refuses to confirm.
            if (savemoney > cashmoney - needpaymoney)
            {
                return false;
            }
            //存入储值卡金额小于=本次消费找零金额=（零钱+现金-应付)
            return true;
        }

        /// <summary>
        /// 本地获取所有相关信息
        /// </summary>
        /// <param name="errCode"></param>
        /// <returns></returns>
        private bool SaveInCzMoneyInService(ref string errCode)
        {
            // Sends a deposit through DoVipCharge on its own. Nothing to deposit returns true
            // without a call. errCode reports the outcome: 1 as set before building, -1 when card
            // data could not be fetched, -2 when the request fails, -3 when the reply type is not
            // ok; an empty or null reply counts as success. No connection returns false with
            // errCode unchanged.
            if (string.IsNullOrEmpty(saveInCzMoney.Text))
                return true;
            decimal savemoney=0;
            decimal.TryParse(saveInCzMoney.Text, out savemoney);
            if (savemoney == 0)
                return true;

            if (!RetailUIUtils.CheckConnectInternet())
                return false;
            ServiceRequestParams sp = new ServiceRequestParams();
            sp.Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax/DoVipCharge",
                    MasterFormManager.ServiceUrl);
            errCode = "1";
            sp.MethodParams = GetSavePraram(ref errCode);
            if (!errCode.Equals("1"))
            {
                return false;
            }

            sp.Timeout = 30000;
            HttpRequestResult<string, string> kk = InvokeService.ServiceRequest<string>(sp);
            if (!kk.Status)
            {
                errCode = "-2";
                return false;
            }
            Dictionary<string, string> json = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(kk.Value) && kk.Value.ToLower() != "null")
            {
                json = JsonUtils<Dictionary<string, string>>.FromJson(kk.Value);
                if (json["type"].ToLower() == "ok")
                {
                    PosSaleBillManager.AutoSendSMS(vipinfo);
                    return true;
                }
                else
                {
                    errCode = "-3";
                    return false;
                }
            }
            else
            {
                return true;
            }
            
        }
        /// <summary>
        /// 获取储值卡请求所需要的<Json>参数
        /// </summary>
        /// <param name="haserror"></param>
        /// <returns></returns>
        private LitJson.JsonData GetSavePraram(ref string haserror)
        {
            // Builds the deposit request with the same recharge fields HotKeyEnter sends, but flag
            // becomes 1 or 0 from the LIMIT_POS_VIPRECHARGE right and the database is added here.
            // haserror becomes -1 with an empty JsonData when card data is unavailable.
            haserror = "1";
            //储值卡不执行打印小票，直接提交

            //试图获取储值卡的loginfo，若未获取到则无理由失败
            VipCZParam vcp = GetVipCzParam();
            if (vcp == null)
            {
                haserror = "-1";
                return new LitJson.JsonData();
            }
            LitJson.JsonData param = new LitJson.JsonData();
            Dictionary<string, object> paramjson = new Dictionary<string, object>();
            paramjson.Add("vipcardno", vcp.vipcardcode);
            paramjson.Add("dealbtypeid", vcp.btypeid);//先设置
            paramjson.Add("billnumberid", -1);
            paramjson.Add("dealbname", "");
            paramjson.Add("btypeid", vcp.btypeid);
            paramjson.Add("bfullname", "");
            paramjson.Add("etypeid",vcp.etypeid);
            paramjson.Add("efullname",vcp.efullname);
            paramjson.Add("makebill", "");
            paramjson.Add("checke", vcp.etypeid);
            paramjson.Add("billtype", "181");
            paramjson.Add("cid",vcp.cid);
            paramjson.Add("rate",vcp.rate);
            paramjson.Add("billcode", "POS"+vcp.billcode);
            paramjson.Add("stypeid", vcp.stypeid);
            paramjson.Add("dtypeid", vcp.dtypeid);
            paramjson.Add("vipcardid", vcp.vipcardid);
            vipinfo.VipCardID = vcp.vipcardid;
            paramjson.Add("ifyearbill", "");
            paramjson.Add("vipcardcode", vcp.vipcardcode);
            paramjson.Add("state", vcp.state);
            paramjson.Add("bname", vcp.bname);
            paramjson.Add("atypeid1", vcp.atypeid1);
            paramjson.Add("vipczmoney", vcp.vipczmoney);
            paramjson.Add("vipczhmoney", vcp.vipczhmoney);
            vipinfo.VipBeforeMoney = string.IsNullOrEmpty(vcp.vipczhmoney) ? 0 : Convert.ToDecimal(vcp.vipczhmoney);
            paramjson.Add("ntotalmoney", saveInCzMoney.Text);
            vipinfo.SaveInCzMoney = string.IsNullOrEmpty(saveInCzMoney.Text) ? 0 : Convert.ToDecimal(saveInCzMoney.Text);
            paramjson.Add("npreferencemoney", 0);
            paramjson.Add("npreference",0);
            paramjson.Add("ntotalinmoney", saveInCzMoney.Text);
            paramjson.Add("nid", PosConfigInfo.CashID.ToString());
            paramjson.Add("explain","");
            paramjson.Add("comment","");
            paramjson.Add("enddate",vcp.enddate);
            paramjson.Add("details", null);
            paramjson.Add("basistype", vcp.basistype);
            paramjson.Add("billdate", vcp.billdate);
            paramjson.Add("sysrow", vcp.sysrow);
            paramjson.Add("flag", Limit.LIMIT_POS_VIPRECHARGE?"1":"0");

            param["paramjson"] = JsonUtils<Dictionary<string, object>>.ToJson(paramjson);
            param["database"] = MasterFormManager.DataBase;
            param["eid"] = UserInfo.EID;

            return param;
        }
        /// <summary>
        /// 向服务器发送的以Json形式表现的储值卡参数类
        /// </summary>
        /// <returns></returns>
        private VipCZParam GetVipCzParam()
        {
            // Returns the single card record from GetVipCardInfo, or null when offline, when the
            // reply is empty, null or of type error, or when it holds no record or more than one.
            // The card is identified by the ID and code in RetailVar, and billdate is this
            // machine's current date.
            VipCZParam data = null;
            //在线检查
            if (!RetailUIUtils.CheckConnectInternet())
                return data;
            ServiceRequestParams sp = new ServiceRequestParams();
            sp.Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax/GetVipCardInfo",
                    MasterFormManager.ServiceUrl);
            LitJson.JsonData param = new LitJson.JsonData();
            string vipcardid = RetailVar.VipCardId.ToString();
            if (string.IsNullOrEmpty(vipcardid))
                return data;
            param["database"] = MasterFormManager.DataBase;
            param["eid"] = UserInfo.EID;
            param["posid"] = PosConfigInfo.ID;
            param["vipcardcode"] = RetailVar.VipCardCode.ToString();
            param["vipcardid"] = vipcardid;
            param["billdate"] = DateTime.Now.ToString("yyyy-MM-dd");
            sp.MethodParams = param;
            sp.Timeout = 30000;
            HttpRequestResult<string, string> kk = InvokeService.ServiceRequest<string>(sp);
            if (!string.IsNullOrEmpty(kk.Value) && kk.Value.ToLower() != "null")
            {
                VipQueryResult queryResult = JsonUtils<VipQueryResult>.FromJson(kk.Value);
                if (queryResult.type == "error")
                    return data;
                if (queryResult.details == null || queryResult.details.Count == 0)
                    return data;
                if (queryResult.details.Count == 1)
                {
                    data = queryResult.details[0];
                }
            }
            return data;
        }

        private bool CheckVipCardCode(string vipcpde)
        {
            // Sends the bill's card code with the sale's card ID; Convert.ToBoolean of the reply
            // decides the result, and HotKeyEnter treats true as a card mismatch and stops.
            ServiceRequestParams sp = new ServiceRequestParams();
            sp.Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax/CheckVipCardCode",
                    MasterFormManager.ServiceUrl);
            LitJson.JsonData param = new LitJson.JsonData();
            string vipcardid = RetailVar.VipCardId.ToString();
            if (string.IsNullOrEmpty(vipcardid))
                return false;
            param["database"] = MasterFormManager.DataBase;
            param["vipcardcode"] = vipcpde;
            param["vipcardid"] = vipcardid;
            param["billdate"] = DateTime.Now.ToString("yyyy-MM-dd");
            sp.MethodParams = param;
            sp.Timeout = 30000;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(sp);
            //不同则返回错误
            if (Convert.ToBoolean(result.Value))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs once the window is visible: first the deferred bind, which may already confirm the
        /// sale when nothing is owed, then the starting style. A permitted stored-value card on the
        /// main screen selects VipCard and looks that card up without the entry dialog; otherwise
        /// the first permitted style is chosen. Wxpay, Alipay and AllinPay then scan at once when
        /// ForceScanCode is 1.
        /// </summary>
        private void BalanceForm_Shown(object sender, EventArgs e)
        {
            if (needBindBalanceResult)
            {
                needBindBalanceResult = false;
                BindBalanceResult();
            }
            //检测储值卡结算权限，并设置焦点
            if(RetailVar.VipCardIsCz && BalanceHelper.PayStyleCanBeUsed(PayStyle.VipCard))
            {
                SetCurrnetBalanceStyle(PayStyle.VipCard, false);
            }
            else
            {
                SetCurrnetBalanceStyle(BalanceHelper.GetFirstHasRightPayStyle(), true);
            }
            if (Context.CurrentStyle == PayStyle.Wxpay || Context.CurrentStyle == PayStyle.Alipay || Context.CurrentStyle == PayStyle.AllinPay)
            {
                PosComSysSataMD data = PosComSysdataManager.GetNormalConfigInfo();
                if (data.ForceScanCode == 1)
                {
                    ScanPayCode();
                }
            }
        }
    }
}
