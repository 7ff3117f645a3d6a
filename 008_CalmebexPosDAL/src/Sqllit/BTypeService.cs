/*
 * Returns btype rows whose usercode or fullname contains the given code, read through a DBHelper
 * that is disposed once the table is built.
 */
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosModel;
using System.Data;
namespace Calmebex.PosDAL.Sqllit
{
    public class BTypeService
    {
        public DataTable Get(string code) {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString)) {
                // Wrapping in % makes a contains match; a null or empty code becomes "%%", which
                // matches every row with a non-null usercode or fullname.
                helper.AddParameter("@code", string.Format("%{0}%",code));
                var table = helper.ExecuteDataTable(@"select bid,cast(usercode as varchar) as usercode,btypeid,fullname 
                                             from btype
                                             where cast(usercode as varchar) like cast(@code as varchar) or fullname like @code");
                return table;
            }
        }
    }
}
