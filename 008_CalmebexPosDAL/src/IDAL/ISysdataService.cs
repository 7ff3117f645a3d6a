/*
 * Contract for querying system data, returned as one untyped table.
 */
using System.Data;
namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// 系统数据查询服务
    /// </summary>
    public interface ISysdataService
    {
        DataTable GetData();
    }
}
