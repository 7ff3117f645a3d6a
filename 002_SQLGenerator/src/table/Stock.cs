/*
 * Appends a CREATE TABLE for Stock when the SQLite catalog has no table named Stock or stock. The
 * count it read is logged before the decision.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
namespace SQLGenerator.table
{
    public class Stock : IUpdateTable
    {

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {

            // The literal name comparison is case-sensitive, so both spellings are listed; any
            // nonzero count skips creation.
            string sql = " select count(1) as tableexists from sqlite_master where type='table' and (name='Stock' or name = 'stock')  ";
            System.Data.DataTable ptypeTable = db.ExecuteSQL(sql);
            Calmebex.AppUtils.Logging.Log.Debug("=======Stock=========" + ptypeTable.Rows[0]["tableexists"]);
            // Only a count of zero appends the statement; an existing table is not inspected or
            // altered.
            if (Convert.ToInt32(ptypeTable.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE Stock  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" KTypeID VARCHAR(100), ");
                stringBuilder.Append(" KID   INT, ");
                stringBuilder.Append(" UserCode VARCHAR(100), ");
                stringBuilder.Append(" FullName VARCHAR(100),  ");
                stringBuilder.Append(" STypeID  VARCHAR(100), ");
                stringBuilder.Append(" SID INT ");
                stringBuilder.Append(" ); ");
            }
        }
    }
}
