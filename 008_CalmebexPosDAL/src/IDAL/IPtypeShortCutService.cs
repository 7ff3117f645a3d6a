/*
 * Contract for reading the goods shortcut-key configuration as a table.
 */
using Calmebex.PosModel;
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IPtypeShortCutService
    {
        DataTable GetPtypeShortCutConfig();

    }
}
