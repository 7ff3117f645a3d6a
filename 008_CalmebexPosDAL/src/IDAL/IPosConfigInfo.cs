using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// This reads this terminal's single configuration row.
    /// </summary>
    public interface IPosConfigInfo
    {
        DataRow GetRowData();
    }
}
