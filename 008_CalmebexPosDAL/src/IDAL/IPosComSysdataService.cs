/*
 * Declares reads of system data and general settings, saving those settings, and the POS id.
 */
using System.Data;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    public interface IPosComSysdataService
    {
        DataTable GetPosComSysdata();

        DataTable GetNormalConfigInfo();

        bool SaveNormalConfigInfo(PosComSysSataMD config);

        string GetPosID();
    }
}
