/*
 * Carries one product serial-number lookup result: type and message fields beside product
 * identity, unit, price and batch data, all public auto-properties with no logic, marked
 * serializable.
 */
#region

using System;

#endregion

namespace Calmebex.PosModel.Selector
{
    /// <summary>
    /// 商品序列化类
    /// </summary>
    [Serializable]
    public class SerialInfo
    {
        public string type { set; get; }
        public string message { set; get; }
        public int pid { set; get; }
        public string serial { set; get; }
        public string fullname { set; get; }
        public string usercode { set; get; }
        public int ifserial { set; get; }
        public string model { set; get; }
        public int itemid { set; get; }
        public string customitemfrom { set; get; }
        public string customitemid { set; get; }
        public string standard { set; get; }
        public string itemname { set; get; }
        public string unitname { set; get; }
        /// <summary>
        /// Money and rate values are decimal, avoiding binary floating-point rounding.
        /// </summary>
        public decimal retailprice { set; get; }
        public decimal price { set; get; }
        public decimal discount { set; get; }
        /// <summary>
        /// Like ifserial, iscombined is an int flag whose meaning this class does not fix.
        /// </summary>
        public int iscombined { set; get; }
        public decimal unitrate { set; get; }
        public int unitid { set; get; }
        public string barcode { set; get; }
        public string name { set; get; }
        /// <summary>
        /// Dates are kept as strings, so nothing here parses or checks them.
        /// </summary>
        public string validdate { set; get; }
        //生产日期
        public string producedate { set; get; }
        //バッチ番号
        public string goodsnumber { set; get; }
        //原价
        public decimal costprice { set; get; }
    }
}
