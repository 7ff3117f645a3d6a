/*
 * Contract for reading the month-end configuration of one given year and month.
 */
using Calmebex.PosModel;
namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// 月结设置
    /// </summary>
    public interface IPosMonthEndConfigService
    {
        PosMonthEndConfig GetPosMonthEndConfig(int year,int month);
    }
}
