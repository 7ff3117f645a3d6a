/*
 * Data-access contract for promotions, returning ADO.NET rows, tables, untyped lists or
 * dictionaries; several lookups take a promotion id string, others a goods id string.
 */
using Calmebex.PosModel;
using System.Collections.Generic;
using System.Data;
using System.Collections;
namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// 促销处理层
    /// </summary>
    public interface IPromoService
    {
        Dictionary<string, object> GetPromoPtypeQty(string promoid);
      
        DataTable GetPromoList(Dictionary<string, object> dic);
      
        /// <summary>
        /// 获取促销赠品的数量
        /// </summary>
        /// <param name="obj"></param>
        ///< param name="promoid"></param>
        ///<returns></returns>          
        IList GetPromoRest(Dictionary<string, object> obj, string promoid);
        
        /// <summary>
        /// Both this and GetPtypeUserCode take a goods id string and return a single row.
        /// </summary>
        DataRow GetSelGifInfo(string ptypeid);  

        DataRow GetPtypeUserCode(string ptypeid);

        DataTable GetPromoDetailesById(string promoid);

        /// <summary>
        /// Takes the same argument types as GetPromoRest: a goods dictionary and a promotion id.
        /// </summary>
        IList GetPromoRestWithInDate(Dictionary<string, object> ptype, string promoid); 
    }
}
