/*
 * Looks up one electronic scale interface configuration row by its numeric ID in the local
 * database and returns it as a DataRow, or null when nothing matches. Each call opens its own
 * database helper from the configured connection string and releases it before returning.
 */
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using System.Data;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 电子秤接口配置服务
    /// </summary>
    public class ElectronicScaleInterfaceConfigService : IElectronicScaleInterfaceConfigService
    {
        /// <summary>
        /// 根据ID获取数据
        /// </summary>
        /// <param name="id">ID</param>
        public DataRow GetRowData(int id)
        {
            // The using block disposes the helper on every path, including both returns below.
            using (var dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // The integer ID is formatted straight into the query text, so each call builds a
                // new SQL string.
                string sql = $@"SELECT 
                                                            [ID],
                                                            [InterfaceCode],
                                                            [InterfaceName],
                                                            [ElectronicScaleTypeId],
                                                            [EntryCodeFormatId],
                                                            [SendPrice],
                                                            [QtyDigitLenth],
                                                            [MoneyDigitLenth],
                                                            [SendCode],
                                                            [SendName],
                                                            [Comment] 
                                                            FROM ElectronicScaleInterfaceConfig 
                                                            WHERE ID={id}";
                var dt = dbHelper.ExecuteSQL(sql);
                // A null result or an empty table both end in null, so an ID such as 5 with no
                // matching record returns null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first row is returned; any further rows with the same ID are
                    // ignored.
                    return dt.Rows[0];
                }
                return null;
            }
        }
    }
}
