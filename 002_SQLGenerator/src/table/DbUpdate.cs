/*
 * Holds four schema steps, one class each, and every step appends SQL to the shared builder.
 * PriceRule reads the column set from an empty query and adds an ALTER TABLE for each missing
 * column. The two electronic scale classes count matching sqlite_master rows and create their
 * table only when the count is 0. PayConfigInfo appends its CREATE TABLE every time and relies on
 * IF NOT EXISTS. Each statement ends in a semicolon, so several can sit in one builder.
 */
using System;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class PriceRule : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            // LIMIT 0 returns no rows but still fills dt.Columns with the table's current column
            // names, which is all the checks below need. The PriceRule table must already exist.
            string sql = "SELECT * FROM PriceRule LIMIT 0";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            #region 增加字段

            // Each check stands alone. A table lacking bid and VBEnable gets exactly two ALTER
            // statements, and a fully updated table gets none, so repeated runs add nothing.
            if (!dt.Columns.Contains("bid"))
            {
                stringBuilder.Append("  ALTER TABLE PriceRule ADD COLUMN bid int; ");
            }

            if (!dt.Columns.Contains("VipEnable"))
            {
                stringBuilder.Append(" ALTER TABLE PriceRule  ADD column VipEnable  int; ");
            }
            if (!dt.Columns.Contains("BtypeEnable"))
            {
                stringBuilder.Append(" ALTER TABLE PriceRule ADD column BtypeEnable int; ");
            }
            if (!dt.Columns.Contains("VBEnable"))
            {
                stringBuilder.Append(" ALTER TABLE PriceRule ADD column VBEnable int; ");
            }
            #endregion
        }

    }
    /// <summary>
    /// 电子称商品价格表
    /// </summary>
    public class ElectronicScalePtype : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='ElectronicScalePtype'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            // count(1) returns exactly one row, so Rows[0] is present. Its value is 1 if the table
            // exists and 0 otherwise.
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE ElectronicScalePtype  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" interfaceid int, ");
                stringBuilder.Append(" pid  int, ");
                stringBuilder.Append(" price  numeric(24,10), ");
                stringBuilder.Append(" PriceType  varchar(50), ");
                stringBuilder.Append(" Comment   varchar(256) ");
                stringBuilder.Append(" ); ");
            }
        }
    }
    /// <summary>
    /// 支付管理
    /// </summary>
    public class PayConfigInfo : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            // IF NOT EXISTS lets this statement run on every pass without failing once the table
            // is present, so no sqlite_master check is needed here.
            stringBuilder.Append("  CREATE TABLE IF NOT EXISTS PayConfigInfo  ");
            stringBuilder.Append(" ( ");
            stringBuilder.Append("   ID		 INT	NOT	  NULL, ");   //店铺ID
            stringBuilder.Append("   PID     varchar(100) NOT NULL, ");//partner
            stringBuilder.Append("   APPID   varchar(100) NOT NULL, ");
            stringBuilder.Append("   keyword varchar(500) NOT NULL, ");
            stringBuilder.Append("   PayType INT  NOT NULL ");   //支付接口id 0=系统默认的支付接口
            stringBuilder.Append(" ); ");
        }
    }

    /// <summary>
    /// 电子秤厂商表
    /// </summary>
    public class ElectronicScaleType : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='ElectronicScaleType'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE ElectronicScaleType  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" TypeID INTEGER PRIMARY KEY AUTOINCREMENT, ");
                stringBuilder.Append(" usercode varchar(25), ");
                stringBuilder.Append(" fullname  varchar(100), ");
                stringBuilder.Append(" comment  varchar(256) ");
                stringBuilder.Append(" ); ");
            }
        }
    }
}
