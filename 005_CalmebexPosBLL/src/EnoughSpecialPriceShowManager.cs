/*
 * Builds display data for a spend-threshold special-price promotion. The header row comes from the
 * service, and GetPromoDetailData adds a single qualifying tier to the caller's bill dictionary
 * under "details".
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.AppUtils;

namespace Calmebex.PosBLL
{
    public class EnoughSpecialPriceShowManager
    {
        private static IEnoughSpecialPriceShowService Service = AbstractDALFactory<IEnoughSpecialPriceShowService>.ChooseFactory();

        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        public static Dictionary<string, object> GetPromoDetailData(string promoid, Dictionary<string, object> bill, decimal totalMoney)
        {
            DataTable dt = Service.GetPromoDetailData(promoid, totalMoney);
            // Without detail rows the bill is returned with no "details" entry.
            if (dt == null) return bill;

            IList<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            Dictionary<string, object> dic;
            foreach (DataRow dr in dt.Rows)
            {
                dr["buytotal"] = DigitUtils.ToTotal(dr["buytotal"]);
                dr["othertotal"] = DigitUtils.ToTotal(dr["othertotal"]);
                dr["discount"] = DigitUtils.ToDiscount(dr["discount"]);

                dic = StringHelper.ConvertDataRow2Dic(dr);
                dic.Add("multiple", "");
                dic.Add("othertotalall", "");
                list.Add(dic);
            }

            IList<Dictionary<string, object>> list2 = new List<Dictionary<string, object>>();
            // Scans from the last row back and stops at the first row whose threshold is met, so
            // "details" holds at most one row: with thresholds 100, 200, 300 and totalMoney 250,
            // it is the 200 row.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                dic = list[i];
                if (totalMoney >= Convert.ToDecimal(dic["buytotal"]))
                {
                    dic["flag"] = ">=";

                    list2.Add(dic);
                    break;
                }

            }
            // bill must not already hold "details", or Add throws.
            bill.Add("details", list2);

            return bill;
        }
        
    }
}
