/*
 * Applies a buy-over discount promotion to the rows of the retail form's grid. When the promotion
 * runs, PromoDetailsExecuteResult reads the rule data through a second pager built on a clone of
 * the context. doRetailData then rewrites the grid, and the rule's promotionmsg becomes promoDesc.
 * Grid rows are matched to the rule by product id against the ptypeinfo details. The isdiscount
 * flag chooses between stacking the rule discount on the row's current discount and applying it
 * only to rows that have no discount yet. Each matched row is marked promotype 2 and gets the
 * promo name in showpromoname.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.AppUtils;

namespace Calmebex.PosUI.Promo
{
    public class BuyOverDiscountPager : PromoTypeExecuteBasePager
    {
        public BuyOverDiscountPager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        { }
        protected override BaseForm GetTargetForm()
        {
            return new BuyOverDiscountShow();
        }

        /// <summary>
        /// The grid is rewritten before promoDesc is set; if the rule data lacks promotionmsg the
        /// dictionary indexer throws after the grid has already changed, and promoDesc keeps its
        /// old value.
        /// </summary>
        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {
            Dictionary<string, object> selectedData = new BuyOverDiscountPager(new Dictionary<string, object>(), this.Context.Clone()).GetRuleData();
            doRetailData(selectedData);
            this.promoDesc = selectedData["promotionmsg"].ToString();
        }

        private void doRetailData(Dictionary<string, object> selectedData)
        {
            RetailForm RetailFormHelper = (RetailForm)this.Context.OwningForm;
            Dictionary<string, object> dataRow = selectedData;
            // An empty discount value means the rule gives no discount, so the grid is left
            // untouched.
            if (dataRow["discount"].ToString().Length == 0)
                return;

            // gridData is a list built from the grid and is read only for pid and the promotion
            // check; its index doubles as the grid row index, so the two must stay in the same
            // order.
            IList<Dictionary<string, object>> gridData = StringHelper.ConvertDGVData2List(((RetailForm)this.Context.OwningForm).dgvMain);

            decimal discount = Convert.ToDecimal(dataRow["discount"]);
            bool isdiscount = (bool)dataRow["isdiscount"];

            Dictionary<string, object> mdixdata = (Dictionary<string, object>)selectedData["ptypeinfo"];
            IList<Dictionary<string, object>> ptypeinfolist = (IList<Dictionary<string, object>>)mdixdata["details"];

            for (int rownnumber = 0; rownnumber < gridData.Count; rownnumber++)
            {
                Dictionary<string, object> rowr = gridData[rownnumber];
                if (!CheckDetailCanPromotion(rowr))
                    continue;

                string id = rowr["pid"].ToString();
                // Each ptypeinfo entry whose ptypeid equals the row's pid applies the rule once,
                // so a product listed twice is processed twice.
                foreach (Dictionary<string, object> ptype in ptypeinfolist)
                {
                    Dictionary<string, object> typeinforow = ptype;
                    if (id == typeinforow["ptypeid"].ToString())  //处理关系，找到享受此促销规则的行
                    {
                        // Stacking case: the rule discount multiplies the row's current one, e.g.
                        // 0.9 on a row already at 0.8 gives 0.72; price and total are then
                        // recomputed from RetailPrice, the Discount cell and Qty.
                        if (isdiscount)
                        {
                            ((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["promotype"].Value = 2;
                            ((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["discount"].Value = discount * Convert.ToDecimal(((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["Discount"].Value);

                            ((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["price"].Value = DigitUtils.ToPrice(Convert.ToDecimal(((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["RetailPrice"].Value) * Convert.ToDecimal(((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["Discount"].Value));

                            ((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["RetailPrice"].Value) * Convert.ToDecimal(((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["Discount"].Value) * Convert.ToDecimal(((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["Qty"].Value));
                        }
                        // 按折扣让利
                        else
                        {
                            // E.g. rule discount 0.85, RetailPrice 20 and Qty 3 give price 17 and
                            // total 51 before DigitUtils.ToPrice and ToTotal are applied; rows
                            // already discounted keep their values but still get the promo name
                            // below.
                            if (Convert.ToDecimal(((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["Discount"].Value) == 1)// 只对折扣为1(一折扣价都没享受优惠过)的行添加优惠
                            {
                                ((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["promotype"].Value = 2;   // 标记促销类型

                                ((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["discount"].Value = discount;

                                ((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["price"].Value = DigitUtils.ToPrice(Convert.ToDecimal(((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["RetailPrice"].Value) * discount);

                                ((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["RetailPrice"].Value) * discount * Convert.ToDecimal(((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["Qty"].Value));
                            }
                        }
                        // "无" marks a row with no promotion yet and is replaced by the promo name;
                        // otherwise names are comma-joined, so "A" becomes "A,B". A null cell
                        // value throws on ToString.
                        if (((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["showpromoname"].Value.ToString() == "无")
                            ((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["showpromoname"].Value = selectedData["promoname"];
                        else
                            ((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["showpromoname"].Value = ((DataGridView)RetailFormHelper.dgvMain).Rows[rownnumber].Cells["showpromoname"].Value.ToString() + "," + selectedData["promoname"];
                    }
                }
            }
        }

    }
}
