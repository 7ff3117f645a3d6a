using System;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 数值处理
    /// </summary>
    public static class NumberUtils
    {
        /// <summary>
        /// 四舍五入到 digits 位小数
        /// </summary>
        public static decimal Round(decimal value, int digits)
        {
            return decimal.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 截去 digits 位以后的小数（不进位），例如 CutWithN(12.39, 1) = 12.3
        /// </summary>
        public static decimal CutWithN(decimal value, int digits)
        {
            decimal factor = 1;
            for (int i = 0; i < digits; i++) factor *= 10;
            return decimal.Truncate(value * factor) / factor;
        }
    }
}
