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
        /// <summary>
        /// Seed of today's number of another bill type (e.g. 427), 1 when none yet.
        /// </summary>
        int GetOtherBillCodeSeed(string billType);
        /// <summary>
        /// Moves today's seed of another bill type on by step.
        /// </summary>
        void UpdateOtherBillCodeSeed(string billType, int step);
        /// <summary>
        /// The saved code input type of the sale screen (InputCodeType as int).
        /// </summary>
        int GetBarcodeInputType();
        void SaveBarcodeInputType(int inputType);
        /// <summary>
        /// The weighing scale setting, or null when none is saved.
        /// </summary>
        ElecScaleConfigModel GetElecScaleConfigInfo();
        bool SaveElecScaleConfigInfo(ElecScaleConfigModel model);
        /// <summary>
        /// Deletes the ledger bindings (masterForm.PosZTInfo).
        /// </summary>
        bool DeletePosZTInfo();
    }
}
