/*
 * Business layer for deposit bills, where goods sold on a bill stay in the store and are picked up
 * later. Most methods forward straight to the data services. The extra work here is: null filters
 * become empty strings, the three quantities go through DigitUtils.ToQty before saving, and header
 * rows are mapped into DepositBillIndex. UpLoad sends each bill not yet uploaded, with its detail
 * lines, to the server one at a time. A bill is marked uploaded only after the server answers
 * true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using LitJson;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 寄存单：销售后把商品寄存在店内，之后分次取货
    /// </summary>
    public static class DepositBillManager
    {
        /// <summary>
        /// Both services come from the factory once, when this static class is first used, and are
        /// then shared by every call.
        /// </summary>
        private static IDepositBillService depositService = AbstractDALFactory<IDepositBillService>.ChooseFactory();
        private static IPosSaleBillService saleBillService = AbstractDALFactory<IPosSaleBillService>.ChooseFactory();

        /// <summary>
        /// 销售单的明细行
        /// </summary>
        public static BillIndex LoadSaleBillDetail(string posBillNumberId, BillIndex bill)
        {
            return saleBillService.LoadBillDetail(posBillNumberId, bill);
        }

        /// <summary>
        /// 销售单某明细行的寄存记录（depositedqty、pickedupqty、pickupqty…），没有寄存时为 null
        /// </summary>
        public static DataRow LoadPickUpBillDetail(int posBillNumberId, int id, int pid, int unitid)
        {
            return depositService.GetPickUpBillDetail(posBillNumberId, id, pid, unitid);
        }

        /// <summary>
        /// 销售明细行（id）的寄存记录，没有寄存时为 null
        /// </summary>
        public static DataRow LoadDepositBillDetail(int id, int pid, int unitid)
        {
            return depositService.GetDepositBillDetail(id, pid, unitid);
        }

        /// <summary>
        /// 销售单中按编号、名称或条码过滤的商品明细
        /// </summary>
        public static DataTable GetSaleGoodsDetail(string posBillNumberId, string filter)
        {
            // A null filter is sent as an empty string, so the service never receives null.
            return depositService.GetSaleGoodsDetail(posBillNumberId, filter ?? string.Empty);
        }

        /// <summary>
        /// 保存寄存或取货
        /// </summary>
        public static bool SaveBill(DepositBillIndex bill)
        {
            foreach (DepositBillDetail detail in bill.details)
            {
                // All three quantities of every line are normalised in place on the caller's
                // object before the bill is saved.
                detail.depositedqty = DigitUtils.ToQty(detail.depositedqty);
                detail.pickedupqty = DigitUtils.ToQty(detail.pickedupqty);
                detail.pickupqty = DigitUtils.ToQty(detail.pickupqty);
            }
            return depositService.SaveBill(bill);
        }

        /// <summary>
        /// 寄存单列表（按寄存时间）：posbillnumberid,billcode,saletime,deposittime,depositperson,bid,eid,kid,posid,sid,depositedqty,pickedupqty
        /// </summary>
        public static DataTable GetDepositBills(DateTime from, DateTime to, string billCode)
        {
            return depositService.GetDepositBills(from, to, billCode ?? string.Empty);
        }

        /// <summary>
        /// 寄存单单头，没有时为 null
        /// </summary>
        public static DepositBillIndex GetDepositBillIndex(int posBillNumberId)
        {
            DataRow row = depositService.GetDepositBillIndex(posBillNumberId);
            // A missing header returns null rather than an empty object.
            return row == null ? null : ToIndex(row);
        }

        private static DepositBillIndex ToIndex(DataRow row)
        {
            DepositBillIndex bill = new DepositBillIndex();
            // Column names must match the service's result exactly. A missing column throws, and a
            // DBNull in an integer column makes Convert.ToInt32 throw.
            bill.PosBillNumberID = Convert.ToInt32(row["PosBillNumberID"]);
            bill.BillCode = row["BillCode"].ToString();
            bill.BID = Convert.ToInt32(row["BID"]);
            bill.EID = Convert.ToInt32(row["EID"]);
            bill.KID = Convert.ToInt32(row["KID"]);
            bill.POSID = Convert.ToInt32(row["POSID"]);
            bill.SID = Convert.ToInt32(row["SID"]);
            bill.SaleTime = ToTime(row["SaleTime"]);
            bill.DepositBillTime = ToTime(row["DepositBillTime"]);
            bill.DepositPerson = row["DepositPerson"].ToString();
            bill.PickUpBillTime = ToTime(row["PickUpBillTime"]);
            bill.PickUpPerson = row["PickUpPerson"].ToString();
            return bill;
        }

        private static DateTime ToTime(object value)
        {
            DateTime time;
            // Null, DBNull and unparseable values all become DateTime.MinValue. Convert.ToString
            // gives an empty string for null and DBNull, and TryParse rejects it.
            return DateTime.TryParse(Convert.ToString(value), out time) ? time : DateTime.MinValue;
        }

        /// <summary>
        /// 把未上传的寄存单（单头及明细）逐张上传到服务器，成功的标为已上传
        /// </summary>
        internal static bool UpLoad(out string message)
        {
            message = string.Empty;
            // With no network the method returns before reading any bill, so nothing is sent or
            // marked.
            if (!NetWork.IsNetWorking)
            {
                message = "网络未连接";
                return false;
            }
            int count = 0;
            foreach (DataRow row in depositService.GetNotUploadedBills().Rows)
            {
                DepositBillIndex bill = ToIndex(row);
                foreach (DataRow line in depositService.GetDepositBillDetails(bill.PosBillNumberID).Rows)
                {
                    DepositBillDetail detail = new DepositBillDetail();
                    // Detail columns are copied onto the DepositBillDetail properties by
                    // StringHelper.ConvertProperties.
                    StringHelper.ConvertProperties<DepositBillDetail>(line, detail);
                    bill.details.Add(detail);
                }
                JsonData param = new JsonData();
                param["database"] = MasterFormManager.DataBase;
                param["posid"] = MasterFormManager.PosId.ToString();
                // The whole bill, header fields and the details just added, is sent as one JSON
                // string.
                param["billstring"] = JsonMapper.ToJson(bill);
                HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
                {
                    Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosBillSaveService.ajax/SaveDepositBill", MasterFormManager.ServiceUrl),
                    MethodParams = param,
                    Timeout = 30 * 1000
                });
                bool ok;
                // Quotes are stripped first, so a JSON string body "true" parses the same as a
                // bare true. A transport failure, a body that is not a boolean, or false all count
                // as failure.
                if (!result.Status || !bool.TryParse((result.Value ?? string.Empty).Replace("\"", ""), out ok) || !ok)
                {
                    message = result.Status ? "服务器保存寄存单失败" : result.ErrMsg;
                    Log.ErrorFormat("寄存单【{0}】上传失败：{1}", bill.BillCode, message);
                    // The first failure ends the run. Bills already sent stay marked. This bill
                    // and any after it stay unmarked for the next call, and the count is not
                    // reported.
                    return false;
                }
                // Marking only after the server confirms keeps a failed bill in the not-uploaded
                // list.
                depositService.SetUploaded(bill.PosBillNumberID);
                count++;
            }
            message = string.Format("已上传寄存单{0}张", count);
            return true;
        }
    }
}
