using Calmebex.PosModel;
using System;
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// This is the contract for day-end closings, which are stored as one row per calendar day.
    /// </summary>
    public interface IDayBanalces
    {
        DataTable GetEndofDay(DateTime now);
        bool IsEndOfDay(DateTime now);
        bool InsertEndOfDay(DayBanalcesModel item);
        int GetLastDateIsOfDay(DateTime excludeTime, ref object maxDate);

        DataTable GetDayBanalcesForTwo();

        int DeleteMaxDayBanalces();

        DateTime GetMaxDayBanalcesDate();
        /// <summary>
        /// The latest closing time (logTime) of a day before the given one, DateTime.MinValue when none.
        /// </summary>
        DateTime GetLastLogTime(DateTime before);
    }
}
