/*
 * Declares reads of one promotion header row and its amount-filtered detail rows.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IBuyOverDiscountShowService
    {
        DataRow GetPromoIndexData(string promoid);

        DataTable GetPromoDetailData(string promoid, decimal totalmoney);
    }
}
