// 替身：支付通（ZFT）SDK 的 CalmebexPay/CalmebexPayData/ResultMsg 及其应答数据类。不连支付通：付款、退款一律答复失败（未支付），
// 查单答复 NOTPAY。
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Calmebex.PosUI.AllInPay
{
    /// <summary>
    /// 支付通请求参数
    /// </summary>
    public class CalmebexPayData
    {
        private readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public void SetValue(string key, object value)
        {
            values[key] = value;
        }

        public object GetValue(string key)
        {
            object value;
            values.TryGetValue(key, out value);
            return value;
        }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(values);
        }
    }

    /// <summary>
    /// 支付通应答
    /// </summary>
    public class ResultMsg
    {
        public bool Success { get; set; }
        public int StatusCode { get; set; }
        public string Data { get; set; }
        public string Info { get; set; }
    }

    /// <summary>
    /// 支付通付款、退款应答数据
    /// </summary>
    public class ZFTData
    {
        public string out_trade_no { get; set; }
        public string trade_no { get; set; }
    }

    /// <summary>
    /// 支付通查单应答数据
    /// </summary>
    public class OrderStatusData
    {
        public string trade_state { get; set; }
    }

    /// <summary>
    /// 支付通接口
    /// </summary>
    public static class CalmebexPay
    {
        public static ResultMsg Pay(CalmebexPayData data)
        {
            return new ResultMsg { Success = false, StatusCode = 200, Data = "", Info = "支付通替身：未支付（订单 " + data.GetValue("out_trade_no") + "）" };
        }

        public static ResultMsg Refund(CalmebexPayData data)
        {
            return new ResultMsg { Success = false, StatusCode = 200, Data = "", Info = "支付通替身：退款失败（订单 " + data.GetValue("out_trade_no") + "）" };
        }

        public static ResultMsg GetOrderStatus(CalmebexPayData data)
        {
            OrderStatusData status = new OrderStatusData { trade_state = "NOTPAY" };
            return new ResultMsg { Success = true, StatusCode = 200, Data = JsonConvert.SerializeObject(status), Info = "" };
        }
    }
}
