/*
 * Thin business layer over the gift-on-threshold promotion service. Plan header and product
 * lookups pass straight through. The detail table has its quantity and amount columns rounded in
 * place before it is returned.
 */
using System.Collections.Generic;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using System.Data;
using Calmebex.AppUtils;

namespace Calmebex.PosBLL
{
    public class EnoughGiftShowManager
    {
        /// <summary>
        /// Resolved once through the DAL factory and shared by every method in the class.
        /// </summary>
        private static IEnoughGiftShowService Service = AbstractDALFactory<IEnoughGiftShowService>.ChooseFactory();


        /// <summary>
        /// 获取满就送促销方案
        /// </summary>
        /// <param name="promoid">促销方案ID</param>
        /// <returns>促销方案行数据</returns>
        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
        }

        /// <summary>
        /// 获取满就送明细的详细信息
        /// </summary>
        /// <param name="promoid">满就送促销方案ID</param>
        /// <returns>明细数据行</returns>
        public static DataTable GetPromoDetailData(string promoid)
        {
            DataTable detailsTable = Service.GetPromoDetailData(promoid);
            // A null table from the service is handed back as null rather than as an empty table.
            if (detailsTable == null)
                return null;

            foreach (DataRow row in detailsTable.Rows)
            {
                // buyqty and qty use quantity rounding and othertotal uses amount rounding. The
                // values are written back into the rows, so the caller receives the same table,
                // already modified.
                row["buyqty"] = DigitUtils.ToQty(row["buyqty"]);
                row["othertotal"] = DigitUtils.ToTotal(row["othertotal"]);
                row["qty"] = DigitUtils.ToQty(row["qty"]);
            }
            return detailsTable;
        }


        /// <summary>
        /// 获取商品资料信息
        /// </summary>
        /// <param name="pid">商品PID</param>
        /// <returns>商品行资料，转成键值对结构返回</returns>
        public static Dictionary<string, object> GetPtypeInfo(string pid)
        {
            DataRow row = Service.GetPtypeInfo(pid);
            return row.ConvertDataRow2Dic();
        }

    }
}
