/*
 * Reads the till configuration: the single PosConfigInfo row, the payment-method buttons shown at
 * checkout, and the column layout for the sales grid.
 */
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// POS机配置（PosConfigInfo 的唯一一行）
    /// </summary>
    internal class PosConfigInfo : IPosConfigInfo
    {
        /// <summary>
        /// 配置行；还没有下载配置时为 null
        /// </summary>
        public DataRow GetRowData()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Returns every column of the first config row, so callers index it by column
                // name.
                return db.ExecuteFirstRowSQL("SELECT * FROM PosConfigInfo LIMIT 1");
            }
        }

        /// <summary>
        /// 结算支付方式按钮；自定义支付没有设置科目时不显示，名称取配置的名称
        /// </summary>
        public DataTable GetPayStyle()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // The subquery with ON 1=1 attaches the one config row to every pay style. Codes
                // 998 and 999 are custom methods: each is shown only when custompay1 or custompay2
                // is above 0, and it takes custompayname1 or custompayname2 when that name is not
                // blank. AND binds tighter than OR, so other codes always pass. With no config
                // row, the c columns are null and both custom methods are hidden.
                return db.ExecuteDataTable(@"SELECT s.usercode,
                                                    CASE WHEN s.usercode='998' AND ifnull(c.custompayname1,'')<>'' THEN c.custompayname1
                                                         WHEN s.usercode='999' AND ifnull(c.custompayname2,'')<>'' THEN c.custompayname2 ELSE s.fullname END AS fullname,
                                                    s.Shortcutkey
                                             FROM PosPayStyle s LEFT JOIN (SELECT * FROM PosConfigInfo LIMIT 1) c ON 1=1
                                             WHERE s.usercode NOT IN ('998','999') OR s.usercode='998' AND ifnull(c.custompay1,0)>0 OR s.usercode='999' AND ifnull(c.custompay2,0)>0
                                             ORDER BY s.sortid");
            }
        }

        public DataTable GetPosColumnConfig()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Display controls visibility and sortid the column order; both are returned as
                // stored.
                return db.ExecuteDataTable("SELECT ColumnName,Display FROM PosColumnConfig ORDER BY sortid");
            }
        }
    }
}
