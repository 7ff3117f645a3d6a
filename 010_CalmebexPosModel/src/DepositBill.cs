using System;
using System.Collections.Generic;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 寄存 / 取货单表头（对应一张销售小票）
    /// </summary>
    [Serializable]
    public class DepositBillIndex
    {
        /// <summary>
        /// 销售小票的 PosBillNumberID
        /// </summary>
        public int PosBillNumberID { get; set; }
        public string BillCode { get; set; }
        public int BID { get; set; }
        public int EID { get; set; }
        public int KID { get; set; }
        public int POSID { get; set; }
        public int SID { get; set; }
        /// <summary>
        /// 销售时间
        /// </summary>
        public DateTime SaleTime { get; set; }
        /// <summary>
        /// 寄存时间
        /// </summary>
        public DateTime DepositBillTime { get; set; }
        /// <summary>
        /// 寄存人
        /// </summary>
        public string DepositPerson { get; set; }
        /// <summary>
        /// 取货时间
        /// </summary>
        public DateTime PickUpBillTime { get; set; }
        /// <summary>
        /// 取货人
        /// </summary>
        public string PickUpPerson { get; set; }

        private List<DepositBillDetail> _details = new List<DepositBillDetail>();
        /// <summary>
        /// 明细
        /// </summary>
        public List<DepositBillDetail> details
        {
            get { return _details; }
            set { _details = value; }
        }
    }

    /// <summary>
    /// 寄存 / 取货单明细（对应销售小票的一行）
    /// </summary>
    [Serializable]
    public class DepositBillDetail
    {
        /// <summary>
        /// 销售小票明细的 ID
        /// </summary>
        public int PosBillDetailID { get; set; }
        public int PID { get; set; }
        public int UnitID { get; set; }
        public int BaseUnitId { get; set; }
        public decimal UnitRate { get; set; }
        public string UserCode { get; set; }
        public string FullName { get; set; }
        public string BarCode { get; set; }
        public string Standard { get; set; }
        public decimal price { get; set; }
        public decimal total { get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal saleqty { get; set; }
        /// <summary>
        /// 已寄存数量
        /// </summary>
        public decimal depositedqty { get; set; }
        /// <summary>
        /// 已取货数量（含本次）
        /// </summary>
        public decimal pickedupqty { get; set; }
        /// <summary>
        /// 本次取货数量
        /// </summary>
        public decimal pickupqty { get; set; }
        /// <summary>
        /// 本次取货金额
        /// </summary>
        public decimal pickupprice { get; set; }
        /// <summary>
        /// 剩余寄存数量
        /// </summary>
        public decimal remainqty { get; set; }
    }
}
