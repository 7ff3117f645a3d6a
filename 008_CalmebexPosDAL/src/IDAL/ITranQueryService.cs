using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Receipt queries: paging through saved bills and reading bill headers.
    /// </summary>
    public interface ITranQueryService
    {
        /// <summary>
        /// 获取本店铺最后保存的销售单号
        /// </summary>
        /// <param name="eid"></param>
        /// <returns></returns>
        System.Data.DataTable GetLastBillCode(string eid);
        /// <summary>
        /// 上一张销售单
        /// </summary>
        /// <param name="billNumberID"></param>
        /// <param name="eid"></param>
        /// <returns></returns>
        System.Data.DataTable GetPreBillCode(string billNumberID, string eid);
        /// <summary>
        /// 下一张购物单
        /// </summary>
        /// <param name="billNumberID"></param>
        /// <param name="eid"></param>
        /// <returns></returns>
        System.Data.DataTable GetNextBillCode(string billNumberID, string eid);
        /// <summary>
        /// 查询销售单头部信息
        /// </summary>
        /// <param name="queryCode"></param>
        /// <returns></returns>
        BillIndex GetBillIndex(string queryCode);

        /// <summary>
        /// 查询指定柜台销售单头部信息
        /// </summary>
        /// <param name="queryCode"></param>
        /// <returns></returns>
        BillIndex GetBillIndex(string queryCode, string eid);

        /// <summary>
        /// 查看某个商品之前的销售价格
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        BillIndex GetLastBillInfo(string pid);
    }
}
