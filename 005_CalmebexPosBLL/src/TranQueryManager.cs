/*
 * Backs transaction lookup on the POS. Lists of bills, either the latest ones or the ones before
 * or after a given bill number id, are fetched from the query service, and the `totalmoney` and
 * `totalinmoney` columns are rounded in place. A single bill is loaded as a header from the query
 * service, and its goods rows and account rows are then added through the sale-bill service.
 * `ChangeBillIndexFormate` then rounds every figure and gives a zero cash account row the change
 * amount.
 */
using System;
using System.Data;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosModel;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 交易查询
    /// </summary>
    public  class TranQueryManager
    {
        /// <summary>
        /// The query service supplies the bill lists and headers.
        /// </summary>
        private static ITranQueryService tranQueryService = AbstractDALFactory<ITranQueryService>.ChooseFactory();
        /// <summary>
        /// The sale-bill service supplies the goods rows and account rows that are attached to a
        /// loaded header.
        /// </summary>
        private static IPosSaleBillService posSaleBillService = AbstractDALFactory<IPosSaleBillService>.ChooseFactory();
        /// <summary>
        /// 获取最后二十行单据
        /// </summary>
        /// <param name="eid">pos机</param>
        /// <returns></returns>
        public static DataTable GetLastBillCode(string eid)
        {
            DataTable dt = tranQueryService.GetLastBillCode(eid);
            if (dt == null)
                return dt;
            // Rows are rewritten in place, so the returned table is the same object the service
            // produced; the named columns must exist or the assignment fails.
            foreach (DataRow dr in dt.Rows)
            {
                dr["totalmoney"] = DigitUtils.ToTotal(dr["totalmoney"]);
                dr["totalinmoney"] = DigitUtils.ToTotal(dr["totalinmoney"]);
            }
            return dt;
        }

        /// <summary>
        /// 获取前20行单据
        /// </summary>
        /// <param name="BillNumberID">End行第一行开单流水</param>
        /// <param name="eid">pos机</param>
        /// <returns></returns>
        public static DataTable GetPreBillCode(string BillNumberID, string eid)
        {
            DataTable dt = tranQueryService.GetPreBillCode(BillNumberID, eid);
            if (dt == null)
                return dt;
            foreach (DataRow dr in dt.Rows)
            {
                // The same rounding as in `GetLastBillCode`, applied to the earlier page.
                dr["totalmoney"] = DigitUtils.ToTotal(dr["totalmoney"]);
                dr["totalinmoney"] = DigitUtils.ToTotal(dr["totalinmoney"]);
            }
            return dt;
        }

        /// <summary>
        /// 获取后20行单据
        /// </summary>
        /// <param name="BillNumberID">End行第一行开单流水</param>
        /// <param name="eid">pos机</param>
        /// <returns></returns>
        public static DataTable GetNextBillCode(string BillNumberID, string eid)
        {
            DataTable dt = tranQueryService.GetNextBillCode(BillNumberID, eid);
            if (dt == null)
                return dt;
            foreach (DataRow dr in dt.Rows)
            {
                // The same rounding, applied to the later page.
                dr["totalmoney"] = DigitUtils.ToTotal(dr["totalmoney"]);
                dr["totalinmoney"] = DigitUtils.ToTotal(dr["totalinmoney"]);
            }
            return dt;
        }

        /// <summary>
        /// 获取交易单据表头信息
        /// </summary>
        /// <param name="queryCode">单据流水号</param>
        /// <returns></returns>
        public static BillIndex GetBillInfo(string queryCode)
        {
            BillIndex billInfo = new BillIndex();
            // The newly constructed `BillIndex` is replaced at once by the service's header.
            billInfo = tranQueryService.GetBillIndex(queryCode);
            string BillIndexID = billInfo.PosBillNumberID.ToString();

            // With no bill id, the header is returned without details or rounding.
            if (String.IsNullOrEmpty(BillIndexID))
                return billInfo;

            // Details and accounts are loaded before formatting so that the rows just loaded are
            // rounded too.
            billInfo = posSaleBillService.LoadBillDetail(BillIndexID, billInfo);
            billInfo = posSaleBillService.LoadBillAccout(BillIndexID, billInfo);
            ChangeBillIndexFormate(billInfo);
            return billInfo;

        }
        /// <summary>
        /// 获取交易单据表头信息 多个InType
        /// </summary>
        /// <param name="queryCode">单据流水号</param>
        /// <returns></returns>
        public static BillIndex GetBillInfo(string queryCode, string eid)
        {
            BillIndex billInfo = new BillIndex();
            // Same flow as the single-argument overload, with the machine id passed to the header
            // lookup.
            billInfo = tranQueryService.GetBillIndex(queryCode,eid);
            string BillIndexID = billInfo.PosBillNumberID.ToString();

            if (String.IsNullOrEmpty(BillIndexID))
                return billInfo;

            billInfo = posSaleBillService.LoadBillDetail(BillIndexID, billInfo);
            billInfo = posSaleBillService.LoadBillAccout(BillIndexID, billInfo);
            ChangeBillIndexFormate(billInfo);
            return billInfo;

        }

        /// <summary>
        /// 获取上一笔表头信息
        /// </summary>
        /// <param name="pid">POS标识</param>
        /// <returns></returns>
        public static BillIndex GetLastBillInfo(string pid)
        {
            BillIndex billInfo = tranQueryService.GetLastBillInfo(pid);
            string BillIndexID = billInfo.PosBillNumberID.ToString();

            // Both an empty id and `"0"` mean no previous bill; that header is returned without
            // loading details or rounding.
            if (String.IsNullOrEmpty(BillIndexID) || BillIndexID == "0")
                return billInfo;

            billInfo = posSaleBillService.LoadBillDetail(BillIndexID, billInfo);
            billInfo = posSaleBillService.LoadBillAccout(BillIndexID, billInfo);
            ChangeBillIndexFormate(billInfo);
            return billInfo;
        }

        /// <summary>
        /// 格式化billindex
        /// </summary>
        /// <param name="bill"></param>
        private static void ChangeBillIndexFormate(BillIndex bill)
        {
            // A null bill is ignored instead of raising an error.
            if (bill == null)
                return;
            bill.TotalQty = DigitUtils.ToQty(bill.TotalQty);
            bill.TotalMoney = DigitUtils.ToTotal(bill.TotalMoney);
            bill.TotalInMoney = DigitUtils.ToTotal(bill.TotalInMoney);
            bill.VipBeforeMoney = DigitUtils.ToTotal(bill.VipBeforeMoney);
            bill.CashMoney = DigitUtils.ToTotal(bill.CashMoney);
            // `ChangeMoney` is rounded here, before the account loop below, so a cash row filled
            // with it gets the rounded value.
            bill.ChangeMoney = DigitUtils.ToTotal(bill.ChangeMoney);
            bill.PreferenceMoney = DigitUtils.ToTotal(bill.PreferenceMoney);
            bill.PreMoney = DigitUtils.ToTotal(bill.PreMoney);
            bill.VipCurrentMoney = DigitUtils.ToTotal(bill.VipCurrentMoney);
            bill.SaveInCzMoney = DigitUtils.ToTotal(bill.SaveInCzMoney);

            // Each goods row is rounded in place using the precision for its kind of field:
            // quantity, discount, price, tax or total.
            foreach (BillDetail detail in bill.details)
            {
                detail.BackQty = DigitUtils.ToQty(detail.BackQty);
                detail.Qty = DigitUtils.ToQty(detail.Qty);
                detail.Discount = DigitUtils.ToDiscount(detail.Discount);
                detail.Price = DigitUtils.ToPrice(detail.Price);
                detail.RetailPrice = DigitUtils.ToPrice(detail.RetailPrice);
                detail.RetailTotal = DigitUtils.ToTotal(detail.RetailTotal);
                detail.Tax = DigitUtils.ToTax(detail.Tax);
                detail.Total = DigitUtils.ToTotal(detail.Total);
            }

            foreach (BillAccout billa in bill.accounts)
            {
                billa.ATotal = DigitUtils.ToTotal(billa.ATotal);
                // A cash row whose total is 0 after rounding is shown as the change amount: with
                // 5.00 change, that cash row's `ATotal` becomes 5.00.
                if (billa.Paystyle == "现金" && billa.ATotal == 0)
                    billa.ATotal = bill.ChangeMoney;
            }
        }
    }
}
