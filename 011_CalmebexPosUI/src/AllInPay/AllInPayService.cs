/*
 * Sends point-of-sale barcode payments, status queries, cancellations and refunds to one of three
 * back ends, chosen by the string AllInPayConfig.DJTD. The value "1" goes to the Fy* methods,
 * which post a signed GBK XML document as a URL-encoded req form field. The value "4" goes to the
 * ZFT* methods, which call CalmebexPay and take amounts in yuan. Any other value posts a signed
 * key/value form to AppConstants.API_URL, signed either with AppUtil.signParam and
 * AppConstants.APPKEY or, in the RSA_/RsA_ methods, with AppUtil_RSA. Each gateway request starts
 * from buildBasicParam, adds its own fields, then adds sign last so the signature covers every
 * other field, and the reply is checked in doRequest, RSA_doRequest or RSA_doRequestMap. Results
 * come back as caret-joined strings such as SUCCESS^reqsn^trxid, PAYING^... or FAIL^message, or as
 * the ints 1 (paid), 2 (pending or undetermined) and 0 (failed).
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using Newtonsoft.Json;
using Calmebex.AppUtils.Logging;

namespace Calmebex.PosUI.AllInPay
{
    
    /// <summary>
    /// Stateless static facade: every method reads the static configuration (AllInPayConfig,
    /// AppConstants, FyConstants, ZFTConfig) at the moment it runs and keeps nothing between calls.
    /// </summary>
    public class AllInPayService
    {
         /// <summary>
        /// 扫码支付
        /// </summary>
        /// <param name="trxamt">标价金额</param>
        /// <param name="reqsn">商户订单号</param>
        /// <param name="body">商品标题</param>
        /// <param name="remark">商品描述</param>
        /// <param name="authcode">授权码</param>
        /// <param name="limit_pay">指定支付方式</param>
        /// <param name="idno">买家证件号码</param>
        /// <param name="truename">买家姓名</param>
        /// <param name="asinfo">附加信息</param>
        /// <param name="subbranch">门店号</param>
        /// <returns>返回值格式：SUCCESS^reqsn^trxid 或者 PAYING^reqsn^trxid^错误描述信息 或者 FAIL^错误描述信息</returns>
        public static string scanqrpay(long trxamt, string reqsn, string body, string remark, string authcode,
            string limit_pay, string idno, string truename, string asinfo, string subbranch,string kusercode)
        {
            // DJTD picks the back end for this payment. The "1" and "4" branches return whatever
            // FyPay or ZFTPay produce, and those shapes differ a little from the gateway branch
            // below; for example, FyPay's FAIL strings also carry both order numbers.
            if (AllInPayConfig.DJTD == "1")
            {
                /*富友支付*/
                string retMsg = FyPay(authcode, remark, AllInPayConfig.pid,reqsn, trxamt.ToString(),kusercode);
                return retMsg;
            }
            else if (AllInPayConfig.DJTD == "4")
            {
                // ZFTPay takes yuan as text while trxamt is a whole number in fen, so 1234 becomes
                // the decimal 12.34. Decimal division keeps two-digit cents exact, which a double
                // would not guarantee.
                decimal money = Convert.ToDecimal(trxamt) / 100;
                // On this path limit_pay, idno, truename and asinfo are not sent. subbranch
                // becomes ZFTPay's store_id and kusercode becomes its store_name.
                string retMsg = ZFTPay(money.ToString(), reqsn, authcode, body, remark, AllInPayConfig.pid,subbranch,kusercode);
                return retMsg;
            }
            else
            {
                // buildBasicParam supplies merchant identity, version and a fresh randomstr.
                // Dictionary.Add throws on a repeated key, so none of the names added below may
                // match those base keys.
                Dictionary<string, string> param = buildBasicParam();
                param.Add("trxamt", trxamt.ToString());
                param.Add("reqsn", reqsn);
                param.Add("body", body);
                param.Add("remark", remark);
                param.Add("authcode", authcode);
                param.Add("limit_pay", limit_pay);
                param.Add("idno", idno);
                param.Add("truename", truename);
                param.Add("asinfo", asinfo);
                param.Add("subbranch", subbranch);
                //参数排序,签名
                param.Add("sign", AppUtil.signParam(param, AppConstants.APPKEY));
                // This log line and the one after the request carry timestamps around the HTTP
                // round trip, so its duration can be read from the log; both are written at error
                // level whatever the outcome.
                Log.Error("易支付内部点1：" + DateTime.Now.ToString());
                //发送POST请求
                Dictionary<string, string> retParam = doRequest(param, "/scanqrpay");
                Log.Error("易支付内部点2：" + DateTime.Now.ToString());
                // doRequest has already turned a bad reply signature into retcode FAIL, so SUCCESS
                // here means the gateway accepted the call and its reply verified. trxstatus then
                // decides: "0000" means paid; empty, "2000" or "2008" means still in progress;
                // anything else means failure.
                if ("SUCCESS".Equals(retParam["retcode"]))
                {
                    if ("0000".Equals(retParam["trxstatus"]))
                    {
                        // Example: reqsn "A100" and trxid "T9" give "SUCCESS^A100^T9".
                        return "SUCCESS" + "^" + retParam["reqsn"] + "^" + retParam["trxid"];
                    }
                    else if (string.IsNullOrEmpty(retParam["trxstatus"]) || "2000".Equals(retParam["trxstatus"]) || "2008".Equals(retParam["trxstatus"]))
                    {
                        //支付中，需要继续调用查询接口查询订单状态
                        return "PAYING^" + retParam["reqsn"] + "^" + retParam["trxid"] + "^" + (retParam.ContainsKey("errmsg") ? retParam["errmsg"] : "");
                    }
                    else if (retParam.ContainsKey("errmsg") && !String.IsNullOrEmpty(retParam["errmsg"]))
                    {
                        // Failure text is errmsg when that key exists and is non-empty. Otherwise
                        // the next branch returns a fixed unknown-reason text.
                        return "FAIL" + "^" + retParam["errmsg"];
                    }
                    else
                    {
                        return "FAIL" + "^" + "未知原因";
                    }

                }
                else
                {
                    //进入此分支的返回值只可能两种情况
                    //1、retcode是FAIL，此时一定带有errmsg，retmsg
                    if (retParam.ContainsKey("trxid"))
                    {
                        // For a non-SUCCESS reply doRequest copied retmsg into reqsn, so this
                        // yields FAIL^retmsg, plus ^trxid when the reply had one. After a
                        // signature mismatch reqsn still holds the order number instead.
                        return retParam["retcode"] + "^" + retParam["reqsn"] + "^" + retParam["trxid"];
                    }
                    //2、retcode是SUCCESS，但是参数异常
                    return retParam["retcode"] + "^" + retParam["reqsn"];
                }
            }
        }

        /// <summary>
        /// 扫码支付订单查询
        /// </summary>
        /// <param name="reqsn">交易流水号，此ID用于在通联返ID，与成功后返回的reqsn完全相同</param>
        /// <param name="trxid">通联返回的ID号，建议使用此ID号查询</param>
        /// <returns>返回1,2或0，分别表示查询成功、交易处理中、查询失败</returns>
        public static int query(string reqsn, string trxid, string paynum = "")
        {
            // Same DJTD routing as scanqrpay. The Fy branch needs paynum because Fy_GetOrderStatus
            // derives order_type from its first two characters through GetPayType. The "4" branch
            // queries with order_type 5.
            if (AllInPayConfig.DJTD == "1")
            {
                /*富友支付*/
                int status = Fy_GetOrderStatus(reqsn, paynum, AllInPayConfig.pid);
                return status;
            }
            else if (AllInPayConfig.DJTD == "4")
            {
                int status = ZFT_GetOrderStatus(reqsn, AllInPayConfig.pid, 5);
                return status;
            }
            else
            {
                // Both reqsn and trxid identify the order and both are sent. The signature is
                // added afterwards so it covers them.
                Dictionary<string, string> param = buildBasicParam();
                param.Add("reqsn", reqsn);
                param.Add("trxid", trxid);
                //参数排序，签名
                param.Add("sign", AppUtil.signParam(param, AppConstants.APPKEY));
                //发送POST请求
                Dictionary<string, string> retParam = doRequest(param, "/query");
                // Only "0000" yields 1, and only a trxstatus starting with "3" yields 0 (e.g.
                // "3045"). Every other outcome yields 2, including a refused or unverified reply,
                // so the order is treated as pending rather than settled.
                if ("SUCCESS".Equals(retParam["retcode"]))
                {
                    if ("0000".Equals(retParam["trxstatus"]))
                    {
                        return 1;
                    }
                    else if (string.IsNullOrEmpty(retParam["trxstatus"]) || "2000".Equals(retParam["trxstatus"]) || "2008".Equals(retParam["trxstatus"]))
                    {
                        return 2;
                    }
                    else if (!string.IsNullOrEmpty(retParam["trxstatus"]) && "3".Equals(retParam["trxstatus"].Substring(0, 1)))
                    {
                        // A trxstatus starting with "3" is the only gateway status read as a
                        // definite failure.
                        return 0;
                    }
                    else
                    {
                        return 2;
                    }

                }
                else
                {
                    // A non-SUCCESS or signature-failed reply says nothing about the order itself,
                    // so it is reported as pending, not failed.
                    return 2;
                }
            }
        }




        /// <summary>
        /// 支付异常撤销
        /// </summary>
        /// <param name="reqsn">交易流水号，此ID用于在通联返ID，与成功后返回的reqsn完全相同</param>
        /// <param name="trxid">通联返回的ID号，建议使用此ID号撤销</param>
        /// <param name="trxamt">标价金额，对实收金额没有影响</param>
        /// <returns>返回值格式：SUCCESS^取消订单成功 或者 FAIL^错误描述信息</returns>
        public static string cancel(string reqsn, string trxid, string trxamt)
        {
            // cancel has no DJTD branch: it always goes to the AppConstants.API_URL gateway with
            // the APPKEY signature, whatever back end took the payment.
            Dictionary<string, string> param = buildBasicParam();
            // The cancel needs a reqsn of its own, distinct from the original. Appending the
            // current millisecond (0 to 999) gives, for example, "A100-457" for order "A100",
            // while the original number goes in oldreqsn.
            param.Add("reqsn", reqsn + "-" + DateTime.Now.Millisecond.ToString());
            param.Add("oldreqsn", reqsn);
            // trxamt arrives here already as text, whereas the pay and refund methods take a long.
            param.Add("trxamt", trxamt);
            param.Add("oldtrxid", trxid);

            //参数排序，签名
            param.Add("sign", AppUtil.signParam(param, AppConstants.APPKEY));
            //发送POST请求
            Dictionary<string, string> retParam = doRequest(param, "/cancel");
            // Cancellation maps "0000" to success, in-progress codes to a retry-later FAIL, and
            // codes starting with "3" to FAIL carrying errmsg.
            if ("SUCCESS".Equals(retParam["retcode"]))
            {
                if ("0000".Equals(retParam["trxstatus"]))
                {
                    return "SUCCESS^取消订单成功";
                }
                else if (string.IsNullOrEmpty(retParam["trxstatus"]) || "2000".Equals(retParam["trxstatus"]) || "2008".Equals(retParam["trxstatus"]))
                {
                    return "FAIL^交易处理中，请稍后再试";
                }
                else if (!string.IsNullOrEmpty(retParam["trxstatus"]) && "3".Equals(retParam["trxstatus"].Substring(0, 1)))
                {
                    return "FAIL^" + retParam["errmsg"];
                }
                else
                {
                    // Any other trxstatus returns retcode and reqsn, so the caller sees SUCCESS
                    // followed by the generated cancel reqsn rather than FAIL.
                    return retParam["retcode"] + "^" + retParam["reqsn"];
                }

            }
            else
            {
                // After a signature mismatch retcode is FAIL, but retmsg here is whatever the
                // gateway sent with its otherwise successful reply.
                return "FAIL^" + retParam["retmsg"];
            }
        }


        /// <summary>
        /// 扫码支付退款
        /// </summary>
        /// <param name="reqsn">退款订单单号，不能与原单相同</param>
        /// <param name="oldreqsn">原交易订单单号</param>
        /// <param name="trxamt">退款金额</param>
        /// <returns>返回值格式：SUCCESS^reqsn^trxid 或者 PAYING^reqsn^错误信息 或者 FAIL^错误描述信息</returns>
        public static string Refund(string reqsn, string oldreqsn, long trxamt, string paynum = "", string remake = "")
        {
            // Timestamped log before dispatch; the "...2" lines after each branch give the
            // refund's duration.
            Log.Error("易支付退款内部点1：" + DateTime.Now.ToString());
            // Fy_Refund gets trxamt as a fen string, paynum for GetPayType, and remake as its
            // common argument.
            if (AllInPayConfig.DJTD == "1")
            {
                /*富友支付*/
                string retMsg = Fy_Refund(reqsn, oldreqsn, paynum, remake, AllInPayConfig.pid, trxamt.ToString());
                Log.Error("易支付退款内部点2：" + DateTime.Now.ToString());
                return retMsg;
            }
            else if (AllInPayConfig.DJTD == "4")
            {
                // The same converted value is sent as both total_fee and refund_amount; for
                // example, 500 fen becomes "5" for each. oldreqsn is passed as the original order
                // and reqsn as the refund number.
                decimal money = Convert.ToDecimal(trxamt) / 100;
                string retMsg = ZFT_Refund(money.ToString(), money.ToString(),AllInPayConfig.pid,oldreqsn,reqsn);
                Log.Error("易支付支付通退款内部点2：" + DateTime.Now.ToString());
                return retMsg;
            }
            else
            {
                // The gateway refund sends only the amount and the two order numbers. reqsn must
                // differ from oldreqsn, as the parameter notes require.
                Dictionary<string, string> param = buildBasicParam();
                param.Add("trxamt", trxamt.ToString());
                param.Add("reqsn", reqsn);
                param.Add("oldreqsn", oldreqsn);

                //参数排序,签名
                param.Add("sign", AppUtil.signParam(param, AppConstants.APPKEY));
                //发送POST请求
                Dictionary<string, string> retParam = doRequest(param, "/refund");
                Log.Error("易支付退款内部点2：" + DateTime.Now.ToString());
                // Mapping as in scanqrpay, except that any non-SUCCESS reply becomes FAIL^retmsg
                // with no order numbers.
                if ("SUCCESS".Equals(retParam["retcode"]))
                {
                    if ("0000".Equals(retParam["trxstatus"]))
                    {
                        return "SUCCESS^" + retParam["reqsn"] + "^" + retParam["trxid"];
                    }
                    else if (string.IsNullOrEmpty(retParam["trxstatus"]) || "2000".Equals(retParam["trxstatus"]) || "2008".Equals(retParam["trxstatus"]))
                    {
                        //退款中
                        return "PAYING" + "^" + retParam["reqsn"] + "^" + retParam["trxid"] + "^" + (retParam.ContainsKey("errmsg") ? retParam["errmsg"] : "");
                    }
                    else if (retParam.ContainsKey("errmsg") && !String.IsNullOrEmpty(retParam["errmsg"]))
                    {
                        return "FAIL" + "^" + retParam["errmsg"];
                    }
                    else
                    {
                        return "FAIL" + "^" + "未知原因";
                    }

                }
                else
                {
                    return "FAIL" + "^" + retParam["retmsg"];
                }
            }

        }



        /// <summary>
        /// 构建基础请求参数
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, string> buildBasicParam()
        {
            // Every gateway request starts with this dictionary. Callers add their fields and then
            // sign the whole set, so these entries are covered by each signature.
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("cusid", AppConstants.CUSID);
            param.Add("appid", AppConstants.APPID);
            param.Add("version", AppConstants.APIVERSION);
            // ToFileTime converts the current local time to 100-nanosecond intervals since 1601
            // UTC, an 18-digit number for present-day times, so each request carries a different
            // randomstr unless two calls read the same clock tick.
            param.Add("randomstr", DateTime.Now.ToFileTime().ToString());
            // orgid is sent for every DJTD value except "2".
            if (AllInPayConfig.DJTD != "2")
            { 
                param.Add("orgid",AppConstants.ORGID);
            }

            return param;
        }

        /// <summary>
        /// Posts like doRequest but reduces the reply to text: retcode^reqsn when the signature
        /// matches, FAIL plus a signature-failure text when it does not, and FAIL^reqsn for a
        /// non-SUCCESS reply.
        /// </summary>
        private static string doRequestXX(Dictionary<string, string> param, string url)
        {

            string resJson = HttpUtil.CreatePostHttpResponse(AppConstants.API_URL + url, param, Encoding.UTF8);
            Dictionary<string, string> resMap = (Dictionary<string, string>)JsonConvert.DeserializeObject(resJson, typeof(Dictionary<string, string>));

            if ("SUCCESS".Equals(resMap["retcode"]))
            {
                string hmacSign = resMap["sign"];
                // The signature is computed over the other fields, so sign must be taken out
                // before it is recomputed.
                resMap.Remove("sign");
                string bufSign = AppUtil.signParam(resMap, AppConstants.APPKEY);
                if (hmacSign.Equals(bufSign))
                {
                    return resMap["retcode"] + "^" + resMap["reqsn"];
                }
                else
                {

                    return "FAIL^验签失败";
                }

            }
            else
            {
                return "FAIL^" + resMap["reqsn"];
            }

        }


        /// <summary>
        /// 发送POST请求
        /// </summary>
        /// <param name="param">通联Api参数</param>
        /// <param name="url">通联Api URL</param>
        /// <returns></returns>
        private static Dictionary<string, string> doRequest(Dictionary<string, string> param, string url)
        {

            // The reply is deserialized as a flat string-to-string dictionary. A nested JSON
            // object in it would make JsonConvert throw.
            string resJson = HttpUtil.CreatePostHttpResponse(AppConstants.API_URL + url, param, Encoding.UTF8);
            Dictionary<string, string> resMap = (Dictionary<string, string>)JsonConvert.DeserializeObject(resJson, typeof(Dictionary<string, string>));

            // The reply signature is checked only when retcode is SUCCESS; failed replies are
            // passed on unchecked.
            if ("SUCCESS".Equals(resMap["retcode"]))
            {
                // sign is read first and then removed, because the signature covers every other
                // field. The recomputed value must match as exact text.
                string hmacSign = resMap["sign"];
                resMap.Remove("sign");
                string bufSign = AppUtil.signParam(resMap, AppConstants.APPKEY);
                if (!hmacSign.Equals(bufSign))
                {
                    // A mismatch is not thrown. It is reported by forcing retcode to FAIL, which
                    // every caller treats as failure, while reqsn, trxid and the other fields stay
                    // as received.
                    resMap["retcode"] = "FAIL";
                }
            }
            else
            {
                // For a failed call the message is copied into reqsn. Callers that build
                // retcode^reqsn then produce FAIL^message without a separate branch, at the cost
                // of the order number that reqsn held.
                resMap["reqsn"] = resMap["retmsg"];

            }
            // When retcode was SUCCESS the returned map no longer contains sign.
            return resMap;

        }



        /// <summary>
        /// Payment through the gateway's /pay endpoint with an RSA signature. Unlike RsA_Scanpay,
        /// it also carries paytype, acct and notify_url, and its reply is checked by
        /// RSA_doRequestMap, which reports problems in the map instead of throwing.
        /// </summary>
        public static string RsA_Pay(long trxamt, string reqsn, string paytype, string body, string remark, string acct, string authcode,
            string notify_url, string limit_pay, string subbranch,string kusercode)
        {
            Log.Error("易支付内部点1：" + DateTime.Now.ToString());
            // The Fy and ZFT branches ignore paytype, acct and notify_url; only the gateway branch
            // sends them.
            if (AllInPayConfig.DJTD == "1")
            {
                /*富友支付*/
                string retMsg = FyPay(authcode, remark, AllInPayConfig.pid,reqsn, trxamt.ToString(),kusercode);
                Log.Error("易支付--富友--内部点2：" + DateTime.Now.ToString());
                return retMsg;
            }
            else if (AllInPayConfig.DJTD == "4")
            {
                /*支付通 */
                decimal money = Convert.ToDecimal(trxamt) / 100;
                // Here subbranch is ZFTPay's store_id and kusercode its store_name, as in
                // scanqrpay.
                string retMsg = ZFTPay(money.ToString(), reqsn, authcode, body, remark, AllInPayConfig.pid, subbranch, kusercode);
                Log.Error("易支付--支付通--内部点2：" + DateTime.Now.ToString());
                return retMsg;
            }
            else
            {
                // Gateway branch: basic parameters plus the order fields, posted to /pay.
                Dictionary<string, string> param = buildBasicParam();
                param.Add("trxamt", trxamt.ToString());
                param.Add("reqsn", reqsn);
                param.Add("paytype", paytype);
                param.Add("body", body);
                param.Add("remark", remark);
                param.Add("acct", acct);
                // The subbranch argument is not used in this branch. The store field comes from
                // AppConstants.POSNO and is left out entirely when that is empty, so it then drops
                // out of the signature as well.
                if (!string.IsNullOrEmpty(AppConstants.POSNO))
                {
                    param.Add("subbranch", AppConstants.POSNO);
                }
                param.Add("authcode", authcode);
                param.Add("notify_url", notify_url);
                param.Add("limit_pay", limit_pay);
                // signtype is added before signing, so the RSA signature covers it too.
                param.Add("signtype", "RSA");
                //参数排序,签名
                param.Add("sign", AppUtil_RSA.signParam(param));
                //发送POST请求
                Dictionary<string, string> retParam = RSA_doRequestMap(param, "/pay");
                Log.Error("易支付内部点2：" + DateTime.Now.ToString());
                // RSA_doRequestMap turns a failed RSA check into retcode FAIL and copies retmsg
                // into reqsn on errors, so the same outcome mapping as scanqrpay applies here.
                if ("SUCCESS".Equals(retParam["retcode"]))
                {
                    if ("0000".Equals(retParam["trxstatus"]))
                    {
                        return "SUCCESS" + "^" + retParam["reqsn"] + "^" + retParam["trxid"];
                    }
                    else if (string.IsNullOrEmpty(retParam["trxstatus"]) || "2000".Equals(retParam["trxstatus"]) || "2008".Equals(retParam["trxstatus"]))
                    {
                        //支付支付中，需要继续调用查询接口查询订单状态
                        return "PAYING^" + retParam["reqsn"] + "^" + retParam["trxid"] + "^" + (retParam.ContainsKey("errmsg") ? retParam["errmsg"] : "");
                    }
                    else if (retParam.ContainsKey("errmsg") && !String.IsNullOrEmpty(retParam["errmsg"]))
                    {
                        return "FAIL" + "^" + retParam["errmsg"];
                    }
                    else
                    {
                        return "FAIL" + "^" + "未知原因";
                    }

                }
                else
                {
                    //进入此分支的返回值只可能两种情况
                    //1、retcode是FAIL，此时一定带有errmsg，retmsg
                    if (retParam.ContainsKey("trxid"))
                    {
                        // Gives FAIL^retmsg^trxid for a refused call, or FAIL^reqsn^trxid after a
                        // failed RSA check.
                        return retParam["retcode"] + "^" + retParam["reqsn"] + "^" + retParam["trxid"];
                    }
                    //2、retcode是SUCCESS，但是参数异常
                    return retParam["retcode"] + "^" + retParam["reqsn"];
                }
            }
        }

        /// <summary>
        /// 扫码支付
        /// </summary>
        /// <param name="trxamt">标价金额</param>
        /// <param name="reqsn">商户订单号</param>
        /// <param name="body">商品标题</param>
        /// <param name="remark">商品描述</param>       
        /// <param name="acct">消费者账号</param>
        /// <param name="authcode">授权码</param>
        /// <param name="limit_pay">指定支付方式</param>
        /// <param name="subbranch">门店号</param>
        /// <returns>返回值格式：SUCCESS^reqsn^trxid 或者 PAYING^reqsn^trxid^错误描述信息 或者 FAIL^错误描述信息</returns>
        public static string RsA_Scanpay(long trxamt, string reqsn, string body, string remark, string acct, 
            string authcode,string limit_pay, string subbranch, string kusercode)
        {
            // Same DJTD routing as scanqrpay. The Fy and ZFT branches never use acct or limit_pay.
            if (AllInPayConfig.DJTD == "1")
            {
                /*富友支付*/
                string retMsg = FyPay(authcode, remark, AllInPayConfig.pid,reqsn, trxamt.ToString(), kusercode);
                return retMsg;
            }
            else if (AllInPayConfig.DJTD == "4")
            {
                /*支付通微信*/
                decimal money = Convert.ToDecimal(trxamt) / 100;
                string retMsg = ZFTPay(money.ToString(), reqsn, authcode, body, remark, AllInPayConfig.pid, subbranch, kusercode);
                return retMsg;
            }
            else
            {
                // Same fields as scanqrpay minus idno, truename and asinfo, plus acct, signed with
                // AppUtil_RSA instead of APPKEY.
                Dictionary<string, string> param = buildBasicParam();
                param.Add("trxamt", trxamt.ToString());
                param.Add("reqsn", reqsn);
                param.Add("body", body);
                // As in RsA_Pay, the store field comes from AppConstants.POSNO, not from the
                // subbranch argument, and is omitted when that is empty.
                if (!string.IsNullOrEmpty(AppConstants.POSNO))
                {
                    param.Add("subbranch", AppConstants.POSNO);
                }
                param.Add("remark", remark);
                param.Add("authcode", authcode);
                param.Add("limit_pay", limit_pay);
                param.Add("signtype", "RSA");
                //参数排序,签名
                param.Add("sign", AppUtil_RSA.signParam(param));
                //发送POST请求
                Dictionary<string, string> retParam = RSA_doRequest(param, "/scanqrpay");

                // RSA_doRequest throws instead of returning on a non-SUCCESS reply or a failed RSA
                // check. Those cases reach the caller as exceptions carrying retmsg or a
                // signature-failure text, and any map that does come back has retcode SUCCESS.
                if ("SUCCESS".Equals(retParam["retcode"]))
                {
                    if ("0000".Equals(retParam["trxstatus"]))
                    {
                        // Example: "SUCCESS^A100^T9" for order "A100" and gateway id "T9".
                        return "SUCCESS" + "^" + retParam["reqsn"] + "^" + retParam["trxid"];
                    }
                    else if (string.IsNullOrEmpty(retParam["trxstatus"]) || "2000".Equals(retParam["trxstatus"]) || "2008".Equals(retParam["trxstatus"]))
                    {
                        //支付中，需要继续调用查询接口查询订单状态
                        return "PAYING^" + retParam["reqsn"] + "^" + retParam["trxid"] + "^" + (retParam.ContainsKey("errmsg") ? retParam["errmsg"] : "");
                    }
                    else if (retParam.ContainsKey("errmsg") && !String.IsNullOrEmpty(retParam["errmsg"]))
                    {
                        return "FAIL" + "^" + retParam["errmsg"];
                    }
                    else
                    {
                        return "FAIL" + "^" + "未知原因";
                    }

                }
                else
                {
                    //进入此分支的返回值只可能两种情况
                    //1、retcode是FAIL，此时一定带有errmsg，retmsg
                    if (retParam.ContainsKey("trxid"))
                    {
                        return retParam["retcode"] + "^" + retParam["reqsn"] + "^" + retParam["trxid"];
                    }
                    //2、retcode是SUCCESS，但是参数异常
                    return retParam["retcode"] + "^" + retParam["reqsn"];
                }
            }
        }



        /// <summary>
        /// 支付异常撤销
        /// </summary>
        /// <param name="trxamt">标价金额，对实收金额没有影响</param>
        /// <param name="reqsn">交易流水号，此ID用于在通联返ID，与成功后返回的reqsn完全相同</param>
        /// <param name="oldtrxid">通联返回的ID号，建议使用此ID号退款或者查询</param>
        /// <param name="oldreqsn">原交易订单单号</param>
        /// <returns>返回值格式：SUCCESS^取消订单成功 或者 FAIL^错误描述信息</returns>
        public static string RSA_Cancel(long trxamt, string reqsn, string oldtrxid,
           string oldreqsn)
        {
            // No DJTD branch here. The caller supplies both the new reqsn and the original
            // identifiers, and trxamt is a long turned into text.
            Dictionary<string, string> param = buildBasicParam();
            param.Add("trxamt", trxamt.ToString());
            param.Add("reqsn", reqsn);
            param.Add("oldtrxid", oldtrxid);
            param.Add("oldreqsn", oldreqsn);
            param.Add("signtype", "RSA");
            //参数排序，签名
            param.Add("sign", AppUtil_RSA.signParam(param));
            //发送POST请求
            Dictionary<string, string> retParam = RSA_doRequest(param, "/cancel");
            // Outcomes as in cancel. A refused call or a failed RSA check surfaces as an exception
            // from RSA_doRequest, not as a FAIL string.
            if ("SUCCESS".Equals(retParam["retcode"]))
            {
                if ("0000".Equals(retParam["trxstatus"]))
                {
                    return "SUCCESS^取消订单成功";
                }
                else if (string.IsNullOrEmpty(retParam["trxstatus"]) || "2000".Equals(retParam["trxstatus"]) || "2008".Equals(retParam["trxstatus"]))
                {
                    return "FAIL^交易处理中，请稍后再试";
                }
                else if (!string.IsNullOrEmpty(retParam["trxstatus"]) && "3".Equals(retParam["trxstatus"].Substring(0, 1)))
                {
                    return "FAIL^" + retParam["errmsg"];
                }
                else
                {
                    // Any other trxstatus returns SUCCESS^reqsn, carrying the reqsn echoed by the
                    // gateway.
                    return retParam["retcode"] + "^" + retParam["reqsn"];
                }

            }
            else
            {
                return "FAIL^" + retParam["retmsg"];
            }
        }


        /// <summary>
        /// 笔扫支付退款
        /// </summary>
        /// <param name="trxamt">退款金额</param>
        /// <param name="reqsn">退款订单单号，不能与原单相同</param>
        /// <param name="oldtrxid">通联返回的ID号，建议使用此ID号退款或者查询</param>
        /// <param name="oldreqsn">原交易订单单号</param>
        /// <returns>返回值格式：SUCCESS^reqsn^trxid 或者 PAYING^reqsn^错误信息 或者 FAIL^错误描述信息</returns>
        public static string RSA_Refund(long trxamt, string reqsn, string oldtrxid,
           string oldreqsn, string paynum = "", string remake = "")
        {
            // Same Fy and ZFT routing as Refund. oldtrxid is sent only in the gateway branch, and
            // paynum and remake only in the Fy branch.
            if (AllInPayConfig.DJTD == "1")
            {
                /*富友支付*/
                string retMsg = Fy_Refund(reqsn, oldreqsn, paynum, remake, AllInPayConfig.pid, trxamt.ToString());
                Log.Error("易支付退款内部点2：" + DateTime.Now.ToString());
                return retMsg;
            }
            else if (AllInPayConfig.DJTD == "4")
            {
                decimal money = Convert.ToDecimal(trxamt) / 100;
                string retMsg = ZFT_Refund(money.ToString(), money.ToString(), AllInPayConfig.pid, oldreqsn, reqsn);
                Log.Error("易支付支付通退款内部点2：" + DateTime.Now.ToString());
                return retMsg;
            }
            else
            {
                // Gateway refund: new reqsn plus both identifiers of the original payment, signed
                // with RSA and posted to /refund.
                Dictionary<string, string> param = buildBasicParam();
                param.Add("trxamt", trxamt.ToString());
                param.Add("reqsn", reqsn);
                param.Add("oldtrxid", oldtrxid);
                param.Add("oldreqsn", oldreqsn);
                param.Add("signtype", "RSA");
                //参数排序,签名
                param.Add("sign", AppUtil_RSA.signParam(param));
                //发送POST请求
                Dictionary<string, string> retParam = RSA_doRequest(param, "/refund");
                // Mapping as in Refund. The non-SUCCESS branch is reached only if RSA_doRequest
                // returns such a map, because it throws for refused calls.
                if ("SUCCESS".Equals(retParam["retcode"]))
                {
                    if ("0000".Equals(retParam["trxstatus"]))
                    {
                        return "SUCCESS^" + retParam["reqsn"] + "^" + retParam["trxid"];
                    }
                    else if (string.IsNullOrEmpty(retParam["trxstatus"]) || "2000".Equals(retParam["trxstatus"]) || "2008".Equals(retParam["trxstatus"]))
                    {
                        //退款中
                        return "PAYING" + "^" + retParam["reqsn"] + "^" + retParam["trxid"] + "^" + (retParam.ContainsKey("errmsg") ? retParam["errmsg"] : "");
                    }
                    else if (retParam.ContainsKey("errmsg") && !String.IsNullOrEmpty(retParam["errmsg"]))
                    {
                        return "FAIL" + "^" + retParam["errmsg"];
                    }
                    else
                    {
                        return "FAIL" + "^" + "未知原因";
                    }

                }
                else
                {
                    return "FAIL" + "^" + retParam["retmsg"];
                }
            }

        }



        /// <summary>
        /// 扫码支付订单查询
        /// </summary>
        /// <param name="reqsn">交易流水号，此ID用于在通联返ID，与成功后返回的reqsn完全相同</param>
        /// <param name="trxid">通联返回的ID号，建议使用此ID号查询</param>
        /// <returns>返回1,2或0，分别表示查询成功、交易处理中、查询失败</returns>
        public static int RSA_Query(string reqsn, string trxid, string paynum = "")
        {
            // Only DJTD "1" has its own branch here. Every other value, "4" included, is sent to
            // the gateway with an RSA signature.
            if (AllInPayConfig.DJTD == "1")
            {
                /*富友支付*/
                int status = Fy_GetOrderStatus(reqsn, paynum, AllInPayConfig.pid);
                return status;
            }
            else
            {
                Dictionary<string, string> param = buildBasicParam();
                param.Add("reqsn", reqsn);
                param.Add("trxid", trxid);
                param.Add("signtype", "RSA");
                //参数排序，签名
                param.Add("sign", AppUtil_RSA.signParam(param));
                //发送POST请求
                Dictionary<string, string> retParam = RSA_doRequest(param, "/query");
                // Status mapping as in query: 1 for "0000", 0 for codes starting with "3", 2
                // otherwise. Refused calls and failed RSA checks throw from RSA_doRequest rather
                // than returning 2.
                if ("SUCCESS".Equals(retParam["retcode"]))
                {
                    if ("0000".Equals(retParam["trxstatus"]))
                    {
                        return 1;
                    }
                    else if (string.IsNullOrEmpty(retParam["trxstatus"]) || "2000".Equals(retParam["trxstatus"]) || "2008".Equals(retParam["trxstatus"]))
                    {
                        return 2;
                    }
                    else if (!string.IsNullOrEmpty(retParam["trxstatus"]) && "3".Equals(retParam["trxstatus"].Substring(0, 1)))
                    {
                        return 0;
                    }
                    else
                    {
                        return 2;
                    }

                }
                else
                {
                    return 2;
                }
            }
        }


        /// <summary>
        /// 发送POST请求
        /// </summary>
        /// <param name="param">通联Api参数</param>
        /// <param name="url">通联Api URL</param>
        /// <returns></returns>
        private static Dictionary<string, string> RSA_doRequest(Dictionary<string, string> param, string url)
        {
            // Posts the form to API_URL plus the endpoint path and reads the JSON reply as a flat
            // string dictionary.
            string resJson = HttpUtil.CreatePostHttpResponse(AppConstants.API_URL + url, param, Encoding.UTF8);
            Dictionary<string, string> resMap = (Dictionary<string, string>)JsonConvert.DeserializeObject(resJson, typeof(Dictionary<string, string>));
            if ("SUCCESS".Equals(resMap["retcode"]))
            {
                // AppUtil_RSA.validSign receives the whole map, sign included.
                bool valid = AppUtil_RSA.validSign(resMap);
                if (valid)
                { 
                    return resMap;
                }
                else
                {
                    // Both failure paths throw a plain Exception, so callers can tell a bad
                    // signature from a refused call only by the message text.
                    throw new Exception("验签失败");
                }
            }
            else
            {
                throw new Exception(resMap["retmsg"]);
            }
        }

        /// <summary>
        /// Same post and RSA check as RSA_doRequest, but problems are reported in the map instead
        /// of thrown, mirroring doRequest: a failed check becomes retcode FAIL, and a non-SUCCESS
        /// reply has retmsg copied into reqsn. RsA_Pay relies on this so its FAIL branches can
        /// build a result string.
        /// </summary>
        private static Dictionary<string, string> RSA_doRequestMap(Dictionary<string, string> param, string url)
        {
            string resJson = HttpUtil.CreatePostHttpResponse(AppConstants.API_URL + url, param, Encoding.UTF8);
            Dictionary<string, string> resMap = (Dictionary<string, string>)JsonConvert.DeserializeObject(resJson, typeof(Dictionary<string, string>));
            if ("SUCCESS".Equals(resMap["retcode"]))
            {
                if (!AppUtil_RSA.validSign(resMap))
                {
                    resMap["retcode"] = "FAIL";
                }
            }
            else
            {
                resMap["reqsn"] = resMap["retmsg"];
            }
            return resMap;
        }



	 /// <summary>
        /// 富友支付
        /// </summary>
        /// <param name="payNum">用户支付二维码或付款码，此码来自于微信客户端(微信钱包)或支付宝客户端(支付宝钱包)；获取用户码的操作需由商户来完成；此字段必须为全数字串,不允许其它字符或空格。当有此字段时，认为本次交易为被扫支付交易(即：刷卡支付)。</param>
        /// <param name="common">商品描述，参数长度不能超过128个字符</param>
        /// <param name="money">订单金额，以分为单位，参数含义如下：1、大于等于0的正整数，如 64 表示 0.64 元; 2、同一笔 order_no 多次提交的情况下,fy_trace_no（富友支付系统内部的交易请求流水号） 和 trace_no（商户交易请求流水号）必须同为前一次交易相同的值</param>
        /// <param name="reqsn">订单号。商户整个交易环节的一个标识，各商户中间环节是全局唯一的一串订单号，当通信请求 出现异常时，此订单号用于调用 订单查询接口 来确认情况(status:0-订单生成,请发起交易 1-支付成功 2-转入退款 3-未支付 4-已关闭 5-已撤销 6-用户支付中 7-用户支付失败 8-交易错误);格式:ABCDEFG1234567;长度小于等于30字节</param>        
        public static string FyPay(string payNum, string common, string payinfoid, string reqsn, string money,string kusercode)
        {
            string retStr = string.Empty;
            //请求字段
            //以下参数参与签名   
            Dictionary<string, string> param = new Dictionary<string, string>();
            // Fixed protocol values and FyConstants settings. The merchant number is looked up
            // from payinfoid, which every caller fills from AllInPayConfig.pid.
            param.Add("version", "1");                                         //版本号，必填     
            param.Add("ins_cd", FyConstants.ins_cd);                                      //机构号，必填   
            param.Add("mchnt_cd", FyConstants.GetMchnt_cd(payinfoid));                                    //商户号，必填   
            param.Add("term_id", FyConstants.term_id);                                     //终端号，必填     
            param.Add("random_str", Guid.NewGuid().ToString("N"));              //随机字符串，必填  
            // sign starts as an empty placeholder so the key exists. It is replaced with the real
            // value after FyUtils.getSign runs on a copy.
            param.Add("sign", "");                                          //签名
            // order_type depends on the first two characters of the scanned code (see GetPayType);
            // for example, a code starting "28" is sent as ALIPAY.
            param.Add("order_type", GetPayType(payNum));                   //支付类型，必填  BESTPAY


            //以下参数不参与签名
            param.Add("goods_des", common);                                  //商品描述，必填  
            // Fields with empty values are still added, so they appear as empty elements in the
            // XML and are passed to FyUtils.getSign.
            param.Add("goods_detail", "");                //商品详情，微信、支付宝需要
            param.Add("addn_inf", "");                    //附加数据   

            //以下参数参与签名
            //1、当pay_type为“00”时该参数必送 ，微信、支付宝必填
            if (!String.IsNullOrEmpty(kusercode) && !System.Text.RegularExpressions.Regex.IsMatch(kusercode, @"[\u4e00-\u9fa5]"))
            {
                // kusercode is sent only when it is non-empty and contains no character from
                // U+4E00 to U+9FA5. It is cut to its first 20 characters, so a 25-character value
                // loses its last 5.
                param.Add("reserved_fy_term_id", kusercode.Length > 20 ? kusercode.Substring(0, 20) : kusercode);     //其中前两位 标记来源 11 POS 12 统计分析
            }
            //其中前 两位 标记来源 11 POS 12 统计分析 13 服务台 14 会 员 卡销售系统 15 会员中心
            param.Add("reserved_terminal_inf", FyConstants.reserved_terminal_inf);
            param.Add("mchnt_order_no", reqsn);               //商户订单号 
            param.Add("curr_type", "");     //币种 
            // order_amt is the raw fen amount as text, e.g. "1234" for 12.34 yuan; nothing is
            // converted here, unlike on the ZFT path.
            param.Add("order_amt", money);                     //订单金额
            param.Add("term_ip", FyConstants.term_ip);                      //终端Ip
            // Local start time as 14 digits, year through second.
            param.Add("txn_begin_ts", System.DateTime.Now.ToString("yyyyMMddHHmmss"));  //交易起始时间，微信必填

            param.Add("goods_tag", "");                //商品标记，微信可能会用到                
            param.Add("auth_code", payNum);                                        //用户唯一标识，必填        
            param.Add("sence", "1");

            param.Add("reserved_sub_appid", "");
            param.Add("reserved_limit_pay", "");
            //签名字段
            Dictionary<string, string> signParam = new Dictionary<string, string>();
            Dictionary<string, string> sendParam = new Dictionary<string, string>();

            // The entries are copied into signParam so that param keeps its empty sign for the log
            // below; getSign runs on the copy with the placeholder still present.
            foreach (KeyValuePair<string, string> item in param)
            {
                signParam.Add(item.Key, item.Value);
            }
            //生成签名
            string sign = FyUtils.getSign(signParam);
            // Removing and re-adding the key replaces the placeholder with the computed signature.
            signParam.Remove("sign");
            signParam.Add("sign", sign);

            //发送请求


            XmlDocument reqDoc = new XmlDocument();
            // Each signParam entry becomes one child element of a root <xml> element. InnerText
            // escapes characters such as & and < in the values.
            XmlElement reqRoot = reqDoc.CreateElement("xml");
            reqDoc.AppendChild(reqRoot);
            foreach (KeyValuePair<string, string> item in signParam)
            {
                XmlElement el = reqDoc.CreateElement(item.Key);
                el.InnerText = item.Value;
                reqRoot.AppendChild(el);
            }
            // OuterXml contains no declaration because none was added to the document, so the GBK
            // declaration is prepended by hand. The text is then URL-encoded with
            // FyConstants.charset and sent as the single req form field.
            string reqData = "<?xml version=\"1.0\" encoding=\"GBK\" standalone=\"yes\"?>" + reqDoc.OuterXml;
            reqData = FyUtils.UrlEncode(reqData, Encoding.GetEncoding(FyConstants.charset));
            sendParam.Add("req", reqData);
            StringBuilder messageBuilder = new StringBuilder("");
            Log.Error("易支付--富友支付--内部点1：" + DateTime.Now.ToString());
            // The logged JSON is param, so the log shows the field values with sign still empty.
            Log.Error("易支付--富友支付--提交数据：" + Newtonsoft.Json.JsonConvert.SerializeObject(param));

            // The reply body is collected in messageBuilder and then URL-decoded as UTF-8. A
            // decoded empty string is treated below as a connection failure.
            HttpUtil.Fy_CreatePostHttpResponse(FyConstants.fuiou_22_url, sendParam, messageBuilder);
            string xmlMsg = System.Web.HttpUtility.UrlDecode(messageBuilder.ToString(), Encoding.UTF8);//解码
            Log.Error("易支付--富友支付--返回数据：" + xmlMsg);
            Log.Error("易支付--富友支付--内部点2：" + DateTime.Now.ToString());

            if (string.IsNullOrEmpty(xmlMsg))
            {
                return "FAIL^支付失败，请检测网络是否通畅!";
            }
            //处理返回数据

            XmlDocument resDoc = new XmlDocument();
            // LoadXml throws on malformed text, and SelectSingleNode returns null for a missing
            // element. The reply must therefore contain result_code and both reserved order
            // numbers for these lines to succeed.
            resDoc.LoadXml(xmlMsg);
            XmlElement root = resDoc.DocumentElement;
            string result_code = root.SelectSingleNode("result_code").InnerText;
            // Only result_code "000000" counts as success. The result then carries the merchant
            // order number and the Fy order number.
            if ("000000".Equals(result_code))
            {
                return "SUCCESS^" + root.SelectSingleNode("reserved_mchnt_order_no").InnerText + "^" + root.SelectSingleNode("reserved_fy_order_no").InnerText;
            }
            else
            {
                // Every other code gives FAIL with a fixed text plus both order numbers, four
                // caret-separated fields instead of two.
                string ErrMessage = "FAIL^富友支付系统异常,请稍后手动查询结果!^" + root.SelectSingleNode("reserved_mchnt_order_no").InnerText + "^" + root.SelectSingleNode("reserved_fy_order_no").InnerText;
                switch (result_code)
                {
                    // "030010" is the only code turned into PAYING, which tells the caller to
                    // check the order later.
                    case "030010":
                        ErrMessage = "PAYING^正常支付中,请稍后手动查询结果!^" + root.SelectSingleNode("reserved_mchnt_order_no").InnerText + "^" + root.SelectSingleNode("reserved_fy_order_no").InnerText;
                        break;
                }
                return ErrMessage;
            }
        }

		  /// <summary>
        /// 扫码支付订单查询
        /// 富友
        /// </summary>
        /// <param name="mchnt_order_no">【系统商户订单号】</param>
        /// <param name="payNum">支付码</param>
        /// <returns>返回交易状态，1成功2支付中0支付失败</returns>
        public static int Fy_GetOrderStatus(string mchnt_order_no, string payNum, string payinfoid)
        {
            string retStr = string.Empty;
            //请求字段
            //以下参数参与签名   
            Dictionary<string, string> param = new Dictionary<string, string>();
            // Same envelope and signing as FyPay, identifying the order by mchnt_order_no.
            // GetPayType(payNum) needs at least two characters, so an empty paynum makes it throw.
            param.Add("version", "1");                                                  //版本号，必填     
            param.Add("ins_cd", FyConstants.ins_cd);                                    //机构号，必填   
            param.Add("mchnt_cd", FyConstants.GetMchnt_cd(payinfoid));                  //商户号，必填   
            param.Add("term_id", FyConstants.term_id);                                  //终端号，必填     
            param.Add("random_str", Guid.NewGuid().ToString("N"));                      //随机字符串，必填  
            param.Add("sign", "");                                                      //签名
            param.Add("order_type", GetPayType(payNum));                                //支付类型，必填 

            //以下参数不参与签名
            param.Add("mchnt_order_no", mchnt_order_no);                                //【系统商户订单号】

            //签名字段

            Dictionary<string, string> signParam = new Dictionary<string, string>();
            Dictionary<string, string> sendParam = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> item in param)
            {
                signParam.Add(item.Key, item.Value);
            }

            //生成签名
            string sign = FyUtils.getSign(signParam);
            // Swaps the empty placeholder for the computed signature, as in FyPay.
            signParam.Remove("sign");
            signParam.Add("sign", sign);

            //发送请求

            XmlDocument reqDoc = new XmlDocument();
            // Same XML-in-form encoding as FyPay, posted to FyConstants.fuiou_23_url.
            XmlElement reqRoot = reqDoc.CreateElement("xml");
            reqDoc.AppendChild(reqRoot);
            foreach (KeyValuePair<string, string> item in signParam)
            {
                XmlElement el = reqDoc.CreateElement(item.Key);
                el.InnerText = item.Value;
                reqRoot.AppendChild(el);
            }
            string reqData = "<?xml version=\"1.0\" encoding=\"GBK\" standalone=\"yes\"?>" + reqDoc.OuterXml;
            reqData = FyUtils.UrlEncode(reqData, Encoding.GetEncoding(FyConstants.charset));
            sendParam.Add("req", reqData);
            StringBuilder messageBuilder = new StringBuilder("");
            HttpUtil.Fy_CreatePostHttpResponse(FyConstants.fuiou_23_url, sendParam, messageBuilder);
            string xmlMsg = System.Web.HttpUtility.UrlDecode(messageBuilder.ToString(), Encoding.UTF8);//解码

            // No reply counts as failure (0) here, whereas an unrecognised reply below counts as
            // pending (2).
            if (string.IsNullOrEmpty(xmlMsg))
            {
                return 0;
            }
            //处理返回数据

            XmlDocument resDoc = new XmlDocument();
            resDoc.LoadXml(xmlMsg);
            XmlElement root = resDoc.DocumentElement;
            string result_code = root.SelectSingleNode("result_code").InnerText;
            // trans_stat is read for every reply, so that element must exist even when result_code
            // is not "000000".
            string trans_stat = root.SelectSingleNode("trans_stat").InnerText;
            // With result_code "000000", SUCCESS gives 1, USERPAYING gives 2, and PAYERROR,
            // NOTPAY, CLOSED, REVOKED or REFUND give 0. Every other combination, "9999" and "1010"
            // included, gives 2.
            switch (result_code)
            {
                case "000000":
                    switch (trans_stat)
                    {
                        case "SUCCESS":
                            return 1;
                        case "PAYERROR":
                        case "NOTPAY":
                        case "CLOSED":
                        case "REVOKED":
                        case "REFUND":
                            return 0;
                        case "USERPAYING":
                            return 2;
                    }
                    // An unlisted trans_stat leaves the inner switch and falls through to the
                    // final return of 2.
                    break;
                case "9999":
                case "1010"://交易频繁
                    return 2;
            }
            return 2;
        }

          /// <summary>
        /// 富友退款
        /// </summary>
        /// <param name="reqsn">退款订单号</param>
        /// <param name="oldreqsn">原商户订单号</param>
        /// <param name="money">退款金额</param>
        public static string Fy_Refund(string reqsn, string oldreqsn, string payNum, string common, string payinfoid, string money)
        {
            string retStr = string.Empty;
            //请求字段
            //以下参数参与签名   
            Dictionary<string, string> param = new Dictionary<string, string>();
            // Refund envelope in the same XML-in-form format as FyPay, posted to fuiou_24_url.
            param.Add("random_str", Guid.NewGuid().ToString("N"));  //随机字符串        
            param.Add("term_id", FyConstants.term_id);         //终端号           
            param.Add("ins_cd", FyConstants.ins_cd);           //机构号 
            param.Add("version", "1");   //版本         
            // refund_amt and total_amt are both set to money, so the order total is sent equal to
            // the refund amount; e.g. "500" for each when 5 yuan is refunded.
            param.Add("refund_amt", money);       //退款金额

            param.Add("sign", "");                                          //签名
            param.Add("mchnt_cd", FyConstants.GetMchnt_cd(payinfoid));                                    //商户号
            param.Add("total_amt", money);                                         //订单总金额（与原单一致）
            // refund_order_no is the new refund number and mchnt_order_no the original order
            // number.
            param.Add("refund_order_no", reqsn);
            param.Add("mchnt_order_no", oldreqsn); //原商户订单号
            // order_type again comes from the first two characters of the payment code.
            param.Add("order_type", GetPayType(payNum)); //交易路由类型
            param.Add("operator_id", ""); //操作员 
            param.Add("reserved_origi_dt", "");
            param.Add("reserved_fy_term_id", "");

            Dictionary<string, string> signParam = new Dictionary<string, string>();
            Dictionary<string, string> sendParam = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> item in param)
            {
                signParam.Add(item.Key, item.Value);
            }

            //生成签名
            string sign = FyUtils.getSign(signParam);
            signParam.Remove("sign");
            signParam.Add("sign", sign);

            //发送请求


            XmlDocument reqDoc = new XmlDocument();
            XmlElement reqRoot = reqDoc.CreateElement("xml");
            reqDoc.AppendChild(reqRoot);
            foreach (KeyValuePair<string, string> item in signParam)
            {
                XmlElement el = reqDoc.CreateElement(item.Key);
                el.InnerText = item.Value;
                reqRoot.AppendChild(el);
            }
            string reqData = "<?xml version=\"1.0\" encoding=\"GBK\" standalone=\"yes\"?>" + reqDoc.OuterXml;
            // Logging happens before URL encoding and uses param, so the log shows readable values
            // with an empty sign.
            Log.Error("易支付--富友退款--内部点1：" + DateTime.Now.ToString());
            Log.Error("易支付--富友退款--提交数据：" + Newtonsoft.Json.JsonConvert.SerializeObject(param));

            reqData = FyUtils.UrlEncode(reqData, Encoding.GetEncoding(FyConstants.charset));
            sendParam.Add("req", reqData);
            StringBuilder messageBuilder = new StringBuilder("");
            HttpUtil.Fy_CreatePostHttpResponse(FyConstants.fuiou_24_url, sendParam, messageBuilder);
            string xmlMsg = System.Web.HttpUtility.UrlDecode(messageBuilder.ToString(), Encoding.UTF8);//解码

            Log.Error("易支付--富友退款--返回数据：" + xmlMsg);
            Log.Error("易支付--富友退款--内部点2：" + DateTime.Now.ToString());

            // An empty reply becomes FAIL with a check-later text, leaving the refund's real state
            // to be confirmed separately.
            if (string.IsNullOrEmpty(xmlMsg))
            {
                return "FAIL^退款异常,请稍后手动查询结果!";
            }

            //处理返回数据

            XmlDocument resDoc = new XmlDocument();
            resDoc.LoadXml(xmlMsg);
            XmlElement root = resDoc.DocumentElement;
            string result_code = root.SelectSingleNode("result_code").InnerText;

            if ("000000".Equals(result_code))
            {
                // Success returns the refund number and transaction_id from the reply; both
                // elements must be present.
                return "SUCCESS^" + root.SelectSingleNode("refund_order_no").InnerText + "^" + root.SelectSingleNode("transaction_id").InnerText;
            }
            else
            {
                // Any other code returns FAIL with a fixed text. "030010" only changes that text;
                // it is not mapped to a pending state as in FyPay.
                string ErrMessage = "FAIL^富友支付系统异常,请稍后手动查询结果!";
                switch (result_code)
                {
                    case "030010":
                        ErrMessage = "FAIL^退款异常,请稍后手动查询结果!";
                        break;
                }
                return ErrMessage;
            }
        }



        /// <summary>
        /// 条码前面的数据开头规则和支付类型数据如下, BESTPAY天diao付 取fy21天diao付
        ///62	UNIONPAY	云闪付
        ///10	WECHAT	    微信支付
        ///11	WECHAT	    微信支付
        ///12	WECHAT	    微信支付
        ///13	WECHAT	    微信支付
        ///14	WECHAT	    微信支付
        ///15	WECHAT	    微信支付
        ///25	ALIPAY	    支付宝
        ///26	ALIPAY	    支付宝
        ///27	ALIPAY	    支付宝
        ///28	ALIPAY	    支付宝
        ///29	ALIPAY	    支付宝
        ///30	ALIPAY	    支付宝
        /// 
        ///</summary>
        /// <param name="payNumber">条码编号</param>
        /// <returns></returns>
        public static string GetPayType(string payNumber)
        {
            // Any prefix not listed below falls through to the default BESTPAY.
            string payType = "BESTPAY";
            // Only the first two characters count: "134..." gives WECHAT, "62..." UNIONPAY,
            // "28..." ALIPAY and "99..." BESTPAY. A null string, or one shorter than two
            // characters, makes Substring throw before any case is chosen.
            switch (payNumber.Substring(0, 2))
            {
                case "62":
                    payType = "UNIONPAY"; //云闪付
                    break;
                case "10":
                case "11":
                case "12":
                case "13":
                case "14":
                case "15":
                    payType = "WECHAT";  //微信
                    break;
                case "25":
                case "26":
                case "27":
                case "28":
                case "29":
                case "30":
                    payType = "ALIPAY";//支付宝
                    break;
                default:
                    payType = "BESTPAY";//天翼
                    break;
            }
            return payType;
        }
        

		  /// <summary>
        ///支付通相关接口
        /// </summary>
        /// <param name="total_fee">总价，元</param>
        /// <param name="out_trade_no">接入方订单号</param>
        /// <param name="auth_code">条码</param>
        /// <param name="title">商品名称</param>
        /// <param name="body">商品描述</param>
        /// <param name="payinfoid">支付方式ID</param>
        /// <param name="store_id">	关联线下系统门店ID（如果没有则不填，只显示通道名称） 例如：接入方门店ID 或店铺名如：4012 </param>
        /// <param name="store_name">收银员名称 如：店员A </param>
        /// <returns>SUCCESS^reqsn^trxid 或者 FAIL^错误描述信息</returns>
        public static string ZFTPay(string total_fee,string out_trade_no,string auth_code, string title, string body,string payinfoid,string store_id,string store_name)
        {
            string strMsg = "";
            // contentData collects the order fields that CalmebexPay.Pay sends.
            CalmebexPayData contentData = new CalmebexPayData();
            CalmebexPayData items = new CalmebexPayData();         
            // SetOrderParams runs before the try, so any exception it raises propagates instead of
            // becoming a FAIL string.
            SetOrderParams(contentData, items,total_fee,out_trade_no,auth_code,title,body,payinfoid,store_id,store_name);
            try
            {
                //请求接口            
                ResultMsg msg = CalmebexPay.Pay(contentData);
                // Success needs all three: the Success flag, HTTP status 200 and non-empty Data.
                // Data is then parsed as ZFTData to read out_trade_no and trade_no.
                if (msg.Success && msg.StatusCode == 200 && msg.Data != "")
                {
                    var data = JsonConvert.DeserializeObject<ZFTData>(msg.Data.ToString());
                    strMsg = "SUCCESS" + "^" + data.out_trade_no + "^" + data.trade_no;
                }
                else
                {
                    // Any other reply returns FAIL with msg.Info as the message.
                    strMsg = "FAIL" + "^" + msg.Info;                  
                }
            }
            catch (Exception ex)
            {
               // The catch requires the exception message to be a JSON ResultMsg and reports its
               // Info. A plain-text message would make this deserialization throw out of the
               // catch.
               ResultMsg msg = JsonConvert.DeserializeObject<ResultMsg>(ex.Message.ToString());
               strMsg = "FAIL" + "^" + msg.Info; 
            }
            return strMsg;
        }

        /// <summary>
        /// 支付统一下订单，必填参数
        /// </summary>
        /// <param name="payData">基本信息，每次业务变化这里肯定会变化的数据</param>
        /// <param name="goodsDetail">货物详细，具体下面的内容自己看，参数所见即所得，所以看了大概就能明确意思的</param>
        /// <param name="total_fee">价格</param>
        /// <param name="out_trade_no">接入方订单号</param>  
        /// <param name="auth_code">微信/支付宝授权码，NFC收银-用户手机中“支付码”条码(支付密码之前的那个)  银联二维码</param>
        /// <param name="title">接入方商品服务名称</param>
        /// <param name="body">接入方商品服务简要描述</param>
        /// <param name="payinfoid">支付方式ID</param>
        /// <param name="store_id">关联线下系统门店ID（如果没有则不填，只显示通道名称） 例如：接入方门店ID 或店铺名如：4012 </param>
        /// <param name="store_name">收银员名称 如：店员A </param> 
        private static void SetOrderParams(CalmebexPayData payData, CalmebexPayData goodsDetail, string total_fee, string out_trade_no, string auth_code, string title, string body,string payinfoid,string store_id,string store_name)
        {

            //以下为业务参数

            payData.SetValue("title", title);                //接入方商品服务名称
            // title and body receive the callers' body and remark arguments respectively.
            payData.SetValue("body", body);                  //接入方商品服务简要描述

            // business_id is looked up from payinfoid, which callers pass as AllInPayConfig.pid.
            payData.SetValue("business_id", ZFTConfig.Getbusiness_id(payinfoid));        //接入方业务模块ID
            payData.SetValue("auth_code", auth_code);        //扫码枪读出的条码值
            // total_fee is the yuan text built by the callers, e.g. "12.34" from 1234 fen.
            payData.SetValue("total_fee", total_fee);        //总价，元，精确到小数点后两位 
            payData.SetValue("out_trade_no", out_trade_no);  //商户订单号         
            // product_name and product_version are fixed values sent with every payment.
            payData.SetValue("product_name", "示例erp");   //软件名称
            payData.SetValue("product_version", "995");    //版本
            payData.SetValue("operator_id","");    //收银员ID 
            payData.SetValue("operator_name", "");  //收银员名称
            // store_id receives the callers' subbranch and store_name receives kusercode.
            payData.SetValue("store_id", store_id);                 //关联线下系统门店ID（如果没有则不填，只显示通道名称） 例如：接入方门店ID 或店铺名如：4012 
            payData.SetValue("store_name", store_name);         //收银员名称 如：店员A  
            // Empty optional fields are still set, so they are sent with empty values.
            payData.SetValue("goods_detail", "");           //商品详情
            payData.SetValue("goods_tag", "");    //商品标签，可参与代金券或者立减优惠的指定标签，需要在通道上配置
            payData.SetValue("sub_appid", "");               //子公众账号ID
        }

         /// <summary>
        /// 支付通退款
        /// </summary>
        /// <param name="total_fee">总价，元，精确到小数点后两位</param>
        /// <param name="refund_amount">退款金额，元，精确到小数点后两位</param>
        /// <param name="payinfoid">支付方式ID</param>
        /// <param name="out_trade_no">系统外部订单号或自定义订单号</param>  
        /// <param name="out_refund_no">订单退款号</param>  
        /// <returns></returns>
        public static string ZFT_Refund(string total_fee, string refund_amount, string payinfoid, string out_trade_no, string out_refund_no)
        {
            string strMsg = "";
            CalmebexPayData payData = new CalmebexPayData();
            // SetRefundParams runs outside the try, as SetOrderParams does in ZFTPay.
            SetRefundParams(payData,total_fee,refund_amount,payinfoid,out_trade_no,out_refund_no);
            try
            {
                //请求接口              
                ResultMsg msg = CalmebexPay.Refund(payData);
                // Same success test and result shape as ZFTPay: out_trade_no and trade_no come
                // from the reply, not the refund number.
                if (msg.Success && msg.StatusCode == 200 && msg.Data != "")
                {
                    var data = JsonConvert.DeserializeObject<ZFTData>(msg.Data.ToString());
                    strMsg = "SUCCESS" + "^" + data.out_trade_no + "^" + data.trade_no;                                   
                }
                else
                {
                    strMsg = "FAIL" + "^" + msg.Info;                
                }
            }
            catch (Exception ex)
            {
                // Same exception handling as ZFTPay: the message must parse as a JSON ResultMsg.
                ResultMsg msg = JsonConvert.DeserializeObject<ResultMsg>(ex.Message.ToString());
                strMsg = "FAIL" + "^" + msg.Info;
            }
            return strMsg;
        }

        /// <summary>
        /// 退款参数
        /// </summary>
        /// <param name="payData">退款基本信息，每次业务变化这里肯定会变化的数据</param>
        /// <param name="total_fee">价格</param>
        /// <param name="out_trade_no">原交易订单单号</param>
        /// <param name="out_refund_no">退款订单单号</param>
        /// <param name="refund_amount">退款金额</param>
        /// <param name="payinfoid">支付方式ID</param>
        private static void SetRefundParams(CalmebexPayData payData, string total_fee, string refund_amount, string payinfoid, string out_trade_no, string out_refund_no)
        { 
            // Both callers pass the same yuan value for total_fee and refund_amount.
            payData.SetValue("total_fee", total_fee);        //总价，元，精确到小数点后两位
            payData.SetValue("business_id", ZFTConfig.Getbusiness_id(payinfoid));           //接入方业务模块ID
            payData.SetValue("refund_amount", refund_amount);        //退款金额，元，精确到小数点后两位
            // Callers put the original order number in out_trade_no and the new refund number in
            // out_refund_no.
            payData.SetValue("out_trade_no", out_trade_no);  //商户订单号/平台方的订单号.如果是自定义订单号，则提交接入方订单号，如果不是自定义，则提交交易流水号
            payData.SetValue("out_refund_no", out_refund_no);  //接入方的订单退款号，自定义退款订单退款号
        }

        /// <summary>
        /// 支付通订单查询
        /// </summary>
        /// <param name="out_trade_no">商户订单号/平台方的订单号.如果是自定义订单号，则提交接入方订单号，如果不是自定义，则提交交易流水号</param>
        /// <param name="payinfoid">支付方式ID</param>
        /// <param name="order_type">查询类型，1为支付2为退款，3为扫码充值，4为储值消费</param>
        /// <returns>返回1,2或0，分别表示支付成功、交易处理中、支付失败</returns>
        public static int ZFT_GetOrderStatus(string out_trade_no, string payinfoid, int order_type)
        {
            CalmebexPayData contentData = new CalmebexPayData();
            // The request carries only business_id, out_trade_no and order_type; query passes 5 as
            // order_type.
            SetOrderStatusParams(contentData, out_trade_no, payinfoid, order_type);
            try
            {
                //请求接口
                ResultMsg msg = CalmebexPay.GetOrderStatus(contentData);
                // Same success test as ZFTPay. Data is parsed as OrderStatusData and only
                // trade_state is used.
                if (msg.Success && msg.StatusCode == 200 && msg.Data != "")
                {
                    var data = JsonConvert.DeserializeObject<OrderStatusData>(msg.Data.ToString());
                    // SUCCESS gives 1 and USERPAYING gives 2. NOTPAY, CLOSED, REFUND, PAYERROR,
                    // UNKNOWN and the single literal "REVOKED/REVERSE" give 0.
                    switch (data.trade_state)
                    {
                        case "SUCCESS":
                            {
                                return 1;  //支付
                            }
                        case "USERPAYING":
                            {
                                return 2;  //支付中
                            }
                        case "NOTPAY":
                        case "CLOSED":
                        case "REVOKED/REVERSE":
                        case "REFUND":
                        case "PAYERROR":
                        case "UNKNOWN":
                            {
                                return 0;  //支付失败
                            }
                    }
                    // Any trade_state not listed above is treated as pending.
                    return 2;
                }
                else
                {
                    return 2;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the call or from parsing also yield 2, so the order stays
                // pending rather than failed.
                return 2;
            }
        }

         /// <summary>
        /// 订单状态查询
        /// </summary>
        /// <param name="Data">基本信息，每次业务变化这里肯定会变化的数据</param>
        /// <param name="out_trade_no">商户订单号/平台方的订单号.如果是自定义订单号，则提交接入方订单号，如果不是自定义，则提交交易流水号</param>
        /// <param name="payinfoid">支付方式ID</param>
        /// <param name="order_type">查询类型，1为支付2为退款，3为扫码充值，4为储值消费</param>   
        private static void SetOrderStatusParams(CalmebexPayData Data, string out_trade_no, string payinfoid, int order_type)
        {
            Data.SetValue("business_id", ZFTConfig.Getbusiness_id(payinfoid));      //接入方业务模块ID
            Data.SetValue("out_trade_no", out_trade_no);    //商户订单号/平台方的订单号
            // order_type is stored as an int, not as text like the other fields.
            Data.SetValue("order_type", order_type);    //查询类型
        }

    }
}
