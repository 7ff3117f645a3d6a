/*
 * Shows a "buy over amount, get gifts" promotion against a bill total. It loads the promotion's
 * tier rows through the data-access service and rounds their amounts and quantities. It converts
 * each row to a dictionary and flags the highest tier the total reaches. When the bill allows
 * accumulation, it scales the gift quantity and amount by how many times the total covers each
 * tier. The tier list is then attached to the caller's bill under "details".
 */
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;


namespace Calmebex.PosBLL
{
    public class BuyOverHandselGifShowManager
    {
        private static IBuyOverHandselGifShowService Service = AbstractDALFactory<IBuyOverHandselGifShowService>.ChooseFactory();

        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        /// <summary>
        /// Returns the same bill dictionary it was given. If the service returns no table, the bill
        /// comes back unchanged. Otherwise "details" is added with Dictionary.Add, so a bill that
        /// already holds that key throws ArgumentException.
        /// </summary>
        public static Dictionary<string, object> GetPromoDetailData(string promoid, Dictionary<string, object> bill, decimal totalMoney)
        {

            DataTable dt = Service.GetPromoDetailData(promoid);
            if (dt == null)
                return bill;
            IList<Dictionary<string, object>> querys = new List<Dictionary<string, object>>();
            // A value of 1 turns on the per-tier multiplication in the last loop; any other value
            // fixes "multiple" at 1.
            int bb = System.Convert.ToInt32(bill["accumulatedprofits"]); //是否可累计  1可累计 

            decimal totalMax = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                DataRow item = dt.Rows[i];
                item["buytotal"] = DigitUtils.ToTotal(item["buytotal"]);
                item["othertotal"] = DigitUtils.ToTotal(item["othertotal"]);
                item["qty"] = DigitUtils.ToQty(item["qty"]);

                Dictionary<string, object> details = StringHelper.ConvertDataRow2Dic(item);
                details.Add("rowid", i + 1);
                querys.Add(details);
                // totalMax is still 0 during this pass, so at this point only tiers with a zero
                // threshold get flagged.
                if (System.Convert.ToDecimal(details["buytotal"]) == totalMax)
                    details["flag"] = ">=";
            }

            // The scan runs from the last row back and stops at the first threshold the total
            // meets. When thresholds are stored in ascending order, this is the highest tier
            // reached. For example, a total of 250 with tiers 100/200/300 sets totalMax to 200.
            for (int i = querys.Count - 1; i >= 0; i--)
            {
                Dictionary<string, object> details = querys[i];
                if (totalMoney >= System.Convert.ToDecimal(details["buytotal"]))
                {
                    totalMax = System.Convert.ToDecimal(details["buytotal"]);
                    break;
                }
            }

            foreach (var details in querys)
            {
                if (System.Convert.ToDecimal(details["buytotal"]) == totalMax)
                    details["flag"] = ">=";
                if (bb == 1)
                {
                    // The cast truncates toward zero. With a total of 250, tier 100 gets multiple
                    // 2 and doubles its qty and othertotal, tier 200 gets 1, and tier 300 gets 0.
                    details["multiple"] = (int)(totalMoney / System.Convert.ToDecimal(details["buytotal"]));
                    details["qty"] = System.Convert.ToDecimal(details["qty"]) * System.Convert.ToInt32(details["multiple"]);
                    details["othertotal"] = System.Convert.ToDecimal(details["othertotal"]) * System.Convert.ToInt32(details["multiple"]);
                }
                else
                {
                    details["multiple"] = 1;
                }
            }

            bill.Add("details", querys);
            return bill;
        }
    }
}
