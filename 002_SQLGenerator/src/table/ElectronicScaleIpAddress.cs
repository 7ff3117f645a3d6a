/*
 * Adds the ElectronicScaleIpAddress table when sqlite_master reports it missing, using the same
 * count-then-create pattern as the other table steps. An existing table is left as it is, even if
 * its columns differ.
 */
using Calmebex.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    /// <summary>
    /// 电子秤对应的IP表
    /// </summary>
    public class ElectronicScaleIpAddress : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='ElectronicScaleIpAddress'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE ElectronicScaleIpAddress  ");
                stringBuilder.Append(" ( ");
                // No primary key is declared, so rows with duplicate interfaceid values are
                // allowed.
                stringBuilder.Append(" interfaceid int, ");
                stringBuilder.Append(" ipaddress varchar(16), ");
                stringBuilder.Append(" Comment   varchar(256) ");
                stringBuilder.Append(" ); ");
            }
        }
    }
}
