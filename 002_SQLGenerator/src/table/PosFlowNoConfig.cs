/*
 * Appends a CREATE TABLE for PosFlowNoConfig only when a sqlite_master count finds no table of
 * that name, so repeat runs add nothing.
 */
using Calmebex.DBUtility;
using SQLGenerator;
using System;
using System.Linq;
using System.Text;

namespace SQLGenerator.table
{
    /// <summary>
    /// pos流水号配置
    /// </summary>
    public class PosFlowNoConfig : IUpdateTable
    {
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='PosFlowNoConfig'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            // Convert.ToInt32 accepts the count in whatever numeric type the driver boxes it as,
            // such as a 64-bit integer.
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE PosFlowNoConfig  ");
                stringBuilder.Append(" ( ");
                // AUTOINCREMENT makes SQLite hand out ids that keep growing and are not reused
                // after deletes.
                stringBuilder.Append(" id INTEGER PRIMARY KEY AUTOINCREMENT, ");
                stringBuilder.Append(" poscode varchar(200), ");
                stringBuilder.Append(" isdiy int, ");
                stringBuilder.Append(" FlowNoLen int, ");
                stringBuilder.Append(" splitsign varchar(10), ");
                stringBuilder.Append(" FlowNoStartVal int ");
                stringBuilder.Append(" ); ");
            }
        }

    }
}
