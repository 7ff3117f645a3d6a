using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// This holds miscellaneous terminal utilities: passwords, currency, bill-number seeds, backup
    /// and restore.
    /// </summary>
    public interface ICommonUtilsService
    {
        string ModifyPassWord(string UserCode, string NewPWord);
        DataRow GetBaseCurrencyInfo();
        DataTable GetItemsInfo(string Type);
        int GetBillCodeSeed(int isDiy, PosFlowNoConfigModel flowNoModel);
        void CarryOverCashTotal();
        bool IsHasCashFlow();
        /// <summary>
        /// 判断是否需要上交款
        /// </summary>
        /// <param name="EID">收银员id</param>
        /// <returns></returns>
        bool IsNeedInMoney(int EID);
        //备份还原数据库
        DataTable GetAllDataBase();
        //副系统判断
        bool IsWebHostSep();

        bool SaveBackUpFile(Dictionary<string, string> data);

        bool RestoreDataBase(Dictionary<string, string> data);

        void DelSqlProcess(string databaseName);

        bool SavePosZTInfo(PosZTInfoModel info);

        bool CheckFisrtTime();

        bool SaveVipCardConfigInfo(VipCardConfigModel model);

        VipCardConfigModel GetVipCardConfigInfo();
    }
}
