/*
 * Looks up prices and price rules for a product through the price-rule data-access service. Every
 * value returned is rounded to the configured price or discount digits. The rule row's discount
 * price, discount and price are rounded in place on the row the service returns. The retail and
 * weight price overloads take an optional unit; leaving out the unit passes null for it.
 */
using System.Data;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosBLL
{
    public class PriceDataComeRuleService
    {
        /// <summary>
        /// The service is static and shared by every instance, so instances carry no state of their
        /// own.
        /// </summary>
        private static IPriceRule priceRuleService = AbstractDALFactory<IPriceRule>.ChooseFactory();

        public DataRow GetPriceFormRule(string pid, string eid, string vipcardtypeid, string unitid, string unitrate,
bool IsCombinePrice, string itemid, string iscombined, int bid)
        {
            DataRow priceRule = priceRuleService.GetRowPrice(pid, eid, vipcardtypeid, unitid, unitrate, IsCombinePrice, itemid, iscombined, bid);
            // When no rule row is found, null is returned before any rounding.
            if (priceRule == null)
                return null;
            // The row is rounded in place, so any other holder of this DataRow sees the rounded
            // values too.
            priceRule["discountprice"] = DigitUtils.ToPrice(priceRule["discountprice"]);
            priceRule["discount"] = DigitUtils.ToDiscount(priceRule["discount"]);
            priceRule["price"] = DigitUtils.ToPrice(priceRule["price"]);
            return priceRule;
        }

        public decimal GetRowStypePrice(string pid, bool isstypeprice)
        {
            decimal stypePrice = priceRuleService.GetRowStypePrice(pid, isstypeprice);
            return DigitUtils.ToPrice(stypePrice);
        }

        /// <summary>
        /// 单位零售价（分支机构物价或商品物价），该单位没有价格时为 0
        /// </summary>
        public decimal GetRowStypePrice(string pid, string unitid, bool isstypeprice)
        {
            return DigitUtils.ToPrice(priceRuleService.GetRowStypePrice(pid, unitid, isstypeprice));
        }

        /// <summary>
        /// 单位称重价格，没有时为 0
        /// </summary>
        public decimal GetRowWeightPrice(string pid, string unitid, bool isstypeprice)
        {
            return DigitUtils.ToPrice(priceRuleService.GetRowWeightPrice(pid, unitid, isstypeprice));
        }

        /// <summary>
        /// 基本单位称重价格，没有时为 0
        /// </summary>
        public decimal GetRowWeightPrice(string pid, bool isstypeprice)
        {
            return DigitUtils.ToPrice(priceRuleService.GetRowWeightPrice(pid, null, isstypeprice));
        }
    }
}
