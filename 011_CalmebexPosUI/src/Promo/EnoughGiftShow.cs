/*
 * Fills the rule for a quantity-threshold gift plan in two passes: GetPromoRest supplies the tiers
 * with their flags and calqty, then the plan's gift rows are kept only when their id belongs to a
 * flagged tier, and they become gift rows in ptypelist.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销方案明细：满够方案送赠品
    /// </summary>
    public partial class EnoughGiftShow : BaseForm
    {
        public EnoughGiftShow()
        {
            InitializeComponent();
        }

        public override void LoadData()
        {
            RuleData = null;
            DataRow indexRow = EnoughGiftShowManager.GetPromoIndexData(PromoId);
            Dictionary<string, object> rule = NewRule(indexRow);
            if (rule == null)
                return;
            List<Dictionary<string, object>> details = ToList(PromoManager.GetPromoRest(PageParams, PromoId));
            rule["details"] = details;
            // 只送达到档次的赠品；累计（reachcondition=1）时按达到的倍数送
            Dictionary<string, decimal> reached = new Dictionary<string, decimal>();
            foreach (Dictionary<string, object> detail in details)
            {
                // Keyed by tier id; a missing calqty counts as 1, and a repeated id keeps the last
                // value.
                if (detail.ContainsKey("flag") && (detail["flag"] ?? "").ToString() != "")
                    reached[(detail.ContainsKey("id") ? detail["id"] : "").ToString()] = detail.ContainsKey("calqty") ? System.Convert.ToDecimal(detail["calqty"]) : 1;
            }
            bool accumulate = (rule["reachcondition"] ?? "").ToString() == "1";
            List<Dictionary<string, object>> gifts = new List<Dictionary<string, object>>();
            foreach (Dictionary<string, object> detail in ToList(EnoughGiftShowManager.GetPromoDetailData(PromoId)))
            {
                decimal times;
                if (!reached.TryGetValue((detail.ContainsKey("id") ? detail["id"] : "").ToString(), out times))
                    continue;
                Dictionary<string, object> gift = GiftInfo(detail);
                // Gift rows whose goods are not found are skipped.
                if (gift == null)
                    continue;
                // Only accumulating plans scale, and only above 1: with qty 2, ntotal 5 and calqty
                // 3 the gift shows qty 6 and ntotal 15; a calqty of 1 or less leaves them as
                // stored.
                if (accumulate && times > 1)
                {
                    gift["qty"] = System.Convert.ToDecimal(gift["qty"]) * times;
                    gift["ntotal"] = System.Convert.ToDecimal(gift["ntotal"]) * times;
                }
                gifts.Add(gift);
            }
            rule["ptypelist"] = gifts;
            RuleData = rule;
        }
    }
}
