/*
 * Contract for adding, synchronising and clearing old POS sync data.
 */
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    public interface ISyncModelService
    {
        void SysncPosData(SyncModel Model);

        void AddSyncPosData(SyncModel Model);

        void DeleteOldData();

    }
}
