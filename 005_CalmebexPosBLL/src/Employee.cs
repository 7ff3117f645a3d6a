/*
 * Supplies cashier and salesperson tables for selection lists from the employee service, adding a
 * synthetic "all" row with id 0 to the two list methods.
 */
using System.Data;
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.Sqllit;
using Calmebex.AppUtils;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 收银员逻辑层
    /// </summary>
    public class Employee
    {
        private static IEmployee loginService = AbstractDALFactory<IEmployee>.ChooseFactory();

        /// <summary>
        /// 获取所有收银员
        /// </summary>
        /// <param name="isAllUser"></param>
        /// <returns></returns>
        public DataTable GetAllLoginUser(bool isAllUser)
        {
            DataTable dt = loginService.GetAllUser();
            //加上所有收银员的选项dt
            if (isAllUser && dt != null)
            {
                DataRow dr = dt.NewRow();
                dr["eid"] = 0;
                dr["usercode"] = "所有收银员";
                dr["fullname"] = "所有收银员";
                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// 获取所有业务员
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllSaleEmployee()
        {
            DataTable table = loginService.GetAllSaleEmployee();
            // Unlike GetAllLoginUser, the all-salespeople row is added whenever the table exists.
            if (table != null)
            {
                DataRow row = table.NewRow();
                row["saleeid"] = 0;
                row["saleeusercode"] = "所有业务员";
                row["saleefullname"] = "所有业务员";
                table.Rows.Add(row);
            }
            return table;
        }

        public DataTable GetSaleManWithCondition(string strFilter)
        {
            DataTable dt = loginService.GetSaleManWithCondition(strFilter);
            // Never returns null, so the result can be bound directly.
            if (dt == null) dt = new DataTable();
            return dt;
        }

    }

}
