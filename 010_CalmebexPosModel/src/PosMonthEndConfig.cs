/*
 * Holds one retail month-end closing record: year, month, closing date, closing time and POS id.
 * Each lowercase property only reads or writes its private backing field, with no validation or
 * conversion.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 零售月结配置
    /// </summary>
    public class PosMonthEndConfig
    {
        private int _year;
        private int _month;
        /// <summary>
        /// The date and the time are two separate DateTime fields. Nothing here checks that they
        /// agree with each other or with year and month.
        /// </summary>
        private DateTime _enddate;
        private DateTime _endtime;
        private int _posid;


        /// <summary>
        /// 月结年份
        /// </summary>
        public int year
        {
            get { return _year; }
            set { _year = value; }
        }

        /// <summary>
        /// 月结月份
        /// </summary>
        public int month
        {
            get { return _month; }
            set { _month = value; }
        }

        /// <summary>
        /// 月结日期
        /// </summary>
        public DateTime enddate
        {
            get { return _enddate; }
            set { _enddate = value; }
        }

        /// <summary>
        /// 月结时间
        /// </summary>
        public DateTime endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }

        /// <summary>
        /// POS编号
        /// </summary>
        public int posid
        {
            get { return _posid; }
            set { _posid = value; }
        }
    }
}
