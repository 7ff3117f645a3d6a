/*
 * Command handlers for the retail sales form: toolbar buttons and menu items call Execute or Do
 * methods. Most of these first call DoBanlancedRefresh, check a permission flag on UIHelper.Limit
 * and the shared RetailVar.RetailCurrState, and report a refusal only as text in lblTip. Allowed
 * commands open a modal dialog and then call DoChangeGrid to rebind the bill grid. The form also
 * serves as the IPromoForBill that PromoForBillRun works against: it validates the rows, builds
 * the promotion parameters, saves a pre-promotion snapshot before the rule runs and reloads that
 * snapshot on rollback. The bill rows in dgvMain and the static RetailVar fields are state shared
 * by nearly every method here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.Peripheral;
using Calmebex.PosModel;
using Calmebex.PosUI.UIHelper;
using Calmebex.Enums;
using Calmebex.AppUtils.Logging;
using Calmebex.PosModel.Selector;
using Calmebex.PosUI.Promo;
using ZalneVio.Controls;
using Calmebex.PosUI.Coupon;
using Calmebex.PosUI.PicManager;
using Calmebex.AppUtils.Hook;


namespace Calmebex.PosUI
{
    public partial class RetailForm : BaseRetailForm, IPromoForBill
    {

        #region ★日结


        /// <summary>
        /// 交易查询
        /// </summary>
        private void RetailFormQueryTransaction()
        {
            // The permission is checked before the sale state. A refusal only changes the tip text
            // and opens no message box.
            if (!UIHelper.Limit.LIMIT_NPOS_BUSINESSEARCH)
            {
                lblTip.Text = "无权限进行交易查询操作";
                return;
            }

            // Both Wait and Query are accepted here, while day end, day-end deletion and day-end
            // detail query accept only Wait.
            if (RetailVar.RetailCurrState != RetailState.Wait && RetailVar.RetailCurrState != RetailState.Query)
            {
                lblTip.Text = "未销售状态才能使用【交易查询】功能！";
                return;
            }

            // The dialog receives this form. After it closes, DoChangeGrid rebinds the bill grid.
            TranQuery salequery = new TranQuery(this);
            salequery.ShowDialog();
            this.DoChangeGrid();
        }
        /// <summary>
        /// 打印上一单
        /// </summary>
        private void PrintLastBill()
        {
            if (!UIHelper.Limit.LIMIT_NPOS_UPBILLPRINT)   //授权
            {
                lblTip.Text = "无权限进行打印上一单操作";
                return;
            }

            // The last bill is looked up by the current user's EID as a string, and a
            // PosBillNumberID of 0 is treated as no bill found.
            BillIndex billindex = TranQueryManager.GetLastBillInfo(UserInfo.EID.ToString());

            if (billindex.PosBillNumberID == 0)
            {
                lblTip.Text = "没有找到上一单信息！";
                return;
            }
            //打印小票
            PrintBill.PrintAginFlag = "重打";
            PrintBill.PrintSaleBill(billindex, false);

        }

        private void btnDayEnd_Click(object sender, EventArgs e)
        {
            ExecuteDayEnd();
        }

        private void ExecuteDayEnd()
        {
            // The refresh runs before the permission and state checks, so it happens even when the
            // command is then refused.
            DoBanlancedRefresh();

            if (!UIHelper.Limit.LIMIT_NPOS_ALLOWDAYACCOUNT)
            {
                lblTip.Text = "无权限进行日结操作";
                return;
            }

            // Day end is allowed only from Wait, the state with no bill in progress.
            if (!(RetailState.Wait == RetailVar.RetailCurrState))
            {
                lblTip.Text = "当前状态下不允许执行【日结】操作!";
                return;
            }
            DayBalances daybalances = new DayBalances();
            daybalances.ShowDialog();
            DoChangeGrid();
        }

        private void btnBillDiscount_Click(object sender, EventArgs e)
        {
            DoBanlancedRefresh();
            // The discount arithmetic itself lives in UIHelper.Calculator, and this handler only
            // refreshes first.
            UIHelper.Calculator.BillDiscountCalac();
        }

        private void btnSingleDiscount_Click(object sender, EventArgs e)
        {
            DoBanlancedRefresh();

            UIHelper.Calculator.SingleDiscountCalac();

        }

        private void RetailForm_Load(object sender, EventArgs e)
        {
            // The secondary display is opened when either advertising pictures or product pictures
            // are enabled, and it requests monitor index 1.
            if (PosConfigInfo.displayadvpic || PosConfigInfo.displayptypepic)
            {//开启广告图片或是商品图片播放
                showOnMonitor(1);
            }
            // The login-stage clock handler is detached and the sales-stage handler attached, so
            // from here on a system time change reaches DailyOperator.SystemEvents_TimeChanged.
            Microsoft.Win32.SystemEvents.TimeChanged -= DailyOperator.SystemEventsLogin_TimeChanged;
            Microsoft.Win32.SystemEvents.TimeChanged += DailyOperator.SystemEvents_TimeChanged; ;
            #region 开启数据备份客户端

            // Any running backup process is killed before a new one is started. As a result, each
            // form load leaves one instance that this form started.
            Process[] myprocess = Process.GetProcessesByName("PosBackUpDataApplication");
            foreach (Process p in myprocess)
            {
                if (p.ProcessName == "PosBackUpDataApplication")
                {
                    p.Kill();
                }
            }
            try
            {
                // A start failure is only logged with its stack trace, and the form load carries
                // on.
                Process.Start("PosBackUpDataApplication.exe");
            }
            catch (Exception ex)
            {
                Log.Error("启动PosBackUpDataApplication.exe失败，错误信息:" + ex.StackTrace);
            }
            #endregion
        }

        private void showOnMonitor(int showOnMonitor)
        {
            // The picture form is stored in the showinfo field, and each call creates a new
            // instance.
            showinfo = new ShowPicInfo(this); //实例化第一个show2Form2
            Screen[] sc;
            sc = Screen.AllScreens;  //获取全部监视器对象
            // The requested monitor index falls back to 0, the primary screen, when it is out of
            // range. With a single monitor, Screen.AllScreens.Length is 1, so the requested index
            // 1 becomes 0.
            if (showOnMonitor >= sc.Length)  //showOnMonitor是自己设定的监视器，如果监视器数目小于该值，执行if          
            {
                showOnMonitor = 0; 	                 //返回主监视器
            }
            // WinForms only honours Location when StartPosition is Manual, so this must be set
            // before the form is placed at the chosen screen's top-left corner.
            showinfo.StartPosition = FormStartPosition.Manual;//设置Form3窗口为手动模式      
            showinfo.Location = new System.Drawing.Point(sc[showOnMonitor].Bounds.Left, sc[showOnMonitor].Bounds.Top); //指定界面显示的位置
            showinfo.WindowState = FormWindowState.Normal;   //设置Form3的窗口状态:普通窗口 
            showinfo.WindowState = FormWindowState.Maximized;//设置Form3的窗口状态:最大化  开始这一行应该是多余的
            showinfo.Show();


        }

        private void dgvMain_SummaryValueChanged(object sender, ZalneVio.Controls.SummaryValueEventArgs e)
        {
            // The grid raises this event once per summary column. The column name decides which
            // label is updated, and each value is formatted with two decimals after DigitUtils
            // rounding.
            if (e.SummaryColumnsName == "retailtotal")
            {
                TotalMoney.Text = DigitUtils.ToTotal(e.SummaryTotalValue).ToString("0.00");
            }
            if (e.SummaryColumnsName == "total")
            {
                TotalInMoney.Text = DigitUtils.ToTotal(e.SummaryTotalValue).ToString("0.00");
            }
            if (e.SummaryColumnsName == "qty")
            {
                lblTotalQty.Text = DigitUtils.ToQty(e.SummaryTotalValue).ToString("0.00");
            }

            // The pre-money calculation is rerun after every summary change, whichever column
            // changed.
            UIHelper.Calculator.DoCaculatePreMoney();
        }

        private void btnVip_Click(object sender, EventArgs e)
        {
            DoBanlancedRefresh();
            DoBalance.DoVipBalance();
        }
        #region 右侧工具栏隐藏或展开
        private void buttonPanelSwitch_Click(object sender, EventArgs e)
        {
            DoBanlancedRefresh();
        }

        /// <summary>
        /// On hover the button takes the form's BackColor, and on leave it returns to Transparent.
        /// The sender is expected to be a ButtonPos.
        /// </summary>
        private void btnPanelSwitch_MouseEnter(object sender, EventArgs e)
        {
            (sender as ButtonPos).BackColor = BackColor;
        }

        private void btnPanelSwitch_MouseLeave(object sender, EventArgs e)
        {
            (sender as ButtonPos).BackColor = Color.Transparent;
        }
        #endregion
        #region 一键确认日结
        private void btnDayEndDel_Click(object sender, EventArgs e)
        {
            ExecuteDayEndDel();
        }

        private void ExecuteDayEndDel()
        {
            // Day-end deletion follows the same pattern as day end, but with its own permission
            // flag.
            DoBanlancedRefresh();

            if (!UIHelper.Limit.LIMIT_NPOS_DAYACCOUNTDEL)
            {
                lblTip.Text = "无权限进行日结删除操作";
                return;
            }

            if (!(RetailState.Wait == RetailVar.RetailCurrState))
            {
                lblTip.Text = "当前状态下不允许执行【日结删除】操作!";
                return;
            }
            DeleteDayBanalces deletedaybalance = new DeleteDayBanalces();
            deletedaybalance.ShowDialog();
            DoChangeGrid();
        }
        #endregion
        #region 后台
        private void Balance_Click(object sender, EventArgs e)
        {
            DoBanlancedRefresh();
            DoBalance.Balance();
        }

        #endregion
        private void ManulDiscountCalac_Click(object sender, EventArgs e)
        {
            DoBanlancedRefresh();
            UIHelper.Calculator.ManulDiscountCalac();
        }

        private void OpenCashBox_Click(object sender, EventArgs e)
        {
            DoBanlancedRefresh();
            // A new PerInterface is created for each drawer opening.
            PerInterface pe = new PerInterface();
            pe.OpenCashBox();
        }

        private void btnDayEndQuery_Click(object sender, EventArgs e)
        {
            DoBanlancedRefresh();
            ExecuteDayEndQuery();
        }
        private void ExecuteDayEndQuery()
        {
            // When reached from btnDayEndQuery_Click, the refresh has already run once in that
            // handler.
            DoBanlancedRefresh();
            if (!UIHelper.Limit.LIMIT_NPOS_DAYACCOUNTSEARCH)
            {
                lblTip.Text = "无权限进行日结明细查询操作";

                return;
            }

            if (!(RetailState.Wait == RetailVar.RetailCurrState))
            {
                lblTip.Text = "当前状态下不允许执行【日结明细查询】操作!";
                return;
            }

            DayBanalcesDetails daybanalcesdetails = new DayBanalcesDetails();
            daybanalcesdetails.ShowDialog();
            DoChangeGrid();

        }

        #region ★条码输入
        /// <summary>
        /// 条码切换
        /// </summary>
        private void btnInputCodeExchange_Click(object sender, EventArgs e)
        {
            ExecuteInputCodeExchange();
        }
        /// <summary>
        /// 条码转换
        /// </summary>
        public void ExecuteInputCodeExchange()
        {

            // Switching the input code type is only accepted in InputDisplay, Wait, Wholesale and
            // BuyBack.
            if (RetailState.InputDisplay == RetailVar.RetailCurrState || RetailState.Wait == RetailVar.RetailCurrState || RetailState.Wholesale == RetailVar.RetailCurrState || RetailState.BuyBack == RetailVar.RetailCurrState)
            {

                // This is not a two-way toggle. Every barcode-like type (barcode, serial,
                // display-goods code, the three combination codes) goes back to item code, and
                // only item code goes to barcode. For example, serial mode goes to item code on
                // one press and to barcode on the next.
                if (RetailVar.inputCodeType == InputCodeType.InputBarCode || RetailVar.inputCodeType == InputCodeType.InputSerial || RetailVar.inputCodeType == InputCodeType.铺货编码
                    || (RetailVar.inputCodeType == InputCodeType.零售组合编码 || RetailVar.inputCodeType == InputCodeType.商品组合编码 || RetailVar.inputCodeType == InputCodeType.批发组合编码))
                {
                    // The chosen type is persisted as the enum's integer value, so the saved value
                    // follows the enum's numbering.
                    RetailVar.inputCodeType = InputCodeType.InputCode;
                    this.SetInputDisplay("商品编码:");
                    RetailVar.inputCodeState = InputCodeState.InitForEncoded;
                    //保存【编码类型到本地文件】
                    CommonUtils.SaveBarcodeInputType((int)RetailVar.inputCodeType);
                }
                else if (RetailVar.inputCodeType == InputCodeType.InputCode)
                {
                    RetailVar.inputCodeType = InputCodeType.InputBarCode;
                    this.SetInputDisplay("商品条码:");
                    RetailVar.inputCodeState = InputCodeState.扫描条码;
                    //保存【编码类型到本地文件】
                    CommonUtils.SaveBarcodeInputType((int)RetailVar.inputCodeType);
                }
            }
            else
            {
                lblTip.Text = "当前状态该功能键无效！";
            }
        }
        #endregion

        #region ★清机单

        private void DoClearPos_Click(object sender, EventArgs e)
        {
            DoBanlancedRefresh();
            ClearPos.DoClearPos();
        }

        private void DoClearPosQuery_Click(object sender, EventArgs e)
        {
            DoBanlancedRefresh();
            QueryClearPos();
        }

        private void QueryClearPos()
        {
            // The handover-bill query needs the cleaning-machine search permission.
            if (UIHelper.Limit.LIMIT_NPOS_CLEANINGMACHINESEARCH)
                ClearPos.QueryClearPos();
            else
                lblTip.Text = "无权限进行交班单查询操作";
        }
        #endregion

        #region ★修改业务员

        private void DoSaleManUpdate()
        {

            // Query state is rejected before the permission is checked.
            if (RetailVar.RetailCurrState == RetailState.Query)
            {
                lblTip.Text = "查询状态不能使用业务员修改！";
                return;
            }

            if (!UIHelper.Limit.LIMIT_NPOS_SALEMANUPDATE)
            {
                lblTip.Text = "无权限进行业务员修改操作";
                return;
            }



            // The current cell is captured before the selector opens. The later row update writes
            // to this captured row, while the guard checks the live CurrentCell.
            DataGridViewCell curcell = dgvMain.CurrentCell;
            EtypeSelector select = new EtypeSelector();

            if (select.ShowDialog() == DialogResult.OK)
            {

                DataGridViewCellCollection cells = select.cellCollection;

                if (cells != null)
                {
                    // LastSelectedSaleMan persists across calls and is overwritten on each
                    // confirmed selection. Null cell values become empty strings.
                    if (LastSelectedSaleMan == null)
                        LastSelectedSaleMan = new SaleMan();

                    LastSelectedSaleMan.saleeid = cells["saleeid"].Value == null ? "" : cells["saleeid"].Value.ToString();
                    LastSelectedSaleMan.fullname = cells["fullname"].Value == null ? "" : cells["fullname"].Value.ToString();
                    LastSelectedSaleMan.usercode = cells["usercode"].Value == null ? "" : cells["usercode"].Value.ToString();

                    // Only the current row receives the salesperson. With an empty grid, the
                    // choice is still kept in LastSelectedSaleMan.
                    if (dgvMain.Rows.Count != 0 && dgvMain.CurrentCell != null && dgvMain.CurrentCell.RowIndex >= 0 && dgvMain.CurrentCell.ColumnIndex >= 0)
                    {
                        dgvMain.Rows[curcell.RowIndex].Cells["saleeid"].Value = LastSelectedSaleMan.saleeid;
                        dgvMain.Rows[curcell.RowIndex].Cells["saleefullname"].Value = LastSelectedSaleMan.fullname;
                        dgvMain.Rows[curcell.RowIndex].Cells["saleeusercode"].Value = LastSelectedSaleMan.usercode;
                    }

                }
            }
            select.Dispose();
            // The bill data is saved to file whether or not a salesperson was chosen.
            DataToFile.SaveFileData(this);
        }
        #endregion


        #region ☆促销
        private void btnPromotion_Click(object sender, EventArgs e)
        {
            DoBanlancedRefresh();
            promoExecute();
        }

        /// <summary>
        /// 弹出【促销单】窗体
        /// </summary>
        private void promoExecute()
        {
            // Pressing the promotion command while a station promotion is active means cancel: it
            // offers a rollback instead of a second run.
            if (RetailVar.RetailCurrState == RetailState.StationPromotion)
            {
                PromoClear();
                return;
            }
            // A positive PromoRuleId means a promotion rule is already applied to this bill.
            if (RetailVar.PromoRuleId > 0)
            {
                lblTip.Text = "不能重复执行促销方案！";
                return;
            }
            if (RetailVar.RetailCurrState != RetailState.InputDisplay)
            {
                lblTip.Text = "只能在销售状态下执行促销！";
                return;
            }

            // PromoForBillRun receives this form through the IPromoForBill interface.
            // PromoCheckFilter, PromoInParams, SaveBeforePromoteData and PromoRollBack below are
            // the members that supply its inputs, snapshot and rollback.
            PromoForBillRun promo = new PromoForBillRun(this);
            //加载当前窗口 继承接口
            promo.PromoRun();

            PerInterface pe = new PerInterface();
            // The customer display is switched to promotion state and shown the current total
            // text.
            pe.PosScreenOut(ScreenAType.促销状态, this.TotalInMoney.Text);
            DoChangeGrid();
        }

        public bool PromoCheckFilter()
        {
            // An empty bill returns false without setting a tip.
            DataGridViewRowCollection row = dgvMain.Rows;
            if (row == null || row.Count <= 0)
            {
                return false;
            }
            else
            {
                string pid = string.Empty;
                string qty = string.Empty;
                string pname = string.Empty;
                for (int i = 0; i < row.Count; i++)
                {
                    // Every row's Qty must be non-empty and parse to a decimal above zero. The
                    // first failing row is reported with a 1-based number, so a third row with
                    // quantity "0" gives the message for row 3.
                    qty = row[i].Cells["Qty"].Value.ToString();
                    if (string.IsNullOrEmpty(qty))
                    {
                        lblTip.Text = string.Format("第{0}行商品数量不能为空或者0！", (i + 1).ToString());
                        return false;
                    }

                    if (!string.IsNullOrEmpty(qty) && Convert.ToDecimal(qty) <= 0)
                    {

                        lblTip.Text = string.Format("第{0}行商品数量不能为空或者0！", (i + 1).ToString());
                        return false;

                    }

                }

                return true;
            }

        }

        public Dictionary<string, object> PromoInParams()
        {
            // The promotion inputs are user, two configuration IDs, the VIP card and card type,
            // and the comma-joined product IDs.
            return new Dictionary<string, object>()
            {
                { "eid", UserInfo.EID }
                ,{ "kid", PosConfigInfo.KID }
                ,{ "vipid", RetailVar.VipCardId }
                ,{ "vipcardtypeid" , RetailVar.VipCardTypeId}
                ,{ "sid",PosConfigInfo.SID }
                ,{ "pid",GetDetailsPtypeID()}
            };
        }

        private string GetDetailsPtypeID()
        {
            // Rows already consumed by an exchange coupon are skipped, and duplicates are kept.
            // Product IDs 12, 7, 12 give "12,7,12". If every row is skipped, the result is an
            // empty string.
            string Pids = string.Empty;
            string tmpPid = string.Empty;
            DataGridViewRowCollection rows = dgvMain.Rows;
            for (int i = 0; i < rows.Count; i++)
            {
                //已作为兑换券商品单据，过滤
                if (CouponUtility.IsRowUsedExchangeCoupon(rows[i], this))
                    continue;
                tmpPid = rows[i].Cells["pid"].Value.ToString();
                // The first ID is added without a leading comma, and each later one is prefixed
                // with a comma.
                Pids += string.IsNullOrEmpty(Pids) ? tmpPid : "," + tmpPid;
            }
            return Pids;
        }

        public void SaveBeforePromoteData(PromoSelectedFormActionHander<int> onSuccess)
        {
            //保存促销前数据
            DailyOperator.SaveBoforePromotData();
            // The snapshot is saved before the success callback is invoked with 1, so the rollback
            // always has data from before this promotion.
            onSuccess.Invoke((int)1);
        }

        public void PromoRollBack()
        {
            //1.复制促销使前数据到正在单据列表
            DailyOperator.LoadBeforePromotData();
            //2.重新绑定整个单据列表数据信息
            DoChangeGrid();
        }
        /// <summary>
        /// 清除促销信息
        /// </summary>
        public void PromoClear()
        {
            DialogResult result = ExtMessageBox.Show("取消促销后数据将全部恢复至促销前，是否继续?", "取消促销提示", MessageBoxButtons.YesNoCancel);
            // Only Yes rolls back. No and Cancel leave the promotion in place.
            if (result == DialogResult.Yes)
            {
                PromoRollBack();
            }
        }

        private void btnInOutMoneyQuery_Click(object sender, EventArgs e)
        {
            DoBanlancedRefresh();
            InOutMoneyQuery();
        }

        /// <summary>
        /// 【出入款查询】
        /// </summary>
        private void InOutMoneyQuery()
        {
            // The in/out money query is gated by its own search permission.
            if (UIHelper.Limit.LIMIT_NPOS_INOUTMONEYSEARCH)
                DoInOrOutMoney.InOutMoneyQuery();
            else
                this.lblTip.Text = "无权限进行出入款查询操作";
        }
        #endregion

        /// <summary>
        ///运算应收金额
        /// </summary>
        private void Sum_Click(object sender, System.EventArgs e)
        {
            DoBanlancedRefresh();
            Calculator.Sum();
        }



        internal void lblTip_TextChanged(object sender, EventArgs e)
        {
            // The tooltip mirrors the tip text, so a message too long for the label can still be
            // read in full.
            this.toolTip1.SetToolTip(lblTip, this.lblTip.Text);
        }


        private void cmTitleBarMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu is closed before dispatching on the clicked item's Name, and unknown names
            // are ignored.
            cmTitleBarMenu.Close();
            string itemevent = e.ClickedItem.Name;
            switch (itemevent)
            {
                case "item1":
                    MessageBox.Show("测试1click");
                    break;
                case "item2":
                    MessageBox.Show("测试2click");
                    break;
                default:
                    break;
            }
        }

        private void RetailForm_Activated(object sender, EventArgs e)
        {
            // Each activation re-registers this window with Hook under the retail page name.
            Hook.SetPosWindowId("零售页面");
        }


        /// <summary>
        /// 更改商品数量
        /// </summary>
        private void UpdatePTypeDetail()
        {
            // Without the flag, the operator falls back to Authority for the same limit. If
            // Authority returns false, the correction is abandoned.
            if (!UIHelper.Limit.LIMIT_POS_DELETEDPTYPE)  //授权
            {
                if (!Authority(UIHelper.OperatorLimit.LIMIT_POS_DELETEDPTYPE))
                    return;
            }
            lblTip.Text = "现在开始更正，请输入商品信息";

            // The goods correction itself is carried out by EditBillClass.ModifyGoods.
            EditBillClass.ModifyGoods();

        }

        private void UpdateP_Click(object sender, EventArgs e)
        {
            UpdatePTypeDetail();
        }

        private void UpdateTipDetete()
        {

            // The typed input text is looked up in the product selector.
            string inputstring = this.txbInput.Text;
            PtypeSelector dlg = new PtypeSelector();
            DataGridViewColumnStyle datagridviewStyle = new DataGridViewColumnStyle(dlg.dataGridViewPos1, UserInfo.UserCode);
            dlg.BingGrid(inputstring);

            // No match shows a message and clears the input. Exactly one match is accepted without
            // showing the dialog, and several matches let the user choose.
            if (!(dlg.dataGridViewPos1.RowCount > 0))
            {
                UIHelper.MainFormMessager.ShowMessage(string.Format("商品【{0}】不存在！", inputstring));
                this.txbInput.AppendBoolean = true;
                this.txbInput.Text = "";
                dlg.Dispose();
                return;
            }
            if (dlg.dataGridViewPos1.RowCount == 1)
                dlg.DialogResult = DialogResult.OK;
            else
                dlg.ShowDialog();

            if (!(dlg.DialogResult == DialogResult.OK))
            {
                this.txbInput.ResetText();
                return;
            }

            // Electronic-scale barcodes are rejected for this correction.
            if (dlg.isElecCode)
            {
                lblTip.Text = "不支持电子称条码！";
                this.txbInput.ResetText();
                return;
            }


            //输入码确认无误，由DataGridView获得信息


            inputstring = dlg.cellCollection["usercode"].Value.ToString();
            DataGridViewCellCollection cells = dlg.cellCollection;
            // The unit ID comes from the selection. An empty value means a bill row of any unit
            // can match.
            string unitid = (cells["UnitsID"].Value ?? "").ToString();
            string customitemid = "";
            #region 判断是否为自由项商品
            //判断是否为自由项商品
            if (cells["customitemid"].Value != System.DBNull.Value
                && cells["customitemfrom"].Value != System.DBNull.Value
                && SysDataCache.IsFreeItem)
            {
                FreeCustomItemSelector customdlg = new FreeCustomItemSelector(
                    Convert.ToInt32(cells["customitemid"].Value),
                    Convert.ToInt32(cells["customitemfrom"].Value));
                customdlg.ShowDialog();
                if (customdlg.DialogResult == DialogResult.OK)
                {
                    customitemid = customdlg.returnvalue["itemid"].ToString();
                }
                else
                {
                    lblTip.Text = "自由项管理商品必须选择自由项！";
                    this.txbInput.ResetText();
                    return;
                }
            }
            #endregion
            dlg.Dispose();
            // A bill row matches when its user code or barcode equals the chosen code, its unit
            // equals the chosen unit (if one was given) and its item ID equals the chosen free
            // item (if one was chosen). The first match wins.
            bool finder = false;
            //遍历DataGridView寻找匹配的记录，并定位
            foreach (DataGridViewRow row in dgvMain.Rows)
            {
                //已作为兑换券商品单据，过滤
                if (CouponUtility.IsRowUsedExchangeCoupon(row, this))
                    continue;


                if (inputstring.Equals(row.Cells["usercode"].Value.ToString()) || inputstring.Equals(row.Cells["BarCode"].Value.ToString()))
                    if (string.IsNullOrEmpty(unitid) || unitid == (row.Cells["UnitID"].Value ?? "").ToString())
                        if (string.IsNullOrEmpty(customitemid) ? true : customitemid == (row.Cells["itemid"].Value ?? "").ToString())
                        {
                            // Moving CurrentCell to the matching row makes it the row that
                            // ModifyGoodsRightNow edits.
                            dgvMain.CurrentCell = row.Cells["FullName"];
                            finder = true;
                            break;
                        }

            }
            if (finder)
            {
                EditBillClass.ModifyGoodsRightNow();

            }
            else
            {
                UIHelper.MainFormMessager.ShowMessage(string.Format("商品{0}在当前POS单里不存在!", inputstring));
                RetailVar.SetRetailCurrState(RetailState.InputDisplay);
            }

            // The state returns to InputDisplay and the input box is cleared whether or not a row
            // was found.
            RetailVar.SetRetailCurrState(RetailState.InputDisplay);
            this.txbInput.ResetText();
        }

        private void btnSaleManUpdate_Click(object sender, EventArgs e)
        {
            DoSaleManUpdate();
        }

        private void btnStockQuery_Click(object sender, EventArgs e)
        {
            DoStockQuery();
        }
        private bool STOCKQueryClearPos()
        {
            // The stock-query permission check sets the tip only when it returns false.
            if (!UIHelper.Limit.LIMIT_POS_STOCKQUERY)
            {
                this.lblTip.Text = "没有库存查看权限"; return false;
            }
            return true;
        }

        private void btnserialinput_Click(object sender, EventArgs e)
        {
            DoSerialInput();
        }


        private void DoStockQuery()
        {
            // The stock dialog receives this form and is opened only after the permission check
            // passes.
            if (STOCKQueryClearPos())
            {
                StockQueryFrm stockQueryFrm = new StockQueryFrm(this);
                stockQueryFrm.ShowDialog();
            }
        }

        /// <summary>
        /// 按下序列号录入按钮
        /// </summary>
        private void DoSerialInput()
        {
            // Serial entry requires serial management to be enabled in the system data cache.
            if (!SysDataCache.mngserial)
            {
                lblTip.Text = "系统没有启用序列号！";

                return;
            }

            // Allowed from Wait, from InputDisplay, or from BuyBack when Steps is set and the
            // buy-back type is bill search or order query. In any other state nothing happens and
            // no tip is shown.
            if (RetailVar.RetailCurrState == RetailState.Wait ||
                RetailVar.RetailCurrState == RetailState.InputDisplay ||
                (RetailVar.RetailCurrState == RetailState.BuyBack && RetailVar.Steps != null &&
                (BuyBackSteps.SearchBill == RetailVar.BuyBackType
                || BuyBackSteps.查询订单 == RetailVar.BuyBackType
                )))
            {
                // The state the serial mode was entered from is recorded in PrevState before the
                // input type changes.
                PrevState = RetailVar.RetailCurrState;
                RetailVar.inputCodeType = InputCodeType.InputSerial;
                this.lbl_text.Text = "序 列 号：";
            }
        }

        private void DoManageVipCard()
        {
            if (!UIHelper.Limit.LIMIT_POS_MAKEVIPCARD)
            {
                lblTip.Text = "没有权限办理会员卡";
                return;
            }
            // A positive VipCardId means a card is attached to the bill. Yes clears the card
            // labels and resets the card fields to -1, 0, false and empty. No cancels the whole
            // operation.
            if (RetailVar.VipCardId > 0)
            {
                if (ExtMessageBox.Show("当前开单界面存在会员卡信息，如果继续操作将导致会员卡信息和当前单据数据异常，是否继续？如果继续，系统将清除当前开单界面上的会员卡信息，请慎重操作！！！", "系统提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    lblVipCardInfo.Text = string.Empty;
                    VipCardCode.Text = string.Empty;
                    lblcZyeMoney.Text = string.Empty;
                    BeforeCent.Text = string.Empty;
                    RetailVar.VipCardId = -1;
                    RetailVar.VipCardTypeId = 0;
                    RetailVar.VipCardIsCz = false;
                    RetailVar.VipCardIsJf = false;
                    RetailVar.VipBeforeMoney = 0;
                    RetailVar.VipCardName = "";
                }
                else
                    return;
            }
            VipManageForm manageForm = new VipManageForm();
            manageForm.ShowDialog();
        }
        #region 调货申请录入
        private void DoApplyTransferGoods()
        {

            // Either the query permission or the operate permission is enough to open the transfer
            // application.
            if (!UIHelper.Limit.LIMIT_PRICE_POS_ALLOTAPPLY_QUERY && !UIHelper.Limit.LIMIT_POS_ALLOTAPPLY_OPERATE)
            {
                ExtMessageBox.Show("没有调货申请查看或是录入权限", "调货申请提示");
                return;
            }

            // The network status must be Online, so standalone mode is refused.
            if (AppUtils.NetWork.SystemNetWorkStatus != NetWorkStatus.Online)
            {
                ExtMessageBox.Show("单机状态下不能使用调货申请", "调货申请提示");
                return;
            }

            // Any exception from the report dialog is shown to the user as its message text.
            try
            {
                TransferGoodsApplicationReport transreport = new TransferGoodsApplicationReport();
                transreport.ShowDialog();
            }
            catch (Exception ex)
            {
                ExtMessageBox.Show(ex.Message, "调货申请提示");
            }
        }
        #endregion
        /// <summary>
        /// 是否已经包含输入的序列号
        /// </summary>
        /// <param name="serial"></param>
        /// <returns></returns>
        private bool ContainsSerial(string serial)
        {
            // A serial cell can hold several serials joined by the separator character. Each part
            // is compared case-insensitively, so with a cell "A1яB2", input "b2" returns true. A
            // null cell becomes a single empty part.
            for (int i = 0; i < dgvMain.Rows.Count; i++)
            {
                string strSerial = (dgvMain.Rows[i].Cells["serial"].Value == null ? "" : dgvMain.Rows[i].Cells["serial"].Value).ToString();
                string[] alsSerial = strSerial.Split(new char[] { 'я' });
                foreach (string s in alsSerial)
                    if (s.ToLower() == serial.ToLower())
                        return true;
            }
            return false;
        }

        /// <summary>
        /// 当前商品是否为换出
        /// </summary>
        /// <param name="serial"></param>
        /// <returns></returns>
        private bool IsOldSerial(string serial)
        {

            // Only the current row's old-serial cell is checked, and with no current row the
            // result is false.
            if (dgvMain.CurrentRow == null)
                return false;


            string strSerial = (dgvMain.CurrentRow.Cells["oldserial"].Value == null ? "" : dgvMain.CurrentRow.Cells["oldserial"].Value).ToString();

            // The split and the case-insensitive comparison follow the same rules as
            // ContainsSerial.
            string[] alsSerial = strSerial.Split(new char[] { 'я' });
            foreach (string s in alsSerial)
                if (s.ToLower() == serial.ToLower())
                    return true;
            return false;

        }

    }
}
#endregion
