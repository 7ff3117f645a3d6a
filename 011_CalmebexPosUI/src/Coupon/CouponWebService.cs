/*
 * Static wrappers for the server's coupon endpoints. Address builds the URL from the service base
 * and the method name. Request adds the database and the POS id to every parameter object and
 * posts it with a 30-second timeout. GetCodeInfo and GetCouponReport map a failed call, an empty
 * body or a literal "null" to null; otherwise they deserialize the JSON with LitJson.
 * SaveCouponBill instead returns error text, or an empty string on success.
 */
using System.Collections.Generic;
using Calmebex.AppUtils;
using Calmebex.PosBLL;
using Calmebex.PosModel.Coupon;
using LitJson;

namespace Calmebex.PosUI.Coupon
{
    /// <summary>
    /// 优惠券服务端调用（CarpaServer.Pos.CouponService）
    /// </summary>
    public static class CouponWebService
    {
        private static string Address(string method)
        {
            // ServiceUrl is joined directly to the path, so it has to end with a separator.
            return string.Format("{0}CarpaServer/CarpaServer.Pos.CouponService.ajax/{1}", MasterFormManager.ServiceUrl, method);
        }

        private static HttpRequestResult<string, string> Request(string method, JsonData param)
        {
            // This writes into the caller's JsonData, overwriting any keys of the same name.
            param["database"] = MasterFormManager.DataBase;
            param["posid"] = PosConfigInfo.ID;
            // 30000 ms is 30 seconds.
            return InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = Address(method),
                MethodParams = param,
                Timeout = 30000
            });
        }

        /// <summary>
        /// 按券编码查询券信息，type：0 使用，1 出库，2 退库；失败返回null
        /// </summary>
        public static CouponCodeInfo GetCodeInfo(string code, int type)
        {
            JsonData param = new JsonData();
            param["couponcode"] = code;
            param["type"] = type;
            HttpRequestResult<string, string> result = Request("GetCodeInfo", param);
            // The body is also checked for the literal text null, which the server can return when
            // there is no match.
            if (!result.Status || string.IsNullOrEmpty(result.Value) || result.Value == "null")
                return null;
            return JsonMapper.ToObject<CouponCodeInfo>(result.Value);
        }

        /// <summary>
        /// 保存优惠券出库/退库单，返回错误信息，成功返回空串
        /// </summary>
        public static string SaveCouponBill(CouponBillIndex bill)
        {
            JsonData param = new JsonData();
            // The same IsBackBill flag picks BackDetails or OutDetails below, so only one of the
            // two lists is sent.
            param["isbackbill"] = bill.IsBackBill ? 1 : 0;
            param["billcode"] = bill.BillCode;
            // Sent in 24-hour form, to the second.
            param["billdate"] = bill.BillDate.ToString("yyyy-MM-dd HH:mm:ss");
            param["eid"] = UserInfo.EID;
            param["totalinmoney"] = bill.TotalInMoney.ToString();
            JsonData details = new JsonData();
            // Typed as an array so that details is sent as a JSON array, including when there are
            // no items.
            details.SetJsonType(JsonType.Array);
            foreach (CouponBillDetail detail in bill.IsBackBill ? bill.BackDetails : bill.OutDetails)
            {
                JsonData item = new JsonData();
                item["couponcode"] = detail.CouponCode;
                item["price"] = detail.Price.ToString();
                details.Add(item);
            }
            param["details"] = details;
            HttpRequestResult<string, string> result = Request("SaveCouponBill", param);
            // A transport failure becomes a fixed message, which callers show as the error.
            if (!result.Status)
                return "联网失败！";
            // Quotes are stripped because the reply can be a JSON string. "1" means saved; any
            // other text is returned as the error. An empty body leaves an empty string, which
            // callers read as success.
            string value = (result.Value ?? string.Empty).Replace("\"", "");
            return value == "1" ? string.Empty : value;
        }

        /// <summary>
        /// 优惠券出库/退库明细查询，返回每行的字段字典
        /// </summary>
        public static List<Dictionary<string, string>> GetCouponReport(string beginDate, string endDate, string couponCode)
        {
            JsonData param = new JsonData();
            param["begindate"] = beginDate;
            param["enddate"] = endDate;
            param["couponcode"] = couponCode;
            HttpRequestResult<string, string> result = Request("GetCouponReport", param);
            if (!result.Status || string.IsNullOrEmpty(result.Value) || result.Value == "null")
                return null;
            // Each report row becomes a dictionary from field name to string value.
            return JsonMapper.ToObject<List<Dictionary<string, string>>>(result.Value);
        }
    }
}
