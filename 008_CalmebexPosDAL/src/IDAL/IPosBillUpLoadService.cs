/*
 * Declares a bill upload cycle: fetch a counted batch, mark states by an id list, count pending
 * records, and read one bill's detail and account rows.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IPosBillUpLoadService
    {
        DataSet GetPosBill(int count);

        void UpdateBillState(string billnumberids);
        
        int GetNeedUpdateCount();

        int GetReleaseMacNeedUpdateCount();//获取释放机子内存需要更新的资料

        DataTable GetPosBillDetail(int billNumberID);

        DataTable GetPosBillMultAccount(int billNumberID);
    }
}
