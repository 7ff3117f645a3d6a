/*
 * Reads and writes DayBanalces day-closing rows in the local SQLite database, matching days
 * through SQLite date() so the time of day never decides which rows match. Each method opens its
 * own DBHelper on Settings.DbConnectionString and disposes it on return, so no connection or
 * transaction spans two calls. The insert checks for a row of the same day before writing, and the
 * two count methods first look up a past activity day in the sale bill or cash detail tables and
 * then count closing rows on that day, each inside one transaction.
 */
using Calmebex.PosDAL.IDAL;
using System;
using System.Data;
using Calmebex.DBUtility;
using Calmebex.PosModel;
using Calmebex.AppUtils;

namespace Calmebex.PosDAL.Sqllit
{
    internal class DayBanalces : IDayBanalces
    {
        /// <summary>
        /// Column-list template filled per call by string.Format, which returns a new string, so
        /// the field itself never changes.
        /// </summary>
        private string sql = "SELECT {0} FROM DayBanalces";

        /// <summary>
        /// Returns the rows whose OfDay falls on now's calendar day; any moment of a day finds that
        /// day's rows.
        /// </summary>
        public System.Data.DataTable GetEndofDay(DateTime now)
        {
            using (DBHelper sqlDBHelper = new DBHelper(Settings.DbConnectionString))
            {
                string where = string.Format(sql, "id,OfDay,BranchCode,PosID,ETypeid,logTime");
                where += " WHERE date(ofDay) = date(@date) ";
                sqlDBHelper.AddParameter("@date", now);
                return sqlDBHelper.ExecuteDataTable(where);
            }
        }

        public bool IsEndOfDay(DateTime now)
        {
            using (DBHelper sqlDBHelper = new DBHelper(Settings.DbConnectionString))
            {
                string where = string.Format(sql, "count(1) as cnt");
                where += " WHERE date(ofDay) = date(@date) ";
                sqlDBHelper.AddParameter("@date", now);
                DataRow dataRow = sqlDBHelper.ExecuteFirstRowSQL(where);
                if (dataRow == null)
                    return false;

                // True only when exactly one row exists for that day; no row, two or more rows, or
                // a missing result row all give false.
                return Convert.ToInt32(dataRow["cnt"]) == 1;
            }
        }

        /// <summary>
        /// Checks and inserts inside one transaction on one connection; returns true only when a
        /// row was actually inserted.
        /// </summary>
        public bool InsertEndOfDay(DayBanalcesModel item)
        {
            using (DBHelper sqlDBHelper = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    sqlDBHelper.BeginTransaction();
                    string where = string.Format(sql, "count(1) as cnt");
                    where += " WHERE date(ofDay)=date(@date)";
                    sqlDBHelper.AddParameter("@date", item.OfDay);
                    DataRow dataRow = sqlDBHelper.ExecuteFirstRowSQL(where);
                    bool result = false;
                    // Writes only when the check returned a row and that day's count is not
                    // exactly 1, so a day with no row gets one; with a null check result nothing
                    // is written, the transaction still commits and false is returned.
                    if (dataRow != null && Convert.ToInt32(dataRow["cnt"]) != 1)
                    {
                        // OfDay is stored through date(), dropping its time, while logTime keeps
                        // date and time through datetime().
                        string insertSql = @"INSERT INTO DayBanalces(OfDay, BranchCode, PosID, ETypeid, logTime)
                                            Values(date(@OfDay), @BranchCode, @PosID, @ETypeid, datetime(@logTime))";
                        sqlDBHelper.AddParameter("@OfDay", item.OfDay);
                        sqlDBHelper.AddParameter("@BranchCode", item.BranchCode);
                        sqlDBHelper.AddParameter("@PosID", item.PosID);
                        sqlDBHelper.AddParameter("@ETypeid", item.ETypeid);
                        sqlDBHelper.AddParameter("@logTime", item.logTime);
                        result = sqlDBHelper.ExecuteNonQuerySQL(insertSql) > 0;
                    }
                    sqlDBHelper.CommitTransaction();
                    return result;
                }
                catch
                {
                    // Any exception in the check or the insert undoes the transaction and gives
                    // false instead of throwing.
                    sqlDBHelper.RollbackTransaction();
                    return false;
                }
            }
        }

        /// <summary>
        /// Finds the latest day before excludeTime's day that has a sale bill or a cash detail,
        /// sets maxDate to it, and returns how many closing rows that day has; maxDate is set only
        /// when such a day exists, and -1 means no such day or a failure along the way.
        /// </summary>
        public int GetLastDateIsOfDay(DateTime excludeTime, ref object maxDate)
        {
            System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
            sqlBuilder.Append(" SELECT count(1) as cunt");
            sqlBuilder.Append(" FROM dayBanalces d");
            sqlBuilder.Append(" WHERE  date(d.ofday)=date(@lastDate) ");
            using (DBHelper sqlDBHelper = new DBHelper(Settings.DbConnectionString))
            {
                int count = -1;
                try
                {
                    sqlDBHelper.BeginTransaction();
                    System.Text.StringBuilder dateBuilder = new System.Text.StringBuilder();

                    // Each table yields its own latest earlier day, UNION ALL merges the two, the
                    // outer MAX keeps the later one and ifnull turns no activity into an empty
                    // string. Example: last sale bill two days ago and last cash detail yesterday
                    // gives yesterday.
                    dateBuilder.AppendLine("SELECT ifnull(MAx(maxdate),'') as maxdate");
                    dateBuilder.AppendLine("FROM (");
                    dateBuilder.AppendLine(" SELECT Max(date(billtime)) as maxdate FROM possalebillindex b  WHERE  date(billtime)<date(@lastExDate)");
                    dateBuilder.AppendLine("UNION ALL");
                    dateBuilder.AppendLine("  SELECT Max(date(DateTime))  as maxdate FROM posCashDetail   where date(DateTime)<date(@lastExDate) )");

                    sqlDBHelper.AddParameter("@lastExDate", excludeTime);
                    DataRow dataRow = sqlDBHelper.ExecuteFirstRowSQL(dateBuilder.ToString());
                    if (!string.IsNullOrEmpty(dataRow["maxdate"].ToString()))
                    {
                        maxDate = dataRow["maxdate"];
                        // The found day is bound as @lastDate for the count; a count of 0 means
                        // that activity day has no closing row.
                        sqlDBHelper.AddParameter("@lastDate", Convert.ToDateTime(dataRow["maxdate"]));
                        dataRow = sqlDBHelper.ExecuteFirstRowSQL(sqlBuilder.ToString());
                        count = Convert.ToInt32(dataRow["cunt"]);
                    }
                    sqlDBHelper.CommitTransaction();
                }
                catch (Exception)
                {
                    if (sqlDBHelper.HasBegunTransaction)
                        sqlDBHelper.RollbackTransaction();
                }
                return count;
            };
        }

