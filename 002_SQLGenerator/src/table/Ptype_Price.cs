/*
 * Appends an ALTER TABLE that adds recamgstypebuyprice, defaulted to 0, when the zero-row query on
 * Ptype_Price lacks it. SQLite table names ignore case, so PType_Price and Ptype_Price name the
 * same table.
 */
using System;
using System.Linq;
using System.Text;

using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    public class Ptype_Price : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {

            string sqlSqlite = " SELECT * FROM Ptype_Price  LIMIT 0  ";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            if (!dt.Columns.Contains("recamgstypebuyprice"))
            {
                stringBuilder.Append(" ALTER TABLE PType_Price ADD recamgstypebuyprice NUMERIC(24,10) DEFAULT(0); ");
            }
        }
        #endregion
    }
}
