/*
 * Applies a chosen spend-threshold gift promotion to the open retail sale. The base class supplies
 * the selected rule through GetRuleData and calls PromoDetailsExecuteResult, which passes the rule
 * to doRetailData and then stores its promotion message in promoDesc. doRetailData tags qualifying
 * sale rows with the promotion name, appends one gift row to the retail grid for each gift entry,
 * optionally asks for a custom item and triggers stock transfers, and removes every added gift row
 * again if the operator cancels a custom-item choice. The cancelPromo flag it leaves behind tells
 * the base whether the promotion was applied.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.PosBLL;
using Calmebex.MessageBoxForm;
using Calmebex.PosUI.UIHelper;

namespace Calmebex.PosUI.Promo
{
    public class EnoughGiftPager : PromoTypeExecuteBasePager
    {
        public EnoughGiftPager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        { 

        }

        /// <summary>
        /// Supplies the EnoughGiftShow form that the base pager displays for choosing the rule.
        /// </summary>
        protected override BaseForm GetTargetForm()
        {
            return new EnoughGiftShow();

        }

        private Dictionary<string, object> GetRule()
        {
            Dictionary<string, object> selectedData = GetRuleData();

            return selectedData;
        }

        /// <summary>
        /// 执行满赠
        /// </summary>
        protected override void PromoDetailsExecuteResult(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // doRetailData runs before the empty check so that an empty rule still sets
            // cancelPromo to true.
            Dictionary<string, object> selectedData = GetRule();

            doRetailData(selectedData);

            if (selectedData.Count == 0)
                return;

            promoDesc = selectedData["promotionmsg"].ToString();
        }

        /// <summary>
        /// 选择促销方式 赋给零售明细
        /// </summary>
        /// <param name="selectedData"></param>
        private void doRetailData(Dictionary<string, object> selectedData)
        {
            if (selectedData.Count == 0)
            {
                cancelPromo = true;
                return;
            }
            // A rule with no gift list returns below with cancelPromo still false.
            cancelPromo = false;

            RetailForm retailForm = (RetailForm)Context.OwningForm;
            // Built from the grid before any gift rows are added, so an index here lines up with
            // the same row in dgvMain.
            IList<Dictionary<string, object>> originalDataList = StringHelper.ConvertDGVData2List(((RetailForm)Context.OwningForm).dgvMain);

            IList<Dictionary<string, object>> giftList = (IList<Dictionary<string, object>>)selectedData["ptypelist"];
            if (giftList == null || giftList.Count == 0)
                return;

            List<DataGridViewRow> rowList = new List<DataGridViewRow>();

            for (int index = 0; index < originalDataList.Count; index++)
            {
                foreach (Dictionary<string, object> item in giftList)
                {
                    // Style "0" tags every non-gift row; any other style tags only rows whose pid
                    // equals a gift entry's cxpid. A name of "无" is replaced outright, otherwise
                    // the promotion name is appended after a comma, so "A" becomes "A,X".
                    if (selectedData["calculatestyle"].ToString() == "0")
                    {
                        if (originalDataList[index]["isgift"].ToString() != "1")
                            if (retailForm.dgvMain.Rows[index].Cells["showpromoname"].Value.ToString() == "无")
                                retailForm.dgvMain.Rows[index].Cells["showpromoname"].Value = selectedData["promoname"];
                            else
                                retailForm.dgvMain.Rows[index].Cells["showpromoname"].Value = retailForm.dgvMain.Rows[index].Cells["showpromoname"].Value.ToString() + "," + selectedData["promoname"];
                    }
                    else
                    {
                        if (originalDataList[index]["pid"].ToString() == item["cxpid"].ToString() && originalDataList[index]["isgift"].ToString() != "1")
                        {
                            if (retailForm.dgvMain.Rows[index].Cells["showpromoname"].Value.ToString() == "无")
                                retailForm.dgvMain.Rows[index].Cells["showpromoname"].Value = selectedData["promoname"];
                            else
                                retailForm.dgvMain.Rows[index].Cells["showpromoname"].Value = retailForm.dgvMain.Rows[index].Cells["showpromoname"].Value.ToString() + "," + selectedData["promoname"];
                        }
                    }
                }
            }


            foreach (Dictionary<string, object> cux in giftList)
            {
                // A gift entry without pid is reported and skipped, and no row is added for it.
                if (!cux.ContainsKey("pid"))
                {
                    ExtMessageBox.Show("赠品不存在或者没有权限，无法执行该促销方案");
                    continue;
                }

                int nIndex = retailForm.dgvMain.Rows.Add();
                DataGridViewRow drowold = retailForm.dgvMain.Rows[nIndex];
                drowold.Cells["pid"].Value = cux["pid"];
                drowold.Cells["tax"].Value = cux["tax"];
                drowold.Cells["fullname"].Value = cux["fullname"];
                drowold.Cells["standard"].Value = cux["standard"];
                drowold.Cells["itemname"].Value = "";
                drowold.Cells["unitname"].Value = cux["unitsname"];
                // Unit price is the gift's total divided by its quantity, for example ntotal 10
                // and qty 4 give 2.5; a qty of 0 throws DivideByZeroException.
                decimal dRetailPrice = DigitUtils.ToPrice((Convert.ToDecimal(cux["ntotal"]) / Convert.ToDecimal(cux["qty"])));
                drowold.Cells["retailprice"].Value = dRetailPrice;
                drowold.Cells["discount"].Value = DigitUtils.ToDiscount(1M);
                drowold.Cells["price"].Value = dRetailPrice;
                decimal qty = Convert.ToDecimal(cux["qty"]);
                drowold.Cells["qty"].Value = qty;
                drowold.Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal(cux["ntotal"]));
                drowold.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(cux["ntotal"]));
                drowold.Cells["unitid"].Value = cux["unitsid"];
                drowold.Cells["unitrate"].Value = cux["rate"];
                drowold.Cells["state"].Value = 1;
                drowold.Cells["itemid"].Value = 0;
                drowold.Cells["iscombined"].Value = cux["customitemfrom"];
                drowold.Cells["id"].Value = 0;
                drowold.Cells["barcode"].Value = cux["entrycode"];
                drowold.Cells["isgift"].Value = 1;
                drowold.Cells["ifserial"].Value = cux["ifserial"];
                drowold.Cells["billcomment"].Value = "促销赠品";
                drowold.Cells["usercode"].Value = cux["usercode"];
                // The value 2 replaces the tax copied from cux at the start of this block.
                drowold.Cells["tax"].Value = 2;


                // The grid already holds the row just added, so salesperson fields are copied from
                // whichever row is first.
                if (retailForm.dgvMain.Rows.Count > 0)
                { 
                    drowold.Cells["saleeid"].Value = retailForm.dgvMain.Rows[0].Cells["saleeid"].Value;
                    drowold.Cells["saleefullname"].Value = retailForm.dgvMain.Rows[0].Cells["saleefullname"].Value;
                    drowold.Cells["saleeusercode"].Value = retailForm.dgvMain.Rows[0].Cells["saleeusercode"].Value;
                }

                // A custom item is requested only when both customitemid and customitemfrom are
                // non-empty and the free-item mode is on.
                if (cux["customitemid"].ToString() != "" && cux["customitemfrom"].ToString() != "")
                {
                    if (SysDataCache.IsFreeItem)
                    {
                        FreeCustomItemSelector freeSelector = new FreeCustomItemSelector(Convert.ToInt32(cux["customitemid"])
                            , Convert.ToInt32(cux["customitemfrom"]));
                        freeSelector.ShowDialog();
                        if (freeSelector.DialogResult == DialogResult.OK)
                        {
                            drowold.Cells["itemname"].Value = freeSelector.returnvalue["itemname"];
                            drowold.Cells["itemid"].Value = freeSelector.returnvalue["itemid"];
                        }

                        else
                        {
                            // Cancelling removes this row at once and stops processing the
                            // remaining gifts; earlier gift rows are removed by the loop at the
                            // end because cancelPromo is now true.
                            retailForm.dgvMain.Rows.RemoveAt(nIndex);
                            retailForm.lblTip.Text = "自由项管理商品必须选择自由项！";
                            cancelPromo = true;
                            break;
                        }

                    }
                }
                PromoHelper.ChoiceGoodOrder(drowold);
                // Only rows recorded here are removed on cancellation; the row removed just above
                // was never added.
                rowList.Add(drowold);

                //调货
                if (PosConfigInfo.AllowTransferGoods)//有此功能的才进入
                {
                    // Missing flags count as "0", so only non-combination, non-service goods are
                    // checked for transfer.
                    if ((cux["iscombinationproduct"] ?? "0").ToString() != "1" && (cux["isservice"] ?? "0").ToString() == "0")//可以传递
                    {
                        decimal editCounts = Convert.ToDecimal(cux["qty"]);
                        string editGoodsCode = cux["usercode"].ToString();
                        // The needed base quantity is qty times rate, for example 2 units at rate
                        // 6 need 12; a transfer is started only when the check reports the stock
                        // as insufficient.
                        if (StockQueryForTransfer.CheckEditGoodsCountIsEnough(editCounts * Convert.ToDecimal(cux["rate"]), editGoodsCode, retailForm) == false)
                        {
                            StockQueryForTransfer.TransferGoods(editCounts * Convert.ToDecimal(cux["rate"]), editGoodsCode, retailForm);
                        }
                    }
                }
            }



            // cancelPromo can only have become true through the custom-item cancellation, so this
            // removes every gift row this call added.
            foreach (DataGridViewRow r in rowList)
            {
                if (cancelPromo)
                {
                    retailForm.dgvMain.Rows.Remove(r);
                }
            }
        }

        private void SetPromoType(RetailForm retailForm)
        {
            // Sets PromoType to 2 on every row currently in the grid, sale and gift rows alike.
            for (int index = 0; index < retailForm.dgvMain.Rows.Count; index++)
            {
                retailForm.dgvMain.Rows[index].Cells["PromoType"].Value = 2;
            }
        }
    }
}
