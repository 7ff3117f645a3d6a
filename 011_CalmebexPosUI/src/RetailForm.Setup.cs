/*
 * Builds and wires the full-screen retail billing form: the constructor sizes the window to the
 * primary screen and creates the shared hotKey dispatcher. It then binds configured and
 * per-product shortcuts to billing actions, starts a new bill and starts three repeating timers.
 * Two events let outside listeners follow the item grid and its current row; DoChangeGrid and
 * DoChangeCurrentCell raise them with amounts read from labels on the form. The stock, customer
 * and points-to-stored-value actions check permission and bill state before a modal dialog, and
 * write results into the shared PosBLL.PosConfigInfo and RetailVar state.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosUI.Promo;
using Calmebex.PosModel;
using System.Drawing;
using System.Diagnostics;
using Calmebex.PosUI.NewPrint.Print;
using System.Data;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 开单界面
    /// </summary>
    public partial class RetailForm : BaseRetailForm, IPromoForBill
    {
        #region 事件

        /// <summary>
        /// grid发生变化时触发的事件
        /// </summary>
        public event DoGridChanged OnGridChanged
        {
            // Subscriptions are stored in the private gridChangedHandler delegate field rather
            // than a compiler-generated one, so DoChangeGrid can test and invoke that field
            // directly.
            add { gridChangedHandler += value; }
            remove { gridChangedHandler -= value; }
        }

        /// <summary>
        /// gridCurrentCell发生变化时触发的事件
        /// </summary>
        public event DoCurrentCellChanged OnCurrentCellChanged
        {
            // Backed by currentCellChangedHandler, which DoChangeCurrentCell invokes only when the
            // grid has a current cell.
            add { currentCellChangedHandler += value; }
            remove { currentCellChangedHandler -= value; }
        }

        #endregion

        /// <summary>
        /// Arguments are positional strings: paid cash text, change amount, stored-value balance
        /// label, member card code and points label, in the order DoChangeGrid passes them.
        /// </summary>
        public delegate void DoGridChanged(DataGridView dataview, string money, string changemoney, string zlmoney, string memberno, string jf);

        /// <summary>
        /// Carries the current grid row index with the cash text and change amount, all taken at
        /// the moment of the call.
        /// </summary>
        public delegate void DoCurrentCellChanged(int SelectRowIndex, string money, string changemoney);

        /// <summary>
        /// Backed by _changemoney, which starts as "0"; DoChangeCurrentCell reads this property,
        /// while DoChangeGrid reads ChangeMoney instead.
        /// </summary>
        public string changemoney
        {
            get { return _changemoney; }
            set { this._changemoney = value; }
        }

        private string _changemoney = "0";

        private System.ComponentModel.IContainer components = null;

        System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();

        /// <summary>
        /// Public and left null here, so any reader must check it before use.
        /// </summary>
        public  PicManager.ShowPicInfo showinfo = null;

        /// <summary>
        /// Reads and writes the cachedText field directly, with no conversion or validation.
        /// </summary>
        public string PreMoney
        {
            get
            {
                return cachedText;
            }
            set
            {
                cachedText = value;
            }
        }
        /// <summary>
        /// Stored in the cachedCode field, separate from the changemoney property; this is the
        /// change value handed to grid-changed listeners.
        /// </summary>
        public string ChangeMoney
        {
            get
            {
                return cachedCode;
            }
            set
            {
                cachedCode = value;
            }
        }
        public void DoChangeGrid()
        {
            // Nothing is raised when no listener has subscribed, so calling this early is
            // harmless.
            if (gridChangedHandler != null)
            {
                // Every argument is read from the form's controls at call time, so listeners see
                // the current text of CashMoney, lblcZyeMoney, VipCardCode and BeforeCent.
                gridChangedHandler(this.dgvMain, this.CashMoney.Text.Trim(), ChangeMoney, this.lblcZyeMoney.Text, this.VipCardCode.Text, BeforeCent.Text);
            }
        }

        public void DoChangeCurrentCell()
        {
            // Both checks are needed: CurrentCell is null when the grid is empty or has no
            // selection, and reading RowIndex would then throw.
            if (currentCellChangedHandler != null && this.dgvMain.CurrentCell != null)
            {
                currentCellChangedHandler(this.dgvMain.CurrentCell.RowIndex, this.CashMoney.Text.Trim(), changemoney);
            }
        }
        /// <summary>
        /// Assigning this replaces the saveGoodsTimer field; the constructor creates a new timer
        /// here for memory cleanup every minute.
        /// </summary>
        System.Windows.Forms.Timer MemoryCleanTimer
        {
            get { return saveGoodsTimer; }
            set { saveGoodsTimer = value; }
        }

        /// <summary>
        /// Reads and writes the payCloseTimer field.
        /// </summary>
        System.Windows.Forms.Timer CheckIsOnlineTimer
        {
            get { return payCloseTimer; }
            set { payCloseTimer = value; }
        }

        /// <summary>
        /// Assigning this replaces the keyTimer field; the constructor puts the one-second clock
        /// timer here.
        /// </summary>
        System.Windows.Forms.Timer ShowDatetimeTimer
        {
            get { return keyTimer; }
            set { keyTimer = value; }
        }

        public RetailForm()
        {
            InitializeComponent();
            // Calls the parameterless overload below, which turns on double buffering and user
            // painting before anything is drawn.
            SetStyle();
            this.DoubleBuffered = true;
            // Must run before any RegisterHotKey call in this constructor, because it is what
            // assigns the hotKey field.
            HotKeyInstance();

            doMouseUpWhenClose = UIHelper.DailyOperator.RetailFormESC;
            _contextMenuStrip = cmTitleBarMenu;

            // Both the Width/Height pair and the later Size assignment take the primary screen
            // bounds, for example 1920 by 1080, so the form fills the screen whether or not
            // maximizing takes effect.
            this.Width = Screen.PrimaryScreen.Bounds.Width;
            this.Height = Screen.PrimaryScreen.Bounds.Height;
            WindowState = FormWindowState.Maximized;
            FormBorderStyle = FormBorderStyle.None;
            // 没有窗口管理器时（Mono/X11）最大化不生效：去掉边框后按屏幕大小放在左上角
            StartPosition = FormStartPosition.Manual;
            Size = Screen.PrimaryScreen.Bounds.Size;
            this.ActiveControl = txbInput;
            SetGridColumnVisible();
            SetFormButtonVisible();
            // Per-product shortcuts from the database are registered before the fixed function
            // keys below.
            RegisterPtypeHotKey();
            // Polls the network state every 500 ms for the status label.
            SetTimerToCheckIsOnline(500);

            hotKey.RegisterHotKey("ShowHelp", UIHelper.DailyOperator.ShowHelp);//显示快捷键帮助

            hotKey.RegisterHotKey("buttonQueryPtype", UIHelper.DailyOperator.PtypeSelect);//打开查询商品界面
            hotKey.RegisterHotKey("StatusSwitch", UIHelper.DailyOperator.StatusSwitch);//查询商品界面与开单界面切换

            hotKey.RegisterHotKey("btnSingleDiscount", UIHelper.Calculator.SingleDiscountCalac);//进入单品折扣

            hotKey.RegisterHotKey("btnBillDiscount", UIHelper.Calculator.BillDiscountCalac);//进入整单折扣

            hotKey.RegisterHotKey("btnBillTotal", UIHelper.Calculator.BillTotalCalac);//合计结算

            hotKey.RegisterHotKey("ManulDiscountCalac", UIHelper.Calculator.ManulDiscountCalac);//更改商品的折扣

            hotKey.RegisterHotKey("Balance", UIHelper.DoBalance.Balance);//执行收款

            hotKey.RegisterHotKey("btnInputCodeExchange", ExecuteInputCodeExchange);//转入兑换券

            hotKey.RegisterHotKey("Sum", UIHelper.Calculator.Sum);//进入合计

            hotKey.RegisterHotKey("ModifyPassWord", UIHelper.DailyOperator.ModifyPassWord);//修改密码

            hotKey.RegisterHotKey("LockForm", UIHelper.DailyOperator.LockForm);//锁定界面

            hotKey.RegisterHotKey("IntoMoney", UIHelper.DoInOrOutMoney.IntoMoney);//进钱箱

            hotKey.RegisterHotKey("OutMoney", UIHelper.DoInOrOutMoney.OutMoney);//出钱箱

            hotKey.RegisterHotKey("DoClearPos", UIHelper.ClearPos.DoClearPos);//清机

            hotKey.RegisterHotKey("DoClearPosQuery", QueryClearPos);//清机查询

            // Wrapped in a lambda because the hot key expects a parameterless action; it starts a
            // return with 0 and null as arguments.
            hotKey.RegisterHotKey("btnReturnGoods", () => { Calmebex.PosUI.UIHelper.DoBuyBack.buyBack(0, null); });//退货

            hotKey.RegisterHotKey("InputVipCard", UIHelper.DoBalance.ShowVipCardInput);//输入会员卡

            hotKey.RegisterHotKey("UpdateP", UpdatePTypeDetail);//更新商品详细

            hotKey.RegisterHotKey("btnQueryTransaction", RetailFormQueryTransaction);//单据查询

            hotKey.RegisterHotKey("btnHangBill", UIHelper.DoHangBill.HangBill);//挂单

            hotKey.RegisterHotKey("btnQty", RetailFormQTY);//更改数量

            hotKey.RegisterHotKey("btnBillCancel", UIHelper.DailyOperator.BillCancel);//作废当前单据

            hotKey.RegisterHotKey("btnChange", RetailFormChange);//找换

            hotKey.RegisterHotKey("btnInOutMoneyQuery", InOutMoneyQuery);//进出钱箱查询
            hotKey.RegisterHotKey(Keys.Escape, UIHelper.DailyOperator.RetailFormESC);//退出
            hotKey.RegisterHotKey(Keys.Return, RetailFormEnter);//回车
            hotKey.RegisterHotKey("btnPrintLastBill", PrintLastBill);//打印最后一笔交易

            // One PrintUtils instance is created here and kept alive by the delegate for the life
            // of the form.
            hotKey.RegisterHotKey("OpenCashBox", new PrintUtils().OpenMoneyBox);//开钱箱

            hotKey.RegisterHotKey("btnDayEnd", ExecuteDayEnd);

            hotKey.RegisterHotKey("btnDayEndDel", ExecuteDayEndDel);

            hotKey.RegisterHotKey("btnDayEndQuery", ExecuteDayEndQuery);

            hotKey.RegisterHotKey("btnPromotion", promoExecute);//打开促销查询界面

            hotKey.RegisterHotKey("btnSaleManUpdate", DoSaleManUpdate);//更改业务员

            hotKey.RegisterHotKey("btnstockquery", DoStockQuery);//库存查询

            hotKey.RegisterHotKey("btnserialinput", DoSerialInput);//序列号录入

            hotKey.RegisterHotKey("btnmanagevip", DoManageVipCard);//会员管理

            hotKey.RegisterHotKey("TransferGoods", DoApplyTransferGoods);//商品调拨

            hotKey.RegisterHotKey("btnGetWeight", GetGoodsWeight);//获取称重商品重量

            hotKey.RegisterHotKey("btnGift", SwGiftStatus);//转换赠品状态

            hotKey.RegisterHotKey("datadown", DataDown);//数据下载

            hotKey.RegisterHotKey("btnBillDescription", InputBillDescription);//单据备注

            hotKey.RegisterHotKey("btnDetailComment", InputDetailComment);//商品备注

            hotKey.RegisterHotKey("btnDeposit", Deposit);//押金

            hotKey.RegisterHotKey("btnDepositGet", DepositGet);//押金找领

            hotKey.RegisterHotKey("btnDepositSearch", DepositSearch);//押金查询

            // Keys.Subtract and Keys.Add are the numeric keypad minus and plus keys, so Ctrl with
            // those keys lowers or raises the quantity by one.
            hotKey.Register(Keys.Control, Keys.Subtract, SubOneQty);
            hotKey.Register(Keys.Control, Keys.Add, AddOneQty);

            hotKey.RegisterHotKey("SwitchStock", SwitchStock);//切换仓库
            hotKey.RegisterHotKey("SwitchKh", SwitchBType);//切换客户

            hotKey.RegisterHotKey("btnGg", ShowGG);//广告

            hotKey.RegisterHotKey("btnCouponInput", CouponOperator.InputCouponCode);//录入提货券号码
            hotKey.RegisterHotKey("btnCouponOutStock", CouponOperator.ShowCouponOutStock);//提货券出库
            hotKey.RegisterHotKey("btnCouponBackStock", CouponOperator.ShowCouponBackStock);//提货券退货
            hotKey.RegisterHotKey("btnCouponReportQuery", CouponOperator.ShowCouponReportQuery);//提货券明细表查询

            hotKey.RegisterHotKey("btnVipCentToMoney", DoVipCentToMoney);//会员卡积分转储值
            hotKey.RegisterHotKey("btnVipCentToMoneyQuery", DoVipCentToMoneyReport);//会员卡积分转储值报表查询
            hotKey.RegisterHotKey("btnDeliveryApplyQuery", ToDeliveryApplyForm);//调货申请查询
            hotKey.RegisterHotKey("btnDeliveryCheckQuery", ToDeliveryCheckForm);//调货查询
            hotKey.RegisterHotKey("btnPtypeDeliveryStat", ToPtypeDeliveryStatForm);//商品调货汇总表

            hotKey.RegisterHotKey("btnModifySerial",ModifySerial_Click);//更换序列号

            hotKey.RegisterHotKey("btnPosPeripheral", ToPosPeripheral);
            hotKey.RegisterHotKey("btnVipCardSet", ToVipCardSet);
            hotKey.RegisterHotKey("btnElecScaleConfig", ToElecScaleConfig);
            hotKey.RegisterHotKey("btnElectronicScale", ToElectronicScale);

            hotKey.Register(Keys.Alt, Keys.Oemtilde, MaxMin);

            RetailHelper retailHelper = new RetailHelper(this);
            // The same RetailHelper instance serves the arrow keys here and the control events,
            // exception display and cleanup calls below.
            hotKey.RegisterHotKey(new Keys[] { Keys.Up, Keys.Down, Keys.Left, Keys.Right }, retailHelper.SelectProductRow);//使用方向键控制是否对grid数据进行干预

            // Lets the hot key dispatcher start a fresh bill through NewBill.
            hotKey.RefreshForm = NewBill;

            // Binds Tab to an empty action, so a Tab press handled by hotKey runs nothing.
            hotKey.RegisterHotKey(Keys.Tab, () => { });

            // Control events are hooked before InitBill and NewBill, so handlers are in place when
            // the first bill is set up.
            retailHelper.RegisterControlEvent();
            InitBill();
            NewBill();
            retailHelper.ShowExceptionData();
            retailHelper.DelDataClearMsg();
            // Publishes this form through the shared RetailVar state for code that needs the
            // active billing form.
            RetailVar.TargetForm = this;
            // Focus is set again after bill setup, which may move focus away from the input box.
            txbInput.Focus();
            // This title format is repeated in SwitchStock and SwitchBType, which rebuild it after
            // a change.
            this.Text = "当前仓库：" + PosBLL.PosConfigInfo.KFullName + "    当前客户：" + PosBLL.PosConfigInfo.bfullname;
            MemoryCleanTimer = new System.Windows.Forms.Timer();
            MemoryCleanTimer.Tick += new EventHandler((s, e) => ClearMemory());
            // 60000 ms means ClearMemory runs once a minute; it returns early unless memory use
            // passes its threshold.
            MemoryCleanTimer.Interval = 60000;
            MemoryCleanTimer.Start();
            // Places the clock label 300 pixels from the right screen edge, for example at 1620 on
            // a 1920-pixel-wide screen.
            LblDateTime.Left = Screen.PrimaryScreen.Bounds.Width - 300;
            ShowDatetimeTimer = new System.Windows.Forms.Timer();
            ShowDatetimeTimer.Tick += new EventHandler((s, e) => ShowDateTimeNow());
            ShowDatetimeTimer.Interval = 1000;
            ShowDatetimeTimer.Start();
            sw = new Stopwatch();
        }

        private void ShowDateTimeNow()
        {
            // Month and day are not zero-padded, and the weekday name follows the current culture.
            this.LblDateTime.Text = DateTime.Now.Year + "年" + DateTime.Now.Month + "月" + DateTime.Now.Day + "日 " + DateTime.Now.ToLongTimeString() + " "
+ System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(System.DateTime.Now.DayOfWeek);
        }

        private void SetTimerToCheckIsOnline(int s)
        {
            // The timer is a local that is never stored in a field, so it keeps ticking for the
            // life of the form and cannot be stopped from elsewhere.
            System.Windows.Forms.Timer TimerOne = new System.Windows.Forms.Timer();
            TimerOne.Tick += new EventHandler((a, b) => this.CheckIsOnline());
            TimerOne.Interval = s;//单位毫秒
            TimerOne.Start();
        }

        public static void ClearMemory()
        {
            // The threshold is 200 × 1024 × 1024 = 209,715,200 bytes of paged memory; below it, no
            // collection is forced.
            if (Process.GetCurrentProcess().PagedMemorySize64 < 200 * 1024 * 1024)
            {
                return;
            }
            // Forces a full generation-2 collection, then waits for finalizers so objects they
            // release can be reclaimed on the next collection.
            GC.Collect(2);
            GC.WaitForPendingFinalizers();
        }

        private void CheckIsOnline()
        {
            // Any status other than Online is shown as stand-alone mode.
            if (AppUtils.NetWork.SystemNetWorkStatus == Calmebex.Enums.NetWorkStatus.Online)
            {
                lblStatus.Text = "联机CO";
            }
            else
            {
                lblStatus.Text = "单机CO";
            }
        }

        /// <summary>
        /// 转储值
        /// </summary>
        private void DoVipCentToMoney()
        {
            // Conversion is refused in stand-alone mode before any permission prompt is shown.
            if (AppUtils.NetWork.SystemNetWorkStatus != Calmebex.Enums.NetWorkStatus.Online)
            {
                this.lblTip.Text = "单机状态下不能进行积分转储值操作！";
                return;
            }
            // Authority is called only when the cached limit flag is false, because &&
            // short-circuits; this lets a second operator grant the right on demand.
            if (!UIHelper.Limit.LIMIT_POS_JFTOSTORED && !Authority(UIHelper.OperatorLimit.LIMIT_POS_JFTOSTORED))
            {
                UIHelper.MainFormMessager.ShowTips("您没有积分转储值的权限，请确认后再试！");
                return;
            }
            // A card already loaded on the bill must be cleared first; choosing No leaves
            // everything as it was and opens nothing.
            if (RetailVar.VipCardId > 0)
            {
                if (MessageBoxForm.ExtMessageBox.Show("当前开单界面存在会员卡信息，如果继续操作将导致会员卡信息和当前单据数据异常，是否继续？如果继续，系统将清除当前开单界面上的会员卡信息，请慎重操作！！！", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    lblVipCardInfo.Text = string.Empty;
                    VipCardCode.Text = string.Empty;
                    lblcZyeMoney.Text = string.Empty;
                    BeforeCent.Text = string.Empty;
                    // -1 makes the VipCardId > 0 check fail afterwards, so later code treats the
                    // bill as having no member card.
                    RetailVar.VipCardId = -1;
                    RetailVar.VipCardTypeId = 0;
                    RetailVar.VipCardIsCz = false;  //是否储值卡
                    RetailVar.VipCardIsJf = false;  //是否积分卡
                    RetailVar.VipBeforeMoney = 0;//转储值前储值余额
                    RetailVar.VipCardName = "";
                }
                else return;
            }
            VipCentToMoney vipCent = new VipCentToMoney();
            vipCent.ShowDialog();
        }

        /// <summary>
        /// 积分转储值报表查询
        /// </summary>
        private void DoVipCentToMoneyReport()
        {
            // Only the cached limit flag is checked here, with no Authority fallback and no online
            // check.
            if (!UIHelper.Limit.LIMIT_POS_JFTOSTORED_REPORT)
            {
                UIHelper.MainFormMessager.ShowTips("您没有积分转储值查询的权限，请确认后再试！");
                return;
            }
            VipCentToMoneyReport vipCentReport = new VipCentToMoneyReport();
            vipCentReport.ShowDialog();
        }

        /// <summary>
        /// 切换仓库
        /// </summary>
        private void SwitchStock()
        {
            // Silent return on refusal; any message is left to Authority.
            if (!UIHelper.Limit.LIMIT_POS_CHANGESTOCK && !Authority(UIHelper.OperatorLimit.LIMIT_POS_CHANGESTOCK))
            {
                return;
            }
            // Only allowed while the bill is in the Wait state, so items already on a bill are
            // never moved to a new stock.
            if (RetailVar.RetailCurrState != Calmebex.Enums.RetailState.Wait)
            {
                UIHelper.MainFormMessager.ShowTips("只能在空单状态下切换仓库！");
                return;
            }
            SwStock td = new SwStock();
            td.ShowDialog();
            if (td.DialogResult == DialogResult.OK)
            {
                // Config changes only on OK with a selected stock; Cancel keeps the current stock
                // but still refreshes the title.
                if (td.TargetStock != null)
                {
                    PosBLL.PosConfigInfo.KID = td.TargetStock.kid;
                    PosBLL.PosConfigInfo.KUserCode = td.TargetStock.usercode;
                    PosBLL.PosConfigInfo.KFullName = td.TargetStock.fullname;
                }
            }

            this.Text = "当前仓库：" + PosBLL.PosConfigInfo.KFullName + "    当前客户：" + PosBLL.PosConfigInfo.bfullname;
            // Forms shown with ShowDialog are not disposed on close, so the dialog is disposed
            // here after its result has been read.
            td.Dispose();
        }

        /// <summary>
        /// 切换客户
        /// </summary>
        private void SwitchBType()
        {
            if (!UIHelper.Limit.LIMIT_POS_CHANGECUSTOMER && !Authority(UIHelper.OperatorLimit.LIMIT_POS_CHANGECUSTOMER))
            {
                return;
            }
            // As with stock, the customer can change only in the Wait state.
            if (RetailVar.RetailCurrState != Calmebex.Enums.RetailState.Wait)
            {
                UIHelper.MainFormMessager.ShowTips("只能在空单状态下切换客户！");
                return;
            }
            SwBType td = new SwBType();
            td.ShowDialog();
            if (td.DialogResult == DialogResult.OK)
            {
                if (td.TargetBType != null)
                {
                    // Only the customer id and full name are updated.
                    PosBLL.PosConfigInfo.BID = td.TargetBType.bid;
                    PosBLL.PosConfigInfo.bfullname = td.TargetBType.fullname;
                }
            }
            this.Text = "当前仓库：" + PosBLL.PosConfigInfo.KFullName + "    当前客户：" + PosBLL.PosConfigInfo.bfullname;
            td.Dispose();
        }

        private void RegisterPtypeHotKey()
        {
            DataTable dt = PosBLL.ShortCutManager.GetPtypeShortCutConfig();
            if (dt == null || dt.Rows.Count == 0)
                return;
            foreach (DataRow row in dt.Rows)
            {
                // A null or DBNull value both end up as an empty string, and such rows are
                // skipped.
                string keys = (row["ShortCut"] ?? "").ToString();
                if (string.IsNullOrEmpty(keys))
                    continue;
                // "F5" gives one part, registered with no modifier; "<modifier>+F5" gives two, the
                // first parsed as a KeyModifiers name and the second as a Keys name, both
                // case-insensitive. An unrecognized name makes Enum.Parse throw out of the
                // constructor.
                string[] keysStrs = keys.Split('+');
                KeyDownField field = new KeyDownField();
                if (keysStrs.Length <= 1)
                {
                    field.Modifier = 0;
                    field.DisplayKey = keysStrs[0];
                    field.KeyCode = (Keys)Enum.Parse(typeof(Keys), keysStrs[0], true);
                }
                else if (keysStrs.Length == 2)
                {
                    field.Modifier = Convert.ToInt32((((Calmebex.Enums.KeyModifiers)Enum.Parse(typeof(Calmebex.Enums.KeyModifiers), keysStrs[0], true))));
                    field.AllDisplayKeys = keys;
                    Keys nKeys = (Keys)Enum.Parse(typeof(Keys), keysStrs[1], true);
                    field.DisplayKey = keysStrs[1];
                    field.KeyCode = nKeys;
                }
                // Every configured row is bound to the same DoPtypeSelect handler.
                hotKey.RegisterCombineHotKey(field, DoPtypeSelect);
            }
        }

        private void SetHeaderShowMode()
        {
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            // On screens 1000 pixels wide or less, the layout columns size to their content and
            // the grid columns fill the width.
            if (rect.Width <= 1000)
            {
                foreach (ColumnStyle col in this.tableLayoutPanelPos1.ColumnStyles)
                {
                    col.SizeType = SizeType.AutoSize;

                }
                this.dgvMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                this.dgvMain.AutoSize = true;
            }
        }

        private void SetFormButtonVisible()
        {
        }

        private void SetGridColumnVisible()
        {
            System.Data.DataTable colVisible = PosBLL.PosConfigInfo.GetPosColumnConfig();
            // A column is shown only if the config table has a row with its label and Display=1;
            // with no such row it is hidden.
            this.dgvMain.Columns["fullname"].Visible = colVisible.Select("ColumnName='商品名称' and Display=1").Length > 0;
            this.dgvMain.Columns["qty"].Visible = colVisible.Select("ColumnName='数量' and Display=1").Length > 0;
            this.dgvMain.Columns["total"].Visible = colVisible.Select("ColumnName='金额' and Display=1").Length > 0;
            this.dgvMain.Columns["price"].Visible = colVisible.Select("ColumnName='售价' and Display=1").Length > 0;
            this.dgvMain.Columns["retailprice"].Visible = colVisible.Select("ColumnName='原价' and Display=1").Length > 0;
            // From here some columns also need a system cache flag; for example, batch number
            // shows only when its config row has Display=1 and ifusegoodsnumber is true.
            this.dgvMain.Columns["itemname"].Visible = colVisible.Select("ColumnName='自由项' and Display=1").Length > 0 && PosBLL.SysDataCache.IsFreeItem;
            this.dgvMain.Columns["goodsnumber"].Visible = colVisible.Select("ColumnName='批号' and Display=1").Length > 0 && PosBLL.SysDataCache.ifusegoodsnumber;
            this.dgvMain.Columns["validdate"].Visible = colVisible.Select("ColumnName='有效期' and Display=1").Length > 0 && PosBLL.SysDataCache.ifusevaliddate;
            this.dgvMain.Columns["producedate"].Visible = colVisible.Select("ColumnName='生产日期' and Display=1").Length > 0 && PosBLL.SysDataCache.ifuseproducedate;
            this.dgvMain.Columns["serial"].Visible = colVisible.Select("ColumnName='序列号' and Display=1").Length > 0 && PosBLL.SysDataCache.mngserial;
            this.dgvMain.Columns["discount"].Visible = colVisible.Select("ColumnName='折扣' and Display=1").Length > 0;
            this.dgvMain.Columns["standard"].Visible = colVisible.Select("ColumnName='规格' and Display=1").Length > 0;
            this.dgvMain.Columns["barcode"].Visible = colVisible.Select("ColumnName='条码' and Display=1").Length > 0;
            this.dgvMain.Columns["saleefullname"].Visible = colVisible.Select("ColumnName='业务员' and Display=1").Length > 0;
            this.dgvMain.Columns["showpromoname"].Visible = colVisible.Select("ColumnName='促销' and Display=1").Length > 0;
            this.dgvMain.Columns["type"].Visible = colVisible.Select("ColumnName='型号' and Display=1").Length > 0;
            this.dgvMain.Columns["showgift"].Visible = colVisible.Select("ColumnName='赠品' and Display=1").Length > 0;
        }

        private void SetStyle()
        {
            // Calls the base two-argument SetStyle; painting everything in WM_PAINT with a double
            // buffer avoids flicker on this full-screen form.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // Applies the style bits set above to the existing window.
            this.UpdateStyles();
        }

        private void HotKeyInstance()
        {
            // The dispatcher is bound to this form; both flags are set before InitializeInvoke
            // runs.
            hotKey = new RetailHotKey(this);
            hotKey.IsCancelAltF4 = true;
            hotKey.IsTabInvalid = true;
            hotKey.InitializeInvoke();
        }
    }
}
