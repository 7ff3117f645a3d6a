/*
 * Declares reads of a promotion header row and detail rows for a total amount.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IEnoughSpecialPriceShowService
    {
        DataRow GetPromoIndexData(string promoid);

        DataTable GetPromoDetailData(string promoid, decimal totalmoney);
    }
}
