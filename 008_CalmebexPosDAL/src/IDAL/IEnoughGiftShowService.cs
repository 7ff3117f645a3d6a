/*
 * Declares reads of a promotion's header and detail rows, and one product row by id.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IEnoughGiftShowService
    {
        DataRow GetPromoIndexData(string promoid);

        DataTable GetPromoDetailData(string promoid);

        DataRow GetPtypeInfo(string pid);
    }
}
