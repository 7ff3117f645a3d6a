/*
 * Lists promotion scheme types.
 */
namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销方案类型（由完成条件PromoStylePtype和回报方式PromoStyleDiscount得出，见PromoHelper.GetPromoType）
    /// </summary>
    public enum PromoType
    {
        满额减免金额,
        /// <summary>
        /// 部分冲减：写入明细promotype列的值
        /// </summary>
        promCalPartialInverted = 2,
        /// <summary>
        /// Numbering continues from 2, so this member is 3 and 近效期改特价 is 11; no member has the
        /// value 1.
        /// </summary>
        完成送券,
        完成送折扣,
        满够减免金额,
        满够方案打折,
        满够方案送赠品,
        方案特价,
        满够捆绑销售,
        近效期促销,
        近效期改特价
    }
}
