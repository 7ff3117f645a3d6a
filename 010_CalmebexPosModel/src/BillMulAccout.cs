/*
 * Serializable bill row pairing an ATotal amount with an ATypeID; VipCardID starts at -1, not 0.
 */
using System;

namespace Calmebex.PosModel
{
    [Serializable]
    public class BillMulAccout
    {
        public int BillNumberId = 0;
        public int ATypeID = 0;
        public decimal ATotal = 0;
        public int VipCardID = -1;
        public string Comment = string.Empty;

    }
}
