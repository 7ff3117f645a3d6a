/*
 * Appends a CREATE TABLE for PosFlowNoPrefix when sqlite_master lists no such table. Each row
 * describes one prefix: its type, length and value, the configuration it belongs to, and an
 * enabled flag.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    public class PosFlowNoPrefix : IUpdateTable
    {

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {

            string sqlSqlite = " select count(1) as tableexists from sqlite_master where type='table' and name='PosFlowNoPrefix'  ";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE PosFlowNoPrefix  ");
                stringBuilder.Append(" ( ");
                // INTEGER PRIMARY KEY makes id an alias of SQLite's rowid, so inserts may leave it
                // out and get the next number.
                stringBuilder.Append(" id INTEGER PRIMARY KEY AUTOINCREMENT, ");

                stringBuilder.Append(" FlowNoConfigID varchar(200), "); //流水单号设置表主键
                stringBuilder.Append(" PrefixCode int, "); //单据ID （抓取 BillCode_Label.BillCode）
                stringBuilder.Append(" PrefixType int, "); //  prefixtype 1为 动态日期；2为 身份；3为 自定义字符 
                stringBuilder.Append(" PrefixLen int, "); // 前缀长度
                stringBuilder.Append(" PrefixVal varchar(20), "); // 前缀值
                stringBuilder.Append(" IsEnabled int "); //是否启用 ConfigFlowNo.IsEnabled

                stringBuilder.Append(" ); ");
            }
        }
    }
}