        public DataTable GetDayBanalcesForTwo()
        {
            System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
            // The two rows with the latest OfDay days, newest first; fewer come back when the
            // table holds fewer.
            sqlBuilder.Append(" SELECT ID, OfDay, BranchCode, PosID, ETypeid, logTime FROM DayBanalces order by date(OfDay) desc limit 2");
            using (DBHelper sqlDBHelper = new DBHelper(Settings.DbConnectionString))
            {
                return sqlDBHelper.ExecuteDataTable(sqlBuilder.ToString());
            }
        }

        public int DeleteMaxDayBanalces()
        {
            System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
            // Deletes every row on the latest OfDay day, duplicates included; on an empty table
            // the subquery is NULL, nothing matches and 0 is returned.
            sqlBuilder.Append("  DELETE  FROM DayBanalces   WHERE  date(ofDay)=(SELECT  Max(date(ofDay)) FROM  DayBanalces)");
            using (DBHelper sqlDBHelper = new DBHelper(Settings.DbConnectionString))
            {
                return sqlDBHelper.ExecuteNonQuerySQL(sqlBuilder.ToString());
            }
        }

        public DateTime GetMaxDayBanalcesDate()
        {
            System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
            // The aggregate always yields one row: on an empty table ifnull makes it an empty
            // string and DateTime.MinValue is returned, otherwise the day comes back with a
            // midnight time.
            sqlBuilder.Append(" SELECT ifnull(max(date(OfDay)),'') as OfDay FROM DayBanalces order by id desc limit 1");
            using (DBHelper sqlDBHelper = new DBHelper(Settings.DbConnectionString))
            {
                DataRow dataRow = sqlDBHelper.ExecuteFirstRowSQL(sqlBuilder.ToString());
                if (!string.IsNullOrEmpty(dataRow["OfDay"].ToString()))
                    return Convert.ToDateTime(dataRow["OfDay"]);
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// 某天之前最近一次日结的日结时间，没有时为 DateTime.MinValue
        /// </summary>
        public DateTime GetLastLogTime(DateTime before)
        {
            using (DBHelper sqlDBHelper = new DBHelper(Settings.DbConnectionString))
            {
                sqlDBHelper.AddParameter("@date", before);
                // Rows are kept when OfDay's day is strictly earlier than before's day, then the
                // latest logTime among them is taken; rows whose OfDay is before's own day never
                // count.
                DataRow dataRow = sqlDBHelper.ExecuteFirstRowSQL("SELECT ifnull(max(datetime(logTime)),'') AS logTime FROM DayBanalces WHERE date(OfDay)<date(@date)");
                if (!string.IsNullOrEmpty(dataRow["logTime"].ToString()))
                    return Convert.ToDateTime(dataRow["logTime"]);
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Sets minDate to the earliest sale bill day before now's day, but counts closing rows on
        /// the latest such day, as the two queries use MIN and MAX; with bills on several earlier
        /// days they name different days. Returns -1 when no earlier bill exists or a step fails.
        /// </summary>
        public int GetMinDateIsOfDay(DateTime now, ref DateTime minDate)
        {
            System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
            sqlBuilder.Append(" SELECT count(1) as cunt");
            sqlBuilder.Append(" FROM dayBanalces d");
            sqlBuilder.Append(" WHERE  date(d.ofday)= (");
            sqlBuilder.Append("        SELECT  max(date(billtime)) FROM possalebillindex b  WHERE  date(billtime)<date(@BanNow)  limit 1     ");
            sqlBuilder.Append(" )");
            using (DBHelper sqlDBHelper = new DBHelper(Settings.DbConnectionString))
            {
                int count = -1;
                try
                {
                    sqlDBHelper.BeginTransaction();
                    string sqlMinDate = " SELECT ifnull(MIN(date(billtime)),'') as cunt FROM possalebillindex b  WHERE  date(billtime)<date(@now)  limit 1";
                    sqlDBHelper.AddParameter("@now", now);
                    DataRow dataRow = sqlDBHelper.ExecuteFirstRowSQL(sqlMinDate);
                    if (!string.IsNullOrEmpty(dataRow["cunt"].ToString()))
                    {
                        minDate = Convert.ToDateTime(dataRow["cunt"]);
                        sqlDBHelper.AddParameter("@BanNow", now);  
                        dataRow = sqlDBHelper.ExecuteFirstRowSQL(sqlBuilder.ToString());
                        count = Convert.ToInt32(dataRow["cunt"]);
                    }
                    sqlDBHelper.CommitTransaction();
                }
                catch
                {
                    sqlDBHelper.RollbackTransaction();
                }
                return count;
            };
        }

    }
}
