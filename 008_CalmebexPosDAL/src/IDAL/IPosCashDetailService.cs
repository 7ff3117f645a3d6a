/*
 * Declares adding a cash detail record, summing all details, and querying details by a string
 * parameter map.
 */
using Calmebex.PosModel;
using System.Collections.Generic;
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IPosCashDetailService
    {
        void AddPosCashDetail(PosCashDetail posCashDetail);
        decimal GetPosCashDetailSumTotal();
        DataTable GetCashDetail(Dictionary<string, string> parm);
    }
}
