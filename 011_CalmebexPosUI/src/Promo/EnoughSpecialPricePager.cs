/*
 * Applies a special-price promotion to the retail form's grid. PromoDetailsExecuteResult reads the
 * rule data through a pager built on a cloned context and passes it to doRetailData, which
 * branches on calculatestyle. For "按总计", every row of a listed product takes the single othertotal
 * price of the first details entry. For any other style, doRetailData walks the details and hands
 * each product's qualifying base-unit quantity to doCalculateStyleForPtypeToDoQty. That method
 * spreads the quantity over the product's rows in grid order and reprices whole rows; when a row
 * holds more than remains, it shrinks the row to the remainder and appends a copy for the leftover
 * through DataGridViewAppendRow. Repriced rows are marked promotype 2.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.AppUtils;
using ZalneVio.Controls;

namespace Calmebex.PosUI.Promo
{
    public class EnoughSpecialPricePager : PromoTypeExecuteBasePager
    {
        public EnoughSpecialPricePager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        { }

        protected override BaseForm GetTargetForm()
        {
            return new EnoughSpecialPriceShow(); 
        }


        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {
            // Rule data comes from a fresh pager over Context.Clone() with empty page params, and
            // promotionmsg is read only after the grid has been rewritten.
            Dictionary<string, object> selectedData = new EnoughSpecialPricePager(new Dictionary<string, object>(), this.Context.Clone()).GetRuleData();
            doRetailData(selectedData);
            this.promoDesc = selectedData["promotionmsg"].ToString();
        }

        private void doRetailData(Dictionary<string, object> selectedData)
        {
            RetailForm RetailFormHelper = (RetailForm)this.Context.OwningForm;

            Dictionary<string, object> dataRow = selectedData;
            // gridData is a snapshot of the grid; its index is used as the grid row index, and it
            // is not updated as cells change or rows are appended.
            IList<Dictionary<string, object>> gridData = StringHelper.ConvertDGVData2List(((RetailForm)this.Context.OwningForm).dgvMain);
            Dictionary<string, object> mdixdata = (Dictionary<string, object>)selectedData["ptypeinfo"];
            IList rowList = (IList)selectedData["details"];
            IList<Dictionary<string, object>> ptypeinfolist = (IList<Dictionary<string, object>>)mdixdata["details"];

            // No listed products means no row can match, so neither branch runs.
            if (ptypeinfolist == null || ptypeinfolist.Count == 0)
                return;

            // Only the first details entry is read in this branch, so rowList needs at least one
            // entry; its othertotal is the special unit price for every matching row.
            if (dataRow["calculatestyle"].ToString() == "按总计")
            {
                #region 按总计
                //按总计一个方案是可以享受多种特价的
                Dictionary<string, object> rowdata = (Dictionary<string, object>)rowList[0];
                for (int rownnumber = 0; rownnumber < gridData.Count; rownnumber++)
                {
                    Dictionary<string, object> rowr = gridData[rownnumber];
                    string id = rowr["pid"].ToString();
                    foreach (Dictionary<string, object> ptype in ptypeinfolist)
                    {
                        Dictionary<string, object> typeinforow = ptype;
                        if (id == typeinforow["ptypeid"].ToString())  //处理关系，找到享受此促销规则的行
                        {
                            decimal RetailPrice = Convert.ToDecimal(RetailFormHelper.dgvMain.Rows[rownnumber].Cells["RetailPrice"].Value);
                            decimal price = DigitUtils.ToPrice(Convert.ToDecimal(rowdata["othertotal"]));
                            decimal discountrate = Convert.ToDecimal(RetailFormHelper.dgvMain.Rows[rownnumber].Cells["discount"].Value);
                            decimal qty = Convert.ToDecimal(((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["qty"].Value);
                            // When the row has no retail price or the special price is zero, the
                            // retail price is back-derived from the row's discount: price 14 with
                            // discount 0.7 gives RetailPrice 20, and qty 3 then gives total 42 and
                            // RetailTotal 60. A zero discount cell divides by zero.
                            if (RetailPrice == 0 || price == 0)
                            {
                                //先算出折扣率
                                RetailPrice = DigitUtils.ToPrice(price / discountrate);

                                decimal retailtotal = DigitUtils.ToTotal(RetailPrice * qty);
                                decimal total = DigitUtils.ToTotal(price * qty);
                                RetailFormHelper.dgvMain.Rows[rownnumber].Cells["RetailPrice"].Value = RetailPrice;
                                RetailFormHelper.dgvMain.Rows[rownnumber].Cells["price"].Value = price;
                                RetailFormHelper.dgvMain.Rows[rownnumber].Cells["total"].Value = total;
                                RetailFormHelper.dgvMain.Rows[rownnumber].Cells["RetailTotal"].Value = retailtotal;
                                RetailFormHelper.dgvMain.Rows[rownnumber].Cells["promotype"].Value = 2;
                            }
                            else
                            {
                                // Otherwise the retail price is kept and the discount recomputed,
                                // e.g. othertotal 15 on RetailPrice 20 gives discount 0.75 and a
                                // total of 15 × qty. The direct casts need othertotal and the grid
                                // cells to hold boxed decimals.
                                RetailFormHelper.dgvMain.Rows[rownnumber].Cells["price"].Value = DigitUtils.ToPrice(Convert.ToDecimal(rowdata["othertotal"]));
                                RetailFormHelper.dgvMain.Rows[rownnumber].Cells["discount"].Value = DigitUtils.ToDiscount((decimal)rowdata["othertotal"] / (decimal)RetailFormHelper.dgvMain.Rows[rownnumber].Cells["RetailPrice"].Value);
                                RetailFormHelper.dgvMain.Rows[rownnumber].Cells["total"].Value = DigitUtils.ToTotal((decimal)rowdata["othertotal"] * (decimal)RetailFormHelper.dgvMain.Rows[rownnumber].Cells["qty"].Value);
                                RetailFormHelper.dgvMain.Rows[rownnumber].Cells["promotype"].Value = 2;
                            }
                        }
                    }
                }

                #endregion
            }
            else  //按方案，特价是按方案的达标情况送的优惠价，而不是行本身的qty的优惠价
            {
                #region 按方案
                // Per scheme, the special price goes to the quantity the scheme reached, not to
                // each row's own qty; a null or empty details list changes nothing.
                IList detailList = (IList)selectedData["details"];
                if (detailList != null)
                    if (detailList.Count > 0)
                    {
                        foreach (object row in detailList)
                        {
                            //该对象的属性，分别是totalqty,buyqty,typeid,discount 和othertotal

                            Dictionary<string, object> rowdata = (Dictionary<string, object>)row;
                            // The direct casts require these values to be a boxed decimal or
                            // string; any other type throws InvalidCastException.
                            decimal totalqty = (decimal)rowdata["totalqty"];
                            decimal qty = (decimal)rowdata["buyqty"];
                            string ptypeid = (string)rowdata["typeid"];
                            decimal discount = (decimal)rowdata["discount"];
                            decimal othertotal = (decimal)rowdata["othertotal"];

                            // reachcondition picks the quantity to reprice: with totalqty 10 and
                            // buyqty 6, "达标让利" reprices 6, "超标让利" only the excess 4, and any other
                            // value all 10.
                            if (selectedData["reachcondition"].ToString() == "达标让利")
                            {
                                doCalculateStyleForPtypeToDoQty(qty, ptypeid, othertotal, gridData, RetailFormHelper.dgvMain);
                            }
                            else if (selectedData["reachcondition"].ToString() == "超标让利")
                            {
                                doCalculateStyleForPtypeToDoQty(totalqty - qty, ptypeid, othertotal, gridData, RetailFormHelper.dgvMain);
                            }
                            else
                            {
                                 doCalculateStyleForPtypeToDoQty(totalqty, ptypeid, othertotal, gridData, RetailFormHelper.dgvMain);
                            }
                        }
                    }
                #endregion
            }
        }

        /// <summary>
        /// calQty is in base units, and matching rows are consumed in grid order until it reaches
        /// zero. A row that fits entirely is repriced in place. The first row larger than what
        /// remains is cut to the remainder, a leftover row is appended, and the method returns. If
        /// the matching rows run out first, the rest of calQty is not applied.
        /// </summary>
        private void doCalculateStyleForPtypeToDoQty(decimal calQty, string ptypeid, decimal othertotal, IList<Dictionary<string, object>> gridData, DataGridViewPos dgvMain)
        {
            //要把calQty均分到每一个ptypeid的gridData行数上。
            //如果是多行的可以增加行
            for (int i = 0; i < gridData.Count; i++)
            {
                if (calQty == 0)
                    return;

                Dictionary<string, object> rowda = gridData[i];
                if (rowda["pid"].ToString() == ptypeid)
                {
                    Dictionary<string, object> newRow = new Dictionary<string, object>();
                    // Row quantity in base units, e.g. 2 boxes at unitrate 12 are 24 units.
                    decimal baseunitdis = DigitUtils.ToQty(Convert.ToDecimal(rowda["qty"]) * Convert.ToDecimal(rowda["unitrate"]));
                    if (baseunitdis > calQty)
                    {
                        // newRow is the row's snapshot dictionary itself, not a copy, so the
                        // leftover row starts from the values read when gridData was built.
                        newRow = rowda;
                        //只处理下一行和当前行
                        decimal RetailPrice = Convert.ToDecimal(((DataGridView)dgvMain).Rows[i].Cells["RetailPrice"].Value);
                        decimal discountrate = Convert.ToDecimal(((DataGridView)dgvMain).Rows[i].Cells["discount"].Value);
                        // E.g. 18 remaining units at unitrate 12 give qty 1.5 for this row;
                        // othertotal is a per-base-unit price, so othertotal 2 becomes 24 per box.
                        decimal qty = DigitUtils.ToQty(calQty / Convert.ToDecimal(rowda["unitrate"]));
                        decimal price = DigitUtils.ToPrice(othertotal * Convert.ToDecimal(rowda["unitrate"]));
                        decimal total = DigitUtils.ToTotal(price * qty);
                        // With a zero retail price or special price, RetailPrice is back-derived
                        // from the row discount, and qty, both prices and both totals are
                        // rewritten.
                        if (RetailPrice == 0 || othertotal == 0)
                        {
                            //先算出折扣率（0,70%）
                            RetailPrice = DigitUtils.ToPrice(price / discountrate);

                            decimal retailtotal = DigitUtils.ToTotal(RetailPrice * qty);
                            ((DataGridView)dgvMain).Rows[i].Cells["qty"].Value = qty;
                            ((DataGridView)dgvMain).Rows[i].Cells["RetailPrice"].Value = RetailPrice;
                            ((DataGridView)dgvMain).Rows[i].Cells["price"].Value = price;
                            ((DataGridView)dgvMain).Rows[i].Cells["total"].Value = total;
                            ((DataGridView)dgvMain).Rows[i].Cells["RetailTotal"].Value = retailtotal;
                        }
                        else
                        {
                            // With a known retail price, it is kept and the discount becomes
                            // special price over retail price, e.g. 24 / 30 = 0.8.
                            discountrate = DigitUtils.ToDiscount(price / RetailPrice);
                            decimal retailtotal = DigitUtils.ToTotal(RetailPrice * qty);

                            ((DataGridView)dgvMain).Rows[i].Cells["qty"].Value = qty;
                            ((DataGridView)dgvMain).Rows[i].Cells["price"].Value = price;
                            ((DataGridView)dgvMain).Rows[i].Cells["discount"].Value = discountrate;
                            ((DataGridView)dgvMain).Rows[i].Cells["total"].Value = total;
                            ((DataGridView)dgvMain).Rows[i].Cells["RetailTotal"].Value = retailtotal;
                        }

                        //添加一行，原来还有的有calQty 需要添加一行，后面投入此方法时给当前行的qty减去已经处理的qty就行了
                        newRow["qty"] = DigitUtils.ToQty((baseunitdis - calQty) / Convert.ToDecimal(rowda["unitrate"]));
                        // For the leftover, 24 units with 18 repriced leave (24 − 18) / 12 = 0.5
                        // box for the appended row. Its retail total comes from the snapshot
                        // retailprice and its total from that retailprice times the snapshot
                        // discount, so it keeps its earlier pricing. The cast of retailprice needs
                        // a boxed decimal.
                        newRow["retailtotal"] = DigitUtils.ToTotal(Convert.ToDecimal(newRow["retailprice"]) * (baseunitdis - calQty) / Convert.ToDecimal(rowda["unitrate"]));
                        newRow["total"] = DigitUtils.ToTotal(DigitUtils.ToPrice((decimal)(newRow["retailprice"]) * Convert.ToDecimal(newRow["discount"].ToString())) * (decimal)(newRow["qty"]));
                        // Batch and item fields are taken from the grid cells rather than from the
                        // snapshot.
                        newRow["goodsnumber"] = ((DataGridView)dgvMain).Rows[i].Cells["goodsnumber"].Value;
                        newRow["producedate"] = ((DataGridView)dgvMain).Rows[i].Cells["producedate"].Value;
                        newRow["validdate"] = ((DataGridView)dgvMain).Rows[i].Cells["validdate"].Value;
                        newRow["itemid"] = ((DataGridView)dgvMain).Rows[i].Cells["itemid"].Value;
                        newRow["itemname"] = ((DataGridView)dgvMain).Rows[i].Cells["itemname"].Value;
                        // promotype is copied before the current row is set to 2 below, so the
                        // leftover row keeps its previous promotion mark.
                        newRow["promotype"] = ((DataGridView)dgvMain).Rows[i].Cells["promotype"].Value;
                        // The leftover row is added at the end of the grid, not next to row i, and
                        // is not added to gridData.
                        this.DataGridViewAppendRow(newRow);
                        // 标记促销类型
                        ((DataGridView)dgvMain).Rows[i].Cells["promotype"].Value = 2;
                        // All remaining quantity was applied to this row, so no later matching row
                        // is touched.
                        return;
                    }
                    else              // 如果此行的qty小于剩下的unqty,而且还有，那就可以把此行的所有qty ,unqty享受优惠了
                    {
                        //只处理下一行和当前行
                        decimal RetailPrice = Convert.ToDecimal(((DataGridView)dgvMain).Rows[i].Cells["RetailPrice"].Value);
                        decimal discountrate = Convert.ToDecimal(((DataGridView)dgvMain).Rows[i].Cells["discount"].Value);
                        // The whole row qualifies, so its own qty is kept; this cast needs the qty
                        // cell to hold a boxed decimal.
                        decimal qty = (decimal)((DataGridView)dgvMain).Rows[i].Cells["qty"].Value;
                        decimal price = DigitUtils.ToPrice(othertotal * Convert.ToDecimal(rowda["unitrate"]));
                        decimal total = DigitUtils.ToTotal(price * qty);
                        if (RetailPrice == 0 || othertotal == 0)
                        {
                            //先算出折扣率
                            RetailPrice = DigitUtils.ToPrice(price / discountrate);

                            decimal retailtotal = DigitUtils.ToTotal(RetailPrice * qty);
                            ((DataGridView)dgvMain).Rows[i].Cells["RetailPrice"].Value = RetailPrice;
                            ((DataGridView)dgvMain).Rows[i].Cells["price"].Value = price;
                            ((DataGridView)dgvMain).Rows[i].Cells["total"].Value = total;
                            ((DataGridView)dgvMain).Rows[i].Cells["RetailTotal"].Value = retailtotal;
                        }
                        else
                        {
                            // Quantity and retail price are unchanged here, so RetailTotal is left
                            // as is; only price, discount and total are rewritten.
                            discountrate = DigitUtils.ToDiscount(price / RetailPrice);
                            ((DataGridView)dgvMain).Rows[i].Cells["price"].Value = price;
                            ((DataGridView)dgvMain).Rows[i].Cells["discount"].Value = discountrate;
                            ((DataGridView)dgvMain).Rows[i].Cells["total"].Value = total;
                        }
                        // 标记促销类型
                        ((DataGridView)dgvMain).Rows[i].Cells["promotype"].Value = 2;
                        // Deduct the units consumed, e.g. 30 − 24 leaves 6 for the next matching
                        // row; exactly zero ends the loop on its next pass.
                        calQty = calQty - baseunitdis;
                    }
                }
            }
        }

        /// <summary>
        /// Adds an empty row at the end of the grid and fills it from a row dictionary with
        /// lowercase keys; billcomment is always blank, and a missing key throws
        /// KeyNotFoundException before the later cells are set.
        /// </summary>
        private void DataGridViewAppendRow(Dictionary<string, object> rowData)
        {
            RetailForm RetailFormHelper = (RetailForm)this.Context.OwningForm;
            //添加一行：
            #region 添加行数据
            int index = ((DataGridView)RetailFormHelper.dgvMain).Rows.Add();
            DataGridViewRow row = ((DataGridView)RetailFormHelper.dgvMain).Rows[index];
            row.Cells["pid"].Value = rowData["pid"];
            row.Cells["tax"].Value = rowData["tax"];
            row.Cells["fullname"].Value = rowData["fullname"];
            row.Cells["standard"].Value = rowData["standard"];
            row.Cells["itemname"].Value = rowData["itemname"];
            row.Cells["unitname"].Value = rowData["unitname"];
            row.Cells["RetailPrice"].Value = rowData["retailprice"];
            row.Cells["discount"].Value = rowData["discount"];
            row.Cells["price"].Value = rowData["price"];
            row.Cells["qty"].Value = rowData["qty"];
            row.Cells["RetailTotal"].Value = rowData["retailtotal"];
            row.Cells["total"].Value = rowData["total"];
            row.Cells["unitid"].Value = rowData["unitid"];
            row.Cells["unitrate"].Value = rowData["unitrate"];
            row.Cells["state"].Value = rowData["state"];
            row.Cells["itemid"].Value = rowData["itemid"];
            row.Cells["iscombined"].Value = rowData["iscombined"];
            row.Cells["id"].Value = rowData["id"];
            row.Cells["barcode"].Value = rowData["barcode"];
            row.Cells["isgift"].Value = rowData["isgift"];
            row.Cells["billcomment"].Value = string.Empty;
            row.Cells["usercode"].Value = rowData["usercode"];
            row.Cells["saleefullname"].Value = rowData["saleefullname"];
            row.Cells["saleeusercode"].Value = rowData["saleeusercode"];
            row.Cells["saleeid"].Value = rowData["saleeid"];
            row.Cells["goodsnumber"].Value = rowData["goodsnumber"];
            row.Cells["producedate"].Value = rowData["producedate"];
            row.Cells["validdate"].Value = rowData["validdate"];
            row.Cells["promotype"].Value = rowData["promotype"];
            #endregion
        }


    }
}
