/*
 * Serves promotion lookups for the POS, mostly passing dictionaries and promotion ids straight to
 * a promotion service obtained from the factory. `GetPromoRest` additionally rounds the quantity
 * and discount entries of each result dictionary, and `GetPtypeUserCode` reduces the returned row
 * to the text of its first column.
 */
using System.Collections.Generic;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using System.Data;
using System.Collections;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 促销
    /// </summary>
    public class PromoManager
    {
        /// <summary>
        /// A single static service instance from the factory, shared by every lookup.
        /// </summary>
        private static IPromoService promoService = AbstractDALFactory<IPromoService>.ChooseFactory();

        /// <summary>
        /// 获取买赠促销信息
        /// </summary>
        /// <param name="promoid"></param>
        /// <returns></returns>
        public static Dictionary<string, object> GetPromoPtypeQty(string promoid)
        {
            return promoService.GetPromoPtypeQty(promoid);
        }

        /// <summary>
        /// 促销单据抬头抬头表
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static DataTable GetPromoList(Dictionary<string, object> dic)
        {
            return promoService.GetPromoList(dic);
        }
        
        /// <summary>
        /// 获取满减阶梯明细表
        /// </summary>
        /// <param name="ptype"></param>
        /// <param name="promoid"></param>
        /// <returns></returns>
        public static IList GetPromoRestWithInDate(Dictionary<string, object> ptype, string promoid)
        {
            return promoService.GetPromoRestWithInDate(ptype, promoid);
        }

        /// <summary>
        /// 按方式和金额获取满足的到的最大优惠
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="promoid"></param>
        /// <returns></returns>
        public static IList GetPromoRest(Dictionary<string, object> obj, string promoid)
        {
            IList List = promoService.GetPromoRest(obj, promoid);
            // A null result is passed back unchanged.
            if (List == null) return List;
            // Each list element is cast to `Dictionary<string, object>`; the keys are checked one
            // by one, so a missing key is simply skipped rather than added.
            foreach (Dictionary<string, object> dic in List)
            {
                if(dic.ContainsKey("totalqty"))
                dic["totalqty"] = DigitUtils.ToQty(dic["totalqty"]);
                if(dic.ContainsKey("buyqty"))
                dic["buyqty"] = DigitUtils.ToQty(dic["buyqty"]);
                if(dic.ContainsKey("qty"))
                dic["qty"] = DigitUtils.ToQty(dic["qty"]);
                if(dic.ContainsKey("calqty"))
                dic["calqty"] = DigitUtils.ToQty(dic["calqty"]);
                if(dic.ContainsKey("othertotal"))
                dic["othertotal"] = dic["othertotal"];
                if(dic.ContainsKey("discount"))
                dic["discount"] = DigitUtils.ToDiscount(dic["discount"]);
            }
            return List;
        }

        /// <summary>
        /// 获取挑选商品表的属性
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <returns></returns>
        public static DataRow GetSelGifInfo(string ptypeid)
        {
            DataRow dr = promoService.GetSelGifInfo(ptypeid);
            return dr;

        }
        /// <summary>
        /// 获取商品货号
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <returns></returns>
        public static string GetPtypeUserCode(string ptypeid)
        {
            DataRow dr = promoService.GetPtypeUserCode(ptypeid);
            // A missing row becomes an empty string, so callers never receive null from this
            // method.
            if (dr == null) return string.Empty;
            // Only the first column of the row is used, converted with `ToString`.
            return dr[0].ToString();
        }
    }
}
