namespace Calmebex.Peripheral
{
    /// <summary>
    /// 客显指示灯（显示的内容类型）
    /// </summary>
    public enum ScreenAType
    {
        /// <summary>单价</summary>
        Price,
        /// <summary>总计</summary>
        Total,
        /// <summary>收款</summary>
        Payment,
        /// <summary>找零</summary>
        Change,
        /// <summary>应收</summary>
        Yishou,
        /// <summary>现金价</summary>
        CASHPRICE,
        /// <summary>LED 屏显示合计</summary>
        LEDScreen,
        /// <summary>小票合计</summary>
        XiaoPiao,
        促销状态,
        商品总金额
    }
}
