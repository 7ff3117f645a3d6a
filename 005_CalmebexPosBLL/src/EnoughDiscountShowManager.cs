/*
 * Builds display data for a spend-threshold discount promotion. The header row comes straight from
 * the service, and GetPromoDetailData adds every tier the bill total reaches to the caller's bill
 * dictionary under "details".
 */
using System;
using System.Data;
using System.Collections.Generic;
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.AppUtils;

namespace Calmebex.PosBLL
{
    public class EnoughDiscountShowManager
    {
        private static IEnoughDiscountShowService Service = AbstractDALFactory<IEnoughDiscountShowService>.ChooseFactory();

        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        public static Dictionary<string, object> GetPromoDetailData(string promoid, Dictionary<string, object> bill, decimal totalMoney)
        {
            DataTable dt = Service.GetPromoDetailData(promoid, totalMoney);
            // Without detail rows the bill comes back unchanged, with no "details" entry.
            if (dt == null) return bill;
            
            IList<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            Dictionary<string, object> dic;
            foreach (DataRow dr in dt.Rows)
            {
                // Amounts and discount are normalised in place on the DataRow before it is copied
                // to a dictionary.
                dr["buytotal"] = DigitUtils.ToTotal(dr["buytotal"]);
                dr["othertotal"] = DigitUtils.ToTotal(dr["othertotal"]);
                dr["discount"] = DigitUtils.ToDiscount(dr["discount"]);

                dic = StringHelper.ConvertDataRow2Dic(dr);
                // Empty placeholders for display fields not computed here.
                dic.Add("multiple", "");
                dic.Add("othertotalall", "");
                list.Add(dic);
            }

            IList<Dictionary<string, object>> list2 = new List<Dictionary<string, object>>();
            int i = 1;
            // Walks the rows from last to first, and i advances for every visited row, so rowindex
            // is the row's position counted from the end. With thresholds 100, 200, 300 and
            // totalMoney 150, only the 100 row qualifies, with rowindex 3.
            for (int j = list.Count - 1; j >= 0; j--)
            {
                dic = list[j];
                if (totalMoney >= Convert.ToDecimal(dic["buytotal"]))
                {
                    dic["flag"] = ">=";

                    dic.Add("rowindex", i);
                    list2.Add(dic);
                }
                i++;

            }
           
            // bill must not already hold "details", or Add throws.
            bill.Add("details", list2);

            return bill;
        }
    }
}
