/*
 * Business layer for VIP card recharge records. It adds a record, lists an employee's records in a
 * time range, and returns two money totals since a start time. Every call is forwarded to one
 * IVipCardRechargeRecordService chosen by the DAL factory, without rounding.
 */
using System;
using System.Collections.Generic;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// VIP卡充值记录业务逻辑
    /// </summary>
    public class VipCardChargeRecordManager
    {
        /// <summary>
        /// Resolved once and shared by every method.
        /// </summary>
        private static IVipCardRechargeRecordService Service = AbstractDALFactory<IVipCardRechargeRecordService>.ChooseFactory();
         
        /// <summary>
        /// 添加充值记录，注：操作员名称，充值前后余额，通过存储过程操作
        /// </summary>
        /// <param name="record">实体对象</param>
        public static bool Add(VipCardRechargeRecord record)
        {
            // Returns the service's own success flag.
            return Service.Add(record);
        }


        /// <summary>
        /// 查询一段时间
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public static List<VipCardRechargeRecord> Query(int eid, DateTime? startTime = null, DateTime? endTime = null)
        {
            //判断两个可空日期的空值
            if (startTime == null) startTime = DateTime.MinValue;
            // A missing bound becomes the widest DateTime value, so Query(eid) alone covers every
            // record of that employee.
            if (endTime == null) endTime = DateTime.MaxValue;

            // Both values are set by this point, so reading Value cannot throw.
            return Service.Query(eid, startTime.Value, endTime.Value);
        }

        /// <summary>
        /// vip卡充值余额
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        public static decimal getVipCardCheckOutMoney(int eid, DateTime startTime)
        {
            // Passed through unchanged, with no rounding applied here.
            return Service.getVipCardCheckOutMoney(eid, startTime);
        }


        /// <summary>
        /// vip卡返点金额
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        public static decimal getVipCardPerMoney(int eid, DateTime startTime)
        {
            // Same pass-through as the recharge total, using the same employee and start time.
            return Service.getVipCardPerMoney(eid, startTime);
        }

    }
}
