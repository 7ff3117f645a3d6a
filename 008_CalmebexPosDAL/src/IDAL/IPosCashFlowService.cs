/*
 * Declares adding and updating cash flow records, their total and count, and the current record.
 */
using Calmebex.PosModel;
namespace Calmebex.PosDAL.IDAL
{
    public interface IPosCashFlowService
    {
        void AddPosCashFlow(PosCashFlow posCashFlow);
        void UpdatePosCashFlow(PosCashFlow posCashFlow);
        decimal GetPosCashFlowTotal();
        int GetPosCashFlowCount();
        PosCashFlow GetCurrentPosCash();
    }
}
