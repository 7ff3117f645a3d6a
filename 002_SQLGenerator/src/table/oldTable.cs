/*
 * Queues a DROP TABLE for the leftover ptype table named in the query when the SQLite catalog
 * still lists it; otherwise nothing is appended, so a second run adds nothing.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
namespace SQLGenerator.table
{
    class oldTable : IUpdateTable
    {

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {

            string sql = " select count(1) as tableexists from sqlite_master where type='table' and name='_ptype_old_20170512'  ";
            System.Data.DataTable ptypeTable = db.ExecuteSQL(sql);
            if (Convert.ToInt32(ptypeTable.Rows[0]["tableexists"]) >0)
            {
                stringBuilder.Append(" DROP TABLE _ptype_old_20170512;  ");
            }


        }
    }
}
