/*
 * Fills the rule for a spend-over gift plan: after the manager checks tiers against the bill
 * total, each flagged tier becomes a gift row in ptypelist, which ShowRule lists instead of the
 * tiers.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销方案明细：满额送赠品
    /// </summary>
    public partial class BuyOverHandselGifShow : BaseForm
    {
        public BuyOverHandselGifShow()
        {
            InitializeComponent();
        }

        public override void LoadData()
        {
            RuleData = null;
            DataRow indexRow = BuyOverHandselGifShowManager.GetPromoIndexData(PromoId);
            Dictionary<string, object> rule = NewRule(indexRow);
            if (rule == null)
                return;
            // A missing or empty accumulatedprofits becomes 0 before the manager reads the rule.
            if (!rule.ContainsKey("accumulatedprofits") || rule["accumulatedprofits"].ToString() == "")
                rule["accumulatedprofits"] = 0;
            rule = BuyOverHandselGifShowManager.GetPromoDetailData(PromoId, rule, BillTotalMoney);
            List<Dictionary<string, object>> gifts = new List<Dictionary<string, object>>();
            foreach (Dictionary<string, object> detail in ToList(rule.ContainsKey("details") ? rule["details"] as IList : null))
            {
                if ((detail.ContainsKey("flag") ? (detail["flag"] ?? "").ToString() : "") == "")
                    continue;
                Dictionary<string, object> gift = GiftInfo(detail);
                // Tiers whose goods cannot be found are dropped, so ptypelist can be shorter than
                // the flagged tiers, or empty.
                if (gift != null)
                    gifts.Add(gift);
            }
            rule["ptypelist"] = gifts;
            RuleData = rule;
        }
    }
}
