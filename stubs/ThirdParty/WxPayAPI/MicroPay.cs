// 替身：微信支付 SDK 的刷卡支付（MicroPay：下单、查单、撤销）。不连微信：付款一律答复失败（未支付）；
// 只有测试自己调用 MicroPay.MarkPaid 才能让某个付款码付款成功。
using System;
using System.Collections.Generic;
using Calmebex.PosModel;

namespace Calmebex.WxPayAPI
{
    /// <summary>
    /// 刷卡支付
    /// </summary>
    public static class MicroPay
    {
        private static readonly object locker = new object();
        private static readonly HashSet<string> paidAuthCodes = new HashSet<string>();
        private static readonly Dictionary<string, string> tradeStates = new Dictionary<string, string>();
        private static int seq;

        /// <summary>
        /// 仅供测试：让该付款码的下一次刷卡支付成功
        /// </summary>
        public static void MarkPaid(string authCode)
        {
            lock (locker) paidAuthCodes.Add(authCode ?? string.Empty);
        }

        /// <summary>
        /// 刷卡支付下单
        /// </summary>
        /// <param name="body">商品描述</param>
        /// <param name="total_fee">金额（分）</param>
        /// <param name="auth_code">付款码</param>
        /// <param name="out_trade_no">商户订单号</param>
        public static WxPayResultEntity Run(string body, string total_fee, string auth_code, out string out_trade_no)
        {
            WxPayResultEntity result = new WxPayResultEntity();
            lock (locker)
            {
                out_trade_no = DateTime.Now.ToString("yyyyMMddHHmmss") + (++seq).ToString("D4");
                // Unlike the real SDK call, which submits the order to WeChat Pay, this stub never
                // contacts the service: a payment succeeds only when MarkPaid registered the auth
                // code beforehand, and each registration is used up by one successful call.
                if (paidAuthCodes.Remove(auth_code ?? string.Empty))
                {
                    tradeStates[out_trade_no] = "SUCCESS";
                    result.IsSuccess = true;
                    result._result_code = "SUCCESS";
                    result._result_title = "支付成功";
                }
                else
                {
                    tradeStates[out_trade_no] = "PAYERROR";
                    result.IsSuccess = false;
                    result._result_code = "FAIL";
                    result._result_failcode = "AUTHCODEEXPIRE";
                    result._result_title = "支付失败";
                    result._result_description = "微信支付替身：未支付";
                    result._result_solution = "请用户刷新付款码后重新支付";
                }
            }
            return result;
        }

        /// <summary>
        /// 查询订单，返回 trade_state（SUCCESS、USERPAYING、PAYERROR、REVOKED、NOTPAY）
        /// </summary>
        public static string Query(string out_trade_no)
        {
            lock (locker)
            {
                string state;
                if (out_trade_no != null && tradeStates.TryGetValue(out_trade_no, out state))
                    return state;
            }
            return "NOTPAY";
        }

        /// <summary>
        /// 撤销订单
        /// </summary>
        public static bool Reverse(string out_trade_no)
        {
            lock (locker)
            {
                if (out_trade_no == null || !tradeStates.ContainsKey(out_trade_no))
                    return false;
                tradeStates[out_trade_no] = "REVOKED";
            }
            return true;
        }
    }
}
