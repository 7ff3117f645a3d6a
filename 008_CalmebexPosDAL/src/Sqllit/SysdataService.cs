/*
 * Reads every Sysdata setting as SubName and SubValue pairs, with SubValue cast to TEXT so numeric
 * values come back as strings.
 */
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 系统账套参数（Sysdata，SubValue 按文本读出）
    /// </summary>
    internal class SysdataService : ISysdataService
    {
        public DataTable GetData()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                return db.ExecuteDataTable("SELECT SubName,CAST(SubValue AS TEXT) AS SubValue FROM Sysdata");
            }
        }
    }
}
