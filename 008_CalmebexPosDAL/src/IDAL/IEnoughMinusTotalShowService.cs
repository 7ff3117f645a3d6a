/*
 * Declares reads of a promotion header row and one product row by id.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IEnoughMinusTotalShowService
    {
        DataRow GetPromoIndexData(string promoid);

        DataRow GetPtypeInfo(string pid);
    }
}
