/*
 * Handles end-of-day closing records through a data service obtained from the factory. The
 * instance methods pass calls straight to that service. The static checks `GetIsEndOfDay` and
 * `MaxBillIsOfDay` cache their boolean result under a fixed key for 43200 seconds. Each also
 * keeps, in a static field, the date that result was computed for, so a query for any other day
 * goes to the service directly. `GetMaxDayBanalcesDate` caches the last closing date under its own
 * key, with no date check.
 */
using System;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using Calmebex.AppUtils;
using Calmebex.Enums;
using System.Data;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 日结逻辑处理
    /// </summary>
    public class DayBanalcesManager
    {
        /// <summary>
        /// One service instance is shared by the static and the instance methods alike.
        /// </summary>
        private static IDayBanalces dayBanalces = AbstractDALFactory<IDayBanalces>.ChooseFactory();
        /// <summary>
        /// Holds the day whose value the `GetIsEndOfDay` cache entry holds; it is set only when the
        /// cache factory runs.
        /// </summary>
        private static DateTime isEndOfDayCachedFor;
        /// <summary>
        /// Holds the day the `MaxBillIsOfDay` cache entry was computed for, and is kept the same
        /// way as the field above.
        /// </summary>
        private static DateTime maxBillIsOfDayCachedFor;
        /// <summary>
        /// 判断截至某个时间是否进行了日结。
        /// </summary>
        /// <param name="now"></param>
        /// <returns></returns>
        public bool IsEndofDay(DateTime now)
        {
            return dayBanalces.IsEndOfDay(now);

        }
        /// <summary>
        /// 执行日结操作
        /// </summary>
        /// <param name="item"></param>
        public bool InsertEndOfDay(DayBanalcesModel item)
        {
            
            return dayBanalces.InsertEndOfDay(item);
        }
        /// <summary>
        /// 获取上一个日结日期。
        /// </summary>
        /// <param name="excludeTime"></param>
        /// <param name="maxDate"></param>
        /// <returns></returns>
        public int GetLastDateIsOfDay(DateTime excludeTime, ref object maxDate)
        {
            return dayBanalces.GetLastDateIsOfDay(excludeTime, ref maxDate);
        }
        /// <summary>
        /// 是否是日结日期。
        /// </summary>
        /// <param name="time">日期</param>
        /// <returns></returns>
        public static bool GetIsEndOfDay(DateTime time)
        {
            // The result is cached for 43200 seconds (12 hours) under one key and is reused only
            // for the same day; other days are computed directly.
            CacheValueField cache = CacheList.GetCache(CacheKey.DayBanalces_DayBanalcesFunction, DateTime.Now, delegate()
            {
                CacheValueField result = new CacheValueField();
                // The date is recorded at the moment the value is computed, so a later call can
                // tell which day the cached boolean belongs to.
                isEndOfDayCachedFor = time;
                result.Value = new DayBanalcesManager().IsEndofDay(time);
                CacheList.AddCache<bool>(CacheKey.DayBanalces_DayBanalcesFunction, 43200, (bool)result.Value);
                return result;
            });
            // The cache key does not contain the day, so this check is what keeps answers for
            // different days apart. If the value was cached for one day and a later call asks
            // about the next, the service is queried directly and the cache is left as it was.
            if (isEndOfDayCachedFor.Date != time.Date)
                return new DayBanalcesManager().IsEndofDay(time);
            return (bool)cache.Value;
        }
        /// <summary>
        /// 到时间是否需要日结。
        /// 方式是将时间之前的日期和日结的最大日期进行对比方式。
        /// 如果一致则已经日结。反之则未进行日结。
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static bool MaxBillIsOfDay(DateTime time)
        {
            // Any nonzero count from `GetLastDateIsOfDay` counts as closed; the `maxdate` output
            // is not used.
            CacheValueField cache = CacheList.GetCache(CacheKey.DayBanalces_MaxBillIsOfDay, DateTime.Now, delegate()
            {
                CacheValueField result = new CacheValueField();
                object maxdate=null;
                maxBillIsOfDayCachedFor = time;
                result.Value = new DayBanalcesManager().GetLastDateIsOfDay(time,ref maxdate) != 0;
                CacheList.AddCache<bool>(CacheKey.DayBanalces_MaxBillIsOfDay, 43200, (bool)result.Value);
                return result;
            });
            // As in `GetIsEndOfDay`, a different day bypasses the shared cache entry and leaves it
            // unchanged.
            if (maxBillIsOfDayCachedFor.Date != time.Date)
            {
                object freshMaxdate = null;
                return new DayBanalcesManager().GetLastDateIsOfDay(time, ref freshMaxdate) != 0;
            }
            return (bool)cache.Value;

        }
        /// <summary>
        /// 获取当前最近两个日结单操作时间及是否日结、操作人。
        /// </summary>
        /// <returns></returns>
        /// <summary>
        /// 某天的日结时间：已日结取日结记录的时间；未日结时今天为当前时间，以前的日期为当天 23:59:59
        /// </summary>
        public DateTime GetEndOfDateTime(DateTime day)
        {
            DataTable dt = dayBanalces.GetEndofDay(day);
            // A closing record with a non-null `logTime` takes priority over both fallbacks below.
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["logTime"] != DBNull.Value)
                return Convert.ToDateTime(dt.Rows[0]["logTime"]);
            // The current day has no end yet, so the present moment is used.
            if (day.Date == DateTime.Today)
                return DateTime.Now;
            // For a past day with no record, one second is taken off the following midnight, which
            // gives 23:59:59 of that day.
            return day.Date.AddDays(1).AddSeconds(-1);
        }

        /// <summary>
        /// 上一次日结（该日之前最近一天）的日结时间，没有时为 DateTime.MinValue
        /// </summary>
        public DateTime GetLastOfDateTime(DateTime now)
        {
            return dayBanalces.GetLastLogTime(now);
        }

        public DataTable GetDayBanalcesForTwo()
        {
            return dayBanalces.GetDayBanalcesForTwo();
        }
        /// <summary>
        /// 删除最后日结日期
        /// </summary>
        /// <returns>影响行数</returns>
        public int DeleteMaxDayBanalces()
        {
            return dayBanalces.DeleteMaxDayBanalces();
        }
        /// <summary>
        /// 获取最后的日结单据的结束时间
        /// </summary>
        /// <returns></returns>
        public static DateTime GetMaxDayBanalcesDate()
        {
            // Unlike the two checks above, no date is recorded here, so the cached closing date is
            // returned unchanged until the cache entry lapses or is replaced.
            CacheValueField cache = CacheList.GetCache(CacheKey.DayBanalces_GetMaxDayBanalcesDate, DateTime.Now, delegate()
            {
                CacheValueField result = new CacheValueField();
                result.Value = dayBanalces.GetMaxDayBanalcesDate();
                // The service result is cast to `DateTime` when it is stored, so a null or
                // non-date result fails here rather than being cached.
                CacheList.AddCache<DateTime>(CacheKey.DayBanalces_GetMaxDayBanalcesDate, 43200, (DateTime)result.Value);
                return result;
            });
            return (DateTime)cache.Value;
        }
    }
}
