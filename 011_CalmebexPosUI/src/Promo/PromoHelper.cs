/*
 * Static helpers that link stored promotion rules to the retail grid. GetMatchedPromoList turns
 * each rule row into a PromoContext through GetPromoContextFromTableRow and GetPromoType.
 * IsMatched then builds the matching pager with PromoDetailsPageAction, initialises it and
 * inspects its rule data, and matching rule rows are copied into a new table. GetPromoPageParams
 * builds, from the grid, the page parameters such pagers receive. GetPromoName derives a label
 * from the same two style codes, and ChoiceGoodOrder opens a batch or goods-number picker for one
 * row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.AppUtils;
using Calmebex.PosUI.UIHelper;

namespace Calmebex.PosUI.Promo
{
    public static class PromoHelper
    {

        /// <summary>
        /// The batch check runs first: when batch numbers may be shown and the cost method is
        /// Batch, the batch picker opens. Otherwise the goods-number picker opens only if goods
        /// numbers, produce dates or valid dates are in use, and nothing happens when neither
        /// holds.
        /// </summary>
        public static void ChoiceGoodOrder(DataGridViewRow viewRow)
        {
            string id = viewRow.Cells["pid"].Value.ToString();
            string fullname = viewRow.Cells["fullname"].Value.ToString();

            if (PosConfigInfo.permitshowbatchno&&SysDataCache.costway == CostWay.Batch)
            {
                DailyOperator.doSelecteBatchNumber(id, fullname, viewRow, 1, false);
            }
            else if (PosConfigInfo.permitshowbatchno && (SysDataCache.ifusegoodsnumber || SysDataCache.ifuseproducedate || SysDataCache.ifusevaliddate))
            {
                DailyOperator.doSelectGoodsNumber(id, fullname, viewRow, false);
            }
        }

        public static PromoTypeExecuteBasePager PromoDetailsPageAction(PromoContext context, Dictionary<string, object> pageParams)
        {
            // Types without a case fall back to BuyOverMinusTotalPager, the same pager used for
            // 满额减免金额.
            switch (context.PromoType)
            {
                case PromoType.满额减免金额:
                    return new BuyOverMinusTotalPager(pageParams, context);
                case PromoType.完成送券:
                    return new BuyOverHandselGifPager(pageParams, context);
                case PromoType.完成送折扣:
                    return new BuyOverDiscountPager(pageParams, context);
                case PromoType.满够减免金额:
                    return new EnoughMinusTotalPager(pageParams, context);
                case PromoType.满够方案打折:
                    return new EnoughDiscountPager(pageParams, context);
                case PromoType.满够方案送赠品:
                    return new EnoughGiftPager(pageParams, context);
                case PromoType.方案特价:
                    return new EnoughSpecialPricePager(pageParams, context);
                case PromoType.满够捆绑销售:
                    return new EnoughBindGoodsPager(pageParams, context);
                case PromoType.近效期促销:
                    return new GoodsNearOutDateDiscountPager(pageParams, context);
                case PromoType.近效期改特价:
                    return new GoodsNearOutDateSpecialPricePager(pageParams, context);
                default:
                    return new  BuyOverMinusTotalPager(pageParams, context);
            }
        }

        public static PromoType GetPromoType(int promostyleptype, int promostylediscount)
        {
            // Codes with no case keep this default, e.g. (0, 1) and (1, 1) both yield 满够方案送赠品; any
            // promostyleptype other than 0 or 1 takes the near-expiry branch.
            PromoType promoType = PromoType.满够方案送赠品;
            if (promostyleptype == 0)
            {
                if (promostylediscount == 0)
                    promoType = PromoType.满额减免金额;
                else if (promostylediscount == 2)
                    promoType = PromoType.完成送券;
                else if (promostylediscount == 3)
                    promoType = PromoType.完成送折扣;
            }
            else if (promostyleptype == 1)
            {
                if (promostylediscount == 0)
                    promoType = PromoType.满够减免金额;
                else if (promostylediscount == 2)
                    promoType = PromoType.满够方案送赠品;
                else if (promostylediscount == 3)
                    promoType = PromoType.满够方案打折;
                else if (promostylediscount == 4)
                    promoType = PromoType.方案特价;
                else if (promostylediscount == 5)
                    promoType = PromoType.满够捆绑销售;
            }
            else
            {
                // Only discount codes 3 and 4 are mapped in this branch, so e.g. (2, 0) also keeps
                // the default.
                if (promostylediscount == 3)
                    promoType = PromoType.近效期促销;
                else if (promostylediscount == 4)
                    promoType = PromoType.近效期改特价;
            }
            return promoType;
        }

        public static string GetPromoName(int promostyleptype, int promostylediscount)
        {
            // The prefix from promostyleptype and the suffix from promostylediscount are chosen
            // independently, e.g. (1, 4) gives "买够商品特价", while unknown codes add nothing, so (3,
            // 9) gives an empty string. Code 1 has a name here but no type in GetPromoType.
            string strOut = string.Empty;
            //完成信息
            if (promostyleptype == 0)
                strOut = "买满金额";
            else if (promostyleptype == 1)
                strOut = "买够商品";
            else if (promostyleptype == 2)
                strOut = "近效期";

            //回报信息
            if (promostylediscount == 0)
                strOut += "减免金额";
            else if (promostylediscount == 1)
                strOut += "送点券";
            else if (promostylediscount == 2)
                strOut += "送赠品";
            else if (promostylediscount == 3)
                strOut += "打折";
            else if (promostylediscount == 4)
                strOut += "特价";
            else if (promostylediscount == 5)
                strOut += "捆绑销售";
            return strOut;
        }
        // 摘要:
        //     查询检查
        public static bool IsMatched(Dictionary<string, object> param, PromoContext context)
        {
            // The pager is initialised before its rule data is read; null rule data means the rule
            // does not apply.
            PromoTypeExecuteBasePager promoDetailsExec = PromoDetailsPageAction(context, param);
            promoDetailsExec.Initlieze();
            Dictionary<string, object> selectedData = promoDetailsExec.GetRuleData();
            if (selectedData == null)
            {
                return false;
            }

            List<Dictionary<string, object>> details = null;
            // details is preferred over ptypelist; a value of another type becomes null through as
            // and, like an empty list, yields false.
            if (selectedData.ContainsKey("details"))
            {
                details = selectedData["details"] as List<Dictionary<string, object>>;
            }
            else if (selectedData.ContainsKey("ptypelist"))
            {
                details = selectedData["ptypelist"] as List<Dictionary<string, object>>;
            }
            else
            {
                return false;
            }
            
            if (null == details || details.Count == 0)
            {
                return false;
            }

            bool isChecked = false;
            // An entry without a flag key matches at once; otherwise the first non-empty flag
            // matches, e.g. [{flag:""},{flag:"x"}] gives true and [{flag:""}] gives false. A null
            // flag value throws on ToString.
            foreach (Dictionary<string, object> data in details)
            {
                if (data.ContainsKey("flag"))
                {
                    if (!string.IsNullOrEmpty(data["flag"].ToString()))
                    {
                        isChecked = true;
                        break;
                    }
                }
                else
                {
                    return true;
                }
            }
            return isChecked;
        }

        /// <summary>
        /// dtOut copies only column names, so its columns take the default string type and copied
        /// values are stored in their string form.
        /// </summary>
        public static DataTable GetMatchedPromoList(Dictionary<string, object> filterParams, DataTable ruleDt, Form targetParentForm, Form owningForm)
        {
            DataTable dtOut = new DataTable();
            // A copy of filterParams, so the caller's dictionary is not changed when promoid is
            // overwritten for each rule row.
            Dictionary<string, object> temParams = new Dictionary<string, object>(filterParams);
            foreach (DataColumn col in ruleDt.Columns)
            {
                dtOut.Columns.Add(col.ColumnName);
            }

            foreach (DataRow row in ruleDt.Rows)
            {
                temParams["promoid"] = row["id"];
                PromoContext promoP = GetPromoContextFromTableRow(row, targetParentForm, owningForm);

                if (PromoHelper.IsMatched(temParams, promoP))
                {
                    DataRow newRow = dtOut.NewRow();
                    foreach (DataColumn col in row.Table.Columns)
                    {
                        newRow[col.ColumnName] = row[col.ColumnName];
                    }
                    dtOut.Rows.Add(newRow);
                }
                // The context's TargetForm is closed after every rule, whether it matched or not.
                promoP.TargetForm.Close();
            }
            return dtOut;
        }

        public static PromoContext GetPromoContextFromTableRow(DataRow row, Form targetParentForm, Form owningForm)
        {
            // A null row yields a null context before any column is read.
            if (row == null)
                return null;
            // Each code is parsed with TryParse, so an unparsable value leaves 0, e.g.
            // promostyleptype "x" is read as 0; a missing column throws.
            int promoid;
            int.TryParse(row["id"].ToString(), out promoid);
            int promostyleptype = 0;
            int.TryParse(row["promostyleptype"].ToString(), out promostyleptype);
            int promostylediscount = 0;
            int.TryParse(row["promostylediscount"].ToString(), out promostylediscount);
            int reachCondition = 0;
            int.TryParse(row["ReachCondition"].ToString(), out reachCondition);
            int calState = 0;
            int.TryParse(row["calculatestyle"].ToString(), out calState);
            // The rule's type comes from the two style codes via GetPromoType, and both forms are
            // passed through unchanged.
            return new PromoContext() { PromoIndexID = promoid,
                                        PromoType = PromoHelper.GetPromoType(promostyleptype, promostylediscount),
                                        ReachCondition = reachCondition,
                                        CalculateStyle = calState,
                                        TagetParentForm = targetParentForm,
                                        OwningForm = owningForm
            };
        }

        public static Dictionary<string, object> GetPromoPageParams(RetailForm form)
        {
            // Gift rows are skipped. The first pass merges rows by pid, summing qty and total,
            // e.g. rows with qty 2 and total 20 and with qty 1 and total 10 become one item with
            // qty 3 and totalmoney 30; totalqty and totalmoney sum every non-gift row.
            IList<Dictionary<string, object>> dataList = StringHelper.ConvertDGVData2List(form.dgvMain);
            Dictionary<string, object> pageParams = new Dictionary<string, object>();
            List<Dictionary<string, object>> details = new List<Dictionary<string, object>>();
            bool isContains = false;
            decimal totalMoney = 0;
            decimal totalqty = 0;
            foreach (Dictionary<string, object> row in dataList)
            {
                // A null isgift counts as not a gift.
                if ((row["isgift"] ?? string.Empty).ToString() == "1")
                    continue;
                isContains = false;
                foreach (Dictionary<string, object> item in details)
                {
                    if (item["ptypeid"].ToString() == row["pid"].ToString())
                    {
                        item["qty"] = Convert.ToDecimal(item["qty"]) + Convert.ToDecimal(row["qty"]);
                        item["totalmoney"] = Convert.ToDecimal(item["totalmoney"]) + Convert.ToDecimal(row["total"]);
                        isContains = true;
                        break;
                    }
                }
                if (!isContains)
                {
                    //同类商品可能需要合并
                    Dictionary<string, object> item = new Dictionary<string, object>();
                    item["ptypeid"] = row["pid"];
                    item["usercode"] = row["usercode"];
                    item["fullname"] = row["fullname"];
                    item["totalmoney"] = row["total"];
                    item["qty"] = row["qty"];
                    details.Add(item);
                }

                totalqty += Convert.ToDecimal(row["qty"]);
                totalMoney += Convert.ToDecimal(row["total"]);
            }

            pageParams["details"] = details;
            pageParams["totalmoney"] = totalMoney;
            pageParams["totalqty"] = totalqty;
            // A new list is assigned here, so the merged list already stored under details is
            // unaffected.
            details = new List<Dictionary<string, object>>();
            foreach (Dictionary<string, object> row in dataList)
            {
                if ((row["isgift"] ?? string.Empty).ToString() == "1")
                    continue;
                // Rows whose validdate is an empty string are left out, but rows whose validdate
                // is null are kept.
                if (row["validdate"] != null && string.IsNullOrEmpty(row["validdate"].ToString()))
                    continue;

                Dictionary<string, object> item = new Dictionary<string, object>();
                item["pid"] = row["pid"];
                item["usercode"] = row["usercode"];
                item["fullname"] = row["fullname"];
                item["validdate"] = row["validdate"];
                details.Add(item);
            }
            pageParams["validdatedetails"] = details;
            return pageParams;
        }
    }
}
