/*
 * Applies two kinds of promotion directly to the cells of the owning RetailForm's dgvMain grid,
 * each through a PromoDetailsExecuteResult override that reads a rule dictionary and sets
 * promoDesc from its "promotionmsg" entry. EnoughDiscountPager either discounts every grid line of
 * a listed product at one rate, or discounts a set quantity of each listed product, splitting a
 * line in two when only part of it qualifies. BuyOverHandselGifPager appends the rule's products
 * as gift lines and may ask for a free item for each one. If that prompt is refused, it removes
 * every gift line it added in the call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Calmebex.PosUI.UIHelper;
using Calmebex.PosBLL;
using ZalneVio.Controls;
using Calmebex.AppUtils;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// Discount promotion that rewrites discount, price, total and promotype on matching grid
    /// lines, and can append a remainder line for quantity left outside the promotion.
    /// </summary>
    public class EnoughDiscountPager : PromoTypeExecuteBasePager
    {
        public EnoughDiscountPager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        {
        }

        /// <summary>
        /// The form shown for this promotion type is an EnoughDiscountShow.
        /// </summary>
        protected override BaseForm GetTargetForm()
        {
            return new EnoughDiscountShow();
        }
        /// <summary>
        /// The rule comes from a separate EnoughDiscountPager built with empty page parameters and
        /// a clone of Context. Grid changes are made before promotionmsg is read, so a rule without
        /// that key throws only after the grid has already been altered.
        /// </summary>
        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {
            Dictionary<string, object> rule = new EnoughDiscountPager(new Dictionary<string, object>(), Context.Clone()).GetRuleData();
            doRetailData(rule);
            this.promoDesc = rule["promotionmsg"].ToString();
        }
        /// <summary>
        /// Chooses between two modes. When calculatestyle equals "按总计", one discount from
        /// details[0] applies to every matching line. Otherwise, each entry in details gives a
        /// product, a discount and a quantity for doCalculateStyleForPtypeToDoQty to spend across
        /// that product's lines.
        /// </summary>
        private void doRetailData(Dictionary<string, object> selectedData)
        {
            RetailForm retailform = (RetailForm)Context.OwningForm;
            Dictionary<string, object> rowdiscount = selectedData;
            // tbl is a list snapshot of the grid. The loops below rely on tbl[i] and
            // dgvMain.Rows[i] describing the same line.
            IList<Dictionary<string, object>> tbl = StringHelper.ConvertDGVData2List((Context.OwningForm as RetailForm).dgvMain);
            Dictionary<string, object> promoData = (Dictionary<string, object>)selectedData["ptypeinfo"];
            IList details = (IList)selectedData["details"];
            // isdiscount decides whether the promotion rate stacks on a line's existing discount
            // or only applies to lines that are still undiscounted.
            bool isDiscount = (bool)rowdiscount["isdiscount"];
            IList<Dictionary<string, object>> promoDetails = (IList<Dictionary<string, object>>)promoData["details"];
            // Returns before either mode when the product list inside ptypeinfo is missing or
            // empty, so no line is touched.
            if (promoDetails == null || promoDetails.Count == 0)
                return;
            //计算方式：按总计折扣
            IList ls;
            decimal cqty, difqty, tdiscount;
            // Each grid line is checked against every product in promoDetails. A line whose pid
            // matches is rewritten once for each matching entry.
            if (rowdiscount["calculatestyle"].ToString() == "按总计")
            {
                Dictionary<string, object> promoDiscount = (Dictionary<string, object>)details[0];
                //明细折扣类
                for (int i = 0; i < tbl.Count; i++)
                {
                    Dictionary<string, object> row3 = tbl[i];
                    string ptypeid = row3["pid"].ToString();
                    foreach (Dictionary<string, object> row4 in promoDetails)
                    {
                        Dictionary<string, object> ptypePromoData = row4;
                        if (ptypeid == ptypePromoData["ptypeid"].ToString())
                        {
                            // Stacking case: the rate is multiplied into the line's current
                            // discount, for example 0.9 × 0.8 = 0.72. Price and total are then
                            // recomputed from RetailPrice, the Discount cell and Qty.
                            if (isDiscount)
                            {
                                retailform.dgvMain.Rows[i].Cells["promotype"].Value = 2;
                                retailform.dgvMain.Rows[i].Cells["discount"].Value = Convert.ToDecimal(promoDiscount["discount"]) * Convert.ToDecimal(retailform.dgvMain.Rows[i].Cells["Discount"].Value);
                                retailform.dgvMain.Rows[i].Cells["price"].Value = DigitUtils.ToTotal(Convert.ToDecimal(retailform.dgvMain.Rows[i].Cells["RetailPrice"].Value) * Convert.ToDecimal(retailform.dgvMain.Rows[i].Cells["Discount"].Value));
                                retailform.dgvMain.Rows[i].Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(retailform.dgvMain.Rows[i].Cells["RetailPrice"].Value) * Convert.ToDecimal(retailform.dgvMain.Rows[i].Cells["Discount"].Value) * Convert.ToDecimal(retailform.dgvMain.Rows[i].Cells["Qty"].Value));
                            }
                            else
                            {
                                // Non-stacking case: only lines still at a discount of exactly 1
                                // take the promotion rate. Lines that already carry a discount
                                // keep it.
                                if (Convert.ToDecimal(retailform.dgvMain.Rows[i].Cells["discount"].Value) == 1)
                                {
                                    retailform.dgvMain.Rows[i].Cells["promotype"].Value = 2;
                                    retailform.dgvMain.Rows[i].Cells["discount"].Value = promoDiscount["discount"];
                                    retailform.dgvMain.Rows[i].Cells["price"].Value = DigitUtils.ToPrice(Convert.ToDecimal(retailform.dgvMain.Rows[i].Cells["RetailPrice"].Value) * Convert.ToDecimal(promoDiscount["discount"]));
                                    retailform.dgvMain.Rows[i].Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(retailform.dgvMain.Rows[i].Cells["RetailPrice"].Value) * Convert.ToDecimal(promoDiscount["discount"])) * Convert.ToDecimal(retailform.dgvMain.Rows[i].Cells["Qty"].Value);
                                }
                            }
                        }
                    }
                }
            }
            else if ((ls = (IList)selectedData["details"]) != null && ls.Count > 0)
            {
                foreach (var item in ls)
                {
                    var row0 = (Dictionary<string, object>)item;
                    cqty = Convert.ToDecimal(row0["totalqty"]);
                    difqty = Convert.ToDecimal(row0["buyqty"]);
                    string ptypeid = (string)row0["typeid"];
                    tdiscount = Convert.ToDecimal(row0["discount"]);
                    // reachcondition selects the quantity to discount. With totalqty 10 and buyqty
                    // 6, "达标让利" passes 6, "超标让利" passes 10 − 6 = 4, and any other value passes all
                    // 10.
                    if (rowdiscount["reachcondition"].ToString() == "达标让利")
                    {
                        doCalculateStyleForPtypeToDoQty(difqty, ptypeid, tdiscount, tbl, retailform.dgvMain, selectedData);
                    }
                    else if (rowdiscount["reachcondition"].ToString() == "超标让利")
                    {
                        doCalculateStyleForPtypeToDoQty(cqty - difqty, ptypeid, tdiscount, tbl, retailform.dgvMain, selectedData);
                    }
                    else
                    {
                        doCalculateStyleForPtypeToDoQty(cqty, ptypeid, tdiscount, tbl, retailform.dgvMain, selectedData);
                    }
                }
            }
        }
        /// <summary>
        /// Spends calQty, counted in base units (qty × unitrate), over the grid lines whose pid
        /// equals ptypeid, in grid order. Lines that fit inside the remaining amount are discounted
        /// whole. The first line that exceeds it is cut to the remaining amount, and the rest of
        /// that line is appended as a new line at its old discount. Returns as soon as calQty
        /// reaches zero or a split happens.
        /// </summary>
        private void doCalculateStyleForPtypeToDoQty(decimal calQty, string ptypeid, decimal discount, IList<Dictionary<string, object>> gridData, DataGridViewPos dgvMain, Dictionary<string, object> selectedData)
        {
            for (var z = 0; z < gridData.Count; z++)
            {
                // doublediscount "1" stacks the rate onto each line's existing discount. Any other
                // value only touches lines still at discount 1 and replaces that discount
                // outright.
                if (selectedData["doublediscount"].ToString() == "1")
                {
                    // A zero quantity ends the method. This also catches the case where earlier
                    // lines used up exactly the whole amount.
                    if (calQty == 0)
                        return;
                    Dictionary<string, object> row = gridData[z];
                    if (row["pid"].ToString() == ptypeid)
                    {
                        Dictionary<string, object> tmpLow = new Dictionary<string, object>();
                        // dqty is the line's quantity in base units. For example, qty 5 with
                        // unitrate 2 gives 10.
                        decimal dqty = DigitUtils.ToTotal(Convert.ToDecimal(row["qty"])*Convert.ToDecimal(row["unitrate"]));
                        decimal discountlow = 0;
                        //计算金额
                        if (dqty > calQty)
                        {
                            // tmpLow takes the same dictionary as row. Its remaining keys (pid,
                            // tax, fullname, unit and salesperson fields, and so on) therefore
                            // feed DataGridViewAppendRow for the leftover line.
                            tmpLow = row;
                            discountlow = Convert.ToDecimal(row["discount"]);
                            // Split example, before rounding: dqty 10, calQty 6 and unitrate 2
                            // give this line qty 6 / 2 = 3 at the promotion discount. The appended
                            // line gets (10 − 6) / 2 = 2 at the old discount.
                            row["qty"] = DigitUtils.ToQty(calQty / Convert.ToDecimal(row["unitrate"]));
                            dgvMain.Rows[z].Cells["qty"].Value = DigitUtils.ToQty((calQty / Convert.ToDecimal(row["unitrate"])));
                            dgvMain.Rows[z].Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(dgvMain.Rows[z].Cells["RetailPrice"].Value) * Convert.ToDecimal(row["discount"]) * Convert.ToDecimal(dgvMain.Rows[z].Cells["Qty"].Value));
                            row["discount"] = discount *Convert.ToDecimal(row["discount"]);
                            dgvMain.Rows[z].Cells["discount"].Value = discount * Convert.ToDecimal(dgvMain.Rows[z].Cells["Discount"].Value);
                            dgvMain.Rows[z].Cells["price"].Value = DigitUtils.ToPrice(Convert.ToDecimal(dgvMain.Rows[z].Cells["RetailPrice"].Value) * Convert.ToDecimal(row["discount"]));
                            dgvMain.Rows[z].Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(dgvMain.Rows[z].Cells["RetailPrice"].Value)) * Convert.ToDecimal(row["discount"]) * Convert.ToDecimal(dgvMain.Rows[z].Cells["Qty"].Value);
                            dgvMain.Rows[z].Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal(row["retailprice"]) * calQty / Convert.ToDecimal(row["unitrate"]));
                            dgvMain.Rows[z].Cells["promotype"].Value = 2;
                            // The old discount was saved before row["discount"] was overwritten,
                            // so the appended remainder is priced without the promotion.
                            tmpLow["discount"] = discountlow;
                            tmpLow["qty"] = DigitUtils.ToQty(dqty - calQty) / Convert.ToDecimal(row["unitrate"]);
                            tmpLow["retailtotal"] = DigitUtils.ToTotal(Convert.ToDecimal(tmpLow["retailprice"]) * (dqty - calQty) / Convert.ToDecimal(row["unitrate"]));
                            tmpLow["total"] = DigitUtils.ToTotal(Convert.ToDecimal(tmpLow["retailprice"]) * Convert.ToDecimal(tmpLow["discount"])) * Convert.ToDecimal(tmpLow["qty"]);
                            // Batch, date and free-item values are taken from the visible grid
                            // line, so the remainder line keeps the same stock identity.
                            tmpLow["goodsnumber"] = dgvMain.Rows[z].Cells["goodsnumber"].Value;
                            tmpLow["producedate"] = dgvMain.Rows[z].Cells["producedate"].Value;
                            tmpLow["validdate"] = dgvMain.Rows[z].Cells["validdate"].Value;
                            tmpLow["itemid"] = dgvMain.Rows[z].Cells["itemid"].Value;
                            tmpLow["itemname"] = dgvMain.Rows[z].Cells["itemname"].Value;
                            DataGridViewAppendRow(tmpLow);
                            return;
                        }
                        else
                        {
                            // The whole line fits inside calQty. It is discounted in place, and
                            // its base quantity is subtracted from what is left; for example, 6 −
                            // 4 leaves 2 for the next matching line. A line exactly equal to
                            // calQty lands here, and the next pass returns on zero.
                            row["discount"] = discount * Convert.ToDecimal(row["discount"]);
                            dgvMain.Rows[z].Cells["discount"].Value = discount*Convert.ToDecimal(dgvMain.Rows[z].Cells["Discount"].Value);
                            dgvMain.Rows[z].Cells["price"].Value = DigitUtils.ToPrice(Convert.ToDecimal(dgvMain.Rows[z].Cells["RetailPrice"].Value)* Convert.ToDecimal(row["discount"]));
                            dgvMain.Rows[z].Cells["total"].Value =(DigitUtils.ToTotal(Convert.ToDecimal(dgvMain.Rows[z].Cells["RetailPrice"].Value)* Convert.ToDecimal(row["discount"])))* Convert.ToDecimal(dgvMain.Rows[z].Cells["Qty"].Value);
                            dgvMain.Rows[z].Cells["promotype"].Value = 2;
                            calQty -= dqty;
                        }
                    }
                }
                else
                {
                    if (calQty == 0)
                        return;
                    Dictionary<string, object> row = gridData[z];
                   // Lines that already carry any discount other than 1 are skipped and consume
                   // none of calQty.
                   if(Convert.ToDecimal(row["discount"])==1)
                   {  
                        //按计价单位的数量运算
                        if (row["pid"].ToString() == ptypeid)
                        {
                            Dictionary<string, object> tmpLow = new Dictionary<string, object>();
                            decimal dqty = DigitUtils.ToQty(Convert.ToDecimal(row["qty"])*Convert.ToDecimal(row["unitrate"]));
                            decimal discountlow = 0;
                            //计算金额
                            if (dqty > calQty)
                            {
                                tmpLow = row;
                                discountlow = Convert.ToDecimal(row["discount"]);
                                row["qty"] = DigitUtils.ToQty(calQty / Convert.ToDecimal(row["unitrate"]));
                                dgvMain.Rows[z].Cells["qty"].Value = DigitUtils.ToQty(calQty / Convert.ToDecimal(row["unitrate"]));
                                dgvMain.Rows[z].Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(dgvMain.Rows[z].Cells["RetailPrice"].Value) * Convert.ToDecimal(row["discount"]) * Convert.ToDecimal(dgvMain.Rows[z].Cells["Qty"].Value));
                                // Non-stacking split: the promotion rate replaces the line's
                                // discount instead of being multiplied into it. Otherwise the
                                // split follows the same quantity arithmetic as the stacking
                                // branch.
                                row["discount"] = discount;
                                dgvMain.Rows[z].Cells["discount"].Value = discount;
                                dgvMain.Rows[z].Cells["price"].Value = DigitUtils.ToPrice(Convert.ToDecimal(dgvMain.Rows[z].Cells["RetailPrice"].Value) * Convert.ToDecimal(row["discount"]));
                                dgvMain.Rows[z].Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(dgvMain.Rows[z].Cells["RetailPrice"].Value) * Convert.ToDecimal(row["discount"])* Convert.ToDecimal(dgvMain.Rows[z].Cells["Qty"].Value));
                                dgvMain.Rows[z].Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal(row["retailprice"]) * calQty / Convert.ToDecimal(row["unitrate"]));
                                dgvMain.Rows[z].Cells["promotype"].Value = 2;
                                tmpLow["discount"] = discountlow;
                                tmpLow["qty"] = DigitUtils.ToQty(dqty - calQty) / Convert.ToDecimal(row["unitrate"]);
                                tmpLow["retailtotal"] = DigitUtils.ToTotal(Convert.ToDecimal(tmpLow["retailprice"]) * (dqty - calQty) / Convert.ToDecimal(row["unitrate"]));
                                tmpLow["total"] = DigitUtils.ToTotal(Convert.ToDecimal(tmpLow["retailprice"]) * Convert.ToDecimal(tmpLow["discount"]) * Convert.ToDecimal(tmpLow["qty"]));
                                tmpLow["goodsnumber"] = dgvMain.Rows[z].Cells["goodsnumber"].Value;
                                tmpLow["producedate"] = dgvMain.Rows[z].Cells["producedate"].Value;
                                tmpLow["validdate"] = dgvMain.Rows[z].Cells["validdate"].Value;
                                tmpLow["itemid"] = dgvMain.Rows[z].Cells["itemid"].Value;
                                tmpLow["itemname"] = dgvMain.Rows[z].Cells["itemname"].Value;
                                DataGridViewAppendRow(tmpLow);
                                return;
                            }
                            else
                            {
                                // The whole line is taken at the promotion rate, and its base
                                // quantity is deducted from the remaining amount.
                                row["discount"] = discount;
                                dgvMain.Rows[z].Cells["discount"].Value = discount;
                                dgvMain.Rows[z].Cells["price"].Value = DigitUtils.ToPrice(Convert.ToDecimal(dgvMain.Rows[z].Cells["RetailPrice"].Value) * Convert.ToDecimal(row["discount"]));
                                dgvMain.Rows[z].Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(dgvMain.Rows[z].Cells["RetailPrice"].Value) * Convert.ToDecimal(row["discount"])* Convert.ToDecimal(dgvMain.Rows[z].Cells["Qty"].Value));
                            
                                dgvMain.Rows[z].Cells["promotype"].Value = 2;
                                calQty -= dqty;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds a new row at the end of dgvMain and copies the named keys from rowData into the
        /// cells of the same names. billcomment is always cleared. A key missing from rowData
        /// throws, and by then an empty row has already been added.
        /// </summary>
        private void DataGridViewAppendRow(Dictionary<string, object> rowData)
        { 
            RetailForm retailform=(RetailForm)Context.OwningForm;
            int value = retailform.dgvMain.Rows.Add();
            DataGridViewRow row0 =retailform.dgvMain.Rows[value];
            row0.Cells["pid"].Value = rowData["pid"];
            row0.Cells["tax"].Value = rowData["tax"];
            row0.Cells["fullname"].Value = rowData["fullname"];
            row0.Cells["standard"].Value = rowData["standard"];
            row0.Cells["itemname"].Value = rowData["itemname"];
            row0.Cells["unitname"].Value = rowData["unitname"];
            row0.Cells["retailprice"].Value = rowData["retailprice"];
            row0.Cells["discount"].Value = rowData["discount"];
            row0.Cells["price"].Value = rowData["price"];
            row0.Cells["qty"].Value = rowData["qty"];
            row0.Cells["retailtotal"].Value = rowData["retailtotal"];
            row0.Cells["total"].Value = rowData["total"];
            row0.Cells["unitid"].Value = rowData["unitid"];
            row0.Cells["unitrate"].Value = rowData["unitrate"];
            row0.Cells["state"].Value = rowData["state"];
            row0.Cells["itemid"].Value = rowData["itemid"];
            row0.Cells["iscombined"].Value = rowData["iscombined"];
            row0.Cells["id"].Value = rowData["id"];
            row0.Cells["barcode"].Value = rowData["barcode"];
            row0.Cells["isgift"].Value = rowData["isgift"];
            row0.Cells["billcomment"].Value = string.Empty;
            row0.Cells["usercode"].Value = rowData["usercode"];
            row0.Cells["saleefullname"].Value = rowData["saleefullname"];
            row0.Cells["saleeusercode"].Value =  rowData["saleeusercode"];
            row0.Cells["saleeid"].Value = rowData["saleeid"];
            row0.Cells["goodsnumber"].Value = rowData["goodsnumber"];
            row0.Cells["producedate"].Value = rowData["producedate"];
            row0.Cells["validdate"].Value = rowData["validdate"];
        }
    }
    /// <summary>
    /// Gift promotion that appends the rule's products to the retail grid as gift lines flagged
    /// with isgift 1 and promotype 2.
    /// </summary>
    public class BuyOverHandselGifPager : PromoTypeExecuteBasePager
    {
        public BuyOverHandselGifPager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        {
        }

        /// <summary>
        /// The form shown for this promotion type is a BuyOverHandselGifShow.
        /// </summary>
        protected override BaseForm GetTargetForm()
        {
            return new BuyOverHandselGifShow();
        }

        private Dictionary<string, object> GetRule()
        {
           Dictionary<string, object> rowData= GetRuleData();
           return rowData;
        }

        /// <summary>
        /// An empty rule cancels the promotion, and promoDesc is then left unchanged because there
        /// is no promotionmsg to read.
        /// </summary>
        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {
            Dictionary<string, object> rule = GetRule();
            doRetailData(rule);
            if (rule.Count > 0)
                this.promoDesc = rule["promotionmsg"].ToString();
        }

        /// <summary>
        /// Sets cancelPromo to true for an empty rule and to false otherwise, then appends one gift
        /// line per ptypelist entry. Every line added is tracked so that all of them can be removed
        /// if a later free-item prompt is refused.
        /// </summary>
        private void doRetailData(Dictionary<string, object> selectedData)
        {
            if (selectedData.Count == 0)
            {
                cancelPromo = true;
            }
            else
            {
                cancelPromo = false;
                // A missing or empty product list returns with cancelPromo already false and no
                // lines added.
                IList<Dictionary<string, object>> ls = (IList<Dictionary<string, object>>)selectedData["ptypelist"];
                if (ls == null || ls.Count == 0)
                    return;
                RetailForm rtf = (RetailForm)Context.OwningForm;
                List<DataGridViewRow> removeRows = new List<DataGridViewRow>();
                foreach (Dictionary<string, object> dt in ls)
                {
                    int value = rtf.dgvMain.Rows.Add();
                    DataGridViewRow row = rtf.dgvMain.Rows[value];
                    row.Cells["pid"].Value = dt["pid"];
                    row.Cells["tax"].Value = dt["tax"];
                    row.Cells["fullname"].Value = dt["fullname"];
                    row.Cells["standard"].Value = dt["standard"];
                    row.Cells["itemname"].Value = "";
                    row.Cells["unitname"].Value = dt["unitsname"];
                    // The unit price is the entry's total divided by its quantity. For example,
                    // ntotal 20 and qty 4 give 5. A qty of 0 throws a DivideByZeroException.
                    decimal tocprice = DigitUtils.ToPrice(Convert.ToDecimal(dt["ntotal"]) / Convert.ToDecimal(dt["qty"]));
                    row.Cells["retailprice"].Value = tocprice;
                    // Gift lines start undiscounted, with price equal to retailprice and total
                    // equal to retailtotal, both taken from ntotal.
                    row.Cells["discount"].Value = DigitUtils.ToDiscount(1m);
                    row.Cells["price"].Value = tocprice;
                    decimal qty = Convert.ToDecimal(dt["qty"]);
                    row.Cells["qty"].Value = qty;
                    row.Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal(dt["ntotal"]));
                    row.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(dt["ntotal"]));
                    row.Cells["unitid"].Value = dt["unitsid"];
                    row.Cells["unitrate"].Value = dt["rate"];
                    row.Cells["state"].Value = 0;
                    row.Cells["itemid"].Value = 0;
                    row.Cells["iscombined"].Value = dt["customitemfrom"];
                    row.Cells["id"].Value = 0;
                    row.Cells["barcode"].Value = dt["entrycode"];
                    row.Cells["isgift"].Value = 1;
                    row.Cells["ifserial"].Value = dt["ifserial"];
                    row.Cells["billcomment"].Value = "促销赠品";
                    row.Cells["usercode"].Value = dt["usercode"];
                    row.Cells["promotype"].Value = 2;
                    // Moves the grid's current cell to the new gift line.
                    rtf.dgvMain.CurrentCell = rtf.dgvMain.Rows[value].Cells["rowIndex"];
                    // A row has just been added, so this test always passes. Row 0 supplies the
                    // salesperson, and it is the gift line itself when the grid was empty
                    // beforehand.
                    if (rtf.dgvMain.Rows.Count > 0)
                    {
                        row.Cells["saleeid"].Value = rtf.dgvMain.Rows[0].Cells["saleeid"].Value;
                        row.Cells["saleefullname"].Value = rtf.dgvMain.Rows[0].Cells["saleefullname"].Value;
                        row.Cells["saleeusercode"].Value = rtf.dgvMain.Rows[0].Cells["saleeusercode"].Value;
                    }
                    // When the entry has both customitemid and customitemfrom and
                    // SysDataCache.IsFreeItem is on, the user must pick a free item in a modal
                    // dialog before the gift is accepted.
                    if (dt["customitemid"].ToString() != "" && dt["customitemfrom"].ToString() != "" && SysDataCache.IsFreeItem)
                    {
                        FreeCustomItemSelector fs = new FreeCustomItemSelector(Convert.ToInt32(dt["customitemid"]), Convert.ToInt32(dt["customitemfrom"]));
                        fs.ShowDialog();
                        if (fs.DialogResult == DialogResult.OK)
                        {
                            row.Cells["itemname"].Value = fs.returnvalue["itemname"];
                            row.Cells["itemid"].Value = fs.returnvalue["itemid"];
                        }
                        else
                        {
                            // Refusing the dialog removes this line at once, shows a tip, and
                            // stops the loop. cancelPromo then makes the loop below remove the
                            // gift lines added earlier in this call.
                            cancelPromo = true;
                            rtf.dgvMain.Rows.RemoveAt(value);
                            rtf.lblTip.Text = "自由项管理商品必须选择自由项！";
                            break;
                        }
                    }
                    PromoHelper.ChoiceGoodOrder(row);
                    // The line is recorded only after it has passed the free-item check. A removed
                    // line is therefore never removed twice.
                    removeRows.Add(row);
                    //商品转入
                    if (PosConfigInfo.AllowTransferGoods)
                    {
                        // A missing iscombinationproduct or isservice value counts as "0". Only
                        // ordinary, non-service products reach the stock check.
                        if ((dt["iscombinationproduct"] ?? "0").ToString() != "1" && (dt["isservice"] ?? "0").ToString() == "0")
                        {
                            decimal disQty = Convert.ToDecimal(dt["qty"]);
                            string pCode = dt["usercode"].ToString();
                            // Stock is checked in base units, qty × rate; for example, 2 × 12 =
                            // 24. A transfer is requested only when the check returns false.
                            if (StockQueryForTransfer.CheckEditGoodsCountIsEnough(disQty * Convert.ToDecimal(dt["rate"]), pCode, rtf) == false)
                                StockQueryForTransfer.TransferGoods(disQty * Convert.ToDecimal(dt["rate"]), pCode, rtf);
                        }
                    }
                }
                // Rows are removed after the loop, not during it, so removing them does not
                // interfere with the row indexes used while adding gift lines.
                foreach (DataGridViewRow row in removeRows)
                {
                    if (cancelPromo)
                    {
                        rtf.dgvMain.Rows.Remove(row);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the PromoType cell of every grid row to 2, whether or not the row was added by a
        /// promotion.
        /// </summary>
        private void SetPromoType(RetailForm retailForm)
        {
            for (int i = 0; i < retailForm.dgvMain.Rows.Count; i++)
            {
                retailForm.dgvMain.Rows[i].Cells["PromoType"].Value = 2;
            }
        }

    }
}
