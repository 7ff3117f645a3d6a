using System.Data;
namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Price lookup for one product, resolved from unit, member card, combination and bid inputs.
    /// </summary>
    public interface IPriceRule
    {
        /// <summary>
        /// Returns a whole DataRow so callers can read whichever price column applies; unitrate is
        /// passed as a string.
        /// </summary>
        DataRow GetRowPrice(string pid, string eid, string vipcard, string unitid, string unitrate, bool IsCombinePrice, string itemid, string iscombined, int bid);

        /// <summary>
        /// 获取标签商品售价
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        decimal GetRowStypePrice(string pid, bool isstypeprice);
        /// <summary>
        /// Retail price of one unit of the goods (0 when that unit has no price).
        /// </summary>
        decimal GetRowStypePrice(string pid, string unitid, bool isstypeprice);
        /// <summary>
        /// Weighing price (RecPrice) of the goods, of one unit when unitid is given (0 when none).
        /// </summary>
        decimal GetRowWeightPrice(string pid, string unitid, bool isstypeprice);
    }
}
