/*
 * Serializable salesperson record for the selectors; saleeid is a string, not an int.
 */
using System;

namespace Calmebex.PosModel.Selector
{
    /// <summary>
    /// 业务员
    /// </summary>
    [Serializable]
    public class SaleMan
    {
        public string saleeid { set; get; }
        public string fullname { set; get; }
        public string usercode { set; get; }
    }
}
