/*
 * Cash coupon: Execute only validates the code and adds it to the form's coupon list. At checkout,
 * GetPayResult supplies one coupon payment on the configured coupon account for the coupon's full
 * face value, with the code in ReMark. This payment has the same shape that CouponUtility builds
 * for coupon payments.
 */
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosModel.Coupon;
using Calmebex.PosUI.Balance;

namespace Calmebex.PosUI.Coupon
{
    /// <summary>
    /// 代金券：结算时作为一种收款方式，收款金额为券面值
    /// </summary>
    public class PriceCouponHandler : CouponHandler, IPayer
    {
        public PriceCouponHandler(RetailForm ui, CouponCodeInfo codeInfo)
            : base(ui, codeInfo)
        {
        }

        public override void Execute()
        {
            CheckCodeInfo();
            UI.CouponCodes.Add(CodeInfo);
            RefreshUI();
        }

        public BalanceResult GetPayResult()
        {
            BalanceResult result = new BalanceResult();
            result.ID = System.Guid.NewGuid();
            result.Style = PayStyle.Coupon;
            result.STyleName = EnumDescription.GetFieldText(PayStyle.Coupon);
            result.ATypeID = PosConfigInfo.CouponMoneyID;
            result.Money = CodeInfo.CouponValue;
            result.ReMark = CodeInfo.CouponCode;
            return result;
        }
    }
}
