/*
 * Declares a payer contract that returns a BalanceResult when asked.
 */
namespace Calmebex.PosUI.Balance
{
    using Calmebex.PosModel;

    public interface IPayer
    {

        BalanceResult GetPayResult();
    }
}
