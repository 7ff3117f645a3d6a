/*
 * Event data carrying a date-time selector's value before and after a selection; both are untyped
 * objects that the raiser sets and handlers read.
 */
using System;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 选择器选择日期事件参数
    /// </summary>
    public class DateTimeSelectEventArgs : EventArgs
    {
        #region Public Properties

        private Object _newValue;
        /// <summary>
        /// 修改后的值
        /// </summary>
        public Object NewValue
        {
            set { _newValue = value; }
            get { return _newValue; }

        }


        private Object _oldValue;
        /// <summary>
        /// 修改前的值
        /// </summary>
        public Object OldValue
        {
            set { _oldValue = value; }
            get { return _oldValue; }
        }
        #endregion
    }
}
