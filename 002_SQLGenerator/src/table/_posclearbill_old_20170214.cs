/*
 * Appends a DROP TABLE for the table that shares this class's name when SQLite's catalog lists it.
 * The statement is queued only while that table still exists.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
namespace SQLGenerator.table
{
    public class _posclearbill_old_20170214 : IUpdateTable
    {

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {

            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='_posclearbill_old_20170214'  ";
            System.Data.DataTable ptypeTable = db.ExecuteSQL(sql);
            if (Convert.ToInt32(ptypeTable.Rows[0]["tableexists"]) >0)
            {
                stringBuilder.Append(" DROP TABLE _posclearbill_old_20170214;  ");
            }


        }
    }
}
