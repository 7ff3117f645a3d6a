/*
 * Appends the CREATE TABLE for ElectronicScaleIndex only when sqlite_master reports no table with
 * that exact name. A second run on an upgraded database therefore adds nothing.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    public class ElectronicScaleIndex : IUpdateTable
    {

        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            //SQLite数据库（**pos.db3）
            string sqlSqlite = " select count(1) as tableexists from sqlite_master where type='table' and name='ElectronicScaleIndex'  ";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE ElectronicScaleIndex  ");
                stringBuilder.Append(" ( ");
                // The statement ends in a semicolon so that further statements can follow it in
                // the same builder.
                stringBuilder.Append(" interfaceid int, ");

                stringBuilder.Append(" comment varchar(256), "); //说明 
                // bit is not a SQLite storage class; as a declared type it gives the column
                // NUMERIC affinity.
                stringBuilder.Append(" issend  bit, "); // 是否已经发送 posserver客户端用
                stringBuilder.Append(" createdate datetime, "); //建档时间
                stringBuilder.Append(" lastsenddate datetime, "); //最后一次更新
                stringBuilder.Append(" lastupdate  datetime "); //posserver客户端用
                stringBuilder.Append(" ); ");
            }
        }

        #endregion
    }
}
