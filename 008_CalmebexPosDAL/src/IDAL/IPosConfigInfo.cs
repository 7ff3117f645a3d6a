using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// This reads this terminal's single configuration row.
    /// </summary>
    public interface IPosConfigInfo
    {
        DataRow GetRowData();
        /// <summary>
        /// The pay-style buttons of the checkout (usercode, fullname, Shortcutkey); custom pay
        /// styles only when their account is set.
        /// </summary>
        DataTable GetPayStyle();
        /// <summary>
        /// Display settings of the sale grid columns (ColumnName, Display).
        /// </summary>
        DataTable GetPosColumnConfig();
    }
}
