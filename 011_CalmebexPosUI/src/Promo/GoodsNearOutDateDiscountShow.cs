/*
 * Builds a near-expiry discount rule: NewRule turns the PromoId index row into a rule, and its
 * details entry is set from NearOutDateDetails over the scheme's detail rows before the rule
 * becomes RuleData.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销方案明细：近效期促销
    /// </summary>
    public partial class GoodsNearOutDateDiscountShow : BaseForm
    {
        public GoodsNearOutDateDiscountShow()
        {
            InitializeComponent();
        }

        public override void LoadData()
        {
            // Cleared first so the early return below leaves no earlier rule in place.
            RuleData = null;
            DataRow indexRow = GoodsNearOutDateDiscountShowManager.GetPromoIndexData(PromoId);
            Dictionary<string, object> rule = NewRule(indexRow);
            if (rule == null)
                return;
            rule["details"] = NearOutDateDetails(GoodsNearOutDateDiscountShowManager.GetPromoDetailData(PromoId));
            RuleData = rule;
        }
    }
}
