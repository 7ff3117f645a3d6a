/*
 * Declares one read returning the configuration row for a given PayType.
 */
using Calmebex.Enums;
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface IPayConfigInfoService
    {
        DataRow GetPayConfigInfo(PayType payType);
    }
}
