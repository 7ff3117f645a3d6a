/*
 * Reads the till's operators (PosLoginUser) and sales staff (PosSaleEmployee) from the local
 * database. Each method opens its own DBHelper on Settings.DbConnectionString and returns a
 * DataTable sorted by usercode.
 */
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 操作员（PosLoginUser）与营业员（PosSaleEmployee）
    /// </summary>
    internal class Employee : IEmployee
    {
        public DataTable GetAllUser()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                return db.ExecuteDataTable("SELECT eid,usercode,fullname FROM PosLoginUser ORDER BY usercode");
            }
        }

        public DataTable GetAllSaleEmployee()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // The salee-prefixed aliases give these columns names that differ from the eid,
                // usercode and fullname returned by GetAllUser.
                return db.ExecuteDataTable("SELECT eid AS saleeid,usercode AS saleeusercode,fullname AS saleefullname FROM PosSaleEmployee ORDER BY usercode");
            }
        }

        public DataTable GetSaleManWithCondition(string strFilter)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // The filter is wrapped in % so it matches anywhere in the code or name: "12"
                // finds "A120" and "12B". A null or empty strFilter becomes "%%", which matches
                // every row whose usercode or fullname is not null.
                db.AddParameter("@filter", "%" + strFilter + "%");
                return db.ExecuteDataTable("SELECT eid AS saleeid,usercode,fullname FROM PosSaleEmployee WHERE usercode LIKE @filter OR fullname LIKE @filter ORDER BY usercode");
            }
        }
    }
}
