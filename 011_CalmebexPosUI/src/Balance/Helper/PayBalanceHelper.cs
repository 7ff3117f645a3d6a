/*
 * Wraps scan-code payments: WeChat micropay through MicroPay, and the 易支付 channel through
 * AllInPayService for paying, querying, cancelling and refunding. Amounts in yuan text are
 * converted to fen, and replies are mapped to 1 for success, 2 for pending (the caller polls a
 * LoopQuery method) and 0 for failure. Every pay and refund call overwrites the shared static
 * out_trade_no, which WxPayCancel reverses, so a cancel must come before any other call. 易支付
 * replies are '^'-separated, with the status in the first field and the transaction id in the
 * third. Exceptions are logged and turned into failure codes, except that WxPayCancel throws and a
 * query error counts as pending.
 */
using System;
using Calmebex.AppUtils.Logging;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI.AllInPay;
using Calmebex.WxPayAPI;

namespace Calmebex.PosUI.Balance.Helper
{
    /// <summary>
    /// 扫码支付辅助类：微信刷卡支付、易支付（通联/富友/支付通）的下单、查单、撤销、退款。
    /// 返回码：1 成功，2 处理中（需轮询查单），其它 失败
    /// </summary>
    public static class PayBalanceHelper
    {
        /// <summary>
        /// 最近一笔交易的商户订单号
        /// </summary>
        public static string out_trade_no = string.Empty;

        /// <summary>
        /// 易支付接口地址未配置时指向后台服务
        /// </summary>
        private static void CheckApiUrl()
        {
            // Fills API_URL only when it is empty, so a configured address is kept; it is called
            // before each AllInPayService request.
            if (string.IsNullOrEmpty(AppConstants.API_URL))
                AppConstants.API_URL = MasterFormManager.ServiceUrl + "allinpay";
        }

        /// <summary>
        /// 元转分
        /// </summary>
        private static long ToFen(string moneyText)
        {
            decimal money;
            // An unparsable text leaves money at 0, so "abc" gives 0 fen.
            decimal.TryParse(moneyText, out money);
            // The cast truncates toward zero: "8.50" gives 850, and "12.345" gives 1234.
            return (long)(money * 100);
        }

