namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// Condition types that trigger a promotion, such as every set amount of the total, buying a
    /// product, or the Nth bill in a period.
    /// </summary>
    enum PromoStylePtype
    {
        /// <summary>
        /// 总金额中的每满XX
        /// </summary>
        BuyTotal=0,
        /// <summary>
        /// 购买XX
        /// </summary>
        BuyPtype = 1,
        /// <summary>
        /// 期间第XX单
        /// </summary>
        InDateNums = 2
    }
}
