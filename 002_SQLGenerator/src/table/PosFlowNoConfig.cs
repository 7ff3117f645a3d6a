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
        /// <summary>
        /// Creates the receipt numbering table on the first upgrade only, since CREATE TABLE
        /// without IF NOT EXISTS would fail on a second run.
        /// </summary>
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='PosFlowNoConfig'  ";
            System.Data.DataTable dt = db.ExecuteSQL(sql);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE PosFlowNoConfig  ");
                stringBuilder.Append(" ( ");
                // SQLite keeps the identity(1,1) text as part of the type, so ids are not
                // generated and inserts must supply them.
                stringBuilder.Append(" id int identity(1,1), ");
                stringBuilder.Append(" poscode varchar(200), ");
                stringBuilder.Append(" isdiy int, ");
                stringBuilder.Append(" FlowNoLen int, ");
                stringBuilder.Append(" splitsign int, ");
                stringBuilder.Append(" FlowNoStartVal int ");
                stringBuilder.Append(" ); ");
            }
        }

    }
}
