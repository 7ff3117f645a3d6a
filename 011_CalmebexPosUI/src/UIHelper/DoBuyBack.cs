/*
 * Runs the POS return flow on a shared RetailForm, which NewDoBuyBack must register before any
 * other call. buyBack checks permission, an idle register and an empty grid, then switches
 * RetailVar to a back bill in BuyBack state. From there it loads an original bill (whole or part)
 * through BackBillCodeForm, starts a return without an original, or waits for a bill code.
 * BuyBackInputCode handles Enter in the input box during that flow, and BackPartBill adds returned
 * goods to the grid. The chosen path lives in RetailVar.BuyBackType, Steps and backBillNumberID,
 * which the later calls read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 退货：按原单整单退货、按原单部分退货、无原单退货
    /// </summary>
    public static class DoBuyBack
    {
        /// <summary>
        /// Null until NewDoBuyBack runs, and every other method dereferences it.
        /// </summary>
        private static RetailForm retail;

        /// <summary>
        /// 退货原单单号
        /// </summary>
        public static string code = string.Empty;

        internal static void NewDoBuyBack(RetailForm form)
        {
            retail = form;
        }

        /// <summary>
        /// 开始退货。backType：0 录入原单号（不录单号直接回车为无原单退货），1 按原单整单退货，
        /// 2 按原单部分退货，3 无原单退货；billCode为原单单号
        /// </summary>
        internal static void buyBack(int backType, string billCode = null)
        {
            // Passes if either the global limit flag or the operator's authority allows returns.
            if (!Limit.LIMIT_NPOS_BACKBILL && !retail.Authority(OperatorLimit.LIMIT_NPOS_BACKBILL))
                return;
            // A return can start only from Wait state with an empty grid.
            if (RetailVar.RetailCurrState != RetailState.Wait || retail.dgvMain.Rows.Count > 0)
            {
                retail.lblTip.Text = "未销售状态才能使用【退货】功能！";
                return;
            }
            if (PosComSysdataCache.ForceInOutMoney && CommonUtils.IsNeedInMoney())
            {
                retail.lblTip.Text = "强制模式下，请先入款！";
                return;
            }
            // The state is switched before branching. The cancel paths in LoadOriginalBill call
            // NewBill to leave this state again.
            code = string.Empty;
            RetailVar.BillType = BillTypes.BackBill;
            RetailVar.SetRetailCurrState(RetailState.BuyBack);
            switch (backType)
            {
                case 1:
                    LoadOriginalBill(BuyBackSteps.ByOriginalBill, billCode);
                    break;
                case 2:
                    LoadOriginalBill(BuyBackSteps.ByOriginalBillPart, billCode);
                    break;
                case 3:
                    StartWithoutOriginalBill();
                    break;
                // Covers 0 and any other value: waits for a bill code, pre-filled when billCode is
                // given.
                default:
                    RetailVar.BuyBackType = BuyBackSteps.SearchBill;
                    RetailVar.Steps = null;
                    retail.SetInputDisplay("原 单 号：");
                    retail.lblTip.Text = "退货：请录入原销售单号按Enter（按原单退货），不录单号直接按Enter为无原单退货，Esc取消";
                    if (!string.IsNullOrEmpty(billCode))
                        retail.txbInput.Text = billCode;
                    break;
            }
            retail.txbInput.Focus();
        }

        /// <summary>
        /// 退货状态下录入框回车
        /// </summary>
        internal static void BuyBackInputCode(Keys key)
        {
            if (key != Keys.Return)
                return;
            string text = retail.txbInput.Text.Trim();
            if (RetailVar.BuyBackType == BuyBackSteps.SearchBill)
            {
                // Enter with an empty box in the search step starts a return without an original
                // bill.
                if (string.IsNullOrEmpty(text))
                {
                    StartWithoutOriginalBill();
                    return;
                }
                DialogResult choice = ExtMessageBox.Show("按原单整单退货请选【是】，选择部分商品退货请选【否】", "退货", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Cancel leaves the flow in SearchBill with the code still in the box. Yes loads
                // the whole bill and No a part.
                if (choice == DialogResult.Cancel)
                    return;
                LoadOriginalBill(choice == DialogResult.Yes ? BuyBackSteps.ByOriginalBill : BuyBackSteps.ByOriginalBillPart, text);
                return;
            }
            // After the search step, Enter with an empty box does nothing.
            if (string.IsNullOrEmpty(text))
                return;
            // Goods can be looked up only in part or no-original mode, and a whole-bill return
            // rejects product entry.
            if (RetailVar.BuyBackType == BuyBackSteps.WithoutOriginalBill || RetailVar.BuyBackType == BuyBackSteps.ByOriginalBillPart)
            {
                RetailVar.Steps = BuyBackSteps.SelectAGoods;
                DailyOperator.PtypeSelectForBuyBack(text);
                retail.DoChangeGrid();
            }
            else
            {
                retail.lblTip.Text = "整单退货不能录入商品！";
            }
        }

        /// <summary>
        /// 退货选中商品：部分退货时原单中该商品退货数量加1（不超过原单数量），无原单退货时增加一行负数商品
        /// </summary>
        internal static void BackPartBill(PtypeSelector ps)
        {
            DataGridViewCellCollection cells = ps.cellCollection;
            if (cells == null)
                return;
            string pid = (cells["pid"].Value ?? "").ToString();
            string unitId = (cells["UnitsID"].Value ?? "").ToString();
            // In part mode the picked product must match an original row on both pid and unitid.
            if (RetailVar.BuyBackType == BuyBackSteps.ByOriginalBillPart)
            {
                foreach (DataGridViewRow row in retail.dgvMain.Rows)
                {
                    if ((row.Cells["pid"].Value ?? "").ToString() != pid || (row.Cells["unitid"].Value ?? "").ToString() != unitId)
                        continue;
                    // Each pick lowers qty by 1, and oldqty is the floor. With qty -2 and oldqty
                    // -3 the row moves to -3; the next pick would give -4 < -3 and is refused.
                    decimal qty = Convert.ToDecimal(row.Cells["qty"].Value ?? 0) - 1;
                    decimal oldQty = Convert.ToDecimal(row.Cells["oldqty"].Value ?? 0);
                    if (qty < oldQty)
                    {
                        retail.lblTip.Text = string.Format("商品【{0}】退货数量不能超过原单数量！", row.Cells["fullname"].Value);
                        return;
                    }
                    SetRowQty(row, qty);
                    retail.dgvMain.CurrentCell = row.Cells["fullname"];
                    return;
                }
                // Reached only when no row matched, so nothing changes.
                retail.lblTip.Text = string.Format("商品【{0}】不在原单中！", cells["fullname"].Value);
                return;
            }
            // Any mode other than part, in practice the no-original return, appends a new -1 row.
            AddBackRow(cells);
        }

        /// <summary>
        /// Totals are price times the signed quantity, e.g. retailprice 12.50 × -2 = -25.00, each
        /// rounded through DigitUtils.
        /// </summary>
        private static void SetRowQty(DataGridViewRow row, decimal qty)
        {
            row.Cells["qty"].Value = DigitUtils.ToQty(qty);
            row.Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal(row.Cells["retailprice"].Value ?? 0) * qty);
            row.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(row.Cells["price"].Value ?? 0) * qty);
        }

        /// <summary>
        /// 无原单退货：增加一行数量为-1的退货商品，价格按零售价格规则取
        /// </summary>
        private static void AddBackRow(DataGridViewCellCollection cells)
        {
            int index = retail.dgvMain.Rows.Add();
            DataGridViewRow row = retail.dgvMain.Rows[index];
            row.Cells["pid"].Value = cells["pid"].Value;
            row.Cells["tax"].Value = 0M;
            row.Cells["fullname"].Value = cells["fullname"].Value;
            row.Cells["standard"].Value = cells["standard"].Value;
            row.Cells["type"].Value = cells["type"].Value;
            row.Cells["itemname"].Value = "";
            row.Cells["unitname"].Value = cells["UnitName"].Value;
            row.Cells["unitid"].Value = cells["UnitsID"].Value;
            row.Cells["unitrate"].Value = cells["UnitRate"].Value;
            // Prices start at zero and AllPriceProcess fills them from the price rules for the
            // current VIP card type.
            row.Cells["retailprice"].Value = DigitUtils.ToPrice(0);
            row.Cells["price"].Value = DigitUtils.ToPrice(0);
            row.Cells["discount"].Value = DigitUtils.ToDiscount(1);
            row.Cells["qty"].Value = DigitUtils.ToQty(-1);
            // An empty oldqty means the row has no original-bill limit.
            row.Cells["oldqty"].Value = "";
            row.Cells["state"].Value = "backgood";
            row.Cells["itemid"].Value = 0;
            row.Cells["iscombined"].Value = cells["customitemfrom"].Value;
            row.Cells["id"].Value = 0;
            row.Cells["barcode"].Value = cells["EntryCode"].Value;
            row.Cells["isgift"].Value = 0;
            row.Cells["billcomment"].Value = "";
            row.Cells["usercode"].Value = cells["usercode"].Value;
            row.Cells["iscombinationproduct"].Value = cells["iscombinationproduct"].Value;
            row.Cells["promotype"].Value = 0;
            row.Cells["name"].Value = cells["name"].Value;
            row.Cells["isservice"].Value = cells["isservice"].Value;
            row.Cells["showpromoname"].Value = "无";
            // The last chosen salesperson, if any, is carried onto the return row.
            if (retail.LastSelectedSaleMan != null)
            {
                row.Cells["saleeid"].Value = retail.LastSelectedSaleMan.saleeid;
                row.Cells["saleefullname"].Value = retail.LastSelectedSaleMan.fullname;
                row.Cells["saleeusercode"].Value = retail.LastSelectedSaleMan.usercode;
            }
            AllPriceProcess priceProcess = new AllPriceProcess(row);
            priceProcess.vipcardtypeid = RetailVar.VipCardTypeId.ToString();
            priceProcess.ProcessData();
            // Totals are recalculated after pricing, since the prices are known only once
            // ProcessData has run.
            SetRowQty(row, -1);
            retail.dgvMain.CurrentCell = row.Cells["fullname"];
        }

        private static void StartWithoutOriginalBill()
        {
            RetailVar.BuyBackType = BuyBackSteps.WithoutOriginalBill;
            RetailVar.Steps = BuyBackSteps.SelectAGoods;
            // 0 marks a return with no original bill.
            RetailVar.backBillNumberID = 0;
            retail.ClearInputText();
            retail.lblTip.Text = "无原单退货：请录入退货商品";
        }

        /// <summary>
        /// 按原单退货：整单时载入原单全部未退商品，部分时选择要退的商品
        /// </summary>
        private static void LoadOriginalBill(BuyBackSteps backStep, string billCode)
        {
            BackBillCodeForm codeForm = new BackBillCodeForm(backStep, billCode);
            // On cancel, or when no bill was found, the register is reset with NewBill, and the
            // form's own message is shown if it set one.
            if (codeForm.ShowDialog() != DialogResult.OK || codeForm.backBillIndex == null)
            {
                string message = string.IsNullOrEmpty(codeForm.msg) ? "退货取消" : codeForm.msg;
                codeForm.Dispose();
                retail.NewBill();
                retail.lblTip.Text = message;
                return;
            }
            BillIndex bill = codeForm.backBillIndex;
            // The code is read before Dispose, which the form is given next.
            code = codeForm.BillCode;
            codeForm.Dispose();

            List<BillDetail> details = bill.details;
            if (backStep == BuyBackSteps.ByOriginalBillPart)
            {
                // In part mode the user picks the lines to return, and picking none cancels the
                // return.
                BackBillsForm billsForm = new BackBillsForm(bill.details);
                billsForm.ShowDialog();
                details = billsForm.billDetail;
                billsForm.Dispose();
                if (details == null || details.Count == 0)
                {
                    retail.NewBill();
                    retail.lblTip.Text = "没有选择退货商品，退货取消";
                    return;
                }
            }

            RetailVar.backBillNumberID = bill.PosBillNumberID;
            RetailVar.BuyBackType = backStep == BuyBackSteps.ByOriginalBillPart ? BuyBackSteps.ByOriginalBillPart : BuyBackSteps.ByOriginalBill;
            // SelectAGoods keeps goods entry open for a part return, and null leaves a whole-bill
            // return with no further step.
            RetailVar.Steps = backStep == BuyBackSteps.ByOriginalBillPart ? (object)BuyBackSteps.SelectAGoods : null;
            RetailVar.GetVipSuccess = true;
            // Loads the VIP card of the original bill.
            DoFormData.GetVipCardInfoById(bill.VipCardID, 1);
            // The grid is cleared, then each selected detail is loaded in the bill's order.
            retail.dgvMain.Rows.Clear();
            foreach (BillDetail detail in details)
            {
                retail.LoadBillDetail(detail);
            }
            // Shows the original bill's PreMoney with two decimals.
            retail.lbmolingshow.Text = DigitUtils.ToTotal(bill.PreMoney).ToString("0.00");
            retail.ClearInputText();
            retail.lblTip.Text = string.Format("退货：原单【{0}】", code);
            retail.DoChangeGrid();
        }
    }
}
