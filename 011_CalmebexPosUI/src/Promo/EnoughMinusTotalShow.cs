/*
 * Fills the rule for a quantity-threshold amount-off plan by passing the GetPromoRest rows
 * straight to EnoughRule as tiers, so RuleData keeps only the highest reached tier per goods and
 * is non-null even when no tier is reached.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销方案明细：满够减免金额
    /// </summary>
    public partial class EnoughMinusTotalShow : BaseForm
    {
        public EnoughMinusTotalShow()
        {
            InitializeComponent();
        }

        public override void LoadData()
        {
            RuleData = null;
            DataRow indexRow = EnoughMinusTotalShowManager.GetPromoIndexData(PromoId);
            Dictionary<string, object> rule = NewRule(indexRow);
            if (rule == null)
                return;
            EnoughRule(rule, PromoManager.GetPromoRest(PageParams, PromoId));
            RuleData = rule;
        }
    }
}
