/*
 * Marks which "buy over amount, take money off" tiers a bill reaches. Tier rows come from the
 * data-access service, and their amounts are rounded to the total format. Each row gets empty
 * "multiple" and "othertotalall" entries and a 1-based "id". The bill's calculation style picks
 * the path. Whole-bill mode matches the bill total once. Per-product mode matches each product
 * line's own total and flags the tier it reaches. The tier list is then stored on the bill under
 * "details".
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.AppUtils;

namespace Calmebex.PosBLL
{
    public class BuyOverMinusTotalShowManager
    {
        private static IBuyOverMinusTotalShowService Service = AbstractDALFactory<IBuyOverMinusTotalShowService>.ChooseFactory();

        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        /// <summary>
        /// Returns the bill passed in, or the same bill unchanged when the service gives no table.
        /// ptype is read only in per-product mode, where its "details" entry must be a list of line
        /// dictionaries, each with a "totalmoney" value.
        /// </summary>
        public static Dictionary<string, object> GetPromoDetailData(string promoid, Dictionary<string, object> bill, decimal totalMoney, Dictionary<string, object> ptype)
        {

            DataTable dt = Service.GetPromoDetailData(promoid);
            if (dt == null)
                return bill;
            IList<Dictionary<string, object>> querys = new List<Dictionary<string, object>>();
            // The bill's keys are lower-case, hence the ToLower on the mixed-case names.
            int bb = System.Convert.ToInt32(bill["CalculateStyle".ToLower()]); //计算方式0全单计算，1按商品
            int cc = System.Convert.ToInt32(bill["ReachCondition".ToLower()]);  //0不允许累积，1累积
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow item = dt.Rows[i];
                item["buytotal"] = DigitUtils.ToTotal(item["buytotal"]);
                item["othertotal"] = DigitUtils.ToTotal(item["othertotal"]);
                Dictionary<string, object> details = StringHelper.ConvertDataRow2Dic(item);
                details.Add("multiple", ""); ;
                details.Add("othertotalall", "");
                details.Add("id", i + 1);
                querys.Add(details);
            }
            if (bb == 0)   //全单计算  如果第一笔大就只要更新第一笔 
            {
                // Scans from the last row back, so the first threshold met wins. If thresholds are
                // ascending, that is the highest reachable tier. If no threshold is met, no row is
                // flagged.
                for (int i = querys.Count - 1; i >= 0; i--)
                {
                    Dictionary<string, object> details = querys[i];
                    if (totalMoney >= System.Convert.ToDecimal(details["buytotal"]))
                    {
                        details["flag"] = ">=";
                        break;
                    }
                }
                // Dictionary.Add throws if the bill already has "details". The per-product branch
                // below assigns through the indexer instead, which overwrites.
                bill.Add("details", querys);
            }
            else     //按商品计算
            {
                var list = ptype["details"] as System.Collections.IList;
                foreach (Dictionary<string, object> NewNtypeDetails in list)
                {
                    // The totalMoney parameter is replaced by each product line's own total. All
                    // lines flag the same shared tier list, so the flags gather across lines.
                    totalMoney = System.Convert.ToDecimal(NewNtypeDetails["totalmoney"]);
                    for (int i = querys.Count - 1; i >= 0; i--)
                    {
                        Dictionary<string, object> details = querys[i];
                        // In cumulative mode, the row whose threshold the line total meets is
                        // flagged and the scan stops, the same as in the plain branch below.
                        if (cc == 1) //1累积  需要先减去
                        {
                            if (totalMoney >= System.Convert.ToDecimal(details["buytotal"]))
                            {
                                decimal totalMoney2 = totalMoney - System.Convert.ToDecimal(details["buytotal"]);
                                foreach (var NewDetails in querys)
                                {
                                    if (totalMoney2 >= System.Convert.ToDecimal(NewDetails["buytotal"]))
                                    {
                                        details["flag"] = ">=";
                                        break;
                                    }
                                }
                                details["flag"] = ">=";
                                break;
                            }
                        }
                        else if (totalMoney >= System.Convert.ToDecimal(details["buytotal"]))
                        {
                            details["flag"] = ">=";
                            break;
                        }
                    }
                }
                bill["details"] = querys; ;
            }
            return bill;
        }
    }
}
