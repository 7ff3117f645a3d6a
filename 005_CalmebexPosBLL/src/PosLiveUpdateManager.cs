/*
 * Static pass-through to the live-update data service. It reads and writes the POS database
 * version, the live-update version, the update flag and the local internal version number. Each
 * method forwards its arguments and returns the service result unchanged. The DAL factory picks
 * the service once, when the class is first used, and every caller shares it.
 */
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosBLL
{
    public static class PosLiveUpdateManager
    {

        private static IPosLiveUpdateService posLiveUpdateService = AbstractDALFactory<IPosLiveUpdateService>.ChooseFactory();

        /// <summary>
        /// 执行sql
        /// </summary>
        /// <param name="updateSql"></param>
        /// <returns></returns>
        public static bool UpdateSql(string updateSql) {

            // The SQL text goes to the service as given, with no checking here; the result is the
            // service's success flag.
            return posLiveUpdateService.UpdateSql(updateSql);
        }

        /// <summary>
        /// 升级Pos数据库版本
        /// </summary>
        /// <returns></returns>
        public static bool UpdateDBVersion(string version) {

            // The version string is passed through unchanged; any format check is left to the
            // service.
            return posLiveUpdateService.UpdateDBVersion(version);
        }
        
        /// <summary>
        /// 获取Pos数据库版本
        /// </summary>
        /// <returns></returns>
        public static string GetDBPosVersion() {

            return posLiveUpdateService.GetDBPosVersion();
        }

        /// <summary>
        /// 获取Pos数据库版本站,号的倒数第二个字符串
        /// </summary>
        public static string GetDBPosVersionSuffix()
        {
            return posLiveUpdateService.GetDBPosVersionSuffix();
        }
        
        /// <summary>
        /// 获取更新的版本号
        /// </summary>
        /// <returns></returns>
        public static string GetDBPosLiveUpdate() {

            return posLiveUpdateService.GetDBPosLiveUpdate();
        }

        /// <summary>
        /// 更新更新的版本号
        /// </summary>
        /// <returns></returns>
        public static bool UpdateDBPosLiveUpdate(string newVersion) {

            // Writes the live-update version that GetDBPosLiveUpdate reads back.
            return posLiveUpdateService.UpdateDBPosLiveUpdate(newVersion);
        }

        /// <summary>
        /// 更新是否更新了的状态
        /// </summary>
        public static void UpdateIsNewUpdate() {
            posLiveUpdateService.UpdateIsNewUpdate();
        }

        /// <summary>
        /// 内部版本号不存在时写入 1（程序启动时调用）
        /// </summary>
        public static void InitPosVerNum()
        {
            posLiveUpdateService.InitPosVerNum();
        }

        /// <summary>
        /// 本地内部版本号
        /// </summary>
        public static int GetPosNumber()
        {
            return posLiveUpdateService.GetPosNumber();
        }
    }
}
