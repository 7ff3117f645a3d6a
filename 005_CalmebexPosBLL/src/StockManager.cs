/*
 * Forwards stock lookups to one shared StockService.
 */
using System.Data;
using Calmebex.PosDAL.Sqllit;

namespace Calmebex.PosBLL
{
    public class StockManager
    {
        static StockService Service = new StockService();

        public static DataTable Get(string code,string sid)
        {
            // A null code is replaced by an empty string; sid passes through unchanged.
            return StockManager.Service.Get(code == null ? string.Empty : code, sid);
        }
    }
}
