/*
 * Pass-through business layer for the sync table. Uploading a ledger entry, adding a sync row and
 * removing old rows each forward directly to one ISyncModelService chosen by the DAL factory, with
 * no checks or changes here.
 */
using Calmebex.PosModel;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
namespace Calmebex.PosBLL
{
    /// <summary>
    /// 同步 添加同步表数据逻辑接口
    /// </summary>
    public static class SyncModelManager
    {
        /// <summary>
        /// Resolved once when the class is first used and shared by all three methods.
        /// </summary>
        private static ISyncModelService syncModelService = AbstractDALFactory<ISyncModelService>.ChooseFactory();

        #region 流水账单销售
        /// <summary>
        /// 同步上传流水账单 销售方式
        /// </summary>
        /// <param name="Model">同步上传流水账单所需属性</param>
        public static void SysncPosData(SyncModel Model)
        {
            syncModelService.SysncPosData(Model);
        }
        #endregion
        
        #region 添加同步表数据
        /// <summary>
        /// 添加同步表数据
        /// </summary>
        /// <param name="Model">同步上传流水账单所需属性</param>
        public static void AddSyncPosData(SyncModel Model)
        {
            syncModelService.AddSyncPosData(Model);
        }
        #endregion

        #region 删除同步表历史数据
        /// <summary>
        /// 删除同步表历史数据
        /// </summary>
        public static void DeleteOldData()
        {
            syncModelService.DeleteOldData();
        }
        #endregion
    }
}
