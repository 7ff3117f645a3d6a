/*
 * Fills the rule for a quantity-threshold discount plan: after the manager fills tiers against the
 * bill total, the flags are normalized and EnoughRule filters the bill lines and keeps the highest
 * reached tier per goods.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销方案明细：满够方案打折
    /// </summary>
    public partial class EnoughDiscountShow : BaseForm
    {
        public EnoughDiscountShow()
        {
            InitializeComponent();
        }

        public override void LoadData()
        {
            RuleData = null;
            DataRow indexRow = EnoughDiscountShowManager.GetPromoIndexData(PromoId);
            Dictionary<string, object> rule = NewRule(indexRow);
            if (rule == null)
                return;
            rule = EnoughDiscountShowManager.GetPromoDetailData(PromoId, rule, BillTotalMoney);
            // doublediscount becomes the string "1" or "0", whereas isdiscount is stored as a
            // bool.
            rule["doublediscount"] = ToBool(rule.ContainsKey("doublediscount") ? rule["doublediscount"] : null) ? "1" : "0";
            rule["isdiscount"] = ToBool(rule.ContainsKey("isdiscount") ? rule["isdiscount"] : null);
            EnoughRule(rule, rule["details"] as IList);
            RuleData = rule;
        }
    }
}
