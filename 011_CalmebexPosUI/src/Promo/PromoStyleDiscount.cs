namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// Promotion discount styles. The numeric values are used as codes, so they must stay stable.
    /// </summary>
    enum PromoStyleDiscount
    {
        /// <summary>
        /// 满额减
        /// </summary>
        ReduceMoney = 0,
        /// <summary>
        /// 积分换券
        /// </summary>
        PointCoupons = 1,
        /// <summary>
        /// 消费赠礼
        /// </summary>
        Gift = 2,
        /// <summary>
        /// 折让
        /// </summary>
        Discount = 3,
        /// <summary>
        /// 特价
        /// </summary>
        BargainPrice = 4,
        /// <summary>
        /// 指定商品的捆绑销售
        /// </summary>
        BindGoods = 5
    }
}
