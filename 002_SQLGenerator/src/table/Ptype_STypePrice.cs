/*
 * Builds upgrade SQL for Ptype_STypePrice. RecPrice and UnitID are each added only if missing,
 * then index ptypeSy on PID is queued for creation, preceded by a drop when the index already
 * exists.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
namespace SQLGenerator.table
{
    public class Ptype_STypePrice : IUpdateTable
    {
        
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sql = " SELECT * FROM Ptype_STypePrice  LIMIT 0  ";
            System.Data.DataTable ptypeTable = db.ExecuteSQL(sql);
            if (!ptypeTable.Columns.Contains("RecPrice"))
            {
                 stringBuilder.Append(" ALTER TABLE Ptype_STypePrice ADD RecPrice NUMERIC(24,10) DEFAULT(0); ");
            }
            if (!ptypeTable.Columns.Contains("UnitID"))
            {
                stringBuilder.Append("ALTER TABLE Ptype_STypePrice ADD UnitID INT DEFAULT(0);");
            }

            string indexexists = " SELECT count(*) as rows FROM sqlite_master WHERE type='index' AND name='ptypeSy' ";
            // If no row comes back, no index statement is appended at all.
            System.Data.DataRow row = db.ExecuteFirstRowSQL(indexexists);
            if (row != null)
            {
                // An existing ptypeSy is dropped before it is recreated, because CREATE INDEX on a
                // name already in use fails in SQLite.
                if (Convert.ToInt32(row["rows"]) != 0)
                {
                    stringBuilder.Append(" drop index ptypeSy; ");
                    stringBuilder.Append(" CREATE INDEX ptypeSy on PType_STypePrice (PID); ");
                }
                else
                {
                    stringBuilder.Append(" CREATE INDEX ptypeSy on PType_STypePrice (PID); ");
                }

            }


        }
    }
}
