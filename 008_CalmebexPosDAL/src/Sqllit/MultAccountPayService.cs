/*
 * Reads the payment accounts (Ac_Items) used for split-tender settlement, both as a list and as a
 * single name lookup.
 */
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 多账户结算的收款科目（Ac_Items）
    /// </summary>
    internal class MultAccountPayService : IMultAccountPayService
    {
        public DataTable GetAcItemsDataSource()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Sorted by UserCode. IsBank and TypeName come back as stored, with no filtering.
                return db.ExecuteDataTable("SELECT nId,IsBank,FullName,UserCode,Name,PyCode,TypeName FROM Ac_Items ORDER BY UserCode");
            }
        }

        /// <summary>
        /// 科目名称，找不到时为空串
        /// </summary>
        public string GetAtypeName(int atypeid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@atypeid", atypeid);
                DataRow row = db.ExecuteFirstRowSQL("SELECT FullName FROM Ac_Items WHERE nId=@atypeid LIMIT 1");
                // Falls back to an empty string, so callers do not need a null check for an
                // unknown nId.
                return row == null ? string.Empty : row["FullName"].ToString();
            }
        }
    }
}
