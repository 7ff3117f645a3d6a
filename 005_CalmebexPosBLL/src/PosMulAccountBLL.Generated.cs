/*
 * Returns the day-end collection table from the data layer, either by date alone or limited to the
 * given bill numbers. Each row's sumtotal is rounded in place through DigitUtils.ToTotal, and a
 * null table is passed on as null.
 */
using System;
using System.Data;
using Calmebex.PosDAL;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosBLL
{
    public class PosMulAccountBLL
    {
        /// <summary>
        /// Created once by the DAL factory and shared by both overloads.
        /// </summary>
        private static IPosMulAccount mulAccount = PosDAL.DALFactory.AbstractDALFactory<IPosMulAccount>.ChooseFactory();

        public static DataTable GetCollectData(DateTime now)
        {
            DataTable dt= mulAccount.GetCollectData(now);
            if (dt == null) return null;
            foreach (DataRow dataRow in dt.Rows)
            {
                dataRow["sumtotal"] = DigitUtils.ToTotal(dataRow["sumtotal"]);
            }
            return dt;
        }

        /// <summary>
        /// 日结：指定单据按单据类型、支付方式的收款汇总（paystyle、billtype、sumtotal）
        /// </summary>
        public static DataTable GetCollectData(DateTime now, System.Collections.Generic.List<int> posbillnumberid)
        {
            DataTable dt = mulAccount.GetCollectData(now, posbillnumberid);
            if (dt == null) return null;
            foreach (DataRow dataRow in dt.Rows)
            {
                dataRow["sumtotal"] = DigitUtils.ToTotal(dataRow["sumtotal"]);
            }
            return dt;
        }
    }
}
