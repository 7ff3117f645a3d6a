/*
 * Appends an ALTER TABLE adding Posupdatetime to PosVersionData only when that column is missing;
 * nothing is executed here.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
namespace SQLGenerator.MasterTable
{
    public class PosVersionData : IUpdateMasterTable
    {

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            // LIMIT 0 fetches no rows but still yields the column list that the check below reads.
            string sql = " SELECT * FROM PosVersionData LIMIT 0 ";
            System.Data.DataTable ptypeTable = db.ExecuteSQL(sql);
            if (!ptypeTable.Columns.Contains("Posupdatetime"))
            {
                stringBuilder.Append(" ALTER TABLE PosVersionData ADD Posupdatetime varchar(1000) NULL; ");
            }
        }
    }
}
