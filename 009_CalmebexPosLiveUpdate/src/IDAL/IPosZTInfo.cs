/*
 * Declares the ledger data access that MasterFormManager picks by name. It reads the current
 * ledger, all ledgers and the stored proxy settings, and exposes a column list used to build
 * ledger queries.
 */
using System.Collections.Generic;
using Calmebex.PosLiveUpdate.Model;
using PosZTInfoModel = Calmebex.PosModel.PosZTInfoModel;

namespace Calmebex.PosLiveUpdate.IDAL
{
    public interface IPosZTInfo
    {
        /// <summary>
        /// In PosZTInfo_SqlLite this is a comma-separated column list built from PosZTInfoModel and
        /// placed into the SELECT template.
        /// </summary>
        SqlStringJoin ColumnJoin { get; }

        #region 提供外界获取当前帐套信息和所有帐套信息

        /// <summary>
        /// 获取当前登录的帐套
        /// </summary>
        PosZTInfoModel GetCurrentLedger();

        /// <summary>
        /// 获取所有的帐套
        /// </summary>
        /// <returns></returns>
        List<PosZTInfoModel> GetAllLedger();

        #endregion
        /// <summary>
        /// 读取代理设置
        /// </summary>
        /// <returns></returns>
        ProxyModel GetProxyConfig();
    }
}
