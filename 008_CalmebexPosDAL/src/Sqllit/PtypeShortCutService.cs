/*
 * Reads the product shortcut configuration: every row and column of POSPtypeShortCutConfig,
 * unfiltered and in no set order, through a DBHelper disposed after the query.
 */
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosModel;
using System.Data;
using Calmebex.PosDAL.IDAL;
using System.Text;

namespace Calmebex.PosDAL.Sqllit
{
    public class PtypeShortCutService : IPtypeShortCutService
    {
        public DataTable GetPtypeShortCutConfig()
        {
            using (DBHelper sqlDBHelper = new DBHelper(Settings.DbConnectionString))
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(" select * from POSPtypeShortCutConfig ");
                return sqlDBHelper.ExecuteDataTable(builder.ToString());
            }
        }
    }
}
