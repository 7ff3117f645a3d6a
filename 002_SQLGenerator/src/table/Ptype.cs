/*
 * Extends the ptype table with ten columns when they are missing: prices, flags, scale settings,
 * names and a type. One LIMIT 0 query supplies the column list, and each name is checked against
 * it. An ALTER is appended only for absent names, so a table with all ten present gets nothing.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    public class Ptype : IUpdateTable
    {

        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {

            string sqlSqlite = " SELECT * FROM ptype  LIMIT 0  ";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            bool existis = dt.Columns.Contains("recprice");
            if (!existis)
            {
                // None of these columns has a default, so rows that exist when a column is added
                // hold null in it.
                stringBuilder.Append(" ALTER table ptype add COLUMN recprice numeric(24,10); ");
            }

            existis = dt.Columns.Contains("ifusegoodsnum");
            if (!existis)
            {
                // bit is not a SQLite storage class; as a declared type it gives NUMERIC affinity.
                stringBuilder.Append(" ALTER table ptype add COLUMN ifusegoodsnum bit; ");
            }

            existis = dt.Columns.Contains("ifserial");
            if (!existis)
            {
                stringBuilder.Append(" ALTER table ptype add COLUMN ifserial bit; ");
            }

            existis = dt.Columns.Contains("isscaleweight");
            if (!existis)
            {
                // The COLUMN keyword is optional in SQLite, so both spellings of ALTER used here
                // behave alike.
                stringBuilder.Append(" alter table ptype add  isscaleweight bit;");
            }

            existis = dt.Columns.Contains("scaleweighttype");
            if (!existis)
            {
                stringBuilder.Append(" alter table ptype add  scaleweighttype int;");
            }

            existis = dt.Columns.Contains("fullname");
            if (!existis)
            {
                stringBuilder.Append(" alter table ptype add  fullname varchar(100);");
            }

            existis = dt.Columns.Contains("iscombinationproduct");
            if (!existis)
            {
                stringBuilder.Append(" alter table ptype add  iscombinationproduct int;");
            }

            existis = dt.Columns.Contains("parentfullname");
            if (!existis)
            {
                stringBuilder.Append(" alter table ptype add  parentfullname varchar(500);");
            }

            existis = dt.Columns.Contains("type");
            if (!existis)
            {
                // In SQLite, varchar(200) sets TEXT affinity, and the length is not enforced.
                stringBuilder.Append(" alter table ptype add  type varchar(200);");
            }

            existis = dt.Columns.Contains("isservice");
            if (!existis)
            {
                stringBuilder.Append(" alter table ptype add  isservice int;");
            }
        }

        #endregion
    }
}
