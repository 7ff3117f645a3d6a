/*
 * Declares reads of the account item list and an account's name by id.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IMultAccountPayService
    {
        DataTable GetAcItemsDataSource();

        string GetAtypeName(int atypeid);
    }
}
