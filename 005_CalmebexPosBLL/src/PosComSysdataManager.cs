/*
 * Reads and saves the till's common system settings through the data-access service chosen by the
 * DAL factory. GetPosComSysdata returns the raw table with prompt money rounded to the amount
 * format. The cached settings in PosComSysdataCache come from this table. GetNormalConfigInfo maps
 * the first row of the settings table onto a typed model for the settings screen, and
 * SaveNormalConfigInfo writes such a model back.
 */
using System;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using System.Data;
using Calmebex.AppUtils;

namespace Calmebex.PosBLL
{
    public class PosComSysdataManager
    {
        internal static IPosComSysdataService posComSysdataService = AbstractDALFactory<IPosComSysdataService>.ChooseFactory();

        public static DataTable GetPosComSysdata()
        {
            DataTable table = posComSysdataService.GetPosComSysdata();
            if (table == null)
                return null;
            // Rounding is done in place on each row of the returned table.
            foreach (DataRow Row in table.Rows)
            {
                Row["promptmoney"] = DigitUtils.ToTotal(Row["promptmoney"]);
            }
            return table;
        }

        public static bool SaveNormalConfigInfo(PosModel.PosComSysSataMD config)
        {
            return posComSysdataService.SaveNormalConfigInfo(config);
        }

        public static PosComSysSataMD GetNormalConfigInfo()
        {
            // When the service returns no table, this default-constructed model is returned as it
            // stands.
            PosModel.PosComSysSataMD config = new PosModel.PosComSysSataMD();
            DataTable dataBase = posComSysdataService.GetNormalConfigInfo();
            if (dataBase != null)
            {
                // Only the first row is read, and a non-null table must have one. Convert.ToInt32
                // on a DBNull cell throws InvalidCastException, so every listed column must hold a
                // value.
                DataRow row = dataBase.Rows[0];
                config.PromptMoney = DigitUtils.ToTotal(row["PromptMoney"]);
                config.MAXHangBillCount = Convert.ToInt32(row["MAXHangBillCount"]);
                config.ForceInOutMoney = Convert.ToInt32(row["ForceInOutMoney"]);
                config.AllowModifyQty = Convert.ToInt32(row["AllowModifyQty"]);
                config.IfLogBill = Convert.ToInt32(row["IfLogBill"]);
                config.IfLogCash = Convert.ToInt32(row["IfLogCash"]);
                config.PromptDelayDays = Convert.ToInt32(row["PromptDelayDays"]);
                config.AllowTransferGoods = Convert.ToInt32(row["AllowTransferGoods"]);
                config.ForceScanCode = Convert.ToInt32(row["ForceScanCode"]);
                config.UseScoreNotScore = Convert.ToInt32(row["UseScoreNotScore"]);
                config.DefaultPrint = Convert.ToInt32(row["DefaultPrint"]);
                config.IfAutoClear = Convert.ToInt32(row["IfAutoClear"]);
                config.InputCardPassword = Convert.ToInt32(row["InputCardPassword"]);
                config.HideDayBalanceTotal = Convert.ToInt32(row["HideDayBalanceTotal"]);
                config.NotShowClearposMoney = Convert.ToInt32(row["NotShowClearposMoney"]);
                // These two flags are stored as integers, and only 1 counts as true.
                config.IsOpenBox = Convert.ToInt32(row["IsOpenBox"]) == 1;
                config.showyuandan = Convert.ToInt32(row["showyuandan"]) == 1;
            }
            return config;
        }

        public static string GetPosID()
        {
            return posComSysdataService.GetPosID(); 
        }

    }
}
