using System.Data;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosBLL
{
    public class PriceDataComeRuleService
    {
        private static IPriceRule priceRuleService = AbstractDALFactory<IPriceRule>.ChooseFactory();

        public DataRow GetPriceFormRule(string pid, string eid, string vipcardtypeid, string unitid, string unitrate,
bool IsCombinePrice, string itemid, string iscombined, int bid)
        {
            DataRow priceRule = priceRuleService.GetRowPrice(pid, eid, vipcardtypeid, unitid, unitrate, IsCombinePrice, itemid, iscombined, bid);
            if (priceRule == null)
                return null;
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
    }
}
