/*
 * Builds a scheme special-price rule. NewRule turns the PromoId index row into a rule, and detail
 * data is merged in against BillTotalMoney. EnoughRule then processes the rule's details before
 * the rule becomes RuleData.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销方案明细：方案特价
    /// </summary>
    public partial class EnoughSpecialPriceShow : BaseForm
    {
        public EnoughSpecialPriceShow()
        {
            InitializeComponent();
        }

        public override void LoadData()
        {
            // Cleared first so the early return below leaves no earlier rule in place.
            RuleData = null;
            DataRow indexRow = EnoughSpecialPriceShowManager.GetPromoIndexData(PromoId);
            Dictionary<string, object> rule = NewRule(indexRow);
            if (rule == null)
                return;
            rule = EnoughSpecialPriceShowManager.GetPromoDetailData(PromoId, rule, BillTotalMoney);
            EnoughRule(rule, rule["details"] as IList);
            RuleData = rule;
        }
    }
}
