/*
 * Feeds the bill upload process. It reads completed bills that have not been uploaded yet, with
 * their lines and payments, and then flags them as uploaded. isupload is the shared state: null
 * means unknown, 0 means pending and 1 means sent. GetReleaseMacNeedUpdateCount moves unknown
 * bills to pending so the next GetPosBill batch picks them up.
 */
using System;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 待上传单据：已完成（Draft=0）且未上传（isupload=0）的小票
    /// </summary>
    internal class PosBillUpLoadService : IPosBillUpLoadService
    {
        public DataSet GetPosBill(int count)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@count", count);
                DataSet ds = new DataSet();
                // Returns a DataSet holding a single table of bill headers, oldest PosBillNumberID
                // first, with at most count rows per batch.
                ds.Tables.Add(db.ExecuteDataTable("SELECT * FROM PosSaleBillIndex WHERE Draft=0 AND isupload=0 ORDER BY PosBillNumberID LIMIT @count"));
                return ds;
            }
        }

        /// <summary>
        /// 标记为已上传，billnumberids 形如 "1,2,3"
        /// </summary>
        public void UpdateBillState(string billnumberids)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // The id list is wrapped in commas and stripped of spaces so each id can be
                // matched as a whole token. For example, "1, 2,3" becomes ",1,2,3,". Bill 2
                // matches ",2,", but bill 12 does not, because ",12," is not in the list.
                // billnumberids must not be null, since Replace is called on it.
                db.AddParameter("@ids", "," + billnumberids.Replace(" ", "") + ",");
                db.ExecuteNonQuerySQL("UPDATE PosSaleBillIndex SET isupload=1 WHERE instr(@ids, ',' || PosBillNumberID || ',')>0");
            }
        }

        public int GetNeedUpdateCount()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                DataRow row = db.ExecuteFirstRowSQL("SELECT count(1) AS cnt FROM PosSaleBillIndex WHERE Draft=0 AND isupload=0");
                // count(1) always returns a row, so row is not null here.
                return Convert.ToInt32(row["cnt"]);
            }
        }

        /// <summary>
        /// 上传状态未定（isupload 为空）的已完成小票数，先把它们标为未上传以便重新上传
        /// </summary>
        public int GetReleaseMacNeedUpdateCount()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // The return value is the number of rows changed from null to 0, not a count read
                // from a query.
                return db.ExecuteNonQuerySQL("UPDATE PosSaleBillIndex SET isupload=0 WHERE Draft=0 AND isupload IS NULL");
            }
        }

        public DataTable GetPosBillDetail(int billNumberID)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@billnumberid", billNumberID);
                // The LEFT JOIN keeps lines whose PID has no Ptype row; their name, code and
                // standard come back as empty strings.
                return db.ExecuteDataTable(@"SELECT a.*,ifnull(p.fullname,'') AS FullName,ifnull(p.usercode,'') AS UserCode,ifnull(p.standard,'') AS Standard
                                             FROM PosSaleBill a LEFT JOIN Ptype p ON a.PID=p.pid WHERE a.billnumberid=@billnumberid ORDER BY a.id");
            }
        }

        public DataTable GetPosBillMultAccount(int billNumberID)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@billnumberid", billNumberID);
                // The LEFT JOIN keeps payment rows with an unknown ATypeID, and their FullName
                // becomes an empty string.
                return db.ExecuteDataTable(@"SELECT a.*,ifnull(b.FullName,'') AS FullName FROM PosMulAccount a LEFT JOIN Ac_Items b ON a.ATypeID=b.nId
                                             WHERE a.billnumberid=@billnumberid ORDER BY a.id");
            }
        }
    }
}
