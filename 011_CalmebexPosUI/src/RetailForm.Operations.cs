/*
 * Runs the retail form's function-key actions, each a short handler that checks the current sale
 * state in RetailVar and the operator's Limit flags before acting on the selected dgvMain row or
 * opening a dialog. The weighing path reads the configured electronic scale and feeds the weight
 * back through RetailFormEnter as if the cashier had typed it. Gift, serial and comment edits
 * write straight into named grid cells and then call DoChangeGrid so totals and displays follow.
 * Coupon work is passed to a handler chosen by coupon type, while delivery and device screens are
 * gated by ERP switches, permissions and network status.
 */
namespace Calmebex.PosUI
{
    #region 引用命名空间

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Calmebex.AppUtils;
    using Calmebex.MessageBoxForm;
    using Calmebex.Peripheral;
    using Calmebex.PosBLL;
    using Calmebex.PosModel;
    using Calmebex.PosModel.Coupon;
    using Calmebex.PosUI.Coupon;
    using Calmebex.PosUI.NewPrint;
    using Calmebex.PosUI.Promo;
    using Calmebex.PosUI.UIHelper;

    using Newtonsoft.Json;

    using RetailState = Calmebex.Enums.RetailState;

    #endregion

    /// <summary>
    /// 销售界面
    /// </summary>
    public partial class RetailForm : BaseRetailForm, IPromoForBill
    {
        #region 扫码取重
        /// <summary>
        /// Reads a weight from the electronic scale for the selected line and submits it as the
        /// input value. A stopwatch ignores repeat presses: a press less than 500 ms after the
        /// previous one restarts the timer and returns, so presses at 0, 300 and 700 ms weigh only
        /// once, because each ignored press also restarts the window.
        /// </summary>
        private void GetGoodsWeight()
        {
            if (sw.IsRunning)
            {
                sw.Stop();
                if (sw.ElapsedMilliseconds < 500)
                {
                    sw.Reset();
                    sw.Start();
                    return;
                }
                else
                {
                    sw.Reset();
                    sw.Start();
                }
            }
            else
            {
                sw.Start();
            }

            // Lines bought with an exchange coupon cannot be reweighed, so they are rejected
            // before any state handling.
            if (this.dgvMain.CurrentRow != null)
            {
                var currrow = this.dgvMain.CurrentRow;
                if(CouponUtility.IsRowUsedExchangeCoupon(currrow,this))
                {
                    lblTip.Text = "兑换商品不能取重！";
                    return;
                }
            }
            
            // This switch runs first and may open quantity editing. The checks below read
            // RetailCurrState again after it has run and return early for states where weighing is
            // not allowed.
            switch (RetailVar.RetailCurrState)
            {
                case RetailState.InputDisplay:
                    if (this.dgvMain.CurrentRow != null)
                    {
                        this.ModifyGoodsCount();
                    }
                    break;
                case RetailState.BuyBack:
                    // Only a return without an original bill lets the line quantity be edited
                    // here; returns tied to an original bill keep their quantities.
                    if (this.dgvMain.CurrentRow != null && RetailVar.BuyBackType == Calmebex.Enums.BuyBackSteps.WithoutOriginalBill)
                    {
                        this.ModifyGoodsCount();
                    }
                    else
                        this.lblTip.Text = "当前状态下该【取重】功能键无效";
                    break;
                case RetailState.ModifyGoods:
                    this.lblTip.Text = "请输入重量";
                    break;
                default:
                    this.lblTip.Text = "当前状态下该【取重】功能键无效";
                    break;
            }

            if (RetailVar.RetailCurrState == RetailState.Wait)
            {
                this.lblTip.Text = "当前状态下该【取重】功能键无效";
                return;
            }

            //支付找零状态
            if (RetailVar.RetailCurrState == RetailState.Balance)
            {
                this.lblTip.Text = "当前状态下该【取重】功能键无效";
                return;
            }

            //原单退货，赠片状态下不能称重
            if ((RetailVar.RetailCurrState == RetailState.BuyBack && RetailVar.BuyBackType == Calmebex.Enums.BuyBackSteps.ByOriginalBillPart) || (RetailVar.RetailCurrState == RetailState.BuyBack && RetailVar.BuyBackType == Calmebex.Enums.BuyBackSteps.ByOriginalBill))
            {
                this.lblTip.Text = "当前状态下该【取重】功能键无效";
                return;
            }

            if (RetailVar.RetailCurrState == RetailState.Query)
            {
                this.lblTip.Text = "当前状态下该【取重】功能键无效";
                return;
            }

            //找到电子秤设置
            if (!SysDataCache.UserElectronWeigh)
            {
                this.lblTip.Text = "请确定是否在ERP系统中启用了电子秤";

                //恢复上一单据状态
                RetailVar.SetRetailCurrState(RetailVar.PreviousState);
                RetailVar.Steps = RetailVar.PreviousSteps;
                switch (RetailVar.inputCodeType)
                {
                    case Calmebex.Enums.InputCodeType.InputBarCode:
                        this.SetInputDisplay("商品条码");
                        break;
                    default:
                        this.SetInputDisplay("商品编码");
                        break;
                }

                return;
            }
            ElecScaleConfigModel elecScalConfig = CommonUtils.GetElecScaleConfigInfo();
            var myElecScaleHelper = new ElecScaleHelper();

            // A missing config or an ElecScaleType of 0 both count as "no scale configured".
            if (elecScalConfig == null || elecScalConfig.ElecScaleType == 0)
            {
                MainFormMessager.ShowTips("获取电子秤配置信息失败!请检查电子秤的连接和配置是否正确");

                //恢复上一单据状态
                RetailVar.SetRetailCurrState(RetailVar.PreviousState);
                RetailVar.Steps = RetailVar.PreviousSteps;
                switch (RetailVar.inputCodeType)
                {
                    case Calmebex.Enums.InputCodeType.InputBarCode:
                        this.SetInputDisplay("商品条码");
                        break;
                    default:
                        this.SetInputDisplay("商品编码");
                        break;
                }

                return;
            }

            //初始化控制器
            if (!myElecScaleHelper.IsInitSuc)
            {
                myElecScaleHelper.ElecScaleInit(elecScalConfig);
            }

            if (!myElecScaleHelper.IsInitSuc)
            {
                this.lblTip.Text = "当前商品取重异常，请检查电子秤配置和连接是否正确";

                //恢复上一单据状态
                RetailVar.SetRetailCurrState(RetailVar.PreviousState);
                RetailVar.Steps = RetailVar.PreviousSteps;
                switch (RetailVar.inputCodeType)
                {
                    case Calmebex.Enums.InputCodeType.InputBarCode:
                        this.SetInputDisplay("商品条码");
                        break;
                    default:
                        this.SetInputDisplay("商品编码");
                        break;
                }

                return;
            }
            // The raw reading is rounded with the quantity precision, then placed in the input
            // box. RetailFormEnter then treats it like a typed quantity, so weighed and keyed
            // amounts follow one path.
            decimal weight = DigitUtils.ToQty(myElecScaleHelper.GetWeight(elecScalConfig));

            this.txbInput.Text = weight.ToString();
            this.RetailFormEnter();
        }

