/*
 * Always appends a CREATE TABLE IF NOT EXISTS for PosSaleEmployee without querying db. Running it
 * against an existing table does nothing.
 */
using System.Linq;
using System.Text;
using Calmebex.DBUtility;

namespace SQLGenerator.table
{
    public class PosSaleEmployee : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            stringBuilder.Append("  CREATE TABLE IF NOT EXISTS PosSaleEmployee  ");
            stringBuilder.Append(" ( ");
            stringBuilder.Append("   EID\t\t INT\t\t NULL, ");
            stringBuilder.Append("   Etypeid  varchar(50) NULL, ");
            stringBuilder.Append("   FullName varchar(50) NULL, ");
            // COLLATE NOCASE makes comparisons on UserCode ignore letter case.
            stringBuilder.Append("   UserCode varchar(50) NULL COLLATE NOCASE ");
            stringBuilder.Append(" ); ");
        }

        #endregion

    }
}
