/*
 * Declares reads of a promotion's header row and its detail rows.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IGoodsNearOutDateDiscountShowService
    {
        DataRow GetPromoIndexData(string promoid);

        DataTable GetPromoDetailData(string promoid);
    }
}
