/*
 * Contract for saving and reading back the proxy configuration model.
 */
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    public interface IProxyConfigService
    {
        void Save(ProxyModel config);
        ProxyModel GetProxyConfig();
    }
}
