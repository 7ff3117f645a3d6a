/*
 * Contract for looking up the flow-number configuration by POS code.
 */
using Calmebex.PosModel;
namespace Calmebex.PosDAL.IDAL
{
    public interface IPosFlowNoConfigService
    {
        PosFlowNoConfigModel GetFlowNoConfig(string posCode);
    }
}
