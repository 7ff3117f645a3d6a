using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosModel;
using System.Collections;
using Calmebex.DBUtility;
namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// 销售小票操作
    /// </summary>
    public interface IPosSaleBillService
    {
        /// <summary>
        /// 保存销售小票
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        bool Save(BillIndex bill, PosFlowNoConfigModel flowNoModel);
        /// <summary>
        /// 装载销售小票明细
        /// </summary>
        /// <param name="bill"></param>
        BillIndex LoadBillDetail(string billNumberID, BillIndex bill);
        /// <summary>
        /// 装载销售小票付款方式
        /// </summary>
        /// <param name="bill"></param>
        BillIndex LoadBillAccout(string billNumberID, BillIndex bill);
        /// <summary>
        /// 销售小票集合
        /// </summary>
        /// <param name="draft"></param>
        /// <returns></returns>
        IList<BillIndex> GetBills(int draft);
        /// <summary>
        /// 删除销售小票
        /// </summary>
        /// <param name="posBillNumberID"></param>
        /// <returns></returns>
        bool DeleteBill(int posBillNumberID);
        /// <summary>
        /// 更改销售小票的状态为0完成，1挂单
        /// </summary>
        /// <param name="posBillNumberID"></param>
        void UpdateState(int posBillNumberID);
        /// <summary>
        /// 查询中获取批发单、零售单、提货单的数量金额以及总的数量金额
        /// </summary>
        /// <param name="now"></param>
        /// <returns></returns>
        List<DataTable> GetBillClassItems(DateTime now);
        /// <summary>
        /// 每种单类型的数量  现金单 批发单 提货单
        /// </summary>
        /// <param name="now"></param>
        /// <returns></returns>
        DataTable BilltypeCount(DateTime now);
        /// <summary>
        /// 本日最后一笔销售时间
        /// </summary>
        /// <param name="excludeNow"></param>
        /// <returns></returns>
        DateTime GetMaxBillDate(DateTime excludeNow);

        /// <summary>
        /// 按销售单计算提成
        /// </summary>
        /// <param name="date"></param>
        /// <param name="eid"></param>
        /// <returns></returns>
        DataTable GetBillDetails(DateTime date, int eid);

        /// <summary>
        /// 按销售商品计算提成
        /// </summary>
        /// <param name="date"></param>
        /// <param name="eid"></param>
        /// <returns></returns>
        DataTable GetPtypeSaleDetails(DateTime date, int eid);

        /// <summary>
        /// Date-range form of the per-bill commission query, filtered by both eid and saleeid;
        /// byBillTime defaults to false.
        /// </summary>
        DataTable GetBillDetails(DateTime startDate, DateTime endDate, int eid, int saleeid, bool byBillTime = false);

        /// <summary>
        /// Date-range form of the per-product commission query, further narrowed by product user
        /// code and full name.
        /// </summary>
        DataTable GetPtypeSaleDetails(DateTime startdate, DateTime endDate,
            string usercode, string fullname, int eid, int saleeid, bool byBillTime = false);

        /// <summary>
        /// Returns the number of held bills as a string rather than a number.
        /// </summary>
        string GetHangBillCount();

        /// <summary>
        /// 判读商品是否为简易停售
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        bool IsGoodStop(string pid);
        /// <summary>
        /// 检查商品是否存在
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        bool IsGoodsExists(string pid);
        /// <summary>
        /// Finished bills whose bill time lies in (from, to]: column posbillnumberid.
        /// </summary>
        DataTable GetBillNumbers(DateTime from, DateTime to);
        /// <summary>
        /// The stores of the finished bills of the day: columns kid, fullname.
        /// </summary>
        DataTable GetBillStocks(DateTime day);
        /// <summary>
        /// Like GetBillClassItems(DateTime), over the finished bills whose bill time lies in (start, end].
        /// </summary>
        List<DataTable> GetBillClassItems(DateTime start, DateTime end);
    }
}
