/*
 * Declares per-cashier clearing calls keyed by an int EID: status checks, the clearing id and
 * start time, totals and in and out money since a start time, account amounts, and saving a
 * ClearPosEntity under an id.
 */
using Calmebex.PosModel;
using System.Collections.Generic;
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IClearPosService
    {
        bool IsFinishOutMoney();
        ClearPosEntity GetClearPosData(int EID);
        List<ClearPosEntity> GetClearPosData(Dictionary<string, string> queryParameter);
        List<BillAccout> GetAccountMoney(int eid, string startTime);
        bool IsClearOver(int EID);

        string GetClearID(int EID);

        string GetClearStartTime(int EID);

        DataRow GetTotalMoney(int EID, string starttime);

        decimal GetInMoney(int EID, string starttime);

        decimal GetOutMoney(int EID, string starttime);

        bool SavePosClearInfo(ClearPosEntity data,string id);
    }
}
