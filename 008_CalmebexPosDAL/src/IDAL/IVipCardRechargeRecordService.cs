using Calmebex.PosModel;
using System;
using System.Collections.Generic;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// 会员卡充值记录数据挖掘类
    /// </summary>
    public interface IVipCardRechargeRecordService
    {
        /// <summary>
        /// Returns whether the top-up record was saved.
        /// </summary>
        bool Add(VipCardRechargeRecord record);

        /// <summary>
        /// Top-up records for one eid whose time lies between startTime and endTime.
        /// </summary>
        List<VipCardRechargeRecord> Query(int eid, DateTime startTime, DateTime endTime);
        /// <summary>
        /// 查询指定会员卡某日的提现金额
        /// </summary>
        /// <param name="startTime"></param>
        /// <returns></returns>
        decimal getVipCardCheckOutMoney(int eid, DateTime startTime);
        /// <summary>
        /// 区指定会员卡某日的充值金额
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        decimal getVipCardPerMoney(int eid, DateTime startTime);
  
    }
}
