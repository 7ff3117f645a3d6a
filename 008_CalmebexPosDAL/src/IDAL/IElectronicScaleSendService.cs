/*
 * Declares reads of scale interface types, a config row by id, filtered product rows, and
 * per-interface-type product and address tables, plus saving an index model.
 */
using System.Data;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    public interface IElectronicScaleSendService
    {
        DataTable GetInterfaceType();
        DataRow GetInterfaceConfigRowData(int id);
        DataTable GetPtypeInfo(string filterStr);
        int SaveElectronicScaleInfo(ElectronicScaleIndexModel model);
        DataTable GetElectronicScalePtypeInfo(int interfaceTypeId);
        DataTable GetElectronicScaleIpAddressInfo(int interfaceTypeId);
    }
}
