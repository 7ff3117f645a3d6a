/*
 * Declares reads of one promotion header row and its detail rows.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IBuyOverHandselGifShowService
    {
        DataRow GetPromoIndexData(string promoid);

        DataTable GetPromoDetailData(string promoid);
    }
}
