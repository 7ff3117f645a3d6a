/*
 * Applies the two near-expiry promotions to the open sale's grid. Each pager reloads its rule
 * through a fresh pager on a cloned context and passes it to NearOutDateHelper.Apply with a
 * row-pricing callback. The promotion is marked cancelled when no row changed. Apply skips rows
 * that cannot take part and matches each remaining row to a detail by product and days to expiry.
 * It lets the callback set price and discount, then recomputes the total and tags the row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 近效期促销：距有效期不超过方案天数的商品行按方案折扣
    /// </summary>
    public class GoodsNearOutDateDiscountPager : PromoTypeExecuteBasePager
    {
        public GoodsNearOutDateDiscountPager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        {
        }

        protected override BaseForm GetTargetForm()
        {
            return new GoodsNearOutDateDiscountShow();
        }

        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {
            // The clone carries no TargetForm, so GetRuleData builds, loads and disposes a
            // temporary detail form instead of using Context.TargetForm.
            Dictionary<string, object> selectedData = new GoodsNearOutDateDiscountPager(new Dictionary<string, object>(), Context.Clone()).GetRuleData();
            cancelPromo = !NearOutDateHelper.Apply((RetailForm)Context.OwningForm, CheckDetailCanPromotion, selectedData, (row, detail) =>
            {
                // Price is retail price times the scheme discount: retail 20 at 0.85 gives 17
                // before ToPrice rounding, and a null retail price gives 0.
                decimal discount = DigitUtils.ToDiscount(detail["discount"]);
                decimal retailPrice = Convert.ToDecimal(row.Cells["retailprice"].Value ?? 0);
                row.Cells["discount"].Value = discount;
                row.Cells["price"].Value = DigitUtils.ToPrice(retailPrice * discount);
            });
            if (!cancelPromo)
                promoDesc = selectedData["promotionmsg"].ToString();
        }
    }

    /// <summary>
    /// 近效期改特价：距有效期不超过方案天数的商品行按方案特价（基本单位价格乘单位换算率）
    /// </summary>
    public class GoodsNearOutDateSpecialPricePager : PromoTypeExecuteBasePager
    {
        public GoodsNearOutDateSpecialPricePager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        {
        }

        protected override BaseForm GetTargetForm()
        {
            return new GoodsNearOutDateSpecialPriceShow();
        }

        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {
            Dictionary<string, object> selectedData = new GoodsNearOutDateSpecialPricePager(new Dictionary<string, object>(), Context.Clone()).GetRuleData();
            cancelPromo = !NearOutDateHelper.Apply((RetailForm)Context.OwningForm, CheckDetailCanPromotion, selectedData, (row, detail) =>
            {
                // The scheme price is per base unit, so it is scaled by the row's unit rate (1
                // when empty): price 3 at rate 10 becomes 30, and against retail 40 the discount
                // is 0.75.
                decimal unitRate = Convert.ToDecimal(row.Cells["unitrate"].Value ?? 1);
                decimal price = DigitUtils.ToPrice(Convert.ToDecimal(detail["price"]) * unitRate);
                decimal retailPrice = Convert.ToDecimal(row.Cells["retailprice"].Value ?? 0);
                row.Cells["price"].Value = price;
                // A zero retail price would divide by zero, so the discount falls back to 1.
                row.Cells["discount"].Value = retailPrice == 0 ? DigitUtils.ToDiscount(1) : DigitUtils.ToDiscount(price / retailPrice);
            });
            if (!cancelPromo)
                promoDesc = selectedData["promotionmsg"].ToString();
        }
    }

    /// <summary>
    /// 近效期方案执行：按规则明细（flag非空）逐行改价，返回是否有行参加了促销
    /// </summary>
    internal static class NearOutDateHelper
    {
        internal static bool Apply(RetailForm retailForm, Func<Dictionary<string, object>, bool> canPromotion, Dictionary<string, object> selectedData,
            Action<DataGridViewRow, Dictionary<string, object>> setPrice)
        {
            // No rule or no details list means nothing applies, which the pagers treat as a
            // cancelled promotion.
            if (selectedData == null || !selectedData.ContainsKey("details"))
                return false;
            // gridData and dgvMain.Rows are read with the same index, so the list must hold one
            // entry per grid row, in order.
            IList<Dictionary<string, object>> gridData = StringHelper.ConvertDGVData2List(retailForm.dgvMain);
            List<Dictionary<string, object>> details = (List<Dictionary<string, object>>)selectedData["details"];
            bool applied = false;
            for (int index = 0; index < gridData.Count; index++)
            {
                Dictionary<string, object> rowData = gridData[index];
                if (!canPromotion(rowData))
                    continue;
                Dictionary<string, object> detail = FindDetail(details, rowData);
                if (detail == null)
                    continue;
                DataGridViewRow row = retailForm.dgvMain.Rows[index];
                setPrice(row, detail);
                decimal qty = Convert.ToDecimal(row.Cells["qty"].Value ?? 0);
                row.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(row.Cells["price"].Value) * qty);
                // 2 is PromoType.promCalPartialInverted; CheckDetailCanPromotion rejects rows
                // whose promotype is neither 0 nor empty, so a priced row is not promoted again.
                row.Cells["promotype"].Value = 2;
                string name = (row.Cells["showpromoname"].Value ?? "无").ToString();
                // An empty or 无 name is replaced by the scheme name; otherwise the scheme name is
                // appended after a comma.
                row.Cells["showpromoname"].Value = name == "无" || name == "" ? selectedData["promoname"] : name + "," + selectedData["promoname"];
                applied = true;
            }
            return applied;
        }

        private static Dictionary<string, object> FindDetail(List<Dictionary<string, object>> details, Dictionary<string, object> rowData)
        {
            DateTime validDate;
            // Rows with an unreadable or past expiry date never match; a date of today counts as 0
            // days left.
            if (!DateTime.TryParse((rowData["validdate"] ?? "").ToString(), out validDate) || validDate.Date < DateTime.Today)
                return null;
            foreach (Dictionary<string, object> detail in details)
            {
                int days;
                // A missing or non-numeric days value parses to 0, so it matches only goods
                // expiring today.
                int.TryParse((detail.ContainsKey("days") ? detail["days"] : "").ToString(), out days);
                // The first detail with the same pid and days left not above its days wins: 5 days
                // left matches a detail of 7 but not one of 3.
                if ((detail.ContainsKey("pid") ? detail["pid"] : "").ToString() == (rowData["pid"] ?? "").ToString()
                    && (validDate.Date - DateTime.Today).TotalDays <= days)
                    return detail;
            }
            return null;
        }
    }
}
