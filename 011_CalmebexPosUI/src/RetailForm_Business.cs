/*
 * Handles serial-number entry, quantity stepping and cell display for the sale grid dgvMain. A
 * scanned serial goes to the server's GetSerialPtypeInfo service. The reply either builds a new
 * row, priced through AllPriceProcess and checked against discount coupons, or is added to a
 * matching row found by GetExistsCell. DoChangeGrid then recomputes the grid. IsSerialBuyBack
 * decides from RetailVar.RetailCurrState and PrevState whether the scan is a return, which flips
 * the sign of quantity and totals. The double-click handler and the quantity methods read
 * RetailVar state first and do nothing when the sale is locked.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosModel.Selector;
using Calmebex.Peripheral;
using Calmebex.PosUI.Coupon;
using Calmebex.PosUI.UIHelper;
using System.Drawing;
using LitJson;


namespace Calmebex.PosUI
{
    /// <summary>
    /// 销售单窗口
    /// </summary>
    partial class RetailForm
    {
        /// <summary>
        /// 用于（已完成）单据查询过程中，判断当前销售单的状态是否是单据查询赋值的扫描而非系统自动状态
        /// </summary>
        public RetailState PrevState = RetailState.InputDisplay;

        /// <summary>
        ///  作为收银界面记录上一次选择的营业员
        /// </summary>
        public SaleMan LastSelectedSaleMan = null;

        /// <summary>
        /// 序列号录入处理函数
        /// </summary>
        private void SerialInputProcess(RetailState currentstate)
        {
            //强制模式下，如果未入款直接提示错误
            if (PosComSysdataCache.ForceInOutMoney
            && CommonUtils.IsNeedInMoney())
            {
                // When forced cash-in mode is on and no money has been put in yet, only a tip is
                // shown and the scan is dropped; the input box keeps its text.
                this.lblTip.Text = "强制模式下，请先入款！";
                return;
            }

            // Serial lookup needs the server, so an offline check stops here before any grid
            // change.
            if (!RetailUIUtils.CheckConnectInternet())
                return;

            var text = txbInput.Text.Trim();
            if (string.IsNullOrEmpty(text))
                return;

            // A serial already present in the grid is rejected up front so the same unit cannot be
            // sold twice in one bill.
            if (ContainsSerial(text))
            {
                ExtMessageBox.Show(string.Format("该序列号【{0}】已经录入", text), "序列号录入提示");
                this.txbInput.ResetText();
                return;
            }

            // Request payload: database, serial, kid and posid identify the lookup, and isbackbill
            // is 1 for a return scan and 0 for a sale, as judged by IsSerialBuyBack; the call
            // waits up to 30000 ms.
            JsonData jd = new JsonData();
            jd["database"] = MasterFormManager.DataBase;
            jd["serial"] = text;
            jd["kid"] = PosConfigInfo.KID;
            jd["isbackbill"] = IsSerialBuyBack() ? 1 : 0;
            jd["posid"] = PosConfigInfo.ID;
            var resSerial = InvokeService.ServiceRequest<string>(
                new ServiceRequestParams
                {
                    Address = string.Format("{0}CarpaServer/CarpaServer.Pos.GoodsnumberDataService.ajax/GetSerialPtypeInfo", MasterFormManager.ServiceUrl),
                    MethodParams = jd,
                    Timeout = 30000
                }
            );

            // A failed call is reported with a plain MessageBox and the input text is left in
            // place so the cashier can retry.
            if (!resSerial.Status)
            {
                MessageBox.Show("联网失败！");
                return;
            }
            // An empty reply or the literal text "null" (any case) means nothing was found; the
            // input is cleared without a message.
            if (string.IsNullOrEmpty(resSerial.Value) || resSerial.Value.ToLower() == "null")
            {
                this.txbInput.ResetText();
                return;
            }
            SerialInfo serialinfo =
                JsonUtils<SerialInfo>.FromJson(resSerial.Value);
            if (serialinfo == null || string.IsNullOrEmpty(text))
                return;
            // The server reports refusals as type "error"; its message is shown as is and the
            // input is cleared.
            if (serialinfo.type == "error")
            {
                ExtMessageBox.Show(serialinfo.message, "序列号录入提示");
                this.txbInput.ResetText();
                return;
            }

            // Looks for a row the serial can join; null means a new row must be built below.
            var existsrow = GetExistsCell(serialinfo);

            //是否为退货的销售单
            decimal factor = IsSerialBuyBack() ? -1 : 1;
            // Serials are only counted against base-unit rows (unitrate 1), because each serial
            // adds exactly one unit to qty.
            if (existsrow != null 
                && Convert.ToDecimal(existsrow.Cells["unitrate"].Value) != 1)
            {
                ExtMessageBox.Show("当前行商品单位为非基本单位，不能录入序列号！", "序列号录入提示");
                this.txbInput.ResetText();
                return;
            }
            //已存在行数据处理
            if (existsrow == null)
            {
                //新建一行
                var newindex = this.dgvMain.Rows.Add();
                // Fills every cell the rest of the form reads from the server's SerialInfo; the
                // price cells are rounded through DigitUtils so later totals start from the same
                // precision.
                existsrow = this.dgvMain.Rows[newindex];
                existsrow.Cells["pid"].Value = serialinfo.pid;
                existsrow.Cells["serial"].Value = serialinfo.serial;
                existsrow.Cells["fullname"].Value = serialinfo.fullname;
                existsrow.Cells["usercode"].Value = serialinfo.usercode;
                existsrow.Cells["tax"].Value = DigitUtils.ToTax(0);
                existsrow.Cells["standard"].Value = serialinfo.standard;
                existsrow.Cells["itemname"].Value = serialinfo.itemname;
                existsrow.Cells["unitname"].Value = serialinfo.unitname;
                existsrow.Cells["retailprice"].Value = DigitUtils.ToPrice(serialinfo.retailprice);
                existsrow.Cells["discount"].Value = DigitUtils.ToDiscount(serialinfo.discount);
                existsrow.Cells["price"].Value = DigitUtils.ToPrice(serialinfo.price);
                // One serial is one unit, so qty starts at factor: 1 for a sale, -1 for a return.
                // With price 20.00 a return row gets qty -1, retailtotal and total -20.00.
                existsrow.Cells["qty"].Value = factor * DigitUtils.ToQty(1);//原来此处为0 现在因为序列号录入导致qty不为0
                existsrow.Cells["retailtotal"].Value = factor * DigitUtils.ToTotal(serialinfo.retailprice);
                existsrow.Cells["total"].Value = factor * DigitUtils.ToTotal(serialinfo.price);
                existsrow.Cells["unitid"].Value = serialinfo.unitid;
                existsrow.Cells["unitrate"].Value = serialinfo.unitrate;
                existsrow.Cells["state"].Value = "0";
                existsrow.Cells["itemid"].Value = serialinfo.itemid;
                // iscombined takes customitemfrom when the server sent one, otherwise "0".
                existsrow.Cells["iscombined"].Value = serialinfo.customitemfrom == null ? "0" : serialinfo.customitemfrom;
                existsrow.Cells["id"].Value = 0;
                existsrow.Cells["barcode"].Value = serialinfo.barcode;
                existsrow.Cells["isgift"].Value = "0";
                existsrow.Cells["billcomment"].Value = "";
                //存储商品的单商品促销对应的促销类型
                existsrow.Cells["promotype"].Value = 0;
                existsrow.Cells["name"].Value = serialinfo.name;

                // The new row copies the id, name and code of the last chosen salesperson, if any.
                existsrow.Cells["saleeid"].Value = LastSelectedSaleMan != null ? LastSelectedSaleMan.saleeid : null;
                existsrow.Cells["saleefullname"].Value = LastSelectedSaleMan != null ? LastSelectedSaleMan.fullname : null;
                existsrow.Cells["saleeusercode"].Value = LastSelectedSaleMan != null ? LastSelectedSaleMan.usercode : null;
                existsrow.Cells["validdate"].Value = serialinfo.validdate;
                existsrow.Cells["producedate"].Value = serialinfo.producedate;
                existsrow.Cells["goodsnumber"].Value = serialinfo.goodsnumber;
                existsrow.Cells["barcode"].Value = serialinfo.barcode ?? "";

                existsrow.Cells["goodscostprice"].Value = serialinfo.costprice;
                existsrow.Cells["ifserial"].Value = serialinfo.ifserial;
                existsrow.Cells["type"].Value = serialinfo.model;
                existsrow.Cells["showpromoname"].Value = "无";
                
                // Selecting the row and making its total cell current puts the focus on the new
                // row.
                existsrow.Selected = true;
                this.dgvMain.CurrentCell = existsrow.Cells["total"];

                // 计算促销
                AllPriceProcess pp = new AllPriceProcess(existsrow);
                pp.vipcardtypeid = RetailVar.VipCardTypeId.ToString();
                pp.ProcessData();

                //判断新行是否适用折扣券
                if (!CouponUtility.RowUseDiscountCoupon(existsrow, this))
                {
                    this.lblTip.Text = "商品使用折扣券失败！";
                    return;
                };

                // A free-item selector is shown only when the serial carries a custom item and
                // custom-item source, free items are enabled and serialrelation is off.
                if (!string.IsNullOrEmpty(serialinfo.customitemid) && !string.IsNullOrEmpty(serialinfo.customitemfrom) && SysDataCache.IsFreeItem && !SysDataCache.serialrelation)
                {
                    //一物一档，不适用自由项
                    var f = new FreeCustomItemSelector(Convert.ToInt32(serialinfo.customitemid), Convert.ToInt32(serialinfo.customitemfrom));
                    f.ShowDialog();
                    if (f.DialogResult == DialogResult.OK)
                    {
                        existsrow.Cells["itemname"].Value = f.returnvalue["itemname"];
                        existsrow.Cells["itemid"].Value = f.returnvalue["itemid"];
                    }
                    else
                    {
                        // Cancelling the selector removes the row just added, by the index
                        // Rows.Add returned, so no item without a chosen free item stays in the
                        // bill.
                        dgvMain.Rows.RemoveAt(newindex);
                        ExtMessageBox.Show("自由项管理商品必须选择自由项", "序列号录入提示");
                        this.txbInput.ResetText();

                        return;
                    }
                }
            }
            else
            {
                //因为存在要回退的需要先存储
                var saveqty = existsrow.Cells["qty"].Value;

                // A matching row with no serial yet (for example one entered by barcode) has its
                // qty reset to 0 before the add below. The first serial then leaves it at exactly
                // ±1 rather than adding to the old count: a row of qty 2 becomes qty 1.
                if (string.IsNullOrEmpty((existsrow.Cells["serial"].Value ?? "").ToString()))
                {
                    existsrow.Cells["serial"].Value = serialinfo.serial;
                    existsrow.Cells["qty"].Value = DigitUtils.ToQty(0);
                }
                else
                    existsrow.Cells["serial"].Value += "я" + serialinfo.serial;
                decimal result = 0;
                //此处判断增加兑换券逻辑
                if (!CouponUtility.IsRowUsedExchangeCoupon(existsrow, this))
                {
                    // Without an exchange coupon the row moves by one unit in the bill's
                    // direction: qty 3 becomes 4 on a sale, and -3 becomes -4 on a return.
                    result = DigitUtils.ToQty(Convert.ToDecimal(existsrow.Cells["qty"].Value) + factor);
                    existsrow.Cells["qty"].Value = result;
                }
                else
                {
                    // A row bound to an exchange coupon keeps the qty it had before this scan,
                    // saved in saveqty, even though the serial was still appended.
                    result = DigitUtils.ToQty(saveqty);
                    existsrow.Cells["qty"].Value = result;
                }
                // Totals are rebuilt from the row's own prices times the new qty. Price 12.50 at
                // qty 3 gives total 37.50. A missing price cell counts as 0.
                decimal retailprice = DigitUtils.ToPrice(Convert.ToDecimal(existsrow.Cells["retailprice"].Value ?? "0"));
                decimal price = DigitUtils.ToPrice(Convert.ToDecimal(existsrow.Cells["price"].Value ?? "0"));
                existsrow.Cells["retailtotal"].Value = DigitUtils.ToTotal(retailprice * result);
                existsrow.Cells["total"].Value = DigitUtils.ToTotal(price * result);
            }
            //设置当前销售状态
            RetailVar.SetRetailCurrState(currentstate);

            // Sends the TotalInMoney text, as it stands at this point, to the customer display.
            PerInterface per = new PerInterface();
            per.PosScreenOut(ScreenAType.Total, this.TotalInMoney.Text);

            //校验计算合计行编号
            DoChangeGrid();

            // With transfer allowed, stock is checked in base units (qty × unitrate). If too
            // little is on hand, the transfer screen opens; combination products are skipped.
            if (PosConfigInfo.AllowTransferGoods)
            {
                //打开库存查询界面，是库存不够时的调拨
                if ((existsrow.Cells["iscombinationproduct"].Value ?? "0").ToString() != "1")
                {
                    if (StockQueryForTransfer.CheckEditGoodsCountIsEnough(Convert.ToDecimal(existsrow.Cells["qty"].Value) * Convert.ToDecimal(existsrow.Cells["unitrate"].Value), existsrow.Cells["usercode"].Value.ToString(), this) == false)
                    {
                        StockQueryForTransfer.TransferGoods(Convert.ToDecimal(existsrow.Cells["qty"].Value) * Convert.ToDecimal(existsrow.Cells["unitrate"].Value), existsrow.Cells["usercode"].Value.ToString(), this);
                    }
                }
            }
            //清空当前消息
            this.txbInput.ResetText();
        }

        /// <summary>
        /// Finds the first grid row the serial can be added to, or null. With serialrelation on, a
        /// row must match pid, itemid, produce date, valid date and goods number, with null dates
        /// and numbers treated as empty text; it must be in base unit and, under batch costing,
        /// have the same rounded cost price. With serialrelation off, pid and a base unit are
        /// enough. Callers build a new row on null.
        /// </summary>
        private DataGridViewRow GetExistsCell(SerialInfo serialinfo)
        {
            //如果一物一档则不比较pid了
            foreach (DataGridViewRow row in this.dgvMain.Rows)
            {
                if (SysDataCache.serialrelation && serialinfo.pid.ToString() == row.Cells["pid"].Value.ToString()
                    && serialinfo.itemid == Convert.ToInt32(row.Cells["itemid"].Value)
                    && (serialinfo.producedate ?? "") == (row.Cells["producedate"].Value ?? "").ToString()
                    && (serialinfo.validdate ?? "") == (row.Cells["validdate"].Value ?? "").ToString()
                    && (serialinfo.goodsnumber ?? "") == (row.Cells["goodsnumber"].Value ?? "").ToString()
                    && (Convert.ToDecimal(row.Cells["unitrate"].Value) == 1)
                    && ((SysDataCache.costway == CostWay.Batch) ? (DigitUtils.ToPrice(serialinfo.costprice) == DigitUtils.ToPrice(row.Cells["goodscostprice"].Value ?? "0")) : true)
                    )
                    return row;
                if (!SysDataCache.serialrelation && serialinfo.pid.ToString() == row.Cells["pid"].Value.ToString()
                    && (Convert.ToDecimal(row.Cells["unitrate"].Value) == 1))
                    return row;
            }
            return null;
        }

        /// <summary>
        /// 扫描当前序列号是退货还是销售
        /// 需要根据当前状态分析判断是仍旧在切换选择模式下进行序列号录入
        /// </summary>
        public bool IsSerialBuyBack()
        {
            // In plain input display a scan is always a sale. Otherwise it is a return when the
            // form's PrevState or the global current state is BuyBack.
            if (RetailVar.RetailCurrState == RetailState.InputDisplay)
                return false;
            return (RetailState.BuyBack == PrevState)
                //如果当前状态是退货状态 则表示肯定为退货 一旦录入退货则处于该状态
                || RetailState.BuyBack == RetailVar.RetailCurrState;
        }


        /// <summary>
        /// 双击选择序列号条码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //已锁定
            if (RetailState.Locked == RetailVar.RetailCurrState)
                return;

            // Header clicks report -1 for the row or column index and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            string colname = this.dgvMain.Columns[e.ColumnIndex].Name;
            string pid = this.dgvMain.Rows[e.RowIndex].Cells["pid"].Value.ToString();
            string fullname = this.dgvMain.Rows[e.RowIndex].Cells["fullname"].Value.ToString();
            //组合商品序列号不输入 也不修改数量
            if ((this.dgvMain.Rows[e.RowIndex].Cells["iscombinationproduct"].Value ?? "0").ToString().Equals("1"))
                return;
            // The test is whether the column name is contained in "serial", so the serial column
            // takes this branch and every other column goes to the quantity branch.
            if ("serial".Contains(colname.ToLower()))
            {
                if (!RetailUIUtils.CheckConnectInternet())
                {
                    ExtMessageBox.Show("网络连接失败", "序列号录入提示");
                    return;
                }
                // In returns driven by serial or by no original bill, serials cannot be edited
                // from the grid.
                if (RetailState.BuyBack == RetailVar.RetailCurrState
                    && (RetailVar.BuyBackType == BuyBackSteps.Serial
                    || RetailVar.BuyBackType == BuyBackSteps.WithoutOriginalBill)
                    )
                    return;

                // The row checked from here on is the current cell's row, while pid and fullname
                // were read from the double-clicked row.
                var currentrow = this.dgvMain.CurrentCell;
                if (currentrow == null || currentrow.RowIndex < 0)
                {
                    ExtMessageBox.Show("请将光标定位到需要扫入序列号行", "序列号录入提示");
                    return;
                }

                var rowindex = currentrow.RowIndex;
                bool flag = PtypeManager.IfPtypeSerial(pid);
                if (flag == false)
                {
                    ExtMessageBox.Show(string.Format("光标定位行商品【{0}】不是序列号商品!", fullname), "序列号录入提示");
                    return;
                }

                DataGridViewRow row = this.dgvMain.Rows[rowindex];
                // As with scanning, a serial dialog is refused on a row whose unit is not the base
                // unit.
                if (row != null && Convert.ToDecimal(row.Cells["unitrate"].Value) != 1)
                {
                    ExtMessageBox.Show("该行商品单位为非基本单位，不能录入序列号！", "序列号录入提示");
                    return;
                }

                SerialInputForm sf = new SerialInputForm(pid, fullname, this);
                sf.ShowDialog();
                // The grid is recomputed after the dialog closes, whether or not it ended with OK.
                DoChangeGrid();
                if (sf.DialogResult == DialogResult.OK)
                {
                    // The stock check after OK uses CurrentRow and the same base-unit quantity
                    // rule as scanning.
                    if (PosConfigInfo.AllowTransferGoods)
                    {                    //打开库存查询界面，是库存不够时的调拨
                        if ((this.dgvMain.CurrentRow.Cells["iscombinationproduct"].Value ?? "0").ToString() != "1")
                        {
                            if (StockQueryForTransfer.CheckEditGoodsCountIsEnough(Convert.ToDecimal(this.dgvMain.CurrentRow.Cells["qty"].Value) * Convert.ToDecimal(this.dgvMain.CurrentRow.Cells["unitrate"].Value), this.dgvMain.CurrentRow.Cells["usercode"].Value.ToString(), this) == false)
                            {
                                StockQueryForTransfer.TransferGoods(Convert.ToDecimal(this.dgvMain.CurrentRow.Cells["qty"].Value) * Convert.ToDecimal(this.dgvMain.CurrentRow.Cells["unitrate"].Value), this.dgvMain.CurrentRow.Cells["usercode"].Value.ToString(), this); //需要门店的销售商品的编码
                            }
                        }
                    }
                }
            }
            else
            {
                // Editing batch or date details by double-click is offered only for goods-number
                // products or when produce or valid dates are in use.
                if (!PtypeManager.IsGoodNumberPtype(this.dgvMain.Rows[e.RowIndex].Cells["pid"].Value.ToString())
                    && !SysDataCache.ifuseproducedate && !SysDataCache.ifusevaliddate)
                {
                    return;
                }

                if ("qty".Contains(colname.ToLower()))
                {
                    // In a return, current or previous, the quantity cell cannot open the batch or
                    // goods-number selectors.
                    if (RetailVar.RetailCurrState == RetailState.BuyBack)
                        return;
                    if (PrevState != RetailState.InputDisplay && PrevState == RetailState.BuyBack)
                        return;
                    //批次成本开启，则强制弹出批次成本特价窗体
                    if (SysDataCache.costway == CostWay.Batch)
                    {
                        if (NetWork.SystemNetWorkStatus == NetWorkStatus.Online)
                        {
                            //选择批次成本：批次成本=》零售价=》商品价
                            DailyOperator.doSelecteBatchNumber(pid, fullname, this.dgvMain.Rows[e.RowIndex], 0, true);
                        }
                    }
                    //只要需要开启任意之一[必须修改其中任何一个：一个修改为多个即可],这样收银员可以方便的修改
                    else if (SysDataCache.ifusegoodsnumber || SysDataCache.ifuseproducedate || SysDataCache.ifusevaliddate)
                    {
                        if (NetWork.SystemNetWorkStatus == NetWorkStatus.Online)
                        {
                            DailyOperator.doSelectGoodsNumber(pid, fullname, this.dgvMain.Rows[e.RowIndex], true);
                        }
                        // With samegoodsumqty set, Calculator.Sum is run after the goods-number
                        // choice.
                        if (PosConfigInfo.samegoodsumqty)
                        {
                            Calculator.Sum();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 主界面序列号录入控制热键
        /// </summary>
        private void RetailForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Enter opens the serial dialog for the current row, as double-click does. It
            // checks neither the locked state nor the unit rate, and it does not call DoChangeGrid
            // afterwards.
            if ((e.Control) && (e.KeyCode == Keys.Return))   //Ctrl+Enter键
            {
                // Has no effect unless serial management is on.
                if (!SysDataCache.mngserial)
                {
                    //必须开启序列号功能才有效果
                    return;
                }

                if (!RetailUIUtils.CheckConnectInternet())
                    return;
                var currentrow = this.dgvMain.CurrentCell;
                if (currentrow == null || currentrow.RowIndex < 0)
                {
                    ExtMessageBox.Show("请将光标定位到需要扫入序列号行", "序列号录入提示");
                    return;
                }

                if (currentrow.ColumnIndex < 0 || currentrow.RowIndex < 0)
                    return;
                string pid = this.dgvMain.Rows[currentrow.RowIndex].Cells["pid"].Value.ToString();
                string fullname = this.dgvMain.Rows[currentrow.RowIndex].Cells["fullname"].Value.ToString();
                var rowindex = currentrow.RowIndex;
                bool flag = PtypeManager.IfPtypeSerial(pid);
                if (flag == false)
                {
                    ExtMessageBox.Show(string.Format("光标定位行商品【{0}】不是序列号商品!", fullname), "序列号录入提示");
                    return;
                }
                SerialInputForm sf = new SerialInputForm(pid, fullname, this);
                sf.ShowDialog();
            }
        }

        /// <summary>
        /// 表头单击事件
        /// </summary>
        private void dgvMain_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // DoChangeGrid is run after a header click.
            DoChangeGrid();
        }

        /// <summary>
        /// Turns raw cell values into display text by the column's DataPropertyName, using the
        /// DigitUtils formatter for prices, discount, totals, qty, tax and unit rate. A value that
        /// does not parse is shown as the formatted 0. A null value throws on ToString and is
        /// caught, so that cell keeps its unformatted value.
        /// </summary>
        private void OnNumberFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                decimal result;
                switch (dgvMain.Columns[e.ColumnIndex].DataPropertyName)
                {
                    case "retailprice":
                    case "price":
                    case "goodscostprice":
                        decimal.TryParse(e.Value.ToString(), out result);
                        e.Value = DigitUtils.ToPriceText(result);
                        break;
                    case "discount":
                        decimal.TryParse(e.Value.ToString(), out result);
                        e.Value = DigitUtils.ToDiscountText(result);
                        break;
                    case "retailtotal":
                    case "total":
                        decimal.TryParse(e.Value.ToString(), out result);
                        e.Value = DigitUtils.ToTotalText(result);
                        break;
                    case "qty":
                        decimal.TryParse(e.Value.ToString(), out result);
                        e.Value = DigitUtils.ToQtyText(result);
                        break;
                    case "tax":
                        decimal.TryParse(e.Value.ToString(), out result);
                        e.Value = DigitUtils.ToTaxText(result);
                        break;
                    case "unitrate":
                        //单位换算比
                        decimal.TryParse(e.Value.ToString(), out result);
                        e.Value = DigitUtils.ToTranslateRate(result);
                        break;
                }
            }
            catch (Exception)
            {
            }

            // The showgift column shows 赠品 when isgift is "1" and 否 otherwise; it is chosen by
            // column Name, not DataPropertyName.
            if (dgvMain.Columns[e.ColumnIndex].Name == "showgift")
            {
                e.Value = (dgvMain.Rows[e.RowIndex].Cells["isgift"].Value != null && dgvMain.Rows[e.RowIndex].Cells["isgift"].Value.ToString() == "1") ? "赠品" : "否";
            }

            // Selection mode and selection colour are reapplied on every formatting event.
            dgvMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvMain.DefaultCellStyle.SelectionBackColor = Color.FromArgb(138, 172, 223);
        }

        /// <summary>
        /// Lets other code in the assembly set the form's tip text.
        /// </summary>
        internal void SetLblTip(String message)
        {
            this.lblTip.Text = message;
        }


        /// <summary>
        /// 数量减1函数
        /// </summary>
        private void SubOneQty()
        {
            // Each of these guards shows the same tip: not after a serial return, not during
            // balance, not while locked, and not without a current row.
            if (RetailVar.PreviousState == RetailState.BuyBack && RetailVar.BuyBackType == BuyBackSteps.Serial)
            {
                MainFormMessager.ShowTips("该功能键在当前状态下无效!");
                return;
            }
            if (RetailVar.RetailCurrState == RetailState.Balance)
            {
                MainFormMessager.ShowTips("该功能键在当前状态下无效!");
                return;
            }
            if (RetailVar.RetailCurrState == RetailState.Locked)
            {
                MainFormMessager.ShowTips("该功能键在当前状态下无效!");
                return;
            }

            System.Windows.Forms.DataGridViewRow currentrow = this.dgvMain.CurrentRow;
            if (currentrow == null)
            {
                MainFormMessager.ShowTips("该功能键在当前状态下无效!");
                return;
            }

            // Rows bound to an exchange coupon have a fixed quantity.
            if (CouponUtility.IsRowUsedExchangeCoupon(currentrow, this))
            {
                this.lblTip.Text = "兑换商品不能更改数量！";
                return;
            }
            decimal qty = 0;
            decimal retailprice = 0;
            decimal price = 0;
            decimal.TryParse((currentrow.Cells["qty"].Value ?? string.Empty).ToString(), out qty);
            decimal.TryParse((currentrow.Cells["retailprice"].Value ?? string.Empty).ToString(), out retailprice);
            decimal.TryParse((currentrow.Cells["price"].Value ?? string.Empty).ToString(), out price);
            // The first step records the starting qty in oldqty; AddOneQty uses it as the limit
            // for returns.
            if (string.IsNullOrEmpty((currentrow.Cells["oldqty"].Value ?? string.Empty).ToString()))
            {
                currentrow.Cells["oldqty"].Value = qty;
            }

            // Return quantities are negative, so "minus one" moves toward zero: -3 becomes -2. At
            // -1 the step would reach 0, so nothing changes and the row stays at -1.
            if (RetailVar.RetailCurrState == RetailState.BuyBack && RetailVar.BuyBackType == BuyBackSteps.WithoutOriginalBill)
            {
                if (++qty < 0)//如果执行+1后还是退货则减数量
                {
                    currentrow.Cells["qty"].Value = qty;
                    currentrow.Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal((retailprice * qty).ToString()));
                    currentrow.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal((price * qty).ToString()));
                    DoChangeGrid();
                }
            }
            else if (RetailVar.PreviousState == RetailState.BuyBack || RetailVar.RetailCurrState == RetailState.BuyBack)
            {
                if (++qty < 0)//如果执行+1后还是退货则减数量
                {
                    currentrow.Cells["qty"].Value = qty;
                    currentrow.Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal((retailprice * qty).ToString()));
                    currentrow.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal((price * qty).ToString()));
                    DoChangeGrid();
                }
            }
            else
            {
                // On a sale the qty never drops below 1: 3 becomes 2, and 1 stays 1.
                if (qty > 1)
                {
                    currentrow.Cells["qty"].Value = --qty;
                    currentrow.Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal((retailprice * qty).ToString()));
                    currentrow.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal((price * qty).ToString()));
                    DoChangeGrid();
                }
            }
        }

        /// <summary>
        /// 数量加1函数
        /// </summary>
        private void AddOneQty()
        {
            // Same guards as SubOneQty, in the same order.
            if (RetailVar.PreviousState == RetailState.BuyBack && RetailVar.BuyBackType == BuyBackSteps.Serial)
            {
                MainFormMessager.ShowTips("该功能键在当前状态下无效!");
                return;
            }
            if (RetailVar.RetailCurrState == RetailState.Balance)
            {
                MainFormMessager.ShowTips("该功能键在当前状态下无效!");
                return;
            }
            if (RetailVar.RetailCurrState == RetailState.Locked)
            {
                MainFormMessager.ShowTips("该功能键在当前状态下无效!");
                return;
            }

            System.Windows.Forms.DataGridViewRow currentrow = this.dgvMain.CurrentRow;
            if (currentrow == null)
            {
                MainFormMessager.ShowTips("该功能键在当前状态下无效!");
                return;
            }

            if (CouponUtility.IsRowUsedExchangeCoupon(currentrow, this))
            {
                this.lblTip.Text = "兑换商品不能更改数量！";
                return;
            }
            decimal qty = 0;
            decimal retailprice = 0;
            decimal price = 0;
            decimal.TryParse((currentrow.Cells["qty"].Value ?? string.Empty).ToString(), out qty);
            decimal.TryParse((currentrow.Cells["retailprice"].Value ?? string.Empty).ToString(), out retailprice);
            decimal.TryParse((currentrow.Cells["price"].Value ?? string.Empty).ToString(), out price);

            // In a return without an original bill, "plus one" adds a returned unit, making qty
            // more negative with no limit: -2 becomes -3.
            if (RetailVar.RetailCurrState == RetailState.BuyBack && RetailVar.BuyBackType == BuyBackSteps.WithoutOriginalBill)
            {
                currentrow.Cells["qty"].Value = --qty;
                currentrow.Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal((retailprice * qty).ToString()));
                currentrow.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal((price * qty).ToString()));
                DoChangeGrid();
            }
            else if (RetailVar.PreviousState == RetailState.BuyBack || RetailVar.RetailCurrState == RetailState.BuyBack)
            {
                //当前数量-1若小于退货单中的原始数量则是终端调拨后 继续减数量 会出现bug
                if (--qty < Convert.ToDecimal(currentrow.Cells["oldqty"].Value))
                {
                    return;
                }
                currentrow.Cells["qty"].Value = qty;
                currentrow.Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal((retailprice * qty).ToString()));
                currentrow.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal((price * qty).ToString()));
                DoChangeGrid();
            }
            else
            {
                // On a sale the qty simply rises by one and both totals are recomputed from the
                // row prices.
                currentrow.Cells["qty"].Value = ++qty;
                currentrow.Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal((retailprice * qty).ToString()));
                currentrow.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal((price * qty).ToString()));
                DoChangeGrid();
            }
        }
    }
}
