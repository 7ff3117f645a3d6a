namespace Calmebex.PosLiveUpdate.IDAL
{
    public  interface IPosLiveUpdateService
    {
        /// <summary>
        /// 更新SQL
        /// </summary>
        /// <param name="updateSql"></param>
        /// <returns></returns>
        bool UpdateSql(string updateSql);

        //更新master库
        bool UpdateMasterSql(string updateSql);

        /// <summary>
        /// 更新POS本地版本号
        /// </summary>
        /// <param name="newPosVersion"></param>
        /// <param name="newPosVersionSuffix"></param>
        /// <returns></returns>
        bool UpdateDBVersion(string newPosVersion, string newPosVersionSuffix);

        /// <summary>
        /// 数据库POS版本号
        /// </summary>
        /// <returns></returns>
        string GetDBPosVersion();

        /// <summary>
        /// 数据库POS版本号后缀
        /// </summary>
        /// <returns></returns>
        string GetDBPosVersionSuffix();
        //数据库pos版本号
        int GetDBPosVersionNum();
        /// <summary>
        /// 本地pos版本号
        /// </summary>
        /// <param name="PosVerNum"></param>
        /// <returns></returns>
        bool UpdateLocalPosVerNum(string PosVerNum);
        /// <summary>
        /// 初始化本地POSVER字段
        /// </summary>
        void InitPosVerNum();
    }
}
