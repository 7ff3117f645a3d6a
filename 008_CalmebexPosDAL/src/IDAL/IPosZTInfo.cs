using Calmebex.PosModel;
using System.Collections.Generic;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Counter ledger access: ledger info, counter password, and clearing of old data.
    /// </summary>
    public interface IPosZTInfo
    {
        /// <summary>
        /// 获取当前柜台批次信息
        /// </summary>
        PosZTInfoModel GetCurrentLedger();
        /// <summary>
        /// 获取所有柜台批次信息
        /// </summary>
        /// <returns></returns>
        List<PosZTInfoModel> GetAllLedger();
        /// <summary>
        /// 修改当前柜台的密码
        /// </summary>
        /// <param name="_operator"></param>
        void ModflyPassword(Operator _operator);
        /// <summary>
        /// Checks the password held in the given operator against the stored one for the current
        /// counter.
        /// </summary>
        bool ValidatePassword(Operator _operator);
        /// <summary>
        /// 清除旧数据
        /// </summary>
        /// <param name="BeforeDays">保留最近的天数</param>
        bool DataClear(int BeforeDays);
        /// <summary>
        /// Shared column-joining helper exposed to callers.
        /// </summary>
        SqlStringJoin ColumnJoin { get; }
        /// <summary>
        /// 获取最近的数据清除的时间
        /// </summary>
        /// <returns></returns>
        string GetLastClearTime();
        /// <summary>
        /// Records the clear time that GetLastClearTime reads back.
        /// </summary>
        void WriteLastClearTime();
    }
}
