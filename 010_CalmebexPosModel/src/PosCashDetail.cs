/*
 * Holds one cash movement record: a timestamp and a flow date, both kept as strings, a decimal
 * total, two int ids, an int type code and a comment. Properties store and return their fields
 * unchanged, with no validation.
 */
using System;

namespace Calmebex.PosModel
{
    [Serializable]
    public class PosCashDetail
    {
        /// <summary>
        /// Dates are strings, so nothing parses or checks their format here. Sorting or comparing
        /// them depends on the format callers write.
        /// </summary>
        private string datetime;
        private string flowdate;
        /// <summary>
        /// Decimal with no sign check, so both positive and negative amounts are stored as given.
        /// </summary>
        private decimal total;
        private int eid;
        private int operatorid;
        /// <summary>
        /// An int code with no enum, so any value is kept; a new record reads 0 until set.
        /// </summary>
        private int type;
        private string comment;

        public string Datetime
        {
            get
            {
                return datetime;
            }
            set
            {
                datetime = value;
            }
        }
        public string FlowDate
        {
            get
            {
                return flowdate;
            }
            set
            {
                flowdate = value;
            }
        }
        public decimal Total
        {
            get
            {
                return total;
            }
            set
            {
                total = value;
            }
        }
        public int EID
        {
            get
            {
                return eid;
            }
            set
            {
                eid = value;
            }
        }
        public int OperatorID
        {
            get
            {
                return operatorid;
            }
            set
            {
                operatorid = value;
            }

        }
        public int Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
            }
        }
    }
}
