/*
 * Serializable line of an allot apply bill, carrying PtypeId, Qty, KtypeId and InKtypeId. The
 * nullable BaseUnitId, ItemId and IsCombined start at 0 rather than null.
 */
using System;

namespace Calmebex.PosModel
{
    [Serializable]
    public class PosAllotApplyBill
    {
        #region Model
        public decimal BillNumberId = 0;
        public string PtypeId = string.Empty;
        public decimal Qty = 0;
        public int? BaseUnitId = 0;
        public string KtypeId = string.Empty;
        public string InKtypeId = string.Empty;
        public int? ItemId = 0;
        public int? IsCombined = 0;
        public string Comment = string.Empty;
        #endregion Model
    }
}
