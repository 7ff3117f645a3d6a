/*
 * Reads the decimal-digit and number-format setting for each item, with item names lower-cased and
 * all three columns given lower-case aliases.
 */
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 小数位配置（DigitConfiguration）
    /// </summary>
    public class DigitConfigService : IDigitConfigService
    {
        public DataTable GetDigitConfig()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                return db.ExecuteDataTable("SELECT lower(ItemName) AS itemname,DecimalDigit AS decimaldigit,NumberFormat AS numberformat FROM DigitConfiguration");
            }
        }
    }
}
