/*
 * Declares reads of all users, all sales staff, and filtered salesmen.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IEmployee
    {
        DataTable GetAllUser();

        DataTable GetAllSaleEmployee();
        DataTable GetSaleManWithCondition(string strFilter);
    }
}