        /// <summary>
        /// 生成商户订单号：POS机ID + 时间
        /// </summary>
        private static string NewOrderNo()
        {
            return PosConfigInfo.ID.ToString() + DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        #region 微信
        /// <summary>
        /// 微信刷卡支付
        /// </summary>
        /// <param name="payMoneyText">收款金额（元）</param>
        /// <param name="authCode">付款码</param>
        /// <param name="trade_no">商户订单号</param>
        public static int Wxpay(string payMoneyText, string authCode, out string trade_no)
        {
            // Assigned first so the out parameter has a value even when Run throws before setting
            // it.
            trade_no = string.Empty;
            try
            {
                WxPayResultEntity result = MicroPay.Run(PosConfigInfo.FullName, ToFen(payMoneyText).ToString(), authCode, out trade_no);
                // Recorded so WxPayCancel can reverse this order later.
                out_trade_no = trade_no;
                if (result.IsSuccess)
                    return 1;
                // USERPAYING means the buyer is still confirming; returning 2 tells the caller to
                // poll WxPayLoopQuery with trade_no.
                if (result._result_code == "USERPAYING")
                    return 2;
                Log.Info(string.Format("微信支付失败，商户号：【{0}】，{1}：{2}", trade_no, result._result_title, result._result_description));
                return 0;
            }
            catch (Exception ex)
            {
                Log.Error("微信支付错误：" + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 微信查单
        /// </summary>
        public static int WxPayLoopQuery(string trade_no)
        {
            string state = MicroPay.Query(trade_no);
            // SUCCESS maps to 1 and USERPAYING to 2; any other state, null included, maps to 0.
            if (state == "SUCCESS")
                return 1;
            if (state == "USERPAYING")
                return 2;
            return 0;
        }

        /// <summary>
        /// 撤销最近一笔微信订单
        /// </summary>
        public static void WxPayCancel()
        {
            // Reverses the static out_trade_no, meaning the latest order from any pay or refund
            // call here, and throws instead of returning a code.
            if (!MicroPay.Reverse(out_trade_no))
                throw new Exception("微信订单撤销失败：" + out_trade_no);
            Log.Info("微信订单已撤销，商户号：【" + out_trade_no + "】");
        }
        #endregion

        #region 易支付
        /// <summary>
        /// 易支付扫码收款
        /// </summary>
        /// <param name="payMoneyText">收款金额（元）</param>
        /// <param name="authCode">付款码</param>
        /// <param name="reqsn">商户订单号</param>
        /// <param name="trxid">交易流水号</param>
        /// <param name="trxamt">交易金额（分）</param>
        public static int AllInPay(string payMoneyText, string authCode, out string reqsn, out string trxid, out string trxamt)
        {
            long fen = ToFen(payMoneyText);
            // The order number and amount are set before the try, so the out values can be used
            // for a cancel even when the request throws.
            reqsn = NewOrderNo();
            trxid = string.Empty;
            trxamt = fen.ToString();
            out_trade_no = reqsn;
            try
            {
                CheckApiUrl();
                string reply = AllInPayService.scanqrpay(fen, reqsn, PosConfigInfo.FullName, PosConfigInfo.FullName, authCode,
                    "", "", "", "", PosConfigInfo.UserCode, PosConfigInfo.UserCode);
                string[] parts = reply.Split('^');
                // The length check guards index 2; a short SUCCESS reply still returns 1 but
                // leaves trxid empty. For example, a reply of PAYING, x, T1 yields trxid T1 and
                // returns 2.
                if (parts.Length > 2 && (parts[0] == "SUCCESS" || parts[0] == "PAYING"))
                    trxid = parts[2];
                if (parts[0] == "SUCCESS")
                    return 1;
                if (parts[0] == "PAYING")
                    return 2;
                Log.Info("易支付收款失败，订单号：【" + reqsn + "】" + reply);
                return 0;
            }
            catch (Exception ex)
            {
                Log.Error("易支付收款错误，订单号：【" + reqsn + "】" + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 易支付查单
        /// </summary>
        public static int AllInPayLoopQuery(string reqsn, string trxid, string paynum)
        {
            try
            {
                CheckApiUrl();
                // The service's code is passed through unchanged; only an exception is mapped, to
                // 2.
                return AllInPayService.query(reqsn, trxid, paynum);
            }
            catch (Exception ex)
            {
                //查询失败时仍视为处理中，由调用方按次数结束
                Log.Error("易支付查单错误，订单号：【" + reqsn + "】" + ex.Message);
                return 2;
            }
        }

        /// <summary>
        /// 易支付撤销订单
        /// </summary>
        public static string AllInPayCancel(string reqsn, string trxid, string trxamt)
        {
            try
            {
                CheckApiUrl();
                // The raw reply is logged and returned; the catch below returns "FAIL^message",
                // which has the same '^' shape so callers can split both alike.
                string reply = AllInPayService.cancel(reqsn, trxid, trxamt);
                Log.Info("易支付撤销订单【" + reqsn + "】：" + reply);
                return reply;
            }
            catch (Exception ex)
            {
                Log.Error("易支付撤销订单错误，订单号：【" + reqsn + "】" + ex.Message);
                return "FAIL^" + ex.Message;
            }
        }

        /// <summary>
        /// 易支付退款
        /// </summary>
        /// <param name="refundMoneyText">退款金额（元）</param>
        /// <param name="oldOrderNo">原订单号（富友通道为“订单号,付款码前三位”）</param>
        /// <param name="reqsn">退款单号</param>
        /// <param name="trxid">退款交易流水号</param>
        public static int AllInPayRefund(string refundMoneyText, string oldOrderNo, out string reqsn, out string trxid)
        {
            reqsn = NewOrderNo();
            trxid = string.Empty;
            // A refund also overwrites the shared out_trade_no with the new refund number.
            out_trade_no = reqsn;
            string oldreqsn = oldOrderNo ?? string.Empty;
            string paynum = string.Empty;
            // "R001,622" splits into oldreqsn "R001" and paynum "622"; without a comma the whole
            // text is the order number and paynum stays empty, and a null input becomes empty.
            int comma = oldreqsn.IndexOf(',');
            if (comma >= 0)
            {
                paynum = oldreqsn.Substring(comma + 1);
                oldreqsn = oldreqsn.Substring(0, comma);
            }
            try
            {
                CheckApiUrl();
                // The refund amount goes through the same fen conversion, so "3.999" refunds 399
                // fen.
                string reply = AllInPayService.Refund(reqsn, oldreqsn, ToFen(refundMoneyText), paynum, PosConfigInfo.FullName);
                string[] parts = reply.Split('^');
                if (parts.Length > 2 && (parts[0] == "SUCCESS" || parts[0] == "PAYING"))
                    trxid = parts[2];
                if (parts[0] == "SUCCESS")
                    return 1;
                if (parts[0] == "PAYING")
                    return 2;
                // The failure is logged under the original order number, not under the new refund
                // number.
                Log.Info("易支付退款失败，原订单号：【" + oldOrderNo + "】" + reply);
                return 0;
            }
            catch (Exception ex)
            {
                Log.Error("易支付退款错误，原订单号：【" + oldOrderNo + "】" + ex.Message);
                return 0;
            }
        }
        #endregion
    }
}
