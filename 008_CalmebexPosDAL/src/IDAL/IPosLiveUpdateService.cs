using Calmebex.DBUtility;
using System;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// POS在线更新
    /// </summary>
    public interface IPosLiveUpdateService
    {
        /// <summary>
        /// 执行系统更新脚本
        /// </summary>
        /// <param name="updateSql"></param>
        bool UpdateSql(string updateSql);
        /// <summary>
        /// 更新版本号
        /// </summary>
        /// <param name="version"></param>
        bool UpdateDBVersion(String version);

        /// <summary>
        /// 获取数据库POS版本号
        /// </summary>
        /// <returns></returns>
        string GetDBPosVersion();

        /// <summary>
        ///获取数据库POS版本号是否带SP的标记
        /// </summary>
        /// <returns></returns>
        string GetDBPosVersionSuffix();

        /// <summary>
        /// GetDBPosLiveUpdate
        /// </summary>
        /// <returns></returns>
        string GetDBPosLiveUpdate();

        /// <summary>
        /// 升级是否成功
        /// </summary>
        /// <param name="newVersion"></param>
        /// <returns></returns>
        bool UpdateDBPosLiveUpdate(string newVersion);

        /// <summary>
        /// 线上更新成功后添加"IsNewUpdate"的版本信息
        /// 用于版本更新的日志记录
        /// </summary>
        void UpdateIsNewUpdate();
        /// <summary>
        /// Writes the internal version number 1 when there is none yet.
        /// </summary>
        void InitPosVerNum();
        /// <summary>
        /// The local internal version number, 0 when there is none.
        /// </summary>
        int GetPosNumber();
    }
}