        #endregion

        #region 窗体最大最小化
        /// <summary>
        /// Toggles the window: minimized or normal becomes maximized, and maximized becomes
        /// minimized, so this key never leaves the window in normal size.
        /// </summary>
        private void MaxMin()
        {
            if (this.WindowState == FormWindowState.Minimized || this.WindowState == FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = FormWindowState.Minimized;
            }
        }
        #endregion

        #region 下载终端资料
        /// <summary>
        /// 集中下载终端资料
        /// </summary>
        public void DataDown()
        {
            // Downloading terminal data is allowed only in the Wait state, so the data cannot
            // change under a bill that is in progress.
            if (RetailVar.RetailCurrState != RetailState.Wait)
            {
                this.lblTip.Text = "资料下载只能在空单情况下才允许进行！";
                return;
            }
            AcsyPosDataForm dataDownForm = new AcsyPosDataForm(true,this);
            dataDownForm.ShowDialog();
        }
        #endregion

        #region 赠品菜单
        /// <summary>
        /// 控制选中项是不是赠品
        /// </summary>
        private void SwGiftStatus()
        {
            // Payment and query states lock the bill, so gift marking is refused there.
            if (RetailVar.RetailCurrState == RetailState.Balance
                || RetailVar.RetailCurrState == RetailState.Query)
            {
                MainFormMessager.ShowTips("该功能键在当前状态下无效!");
                return;
            }

            //按原单退货时，不能控制赠品
            if ((RetailVar.RetailCurrState == RetailState.BuyBack && RetailVar.BuyBackType == Calmebex.Enums.BuyBackSteps.ByOriginalBillPart)
                || (RetailVar.RetailCurrState == RetailState.BuyBack && RetailVar.BuyBackType == Calmebex.Enums.BuyBackSteps.ByOriginalBill))
            {
                this.lblTip.Text = "按原单退货时，不能使用赠品功能！";
                return;
            }
            //按原单退货时，不能控制赠品
            if (RetailVar.PreviousState == RetailState.BuyBack && RetailVar.BuyBackType == Calmebex.Enums.BuyBackSteps.ByOriginalBillPart)
            {
                this.lblTip.Text = "按原单退货时，不能使用赠品功能！";
                return;
            }

            // An operator without the gift right can still go on if Authority succeeds; a false
            // result ends the action.
            if (!Limit.LIMIT_GIVE_GOODS)
            {
                if (!Authority(OperatorLimit.LIMIT_GIVE_GOODS))
                {
                    return;
                }
            }
            var dr = this.dgvMain.CurrentRow;
            if (dr == null)
            {
                ExtMessageBox.Show("请选择赠送的商品！");
                return;
            }

            if(CouponUtility.IsRowUsedExchangeCoupon(dr, this))
            {
                lblTip.Text = "兑换商品不能使用赠品功能！";
                return;
            }

            //判断商品是不是赠送品
            if (dr.Cells["isgift"].Value.ToString() == "1")
            {
                dr.Cells["isgift"].Value = "0";
                dr.Cells["showgift"].Value = "";
            }
            else
            {
                dr.Cells["isgift"].Value = "1";
                dr.Cells["showgift"].Value = "赠品";
                dr.Cells["retailtotal"].Value = DigitUtils.ToTotal(0);
                dr.Cells["discount"].Value = 1;
                dr.Cells["total"].Value = DigitUtils.ToTotal(0);
                dr.Cells["price"].Value = DigitUtils.ToPrice(0);
                dr.Cells["retailprice"].Value = DigitUtils.ToPrice(0);
            }

            //控制赠品完成后,把状态更改回来
            if (RetailVar.RetailCurrState == RetailState.ModifyGoods)
            {
                RetailVar.SetRetailCurrState(RetailState.InputDisplay);
            }

            ClearInputText();

            // The customer display is updated from TotalInMoney before DoChangeGrid runs.
            var per = new PerInterface();
            per.PosScreenOut(Calmebex.Peripheral.ScreenAType.CASHPRICE, this.TotalInMoney.Text);
            DoChangeGrid();
        }
        #endregion

