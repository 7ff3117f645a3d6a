/*
 * Calls the server's Pos ajax endpoints and turns their JSON replies into forms the UI can use.
 * Post builds the endpoint address from MasterFormManager.ServiceUrl and returns the raw result.
 * Callers then either flatten a JSON array with ToTable for grid binding, or pass the result to
 * GetError, which turns a {type, message} reply into null on success or a message.
 */
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.PosBLL;
using LitJson;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 调用服务器 CarpaServer.Pos.*.ajax 接口，把返回的 JSON 数组转成表格
    /// </summary>
    internal static class ServerQuery
    {
        /// <summary>
        /// 调用服务器接口（30 秒超时）
        /// </summary>
        /// <param name="service">服务名，如 PosVipPriceService</param>
        /// <param name="method">方法名</param>
        /// <param name="methodParams">参数</param>
        internal static HttpRequestResult<string, string> Post(string service, string method, JsonData methodParams)
        {
            // For service PosVipPriceService and method GetVipAccount, the path appended directly
            // to ServiceUrl is CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax/GetVipAccount,
            // so ServiceUrl supplies its own trailing separator.
            return InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = string.Format("{0}CarpaServer/CarpaServer.Pos.{1}.ajax/{2}", MasterFormManager.ServiceUrl, service, method),
                MethodParams = methodParams,
                Timeout = 30000
            });
        }

        /// <summary>
        /// JSON 对象数组转成表格，只取给出的列；空串或 "null" 得到空表
        /// </summary>
        internal static DataTable ToTable(string json, params string[] columns)
        {
            DataTable table = new DataTable();
            // Columns are created before the empty check, so an empty or "null" reply still yields
            // a table with the expected columns for binding.
            foreach (string column in columns)
            {
                table.Columns.Add(column);
            }
            if (string.IsNullOrEmpty(json) || json == "null") return table;
            List<Dictionary<string, object>> rows = JsonUtils<List<Dictionary<string, object>>>.FromJson(json);
            foreach (Dictionary<string, object> item in rows)
            {
                DataRow row = table.NewRow();
                foreach (string column in columns)
                {
                    object value;
                    // A missing key or a null value leaves the cell DBNull; any other value is
                    // stored as its ToString text.
                    if (item.TryGetValue(column, out value) && value != null) row[column] = value.ToString();
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// 服务器返回的 {type, message} 结果：type 为 ok 或 success 时返回 null，否则返回错误信息
        /// </summary>
        internal static string GetError(HttpRequestResult<string, string> result)
        {
            if (!result.Status) return "连接服务器失败！" + result.ErrMsg;
            if (string.IsNullOrEmpty(result.Value) || result.Value == "null") return "服务器没有返回结果！";
            Dictionary<string, string> reply = JsonUtils<Dictionary<string, string>>.FromJson(result.Value);
            string type;
            // A missing type leaves type null, which falls through to the failure branch.
            reply.TryGetValue("type", out type);
            if (type == "ok" || type == "success") return null;
            string message;
            return reply.TryGetValue("message", out message) ? message : "操作失败！";
        }
    }
}
