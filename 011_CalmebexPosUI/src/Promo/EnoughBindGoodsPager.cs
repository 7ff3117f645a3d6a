/*
 * Applies a bundled-goods promotion to the retail sale grid. When the promotion detail step
 * finishes, PromoDetailsExecuteResult fetches rule data through a fresh pager over a cloned
 * context. doRetailData then tags matching sale lines with the promotion name and appends each
 * bundled item as a gift row priced from its total and quantity. A missing item, a declined
 * free-item choice or an exception sets cancelPromo and removes every row this pass added.
 * promoDesc is filled from the rule message only when rule data came back.
 */
namespace Calmebex.PosUI.Promo
{
    using Calmebex.MessageBoxForm;
    using Calmebex.PosBLL;
    using Calmebex.AppUtils;
    using Calmebex.PosUI.UIHelper;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class EnoughBindGoodsPager : PromoTypeExecuteBasePager
    {
        public EnoughBindGoodsPager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        {
        }

        /// <summary>
        /// Supplies the EnoughBindGoods form as the detail page this pager drives.
        /// </summary>
        protected override BaseForm GetTargetForm()
        {
            return new EnoughBindGoods();
        }

        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {
            // A new pager built on empty page parameters and a cloned context produces the rule
            // data. The rule lookup therefore does not touch this pager's own context.
            Dictionary<string, object> ruleData = new EnoughBindGoodsPager(new Dictionary<string, object>(), this.Context.Clone()).GetRuleData();
            // Grid rows are changed before promoDesc is read; an empty result only sets
            // cancelPromo here.
            this.doRetailData(ruleData);
            if (ruleData.Count != 0)
            {
                // Reads promotionmsg only when rule data exists. A non-empty result lacking that
                // key throws KeyNotFoundException.
                this.promoDesc = ruleData["promotionmsg"].ToString();
            }
        }

        /// <summary>
        /// Expects selectedData to hold ptypelist and promoname. If ptypelist is null or empty,
        /// nothing is changed and the promotion is not cancelled.
        /// </summary>
        private void doRetailData(Dictionary<string, object> selectedData)
        {
            if (selectedData.Count == 0)
            {
                this.cancelPromo = true;
            }
            else
            {
                RetailForm owningForm = (RetailForm) this.Context.OwningForm;
                IList<Dictionary<string, object>> ptypeList = (IList<Dictionary<string, object>>) selectedData["ptypelist"];
                // Snapshot of the grid taken before any bundle rows are added. Index j below is
                // used directly as a dgvMain row index, so both must stay in the same order.
                IList<Dictionary<string, object>> gridData = StringHelper.ConvertDGVData2List(((RetailForm) this.Context.OwningForm).dgvMain);
                if ((ptypeList != null) && (ptypeList.Count != 0))
                {
                    // Marks every existing sale line with promotype 2 before the bundle rows are
                    // appended.
                    this.SetPromoType(owningForm);
                    List<DataGridViewRow> addedRows = new List<DataGridViewRow>();
                    for (int j = 0; j < gridData.Count; j++)
                    {
                        foreach (Dictionary<string, object> ptype in ptypeList)
                        {
                            // Non-gift lines whose pid equals a rule cxpid get the promotion name.
                            // If two rule entries share a cxpid, the name is appended twice.
                            if ((gridData[j]["pid"].ToString() == ptype["cxpid"].ToString()) && (gridData[j]["isgift"].ToString() != "1"))
                            {
                                // The placeholder 无 is replaced outright. Otherwise the name is
                                // comma-joined, for example A becomes A,promoname.
                                if (owningForm.dgvMain.Rows[j].Cells["showpromoname"].Value.ToString() == "无")
                                {
                                    owningForm.dgvMain.Rows[j].Cells["showpromoname"].Value = selectedData["promoname"];
                                }
                                else
                                {
                                    owningForm.dgvMain.Rows[j].Cells["showpromoname"].Value = owningForm.dgvMain.Rows[j].Cells["showpromoname"].Value.ToString() + "," + selectedData["promoname"];
                                }
                            }
                        }
                    }
                    // Each rule entry becomes one new gift row. A break stops the remaining
                    // entries and leaves the cleanup to the loop after this one.
                    foreach (Dictionary<string, object> bindGoods in ptypeList)
                    {
                        // Reset for each entry so the catch block knows which row to drop.
                        int index = 0;
                        try
                        {
                            // An entry without pid cancels the whole promotion before any row is
                            // added for it.
                            if (!bindGoods.ContainsKey("pid"))
                            {
                                ExtMessageBox.Show("捆绑销售商品不存在或者没有权限，无法执行该促销方案");
                                this.cancelPromo = true;
                                break;
                            }
                            else
                            {
                                index = owningForm.dgvMain.Rows.Add();
                                DataGridViewRow row = owningForm.dgvMain.Rows[index];
                                row.Cells["pid"].Value = bindGoods["pid"];
                                row.Cells["tax"].Value = bindGoods["tax"];
                                row.Cells["fullname"].Value = bindGoods["fullname"];
                                row.Cells["standard"].Value = bindGoods["standard"];
                                row.Cells["itemname"].Value = "";
                                row.Cells["unitname"].Value = bindGoods["unitsname"];
                                decimal qty = DigitUtils.ToQty(bindGoods["qty"]);
                                decimal total = DigitUtils.ToTotal(bindGoods["ntotal"]);
                                // The unit price is derived from the line total, for example
                                // ntotal 10 over qty 2 gives 5 before rounding. A qty of 0 throws
                                // and lands in the catch block.
                                decimal price = DigitUtils.ToPrice(total / qty);
                                row.Cells["retailprice"].Value = price;
                                row.Cells["discount"].Value = DigitUtils.ToDiscount(new decimal(1));
                                row.Cells["price"].Value = price;
                                row.Cells["qty"].Value = qty;
                                row.Cells["retailtotal"].Value = total;
                                row.Cells["total"].Value = total;
                                row.Cells["unitid"].Value = bindGoods["unitsid"];
                                row.Cells["unitrate"].Value = bindGoods["rate"];
                                row.Cells["state"].Value = 0;
                                row.Cells["itemid"].Value = 0;
                                row.Cells["iscombined"].Value = bindGoods["customitemfrom"];
                                row.Cells["id"].Value = 0;
                                row.Cells["barcode"].Value = bindGoods["entrycode"];
                                // The bundled item is added as a gift with promotype 2, so the
                                // name-tagging pass above skips it.
                                row.Cells["isgift"].Value = 1;
                                row.Cells["ifserial"].Value = bindGoods["ifserial"];
                                row.Cells["billcomment"].Value = "捆绑销售";
                                row.Cells["usercode"].Value = bindGoods["usercode"];
                                row.Cells["promotype"].Value = 2;
                                owningForm.dgvMain.CurrentCell = owningForm.dgvMain.Rows[index].Cells["fullname"];
                                // After the Add, this test is always true. Row 0 is either an
                                // earlier sale line or this new row itself, and its salesperson is
                                // copied over.
                                if (owningForm.dgvMain.Rows.Count > 0)
                                {
                                    row.Cells["saleeid"].Value = owningForm.dgvMain.Rows[0].Cells["saleeid"].Value;
                                    row.Cells["saleefullname"].Value = owningForm.dgvMain.Rows[0].Cells["saleefullname"].Value;
                                    row.Cells["saleeusercode"].Value = owningForm.dgvMain.Rows[0].Cells["saleeusercode"].Value;
                                }
                                // Free-item selection is required only when both custom item
                                // fields are non-empty and free items are enabled.
                                if (((bindGoods["customitemid"].ToString() != "") && (bindGoods["customitemfrom"].ToString() != "")) && SysDataCache.IsFreeItem)
                                {
                                    FreeCustomItemSelector selector = new FreeCustomItemSelector(Convert.ToInt32(bindGoods["customitemid"]), Convert.ToInt32(bindGoods["customitemfrom"]));
                                    selector.ShowDialog();
                                    if (selector.DialogResult == DialogResult.OK)
                                    {
                                        row.Cells["itemname"].Value = selector.returnvalue["itemname"];
                                        row.Cells["itemid"].Value = selector.returnvalue["itemid"];
                                    }
                                    else
                                    {
                                        // This row is not yet in addedRows, so it is removed here
                                        // directly, while the final loop removes earlier rows.
                                        owningForm.dgvMain.Rows.RemoveAt(index);
                                        owningForm.lblTip.Text = "自由项管理商品必须选择自由项！";
                                        this.cancelPromo = true;
                                        break;
                                    }
                                }
                                PromoHelper.ChoiceGoodOrder(row);
                                // Recorded so the row can be rolled back if a later entry cancels
                                // the promotion.
                                addedRows.Add(row);
                                // The stock check runs only for items that are neither combination
                                // products nor services. A missing flag counts as 0.
                                if (PosConfigInfo.AllowTransferGoods && (((bindGoods["iscombinationproduct"] ?? "0").ToString() != "1") && ((bindGoods["isservice"] ?? "0").ToString() == "0")))
                                {
                                    decimal baseQty = Convert.ToDecimal(bindGoods["qty"]);
                                    string campusCode = bindGoods["usercode"].ToString();
                                    // The required base quantity is qty times rate, for example
                                    // qty 2 at rate 12 gives 24.
                                    bool? isEnough = UIHelper.StockQueryForTransfer.CheckEditGoodsCountIsEnough((baseQty * Convert.ToDecimal(bindGoods["rate"])), campusCode, owningForm);
                                    // A transfer is triggered only on an explicit false; a null
                                    // result skips it.
                                    if (!isEnough.GetValueOrDefault() && isEnough.HasValue)
                                    {
                                        UIHelper.StockQueryForTransfer.TransferGoods((baseQty * Convert.ToDecimal(bindGoods["rate"])), campusCode, owningForm);
                                    }
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            // Removes the row at index from both the added list and the grid, then
                            // cancels the promotion.
                            addedRows.Remove(owningForm.dgvMain.Rows[index]);
                            owningForm.dgvMain.Rows.RemoveAt(index);
                            MessageBox.Show(exception.Message);
                            this.cancelPromo = true;
                            break;
                        }
                    }
                    // On cancel, every row added in this pass is removed. The promotype and
                    // showpromoname changes on existing lines stay.
                    foreach (DataGridViewRow addedRow in addedRows)
                    {
                        if (this.cancelPromo)
                        {
                            owningForm.dgvMain.Rows.Remove(addedRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets promotype to 2 on every row currently in the grid.
        /// </summary>
        private void SetPromoType(RetailForm retailForm)
        {
            for (int i = 0; i < retailForm.dgvMain.Rows.Count; i++)
            {
                retailForm.dgvMain.Rows[i].Cells["promotype"].Value = 2;
            }
        }
    }
}
