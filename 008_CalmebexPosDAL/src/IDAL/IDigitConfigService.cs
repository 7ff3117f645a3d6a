/*
 * Declares one read returning the digit configuration as a DataTable.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IDigitConfigService
    {
        DataTable GetDigitConfig();
    }
}
