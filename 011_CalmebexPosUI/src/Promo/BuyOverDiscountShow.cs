/*
 * Fills the rule for a spend-over discount plan: a missing header row leaves RuleData null;
 * otherwise the manager fills tiers against the bill total, discount takes the first flagged
 * tier's discount ("" when none is flagged) and isdiscount becomes a bool.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销方案明细：满额打折
    /// </summary>
    public partial class BuyOverDiscountShow : BaseForm
    {
        public BuyOverDiscountShow()
        {
            InitializeComponent();
        }

        public override void LoadData()
        {
            RuleData = null;
            DataRow indexRow = BuyOverDiscountShowManager.GetPromoIndexData(PromoId);
            Dictionary<string, object> rule = NewRule(indexRow);
            if (rule == null)
                return;
            rule = BuyOverDiscountShowManager.GetPromoDetailData(PromoId, rule, BillTotalMoney);
            rule["discount"] = FlaggedValue(rule, "discount");
            rule["isdiscount"] = ToBool(rule.ContainsKey("isdiscount") ? rule["isdiscount"] : null);
            RuleData = rule;
        }
    }
}
