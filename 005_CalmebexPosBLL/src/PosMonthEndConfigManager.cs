/*
 * Decides which business date a bill falls on when month-end closing is enabled. The decision is
 * based on the closing configuration stored for the bill's year and month.
 */
using System;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;

namespace Calmebex.PosBLL
{
    public static class PosMonthEndConfigManager
    {
        /// <summary>
        /// Resolved once through the DAL factory.
        /// </summary>
        private static IPosMonthEndConfigService Service = AbstractDALFactory<IPosMonthEndConfigService>.ChooseFactory();

        public static PosMonthEndConfig GetPosMonthEndConfig(int year, int month)
        {
            return Service.GetPosMonthEndConfig(year, month);
        }

        /// <summary>
        /// 获取营业日期接口
        /// </summary>
        /// <param name="billDate">单据日期</param>
        /// <param name="isNoneConfig">是否没有月结配置</param>
        /// <returns>返回时间</returns>
        public static DateTime GetBuisnessDate(DateTime billDate, out bool isNoneConfig)
        {
            // The out flag is set to true only when no config row exists.
            isNoneConfig = false;
            // With month-end closing turned off, the bill date is used unchanged.
            if (!PosConfigInfo.EnableMonthEnd)
                return billDate;


            PosMonthEndConfig config = GetPosMonthEndConfig(billDate.Year, billDate.Month);
            if (config == null)
            {
                // No configuration for that month sets the flag and falls back to the current
                // time.
                isNoneConfig = true;
                return DateTime.Now;
            }

            // Once that month's end time has passed, the result is the first of the next month at
            // 00:00:01. For example, a December bill gives the first of January of the following
            // year. Before that, the current time is used, not billDate.
            if (config.endtime < DateTime.Now)
                return new DateTime(billDate.Year, billDate.Month, 1, 0, 0, 1).AddMonths(1); //返回下个月的一号
            
            return DateTime.Now;

        }
    }
}
