/*
 * Defines a notice record, a call that fetches new notices for a POS machine from the server, and
 * a local table of received notices with a read flag. GetGongGao returns the server's raw JSON
 * string, or null when the request fails. SysGongGao creates its table on demand in Insert and
 * GetAll, returns rows newest first, and marks a row read by its ID.
 */
using System;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 公告
    /// </summary>
    public class GongGaoEntity
    {
        /// <summary>标题</summary>
        public string Title { get; set; }
        /// <summary>内容</summary>
        public string Content { get; set; }
        /// <summary>发布时间</summary>
        public string Sendtime { get; set; }
        /// <summary>发布人</summary>
        public string FullName { get; set; }
    }

    /// <summary>
    /// 从服务器取发给本 POS 机的新公告
    /// </summary>
    public static class GongGaoUtils
    {
        /// <summary>
        /// 取新公告，返回公告数组的 json；连接失败时返回 null
        /// </summary>
        /// <param name="posId">POS机ID</param>
        /// <param name="database">账套</param>
        /// <param name="url">服务器地址</param>
        public static string GetGongGao(int posId, string database, string url)
        {
            // The request body is a JSON object with two keys, posid and database.
            JsonData methodParams = new JsonData();
            methodParams["posid"] = posId;
            methodParams["database"] = database;
            // The service path is appended straight onto url with no separator, so url must
            // already end with a slash.
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = url + "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetGongGao",
                MethodParams = methodParams,
                Timeout = 30000
            });
            // On a failed request this returns null instead of throwing, so callers must check for
            // null before parsing.
            return result.Status ? result.Value : null;
        }
    }

    /// <summary>
    /// 本地公告表（posdata.s3db 的 SysGongGao）
    /// </summary>
    public static class SysGongGao
    {
        /// <summary>
        /// IF NOT EXISTS leaves an existing table and its rows unchanged, so the statement can run
        /// before every insert or read. IsRead defaults to 0, so each inserted notice starts as
        /// unread.
        /// </summary>
        private const string CreateSql = "CREATE TABLE IF NOT EXISTS SysGongGao (ID INTEGER PRIMARY KEY AUTOINCREMENT, Title VARCHAR(200), Content TEXT, SendTime DATETIME, FullName VARCHAR(100), IsRead INT NOT NULL DEFAULT 0)";

        /// <summary>
        /// 保存一条公告
        /// </summary>
        public static void Insert(string title, string content, DateTime sendTime, string fullName)
        {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                // The table is created before any parameters are added, so the statements that
                // follow use only the insert's own values.
                helper.ExecuteNonQuerySQL(CreateSql);
                helper.AddParameter("@Title", title);
                helper.AddParameter("@Content", content);
                // The time is stored as fixed-width, zero-padded text, so sorting on SendTime as
                // text follows time order, which GetAll relies on.
                helper.AddParameter("@SendTime", sendTime.ToString("yyyy-MM-dd HH:mm:ss"));
                helper.AddParameter("@FullName", fullName);
                helper.ExecuteNonQuerySQL("INSERT INTO SysGongGao (Title, Content, SendTime, FullName) VALUES (@Title, @Content, @SendTime, @FullName)");
            }
        }

        /// <summary>
        /// 全部公告，最新的在前
        /// </summary>
        public static DataTable GetAll()
        {
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                helper.ExecuteNonQuerySQL(CreateSql);
                // ID DESC breaks ties between notices with the same SendTime, putting the one
                // inserted later first.
                return helper.ExecuteDataTable("SELECT ID, Title, Content, SendTime, FullName, IsRead FROM SysGongGao ORDER BY SendTime DESC, ID DESC");
            }
        }

        /// <summary>
        /// 标记为已读
        /// </summary>
        public static void SetRead(long id)
        {
            // Unlike Insert and GetAll, this does not run CreateSql, so it expects the table to
            // exist already. An unknown ID updates no rows.
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                helper.AddParameter("@ID", id);
                helper.ExecuteNonQuerySQL("UPDATE SysGongGao SET IsRead = 1 WHERE ID = @ID");
            }
        }
    }
}
