/*
 * Fetches the scan-to-pay gateway settings row for one payment type from PayConfigInfo.
 */
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.Enums;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 扫码支付接口配置（PayConfigInfo）
    /// </summary>
    internal class PayConfigInfoService : IPayConfigInfoService
    {
        public DataRow GetPayConfigInfo(PayType payType)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // The enum is stored and compared as its integer value. Returns null when no row
                // has that PayType, and the first row when there are several.
                db.AddParameter("@PayType", (int)payType);
                return db.ExecuteFirstRowSQL("SELECT ID AS id,APPID AS appid,PID AS pid,keyword,PayType AS paytype FROM PayConfigInfo WHERE PayType=@PayType LIMIT 1");
            }
        }
    }
}
