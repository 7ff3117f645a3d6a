// 替身：通联支付网关（AllInPay 的 {API_URL}/scanqrpay、/query、/cancel、/refund、/pay，API_URL 为 {ServiceUrl}allinpay）和微信退款地址
// （AppUtil.WxOutMoneyAddress 指向的 /wxpay/refund?…）。
// 一笔支付一律未付/被拒；只有测试自己调用 POST /__test/setpaid?reqsn=… 把它设为已付后，查询、撤销、退款才成功。
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace Calmebex.CarpaServer
{
    /// <summary>
    /// 支付网关替身
    /// </summary>
    public class PayGateway
    {
        private readonly ServerData db;

        /// <summary>
        /// 通联应答签名用的 APPKEY（与 POS 端 AppConstants.APPKEY 相同时 POS 才认可“成功”应答）
        /// </summary>
        public static string AppKey = Environment.GetEnvironmentVariable("POSSERVER_APPKEY") ?? "";

        public PayGateway(ServerData data)
        {
            db = data;
        }

        /// <summary>
        /// 测试用：把一笔支付设为已付
        /// </summary>
        public void SetPaid(string reqsn, string amount)
        {
            if (string.IsNullOrEmpty(reqsn)) return;
            if (db.Exec("update Payment set paid=1 where reqsn=@p0", reqsn) == 0)
                db.Exec("insert into Payment(reqsn, trxid, amount, paid, refunded) values(@p0,@p1,@p2,1,0)", reqsn, "T" + reqsn, amount ?? "0");
        }

        private Dictionary<string, object> Payment(string reqsn, string trxid)
        {
            return db.Row("select * from Payment where (@p0<>'' and reqsn=@p0) or (@p1<>'' and trxid=@p1)", reqsn ?? "", trxid ?? "");
        }

        public string Call(string path, string query, string body)
        {
            if (path.StartsWith("/wxpay/"))
                return WxRefund(HttpUtility.ParseQueryString(query ?? ""));
            NameValueCollection f = HttpUtility.ParseQueryString(body ?? "");
            string op = path.Substring(path.LastIndexOf('/') + 1);
            string reqsn = f["reqsn"] ?? "", trxid = f["trxid"] ?? "";
            if (op == "cancel" || op == "refund")
            {
                // 撤销/退款针对原交易 oldreqsn/oldtrxid
                reqsn = f["oldreqsn"] ?? reqsn;
                trxid = f["oldtrxid"] ?? trxid;
            }
            Dictionary<string, object> pay = Payment(reqsn, trxid);
            if ((op == "scanqrpay" || op == "pay") && pay == null)
            {
                db.Exec("insert into Payment(reqsn, trxid, amount, paid, refunded) values(@p0,@p1,@p2,0,0)", reqsn, "T" + reqsn, f["trxamt"] ?? "0");
                pay = Payment(reqsn, "");
            }
            bool paid = pay != null && Convert.ToInt32(pay["paid"]) == 1 && Convert.ToInt32(pay["refunded"]) == 0;
            if (paid && (op == "cancel" || op == "refund"))
                db.Exec("update Payment set refunded=1 where reqsn=@p0", pay["reqsn"]);
            Dictionary<string, string> reply = new Dictionary<string, string>
            {
                { "retcode", "SUCCESS" }, { "cusid", f["cusid"] ?? "" }, { "appid", f["appid"] ?? "" },
                { "reqsn", f["reqsn"] ?? reqsn }, { "trxid", pay == null ? "" : pay["trxid"].ToString() },
                { "trxstatus", paid ? "0000" : "3045" }, { "errmsg", paid ? "" : "交易未支付" },
                { "randomstr", DateTime.Now.Ticks.ToString() }
            };
            reply["sign"] = Sign(reply);
            return JsonConvert.SerializeObject(reply);
        }

        /// <summary>
        /// 通联 MD5 签名：参数加 key=APPKEY，按键排序，以 k=v&amp; 连接，MD5 大写
        /// </summary>
        public static string Sign(Dictionary<string, string> param)
        {
            SortedDictionary<string, string> sorted = new SortedDictionary<string, string>(param, StringComparer.Ordinal);
            sorted.Remove("sign");
            sorted["key"] = AppKey;
            string text = string.Join("&", sorted.Where(x => !string.IsNullOrEmpty(x.Value)).Select(x => x.Key + "=" + x.Value));
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// 微信退款：原单已付（测试设过）才退，回 ReqResult {IsoK, Msg}
        /// </summary>
        private string WxRefund(NameValueCollection q)
        {
            Dictionary<string, object> pay = Payment(q["out_trade_no"], q["transaction_id"]);
            bool ok = pay != null && Convert.ToInt32(pay["paid"]) == 1 && Convert.ToInt32(pay["refunded"]) == 0;
            if (ok)
                db.Exec("update Payment set refunded=1 where reqsn=@p0", pay["reqsn"]);
            return JsonConvert.SerializeObject(new Dictionary<string, object> { { "IsoK", ok }, { "Msg", ok ? "退款成功" : "订单未支付，不能退款" } });
        }
    }
}
