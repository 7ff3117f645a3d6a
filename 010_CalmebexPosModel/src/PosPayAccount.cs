/*
 * Serializable data holder for one payment line of a bill, with no logic of its own; PayStyle is
 * display text such as cash or a wallet name, and Comment holds the scan-payment transaction
 * number.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 单据的一条支付明细（表 PosMulAccount 的一行）
    /// </summary>
    [Serializable]
    public class PosPayAccount
    {
        public int billnumberid { get; set; }
        public int billtype { get; set; }
        public int atypeID { get; set; }
        /// <summary>支付方式（显示文字，如 现金、支付宝、微信）</summary>
        public string PayStyle { get; set; }
        public string PayDate { get; set; }
        public decimal Rate { get; set; }
        public decimal atotal { get; set; }
        public int vipcardID { get; set; }
        /// <summary>备注（扫码支付的交易号）</summary>
        public string Comment { get; set; }
    }
}
