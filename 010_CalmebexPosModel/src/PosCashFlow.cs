/*
 * Pairs a flow date, kept as an unparsed string, with a decimal cash total; both are plain get/set
 * properties.
 */
using System;

namespace Calmebex.PosModel
{
    [Serializable]
    public class PosCashFlow
    {
        private string flowdate;
        /// <summary>
        /// Starts at 0 until a caller sets it.
        /// </summary>
        private decimal cashtotal;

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
        public decimal CashTotal
        {
            get
            {
                return cashtotal;
            }
            set
            {
                cashtotal = value;
            }
        }
    }
}
