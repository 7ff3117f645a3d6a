/*
 * Lists the "buy enough quantity, bind goods" promotion rows that a bill's product lines qualify
 * for. It checks every order line against every promotion row from the data-access service. A row
 * matches when its "pid" equals the line's "ptypeid" and the line quantity reaches the row's
 * "buyqty". Each match is copied with a running id, a ">=" flag, the number of times the quantity
 * covers buyqty, and the line quantity. All matches go into the bill under "details".
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.AppUtils;


namespace Calmebex.PosBLL
{
    public class EnoughBindGoodsManager
    {
        private static IEnoughBindGoodsService Service = AbstractDALFactory<IEnoughBindGoodsService>.ChooseFactory();

        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        public static Dictionary<string, object> GetPromoDetailData(Dictionary<string, object> ptypeInfo, Dictionary<string, object> bill, string promoid)
        {
            // ptypeInfo["details"] must be a list of dictionaries with "ptypeid" and "qty". A
            // different type makes the cast throw.
            var order = (System.Collections.IList)ptypeInfo["details"];

            DataTable dt = Service.GetPromoDetailData(promoid);
            IList<Dictionary<string, object>> detail = new List<Dictionary<string, object>>();
            int id = 1;

            foreach (Dictionary<string, object> item in order)
            {
                var id1 = Convert.ToString(item["ptypeid"]);
                var buytotal = Convert.ToDecimal(item["qty"]);
                // The row values are rounded again for every order line. Rounding already rounded
                // values gives the same numbers.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    dr["buyqty"] = DigitUtils.ToQty(dr["buyqty"]);
                    dr["othertotal"] = DigitUtils.ToTotal(dr["othertotal"]);
                    dr["qty"] = DigitUtils.ToQty(dr["qty"]);

                    var id2 = dr["pid"].ToString();
                    var buytotal2 = Convert.ToDecimal(dr["buyqty"]);
                    // This is whole times bought. For example, a line qty of 7 against a buyqty of
                    // 3 gives 2, and 3 against 3 gives 1.
                    var multiple = (int)(buytotal / buytotal2);

                    if (id1 == id2 && buytotal >= buytotal2)
                    {
                        Dictionary<string, object> dic = StringHelper.ConvertDataRow2Dic(dr);
                        // Ids run across all order lines, so two lines matching two rows yield ids
                        // 1 to 4.
                        dic["id"] = id;
                        dic["flag"] = ">=";
                        dic["multiple"] = multiple;
                        dic["totalqty"] = buytotal;
                        detail.Add(dic);
                        id++;
                    }
                }
            }
            // Dictionary.Add throws if the bill already holds "details".
            bill.Add("details", detail);
            return bill;
        }
    }
}
