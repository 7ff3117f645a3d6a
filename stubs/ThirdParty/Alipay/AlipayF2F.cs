// 替身：支付宝当面付（F2F）SDK 的 Com.Alipay.* 类（F2FBiz、IAlipayTradeService、请求构造器、结果类、ResultEnum）。
// 不连支付宝：付款一律答复失败（未支付），退款一律答复失败；只有测试自己调用 F2FBiz.MarkPaid 才能让某个付款码付款成功，
// 经本替身付款成功的订单才能退款成功。
using System;
using System.Collections.Generic;
using Com.Alipay.Business;
using Com.Alipay.Domain;
using Com.Alipay.Model;

namespace Com.Alipay.Model
{
    /// <summary>
    /// 当面付调用结果
    /// </summary>
    public enum ResultEnum
    {
        SUCCESS,
        FAILED,
        UNKNOWN
    }
}

namespace Com.Alipay.Domain
{
    /// <summary>
    /// 统一收单交易退款请求内容
    /// </summary>
    public class AlipayTradeRefundContentBuilder
    {
        public string out_trade_no { get; set; }
        public string out_request_no { get; set; }
        public string refund_amount { get; set; }
        public string refund_reason { get; set; }
    }

    /// <summary>
    /// 统一收单交易支付（条码支付）请求内容
    /// </summary>
    public class AlipayTradePayContentBuilder
    {
        public string out_trade_no { get; set; }
        public string scene { get; set; }
        public string auth_code { get; set; }
        public string total_amount { get; set; }
        public string subject { get; set; }
        public string operator_id { get; set; }
        public string store_id { get; set; }
    }
}

namespace Com.Alipay.Business
{
    /// <summary>
    /// 支付宝应答
    /// </summary>
    public class AlipayTradeResponse
    {
        public string Code { get; set; }
        public string Msg { get; set; }
        public string SubCode { get; set; }
        public string SubMsg { get; set; }
        public string TradeNo { get; set; }
        public string OutTradeNo { get; set; }

        public override string ToString()
        {
            return string.Format("{0} {1} {2} {3}", Code, Msg, SubCode, SubMsg);
        }
    }

    /// <summary>
    /// 当面付退款结果
    /// </summary>
    public class AlipayF2FRefundResult
    {
        public ResultEnum Status { get; set; }
        public AlipayTradeResponse response { get; set; }
    }

    /// <summary>
    /// 当面付付款结果
    /// </summary>
    public class AlipayF2FPayResult
    {
        public ResultEnum Status { get; set; }
        public AlipayTradeResponse response { get; set; }
    }

    /// <summary>
    /// 当面付撤销结果
    /// </summary>
    public class AlipayF2FCancelResult
    {
        public ResultEnum Status { get; set; }
        public AlipayTradeResponse response { get; set; }
    }
}

namespace Com.Alipay
{
    /// <summary>
    /// 当面付交易服务
    /// </summary>
    public interface IAlipayTradeService
    {
        AlipayF2FPayResult tradePay(AlipayTradePayContentBuilder builder);
        AlipayF2FCancelResult tradeCancel(string outTradeNo);
        AlipayF2FRefundResult tradeRefund(AlipayTradeRefundContentBuilder builder);
    }

    /// <summary>
    /// 当面付客户端工厂
    /// </summary>
    public static class F2FBiz
    {
        private static readonly object locker = new object();
        private static readonly HashSet<string> paidAuthCodes = new HashSet<string>();
        private static readonly Dictionary<string, string> paidTrades = new Dictionary<string, string>();

        /// <summary>
        /// Only appId is kept, and nothing reads it afterwards; serverUrl, the two keys, version,
        /// sign_type and charset are ignored, where the SDK client signs every request with the
        /// merchant key and sends it to serverUrl.
        /// </summary>
        public static IAlipayTradeService CreateClientInstance(string serverUrl, string appId, string merchant_private_key,
            string version, string sign_type, string alipay_public_key, string charset)
        {
            return new TradeService(appId);
        }

        /// <summary>
        /// 仅供测试：让该付款码的下一次条码支付成功
        /// </summary>
        public static void MarkPaid(string authCode)
        {
            lock (locker) paidAuthCodes.Add(authCode ?? string.Empty);
        }

        private class TradeService : IAlipayTradeService
        {
            private readonly string appId;

            public TradeService(string appId)
            {
                this.appId = appId;
            }

            public AlipayF2FPayResult tradePay(AlipayTradePayContentBuilder builder)
            {
                lock (locker)
                {
                    if (builder != null && paidAuthCodes.Remove(builder.auth_code ?? string.Empty))
                    {
                        // The trade number is made locally from the clock and the count of stored
                        // paid trades, not returned by Alipay.
                        string tradeNo = DateTime.Now.ToString("yyyyMMddHHmmssfff") + paidTrades.Count.ToString("D4");
                        paidTrades[builder.out_trade_no ?? string.Empty] = builder.total_amount;
                        return new AlipayF2FPayResult
                        {
                            Status = ResultEnum.SUCCESS,
                            response = new AlipayTradeResponse { Code = "10000", Msg = "Success", TradeNo = tradeNo, OutTradeNo = builder.out_trade_no }
                        };
                    }
                }
                return new AlipayF2FPayResult
                {
                    Status = ResultEnum.FAILED,
                    response = new AlipayTradeResponse { Code = "40004", Msg = "Business Failed", SubCode = "ACQ.PAYMENT_AUTH_CODE_INVALID", SubMsg = "支付宝替身：未支付", OutTradeNo = builder == null ? null : builder.out_trade_no }
                };
            }

            /// <summary>
            /// Always answers SUCCESS without calling Alipay, even for an unknown or null order; it
            /// only drops a stored paid trade, so that order can no longer be refunded.
            /// </summary>
            public AlipayF2FCancelResult tradeCancel(string outTradeNo)
            {
                lock (locker)
                {
                    if (outTradeNo != null)
                        paidTrades.Remove(outTradeNo);
                }
                return new AlipayF2FCancelResult { Status = ResultEnum.SUCCESS, response = new AlipayTradeResponse { Code = "10000", Msg = "Success", OutTradeNo = outTradeNo } };
            }

            public AlipayF2FRefundResult tradeRefund(AlipayTradeRefundContentBuilder builder)
            {
                lock (locker)
                {
                    string total;
                    // Only a refund of the full paid amount succeeds, and it removes the trade, so
                    // a partial or second refund fails, where Alipay accepts partial refunds up to
                    // the paid total: paid 10.00, refund 5 fails here.
                    if (builder != null && builder.out_trade_no != null && paidTrades.TryGetValue(builder.out_trade_no, out total)
                        && decimal.Parse(total) == decimal.Parse(builder.refund_amount))
                    {
                        paidTrades.Remove(builder.out_trade_no);
                        return new AlipayF2FRefundResult
                        {
                            Status = ResultEnum.SUCCESS,
                            response = new AlipayTradeResponse { Code = "10000", Msg = "Success", TradeNo = builder.out_trade_no, OutTradeNo = builder.out_trade_no }
                        };
                    }
                }
                return new AlipayF2FRefundResult
                {
                    Status = ResultEnum.FAILED,
                    response = new AlipayTradeResponse { Code = "40004", Msg = "Business Failed", SubCode = "ACQ.TRADE_NOT_EXIST", SubMsg = "支付宝替身：交易不存在" }
                };
            }
        }
    }
}
