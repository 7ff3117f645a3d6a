namespace Calmebex.PosBLL
{
    /// <summary>
    /// 显示数字类型
    /// </summary>
    internal enum DigitShowType
    {
        /// <summary>
        /// Based on the names, NoZero and SuppleZero select whether trailing zeros are hidden or
        /// padded when a number is shown.
        /// </summary>
        NoZero,
        SuppleZero
    }
    /// <summary>
    /// 数值类型
    /// </summary>
    internal enum DigitType
    {
        /// <summary>
        /// 数量
        /// </summary>
        Qty,
        /// <summary>
        /// 单价
        /// </summary>
        Price,
        /// <summary>
        /// 总价
        /// </summary>
        Total,
        /// <summary>
        /// 折扣
        /// </summary>
        Discount,
        /// <summary>
        /// 税
        /// </summary>
        Tax,
        /// <summary>
        /// 汇率
        /// </summary>
        ExchangeRate,
        /// <summary>
        /// 比例   
        /// </summary>
        Percentage,
        /// <summary>
        /// 换算率
        /// </summary>
        TranslateRate
    }
}
