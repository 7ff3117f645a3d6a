/*
 * Applies a spend-M-deduct-N promotion to the rows of the owning RetailForm's dgvMain grid by
 * taking a fixed amount off each base unit's price. PromoDetailsExecuteResult fetches the rule
 * data and hands it to doRetailData, which snapshots the grid rows into a list and chooses the
 * total path or the per-product path from calculatestyle. The total path checks every matching row
 * first, then rewrites price, total and discount. The per-product path works out a quantity for
 * each detail from the reach condition and checks all details before changing anything. It then
 * discounts that product's rows in grid order until the quantity is used up, splitting the row
 * that crosses the limit and appending the remainder. A resulting price at or below zero sets
 * cancelPromo and writes a message to lblTip instead of applying the promotion.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.AppUtils;
using System.ComponentModel;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 满M减N（总计、指定单品）
    /// 计算方式分为按总计和按指定单品
    /// 按指定单品时，按达标条件确定计算数量：
    /// （1）达标让利：按购买数量计算
    /// （2）超标让利：只对超出部分进行计算
    /// （3）整体让利：总量全部进行处理
    /// </summary>
    public class EnoughMinusTotalPager : PromoTypeExecuteBasePager
    {
        /// <summary>
        /// Passes both arguments straight to the base pager; no state of its own is set up here.
        /// </summary>
        public EnoughMinusTotalPager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        {
        }

        /// <summary>
        /// Supplies EnoughMinusTotalShow as the form the base pager uses for this promotion type.
        /// </summary>
        protected override BaseForm GetTargetForm()
        {
            return new Promo.EnoughMinusTotalShow();
        }

        /// <summary>
        /// Runs once the promotion details are confirmed: it reads the rule, applies it to the grid
        /// and keeps the rule's message in promoDesc.
        /// </summary>
        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {
            // Rule data is read through a separate pager built on this.Context.Clone() and empty
            // page parameters, rather than through this pager itself.
            PromoTypeExecuteBasePager promoTypeExecuteBasePager1 = new EnoughMinusTotalPager(new Dictionary<string, object>(), this.Context.Clone());
            Dictionary<string, object> selectedData = promoTypeExecuteBasePager1.GetRuleData();
            this.doRetailData(selectedData);
            // promoDesc is set even when doRetailData stopped early and set cancelPromo;
            // "promotionmsg" must exist in the rule data or the indexer throws.
            this.promoDesc = selectedData["promotionmsg"].ToString();
        }

        private void doRetailData(Dictionary<string, object> selectedData)
        {
            // Cleared first so that a flag left by an earlier run cannot cancel this one; only the
            // two check methods set it back to true.
            cancelPromo = false;
            RetailForm owningForm = (RetailForm)this.Context.OwningForm;

            string calStyle = selectedData["calculatestyle"].ToString();
            string reachCondition = selectedData["reachcondition"].ToString();
            IList<Dictionary<string, object>> details = (IList<Dictionary<string, object>>)selectedData["details"];

            // Row i of this list is read alongside row i of dgvMain by the methods below, so it
            // must be taken before any row is appended or changed.
            IList<Dictionary<string, object>> originalData = StringHelper
                .ConvertDGVData2List(owningForm.dgvMain);
            
            // Any other value of calculatestyle takes the per-product path.
            if (calStyle == "按总计")
            {
                this.doCalculateStyleForTotal(selectedData, originalData);
            }
            else
            {
                // This first pass only validates, so one failing product stops the run before any
                // product's price is rewritten.
                for (int i = 0; i < details.Count; i++)
                {
                    Dictionary<string, object> detailsItem = details[i];
                    decimal othertotal = Convert.ToDecimal(detailsItem["othertotal"]);
                    decimal totalqty = Convert.ToDecimal(detailsItem["totalqty"]);
                    decimal buyqty = Convert.ToDecimal(detailsItem["buyqty"]);
                    string ptypeid = detailsItem["pid"].ToString();
                    // Stays zero for an unrecognised reach condition, which the check treats as
                    // nothing to do. Example: totalqty 10 and buyqty 6 give 6, 4 or 10 for the
                    // three conditions in the order tested.
                    decimal calQty = 0;
                    if (reachCondition == "达标让利")
                    {
                        calQty = buyqty;
                    }
                    else if (reachCondition == "超标让利")
                    {
                        calQty = totalqty - buyqty;
                    }
                    else if (reachCondition == "整体让利")
                    {
                        calQty = totalqty;
                    }

                    if (!CheckCalculatedDataForPtype(calQty, ptypeid, othertotal, originalData))
                    {
                        return;
                    }
                }

                // The second pass applies the same quantities. An unrecognised condition makes no
                // call, and each call repeats the check against the same snapshot.
                for (int i = 0; i < details.Count; i++)
                {
                    Dictionary<string, object> detailsItem = details[i];
                    decimal othertotal = Convert.ToDecimal(detailsItem["othertotal"]);
                    decimal totalqty = Convert.ToDecimal(detailsItem["totalqty"]);
                    decimal buyqty = Convert.ToDecimal(detailsItem["buyqty"]);
                    string ptypeid = detailsItem["pid"].ToString();
                    if (reachCondition == "达标让利")
                    {
                        this.doCalculateStyleForPtype(buyqty, ptypeid, othertotal, originalData);
                    }
                    else if (reachCondition == "超标让利")
                    {
                        this.doCalculateStyleForPtype(totalqty - buyqty, ptypeid, othertotal, originalData);
                    }
                    else if (reachCondition == "整体让利")
                    {
                        this.doCalculateStyleForPtype(totalqty, ptypeid, othertotal, originalData);
                    }
                }
            }
        }

        /// <summary>
        /// 按总计计算
        /// </summary>
        /// <param name="selectedData"></param>
        /// <param name="gridData"></param>
        private void doCalculateStyleForTotal(Dictionary<string, object> selectedData, IList<Dictionary<string, object>> gridData)
        {
            RetailForm owningForm = (RetailForm)this.Context.OwningForm;
            IList<Dictionary<string, object>> details = (IList<Dictionary<string, object>>)selectedData["details"];
            // Products covered by the rule come from ptypeinfo.details and are matched on ptypeid
            // against each grid row's pid.
            IList<Dictionary<string, object>> ptype = (IList<Dictionary<string, object>>)((Dictionary<string, object>)selectedData["ptypeinfo"])["details"];
            // The deduction per base unit is taken from the first detail only, so details must
            // hold at least one entry.
            decimal othertotal = Convert.ToDecimal(details[0]["othertotal"]);

            // All rows are validated before any price is written, so a single product that would
            // drop to zero or below leaves every price untouched.
            if (!this.CheckCalculatedData(gridData, ptype, othertotal))
            {
                return;
            }

            for (int i = 0; i < gridData.Count; i++)
            {
                Dictionary<string, object> currentData = gridData[i];
                // Every row is marked with promCalPartialInverted, including rows whose product is
                // not in the rule.
                owningForm.dgvMain.Rows[i].Cells["promotype"].Value = (int)PromoType.promCalPartialInverted;
                foreach (Dictionary<string, object> item in ptype)
                {
                    if (currentData["pid"].ToString() == item["ptypeid"].ToString())
                    {
                        decimal unitrate = Convert.ToDecimal(currentData["unitrate"]);
                        // Example: price 12, unitrate 6 and othertotal 0.5 give 12/6 - 0.5 = 1.5
                        // per base unit. With qty 2 the row gets price 9 and total 1.5*12 = 18,
                        // and with retailprice 12 a discount of 0.75.
                        decimal pri = NumberUtils.Round((Convert.ToDecimal(currentData["price"]) / unitrate) - othertotal, 4);
                        decimal qty = NumberUtils.Round(Convert.ToDecimal(currentData["qty"]) * unitrate, 4);

                        owningForm.dgvMain.Rows[i].Cells["price"].Value = NumberUtils.Round(pri * unitrate, 4);
                        owningForm.dgvMain.Rows[i].Cells["total"].Value = NumberUtils.Round(pri * qty, 2);

                        // A zero retail price would divide by zero, so in that case discount keeps
                        // its old value.
                        if (Convert.ToDecimal(currentData["retailprice"]) != 0)
                            owningForm.dgvMain.Rows[i].Cells["discount"].Value = NumberUtils.Round(NumberUtils.Round(pri * unitrate, 4)/Convert.ToDecimal(currentData["retailprice"]), 4);
                    }
                }
            }
        }

        /// <summary>
        /// 按指定商品计算
        /// </summary>
        /// <param name="calQty"></param>
        /// <param name="ptypeid"></param>
        /// <param name="othertotal"></param>
        /// <param name="gridData"></param>
        private void doCalculateStyleForPtype(decimal calQty, string ptypeid, decimal othertotal, IList<Dictionary<string, object>> gridData)
        {
            RetailForm owningForm = (RetailForm)this.Context.OwningForm;
            // The check is repeated here, although doRetailData already ran it with the same
            // arguments.
            if (!this.CheckCalculatedDataForPtype(calQty, ptypeid, othertotal, gridData))
            {
                return;
            }

            for (int i = 0; i < gridData.Count; i++)
            {
                // Stops once the quantity is used up, so rows after that point are not marked with
                // promotype.
                if (calQty == 0)
                {
                    return;
                }
                Dictionary<string, object> currentData = gridData[i];
                // Rows visited before the quantity runs out get the promotype mark whether or not
                // they hold this product.
                owningForm.dgvMain.Rows[i].Cells["promotype"].Value = (int)PromoType.promCalPartialInverted;

                if (currentData["pid"].ToString() == ptypeid)
                {
                    Dictionary<string, object> splitRowData = new Dictionary<string, object>();

                    decimal unitrate = Convert.ToDecimal(currentData["unitrate"]);
                    // The comparison is made in base units, so calQty is in base units too.
                    decimal qty = NumberUtils.Round(Convert.ToDecimal(currentData["qty"]) * unitrate, 4);
                    // The row holds more than is left to discount, so it is split. Example: calQty
                    // 5 and qty 2 at unitrate 3 (6 base units) leave this row with qty 1.6667 at
                    // the reduced price, and a new row gets 0.3333 at the old price.
                    if (qty > calQty)
                    {
                        decimal pri = NumberUtils.Round((Convert.ToDecimal(currentData["price"]) / unitrate) - othertotal, 4);
                        // splitRowData is the same dictionary as currentData, so the remainder
                        // values written below also replace qty, retailtotal and total in
                        // gridData. Price, discount and the other fields stay those of the
                        // undiscounted row.
                        splitRowData = currentData;
                        owningForm.dgvMain.Rows[i].Cells["qty"].Value = NumberUtils.Round(calQty / unitrate, 4);
                        owningForm.dgvMain.Rows[i].Cells["price"].Value = NumberUtils.Round(pri * unitrate, 4);
                        owningForm.dgvMain.Rows[i].Cells["retailtotal"].Value = NumberUtils.Round(Convert.ToDecimal(currentData["retailprice"]) * NumberUtils.Round(calQty / unitrate, 4), 2);
                        owningForm.dgvMain.Rows[i].Cells["total"].Value = NumberUtils.Round(NumberUtils.Round(pri * unitrate, 4) * NumberUtils.Round(calQty / unitrate, 4), 2);
                        if (Convert.ToDecimal(currentData["retailprice"]) != 0)
                            owningForm.dgvMain.Rows[i].Cells["discount"].Value = NumberUtils.Round(pri * unitrate / Convert.ToDecimal(currentData["retailprice"]), 4);

                        splitRowData["qty"] = NumberUtils.Round((qty - calQty) / unitrate, 4);
                        splitRowData["retailtotal"] = NumberUtils.Round(Convert.ToDecimal(splitRowData["retailprice"]) * NumberUtils.Round((qty - calQty) / unitrate, 4), 2);
                        splitRowData["total"] = NumberUtils.Round(Convert.ToDecimal(splitRowData["price"]) * NumberUtils.Round((qty - calQty) / unitrate, 4), 2);
                        // Batch and item fields are read back from the grid cells rather than from
                        // the snapshot.
                        splitRowData["goodsnumber"] = owningForm.dgvMain.Rows[i].Cells["goodsnumber"].Value;
                        splitRowData["producedate"] = owningForm.dgvMain.Rows[i].Cells["producedate"].Value;
                        splitRowData["validdate"] = owningForm.dgvMain.Rows[i].Cells["validdate"].Value;
                        splitRowData["itemid"] = owningForm.dgvMain.Rows[i].Cells["itemid"].Value;
                        splitRowData["itemname"] = owningForm.dgvMain.Rows[i].Cells["itemname"].Value;

                        // The appended row lies past the snapshot's last index, so later loops
                        // over gridData never reach it.
                        this.DataGridViewAppendRow(splitRowData);
                        // Nothing is left to discount after a split, so the method ends here.
                        return;
                    }
                    else
                    {
                        // The whole row fits within calQty, so only price, total and discount
                        // change and qty stays as it is.
                        decimal pri = NumberUtils.Round((Convert.ToDecimal(currentData["price"]) / unitrate) - othertotal, 4);
                        owningForm.dgvMain.Rows[i].Cells["price"].Value = NumberUtils.Round(pri * unitrate, 4);
                        owningForm.dgvMain.Rows[i].Cells["total"].Value = NumberUtils.Round(pri*Convert.ToDecimal(currentData["qty"])*unitrate, 2);
                        if (Convert.ToDecimal(currentData["retailprice"]) != 0)
                            owningForm.dgvMain.Rows[i].Cells["discount"].Value = NumberUtils.Round(pri * unitrate / Convert.ToDecimal(currentData["retailprice"]), 4);
                    }

                    // On this path qty is at most calQty, so calQty never goes below zero and
                    // reaches zero exactly when the limit is met.
                    calQty = calQty - qty;
                }
            }
        }

        /// <summary>
        /// dgv添加记录
        /// </summary>
        /// <param name="rowData"></param>
        private void DataGridViewAppendRow(Dictionary<string, object> rowData)
        {
            RetailForm owningForm = (RetailForm)this.Context.OwningForm;
            // Rows.Add() returns the index of the new empty row, which is then filled cell by
            // cell.
            int e = owningForm.dgvMain.Rows.Add();
            DataGridViewRow newLine = owningForm.dgvMain.Rows[e];

            // Each key read here must be present in rowData, because the Dictionary indexer throws
            // for a missing key.
            newLine.Cells["pid"].Value = rowData["pid"];
            newLine.Cells["tax"].Value = rowData["tax"];
            newLine.Cells["fullname"].Value = rowData["fullname"];
            newLine.Cells["standard"].Value = rowData["standard"];
            newLine.Cells["itemname"].Value = rowData["itemname"];
            newLine.Cells["unitname"].Value = rowData["unitname"];
            newLine.Cells["retailprice"].Value = rowData["retailprice"];
            newLine.Cells["discount"].Value = rowData["discount"];
            newLine.Cells["price"].Value = rowData["price"];
            newLine.Cells["qty"].Value = rowData["qty"];
            newLine.Cells["retailtotal"].Value = rowData["retailtotal"];
            newLine.Cells["total"].Value = rowData["total"];
            newLine.Cells["unitid"].Value = rowData["unitid"];
            newLine.Cells["unitrate"].Value = rowData["unitrate"];
            newLine.Cells["state"].Value = rowData["state"];
            newLine.Cells["itemid"].Value = rowData["itemid"];
            newLine.Cells["iscombined"].Value = rowData["iscombined"];
            newLine.Cells["id"].Value = rowData["id"];
            newLine.Cells["barcode"].Value = rowData["barcode"];
            newLine.Cells["isgift"].Value = rowData["isgift"];
            // The bill comment is cleared rather than copied from the source row.
            newLine.Cells["billcomment"].Value = string.Empty;
            newLine.Cells["usercode"].Value = rowData["usercode"];
            newLine.Cells["goodsnumber"].Value = rowData["goodsnumber"];
            newLine.Cells["producedate"].Value = rowData["producedate"];
            newLine.Cells["validdate"].Value = rowData["validdate"];

            newLine.Cells["saleefullname"].Value = rowData["saleefullname"];
            newLine.Cells["saleeusercode"].Value = rowData["saleeusercode"];
            newLine.Cells["saleeid"].Value = rowData["saleeid"];
        }

        /// <summary>
        /// 按总计 检查价格
        /// </summary>
        /// <param name="gridData"></param>
        /// <param name="ptype"></param>
        /// <param name="othertotal"></param>
        /// <returns></returns>
        private bool CheckCalculatedData(IList<Dictionary<string, object>> gridData, IList<Dictionary<string, object>> ptype, decimal othertotal)
        {
            RetailForm owningForm = (RetailForm)this.Context.OwningForm;

            for (int i = 0; i < gridData.Count; i++)
            {
                Dictionary<string, object> currentData = gridData[i];
                // The promotype mark is written during the check itself, so it stays on the rows
                // even when the check fails.
                owningForm.dgvMain.Rows[i].Cells["promotype"].Value = (int)PromoType.promCalPartialInverted;
                foreach (Dictionary<string, object> item in ptype)
                {
                    if (currentData["pid"].ToString() == item["ptypeid"].ToString())
                    {
                        decimal pri = NumberUtils.Round((Convert.ToDecimal(currentData["price"]) / Convert.ToDecimal(currentData["unitrate"])) - othertotal, 4);
                        // A price at or below zero per base unit rejects the whole promotion. The
                        // tip shows that price per row unit; for example, -0.5 per base unit at
                        // unitrate 6 shows -3.
                        if (pri <= 0)
                        {
                            cancelPromo = true;
                            owningForm.lblTip.Text = string.Format("执行促销后商品售价为{0}，不能执行",
                                    (NumberUtils.Round(pri * Convert.ToDecimal(currentData["unitrate"]), 4)).ToString());
                            // Returns at the first failing row, so only one message is shown.
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 按单品 检查价格
        /// </summary>
        /// <param name="calQty"></param>
        /// <param name="ptypeid"></param>
        /// <param name="othertotal"></param>
        /// <param name="gridData"></param>
        /// <returns></returns>
        private bool CheckCalculatedDataForPtype(decimal calQty, string ptypeid, decimal othertotal, IList<Dictionary<string, object>> gridData)
        {
            RetailForm owningForm = (RetailForm)this.Context.OwningForm;
            for (int i = 0; i < gridData.Count; i++)
            {
                // calQty is never reduced in this method, so this returns early only when the
                // caller passes zero; otherwise every row of the product is checked.
                if (calQty == 0)
                {
                    return true;
                }
                Dictionary<string, object> currentData = gridData[i];
                if (currentData["pid"].ToString() == ptypeid)
                {
                    decimal qty = NumberUtils.Round(Convert.ToDecimal(currentData["qty"]) * Convert.ToDecimal(currentData["unitrate"]), 4);
                    // Both branches apply the same test, so a row is rejected whether or not it
                    // would later be split.
                    if (qty > calQty)
                    {
                        decimal pri = NumberUtils.Round((Convert.ToDecimal(currentData["price"]) / Convert.ToDecimal(currentData["unitrate"])) - othertotal, 4);
                        if (pri <= 0)
                        {
                            cancelPromo = true;
                            owningForm.lblTip.Text = string.Format("执行促销后商品售价为{0}，不能执行",
                                    (NumberUtils.Round(pri * Convert.ToDecimal(currentData["unitrate"]), 4)).ToString());
                            return false;
                        }
                    }
                    else
                    {
                        decimal pri = NumberUtils.Round((Convert.ToDecimal(currentData["price"]) / Convert.ToDecimal(currentData["unitrate"])) - othertotal, 4);
                        if (pri <= 0)
                        {
                            cancelPromo = true;
                            owningForm.lblTip.Text = string.Format("执行促销后商品售价为{0}，不能执行",
                                    (NumberUtils.Round(pri * Convert.ToDecimal(currentData["unitrate"]), 4)).ToString());
                            return false;
                        }
                    }
                }
            }
            // Reached when no row of the product falls to zero or below, including when the
            // product is absent from the grid.
            return true;
        }
    }
}
