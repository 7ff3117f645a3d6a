/*
 * Serializable header of an allot apply bill, whose AllotApplies list holds the PosAllotApplyBill
 * lines. Strings start empty, numbers at 0 and BillDate at DateTime.MinValue, so an unset date
 * must be detected by comparing with MinValue.
 */
using System;
using System.Collections.Generic;

namespace Calmebex.PosModel
{
    //调拨单头
    [Serializable]
    public class PosAllotApplyBillIndex
    {
        public PosAllotApplyBillIndex()
        { }
        #region Model
        public int BillType = 0;
        public string BillCode = string.Empty;
        public DateTime BillDate = DateTime.MinValue;
        public string ApplyEtypeId = string.Empty;
        public string StypeId = string.Empty;
        public string DtypeId = string.Empty;
        public string KtypeId = string.Empty;
        public string InKtypeId = string.Empty;
        public decimal Qty = 0;
        public string Comment = string.Empty;
        public string Explain = string.Empty;
        public int BillState = 0;
        public string CheckE = string.Empty;

        public int IsAutoGenerate = 0;//是否为好单极速补货生成标识
        #endregion Model
        
        /// <summary>
        /// The list is created along with the instance, so lines can be added without a null check.
        /// Nothing in this class keeps the header Qty in step with the lines.
        /// </summary>
        public List<PosAllotApplyBill> AllotApplies = new List<PosAllotApplyBill>();//调拨申请单行
    }
}
