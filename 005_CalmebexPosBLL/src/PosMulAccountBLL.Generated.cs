using System;
using System.Data;
using Calmebex.PosDAL;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosBLL
{
    public class PosMulAccountBLL
    {
        private static IPosMulAccount mulAccount = DALFactory.AbstractDALFactory<IPosMulAccount>.ChooseFactory();

        public static DataTable GetCollectData(DateTime now)
        {
            // A null result from the DAL is passed through as null; otherwise each sumtotal is
            // rounded.
            DataTable dt= mulAccount.GetCollectData(now);
            if (dt == null) return null;
            foreach (DataRow dataRow in dt.Rows)
            {
                dataRow["sumtotal"] = DigitUtils.ToTotal(dataRow["sumtotal"]);
            }
            return dt;
        }
    }
}