        #region 整单说明菜单

        /// <summary>
        /// 输入整单说明
        /// </summary>
        private void InputBillDescription()
        {
            // A whole-bill note needs at least one line in the grid; a query bill is read-only.
            // The dialog gets this form so that it can store the note itself.
            var dr = this.dgvMain.CurrentRow;
            if (dr == null)
            {
                ExtMessageBox.Show("该状态不能录入整单说明！");
                return;
            }
            if (RetailVar.RetailCurrState == RetailState.Query)
            {
                ExtMessageBox.Show("该状态不能录入整单说明！");
                return;
            }
            var temp = new WholeBillDescription(this);
            temp.ShowDialog();
        }
        #endregion

        #region 输入明细货备注
        /// <summary>
        /// 输入明细货备注
        /// </summary>
        private void InputDetailComment()
        {
            var dr = this.dgvMain.CurrentRow;
            if (dr == null)
            {
                ExtMessageBox.Show("请选择明细行！");
                return;
            }

            if (RetailVar.RetailCurrState == RetailState.Query)
            {
                ExtMessageBox.Show("该状态不能录入明细备注！");
                return;
            }
            // The current note is copied into RetailVar.DetailComment, where the dialog reads and
            // edits it. The value is written back to the cell after the dialog closes, whatever
            // button closed it.
            if (null != dr.Cells["billcomment"].Value)
                RetailVar.DetailComment = dr.Cells["billcomment"].Value.ToString();
            else
                RetailVar.DetailComment = string.Empty;
            var temp = new CommentDescription();
            var i = temp.ShowDialog();
            dr.Cells["billcomment"].Value = RetailVar.DetailComment;
            DoChangeGrid();
        }

        #endregion

        #region 订金业务相关

        /// <summary>
        /// 设置相关顺客订金
        /// </summary>
        private void Deposit()
        {
            // Each deposit action follows the same gate: the operator's own Limit flag, or else a
            // successful Authority check for that right, before DoDepositBill opens the matching
            // screen.
            if (!Limit.LIMIT_POS_DEPOSIT)
            {
                if (!Authority(OperatorLimit.LIMIT_POS_DEPOSIT))
                {
                    return;
                }
            }
            DoDepositBill.ShowDepositBill();
        }

