using System.Data;
namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// 电子秤接口配置服务
    /// </summary>
    public interface IElectronicScaleInterfaceConfigService
    {
        /// <summary>
        /// 根据ID获取数据
        /// </summary>
        /// <param name="id">ID</param>
        DataRow GetRowData(int id);
    }
}
