/*
 * Rounds and formats numbers by kind: quantity, price, amount, discount, tax, exchange rate,
 * percentage and translate rate. The ToX methods turn a loosely typed value, such as a DataRow
 * cell, into a decimal and round it with DigitConfig's rule for that kind. The ToXText methods
 * round the same way and can then drop trailing zeros, depending on the kind's display type. The
 * four XDigit properties lazily cache DigitConfig's decimal places for amount, price, quantity and
 * discount.
 */
using System;


namespace Calmebex.PosBLL
{
    public static class DigitUtils
    {
        /// <summary>
        /// Null, and anything whose ToString is empty, becomes 0. This covers DBNull.Value, whose
        /// ToString is an empty string. Other values go through Convert.ToDecimal, which throws
        /// FormatException for non-numeric text.
        /// </summary>
        private static decimal GetConvertData(object convertdata)
        {
            decimal tor = 0;
            if (convertdata == null || string.IsNullOrEmpty(convertdata.ToString()))
                tor = 0;
            else
                tor = Convert.ToDecimal(convertdata);
            return tor;
        }
        /// <summary>
        /// 数量转换
        /// </summary>
        /// <param name="convertdata"></param>
        /// <returns></returns>
        public static decimal ToQty(object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.Qty);
        }
        /// <summary>
        ///单价转换
        /// </summary>
        /// <param name="convertdata"></param>
        /// <returns></returns>
        public static decimal ToPrice(object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.Price);
        }
        /// <summary>
        /// 金额转换
        /// </summary>
        /// <param name="convertdata"></param>
        /// <returns></returns>
        public static decimal ToTotal(object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.Total);
        }

        /// <summary>
        /// 折扣转换
        /// </summary>
        /// <param name="convertdata"></param>
        /// <returns></returns>
        public static decimal ToDiscount(object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.Discount);
        }
        /// <summary>
        /// 税额
        /// </summary>
        /// <param name="convertdata"></param>
        /// <returns></returns>
        public static decimal ToTax(object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.Tax);
        }
        /// <summary>
        /// 汇率
        /// </summary>
        /// <param name="convertdata"></param>
        /// <returns></returns>
        public static decimal ToExchangeRate(object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.ExchangeRate);
        }
        /// <summary>
        /// 百分比
        /// </summary>
        /// <param name="convertdata"></param>
        /// <returns></returns>
        public static decimal ToPercentage(object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.Percentage);
        }
        /// <summary>
        /// 外币折算率
        /// </summary>
        /// <param name="convertdata"></param>
        /// <returns></returns>
        public static decimal ToTranslateRate(object convertdata)
        {
            return DigitConfig.FormattingData(GetConvertData(convertdata), DigitType.TranslateRate);
        }


        /// <summary>
        /// -1 means "not loaded yet". The first read of TotalDigit fills the field, and nothing in
        /// this class resets it, so later changes to the configured digits are not seen here.
        /// </summary>
        static int _totaldigit = -1;
        /// <summary>
        /// 金额格式
        /// </summary>
        public static int TotalDigit
        {
            get
            {
                // If the configured value were itself -1, it would be fetched again on every read.
                if (_totaldigit == -1)
                {
                    _totaldigit = GetTotalDigit();
                }
                return _totaldigit;
            }
        }
        private static int _pricedigit = -1;
        /// <summary>
        /// 单价格式
        /// </summary>
        public static int PriceDigit
        {
            get
            {
                if (_pricedigit == -1)
                {
                    _pricedigit = GetPriceDigit();
                }
                return _pricedigit;
            }
        }
        private static int _qtydigit = -1;
        /// <summary>
        /// 数量格式
        /// </summary>
        public static int QtyDigit
        {
            get
            {
                if (_qtydigit == -1)
                {
                    _qtydigit = GetQtyDigit();
                }
                return _qtydigit;
            }
        }
        private static int _discountdigit = -1;
        /// <summary>
        /// 折扣格式
        /// </summary>
        public static int DiscountDigit
        {
            get
            {
                if (_discountdigit == -1)
                {
                    _discountdigit = GetDiscountDigit();
                }
                return _discountdigit;
            }
        }
        /// <summary>
        /// 获得数量的小数位数
        /// </summary>
        /// <returns></returns>
        private static int GetQtyDigit()
        {
            return DigitConfig.GetRountDigit(DigitType.Qty);
        }
        /// <summary>
        /// 获得折扣的小数位数
        /// </summary>
        /// <returns></returns>
        private static int GetDiscountDigit()
        {
            return DigitConfig.GetRountDigit(DigitType.Discount);
        }
        /// <summary>
        /// 获得单价的小数位数
        /// </summary>
        /// <returns></returns>
        private static int GetPriceDigit()
        {
            return DigitConfig.GetRountDigit(DigitType.Price);
        }
        /// <summary>
        /// 获得总价的小数位数
        /// </summary>
        /// <returns></returns>
        private static int GetTotalDigit()
        {
            return DigitConfig.GetRountDigit(DigitType.Total);
        }



        /// <summary>
        /// 按总价格式转换为格式化文本
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string ToTotalText(this decimal v)
        {
            return ToText(v, DigitType.Total);
        }

        /// <summary>
        /// 按数量格式转换为格式化文本
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string ToQtyText(decimal v)
        {
            return ToText(v, DigitType.Qty);
        }
        /// <summary>
        /// 按单价格式转换为格式化文本
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string ToPriceText(decimal v)
        {
            return ToText(v, DigitType.Price);
        }

        /// <summary>
        /// 按税额格式转换为格式化文本
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string ToTaxText(decimal v)
        {
            return ToText(v, DigitType.Tax);
        }
        /// <summary>
        /// 按折扣格式转换为格式化文本
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string ToDiscountText(decimal v)
        {
            return ToText(v, DigitType.Discount);
        }
        /// <summary>
        /// 按百分比格式转换为格式化文本
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string ToPercentageText(decimal v)
        {
            return ToText(v, DigitType.Percentage);
        }

        /// <summary>
        /// 按外币汇率格式转换为格式化文本
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string ToRateText(decimal v)
        {
            return ToText(v, DigitType.ExchangeRate);
        }
        /// <summary>
        /// 按外币折算率格式转换为格式化文本
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string ToTranslateRateText(decimal v)
        {
            return ToText(v, DigitType.TranslateRate);
        }
        /// <summary>
        /// 格式转化为文本类型与号码
        /// </summary>
        /// <param name="v"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string ToText(decimal v, DigitType type)
        {
            // The value is rounded to the kind's digits before display. Only the NoZero display
            // type trims trailing zeros; any other type keeps decimal.ToString's full form.
            v = DigitConfig.FormattingData(v, type);
            DigitShowType sType = DigitConfig.GetShowType(type);
            if (sType == DigitShowType.NoZero)
                return RemoveNoneUsedZero(v.ToString());
            else
                return v.ToString();
        }

        /// <summary>
        /// 去除没有使用的0
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        private static string RemoveNoneUsedZero(string v)
        {
            // Without a '.', there is nothing to trim. Trimming anyway would strip significant
            // zeros, turning "100" into "1". Because decimal.ToString uses the current culture, a
            // comma decimal separator also leaves the text unchanged here.
            if (string.IsNullOrEmpty(v)) return v;
            if (v.IndexOf('.') == -1) return v;
            // For example, "12.500" trims to "12.5". "12.000" trims to "12.", and the following
            // step then removes the lone dot to give "12".
            v = v.TrimEnd('0');
            if (string.IsNullOrEmpty(v) || v[v.Length - 1] != '.') return v;
            return v.Remove(v.Length - 1);
        }
    }
}
