/*
 * Searches stock rows by a contains match on usercode or fullname, limited to one exact sid, using
 * a DBHelper disposed after the query.
 */
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosModel;
using System.Data;
namespace Calmebex.PosDAL.Sqllit
{
    public class StockService
    {
        public DataTable Get(string code, string sid) {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString)) {
                helper.AddParameter("@code", string.Format("%{0}%",code));
                helper.AddParameter("@sid",sid);
                // The parentheses apply the sid filter to both alternatives; without them, a
                // fullname match from any sid would also be returned.
                var table = helper.ExecuteDataTable(@"select kid,cast(usercode as varchar) as usercode,ktypeid,fullname,stypeid,sid 
                                             from stock
                                             where (cast(usercode as varchar) like cast(@code as varchar) or fullname like @code) and sid =@sid");
                return table;
            }
        }
    }
}