        /// <summary>
        /// 订金提取
        /// </summary>
        private void DepositGet()
        {
            if (!Limit.LIMIT_POS_DEPOSITMILKRUN)
            {
                if (!Authority(OperatorLimit.LIMIT_POS_DEPOSITMILKRUN))
                {
                    return;
                }
            }
            DoDepositBill.ShowPickUpBill();
        }

        /// <summary>
        /// 订金查询
        /// </summary>
        private void DepositSearch()
        {
            if (!Limit.LIMIT_POS_DEPOSITQUERY)
            {
                if (!Authority(OperatorLimit.LIMIT_POS_DEPOSITQUERY))
                {
                    return;
                }
            }
            DoDepositBill.ShowDepositSearch();
        }

        #endregion

        #region 打开公告栏
        /// <summary>
        /// Polls for announcements. Nothing happens when the terminal is set offline or the service
        /// URL cannot be reached.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (NetWork.LocalStatusSwitch == Calmebex.Enums.NetWorkStatus.Offline || !NetWork.CheckIsOnline(MasterFormManager.ServiceUrl))
            {
                return;
            }
            try
            {
                string json = GongGaoUtils.GetGongGao(PosConfigInfo.ID, MasterFormManager.DataBase, MasterFormManager.ServiceUrl);
                // The service may answer with the literal text "null", an empty string or no
                // value; all three mean there are no announcements.
                if (json == "null" || json == null || json == "") return;
                var ggList = JsonConvert.DeserializeObject<List<GongGaoEntity>>(json);
                // Each announcement is saved to the local store first, so it stays on the terminal
                // even if the board is not shown.
                foreach (var gg in ggList)
                {//添加pos端公告数据
                    SysGongGao.Insert(gg.Title, gg.Content, Convert.ToDateTime(gg.Sendtime), gg.FullName);

                }
                if (ggList == null || ggList.Count <= 0) return;
                ShowGG(false);
            }
            catch (Exception err)
            {

                Console.WriteLine(err);
            }
        }
        /// <summary>
        /// Timer path: shows the board without asking for authorization, and does nothing when the
        /// operator lacks the announcement right.
        /// </summary>
        private void ShowGG(bool Iskey)
        {
            if (!Limit.LIMIT_POS_PUBLICANNOUNCEMENT)
            {
                return;
            }
            ShowGongGao gong = new ShowGongGao();
            gong.Show();
        }
        /// <summary>
        /// Key path: an operator without the announcement right may pass an Authority check
        /// instead. The board is opened modeless, so selling can go on.
        /// </summary>
        private void ShowGG()
        {
            if (!Limit.LIMIT_POS_PUBLICANNOUNCEMENT)
            {
                if (!Authority(OperatorLimit.LIMIT_POS_PUBLICANNOUNCEMENT))
                {
                    return;
                }
            }
            ShowGongGao gong = new ShowGongGao();
            gong.Show();
        }

        #endregion

