/*
 * Fills the rule for a bundle-sale plan: every tier the manager returns, flagged or not, becomes a
 * goods row in ptypelist for the bundled item, with cxpid pointing back to the purchased goods.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销方案明细：满够捆绑销售
    /// </summary>
    public partial class EnoughBindGoods : BaseForm
    {
        public EnoughBindGoods()
        {
            InitializeComponent();
        }

        public override void LoadData()
        {
            RuleData = null;
            DataRow indexRow = EnoughBindGoodsManager.GetPromoIndexData(PromoId);
            Dictionary<string, object> rule = NewRule(indexRow);
            if (rule == null)
                return;
            rule = EnoughBindGoodsManager.GetPromoDetailData(PageParams, rule, PromoId);
            List<Dictionary<string, object>> goods = new List<Dictionary<string, object>>();
            // Throws KeyNotFoundException if the manager returns a rule without details.
            foreach (Dictionary<string, object> detail in ToList(rule["details"] as IList))
            {
                // 档次的pid为购买的商品，捆绑的商品为bindpid
                Dictionary<string, object> bind = new Dictionary<string, object>(detail);
                // An empty or null bindpid falls back to the tier's own pid; working on a copy
                // leaves the tier dictionary unchanged.
                bind["pid"] = (detail["bindpid"] ?? "").ToString() != "" ? detail["bindpid"] : detail["pid"];
                bind["cxpid"] = detail["pid"];
                Dictionary<string, object> item = GiftInfo(bind);
                if (item != null)
                    goods.Add(item);
            }
            rule["ptypelist"] = goods;
            RuleData = rule;
        }
    }
}
