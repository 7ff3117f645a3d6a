/*
 * Provides the POS shift-clearing figures by calling a clearing data service obtained from
 * `AbstractDALFactory` and shared by every method. The two `GetClearPosData` overloads read stored
 * clearing entities and round their money fields with `DigitUtils.ToTotal` in place.
 * `GetClearData` builds a new, unsaved summary from the current clear period: it takes drawer in
 * and out amounts, one totals row, per-pay-style account sums and member-card amounts starting at
 * the period's start time. `SetClearData` then marks such an entity as cleared and saves it under
 * the clear id that the service reports for the machine.
 */
using System;
using System.Collections.Generic;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosModel;
using System.Data;

namespace Calmebex.PosBLL
{
    public class ClearPosManager
    {
        /// <summary>
        /// A single static service instance is created once by the factory and used by every method
        /// below.
        /// </summary>
        private static IClearPosService clearPosService = AbstractDALFactory<IClearPosService>.ChooseFactory();

        public static bool IsFinishOutMoney()
        {
            return clearPosService.IsFinishOutMoney();
        }

        /// <summary>
        /// 获取新增加的机器清机数据
        /// </summary>
        /// <param name="EID">pos机</param>
        /// <returns></returns>
        public static ClearPosEntity GetClearPosData(int EID)
        {
            ClearPosEntity model = clearPosService.GetClearPosData(EID);
            // A null result from the service is returned as is, so callers must handle null.
            if (model == null) return model;
            // Each money field is overwritten in place with its rounded value, so the object the
            // service returned is the one changed.
            model.CreditMoney = DigitUtils.ToTotal(model.CreditMoney);
            model.DifferenceMoney = DigitUtils.ToTotal(model.DifferenceMoney);
            model.InMoney = DigitUtils.ToTotal(model.InMoney);
            model.PreferenceMoney = DigitUtils.ToTotal(model.PreferenceMoney);
            model.TotalInMoney = DigitUtils.ToTotal(model.TotalInMoney);
            model.TotalMoney = DigitUtils.ToTotal(model.TotalMoney);
            model.OutMoney = DigitUtils.ToTotal(model.OutMoney);
            return model;
        }

        /// <summary>
        /// 获取新增加的机器清机数据
        /// </summary>
        /// <param name="queryParameter">查询条件</param>
        /// <returns></returns>
        public static  List<ClearPosEntity> GetClearPosData(Dictionary<string, string> queryParameter)
        {
            List<ClearPosEntity> modelList = clearPosService.GetClearPosData(queryParameter);
            // A null list is passed straight back; an empty list skips the loop and comes back
            // empty.
            if (modelList == null) return modelList;
            // Every entity in the list is rounded in place, the same way as in the single-machine
            // overload.
            foreach (ClearPosEntity model in modelList)
            {
                model.CreditMoney = DigitUtils.ToTotal(model.CreditMoney);
                model.DifferenceMoney = DigitUtils.ToTotal(model.DifferenceMoney);
                model.InMoney = DigitUtils.ToTotal(model.InMoney);
                model.PreferenceMoney = DigitUtils.ToTotal(model.PreferenceMoney);
                model.TotalInMoney = DigitUtils.ToTotal(model.TotalInMoney);
                model.TotalMoney = DigitUtils.ToTotal(model.TotalMoney);
                model.OutMoney = DigitUtils.ToTotal(model.OutMoney);
            }
            return modelList;
        }
        /// <summary>
        /// 是否清机完成状态
        /// </summary>
        /// <param name="EID"></param>
        /// <returns></returns>
        public static bool IsClearOver(int EID)
        {
            return clearPosService.IsClearOver(EID);
        }

        /// <summary>
        /// 设置最新清机数据为执行清机状态
        /// </summary>
        /// <param name="EID"></param>
        /// <returns>保存成功返回清机数据，否则返回null</returns>
        public static ClearPosEntity SetClearData(int EID, ClearPosEntity data)
        {
            string ClearID = clearPosService.GetClearID(EID);
            // Without a current clear id there is nothing to save under, so null is returned and
            // `data` is left unchanged.
            if (ClearID == string.Empty) return null;
            // `data` is changed in place before the save, so the caller's object keeps `IsClear =
            // 1` even when the save fails and null is returned.
            data.IsClear = 1;
            bool isSuccess = clearPosService.SavePosClearInfo(data, ClearID);
            if (isSuccess) return data;
            else return null;
        }

