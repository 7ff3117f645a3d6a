/*
 * Wraps the data service for buy-over-discount promotions. The plan header lookup is passed
 * through unchanged. GetPromoDetailData rounds each detail row and turns it into a dictionary,
 * then walks the rows from last to first and keeps the first one whose buytotal the sale total
 * reaches. It adds the result to the caller's bill under "details".
 */
using System;
using System.Collections.Generic;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using System.Data;
using Calmebex.AppUtils;

namespace Calmebex.PosBLL
{
    public class BuyOverDiscountShowManager
    {
        /// <summary>
        /// Resolved once through the DAL factory and shared by both methods.
        /// </summary>
        private static IBuyOverDiscountShowService Service = AbstractDALFactory<IBuyOverDiscountShowService>.ChooseFactory();
        /// <summary>
        /// 获取买满折促销方案
        /// </summary>
        /// <param name="promoid">促销方案ID</param>
        /// <returns>促销方案行数据</returns>
        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        /// <summary>
        /// 获取买满折明细的详细信息
        /// </summary>
        /// <param name="promoid">满折促销方案ID</param>
        /// <param name="totalMoney">当前Pos机销售额</param>
        /// <returns>明细数据行</returns>
        public static Dictionary<string, object> GetPromoDetailData(string promoid, Dictionary<string, object> bill, decimal totalMoney)
        {
            DataTable detailsTable = Service.GetPromoDetailData(promoid, totalMoney);
            // If the service returns no table, the bill comes back unchanged and gets no "details"
            // key.
            if (detailsTable == null)
                return bill;

            //浮点数转换与Dictionary转换
            IList<Dictionary<string, object>> details = new List<Dictionary<string, object>>();
            Dictionary<string, object> detailDic;
            foreach (DataRow row in detailsTable.Rows)
            {
                // Rounding is written back into the rows of the returned DataTable, so the table
                // itself is changed before conversion.
                row["buytotal"] = DigitUtils.ToTotal(row["buytotal"]);
                row["othertotal"] = DigitUtils.ToTotal(row["othertotal"]);
                row["discount"] = DigitUtils.ToDiscount(row["discount"]);
                detailDic = row.ConvertDataRow2Dic();
                // These two keys start blank so that every detail dictionary has them.
                detailDic.Add("multiple", ""); //追加两项默认填充数据
                detailDic.Add("othertotalall", "");
                details.Add(detailDic);
            }

            #region 转换为List<<Dictionary<string, object>>格式
            IList<Dictionary<string, object>> resultList = new List<Dictionary<string, object>>(); //最终结果
            
            int rowId = 1;//序号
            // Example: rows with buytotal 100, 200 and 300 and a totalMoney of 250. The row with
            // 300 fails, the row with 200 matches and gets rowid 1, and the loop stops. If no row
            // matches, an empty list is still attached. This yields the largest threshold only
            // when rows arrive in ascending buytotal order.
            for (int i = details.Count - 1; i >= 0; i--)
            {
                Dictionary<string, object> detail = details[i];
                if (totalMoney >= Convert.ToDecimal(detail["buytotal"])) //当前销售额总金额大与等于方案中的购买总金额
                {
                    detail["flag"] = ">=";
                    detail["rowid"] = rowId;
                    resultList.Add(detail);
                    break; //只需要取最大那一次就行了，所以终止循环
                }
            }
            // Dictionary.Add throws ArgumentException if the bill already has "details", so each
            // bill can pass through here only once.
            bill.Add("details", resultList);
            return bill;
            #endregion
        }

    }
}
