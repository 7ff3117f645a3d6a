/*
 * Pass-through business layer for the spend-and-reduce promotion. It reads the plan header row and
 * a product's record from a service picked by the DAL factory, and returns the product row as a
 * key-value dictionary.
 */
using System.Collections.Generic;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using System.Data;
using Calmebex.AppUtils;

namespace Calmebex.PosBLL
{
    public class EnoughMinusTotalShowManager
    {
        /// <summary>
        /// Resolved once through the DAL factory when the class is first used.
        /// </summary>
        private static IEnoughMinusTotalShowService Service = AbstractDALFactory<IEnoughMinusTotalShowService>.ChooseFactory();


        /// <summary>
        /// 获取满减促销方案
        /// </summary>
        /// <param name="promoid">促销方案ID</param>
        /// <returns>促销方案行数据</returns>
        public static DataRow GetPromoIndexData(string promoid)
        {
            return Service.GetPromoIndexData(promoid);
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