        /// <summary>
        /// 获取当前清机明细内容
        /// </summary>
        /// <param name="EID"></param>
        /// <returns></returns>
        public static ClearPosEntity GetClearData(int EID,ref string id)
        {
            // `id` is assigned through `ref` before any other check, so the caller receives the
            // clear id even when a later step returns null.
            id = clearPosService.GetClearID(EID);
            if (id == string.Empty) return null;
            // The start time comes back as a string; it bounds every amount query below and is
            // parsed with `Convert.ToDateTime` for the member-card lookups.
            string starttime = clearPosService.GetClearStartTime(EID);
            if (starttime == string.Empty) return null;

            //入抽屉金额
            decimal InMoney = clearPosService.GetInMoney(EID, starttime);
            //出抽屉金额
            decimal OutMoney = -clearPosService.GetOutMoney(EID, starttime);
            //获取总金额
            DataRow row = clearPosService.GetTotalMoney(EID, starttime);
            // When the service returns no totals row, this and the five figures below all fall
            // back to 0 instead of failing.
            decimal totalmoney = row == null ? 0 : Convert.ToDecimal(row["totalmoney"]);
            decimal preferencemoney = row == null ? 0 : Convert.ToDecimal(row["preferencemoney"]);
            decimal totalinmoney = row == null ? 0 : Convert.ToDecimal(row["totalinmoney"]);
            decimal premoney = row == null ? 0 : Convert.ToDecimal(row["premoney"]);//预收款使用金额
            decimal changemoney = row == null ? 0 : Convert.ToDecimal(row["changemoney"]);//找零金额
            decimal saveinczmoney = row == null ? 0 : Convert.ToDecimal(row["saveinczmoney"]);//会员卡存入金额
            //获取账户明细
            List<BillAccout> accounts = clearPosService.GetAccountMoney(EID,starttime);

            // Both member-card amounts are counted from the same start time as the service queries
            // above.
            decimal vipcardCheckOutMoney=VipCardChargeRecordManager.getVipCardCheckOutMoney(EID,Convert.ToDateTime(starttime));
            decimal vipcardPerMoney = VipCardChargeRecordManager.getVipCardPerMoney(EID, Convert.ToDateTime(starttime));
            ClearPosEntity entity = new ClearPosEntity();
            entity.saveinczmoney = saveinczmoney;
            // Cash starts from the member-card check-out amount, and the cash account rows are
            // added to it in the loop below.
            entity.CashMoney += vipcardCheckOutMoney;
            if (accounts != null)
            {
                foreach (BillAccout item in accounts)
                {
                    // The switch matches the stored pay-style labels exactly; a row with any other
                    // label, or a null label, adds nothing to any field.
                    switch (item.Paystyle)
                    {
                        case "微信":
                            entity.WxpayMoney += item.ATotal;
                            break;
                        case "支付宝":
                            entity.AlipayMoney += item.ATotal;
                            break;
                        case "挂往来":
                            entity.DealBTypeMoney += item.ATotal;
                            break;
                        case "现金":
                            entity.CashMoney += item.ATotal;
                            break;
                        case "银行卡":
                            entity.BankMoney += item.ATotal;
                            break;
                        case "会员卡":
                            entity.VipCardMoney += item.ATotal;
                            break;
                    }
                }
            }

            entity.EID = EID;
            entity.Usercode = UserInfo.UserCode;
            entity.Employee = UserInfo.FullName;
            entity.StartTime = starttime;
            // Prepaid usage combines the totals row's value with the member-card prepaid amount.
            entity.PreMoney = premoney + vipcardPerMoney;
            // The period ends at the moment of this call, written as `yyyy-MM-dd HH:mm:ss` like
            // the start time string.
            entity.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            entity.PosNumber = PosConfigInfo.UserCode;
            entity.PosFullName = PosConfigInfo.FullName;
            entity.InMoney = DigitUtils.ToTotal(InMoney);
            entity.OutMoney = DigitUtils.ToTotal(OutMoney);
            entity.TotalMoney = DigitUtils.ToTotal(totalmoney);
            entity.PreferenceMoney = DigitUtils.ToTotal(preferencemoney);
            entity.TotalInMoney = DigitUtils.ToTotal(totalinmoney);
            // The difference uses the unrounded `InMoney` and `OutMoney` together with
            // `CashMoney`, and is rounded only once at the end.
            entity.DifferenceMoney = DigitUtils.ToTotal(InMoney + entity.CashMoney - OutMoney);
            //总应收减去预收款（解释  总应收已经包含预收款抵用金额，而清机页面现金已经减去）
            entity.TotalInMoney = entity.TotalInMoney - premoney;
            // After prepaid usage is taken off, the member-card check-out amount is added back:
            // 1000 total received, 200 prepaid and 50 check-out give 850.
            entity.TotalInMoney = entity.TotalInMoney + vipcardCheckOutMoney;
            entity.ChangeMoney = changemoney;

            return entity;
        }
    }
}
