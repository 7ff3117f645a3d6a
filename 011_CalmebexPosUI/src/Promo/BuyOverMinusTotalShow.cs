/*
 * Fills the rule for a spend-over amount-off plan, passing the bill total and parameters to the
 * manager and recording that total in the rule.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销方案明细：满额减免金额
    /// </summary>
    public partial class BuyOverMinusTotalShow : BaseForm
    {
        public BuyOverMinusTotalShow()
        {
            InitializeComponent();
        }

        public override void LoadData()
        {
            RuleData = null;
            DataRow indexRow = BuyOverMinusTotalShowManager.GetPromoIndexData(PromoId);
            Dictionary<string, object> rule = NewRule(indexRow);
            if (rule == null)
                return;
            rule = BuyOverMinusTotalShowManager.GetPromoDetailData(PromoId, rule, BillTotalMoney, PageParams);
            rule["totalmoney"] = BillTotalMoney;
            // A reducemoney set by the manager is kept; otherwise it is the first flagged tier's
            // othertotal, or "" when none is flagged.
            if (!rule.ContainsKey("reducemoney"))
                rule["reducemoney"] = FlaggedValue(rule, "othertotal");
            RuleData = rule;
        }
    }
}
