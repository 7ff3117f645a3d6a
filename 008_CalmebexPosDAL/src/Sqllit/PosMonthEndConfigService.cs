/*
 * Reads the month-end setting (Year, Month, EndDate, EndTime) for one year and month from
 * PosMonthEndConfig, taking the first matching row and mapping it through ModelHelper.CreateModel
 * on a DBHelper disposed on return.
 */
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using System.Data;

namespace Calmebex.PosDAL.Sqllit
{
    public class PosMonthEndConfigService : IPosMonthEndConfigService
    {
        public PosMonthEndConfig GetPosMonthEndConfig(int year,int month)
        {
            using (DBHelper sqlDBHelper = new DBHelper(Settings.DbConnectionString))
            {
                sqlDBHelper.AddParameter("@Year", year);
                sqlDBHelper.AddParameter("@Month", month);
                DataRow row = sqlDBHelper.ExecuteFirstRowSQL("SELECT Year,Month,EndDate,EndTime FROM PosMonthEndConfig WHERE Year=@Year AND Month=@Month");
                return ModelHelper.CreateModel<PosMonthEndConfig>(row);
            }
        }
    }

}
