/*
 * Drives the retail form's receipt operations through static methods that all act on the single
 * RetailForm stored by NewDailyOperator, so that call must come first. Product lookup entry points
 * check forced-deposit and day-close rules, fill a PtypeSelector, and pass an accepted choice to
 * p_FormClosed, which routes it to partial buy-back or to doPtypeDetails. doPtypeDetails builds
 * the new grid row: price, discount coupon, batch or goods number, salesperson, then duplicate
 * merging or front-stock checks, and finally a save to the local file. freeItemStatus and itemId
 * carry results from doPtypeDetails back to the callers and into the batch request. Other members
 * handle the online/offline switch, password change, lock and unlock, ESC handling by state, the
 * pre-promotion backup file, and system time change events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosUI.Coupon;
using System.Linq;
using System.Windows.Forms;
using LitJson;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosModel.Selector;
using DataGridViewColumnStyle = Calmebex.PosModel.DataGridViewColumnStyle;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 小票操作委托
    /// </summary>
    internal class DailyOperator
    {
        /// <summary>
        /// The form every method reads and writes (grid, tip label, input box). It stays null until
        /// NewDailyOperator runs, and every method dereferences it without a check.
        /// </summary>
        private static RetailForm retail;

        /// <summary>
        /// Set to 1 only when doPtypeDetails removes a new row because the free-item dialog was
        /// cancelled. The selection callers skip the stock-transfer check while it is 1, then reset
        /// it to 0 after an accepted selection.
        /// </summary>
        private static int freeItemStatus = 0;

        /// <summary>
        /// Last free-item id chosen in doPtypeDetails, reset to "0" there for each new product.
        /// doSelecteBatchNumber sends it as itemid.
        /// </summary>
        private static string itemId = "0";

        /// <summary>
        /// 新小票
        /// </summary>
        /// <param name="Retail"></param>
        internal static void NewDailyOperator(RetailForm Retail)
        {
            // Must be called before any other member, because all of them use retail directly.
            retail = Retail;
        }

        /// <summary>
        /// 显示帮助
        /// </summary>
        internal static void ShowHelp()
        {
            // ShowDialog blocks until the help window is closed.
            HelpForm help = new HelpForm();
            help.ShowDialog();
        }

        #region 网络单机状态切换

        /// <summary>
        /// 联网状态
        /// </summary>
        internal static void StatusSwitch()
        {
            // A status of 0 offers the switch to offline mode, and the Offline value offers the
            // switch back online. Any other status does nothing.
            if (NetWork.SystemNetWorkStatus == 0)
            {
                //提示是否进入单机状态
                DialogResult result = ExtMessageBox.Show("是否进入手工单机状态？", "系统提示",
                               MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    // Both the system status and the local switch flag become Offline before the
                    // server-side login is ended for this user code and database.
                    NetWork.SystemNetWorkStatus = NetWorkStatus.Offline;
                    NetWork.LocalStatusSwitch = NetWorkStatus.Offline;
                    //标记为单机状态
                    LoginUserManager.ExitLogin(UserInfo.UserCode, UserInfo.DataBase);
                }
            }
            else if (NetWork.SystemNetWorkStatus == NetWorkStatus.Offline)
            {
                // Any exception from the prompt or from LocalToNetWorking is caught and reported
                // as a network fault, and the status stays Offline.
                try
                {
                    DialogResult result = ExtMessageBox.Show("是否进入联机状态？", "系统提示",
                                                             MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes)
                    {
                        LocalToNetWorking();
                    }
                }
                catch
                {
                    ExtMessageBox.Show("当前网络连接故障，不能进入联机状态！", "系统提示");
                }

            }
        }

        /// <summary>
        ///单机切换到联机
        /// </summary>
        private static void LocalToNetWorking()
        {

            // Both status flags change to Online only when LoginSwitch returns true. On false the
            // terminal stays Offline and a message is shown.
            if (LoginUserManager.LoginSwitch(UserInfo.UserCode, UserInfo.DataBase))
            {
                NetWork.SystemNetWorkStatus = NetWorkStatus.Online;
                NetWork.LocalStatusSwitch = NetWorkStatus.Online;
            }
            else
            {
                ExtMessageBox.Show("单机切换到联机失败，请检查服务器是否连接");
            }
        }
        #endregion

        #region 修改密码

        /// <summary>
        /// 修改密码
        /// </summary>
        internal static void ModifyPassWord()
        {
            // The checks run in order and the first failure shows its message. The system must be
            // in Wait (no sale in progress), online with the network up, and holding a local
            // password that matches the server. Only then does the modify dialog open.
            if (RetailVar.RetailCurrState != RetailState.Wait)
                ExtMessageBox.Show("系统在未销售情况下才能修改密码！", "系统提示");
            else if (NetWork.SystemNetWorkStatus != NetWorkStatus.Online || !NetWork.IsNetWorking)
                ExtMessageBox.Show("系统在联机情况下才能修改密码！", "系统提示");
            else if (CommonUtils.CheckPassWord(UserInfo.UserCode, UserInfo.DataBase, UserInfo.PassWord))
                new ModifyPasswordForm().ShowDialog();
            else
                ExtMessageBox.Show("本地密码与服务器密码不一致,请退出下载最新数据后重试！");
        }

        #endregion

        #region 商品选择

        /// <summary>
        /// 商品选择
        /// </summary>
        internal static void PtypeSelect()
        {
            // Product lookup is accepted only in Wait, InputDisplay or OutMoney. The next check
            // narrows OutMoney to the buy-back step SelectAGoods.
            if (RetailVar.RetailCurrState != RetailState.Wait &&
                RetailVar.RetailCurrState != RetailState.InputDisplay &&
                RetailVar.RetailCurrState != RetailState.OutMoney)
            {
                retail.lblTip.Text = "当前状态【商品查询】功能键无效！";
                return;
            }
            if (RetailVar.RetailCurrState == RetailState.OutMoney && (BuyBackSteps)RetailVar.Steps != BuyBackSteps.SelectAGoods)
            {
                retail.lblTip.Text = "当前状态【商品查询】功能键无效！";
                return;
            }

            // In forced in/out money mode, selling is blocked until the deposit that IsNeedInMoney
            // reports as missing is made.
            if (PosComSysdataCache.ForceInOutMoney && CommonUtils.IsNeedInMoney())
            {
                retail.lblTip.Text = "强制模式下，请先入款！";
                return;
            } 
            PtypeSelector ps = new PtypeSelector();
            var dataGridViewColumnStyle = new DataGridViewColumnStyle(ps.dataGridViewPos1, UserInfo.UserCode);
            // NewGrid fills the selector's grid before the modal dialog opens. This overload skips
            // the day-close checks that the filter and shortcut overloads run first, although
            // p_FormClosed repeats them.
            ps.NewGrid();
            ps.ShowDialog();

            // On OK, p_FormClosed adds or merges the row. When goods transfer is allowed, the
            // stock of the grid's current row is then checked against the chosen product's user
            // code.
            if (ps.DialogResult == DialogResult.OK)
            {
                p_FormClosed(ps);
                if (PosConfigInfo.AllowTransferGoods)
                {
                    // freeItemStatus 1 means the row was just removed. A null cellCollection means
                    // doPtypeDetails dropped it for lack of stock. Both cases skip the transfer
                    // check.
                    if (freeItemStatus != 1 && ps.cellCollection != null)
                    {
                        //非组合品及服务品判断
                        if ((retail.dgvMain.CurrentRow != null) && (ps.cellCollection["iscombinationproduct"].Value ?? "0").ToString() != "1"
                             && Convert.ToInt32(ps.cellCollection["isservice"].Value) == 0)
                        {
                            // The quantity checked is one unit in base quantity: 1 × the current
                            // row's unitrate, for example 12 for a box of 12. Only a result of
                            // false (not enough) triggers TransferGoods for the same quantity;
                            // true or null do nothing.
                            bool? result = StockQueryForTransfer.CheckEditGoodsCountIsEnough(1m * Convert.ToDecimal(retail.dgvMain.CurrentRow.Cells["unitrate"].Value), ps.cellCollection["usercode"].Value.ToString(), retail);
                            if (result == false)
                            {
                                StockQueryForTransfer.TransferGoods(1m * Convert.ToDecimal(retail.dgvMain.CurrentRow.Cells["unitrate"].Value), ps.cellCollection["usercode"].Value.ToString(), retail);
                            }

                        }
                    }
                }
                // Clearing the flag makes the next selection start without the previous free-item
                // failure.
                freeItemStatus = 0;
                ps.Dispose();
                retail.txbInput.ResetText();
            }
        }

        /// <summary>
        /// 快捷键商品查询
        /// </summary>
        /// <param name="shortcut"></param>
        internal static void PtypeSelectByShortCut(String shortcut)
        {
            //校验当前销售日期是否已经结账
            DateTime now = DateTime.Now;
            // Unlike the first PtypeSelect overload, this path does not check RetailCurrState. It
            // starts with the forced-deposit rule.
            if (PosComSysdataCache.ForceInOutMoney && CommonUtils.IsNeedInMoney())
            {
                retail.lblTip.Text = "强制模式下，请先入款！";
                return;
            }
            // If the latest day-close date is later than today's date, no bill may be made today,
            // and the tip shows that close date.
            if (DayBanalcesManager.GetMaxDayBanalcesDate()>now.Date)
            {
                retail.lblTip.Text = string.Format("{0}已经日结，今天不能再做单！", DayBanalcesManager.GetMaxDayBanalcesDate().ToString("yyyy-MM-dd"));
                return;
            }

            // When the newest bill is not from today, the day of that bill must already be closed.
            // Otherwise the tip names that day and selling stops until it is closed.
            if (!DayBanalcesManager.MaxBillIsOfDay(now))
            {
                var daye = new DayBanalcesManager();
                var isend = daye.IsEndofDay(PosSaleBillManager.GetMaxBillDate(DateTime.Now));
                if (!isend)
                {
                    retail.lblTip.Text = string.Format("{0}没有日结，请先进行日结再操作！", PosSaleBillManager.GetMaxBillDate(now).ToString("yyyy-MM-dd"));

                    return;
                }
            }

            PtypeSelector ps = new PtypeSelector();
            var dataGridViewColumnStyle = new DataGridViewColumnStyle(ps.dataGridViewPos1, UserInfo.UserCode);
            // The grid is filled with the products bound to the shortcut key, and the row count
            // decides what follows.
            ps.BingGridByShortCut(shortcut);
            // Zero rows reports the missing binding and clears the input. Exactly one row is taken
            // without a dialog. More than one row opens the selector for the user to choose.
            if (ps.dataGridViewPos1.RowCount <= 0)
            {
                retail.lblTip.Text = string.Format("绑定快捷键【{0}】对应的商品不存在！", shortcut);
                retail.txbInput.AppendBoolean = true;
                retail.txbInput.Text = "";

                ps.Dispose();
                return;
            } else if (ps.dataGridViewPos1.RowCount == 1)
            {//根据条码只查询出一种商品时直接选择
                // DialogResult is set by hand because p_FormClosed returns at once unless it is
                // OK.
                ps.DialogResult = DialogResult.OK;
                p_FormClosed(ps);
                if (PosConfigInfo.AllowTransferGoods)
                {
                    if (freeItemStatus != 1 && ps.cellCollection != null)
                    {
                        //非组合品及服务品判断
                        if ((retail.dgvMain.CurrentRow != null) && (ps.cellCollection["iscombinationproduct"].Value ?? "0").ToString() != "1"
                             && Convert.ToInt32(ps.cellCollection["isservice"].Value) == 0)
                        {
                            bool? result = StockQueryForTransfer.CheckEditGoodsCountIsEnough(1m * Convert.ToDecimal(retail.dgvMain.CurrentRow.Cells["unitrate"].Value), ps.cellCollection["usercode"].Value.ToString(), retail);
                            if (result == false)
                            {
                                StockQueryForTransfer.TransferGoods(1m * Convert.ToDecimal(retail.dgvMain.CurrentRow.Cells["unitrate"].Value), ps.cellCollection["usercode"].Value.ToString(), retail);
                            }

                        }
                    }
                }
                freeItemStatus = 0;
                ps.Dispose();
                retail.txbInput.ResetText();
            }
            else
            {
                // If the dialog is not accepted, no row is added and the input text is left as it
                // was.
                ps.ShowDialog();

                if (ps.DialogResult == DialogResult.OK)
                {
                    p_FormClosed(ps);
                    if (PosConfigInfo.AllowTransferGoods)
                    {
                        // Same transfer check as above, guarded here only by freeItemStatus before
                        // the row conditions.
                        if (freeItemStatus != 1)
                        {
                            //非组合品及服务品判断
                            if ((retail.dgvMain.CurrentRow != null) && (ps.cellCollection["iscombinationproduct"].Value ?? "0").ToString() != "1"
                                 && Convert.ToInt32(ps.cellCollection["isservice"].Value) == 0)
                            {
                                bool? result = StockQueryForTransfer.CheckEditGoodsCountIsEnough(1m * Convert.ToDecimal(retail.dgvMain.CurrentRow.Cells["unitrate"].Value), ps.cellCollection["usercode"].Value.ToString(), retail);
                                if (result == false)
                                {
                                    StockQueryForTransfer.TransferGoods(1m * Convert.ToDecimal(retail.dgvMain.CurrentRow.Cells["unitrate"].Value), ps.cellCollection["usercode"].Value.ToString(), retail);
                                }

                            }
                        }
                    }
                    freeItemStatus = 0;
                    ps.Dispose();
                    retail.txbInput.ResetText();
                }
            }

        }

        /// <summary>
        /// 商品选择
        /// </summary>
        internal static void PtypeSelect(string filter, bool touchSelect = false)
        {
            // Same deposit and day-close gates as the shortcut path, but the grid is filtered by
            // the typed text. A missing product is reported through MainFormMessager instead of
            // the tip label.
            DateTime now = DateTime.Now;

            if (PosComSysdataCache.ForceInOutMoney && CommonUtils.IsNeedInMoney())
            {
                retail.lblTip.Text = "强制模式下，请先入款！";
                return;
            }


            if (DayBanalcesManager.GetMaxDayBanalcesDate() > now.Date)
            {
                retail.lblTip.Text = string.Format("{0}已经日结，今天不能再做单！", DayBanalcesManager.GetMaxDayBanalcesDate().ToString("yyyy-MM-dd"));
                return;
            }

            if (!DayBanalcesManager.MaxBillIsOfDay(now))
            {
                var daye = new DayBanalcesManager();
                var isend = daye.IsEndofDay(PosSaleBillManager.GetMaxBillDate(DateTime.Now));
                if (!isend)
                {
                    retail.lblTip.Text = string.Format("{0}没有日结，请先进行日结再操作！", PosSaleBillManager.GetMaxBillDate(now).ToString("yyyy-MM-dd"));

                    return;
                }
            }
            PtypeSelector ps = new PtypeSelector();
            var dataGridViewColumnStyle = new DataGridViewColumnStyle(ps.dataGridViewPos1, UserInfo.UserCode);
            // BingGrid(filter) decides the row count that picks the no-match, single-match or
            // dialog branch below.
            ps.BingGrid(filter);

            if (ps.dataGridViewPos1.RowCount <= 0)
            {
                MainFormMessager.ShowMessage(string.Format("商品【{0}】不存在！", filter));
                retail.txbInput.AppendBoolean = true;
                retail.txbInput.Text = "";

                ps.Dispose();
                return;
            }
            else if (ps.dataGridViewPos1.RowCount == 1)
            {//根据条码只查询出一种商品时直接选择
                // A single match, for example an exact barcode, is accepted directly by marking
                // the selector OK before p_FormClosed.
                ps.DialogResult = DialogResult.OK;
                p_FormClosed(ps);
                if (PosConfigInfo.AllowTransferGoods)
                {
                    if (freeItemStatus != 1 && ps.cellCollection != null)
                    {
                        //非组合品及服务品判断
                        if ((retail.dgvMain.CurrentRow != null) && (ps.cellCollection["iscombinationproduct"].Value ?? "0").ToString() != "1"
                             && Convert.ToInt32(ps.cellCollection["isservice"].Value) == 0)
                        {
                            bool? result = StockQueryForTransfer.CheckEditGoodsCountIsEnough(1m * Convert.ToDecimal(retail.dgvMain.CurrentRow.Cells["unitrate"].Value), ps.cellCollection["usercode"].Value.ToString(), retail);
                            if (result == false)
                            {
                                StockQueryForTransfer.TransferGoods(1m * Convert.ToDecimal(retail.dgvMain.CurrentRow.Cells["unitrate"].Value), ps.cellCollection["usercode"].Value.ToString(), retail);
                            }

                        }
                    }
                }
                freeItemStatus = 0;
                ps.Dispose();
                retail.txbInput.ResetText();
            }
            else
            {
                ps.ShowDialog();

                if (ps.DialogResult == DialogResult.OK)
                {
                    p_FormClosed(ps);
                    if (PosConfigInfo.AllowTransferGoods)
                    {
                        if (freeItemStatus != 1 && ps.cellCollection != null)
                        {
                            //非组合品及服务品判断
                            if ((retail.dgvMain.CurrentRow != null) && (ps.cellCollection["iscombinationproduct"].Value ?? "0").ToString() != "1"
                                 && Convert.ToInt32(ps.cellCollection["isservice"].Value) == 0)
                            {
                                // The current-row condition is tested again here before reading
                                // its unitrate.
                                if (retail.dgvMain.CurrentRow != null)
                                {
                                    bool? result = StockQueryForTransfer.CheckEditGoodsCountIsEnough(1m * Convert.ToDecimal(retail.dgvMain.CurrentRow.Cells["unitrate"].Value), ps.cellCollection["usercode"].Value.ToString(), retail);
                                    if (result == false)
                                    {
                                        StockQueryForTransfer.TransferGoods(1m * Convert.ToDecimal(retail.dgvMain.CurrentRow.Cells["unitrate"].Value), ps.cellCollection["usercode"].Value.ToString(), retail);
                                    }
                                }

                            }
                        }
                    }
                    freeItemStatus = 0;
                    ps.Dispose();
                    retail.txbInput.ResetText();
                }
            }

        }

        /// <summary>
        /// 退货专用
        /// </summary>
        /// <param name="filter"></param>
        internal static void PtypeSelectForBuyBack(string filter)
        {
            //校验当前销售日期是否已经结账
            DateTime now = DateTime.Now;

            // Return-goods lookup uses the same deposit and day-close gates, then lets
            // p_FormClosed route the choice by the buy-back step.
            if (PosComSysdataCache.ForceInOutMoney && CommonUtils.IsNeedInMoney())
            {
                retail.lblTip.Text = "强制模式下，请先入款！";
                return;
            }

            if (DayBanalcesManager.GetMaxDayBanalcesDate() > now.Date)
            {
                retail.lblTip.Text = string.Format("{0}已经日结，今天不能再做单！", DayBanalcesManager.GetMaxDayBanalcesDate().ToString("yyyy-MM-dd"));
                return;
            }

            if (!DayBanalcesManager.MaxBillIsOfDay(now))
            {
                var daye = new DayBanalcesManager();
                var isend = daye.IsEndofDay(PosSaleBillManager.GetMaxBillDate(DateTime.Now));
                if (!isend)
                {
                    retail.lblTip.Text = string.Format("{0}没有日结，请先进行日结再操作！", PosSaleBillManager.GetMaxBillDate(now).ToString("yyyy-MM-dd"));

                    return;
                }
            }

            PtypeSelector ps = new PtypeSelector();
            var dataGridViewColumnStyle = new DataGridViewColumnStyle(ps.dataGridViewPos1, UserInfo.UserCode);
            ps.BingGrid(filter);

            if (ps.dataGridViewPos1.RowCount <= 0)
            {
                MainFormMessager.ShowMessage(string.Format("商品【{0}】不存在！", filter));
                retail.txbInput.AppendBoolean = true;
                retail.txbInput.Text = "";

                ps.Dispose();
                return;
            }
            else if (ps.dataGridViewPos1.RowCount == 1)
            {//根据条码只查询出一种商品时直接选择
                // Return selections do not run the stock-transfer check and do not touch
                // freeItemStatus.
                ps.DialogResult = DialogResult.OK;
                p_FormClosed(ps);
                ps.Dispose();
                retail.txbInput.ResetText();
            }
            else
            {
                ps.ShowDialog();

                if (ps.DialogResult == DialogResult.OK)
                {
                    p_FormClosed(ps);

                    ps.Dispose();
                    retail.txbInput.ResetText();
                }
            }
        }

        /// <summary>
        ///  表格自定义操作弹出窗口
        /// </summary>
        private static void p_FormClosed(PtypeSelector ps)
        {
            // Only an accepted selection proceeds. The day-close rules are checked again here
            // because this method is reached from every lookup path, including the first
            // PtypeSelect overload, which has no checks of its own.
            if (ps.DialogResult != DialogResult.OK) return;

            //校验当前销售日期是否已经结账
            DateTime now = DateTime.Now;

            if (DayBanalcesManager.GetMaxDayBanalcesDate() > now.Date)
            {
                retail.lblTip.Text = string.Format("{0}已经日结，今天不能再做单！", DayBanalcesManager.GetMaxDayBanalcesDate().ToString("yyyy-MM-dd"));
                return;
            }

            if (!DayBanalcesManager.MaxBillIsOfDay(now))
            {
                var daye = new DayBanalcesManager();
                var isend = daye.IsEndofDay(PosSaleBillManager.GetMaxBillDate(DateTime.Now));
                if (!isend)
                {
                    retail.lblTip.Text = string.Format("{0}没有日结，请先进行日结再操作！", PosSaleBillManager.GetMaxBillDate(now).ToString("yyyy-MM-dd"));

                    return;
                }
            }

            // Steps holds a BuyBackSteps value during returns. At SelectAGoods, a return not
            // started from VIP info goes to BackPartBill, and a VIP-info return adds a "backgood"
            // row with negative quantity. Anything else becomes a normal sale row of type "0".
            if (RetailVar.Steps != null && (BuyBackSteps)RetailVar.Steps == BuyBackSteps.SelectAGoods && RetailVar.BuyBackType != BuyBackSteps.FromVipInfo)
            {
                DoBuyBack.BackPartBill(ps);
            }
            else if (RetailVar.Steps != null && (BuyBackSteps)RetailVar.Steps == BuyBackSteps.SelectAGoods &&
                     RetailVar.BuyBackType == BuyBackSteps.FromVipInfo)
            {
                doPtypeDetails("backgood", ps);
            }
            else
            {
                //进入正常销售状态
                RetailVar.SetRetailCurrState(RetailState.InputDisplay);
                // Entering the scan step marks the receipt as being in a normal sale before the
                // row is added.
                RetailVar.Steps = SaleingStep.ScanGoods;
                doPtypeDetails("0", ps);
            }
            // 显示应收金额
            RetailVar.perInterface.PosScreenOut(Peripheral.ScreenAType.LEDScreen, retail.TotalInMoney.Text.Trim());
        }

        /// <summary>
        /// 判断所购买商品是否原来已经存在
        /// </summary>
        private static DataGridViewRow GetExistsCell(DataGridViewRow cell, int index)
        {
            // The scan skips position index, the row just added, and returns the first other row
            // that matches pid, unit, retail price, discount, item name, gift flag, salesperson,
            // goods number, produce and valid dates, and comment. In batch cost mode the rounded
            // cost price must match too. Values are compared with object.Equals, so both cells
            // must hold the same boxed type as well as the same value.
            for (int i = 0; i < retail.dgvMain.Rows.Count; i++)
            {
                if (index == i) continue;
                DataGridViewRow row = retail.dgvMain.Rows[i];
                if (cell.Cells["pid"].Value.Equals(row.Cells["pid"].Value) &&
                    cell.Cells["unitid"].Value.Equals(row.Cells["unitid"].Value) &&
                    cell.Cells["retailprice"].Value.Equals(row.Cells["retailprice"].Value) &&
                    cell.Cells["discount"].Value.Equals(row.Cells["discount"].Value) &&
                    (cell.Cells["itemname"].Value ?? "").Equals(row.Cells["itemname"].Value ?? "") &&
                    cell.Cells["IsGift"].Value.Equals(row.Cells["IsGift"].Value) &&
                    (cell.Cells["saleeid"].Value ?? "").ToString().Equals((row.Cells["saleeid"].Value ?? "").ToString()) &&
                    (cell.Cells["goodsnumber"].Value ?? "").Equals(row.Cells["goodsnumber"].Value ?? "") &&
                    (cell.Cells["producedate"].Value ?? "").Equals(row.Cells["producedate"].Value ?? "") &&
                    (cell.Cells["validdate"].Value ?? "").Equals(row.Cells["validdate"].Value ?? "") &&
                    (cell.Cells["billcomment"].Value ?? "").Equals(row.Cells["billcomment"].Value ?? "")
                    && (SysDataCache.costway == CostWay.Batch?
                        DigitUtils.ToPrice(cell.Cells["goodscostprice"].Value ?? "") == DigitUtils.ToPrice(row.Cells["goodscostprice"].Value ?? ""):true)
                    )
                {
                    return row;
                }
            }
            // A null result tells doPtypeDetails to keep the new row as its own line.
            return null;
        }

        /// <summary>
        ///  判断所购买商品是否原来已经存在，并取得相同商品总数
        /// </summary>

        private static decimal GetSameCellTotalQty(DataGridViewRow cell)
        {
            // Sums qty × unitrate over every row with the same pid and item name, including the
            // row passed in. For example, rows of 2 × 1 and 1 × 12 give 14 base units.
            decimal qty = 0M;
            for (int i = 0; i < retail.dgvMain.Rows.Count; i++)
            {
                DataGridViewRow row = retail.dgvMain.Rows[i];
                if (cell.Cells["pid"].Value.Equals(row.Cells["pid"].Value) &&
                     (cell.Cells["itemname"].Value ?? "").Equals(row.Cells["itemname"].Value ?? ""))
                {
                    qty = qty + Convert.ToDecimal(row.Cells["qty"].Value) * Convert.ToDecimal(row.Cells["unitrate"].Value);
                }
            }
            return qty;
        }

        /// <summary>
        /// 根据库存单品资料判断前台库存是否够买
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private static bool doCheckForeFroegroundStock(DataGridViewRow row, decimal sumqty = 0)
        {
            // A return of true means the check failed and a message was shown, and callers then
            // remove the new row. It returns false when forced front stock is off, or for service
            // and combination products.
            if (PosConfigInfo.ForeFroegroundStock)
            {
                // Row values are copied into a BillDetail for the stock query. Missing (DBNull)
                // combined flags become 0, and missing dates or goods numbers become empty
                // strings.
                var bill = new BillDetail();
                bill.PID = Convert.ToInt32(row.Cells["pid"].Value);
                bill.UserCode = Convert.ToString(row.Cells["usercode"].Value);
                bill.FullName = Convert.ToString(row.Cells["fullname"].Value);
                bill.itemid = Convert.ToInt32(row.Cells["itemid"].Value);
                bill.iscombined = row.Cells["iscombined"].Value == DBNull.Value ? 0 : Convert.ToInt32(row.Cells["iscombined"].Value);
                bill.producedate = row.Cells["producedate"].Value == DBNull.Value ? "" : Convert.ToString(row.Cells["producedate"].Value);
                bill.validdate = row.Cells["validdate"].Value == DBNull.Value ? "" : Convert.ToString(row.Cells["validdate"].Value);
                bill.goodsnumber = row.Cells["goodsnumber"].Value == DBNull.Value ? "" : Convert.ToString(row.Cells["goodsnumber"].Value);
                bill.Qty = Convert.ToDecimal(row.Cells["qty"].Value);
                bill.UnitRate = Convert.ToDecimal(row.Cells["unitrate"].Value);

                // Service and combination products are never stock-checked here.
                if (PtypeManager.IsService(bill.PID.ToString()) || PtypeManager.IsCombination(bill.PID.ToString()))
                {
                    return false;
                }

                // The stock query uses the product, free item and batch fields built above. A null
                // result counts as no stock in the check below.
                var fStock = PosSaleBillManager.QueryGoodsStockByDetail(bill);
      
                // The aggregate check runs first against every same-product row already on the
                // receipt. When it fails it has already shown the message.
                if (doCheckForeFroegroundStockAll(fStock, row))
                    return true;

                // The row is rejected when stock is missing or zero, below this row's base
                // quantity, or below sumqty. For example, stock 10 with qty 1 × unitrate 12 fails
                // because 12 > 10. With sumqty 16 from a merge, it also fails.
                if (!fStock.HasValue || fStock.Value == 0 || fStock.Value < bill.Qty * bill.UnitRate || fStock.Value < sumqty)
                {
                    MainFormMessager.ShowMessage(String.Format("系统启用前台强制库存管理，商品[{0}]库存不足，选择失败!", bill.FullName));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 判断前台库存是否足够之前验证
        /// </summary>
        /// <param name="PtypeQty"></param>
        /// <returns></returns>
        private static bool doCheckForeFroegroundStockAll(decimal? PtypeQty, DataGridViewRow selectedRow)
        {
            // Compares the queried stock with GetSameCellTotalQty for the selected row. For
            // example, stock 5 against receipt rows totalling 6 base units shows the message and
            // returns true.
            if (PosConfigInfo.ForeFroegroundStock)
            {
                var bill = new BillDetail();
                bill.FullName = selectedRow.Cells["fullname"].Value.ToString();
                bill.itemid = Convert.ToInt32(selectedRow.Cells["itemid"].Value);
                bill.Qty = Convert.ToDecimal(selectedRow.Cells["qty"].Value);
                bill.UnitRate = Convert.ToDecimal(selectedRow.Cells["unitrate"].Value);
                decimal sameGoods = GetSameCellTotalQty(selectedRow);
                if (PtypeQty == null || PtypeQty == 0 || PtypeQty < sameGoods)
                {
                    MainFormMessager.ShowMessage(string.Format("系统启用前台强制库存管理，商品[{0}]库存不足，选择失败!", bill.FullName));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 增加商品
        /// </summary>
        private static void doPtypeDetails(string goodsType, PtypeSelector ps)
        {

            // A null selection (for example after an earlier stock failure) adds nothing.
            var pSelect = ps.cellCollection;
            if (pSelect == null) return;

            // Saving to the local file is blocked while the row is half built. It is allowed again
            // at the free-item cancel exit and after pricing and checks finish.
            DataToFile.BlockSaveRetailDataToFile();
            int i = retail.dgvMain.Rows.Add();
            DataGridViewRow row = retail.dgvMain.Rows[i];
            row.Cells["pid"].Value = pSelect["pid"].Value;
            // New rows start with zero tax, no item name and a promotion display of "无". Later
            // steps fill in the item name and promotion.
            row.Cells["tax"].Value = 0M;
            row.Cells["fullname"].Value = pSelect["fullname"].Value;
            row.Cells["standard"].Value = pSelect["standard"].Value;
            row.Cells["type"].Value = pSelect["type"].Value;
            row.Cells["itemname"].Value = "";
            row.Cells["unitname"].Value = pSelect["UnitName"].Value;
            row.Cells["showpromoname"].Value = "无";
            decimal price;
            decimal qty;
            // Three pricing branches. The first two handle scale (electronic) barcodes when
            // weightpriceset is "1", split by vippriceset "0" or "1". The else branch covers
            // everything else. Here the price, discount 1 and scale totals are written directly.
            if (ps.isElecCode && PosConfigInfo.weightpriceset.Equals("1") && PosConfigInfo.vippriceset.Equals("0"))
            {
                price = DigitUtils.ToPrice(ps.elecPrice);
                row.Cells["retailprice"].Value = price;
                row.Cells["discount"].Value = DigitUtils.ToDiscount(1);
                row.Cells["price"].Value = price;


                // isElecCode is true in this branch, so qty is the scale quantity. It stays
                // positive for "0" and "Gift" and is negated otherwise. For example, a "backgood"
                // row with elecQty 0.5 and elecTotal 6 gets qty -0.5 and totals -6.
                qty = ps.isElecCode ? ps.elecQty : 1M;
                qty = DigitUtils.ToQty(goodsType == "0" || goodsType == "Gift" ? qty : -1 * qty);
                row.Cells["qty"].Value = qty;
                row.Cells["retailtotal"].Value = ps.isElecCode ? (goodsType == "0" ? ps.elecTotal : -1 * ps.elecTotal) : (DigitUtils.ToTotal(price * qty));
                row.Cells["total"].Value = (DigitUtils.ToTotal(ps.isElecCode ? (goodsType == "0" ? ps.elecTotal : -1 * ps.elecTotal) : DigitUtils.ToTotal(price * qty)));
            }
            else if (ps.isElecCode && PosConfigInfo.weightpriceset.Equals("1") && PosConfigInfo.vippriceset.Equals("1"))
            {
                // With VIP pricing on, only qty, discount and retailtotal are set here. Retail
                // price, price and total are left for the price processing in the later
                // scale-and-VIP step.
                price = DigitUtils.ToPrice(ps.isElecCode ? ps.elecPrice : 0M);

                qty = ps.isElecCode ? ps.elecQty : 1M;
                qty = DigitUtils.ToQty(goodsType == "0" || goodsType == "Gift" ? qty : -1 * qty);
                row.Cells["qty"].Value = qty;

              
                row.Cells["discount"].Value = DigitUtils.ToDiscount(1);


                row.Cells["retailtotal"].Value = (ps.isElecCode ? (goodsType == "0" ? ps.elecTotal : -1 * ps.elecTotal) : (DigitUtils.ToTotal(price * qty)));
            }
            else
            {
                // Non-scale rows start with price 0 and qty 1, so the totals are 0 until
                // AllPriceProcess runs below. Here only "0" keeps the quantity positive, so "Gift"
                // and "backgood" rows get -1.
                price = DigitUtils.ToPrice(ps.isElecCode ? ps.elecPrice : 0M);
                row.Cells["retailprice"].Value = price;
                row.Cells["discount"].Value = DigitUtils.ToDiscount(1);
                row.Cells["price"].Value = price;

                //计算商品数量
                qty = ps.isElecCode ? ps.elecQty : 1M;
                qty = DigitUtils.ToQty(goodsType == "0" ? qty : -1 * qty);
                row.Cells["qty"].Value = qty;

                row.Cells["retailtotal"].Value = ps.isElecCode ? (goodsType == "0" ? ps.elecTotal : -1 * ps.elecTotal) : (DigitUtils.ToTotal(price * qty));
                row.Cells["total"].Value = (DigitUtils.ToTotal(ps.isElecCode ? (goodsType == "0" ? ps.elecTotal : -1 * ps.elecTotal) : (DigitUtils.ToTotal(price * qty))));
            }
            row.Cells["unitid"].Value = pSelect["UnitsID"].Value;
            row.Cells["unitrate"].Value = pSelect["UnitRate"].Value;
            row.Cells["state"].Value = goodsType;
            row.Cells["itemid"].Value = 0;
            // The shared itemId is reset for each new product, so a batch request never reuses a
            // previous product's free item.
            itemId = "0";
            row.Cells["iscombined"].Value = pSelect["customitemfrom"].Value;
            row.Cells["id"].Value = 0;

            row.Cells["barcode"].Value = pSelect["EntryCode"].Value;
            row.Cells["isgift"].Value = 0;
            row.Cells["billcomment"].Value = pSelect["comment"].Value;
            row.Cells["usercode"].Value = pSelect["usercode"].Value;
            row.Cells["iscombinationproduct"].Value = pSelect["iscombinationproduct"].Value;
            row.Cells["ifusegoodsnum"].Value = pSelect["ifusegoodsnum"].Value;
            // ifserial is stored as 0 only when the value's text is "false" in any case, and as 1
            // otherwise.
            row.Cells["ifserial"].Value = pSelect["ifserial"].Value.ToString().ToLower() == "false" ? 0 : 1;
            row.Cells["promotype"].Value = 0;
            row.Cells["name"].Value = pSelect["name"].Value;
            row.Cells["isservice"].Value = pSelect["isservice"].Value;

            // Products with a custom item id and source, while free items are on, need a free-item
            // choice. OK writes the item name and id to the row and to itemId. Cancel removes the
            // row, sets freeItemStatus to 1, re-enables saving and stops.
            if (pSelect["customitemid"].Value != DBNull.Value && pSelect["customitemfrom"].Value != DBNull.Value && SysDataCache.IsFreeItem)
            {
                FreeCustomItemSelector fc =
                    new FreeCustomItemSelector(Convert.ToInt32(pSelect["customitemid"].Value),
                                               Convert.ToInt32(pSelect["customitemfrom"].Value));
                fc.ShowDialog();
                if (fc.DialogResult == DialogResult.OK)
                {
                    row.Cells["itemname"].Value = fc.returnvalue["itemname"];
                    row.Cells["itemid"].Value = fc.returnvalue["itemid"];
                    itemId = row.Cells["itemid"].Value.ToString();
                }
                else
                {
                    retail.dgvMain.Rows.RemoveAt(i);
                    retail.lblTip.Text = "自由项管理商品必须选择自由项！";
                    freeItemStatus = 1;
                    DataToFile.AllowSaveRetailDataToFile();
                    return;
                }
            }

            if (!ps.isElecCode)
            {
                // Non-scale rows get the full price calculation for the current VIP card type,
                // which replaces the zero price set above.
                AllPriceProcess app = new AllPriceProcess(row);
                app.vipcardtypeid = RetailVar.VipCardTypeId.ToString();//“0”为散客1234为会员体系
                app.ProcessData();

            }
            //根据称码方式计算重量价格
            if (ps.isElecCode && ps.BarCodeType == 13)
            {
                AllPriceProcess app = new AllPriceProcess(row);
                app.ProcessWeightPrice();
            }

            // For VIP-priced scale rows, a card type of "0" becomes empty. Store price and price
            // rules are applied in every case, and the VIP price only when a real card type is
            // present.
            if (ps.isElecCode && PosConfigInfo.weightpriceset.Equals("1") && PosConfigInfo.vippriceset.Equals("1"))
            {
                AllPriceProcess app = new AllPriceProcess(row);
                app.vipcardtypeid = RetailVar.VipCardTypeId.ToString();
                if (app.vipcardtypeid.Trim() == "0")
                {
                    app.vipcardtypeid = "";
                }
                bool HasProcess = false;

                app.ProcessStypePricedata();
                app.ProcessPriceRuleData();

                if (!string.IsNullOrEmpty(app.vipcardtypeid) && app.vipcardtypeid.Trim() != "0")
                {
                    HasProcess = app.ProcessVipdata();
                }

            }


            //折扣券
            if (!CouponUtility.RowUseDiscountCoupon(row, retail))
            {
                // A coupon failure returns with the row still in the grid, before batch selection,
                // salesperson, stock check and the file save.
                retail.lblTip.Text = "商品使用折扣券失败！";
                return;
            } 

            //挑货选择批号
            if ((pSelect["iscombinationproduct"].Value ?? "0").ToString() != "1")
            {
                // Combination products skip this step. In batch cost mode while online, a batch is
                // picked (type 1 takes a single batch automatically). Otherwise, when goods
                // numbers or dates are tracked, a goods number is picked, but only online.
                if (PosConfigInfo.permitshowbatchno && SysDataCache.costway == CostWay.Batch
                    && NetWork.SystemNetWorkStatus == NetWorkStatus.Online) //联网状态
                {
                    doSelecteBatchNumber(pSelect["pid"].Value.ToString(),
                                         pSelect["fullname"].Value.ToString(), row, 1);
                }
                else if (PosConfigInfo.permitshowbatchno && (SysDataCache.ifusegoodsnumber || SysDataCache.ifuseproducedate || SysDataCache.ifusevaliddate))
                {
                    if (NetWork.SystemNetWorkStatus == NetWorkStatus.Online)
                    {
                        doSelectGoodsNumber(pSelect["pid"].Value.ToString(), pSelect["fullname"].Value.ToString(), row);
                    }
                }
            }
            //营业员
            doSaleManSelect(row);

            //根据规则设置判断是否合并商品数量
            if (PosConfigInfo.samegoodsumqty)
            {
                //判断当前 待售商品是否已经存在购物清单中
                DataGridViewRow _existCell = GetExistsCell(row, i);
                // With samegoodsumqty on, a matching row absorbs the new one. For a sale row the
                // stock check uses (existing qty + 1) × unitrate, for example (3 + 1) × 1 = 4. On
                // success, qty, total and retailtotal are added to the existing row and the new
                // row is removed.
                if (_existCell != null)
                {
                    decimal bcount = Convert.ToDecimal(_existCell.Cells["qty"].Value);
                    bcount = bcount + 1;
                    decimal unit = Convert.ToDecimal(_existCell.Cells["unitrate"].Value);
                    if (goodsType == "0" && doCheckForeFroegroundStock(row, bcount * unit))
                    {
                        // Nulling cellCollection tells the calling lookup method to skip its
                        // stock-transfer check for this rejected product.
                        retail.dgvMain.Rows.RemoveAt(i);
                        ps.cellCollection = null;
                        return;
                    }
                    _existCell.Cells["qty"].Value = Convert.ToDecimal(_existCell.Cells["qty"].Value)
                                                    + Convert.ToDecimal(row.Cells["qty"].Value);
                    _existCell.Cells["total"].Value = Convert.ToDecimal(_existCell.Cells["total"].Value)
                                                      + Convert.ToDecimal(row.Cells["total"].Value);

                    _existCell.Cells["retailtotal"].Value = Convert.ToDecimal(_existCell.Cells["retailtotal"].Value)
                                                    + Convert.ToDecimal(row.Cells["retailtotal"].Value);
                    retail.dgvMain.Rows.RemoveAt(i);
                    // Focus moves to the merged row, because the new row no longer exists.
                    retail.dgvMain.CurrentCell = _existCell.Cells["rowIndex"];
                }
                else
                {
                    // No matching row, so only this row's own quantity is checked against stock.
                    if (goodsType == "0" && doCheckForeFroegroundStock(row))
                    {
                        retail.dgvMain.Rows.RemoveAt(i);
                        ps.cellCollection = null;
                        return;
                    }
                }
            }
            else
            {
                // Without merging, each sale row is checked on its own. Return and gift rows
                // (goodsType other than "0") are not stock-checked.
                if (goodsType == "0" && doCheckForeFroegroundStock(row))
                {
                    retail.dgvMain.Rows.RemoveAt(i);
                    ps.cellCollection = null;
                    return;
                }
            }

            //完成价格计算后立即存储数据到本地文件---发生在最后一次显示小票单格式之后
            DataToFile.AllowSaveRetailDataToFile();
            // Saving is allowed again, then the finished receipt is written to the local file.
            DataToFile.SaveFileData(retail);

            //只有在表格行索引不为-1时，方能形成选中状态，否则将会有异常
            retail.DoChangeGrid();

            // A row removed by merging has Index -1, and selecting it would throw, so selection is
            // skipped.
            if (row.Index >= 0)
            {
                row.Selected = true;
                retail.dgvMain.CurrentCell = row.Cells["fullname"];
            }

            //单纯的售出商品会提示商品和商品数量1
            if (goodsType == "0") retail.lblTip.Text = String.Format("交易商品<{0}>数量为{1}", pSelect["fullname"].Value, DigitUtils.ToQty(1));


            // The grid is refreshed again after the tip text is set.
            retail.DoChangeGrid();
        }

        #endregion

        #region 选择序列号

        /// <summary>
        /// 修改为只查询商品序列号的条码
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="pfullname"></param>
        public static void doSelectGoodsNumber(string pid, string pfullname, DataGridViewRow row, bool clearSerial = false)
        {
            // Skipped during returns (OutMoney) and when the previous form state was OutMoney. The
            // second test comes down to PrevState == OutMoney.
            if (RetailVar.RetailCurrState == RetailState.OutMoney) return;

            if (retail.PrevState != RetailState.Wait && retail.PrevState == RetailState.OutMoney) return;

            string kfullname = PosConfigInfo.KFullName;
            int kid = PosConfigInfo.KID;

            // The goods-number list is requested for the row's free item, or "0" when the itemid
            // cell is empty.
            List<Goodsnumber> plist = GetPTypeGoodsNumberCollection(pid, pfullname, (row.Cells["itemid"].Value ?? "0").ToString());

            // A failed request, an empty body or an empty list leaves the row unchanged.
            if (plist == null || plist.Count == 0)
            {
                return;
            }

            // When serial numbers are tied to batches, choosing again clears the row's serial. If
            // a serial is present the user must confirm first, and declining keeps everything as
            // it was.
            if (clearSerial && SysDataCache.serialrelation)
            {
                if (!string.IsNullOrEmpty((row.Cells["serial"].Value ?? string.Empty).ToString()))
                {
                    if (ExtMessageBox.Show("重新选择批号后，会自动清除该行所选序列号，是否继续？", "批号重选提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        return;
                }
                row.Cells["serial"].Value = string.Empty;
            }

            GoodsnumberSelector fchild = new GoodsnumberSelector(pid, kid, pfullname, kfullname, plist
                , retail, (row.Cells["itemid"].Value ?? "0").ToString());

            //如果是只查出一条数据，则直接取该数据
            if (plist != null && plist.Count == 1)
            {
                row.Cells["goodsnumber"].Value = plist[0].goodsnumber;
                row.Cells["validdate"].Value = plist[0].validdate;
                row.Cells["producedate"].Value = plist[0].producedate;
            }
            else
            {
                DialogResult result = fchild.ShowDialog();
                if (result != DialogResult.OK) return;
                row.Cells["goodsnumber"].Value = fchild.selectedgoodsnumber;
                row.Cells["validdate"].Value = fchild.validdate;
                row.Cells["producedate"].Value = fchild.producedate;
            }
        }
        #endregion

        #region 选择批次

        /// <summary>
        /// 选择商品批次
        /// </summary>
        /// <param name="selectype">1代表根据规则查询批号，2代表根据商品查询批号</param>
        /// <param name="pid"></param>
        /// <param name="pfullname"></param>
        public static void doSelecteBatchNumber(string pid, string pfullname, DataGridViewRow row, int selectype, bool clearSerial = false)
        {
            // The same state guards as doSelectGoodsNumber apply, so nothing happens during
            // returns.
            if (RetailVar.RetailCurrState == RetailState.OutMoney) return;

            if (retail.PrevState != RetailState.Wait && retail.PrevState == RetailState.OutMoney) return;

            string kfullname = PosConfigInfo.KFullName;
            int kid = PosConfigInfo.KID;

            // The request carries the shared itemId, which doPtypeDetails sets to the chosen free
            // item or "0" for the current product.
            JsonData jsonData = new JsonData();
            jsonData["database"] = MasterFormManager.DataBase;
            jsonData["eid"] = UserInfo.EID;
            jsonData["kid"] = kid;
            jsonData["pid"] = pid;
            jsonData["cargoid"] = "-1";
            jsonData["itemid"] = itemId;
            jsonData["filterStr"] = "";

            //执行请求并返回结果
            var ret = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
            {
                Address = string.Format("{0}CarpaServer/CarpaServer.Pos.GoodsnumberDataService.ajax/" + "GetBatchNumber", MasterFormManager.ServiceUrl),
                MethodParams = jsonData,
                Timeout = 30*1000
            });
            // A failed request returns silently. A successful call with an empty or "null" body
            // sets the "联网失败" tip instead.
            if (!ret.Status) return;
            List<BatchNumber> plist = new List<BatchNumber>();
            if (!string.IsNullOrEmpty(ret.Value) && ret.Value.ToLower() != "null")
            {
                //将Json数据转换为对象
                plist = JsonUtils<List<BatchNumber>>.FromJson(ret.Value);
            }
            else
            {
                retail.lblTip.Text = "联网失败！";
                return;
            }
            // Same serial-clearing confirmation as goods-number selection, applied before the
            // batch is chosen.
            if (clearSerial && SysDataCache.serialrelation)
            {
                if (!string.IsNullOrEmpty((row.Cells["serial"].Value ?? string.Empty).ToString()))
                {
                    if (ExtMessageBox.Show("重新选择批次后，会自动清除该行所选序列号，是否继续？", "批次重选提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        return;
                }
                row.Cells["serial"].Value = string.Empty;
            }

            BatchnumberSelector fchild = new BatchnumberSelector(pid, kid, pfullname, kfullname, plist
                , retail);
            //如果是只查出一条数据，则直接取该数据
            if (plist != null && plist.Count == 1 && selectype == 1)
            {
                row.Cells["goodsnumber"].Value = plist[0].goodsnumber;
                row.Cells["validdate"].Value = plist[0].validdate;
                row.Cells["producedate"].Value = plist[0].producedate;
                row.Cells["itemid"].Value = plist[0].itemid;
                row.Cells["itemname"].Value = plist[0].itemname;
                row.Cells["goodscostprice"].Value = plist[0].goodscostprice;//批次进价
            }
            else
            {
                DialogResult result = fchild.ShowDialog();
                if (result != DialogResult.OK) return;
                row.Cells["goodsnumber"].Value = fchild.selectedgoodsnumber;
                row.Cells["validdate"].Value = fchild.validdate;
                row.Cells["producedate"].Value = fchild.producedate;
                row.Cells["itemid"].Value = fchild.selecteditemid;
                row.Cells["itemname"].Value = fchild.selecteditemname;
                row.Cells["goodscostprice"].Value = fchild.selectedgoodscostprice;//批次进价
            }
        }
        #endregion

        #region 营业员选择
        /// <summary>
        /// 营业员选择
        /// </summary>
        /// <returns></returns>
        public static void doSaleManSelect(DataGridViewRow row)
        {
            //是否允许销售时营业员为零
            if (PosConfigInfo.PermitSaleEmployee == 0)
            {
                // When a zero salesperson is not allowed, the logged-in user is used without
                // asking.
                SetDefaultSaleMan(row);
                return;
            }
            //是否记住上一次的营业员
            if (PosConfigInfo.rememberemployee)
            {
                //如果存在LastSelectedSaleMan对象，则取它的默认值;
                if (retail.LastSelectedSaleMan != null)
                {
                    row.Cells["saleeid"].Value = retail.LastSelectedSaleMan.saleeid;
                    row.Cells["saleefullname"].Value = retail.LastSelectedSaleMan.fullname;
                    row.Cells["saleeusercode"].Value = retail.LastSelectedSaleMan.usercode;
                    return;
                }
            }

            //弹出营业员选择框

            EtypeSelector fchild = new EtypeSelector();
            // An accepted choice with data sets the salesperson. A null selection or a cancel
            // falls back to the logged-in user.
            if (fchild.ShowDialog() == DialogResult.OK)
            {
                var temCellCollection = fchild.cellCollection;
                if (temCellCollection == null)
                {
                    SetDefaultSaleMan(row);
                }
                else
                {
                    row.Cells["saleeid"].Value = temCellCollection["saleeid"].Value;
                    row.Cells["saleefullname"].Value = temCellCollection["fullname"].Value;
                    row.Cells["saleeusercode"].Value = temCellCollection["usercode"].Value;
                }

            }
            else
            {
                SetDefaultSaleMan(row);
            }
            fchild.Dispose();
            // Only the dialog path saves the receipt file here. The two early returns leave saving
            // to the caller.
            DataToFile.SaveFileData(retail);

        }
        /// <summary>
        /// 设置默认营业员
        /// </summary>
        /// <param name="row"></param>
        public static void SetDefaultSaleMan(DataGridViewRow row)
        {
            // The default salesperson is the logged-in user: EID, full name and user code.
            row.Cells["saleeid"].Value = UserInfo.EID;
            row.Cells["saleefullname"].Value = UserInfo.FullName;
            row.Cells["saleeusercode"].Value = UserInfo.UserCode;
        }
        #endregion

        #region "退出销售界面、切换用户、加锁操作"

        internal static void ExitRetail()
        {
            // The state is set to Close first, then the form is closed.
            RetailVar.SetRetailCurrState(RetailState.Close);
            retail.Close();
        }

        /// <summary>
        /// 加锁
        /// </summary>
        internal static void LockForm()
        {
            // Locking is refused while the receipt has any rows.
            if (retail.dgvMain.Rows.Count > 0)
                ExtMessageBox.Show("系统在未销售的情况下才能加锁！", "系统提示");
            else
            {
                // While locked, the main panel is disabled and the hot key handler is enabled. The
                // lock panel is stretched over the whole form with focus on the password box.
                retail.hotKey.IsEnabled = true;
                retail.tbPanelMain.Enabled = false;
                retail.LockFormPanel.Width = retail.Width;
                retail.LockFormPanel.Height = retail.Height;
                retail.LockFormPanel.Location = new System.Drawing.Point(0, 0);
                retail.LockFormPanel.Visible = true;
                retail.PassWord.Focus();
                retail.LockFormPanel.BringToFront();
                retail.ActiveControl = retail.PassWord;
            }
        }

        /// <summary>
        /// 解锁方法
        /// </summary>
        internal static void UnLock()
        {
            // The entered text is compared with the logged-in user's stored password. Both
            // outcomes clear the box, and only a match restores the main panel and the input
            // focus.
            if (retail.PassWord.Text == UserInfo.PassWord)
            {
                retail.LockFormPanel.Visible = false;
                retail.hotKey.IsEnabled = false;
                retail.tbPanelMain.Enabled = true;
                retail.PassWord.Text = "";
                retail.ActiveControl = retail.txbInput;
            }
            else
            {
                ExtMessageBox.Show("密码错误！", "系统提示");
                retail.PassWord.Text = "";
            }
        }

        #endregion

        #region "销售单作废"

        /// <summary>
        /// 前台单据取消
        /// </summary>
        public static void BillCancel()
        {
            // No bill is ever cancelled here. Only a tip is shown: no permission when selling with
            // rows, otherwise an invalid-state message.
            if (RetailVar.RetailCurrState == RetailState.InputDisplay && retail.dgvMain.Rows.Count > 0)
            {
                retail.lblTip.Text = "操作取消，您没有【整单取消】操作权限！";
            }
            else
            {
                retail.lblTip.Text = "操作无效，当前状态不能进行【整单取消】操作...";
            }
        }
        #endregion

        #region 销售窗体ESC键操作
        internal static void RetailFormESC()
        {
            // ESC acts according to the current state. A state with no case below does nothing
            // except the grid refresh at the end.
            switch (RetailVar.RetailCurrState)
            {
                // Leaving discount selection returns to promotion mode when a promotion rule id is
                // set, or to plain input otherwise.
                case RetailState.SelectDisCount:
                    {
                        //如果促销价格查询窗体提示牌的数量大于0，则进入促销状态
                        RetailVar.SetRetailCurrState(RetailVar.PromoRuleId == 0 ? RetailState.InputDisplay : RetailState.StationPromotion);
                        RetailVar.Steps = null;
                        retail.lblTip.Text = "销售中";
                        break;
                    }
                case RetailState.BuyCoupon:
                case RetailState.ModifyGoods:
                    {
                        EditBillClass.ModifyGoods();
                        break;
                    }
                // In return mode a non-empty grid needs confirmation before NewBill clears it.
                case RetailState.OutMoney:
                    {
                        if (retail.dgvMain.Rows.Count > 0)
                        {
                            if (
                                ExtMessageBox.Show("系统当前有退货，请确认是否清除！", "系统提示", MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                retail.NewBill();
                            }
                        }
                        else
                        {
                            retail.NewBill();
                        }
                        break;
                    }
                case RetailState.BuyBack:
                    {
                        retail.NewBill();
                        break;
                    }
                // Clearing a sale with rows needs the whole-bill cancel right. If it is not
                // granted, Authority asks for it, and refusal aborts. After confirmation the
                // backup file is deleted before NewBill.
                case RetailState.InputDisplay:
                    {
                        if (retail.dgvMain.Rows.Count > 0)
                        {
                            if (!Limit.LIMIT_NPOS_ALLBILLCANCEL)
                            {
                                if (!retail.Authority(OperatorLimit.LIMIT_NPOS_ALLBILLCANCEL))
                                {
                                    return;
                                }
                            }

                            if (ExtMessageBox.Show("系统当前有需要结算的销售小票，请确认是否清除！", "系统提示", MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                System.IO.File.Delete("BackUpData/BackUpData");
                                retail.NewBill();
                            }
                        }
                        else retail.NewBill();
                        break;
                    }
                // Leaving payment returns to Wait. The input prompt becomes item code or barcode
                // depending on the configured input mode.
                case RetailState.CashPayMoney:
                case RetailState.CardPayMoney:
                    {
                        RetailVar.SetRetailCurrState(RetailState.Wait);
                        RetailVar.Steps = null;
                        
                        if (RetailVar.inputCodeState == InputCodeState.InitForEncoded)
                        {
                            RetailVar.inputCodeType = InputCodeType.InputCode;
                            retail.SetInputDisplay("商品编码：");
                        }
                        else
                        {
                            RetailVar.inputCodeType = InputCodeType.InputBarCode;
                            retail.SetInputDisplay("商品条码:");
                        }
                        break;
                    }
                // Returning from the VIP-info view restores the previous steps and the "退货中" tip
                // when that view was opened from returns. Otherwise steps are cleared for selling.
                // The previous state is then restored.
                case RetailState.FucusBackGoodForVipInfoReturn: //退货-查看会员调转界面进入后退出到退货界面
                    {
                        if (RetailVar.PreviousState == RetailState.OutMoney)
                        {
                            RetailVar.Steps = RetailVar.PreviousSteps;
                            retail.lblTip.Text = "退货中";
                        }
                        else
                        {
                            RetailVar.Steps = null;
                            retail.lblTip.Text = "销售中";
                        }
                        if (RetailVar.inputCodeState == InputCodeState.InitForEncoded)
                        {
                            RetailVar.inputCodeType = InputCodeType.InputCode;
                            retail.SetInputDisplay("商品编码：");
                        }
                        else
                        {
                            RetailVar.inputCodeType = InputCodeType.InputBarCode;
                            retail.SetInputDisplay("商品条码:");
                        }
                        RetailVar.SetRetailCurrState(RetailVar.PreviousState);
                        break;
                    }
                // ESC in Wait closes the retail form.
                case RetailState.Wait:
                    {
                        ExitRetail();

                        break;
                    }
            }
            // The refresh runs for every state, including after ExitRetail.
            retail.DoChangeGrid();
        }

        #endregion

        #region 促销取消操作
        internal static void SaveBoforePromotData()
        {
            // Grid rows are turned into a DataTable and then into BillDetail objects, serialized,
            // compressed and written to BackUpData. The file name is the GetHashCode of the bill
            // code text, so LoadBeforePromotData finds it only with the same bill code.
            DataTable dgvTable = StringHelper.GetDgvToTable(retail.dgvMain);
            List<BillDetail> listdetail = new List<BillDetail>();
            for (int i = 0; i < dgvTable.Rows.Count; i++)
            {
                var temp = DataAssembly.AssemblyDetailPro<BillDetail>(dgvTable.Rows[i]);
                listdetail.Add(temp);
            }
            byte[] bytes1 = DataToFile.FileDataToByte(listdetail);//先分别转化
            byte[] bytes2 = AppUtil.ComPress(bytes1);//后将转化后的字节数组压缩
            // The folder is created on first use so the FileStream below can create the file.
            if (!System.IO.Directory.Exists("BackUpData"))
                System.IO.Directory.CreateDirectory("BackUpData");//判断是否存在文件夹，为下一步创建文件服务。
            System.IO.FileStream fsStream = new System.IO.FileStream(string.Format("BackUpData/{0}", retail.BillCode.Text.GetHashCode().ToString()), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);//创建文件，该文件可以操作压缩元数据bytes2
            fsStream.Write(bytes2, 0, bytes2.Length);//将数据流写入到该文件中

            fsStream.Flush();
            fsStream.Close();
        }

        /// <summary>
        /// 加载没有促销前的备份数据
        /// </summary>
        internal static bool LoadBeforePromotData()
        {
            // The path must be built the same way as in SaveBoforePromotData.
            string path = string.Format("BackUpData/{0}", retail.BillCode.Text.GetHashCode().ToString());
            try
            {
                using (System.IO.Stream sm = new System.IO.FileStream(path, System.IO.FileMode.Open))
                {
                    // A null decompression result returns false and leaves the file in place.
                    byte[] fileDecomp = AppUtil.Decompress(sm);//将文件中的数据解压出来存到字节数组fileDecomp中
                    if (fileDecomp == null) return false;
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(fileDecomp);//以该字节数组为载体创建数据流
                    System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // The binder limits which types the BinaryFormatter may create while reading
                    // the list.
                    formatter.Binder = new BackUpDataBinder();
                    List<BillDetail> listdetail = (List<BillDetail>)formatter.Deserialize(ms);//创建反序列化formatter再将该数据流反序列化赋给listdetail
                    //此时已经得到整个bill的数据，之后使用listdetail赋值给dgvMain就好，但数值较多，抽象出一个function，以备他用
                    DoFormData.doDetailData(listdetail);
                }
                // After restoring, the backup is deleted, promotion ids are cleared, the state
                // goes back to InputDisplay, the receipt is saved, and the LED screen shows the
                // total.
                System.IO.File.Delete(path);
                RetailVar.PromoRuleId = 0;
                RetailVar.PromoIDs = "";
                RetailVar.SetRetailCurrState(RetailState.InputDisplay);
                DataToFile.SaveFileData(retail);
                Peripheral.PerInterface perInterface = new Peripheral.PerInterface();
                perInterface.PosScreenOut(Peripheral.ScreenAType.LEDScreen, retail.TotalInMoney.Text);
                return true;
            }
            catch
            {
                // Any failure (missing file, bad data, a type the binder rejects) shows the
                // message, deletes the file and returns false.
                ExtMessageBox.Show("商品不存在，不能取消促销，请确认后再试", "系统提示");
                System.IO.File.Delete(path);
                return false;
            }

        }

        /// <summary>
        /// 限制备份数据反序列化时可加载的类型
        /// </summary>
        private sealed class BackUpDataBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Resolves "type, assembly" with Type.GetType. An unknown or disallowed type throws
            /// SerializationException, which stops deserialization and lands in
            /// LoadBeforePromotData's catch.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
                if (type == null || !IsAllowed(type))
                    throw new System.Runtime.Serialization.SerializationException(string.Format("不允许的类型：{0}", typeName));
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their element type. Generic types must be List<> or
                // Nullable<> with allowed arguments. Any other type must come from BillDetail's
                // assembly, or be an enum, a primitive, string, decimal, DateTime, TimeSpan, Guid
                // or DBNull. For example, List<BillDetail> passes and Dictionary<,> is refused.
                if (type.IsArray) return IsAllowed(type.GetElementType());
                if (type.IsGenericType)
                {
                    Type definition = type.GetGenericTypeDefinition();
                    if (definition != typeof(List<>) && definition != typeof(Nullable<>)) return false;
                    return type.GetGenericArguments().All(IsAllowed);
                }
                return type.Assembly == typeof(BillDetail).Assembly || type.IsEnum || type.IsPrimitive
                    || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                    || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(DBNull);
            }
        }

        #endregion

        /// <summary>
        /// 同步系统时间（事件）
        /// </summary>
        public static void SystemEvents_TimeChanged(object sender, EventArgs e)
        {
            // The handler unsubscribes itself first, so it reacts to one time change per
            // subscription.
            Microsoft.Win32.SystemEvents.TimeChanged -= SystemEvents_TimeChanged;

            // A change not made by the POS's own sync saves the time config with "-1" for the four
            // time strings, a default DateTime and "1".
            if (!SynSystemTimeClass.isSynTimeByPos)
            {
                string earthDeskTime = "-1";
                string earthUTCTime = "-1";
                string macDeskTime = "-1";
                string macUTCTime = "-1";
                DateTime dateTime = new DateTime();
                SynSystemTimeClass.SaveConfigInfo(earthDeskTime, earthUTCTime, macDeskTime, macUTCTime, dateTime, "1");
            }
            // If today's date no longer matches the login date and the POS did not make the
            // change, all caches are cleared. The state becomes ReLogin, the backup file is
            // removed and the form closes.
            if (DateTime.Today != UserInfo.LoginTime.Date && !SynSystemTimeClass.isSynTimeByPos)
            {
                ExtMessageBox.Show(retail, "检测到系统日期修改，将退出到登录界面，并且清除当前销售数据！");
                CacheList.InvalidateAllCache();
                RetailVar.SetRetailCurrState(RetailState.ReLogin);
                if (System.IO.File.Exists("BackUpData/BackUpData")) System.IO.File.Delete("BackUpData/BackUpData");
                retail.Close();
            }
            // The flag is cleared so that the next change counts as external unless the sync sets
            // it again.
            SynSystemTimeClass.isSynTimeByPos = false;
        }

        /// <summary>
        /// Login-screen variant: it saves the same config for external changes but stays subscribed
        /// and does no logout check.
        /// </summary>
        public static void SystemEventsLogin_TimeChanged(object sender, EventArgs e)
        {
            if (!SynSystemTimeClass.isSynTimeByPos)
            {
                SynSystemTimeClass.SaveConfigInfo("-1", "-1", "-1", "-1", new DateTime(), "1");
            }
            SynSystemTimeClass.isSynTimeByPos = false;
        }

        #region 带序列号商品品选择
        /// <summary>
        /// 查询商品序列号
        /// </summary>
        /// <param name="pid">商品pid</param>
        /// <param name="pfullname">商品名称</param>
        /// <param name="itemid">商品自由项</param>
        /// <returns></returns>
        public static List<Goodsnumber> GetPTypeGoodsNumberCollection(string pid, string pfullname, string itemid = "0")
        {
            // Builds the request body for the configured warehouse id, the product and its free
            // item ("0" by default).
            JsonData jsonData = new JsonData();
            jsonData["database"] = MasterFormManager.DataBase;
            jsonData["eid"] = UserInfo.EID;
            jsonData["kid"] = PosConfigInfo.KID;
            jsonData["pid"] = pid;
            jsonData["cargoid"] = "-1";
            jsonData["itemid"] = itemid;
            jsonData["filterStr"] = "";

            //执行请求并返回结果
            var ret = InvokeService.ServiceRequest<string>(new ServiceRequestParams()
            {
                Address =string.Format("{0}CarpaServer/CarpaServer.Pos.GoodsnumberDataService.ajax/" +"GetGoodsNumber",MasterFormManager.ServiceUrl),
                MethodParams = jsonData,
                Timeout = 30*1000
            });
            // Returns null on a failed call or an empty or "null" body. Otherwise it returns the
            // deserialized list, which may be empty; doSelectGoodsNumber treats null and empty
            // alike.
            if (!ret.Status) return null;
            if (!string.IsNullOrEmpty(ret.Value) && ret.Value.ToLower() != "null")
                //将Json数据转换为对象
                return JsonUtils<List<Goodsnumber>>.FromJson(ret.Value);
            else
                return null;
        }
        #endregion
    }
}
