/*
 * Handles till login against PosLoginUser, cleanup of suspended (draft) bills, and back-office
 * login against PosMaster on the master database. Each method uses its own DBHelper. The two
 * draft-deletion entry points share DeleteDrafts, which removes a bill's lines, payments and
 * header in one transaction.
 */
using System;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 本地登录（PosLoginUser，密码保存 MD5）、挂单检查、总台登录（masterForm.PosMaster）
    /// </summary>
    internal class LoginService : ILoginService
    {
        /// <summary>
        /// 用户不存在返回 null；密码错误返回空表；成功返回 fullname,eid,lim,etypeid,usercode,maxpre
        /// </summary>
        public DataTable Login(string UserCode, string PassWord)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@UserCode", UserCode);
                // The stored password is fetched and compared in C# rather than in SQL. This lets
                // the method tell "no such user" (null) apart from "wrong password" (empty table).
                DataTable dt = db.ExecuteDataTable("SELECT fullname,eid,lim,etypeid,usercode,ifnull(maxpre,0) AS maxpre,password FROM PosLoginUser WHERE UserCode=@UserCode");
                if (dt == null || dt.Rows.Count == 0) return null;
                // A null password is hashed as the empty string, so it never throws here.
                string md5 = AppUtil.GetMd5(PassWord ?? string.Empty);
                // The loop runs backwards so that RemoveAt does not shift rows that have not been
                // checked yet. With 2 rows where row 1 fails, index 1 is removed and index 0 is
                // still checked.
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    // The comparison ignores case, so stored hash text in upper or lower case
                    // matches the computed hash.
                    if (!string.Equals(dt.Rows[i]["password"].ToString(), md5, StringComparison.OrdinalIgnoreCase))
                        dt.Rows.RemoveAt(i);
                }
                // The password column is dropped so the hash never reaches the caller, even when
                // the table is returned empty.
                dt.Columns.Remove("password");
                return dt;
            }
        }

        /// <summary>
        /// 本机下载的收银员最小折扣（saleminvalue），没有时为 0
        /// </summary>
        public decimal GetSaleMinValue(string UserCode)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@UserCode", UserCode);
                DataRow row = db.ExecuteFirstRowSQL("SELECT ifnull(saleminvalue,0) FROM PosLoginUser WHERE UserCode=@UserCode");
                // Returns 0 when the user row is missing, and also when saleminvalue is null,
                // because ifnull turns null into 0.
                return row == null ? 0 : Convert.ToDecimal(row[0]);
            }
        }

        /// <summary>
        /// 是否存在其他收银员的挂单
        /// </summary>
        public bool CheckNotSelfDarftBill(string Eid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@EID", Eid);
                // LIMIT 1 stops at the first matching draft; only whether a row exists matters.
                return db.ExecuteFirstRowSQL("SELECT 1 FROM PosSaleBillIndex WHERE Draft=1 AND EID<>@EID LIMIT 1") != null;
            }
        }

        /// <summary>
        /// 删除全部挂单（单据、明细、支付）
        /// </summary>
        public void DeleteDraftBill()
        {
            DeleteDrafts(null);
        }

        /// <summary>
        /// 删除其他收银员的挂单（有权限的收银员登录时接管挂单数量限制）
        /// </summary>
        public void DeleteOtherDraftBill(string EId)
        {
            DeleteDrafts(EId);
        }

        private static void DeleteDrafts(string exceptEid)
        {
            // A null exceptEid deletes every draft. Otherwise the drafts belonging to that EID are
            // kept.
            string where = exceptEid == null ? "Draft=1" : "Draft=1 AND EID<>@EID";
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.BeginTransaction();
                try
                {
                    // Order matters: the child rows (PosSaleBill lines and PosMulAccount payments)
                    // are selected through PosSaleBillIndex. They must be deleted before the index
                    // rows they are found through.
                    string[] sqls =
                    {
                        "DELETE FROM PosSaleBill WHERE billnumberid IN (SELECT PosBillNumberID FROM PosSaleBillIndex WHERE " + where + ")",
                        "DELETE FROM PosMulAccount WHERE billnumberid IN (SELECT PosBillNumberID FROM PosSaleBillIndex WHERE " + where + ")",
                        "DELETE FROM PosSaleBillIndex WHERE " + where
                    };
                    foreach (string sql in sqls)
                    {
                        // @EID is added again before each statement, in the same way
                        // SetVersionData re-adds its parameters before its second statement.
                        if (exceptEid != null) db.AddParameter("@EID", exceptEid);
                        db.ExecuteNonQuerySQL(sql);
                    }
                    db.CommitTransaction();
                }
                catch
                {
                    // Any failure undoes all three deletes, so lines, payments and headers stay
                    // consistent. The exception is then rethrown to the caller.
                    db.RollbackTransaction();
                    throw;
                }
            }
        }

        /// <summary>
        /// 总台登录：账号不存在返回 null；密码错误 Msg=1；成功 Msg=0 并带 fullname,power,id
        /// </summary>
        public DataRow LoginMaster(string FullName, string PassWord)
        {
            using (DBHelper db = new DBHelper(Settings.MasterConnectionString))
            {
                db.AddParameter("@FullName", FullName);
                // An empty or null password is sent as an empty string, not a hash. Together with
                // ifnull(PassWord,'') in the query, this means an account with no stored password
                // matches an empty input.
                db.AddParameter("@PassWord", string.IsNullOrEmpty(PassWord) ? string.Empty : AppUtil.GetMd5(PassWord));
                // Msg is the text '0' or '1', not a number. The method returns null when no
                // PosMaster row has that FullName.
                return db.ExecuteFirstRowSQL("SELECT CASE WHEN ifnull(PassWord,'')=@PassWord THEN '0' ELSE '1' END AS Msg,FullName AS fullname,Power AS power,ID AS id FROM PosMaster WHERE FullName=@FullName LIMIT 1");
            }
        }
    }
}
