/*
 * Drives the cash-register screen of the retail form: setting up its helper objects, starting and
 * resetting bills, and turning Enter presses, key presses and button clicks into sale, return,
 * discount and cash actions. InitBill hands this form to each UIHelper object, so the later calls
 * into Calculator, DoBalance, DoBuyBack and the others act on this form. Bill state lives in the
 * static RetailVar and in grid rows. NewBill and RefreshUI reset both to a Wait-state POS bill,
 * and RetailFormEnter dispatches on RetailVar.RetailCurrState and RetailVar.inputCodeType. Most
 * toolbar handlers call DoBanlancedRefresh first, which opens a fresh bill when
 * hotKey.IsNeedRefresh is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Calmebex.PosBLL;
using Enums = Calmebex.Enums;
using Calmebex.PosModel;
using Calmebex.PosModel.Selector;
using Calmebex.Peripheral;
using Calmebex.MessageBoxForm;
using Calmebex.PosUI.Promo;
using ZalneVio.Controls;
namespace Calmebex.PosUI
{
    public partial class RetailForm : IPromoForBill
    {
        /// <summary>
        /// Runs once to prepare the form. It must run before the helper objects are used, since
        /// each NewX call below gives that helper this form.
        /// </summary>
        private void InitBill()
        {
            // Each helper gets this form here. The UIHelper calls made later in this file (Sum,
            // BuyBackInputCode, ShowIntoOrOutMoney, UnLock and so on) act on the form passed in
            // here.
            UIHelper.Calculator.NewCalculator(this);
            UIHelper.DoBalance.NewDoBalance(this);
            UIHelper.DailyOperator.NewDailyOperator(this);
            UIHelper.DoBuyBack.NewDoBuyBack(this);
            UIHelper.DoHangBill.NewDoHangBill(this);
            UIHelper.DoInOrOutMoney.NewDoInOrOutMoney(this);
            DoFormData.NewDoFormData(this);
            EditBillClass.NewEditBillClass(this);
            UIHelper.ClearPos.NewClearPos(this);
            CouponOperator.NewCouponOperator(this);
            UIHelper.StockQueryForTransfer.NewStockQueryForTransfer(this);
            // The cash total is carried over only when forced cash in/out is off and no cash flow
            // has been recorded yet.
            if (!PosComSysdataCache.ForceInOutMoney && !CommonUtils.IsHasCashFlow())
            {
                CommonUtils.CarryOverCashTotal();
            }
            this.lblPOSCode.Text = PosConfigInfo.UserCode;
            this.lblCashier.Text = UserInfo.FullName;
            // These column names match cells that LoadBillDetail fills, so the grid's summary
            // covers retail total, total and quantity.
            this.dgvMain.SummaryColumnsList = new List<string> { "retailtotal", "total", "qty" };
            
            // The tooltip stays up for 5000 ms and appears with no initial or reshow delay.
            // ShowAlways lets it show even when the form is not the active window.
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 0; 
            this.toolTip1.ReshowDelay = 0; 
            this.toolTip1.ShowAlways = true; 
            toolTip1.SetToolTip(this.lblTip, lblTip.Text);
            // The integer setting is cast straight to the enum, and a C# enum cast does no range
            // check. Any value other than InputCode takes the barcode branch below.
            int intbasictype = CommonUtils.GetBarcodeInputType();
            RetailVar.inputCodeType = (Enums.InputCodeType)intbasictype;

            if (RetailVar.inputCodeType == Enums.InputCodeType.InputCode)
            {
                SetInputDisplay("商品编码：");
            }
            else
            {
                SetInputDisplay("商品条码：");
            }           
            UIHelper.MainFormMessager.MainForm = this;
            // The default salesman is the logged-in user, with the numeric EID stored as a string.
            LastSelectedSaleMan = new SaleMan()
            {
                fullname = UserInfo.FullName,
                saleeid = UserInfo.EID.ToString(),
                usercode = UserInfo.UserCode
            };
            SetHeaderShowMode();
        }
        /// <summary>
        /// Starts a new transaction. It takes the next flow number, clears the grid and every total
        /// label, returns RetailVar to a Wait-state POS bill with no VIP card or promotion, drops
        /// coupon state, refreshes the grid and resets the customer display.
        /// </summary>
        public void NewBill()
        {
            // An empty or "0" hang count hides the label. For example, "3" shows as the hang-bill
            // prefix followed by 3.
            string hangcount = UIHelper.DoHangBill.GetHangBillCount();
            // The flow number is copied into PosConfigInfo.BillCode so that code reading the
            // config sees the same number as the label.
            BillCode.Text = PosFlowNoConfig.GetPosFlowNo();
            PosConfigInfo.BillCode = this.BillCode.Text;
            this.HangCount.Text = string.IsNullOrEmpty(hangcount) || hangcount == "0" ? "" : string.Format("挂单{0}", hangcount);
            this.dgvMain.Rows.Clear();
            this.lblVipCardInfo.Text = "";
            this.CouponNote.Text = "";
            this.VipCardCode.Text = "";
            this.VipCardBname.Text = "";
            // Zero goes through DigitUtils and is then formatted with "0.00", so each amount label
            // shows exactly two decimals.
            this.TotalMoney.Text = DigitUtils.ToTotal(0).ToString("0.00");
            this.TotalInMoney.Text = DigitUtils.ToTotal(0).ToString("0.00");
            this.lblTotalQty.Text = DigitUtils.ToQty(0).ToString("0.00");
            this.PreferenceMoney.Text = DigitUtils.ToTotal(0).ToString("0.00");
            this.CashMoney.Text = DigitUtils.ToTotal(0).ToString("0.00");
            // ChangeMoney and PreMoney are reset here as well, and ChangeMoney is one of the
            // values sent to the customer display below.
            ChangeMoney = DigitUtils.ToTotalText(0);
            PreMoney = DigitUtils.ToTotalText(0);
            this.lblTip.Text = "开始新的交易....";
            this.lblcZyeMoney.Text = "";
            this.BeforeCent.Text = "";
            this.txbInput.Focus();

            // Zero in both IDs means no saved sale bill and no return bill is linked yet. SaveBill
            // later writes posBillNumberID as PosBillNumberID.
            RetailVar.posBillNumberID = 0;
            RetailVar.backBillNumberID = 0;

            RetailVar.BillType = Enums.BillTypes.POSBILL;
            RetailVar.SetRetailCurrState(Enums.RetailState.Wait);
            RetailVar.Steps = null;
            // PrevState is reset together with the current state, so nothing from the previous
            // bill's state survives.
            PrevState = Enums.RetailState.Wait;

            RetailVar.VipCardIsCz = false;
            RetailVar.VipCardTypeId = 0;
            // -1 marks that no VIP card is attached, and SaveBill sends this value as VipCardID.
            RetailVar.VipCardId = -1;
            RetailVar.IsJFPayMoney = false;
            RetailVar.VipBeforeMoney = 0;
            RetailVar.BID = 0;
            RetailVar.PromoRuleId = 0;

            RetailVar.VipCardName = "";
            RetailVar.PromotionMsg = "";
            RetailVar.BillDescription = "";
            RetailVar.VipCardName = "";
            // The coupon list is cleared only when it holds items.
            if (CouponCodes != null && CouponCodes.Count > 0)
            {
                CouponCodes.Clear();
            }
            CouponCode = "";
            IfDiscountCoupon = false;
            DiscountCouponHandler = null;
            // DoChangeGrid runs after the rows and labels are cleared, so it works on the empty
            // grid.
            DoChangeGrid();
            // Both moling labels are hidden for a fresh bill.
            this.lbMoling.Visible = false;
            this.lbmolingshow.Visible = false;
            
            // gridChangedHandler is an optional customer-display callback; it gets the cleared grid and zero
            // amounts so that display resets with the bill.
            if (null != gridChangedHandler)
            {
                //设置客显数据
                gridChangedHandler(this.dgvMain, this.CashMoney.Text.Trim(), ChangeMoney, this.lblcZyeMoney.Text, this.VipCardCode.Text, this.BeforeCent.Text);
             }
        }
        /// <summary>
        /// Also clears the grid and RetailVar, but unlike NewBill it keeps the current flow number,
        /// coupon list, PrevState, ChangeMoney, CouponNote and VipCardBname. It empties the input
        /// box and chooses code or barcode entry from RetailVar.inputCodeState instead of the
        /// barcode-type setting.
        /// </summary>
        public void RefreshUI()
        {
            string hangcount = UIHelper.DoHangBill.GetHangBillCount();

            this.HangCount.Text = string.IsNullOrEmpty(hangcount) || hangcount == "0" ? "" : string.Format("挂单{0}", hangcount);
            this.dgvMain.Rows.Clear();
            this.lblVipCardInfo.Text = "";
            this.VipCardCode.Text = "";
            this.lblcZyeMoney.Text = "";
            this.BeforeCent.Text = "";
            // No format string is used here, so the text depends on the scale of the decimal that
            // DigitUtils returns, unlike the fixed "0.00" in NewBill.
            this.TotalMoney.Text = DigitUtils.ToTotal(0).ToString();
            this.TotalInMoney.Text = DigitUtils.ToTotal(0).ToString();
            this.lblTotalQty.Text = DigitUtils.ToQty(0).ToString();
            this.PreferenceMoney.Text = DigitUtils.ToTotal(0).ToString();
            this.CashMoney.Text = DigitUtils.ToTotal(0).ToString();
            this.lblTip.Text = "开始新的交易....";
            this.txbInput.Clear();
            this.txbInput.Focus();

            RetailVar.posBillNumberID = 0;
            RetailVar.backBillNumberID = 0;

            RetailVar.BillType = Enums.BillTypes.POSBILL;
            RetailVar.SetRetailCurrState(Enums.RetailState.Wait);
            RetailVar.Steps = null;

            RetailVar.VipCardIsCz = false;
            RetailVar.VipCardTypeId = 0;
            RetailVar.VipCardId = -1;
            RetailVar.IsJFPayMoney = false;
            RetailVar.VipBeforeMoney = 0;
            RetailVar.BID = 0;
            RetailVar.PromoRuleId = 0;
            RetailVar.VipCardName = "";
            RetailVar.PromotionMsg = "";
            RetailVar.BillDescription = "";
            // InitForEncoded switches to product-code entry, and any other state switches to
            // barcode entry. ClearInputText uses the same rule.
            if (RetailVar.inputCodeState == Enums.InputCodeState.InitForEncoded)
            {
                SetInputDisplay("商品编码：");
                RetailVar.inputCodeType = Enums.InputCodeType.InputCode;
            }
            else
            {
                SetInputDisplay("商品条码：");
                RetailVar.inputCodeType = Enums.InputCodeType.InputBarCode;
            }
        }

        /// <summary>
        /// Loads a stored bill in two steps. Header data comes first, and if the VIP lookup did not
        /// succeed (RetailVar.GetVipSuccess false) the method returns before the detail lines are
        /// added to the grid.
        /// </summary>
        public void DoLoadBill(BillIndex billIndex)
        {
            DoFormData.doMainData(billIndex);
            if (!RetailVar.GetVipSuccess)
                return;
            DoFormData.doDetailData(billIndex.details);
        }
        /// <summary>
        /// Appends one grid row and copies a bill detail into it, cell by cell, by column name.
        /// Each named column must exist in dgvMain, or the indexer throws.
        /// </summary>
        public void LoadBillDetail(BillDetail billDetail)
        {
            int index = this.dgvMain.Rows.Add();
            DataGridViewRow row = this.dgvMain.Rows[index];
            row.Cells["pid"].Value = billDetail.PID;
            row.Cells["tax"].Value = billDetail.Tax;
            row.Cells["fullname"].Value = billDetail.FullName;
            row.Cells["standard"].Value = billDetail.Standard;
            row.Cells["itemname"].Value = billDetail.itemname;
            row.Cells["unitname"].Value = billDetail.UnitName;
            row.Cells["retailprice"].Value = billDetail.RetailPrice;
            row.Cells["discount"].Value = billDetail.Discount;
            // For a positive quantity, the total is RetailTotal * Discount and the price is that
            // total spread over the quantity. For example, RetailTotal 100, Discount 0.9 and Qty 4
            // give total 90 and price 22.5. A zero or negative quantity keeps the stored Price and
            // Total, so there is no division by zero.
            if (billDetail.Qty > 0)
            {
                row.Cells["price"].Value = billDetail.RetailTotal * billDetail.Discount / billDetail.Qty;
                row.Cells["total"].Value = billDetail.RetailTotal * billDetail.Discount;
            }
            else
            {
                row.Cells["price"].Value = billDetail.Price;
                row.Cells["total"].Value = billDetail.Total;
            }

            row.Cells["qty"].Value = billDetail.Qty;
            row.Cells["oldqty"].Value = billDetail.OldQty;
            row.Cells["retailtotal"].Value = billDetail.RetailTotal;
            row.Cells["unitid"].Value = billDetail.UnitID;
            row.Cells["unitrate"].Value = billDetail.UnitRate;
            // Every loaded row is marked "backgood", whatever the bill type.
            row.Cells["state"].Value = "backgood";
            row.Cells["itemid"].Value = billDetail.itemid;
            row.Cells["iscombined"].Value = billDetail.iscombined;
            row.Cells["id"].Value = billDetail.ID;
            row.Cells["barcode"].Value = billDetail.BarCode;
            row.Cells["isgift"].Value = billDetail.IsGift;
            row.Cells["billcomment"].Value = billDetail.BillComment;
            row.Cells["usercode"].Value = billDetail.UserCode;
            row.Cells["promotype"].Value = billDetail.PromoType;
            row.Cells["name"].Value = billDetail.Name;
            row.Cells["saleeid"].Value = billDetail.saleeid;
            row.Cells["saleefullname"].Value = billDetail.saleefullname;
            row.Cells["saleeusercode"].Value = billDetail.saleeusercode;
            row.Cells["validdate"].Value = billDetail.validdate;
            row.Cells["producedate"].Value = billDetail.producedate;
            row.Cells["serial"].Value = billDetail.serial;
            // oldserial starts with the same serial list. The serial-entry path in RetailFormEnter
            // later appends only to "serial".
            row.Cells["oldserial"].Value = billDetail.serial;
            row.Cells["goodsnumber"].Value = billDetail.goodsnumber;
            row.Cells["goodscostprice"].Value = billDetail.goodscostprice;
            row.Cells["couponcode"].Value = billDetail.couponcode;
            row.Cells["pricesource"].Value = billDetail.pricesource;
            row.Cells["ifserial"].Value = billDetail.ifserial;
            row.Cells["type"].Value = billDetail.Type;
            row.Cells["showpromoname"].Value = billDetail.PromoName;
        }

        /// <summary>
        /// 提供给外部调用
        /// </summary>
        /// <param name="empowertype"></param>
        /// <returns></returns>
        public bool Authority(UIHelper.OperatorLimit empowertype)
        {
            // Shows the authorization dialog modally. It returns true only when the dialog was not
            // cancelled and isAuthor is set, and any other outcome returns false.
            AuthorityForm form = new AuthorityForm(empowertype);
            form.ShowDialog();
            bool sResult = form.isAuthor;
            if (form.DialogResult == DialogResult.Cancel || !sResult)
            {
                form.Dispose();
                // A failure message, built from the limit's description, is shown only when the
                // user did not cancel the dialog. A plain cancel leaves the tip unchanged.
                if(!form.isCancel) this.lblTip.Text = Enums.EnumDescription.GetFieldText(empowertype) + "授权失败";
                return false;
            }
            else
            {
                return sResult;
            }
        }
        /// <summary>
        /// Empties the input box and ends any discount, price or serial entry mode. The label and
        /// inputCodeType go back to code or barcode entry, as chosen by inputCodeState.
        /// </summary>
        public void ClearInputText()
        {
            this.txbInput.Text = "";
            if (RetailVar.inputCodeState == Enums.InputCodeState.InitForEncoded)
            {
                this.lbl_text.Text = "商品编码：";
                RetailVar.inputCodeType = Enums.InputCodeType.InputCode;
            }
            else
            {
                this.lbl_text.Text = "商品条码：";
                RetailVar.inputCodeType = Enums.InputCodeType.InputBarCode;
            }
        }
        //命令行
        private void RetailFormEnter()
        {
            // Handles the Enter key. The current retail state picks the workflow, and within a
            // sale or return the input mode picks the calculation.
            switch (RetailVar.RetailCurrState)
            {
                case Enums.RetailState.Wait:
                case Enums.RetailState.InputDisplay:
                    //扫描条码
                    if (((RetailVar.inputCodeType == Enums.InputCodeType.InputBarCode) || (RetailVar.inputCodeType == Enums.InputCodeType.InputCode)))
                    {
                        PtypeCall(this.txbInput, new KeyEventArgs(Keys.Return));
                        if (PosConfigInfo.samegoodsumqty)
                        {
                            UIHelper.Calculator.Sum();
                        }
                    }
                    else if (RetailVar.inputCodeType == Enums.InputCodeType.InputRightDiscount)
                    {
                        // Empty or non-price input returns early, so the text and the discount
                        // mode both stay for another try.
                        if (string.IsNullOrEmpty(this.txbInput.Text)) return;
                        if (!UIHelper.DoBalance.IsPriceNumeric(this.txbInput.Text)) return;
                        UIHelper.Calculator.DoManulDiscountCalac();
                    }
                    else if (RetailVar.inputCodeType == Enums.InputCodeType.InputRightPrice)
                    {
                        UIHelper.Calculator.DoBillTotalCalac();
                    }
                    else if (RetailVar.inputCodeType == Enums.InputCodeType.InputRightBillDiscount) //整单折扣
                    {
                        UIHelper.Calculator.DoBillDiscountCalac();
                    }
                    else if (RetailVar.inputCodeType == Enums.InputCodeType.InputRightBillSingleDiscount) //整单单品折扣
                    {
                        UIHelper.Calculator.DoSingleDiscountCalac();
                    }
                    else if (RetailVar.inputCodeType == Enums.InputCodeType.InputSerial)
                    {
                        SerialInputProcess(Enums.RetailState.InputDisplay);
                    }
                    //清掉输入框
                    if (RetailVar.inputCodeType != Enums.InputCodeType.InputCode && RetailVar.inputCodeType != Enums.InputCodeType.InputBarCode && RetailVar.inputCodeType != Enums.InputCodeType.InputSerial) {
                        ClearInputText();
                    }

                    break;
                case Enums.RetailState.BuyBack:
                   
                    // In a return without the original bill, serial, discount and price modes run
                    // their own calculations. The return-specific DoBackBillTotalCalac is used in
                    // place of DoBillTotalCalac.
                    if ((Enums.BuyBackSteps.WithoutOriginalBill == RetailVar.BuyBackType) && RetailVar.inputCodeType == Enums.InputCodeType.InputSerial) //序列号查询
                    {
                        //只判断，然后走扫单据条码的流程
                        SerialInputProcess(Enums.RetailState.BuyBack);
                    }
                    else if ((Enums.BuyBackSteps.WithoutOriginalBill == RetailVar.BuyBackType) && RetailVar.inputCodeType == Enums.InputCodeType.InputRightDiscount) //单品折扣
                    {
                        UIHelper.Calculator.DoManulDiscountCalac();
                        ClearInputText();
                    }
                    else if ((Enums.BuyBackSteps.WithoutOriginalBill == RetailVar.BuyBackType) && RetailVar.inputCodeType == Enums.InputCodeType.InputRightBillSingleDiscount) //整单单品折扣
                    {
                        UIHelper.Calculator.DoSingleDiscountCalac();
                        ClearInputText();
                    }
                    else if ((Enums.BuyBackSteps.WithoutOriginalBill == RetailVar.BuyBackType) && RetailVar.inputCodeType == Enums.InputCodeType.InputRightBillDiscount) //整单折扣
                    {
                        UIHelper.Calculator.DoBillDiscountCalac();
                        ClearInputText();
                    }
                    else if ((Enums.BuyBackSteps.WithoutOriginalBill == RetailVar.BuyBackType) && RetailVar.inputCodeType == Enums.InputCodeType.InputRightPrice)
                    {
                        UIHelper.Calculator.DoBackBillTotalCalac();
                        ClearInputText();
                    }
                    else if ((Enums.BuyBackSteps.SearchBill == RetailVar.BuyBackType) && RetailVar.inputCodeType == Enums.InputCodeType.InputSerial) //做序列号查询
                    {
                        string serial = this.txbInput.Text.Trim();
                        if (string.IsNullOrEmpty(serial))
                        {
                            return;
                        }
                        // A duplicate resets the text but keeps serial mode, so the next serial
                        // can be typed straight away.
                        if (ContainsSerial(serial))
                        {
                            ExtMessageBox.Show(string.Format("该序列号【{0}】已经录入", serial), "序列号录入提示");
                            txbInput.ResetText();
                            break;
                        }

                        if (IsOldSerial(serial))
                        {
                            // This assumes the grid has a current row. CurrentRow.Cells would
                            // throw on a null row.
                            string tmp = (this.dgvMain.CurrentRow.Cells["serial"].Value ?? "").ToString();
                            // Serials are joined with the 'я' separator, and Trim removes the
                            // leading separator left when the cell was empty. For example, ""
                            // gives "яA1", trimmed to "A1", and the next serial gives "A1яB2".
                            tmp = tmp + "я" + serial;
                            this.dgvMain.CurrentRow.Cells["serial"].Value = tmp.Trim('я');
                            AddQty(1);
                        }
                        else
                        {
                            ExtMessageBox.Show(string.Format("该序列号【{0}】不属于原单", serial), "序列号录入提示");
                            txbInput.ResetText();
                            break;
                        }
                        //清掉输入框
                        ClearInputText();
                        break;
                    }
                    else
                    {
                        // Any other return input goes to BuyBackInputCode. A pending single-item
                        // discount is applied first, then the input box is reset.
                        if (RetailVar.inputCodeType == Enums.InputCodeType.InputRightDiscount)
                        {
                            UIHelper.Calculator.DoManulDiscountCalac();
                        }
                        UIHelper.DoBuyBack.BuyBackInputCode(Keys.Return);
                        ClearInputText();
                    }
                    break;
                // Pay-out and pay-in both open the same cash in/out dialog.
                case Enums.RetailState.PayOut:
                    UIHelper.DoInOrOutMoney.ShowIntoOrOutMoney();
                    break;
                case Enums.RetailState.PayIn:
                    UIHelper.DoInOrOutMoney.ShowIntoOrOutMoney();
                    break;
                // Enter in quantity-edit mode applies the typed quantity through EditGoodsCount
                // and refreshes the grid. An empty box only shows a message and stays in this
                // mode.
                case Enums.RetailState.ModifyGoods:
                    if (string.IsNullOrEmpty(this.txbInput.Text))
                    {
                        ExtMessageBox.Show("未输入更改的数量！");
                    }
                    else
                    {
                        EditBillClass.EditGoodsCount();
                        DoChangeGrid();
                        if (RetailVar.BillType != Enums.BillTypes.BackBill)
                        {
                            if (PosConfigInfo.AllowTransferGoods)
                            {
                                // Stock is checked only for sale bills with AllowTransferGoods on,
                                // and only for rows that are neither a combination product (flag
                                // "1") nor a service. The quantity is converted to base units
                                // first: qty 2 at unitrate 12 checks 24.
                                if ((this.dgvMain.CurrentRow.Cells["iscombinationproduct"].Value ?? "0").ToString()!="1" && Convert.ToInt32(this.dgvMain.CurrentRow.Cells["isservice"].Value) == 0)//过滤组合,服务
                                {
                                    bool? b = UIHelper.StockQueryForTransfer.CheckEditGoodsCountIsEnough(Convert.ToDecimal(this.dgvMain.CurrentRow.Cells["qty"].Value) * Convert.ToDecimal(this.dgvMain.CurrentRow.Cells["unitrate"].Value),
                                        this.dgvMain.CurrentRow.Cells["usercode"].Value.ToString(), this);
                                    // A transfer is offered only when the check returns false. A
                                    // null result skips it.
                                    if (b.HasValue && !b.Value)
                                    {
                                        UIHelper.StockQueryForTransfer.TransferGoods(Convert.ToDecimal(this.dgvMain.CurrentRow.Cells["qty"].Value) * Convert.ToDecimal(this.dgvMain.CurrentRow.Cells["unitrate"].Value),
                                        this.dgvMain.SelectedRows[0].Cells["usercode"].Value.ToString(), this);
                                    }
                                }
                            }
                        }
                    }
                    break;
                // In the locked state, Enter tries to unlock.
                case Enums.RetailState.Locked:
                    UIHelper.DailyOperator.UnLock();
                    break;
                case Enums.RetailState.BuyCoupon:
                    UpdateTipDetete();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Filters typed text while discount or price entry is active in Wait or InputDisplay. In
        /// every other case priceNumeric stays true and nothing is trimmed.
        /// </summary>
        internal void txbInput_TextChanged(object sender, EventArgs e)
        {
            string inputStr = this.txbInput.Text.Trim();
            bool isNumeric = true;
            bool priceNumeric = true;
            switch (RetailVar.RetailCurrState)
            {
                case Enums.RetailState.Wait:
                case Enums.RetailState.InputDisplay:
                    switch (RetailVar.inputCodeType)
                    {
                        case Enums.InputCodeType.InputRightDiscount: //单品折扣
                            isNumeric = UIHelper.DoBalance.IsNumeric(inputStr);
                            priceNumeric = UIHelper.DoBalance.IsPriceNumeric(inputStr);
                            break;
                        case Enums.InputCodeType.InputRightPrice: //整单价格
                            isNumeric = UIHelper.DoBalance.IsNumeric(inputStr);
                            priceNumeric = UIHelper.DoBalance.IsTotalNumeric(inputStr);
                            break;
                        case Enums.InputCodeType.InputRightBillDiscount:　//整单折扣
                        case Enums.InputCodeType.InputRightBillSingleDiscount: //单品整单折扣
                            isNumeric = UIHelper.DoBalance.IsNumeric(inputStr);
                            // Both bill-discount modes are validated with IntlessThan100 rather
                            // than a price check.
                            priceNumeric = UIHelper.DoBalance.IntlessThan100(inputStr);
                            break;
                    }
                    break;
                default:
                    break;
            }
            // An invalid value loses its last character, but a single invalid character is kept.
            // Setting Text to a new value raises TextChanged again, so trimming repeats until the
            // text is valid or one character long.
            if (!priceNumeric && this.txbInput.Text.Length > 1)
            {
                this.txbInput.Text = this.txbInput.Text.Substring(0, this.txbInput.Text.Length - 1);
            }
            // Keeps the caret at the end after any trim.
            this.txbInput.SelectionStart = this.txbInput.Text.Length;
        }

        //调用给ui
        private void btnReturnGoods_Click(object sender, System.EventArgs e) {
            // Refreshes a pending finished bill first, then starts a return.
            DoBanlancedRefresh();
            UIHelper.DoBuyBack.buyBack(0);
        }

        /// <summary>
        /// When hotKey.IsNeedRefresh is set, it starts a new bill and clears the flag so this
        /// happens once. The toolbar actions call it first so that they act on a fresh bill.
        /// </summary>
        public void DoBanlancedRefresh()
        {
            if (this.hotKey.IsNeedRefresh)
            {
                NewBill();
                this.hotKey.IsNeedRefresh = false;
                DoChangeGrid();
            }
        }

        private void btnBillCancel_Click(object sender, System.EventArgs e) {
            DoBanlancedRefresh();
            UIHelper.DailyOperator.BillCancel();
        }

        private void btnHangBill_Click(object sender, System.EventArgs e) {
            DoBanlancedRefresh();
            UIHelper.DoHangBill.HangBill();
        }

        /// <summary>
        /// Unlock does not refresh the bill first, unlike the other buttons.
        /// </summary>
        private void btnUnLock_Click(object sender, System.EventArgs e) {
            UIHelper.DailyOperator.UnLock();
        }
        private void buttonQueryPtype_Click(object sender, System.EventArgs e)
        {
            DoBanlancedRefresh();
            UIHelper.DailyOperator.PtypeSelect();
        }
        //快捷键选商品
        private void DoPtypeSelect(string shortcut)
        {
            // Shortcut product selection works only while waiting or entering goods. Other states
            // ignore it.
            if ((RetailVar.RetailCurrState != Enums.RetailState.Wait) && (RetailVar.RetailCurrState != Enums.RetailState.InputDisplay))
                return;
            UIHelper.DailyOperator.PtypeSelectByShortCut(shortcut);
        }
        private void InputVipCard_Click(object sender, System.EventArgs e)
        {
            UIHelper.DoBalance.ShowVipCardInput();
        }

        /// <summary>
        /// Loads the base currency into RetailVar. The row must carry fullname, rate, cid and
        /// BasisType, and Convert throws when a value cannot be converted.
        /// </summary>
        private void SetCurrencyInfo()
        {
            DataRow row = CommonUtils.GetBaseCurrencyInfo();
            RetailVar.CurrencyName = row["fullname"].ToString();
            RetailVar.Rate = Convert.ToDecimal(row["rate"]);
            RetailVar.cid = Convert.ToInt32(row["cid"]);
            RetailVar.BasisType = Convert.ToInt32(row["BasisType"]);
        }

        /// <summary>
        /// Enter in the password box does the same as the unlock button.
        /// </summary>
        private void PassWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnUnLock_Click(sender, e);
        }

        /// <summary>
        /// Builds the save payload from UIData.SaveData plus the RetailVar bill fields, passes type
        /// through to PosSaleBillManager.SaveBill, and returns the string it gives back.
        /// </summary>
        public string SaveBill(int type)
        {
            //获取单据数据
            var data = UIData.SaveData();

            data["PosBillNumberID"] = RetailVar.posBillNumberID;
            data["VipCardID"] = RetailVar.VipCardId;
            data["IsJFPayMoney"] = RetailVar.IsJFPayMoney;
            // A bill-level BID of 0 falls back to the configured PosConfigInfo.BID.
            data["BID"] = RetailVar.BID == 0 ? PosConfigInfo.BID : RetailVar.BID;
            //促销无关数据
            data["PromoRuleId"] = RetailVar.PromoRuleId;
            data["PromotionMsg"] = RetailVar.PromotionMsg;
            data["BillDescription"] = RetailVar.BillDescription;
            // A null coupon code is sent as an empty string.
            data["CouponCode"] = CouponCode ?? string.Empty;

            string filenumber = PosSaleBillManager.SaveBill(type, data);
            return filenumber;
        }

        /// <summary>
        /// On Enter, sends an amount of 0.00 to the customer screen using the XiaoPiao screen type.
        /// </summary>
        private void textBox2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            Calmebex.Peripheral.PerInterface peripheral_in_per = new Calmebex.Peripheral.PerInterface();
            decimal totalSum = 0;
            peripheral_in_per.PosScreenOut(ScreenAType.XiaoPiao, totalSum.ToString("0.00"));
        }

        //键盘命令
        public void SetInputDisplay(string displaytext)
        {
            this.lbl_text.Text = displaytext;
        }

        //公共条码框
        public TextBoxPos TxbInput()
        {
            return txbInput;
        }

        /// <summary>
        /// 数量改变键
        /// </summary>
        private void RetailFormQTY()
        {
            if (this.dgvMain.CurrentRow != null)
            {
                DataGridViewRow dataRow = this.dgvMain.CurrentRow;
                if (Coupon.CouponUtility.IsRowUsedExchangeCoupon(dataRow, this))
                {
                    lblTip.Text = "兑换商品不能更改数量！";
                    return;
                }
            }
            switch (RetailVar.RetailCurrState)
            {
                case Enums.RetailState.InputDisplay:
                    if (this.dgvMain.CurrentRow != null)
                    {
                        ModifyGoodsCount();
                        SetInputDisplay("数    量：");
                    }
                    break;
                case Enums.RetailState.BuyBack:
                    // Returns allow quantity edits only without an original bill or against a
                    // searched bill.
                    if (this.dgvMain.CurrentRow != null && (RetailVar.BuyBackType == Enums.BuyBackSteps.WithoutOriginalBill || RetailVar.BuyBackType == Enums.BuyBackSteps.SearchBill))
                    {
                        ModifyGoodsCount();
                        SetInputDisplay("数    量：");
                    }
                    else
                        this.lblTip.Text = "当前状态下该【数量】功能键无效";
                    break;
                case Enums.RetailState.ModifyGoods:
                    this.lblTip.Text = "请输入数量";
                    break;
                default: this.lblTip.Text = "当前状态下该【数量】功能键无效";
                    break;
            }
            // Focus returns to the input box in every branch, so the quantity can be typed at
            // once.
            this.txbInput.Focus();
        }
        /// <summary>
        /// Switches to ModifyGoods with the EditNumber step, so the next Enter reaches the
        /// ModifyGoods case in RetailFormEnter. The check reads BuyBackType whatever the current
        /// state is.
        /// </summary>
        private void ModifyGoodsCount()
        {
            if (RetailVar.RetailCurrState == Enums.RetailState.InputDisplay || RetailVar.BuyBackType == Enums.BuyBackSteps.WithoutOriginalBill || RetailVar.BuyBackType == Enums.BuyBackSteps.SearchBill)
            {
                RetailVar.SetRetailCurrState(Enums.RetailState.ModifyGoods);
                RetailVar.Steps = Enums.SaleingStep.EditNumber;
                this.lblTip.Text = "更改数量,选中商品,输入数量按Enter确认";
            }
            else
                this.lblTip.Text = "当前操作无效，不能修改商品数量";
        }
        /// <summary>
        /// 删除键
        /// </summary>
        private void RetailFormChange()
        {
            // Handles the delete key. Users without the delete limit must pass Authority first,
            // and both paths then run ModifyGoodsRightNow and refresh the grid.
            if (!Calmebex.PosUI.UIHelper.Limit.LIMIT_POS_DELETEDPTYPE)
            {
                if (!Authority(Calmebex.PosUI.UIHelper.OperatorLimit.LIMIT_POS_DELETEDPTYPE))
                { }
                else{ EditBillClass.ModifyGoodsRightNow(); DoChangeGrid(); }
            }
            else
            {
                EditBillClass.ModifyGoodsRightNow(); DoChangeGrid();
            }
        }//delete
        /// <summary>
        /// 更正键
        /// </summary>
        private void RetailFormChangeRight()
        {
            // Correction needs the LIMIT_NPOS_MAKECORRECT limit. Without it, only a tip is shown
            // and no authorization dialog is offered.
            if (!Calmebex.PosUI.UIHelper.Limit.LIMIT_NPOS_MAKECORRECT)
            {
                this.lblTip.Text = "无权限进行更正操作";
            }
            else
            {
                EditBillClass.ModifyGoods();
            }
        }//modifiy

        private void dgvMain_CurrentCellChanged(object sender, EventArgs e)
        {
            // Moving the grid's current cell hands off to DoChangeCurrentCell.
            DoChangeCurrentCell();
        }

        private void btnChangeRight_Click(object sender, System.EventArgs e) {
            DoBanlancedRefresh();
            RetailFormChangeRight();
        }

        private void btnQty_Click(object sender, System.EventArgs e) {
            DoBanlancedRefresh();
            RetailFormQTY();
        }

        private void btnChange_Click(object sender, System.EventArgs e) {
            DoBanlancedRefresh();
            RetailFormChange();
        }

        //从命令行过来
        private void PtypeCall(object sender, KeyEventArgs e)
        {
            // Blank input is ignored. Otherwise the trimmed text goes to PtypeSelect with false as
            // its second argument.
            if(this.txbInput.Text.Trim() != "")
            {
                UIHelper.DailyOperator.PtypeSelect(this.txbInput.Text.Trim(), false);
            }
        }

        internal void txbInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter on a blank box is marked handled, and a space is never accepted as a keypress.
            if (e.KeyChar == 13 && this.txbInput.Text.Trim() == "") e.Handled = true;
            if (e.KeyChar == ' ')//不能输入空格
                e.Handled = true;
        }

        //结算
        private void buttonbalance_Click(object sender, System.EventArgs e) {
            // General settlement, after any pending refresh.
            DoBanlancedRefresh();
            UIHelper.DoBalance.Balance();
        }

        //现金结算
        private void btnCashBalance_Click(object sender, System.EventArgs e) {
            // Cash settlement, after any pending refresh.
            DoBanlancedRefresh();
            UIHelper.DoBalance.CashBalance();
        }

        //银行结算
        private void btnBankBalance_Click(object sender, System.EventArgs e) {
            // Opens bank-card settlement, after any pending refresh.
            DoBanlancedRefresh();
            UIHelper.DoBalance.ShowBankBalance();
        }

        private void btnQueryTransaction_Click(object sender, EventArgs e)
        {
            // Opens the transaction query, after any pending refresh.
            DoBanlancedRefresh();
            RetailFormQueryTransaction();
        }
    }
}
