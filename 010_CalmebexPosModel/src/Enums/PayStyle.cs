/*
 * Fixes each payment method's integer value and its EnumDescription text, which GetFieldText turns
 * a member into. Members without an attribute yield an empty string there and are left out by
 * GetFieldTexts. Any new member needs an attribute to get a text.
 */
namespace Calmebex.Enums
{
    /// <summary>
    /// 支付方式。显示文本（EnumDescription）就是 PosMulAccount.Paystyle 里保存、报表 SQL 里比较的文本，
    /// 成员名是报表 SQL 的列别名（pay.Cash 等）。
    /// </summary>
    public enum PayStyle
    {
        /// <summary>
        /// None carries no text, so it never appears in GetFieldTexts results and GetFieldText
        /// returns an empty string for it.
        /// </summary>
        None = 0,
        [EnumDescription("现金")]
        Cash = 1,
        [EnumDescription("银行卡")]
        BankCard = 2,
        /// <summary>
        /// 储值卡（会员卡余额）付款
        /// </summary>
        [EnumDescription("会员卡")]
        VipCard = 3,
        [EnumDescription("储值卡")]
        PrepaidCard = 4,
        /// <summary>
        /// 挂往来（记往来单位账）
        /// </summary>
        [EnumDescription("挂往来")]
        BuyBack = 5,
        [EnumDescription("支付宝")]
        Alipay = 6,
        /// <summary>
        /// The text 易支付 differs from the member name AllinPay, so a lookup by text and a lookup by
        /// name use different strings; BuyBackBalanceContext.AllInPayMoney totals refund lines by
        /// this member.
        /// </summary>
        [EnumDescription("易支付")]
        AllinPay = 7,
        [EnumDescription("微信")]
        Wxpay = 8,
        [EnumDescription("积分收款")]
        JFPay = 9,
        [EnumDescription("优惠券")]
        Coupon = 10,
        /// <summary>
        /// 抹零（优惠金额），记入 BalanceContext.PreMoney，不进收款明细
        /// </summary>
        [EnumDescription("抹零")]
        Overlook = 11,
        [EnumDescription("多帐户")]
        MultipleBankCard = 12,
        [EnumDescription("自定义支付1")]
        CustomPay1 = 13,
        [EnumDescription("自定义支付2")]
        CustomPay2 = 14,
        [EnumDescription("其他")]
        Other = 15,
        [EnumDescription("活动")]
        Hd = 16,
        [EnumDescription("订金")]
        OrderPay = 17,
        /// <summary>
        /// 存入储值卡
        /// </summary>
        [EnumDescription("存入储值")]
        SaveInCz = 18
    }
}