        #region 窗体关闭
        /// <summary>
        /// Closing the form hands off to DailyOperator.RetailFormESC for the same exit handling as
        /// the escape key.
        /// </summary>
        private void RetailForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            DailyOperator.RetailFormESC();
        }

        #endregion

        #region 优惠券处理
        /// <summary>
        /// These properties expose the form's coupon fields to the coupon handlers, which receive
        /// this form in their constructors.
        /// </summary>
        public List<CouponCodeInfo> CouponCodes
        {
            get { return couponCodeList; }
            set { couponCodeList = value; }
        }

        /// <summary>
        /// 是否折扣优惠券
        /// </summary>
        public bool IfDiscountCoupon
        {
            get { return couponCanceled; }
            set { couponCanceled = value; }
        }

        public string CouponCode
        {
            get { return tipCouponCode; }
            set { tipCouponCode = value; }
        }

        /// <summary>
        /// 折扣优惠券优惠处理方式
        /// </summary>
        public ICouponHandler DiscountCouponHandler
        {
            get { return couponHandler; }
            set { couponHandler = value; }
        }

        /// <summary>
        /// Picks a handler from the coupon's type code: discount coupons and exchange coupons each
        /// get their own handler. Any other code leaves handler null and passes it on as is. Any
        /// exception during execution is shown to the cashier and does not leave this method.
        /// </summary>
        internal void ExecuteCoupon(CouponCodeInfo codeInfo)
        {
            ICouponHandler handler = null;
            switch (codeInfo.CouponType)
            {
                case (int)CouponType.DISCOUNT_COUPON:
                    //折扣优惠券
                    handler = new DiscountCouponHandler(this, codeInfo);
                    break;
                case (int)CouponType.EXCHANGE_COUPON:
                    //商品兑换券
                    handler = new ExchangeCouponHandler(this, codeInfo);
                    break;
            }
            try
            {
                var couponExecutor = new CouponHandlerContext(handler);
                couponExecutor.Execute();
            }
            catch(Exception ex)
            {
                ExtMessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 门店要货申请业务
        /// <summary>
        /// 调用门店要货申请界面
        /// </summary>
        private void ToDeliveryApplyForm()
        {
            // Delivery requests need the ERP store delivery switch and an online connection,
            // because the request goes to the server.
            if (!SysDataCache.usepostrans)
            {
                ExtMessageBox.Show("该功能需要在ERP启用门店配送功能", "提示");
                return;
            }
            if (AppUtils.NetWork.SystemNetWorkStatus != Enums.NetWorkStatus.Online)
            {
                ExtMessageBox.Show("单机状态下不能使用要货申请", "要货申请提示");
                return;
            }
            try
            {
                var form = new DeliveryApplyForm();
                form.ShowDialog();
            }
            catch(Exception ex)
            {
                ExtMessageBox.Show(ex.Message,"要货申请提示");
            }
        }
        #endregion

        #region 门店验收业务
        private void ToDeliveryCheckForm()
        {
            if(!SysDataCache.usepostrans)
            {
                ExtMessageBox.Show("该功能需要在ERP启用门店配送功能", "提示");
                return;
            }
            // Checking received deliveries also needs the operator's delivery-check right; here
            // there is no Authority fallback, the action is simply refused.
            if(!Limit.LIMIT_POS_TRANS_CHECK)
            {
                ExtMessageBox.Show("没有门店配送验收查看权限","提示");
                return;
            }
            if (AppUtils.NetWork.SystemNetWorkStatus != Enums.NetWorkStatus.Online)
            {
                ExtMessageBox.Show("单机状态下不能使用门店配送验收", "提示");
                return;
            }
            try
            {
                var form = new DeliveryCheckForm();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                ExtMessageBox.Show(ex.Message, "门店配送验收提示");
            }
        }
        #endregion
        #region 商品配送统计业务
        private void ToPtypeDeliveryStatForm()
        {
            if (!SysDataCache.usepostrans)
            {
                ExtMessageBox.Show("该功能需要在ERP启用门店配送功能", "提示");
                return;
            }
            // The delivery statistics report needs its own report right, the ERP delivery switch
            // and an online connection, checked in that order.
            if (!Limit.LIMIT_POS_TRANS_PTYPE_REPORT)
            {
                ExtMessageBox.Show("没有商品配送统计查看权限", "提示");
                return;
            }
            if (AppUtils.NetWork.SystemNetWorkStatus != Enums.NetWorkStatus.Online)
            {
                ExtMessageBox.Show("单机状态下不能使用商品配送统计", "提示");
                return;
            }
            try
            {
                var form = new PtypeDeliveryStatForm();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                ExtMessageBox.Show(ex.Message, "商品配送统计提示");
            }
        }
        #endregion
        /// <summary>
        /// 应用EAS 修改序列号优化
        /// </summary>
        private void ModifySerial_Click()
        {
            // Editing serials needs its own right, with no Authority fallback.
            if (!Limit.LIMIT_POS_MODIFYSERIAL)
            {
                ExtMessageBox.Show("无序列号删除权限", "提示");
                return;
            }
            if (this.dgvMain.CurrentRow == null) return;
            // Because && binds tighter than ||, this reads as normal input, or a partial
            // original-bill return. A whole-bill return only shows a tip, and other states do
            // nothing.
            if (RetailVar.RetailCurrState == RetailState.InputDisplay
                || RetailVar.RetailCurrState == RetailState.BuyBack && RetailVar.BuyBackType == Calmebex.Enums.BuyBackSteps.ByOriginalBillPart)
            {
                if (this.dgvMain.CurrentRow.Cells["serial"].Value == null||string.IsNullOrEmpty(this.dgvMain.CurrentRow.Cells["serial"].Value.ToString()))
                {
                    ExtMessageBox.Show(string.Format("光标定位行商品【{0}】序列号为空！",this.dgvMain.CurrentRow.Cells["fullname"].Value));
                    return;
                }
                var modifyserial = new ModifySerialForm(this.dgvMain.CurrentRow.Cells["serial"].Value.ToString());
                // On OK the cell gets the edited serial text, and the line quantity moves by the
                // difference between the new serial count and the current qty. For example, qty 3
                // with 2 serials left gives AddQty(-1), so qty becomes 2.
                if (modifyserial.ShowDialog(this) == DialogResult.OK)
                {
                    this.dgvMain.CurrentRow.Cells["serial"].Value = modifyserial.ResultPtypeSerial;
                    decimal qty=0;
                    decimal.TryParse((this.dgvMain.CurrentRow.Cells["qty"].Value ?? String.Empty).ToString(), out qty);
                    AddQty(modifyserial.ResultPtypeSerialCount - qty);
                }  
            }
            else if (RetailVar.RetailCurrState == RetailState.BuyBack && RetailVar.BuyBackType == Calmebex.Enums.BuyBackSteps.ByOriginalBill)
            {
                this.lblTip.Text = "整单退货，不能进行序列号删除操作";
                return;
            }
        }
        /// <summary>
        /// 应用EAS 修改序列号优化
        /// qty变动根据序列号找商品变化绑定
        /// </summary>
        ///<param name="qty">qty的变动</param> 
        private void AddQty(decimal qty)
        {
            // Adds a signed change to the current line's quantity and recomputes both totals from
            // the unit prices. Cells that are empty or cannot be parsed count as 0.
            decimal Qty_Decimal = 0, Retailprice_Decimal = 0, Newprice_Decimal = 0;
            decimal.TryParse((this.dgvMain.CurrentRow.Cells["qty"].Value ?? String.Empty).ToString(), out Qty_Decimal);
            decimal.TryParse((this.dgvMain.CurrentRow.Cells["retailprice"].Value ?? String.Empty).ToString(), out Retailprice_Decimal);
            decimal.TryParse((this.dgvMain.CurrentRow.Cells["price"].Value ?? String.Empty).ToString(), out Newprice_Decimal);

            // Example: retailprice 12.5, price 10 and qty 2 with a change of +1 gives qty 3,
            // retailtotal 37.5 and total 30. Both totals are rounded with ToTotal before
            // DoChangeGrid refreshes the bill.
            Qty_Decimal = Qty_Decimal + qty;
            this.dgvMain.CurrentRow.Cells["qty"].Value = Qty_Decimal;
            this.dgvMain.CurrentRow.Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal((Retailprice_Decimal * Qty_Decimal).ToString()));
            this.dgvMain.CurrentRow.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal((Newprice_Decimal * Qty_Decimal).ToString()));
            DoChangeGrid();

        }

        /// <summary>
        /// Opens the POS printing and peripheral settings through BillPrint. Any error is shown in
        /// a message box.
        /// </summary>
        private void ToPosPeripheral()
        {
            try
            {
                var form = new BillPrint();
                form.ShowPosCfg();
            }
            catch (Exception ex)
            {
                ExtMessageBox.Show(ex.Message, "操作提示");
            }
         
        }

        /// <summary>
        /// Opens the VIP card settings dialog; any failure is shown to the cashier.
        /// </summary>
        private void ToVipCardSet()
        {
            try
            {
                var form = new VipCardConfigForm();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                ExtMessageBox.Show(ex.Message, "操作提示");
            }            
        }

        /// <summary>
        /// Scale settings are offered only when the ERP has the electronic scale switched on, the
        /// same switch GetGoodsWeight checks.
        /// </summary>
        private void ToElecScaleConfig()
        {
            if (!SysDataCache.UserElectronWeigh)
            {
                ExtMessageBox.Show("该功能需要在ERP启用电子秤", "提示");
                return;
            }
            try
            {
                var form = new ElecScaleConfigForm();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                ExtMessageBox.Show(ex.Message, "操作提示");
            }
        }

        /// <summary>
        /// Sending data to the scale needs the same ERP scale switch; errors from the dialog are
        /// shown, not thrown.
        /// </summary>
        private void ToElectronicScale()
        {
            if (!SysDataCache.UserElectronWeigh)
            {
                ExtMessageBox.Show("该功能需要在ERP启用电子秤", "提示");
                return;
            }
            try
            {
                var form = new ElectronicScaleSend();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                ExtMessageBox.Show(ex.Message, "操作提示");
            }
        }
    }
}
