// 替身：后台服务器 CarpaServer 的 POS ajax 服务（真实后台的 CarpaServer.Pos.PosLoginService、PosVipPriceService、
// PosBillSaveService、GoodsnumberDataService、PosTransferGoodsService、PosBtypePriceService、PosStockService、CouponService）。
// 每个方法读写 ServerData 里的账套数据；回复的形状照 POS 端读取的方式：调用方直接 Convert 的布尔和整数不带引号，
// 按 Dictionary<string,string> 读的对象里的值都是字符串，文字一律不转义成 \u 形式。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Calmebex.CarpaServer
{
    /// <summary>
    /// POS 调用的后台方法
    /// </summary>
    public class PosServices
    {
        private readonly ServerData db;
        private readonly string url;

        /// <summary>
        /// "服务名/方法名" → 处理
        /// </summary>
        private readonly Dictionary<string, Func<JObject, string>> methods = new Dictionary<string, Func<JObject, string>>();

        /// <summary>
        /// 可下载的资料表（012 PosDataModel.GetPosDataModelList 的远程表名）
        /// </summary>
        private static readonly string[] DownTables =
        {
            "LoginUser", "Employee", "DigitConfiguration", "POSPtypeShortCutConfig", "Ac_Currency", "Ac_Items",
            "PosFlowNoConfig", "PosFlowNoPrefix", "PType_Units_Ext", "Sysdata", "Ptype", "CustomReferenceValue",
            "xw_SelfData", "xw_SelfDataType", "Ptype_Price", "Ptype_STypePrice", "PriceBillIndex", "PriceDetail",
            "PriceRule_Detail_KConfig", "PriceRule", "PriceRule_Detail_EConfig", "PriceRule_Detail_VipConfig",
            "PromoRule_Detail_KConfig", "PromoRule", "PromoRule_Detail_EConfig", "PromoRule_Detail_PConfig",
            "PromoRule_Detail_VipConfig", "PromoRule_Detail_PromotConfig", "WeighBeamConfig", "PriceRulePriority_P",
            "PriceRulePriority_S", "PType_EntryCode"
        };

        public PosServices(ServerData data, string serviceUrl)
        {
            db = data;
            url = serviceUrl;
            const string L = "PosLoginService", V = "PosVipPriceService", B = "PosBillSaveService",
                G = "GoodsnumberDataService", T = "PosTransferGoodsService", P = "PosBtypePriceService", K = "PosStockService",
                C = "CouponService";
            Add(L, "GetZTInfo", GetZTInfo); Add(L, "GetStockInfo", GetStockInfo); Add(L, "GetPosCode", GetPosCode);
            Add(L, "DandingMac", DandingMac); Add(L, "PosLogin", PosLogin); Add(L, "GetLimit", GetLimit);
            Add(L, "ExitLogin", ExitLogin); Add(L, "CheckPassWord", CheckPassWord); Add(L, "ModifyPassWord", ModifyPassWord);
            Add(L, "CheckPosVersion", CheckPosVersion); Add(L, "GetPosLiveUpdateVersion", GetPosLiveUpdateVersion);
            Add(L, "PosDogValidate", p => "false");
            Add(L, "GetSystemTime", p => Str(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
            Add(L, "GetPosDataUpdate", GetPosDataUpdate); Add(L, "GetGongGao", GetGongGao); Add(L, "ReleaseMac", ReleaseMac);
            Add(L, "GetVipCardInfoByCode", GetVipCardInfoByCode); Add(L, "CheckVipCardApplyStypeAndPosId", CheckVipCardApplyStypeAndPosId);
            Add(L, "GetJFPayVipCardInfoByCode", GetJFPayVipCardInfoByCode); Add(L, "GetVipCardInfoForChangeCent", GetVipCardInfoForChangeCent);
            Add(V, "GetVipCardInfo", GetVipCardInfo); Add(V, "DoVipCharge", DoVipCharge); Add(V, "DoVipCzAndCharge", DoVipCzAndCharge);
            Add(V, "CheckVipCardCode", CheckVipCardCode); Add(V, "DoMakeVipCard", DoMakeVipCard); Add(V, "DeleteCard", DeleteCard);
            Add(V, "DoVipCentToMoney", DoVipCentToMoney); Add(V, "GetVipDiscountOrPrice", GetVipDiscountOrPrice);
            Add(V, "GetVipDiscountOrPriceTable", GetVipDiscountOrPriceTable);
            Add(V, "GetVipCardType", GetVipCardType); Add(V, "GetApplicableStore", GetApplicableStore); Add(V, "GetVipAccount", GetVipAccount);
            Add(V, "UpdateVipCardPassword", UpdateVipCardPassword); Add(V, "DoVipAdjustCent", DoVipAdjustCent);
            Add(V, "GetVipCentToMoneyList", GetVipCentToMoneyList);
            Add(K, "GetGoodsStock", GetGoodsStock);
            Add(C, "GetCodeInfo", GetCodeInfo); Add(C, "SaveCouponBill", SaveCouponBill); Add(C, "GetCouponReport", GetCouponReport);
            Add(P, "GetBtypeDiscount", GetBtypeDiscount);
            Add(G, "GetSerialPtypeInfo", GetSerialPtypeInfo); Add(G, "GetBatchNumber", GetBatchNumber); Add(G, "GetGoodsNumber", GetGoodsNumber);
            Add(B, "SaveBill", SaveBill); Add(B, "BeingCombineBill", BeingCombineBill); Add(B, "UpdateVipCardInfo", UpdateVipCardInfo);
            Add(B, "GetPtypeVipCardCent", GetPtypeVipCardCent); Add(B, "SaveDepositBill", SaveDepositBill); Add(V, "AutoSendSMS", AutoSendSMS);
            Add(T, "GetBillList", GetBillList); Add(T, "GetBillDetailList", GetBillDetailList); Add(T, "ChageState", ChageState);
            Add(T, "SaveBill", SaveTransferBill); Add(T, "GetPtypeDeliveryStat", GetPtypeDeliveryStat);
        }

        private void Add(string service, string method, Func<JObject, string> f)
        {
            methods[service + "/" + method] = f;
        }

        /// <summary>
        /// 调用一个方法；没有的方法回 null
        /// </summary>
        public string Call(string service, string method, string body)
        {
            Func<JObject, string> f;
            if (!methods.TryGetValue(service + "/" + method, out f))
                return "null";
            JObject p = string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body);
            return f(p);
        }

        /// <summary>
        /// 下载清单里的表，以及 POS 配置用到的 PosConfigInfo、PosComSysdata、Stock、BType 和条码秤接口表
        /// </summary>
        public bool IsDownTable(string table)
        {
            return DownTables.Concat(new[] { "PosConfigInfo", "PosComSysdata", "Stock", "BType", "ElectronicScaleType", "ElectronicScaleInterfaceConfig" })
                .Contains(table, StringComparer.OrdinalIgnoreCase);
        }

        #region 参数与回复
        /// <summary>
        /// 参数（键不分大小写），没有时为空串
        /// </summary>
        private static string S(JObject p, string key)
        {
            JProperty prop = p.Properties().FirstOrDefault(x => string.Equals(x.Name, key, StringComparison.OrdinalIgnoreCase));
            return prop == null || prop.Value.Type == JTokenType.Null ? "" : prop.Value.ToString().Trim();
        }

        private static decimal D(string s)
        {
            decimal d;
            return decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0m;
        }

        private static int I(string s)
        {
            return (int)D(s);
        }

        private static string J(object o)
        {
            return JsonConvert.SerializeObject(o);
        }

        private static string Str(string s)
        {
            return JsonConvert.SerializeObject(s);
        }

        private static string Msg(string type, string message)
        {
            return J(new Dictionary<string, string> { { "type", type }, { "message", message } });
        }

        /// <summary>
        /// 参数里作为字符串传来的 JSON 对象
        /// </summary>
        private static JObject Inner(JObject p, string key)
        {
            string s = S(p, key);
            return string.IsNullOrEmpty(s) ? null : JObject.Parse(s);
        }

        private static string Md5(string s)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
        }

        private static string Text(object o)
        {
            return o == null ? "" : Convert.ToString(o, CultureInfo.InvariantCulture);
        }

        private static decimal Dec(object o)
        {
            return o == null ? 0m : Convert.ToDecimal(o, CultureInfo.InvariantCulture);
        }
        #endregion

        #region 首次配置、登录、版本
        private string GetZTInfo(JObject p)
        {
            List<Dictionary<string, object>> rows = db.Rows("select name, database from ZTInfo");
            return rows.Count == 0 ? "null" : J(rows);
        }

        private bool KnownDb(JObject p)
        {
            return db.Row("select 1 from ZTInfo where database=@p0", S(p, "database")) != null;
        }

        private string GetStockInfo(JObject p)
        {
            if (!KnownDb(p)) return "null";
            List<Dictionary<string, object>> rows = db.Rows("select KID Kid, UserCode from Stock order by KID");
            return rows.Count == 0 ? "null" : J(rows);
        }

        /// <summary>
        /// 该门店（仓库编号）下、未绑定或已绑定到本机网卡的 POS 机
        /// </summary>
        private string GetPosCode(JObject p)
        {
            if (!KnownDb(p)) return "null";
            List<Dictionary<string, object>> rows = db.Rows(
                "select t.posid, t.usercode from PosTill t join Stock k on k.KID=t.kid " +
                "where k.UserCode=@p0 and (ifnull(t.macaddr,'')='' or t.macaddr=@p1) order by t.posid",
                S(p, "branchcode"), S(p, "macAddr"));
            return rows.Count == 0 ? "null" : J(rows);
        }

        private string DandingMac(JObject p)
        {
            if (!KnownDb(p)) return Str("账套不存在！");
            Dictionary<string, object> till = db.Row("select macaddr from PosTill where posid=@p0", I(S(p, "posid")));
            if (till == null) return Str("POS机不存在！");
            string mac = Text(till["macaddr"]);
            if (mac != "" && mac != S(p, "macAddr")) return Str("该POS机已绑定其他电脑！");
            db.Exec("update PosTill set macaddr=@p0 where posid=@p1", S(p, "macAddr"), I(S(p, "posid")));
            return Str("绑定成功！");
        }

        /// <summary>
        /// 按用户编号与 MD5 密码核对收银员，返回用户行或错误信息
        /// </summary>
        private Dictionary<string, object> CheckUser(JObject p, string passKey, out string error)
        {
            error = null;
            Dictionary<string, object> user = db.Row("select * from LoginUser where UserCode=@p0", S(p, "UserCode"));
            if (user == null)
                error = "用户不存在！";
            else if (!string.Equals(Text(user["PassWord"]), S(p, passKey), StringComparison.OrdinalIgnoreCase))
                error = "密码错误，请重新输入密码！";
            return user;
        }

        private string PosLogin(JObject p)
        {
            string error;
            Dictionary<string, object> user = CheckUser(p, "PassWord", out error);
            if (error == null)
            {
                Dictionary<string, object> till = db.Row("select macaddr from PosTill where posid=@p0", I(S(p, "posid")));
                if (till == null) error = "POS机不存在！";
                else if (Text(till["macaddr"]) != S(p, "macaddress")) error = "本机未绑定该POS机！";
            }
            if (error != null) return J(new Dictionary<string, string> { { "Msg", error } });
            db.Exec("insert or replace into OnlineUser(UserCode, posid, logintime) values(@p0,@p1,@p2)", user["UserCode"], I(S(p, "posid")), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            return J(new Dictionary<string, object>
            {
                { "Msg", "登录成功！" }, { "FullName", user["FullName"] }, { "Eid", user["EID"] }, { "Lim", user["Lim"] },
                { "Etypeid", user["EtypeID"] }, { "UserCode", user["UserCode"] }, { "MaxPre", user["MaxPre"] }
            });
        }

        private string GetLimit(JObject p)
        {
            string error;
            Dictionary<string, object> user = CheckUser(p, "PassWord", out error);
            if (error != null) return J(new Dictionary<string, string> { { "Msg", error } });
            return J(new Dictionary<string, object> { { "Msg", "验证成功！" }, { "Lim", user["Lim"] } });
        }

        private string ExitLogin(JObject p)
        {
            db.Exec("delete from OnlineUser where UserCode=@p0", S(p, "UserCode"));
            return "true";
        }

        private string CheckPassWord(JObject p)
        {
            string error;
            CheckUser(p, "LocalPassWord", out error);
            return error == null ? "true" : "false";
        }

        /// <summary>
        /// 成功回空串（POS 据此同时改本地密码），失败回原因
        /// </summary>
        private string ModifyPassWord(JObject p)
        {
            if (db.Exec("update LoginUser set PassWord=@p0 where UserCode=@p1", Md5(S(p, "NewPassWord")), S(p, "UserCode")) == 0)
                return Str("用户不存在！");
            return Str("");
        }

        /// <summary>
        /// 009 按固定格式拆解：[{"PosVersion":"1.0","PosVersionSuffix":"0.8","posvernum":"3"}]
        /// </summary>
        private string CheckPosVersion(JObject p)
        {
            string num = db.Setting("posvernum");
            if (num == "") return "null";
            return "[{\"PosVersion\":\"" + db.Setting("PosVersion") + "\",\"PosVersionSuffix\":\"" + db.Setting("PosVersionSuffix") +
                   "\",\"posvernum\":\"" + num + "\"}]";
        }

        private string GetPosLiveUpdateVersion(JObject p)
        {
            string ver = db.Setting("PosLiveUpdateVersion");
            return ver == "" ? "null" : Str(ver);
        }

        /// <summary>
        /// 资料下载清单：每张表一个包，ID 是服务器资料版本，包地址为 {ServiceUrl}Pos/PosData/表名
        /// </summary>
        private string GetPosDataUpdate(JObject p)
        {
            int id = I(db.Setting("DataVersion"));
            string time = db.Setting("DataUpdateTime");
            return J(DownTables.Select(t => new Dictionary<string, object>
            {
                { "ID", id }, { "UpdateDateTime", time }, { "TableNameList", string.Join(",", DownTables) }, { "TableName", t },
                { "PackName", t }, { "HttpWebRequestUrl", url + "Pos/PosData/" + t }
            }));
        }
        /// <summary>
        /// 本 POS 机还没取过的公告（每条只给一次）
        /// </summary>
        private string GetGongGao(JObject p)
        {
            int posid = I(S(p, "posid"));
            List<Dictionary<string, object>> rows = db.Rows(
                "select id, Title, Content, Sendtime, FullName from GongGao g where not exists(select 1 from GongGaoRead r where r.gonggaoid=g.id and r.posid=@p0) order by id", posid);
            if (rows.Count == 0) return "null";
            foreach (Dictionary<string, object> r in rows)
                db.Exec("insert into GongGaoRead(gonggaoid, posid) values(@p0,@p1)", r["id"], posid);
            return J(rows.Select(r => new Dictionary<string, string>
            {
                { "Title", Text(r["Title"]) }, { "Content", Text(r["Content"]) }, { "Sendtime", Text(r["Sendtime"]) }, { "FullName", Text(r["FullName"]) }
            }));
        }

        /// <summary>
        /// 释放本机与 POS 机的绑定
        /// </summary>
        private string ReleaseMac(JObject p)
        {
            Dictionary<string, object> till = db.Row("select macaddr from PosTill where posid=@p0", I(S(p, "posid")));
            if (till == null) return Str("POS机不存在！");
            if (Text(till["macaddr"]) == "") return Str("该POS机未绑定！");
            if (Text(till["macaddr"]) != S(p, "macAddr")) return Str("该POS机绑定的不是本机！");
            db.Exec("update PosTill set macaddr='' where posid=@p0", I(S(p, "posid")));
            return Str("释放成功！");
        }
        #endregion

        #region 会员卡
        private const string CardSql =
            "select c.*, t.TypeName, t.DiscountType, t.Discount, t.CentPerYuan from VipCard c " +
            "left join VipCardType t on t.VipCardTypeID=c.VipCardTypeID ";

        private Dictionary<string, object> CardById(int id)
        {
            return db.Row(CardSql + "where c.VipCardID=@p0", id);
        }

        /// <summary>
        /// 按卡号或电话找卡（可能多张）
        /// </summary>
        private List<Dictionary<string, object>> CardsByCode(string code, string tel)
        {
            if (code == "" && tel == "") return new List<Dictionary<string, object>>();
            return db.Rows(CardSql + "where (@p0<>'' and c.VipCardCode=@p0) or (@p1<>'' and c.btel=@p1) or (@p0<>'' and c.btel=@p0) order by c.VipCardID", code, tel);
        }

        private static string StateName(object deleted)
        {
            switch (Text(deleted))
            {
                case "2": return "停用";
                case "3": return "挂失";
                default: return "启用";
            }
        }

        /// <summary>
        /// 010 VipCardInfo 的形状（LitJson 按类型读：整数、数字、字符串分清）
        /// </summary>
        private static Dictionary<string, object> CardInfo(Dictionary<string, object> c)
        {
            return new Dictionary<string, object>
            {
                { "VipCardTypeID", Convert.ToInt32(c["VipCardTypeID"]) }, { "VipCardID", Convert.ToInt32(c["VipCardID"]) },
                { "VipCardCode", Text(c["VipCardCode"]) }, { "pWord", Text(c["pWord"]) }, { "EFullName", Text(c["bname"]) },
                { "IsCz", Text(c["IsCz"]) }, { "IfJF", Text(c["IfJF"]) }, { "BID", Convert.ToInt32(c["BID"]) },
                { "czYeMoney", (double)Dec(c["czYeMoney"]) }, { "totalCent", Convert.ToInt32(c["totalCent"]) },
                { "EndDate", Text(c["EndDate"]) }, { "tel", Text(c["btel"]) }, { "serverDate", DateTime.Now.ToString("yyyy-MM-dd") },
                { "deleted", Text(c["deleted"]) }, { "stypeczyemoney", (double)Dec(c["czYeMoney"]) }
            };
        }

        private string GetVipCardInfoByCode(JObject p)
        {
            List<Dictionary<string, object>> cards;
            int id = I(S(p, "VipCardID"));
            if (id > 0)
            {
                Dictionary<string, object> c = CardById(id);
                cards = c == null ? new List<Dictionary<string, object>>() : new List<Dictionary<string, object>> { c };
            }
            else
                cards = CardsByCode(S(p, "VipCardCode"), S(p, "Tel"));
            return J(cards.Select(CardInfo));
        }

        /// <summary>
        /// 1 可用，0 出错，-1 不适用本分支机构，-2 不适用本门店
        /// </summary>
        private string CheckVipCardApplyStypeAndPosId(JObject p)
        {
            Dictionary<string, object> c = CardById(I(S(p, "VipCardId")));
            if (c == null) return "0";
            if (Convert.ToInt32(c["isapplyallstype"]) == 0 && !Text(c["applicablestypeid"]).Split(',').Contains(S(p, "billstypeid")))
                return "-1";
            if (Convert.ToInt32(c["isapplyallpos"]) == 0 && !Text(c["applicablestoreid"]).Split(',').Contains(S(p, "posid")))
                return "-2";
            return "1";
        }

        /// <summary>
        /// 积分收款：CentToMoney 是每 1 元所需积分，JFPayTotal 是积分可抵的金额
        /// </summary>
        private string GetJFPayVipCardInfoByCode(JObject p)
        {
            Dictionary<string, object> c = CardById(I(S(p, "vipCardID")));
            if (c == null) return "[]";
            Dictionary<string, object> info = CardInfo(c);
            decimal perYuan = D(db.Setting("CentToMoney"));
            info["PayFlag"] = "";
            info["CentToMoney"] = (int)perYuan;
            info["JFPayId"] = I(db.Setting("JFPayId"));
            info["JFPayTotal"] = perYuan == 0 ? 0d : (double)(Math.Floor(Dec(c["totalCent"]) / perYuan * 100) / 100);
            return J(new[] { info });
        }

        private string GetVipCardInfoForChangeCent(JObject p)
        {
            int id = I(S(p, "VipCardID"));
            Dictionary<string, object> c = id > 0 ? CardById(id) : CardsByCode(S(p, "VipCardCode"), "").FirstOrDefault();
            string err = c == null ? "会员卡不存在！" : Text(c["deleted"]) != "0" ? "该会员卡已" + StateName(c["deleted"]) + "！"
                : Text(c["IfJF"]) != "1" ? "该会员卡不积分！" : null;
            if (err != null) return J(new[] { new Dictionary<string, string> { { "errmsg", err } } });
            List<object> list = new List<object>
            {
                new Dictionary<string, object>
                {
                    { "pword", Text(c["pWord"]) }, { "vipcardcode", Text(c["VipCardCode"]) }, { "bname", Text(c["bname"]) },
                    { "totalcent", Convert.ToInt32(c["totalCent"]) }, { "stypeczyemoney", (double)Dec(c["czYeMoney"]) },
                    { "vipcardid", Convert.ToInt32(c["VipCardID"]) }
                }
            };
            list.AddRange(db.Rows("select jfcent, jfmoney from VipCentRule order by jfcent"));
            return J(list);
        }

        /// <summary>
        /// 会员卡查询（VipQueryResult：type、message、details[VipCZParam]）
        /// </summary>
        private string GetVipCardInfo(JObject p)
        {
            int id = I(S(p, "vipcardid"));
            List<Dictionary<string, object>> cards;
            if (id > 0)
            {
                Dictionary<string, object> c = CardById(id);
                cards = c == null ? new List<Dictionary<string, object>>() : new List<Dictionary<string, object>> { c };
            }
            else
                cards = CardsByCode(S(p, "vipcardcode"), "");
            Dictionary<string, object> emp = db.Row("select * from Employee where EID=@p0", I(S(p, "eid")));
            List<Dictionary<string, object>> details = cards.Select(c =>
            {
                Dictionary<string, object> k = db.Row("select * from Stock order by KID limit 1");
                string money = Dec(c["czYeMoney"]).ToString("0.00", CultureInfo.InvariantCulture);
                return new Dictionary<string, object>
                {
                    { "vipcardid", Convert.ToInt32(c["VipCardID"]) }, { "vipcardcode", Text(c["VipCardCode"]) },
                    { "VipCardTypeId", Text(c["VipCardTypeID"]) }, { "TypeName", Text(c["TypeName"]) }, { "DiscountType", Text(c["DiscountType"]) },
                    { "state", StateName(c["deleted"]) }, { "iscz", Text(c["IsCz"]) }, { "ifjf", Text(c["IfJF"]) },
                    { "bname", Text(c["bname"]) }, { "bsex", Text(c["bsex"]) }, { "btel", Text(c["btel"]) },
                    { "bbirthday", c["bbirthday"] == null || Text(c["bbirthday"]) == "" ? null : Text(c["bbirthday"]) },
                    { "createdate", Text(c["createdate"]) }, { "pycode", Text(c["pycode"]) }, { "comment", Text(c["comment"]) },
                    { "btypeid", db.Setting("btypeid") }, { "bfullname", db.Setting("bfullname") },
                    { "etypeid", emp == null ? "" : Text(emp["Etypeid"]) }, { "efullname", emp == null ? "" : Text(emp["FullName"]) },
                    { "stypeid", Text(k["STypeID"]) }, { "sfullname", db.Setting("sfullname") }, { "dtypeid", db.Setting("dtypeid") },
                    { "cid", db.Setting("cid") }, { "rate", "1" }, { "basistype", "1" },
                    { "billcode", DateTime.Now.ToString("yyyyMMddHHmmss") }, { "billdate", S(p, "billdate") },
                    { "enddate", Text(c["EndDate"]) }, { "nid", "" }, { "atypeid1", db.Setting("atypeid1") },
                    { "begincent", Text(c["begincent"]) }, { "endcent", Text(c["totalCent"]) }, { "beginmoney", Text(c["beginmoney"]) },
                    { "vipczmoney", money }, { "vipczhmoney", money }, { "isapplyallpos", Text(c["isapplyallpos"]) },
                    { "applicablestoreid", Text(c["applicablestoreid"]) }, { "applicablestorestr", Text(c["applicablestoreid"]) },
                    { "sysrow", "0" }, { "atypeid1name", db.Setting("atypeid1name") }, { "dfullname", db.Setting("dfullname") },
                    { "cfullname", db.Setting("cfullname") }, { "aloneusebsys", "false" }
                };
            }).ToList();
            return J(new Dictionary<string, object> { { "type", "ok" }, { "message", "" }, { "details", details } });
        }

        /// <summary>
        /// 核对充值单并入账：卡存在、启用、可储值、单号不重复；余额加 ntotalmoney
        /// </summary>
        private string ApplyCharge(JObject bill, string eid)
        {
            int id = I(S(bill, "vipcardid"));
            Dictionary<string, object> c = CardById(id);
            if (c == null) return "会员卡不存在！";
            if (Text(c["deleted"]) != "0") return "该会员卡已" + StateName(c["deleted"]) + "！";
            if (Text(c["IsCz"]) != "1") return "该会员卡不是储值卡！";
            string code = S(bill, "billcode");
            if (code != "" && db.Row("select 1 from VipBill where billcode=@p0", code) != null) return "单据编号已存在！";
            decimal money = D(S(bill, "ntotalmoney"));
            if (Dec(c["czYeMoney"]) + money < 0) return "会员卡余额不足！";
            db.Exec("update VipCard set czYeMoney=czYeMoney+@p0 where VipCardID=@p1", (double)money, id);
            db.Exec("insert into VipBill(vipcardid, billtype, billcode, money, cent, eid, json, created) values(@p0,'181',@p1,@p2,0,@p3,@p4,@p5)",
                id, code, (double)money, eid, bill.ToString(Formatting.None), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            return null;
        }

        private string DoVipCharge(JObject p)
        {
            JObject bill = Inner(p, "paramjson");
            if (bill == null) return Msg("error", "充值单据为空！");
            string err = null;
            db.InTransaction(() => err = ApplyCharge(bill, S(p, "eid")));
            return err == null ? J(new Dictionary<string, string> { { "type", "ok" } }) : Msg("error", err);
        }

        /// <summary>
        /// 本单积分：明细金额合计 × 卡类型每元积分，向零取整（退货扣回的与销售所得的相同）
        /// </summary>
        private int BillCent(Dictionary<string, object> card, string detailsJson)
        {
            if (string.IsNullOrEmpty(detailsJson) || card == null || Text(card["IfJF"]) != "1") return 0;
            decimal total = JArray.Parse(detailsJson).Sum(d => D(S((JObject)d, "Total")));
            return (int)Math.Truncate(total * Dec(card["CentPerYuan"]));
        }

        /// <summary>
        /// 结账：储值（找零存卡）、积分抵现、本单积分，一起入账
        /// </summary>
        private string DoVipCzAndCharge(JObject p)
        {
            int id = I(S(p, "VipCardID"));
            string err = null;
            int current = 0;
            try
            {
                db.InTransaction(() => ChargeAndCent(p, id, ref err, ref current));
            }
            catch (OperationCanceledException)
            {
            }
            if (err != null) return Msg("error", err);
            return J(new Dictionary<string, string> { { "type", "ok" }, { "CurrentCent", current.ToString() } });
        }

        /// <summary>
        /// 结账入账（在事务里执行；积分不足时抛出 OperationCanceledException 回滚已入账的储值）
        /// </summary>
        private void ChargeAndCent(JObject p, int id, ref string err, ref int current)
        {
            Dictionary<string, object> c = CardById(id);
            if (c == null) { err = "会员卡不存在！"; return; }
            if (S(p, "iscz") == "1" && Inner(p, "paramjson") != null)
            {
                err = ApplyCharge(Inner(p, "paramjson"), S(p, "eid"));
                if (err != null) return;
            }
            int cent = 0;
            if (S(p, "isjf") == "1")
            {
                cent -= (int)Math.Ceiling(D(S(p, "JFPayTotal")) * D(db.Setting("CentToMoney")));
                if (Convert.ToInt32(c["totalCent"]) + cent < 0) { err = "会员卡积分不足！"; throw new OperationCanceledException(); }
            }
            if (S(p, "updatejf") == "1")
                cent += BillCent(c, S(p, "details"));
            db.Exec("update VipCard set totalCent=totalCent+@p0 where VipCardID=@p1", cent, id);
            if (cent != 0)
                db.Exec("insert into VipBill(vipcardid, billtype, billcode, money, cent, eid, json, created) values(@p0,'jf','',0,@p1,@p2,@p3,@p4)",
                    id, cent, S(p, "eid"), S(p, "details"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            current = Convert.ToInt32(db.Scalar("select totalCent from VipCard where VipCardID=@p0", id));
        }

        /// <summary>
        /// true 表示卡已失效或信息已改（与 POS 端记的卡号不符）
        /// </summary>
        private string CheckVipCardCode(JObject p)
        {
            Dictionary<string, object> c = CardById(I(S(p, "vipcardid")));
            bool changed = c == null || Text(c["VipCardCode"]) != S(p, "vipcardcode") || Text(c["deleted"]) != "0"
                           || (Text(c["EndDate"]) != "" && S(p, "billdate") != "" &&
                               string.CompareOrdinal(Text(c["EndDate"]), DateTime.Parse(S(p, "billdate")).ToString("yyyy-MM-dd")) < 0);
            return changed ? "true" : "false";
        }

        private static readonly string[] CardColumns =
        {
            "VipCardCode", "VipCardTypeID", "BID", "bname", "btel", "bsex", "bbirthday", "baddr", "bidcard", "bpostcode", "btrade",
            "comment", "pycode", "pWord", "EndDate", "createdate", "deleted", "IsCz", "etypeid", "discounttype", "begincent",
            "beginmoney", "isapplyallstype", "applicablestypeid", "isapplyallpos", "applicablestoreid"
        };

        /// <summary>
        /// 新增（action=Add）或修改（POSModify）会员卡
        /// </summary>
        private string DoMakeVipCard(JObject p)
        {
            JObject v = Inner(p, "paramjson");
            if (v == null) return Msg("error", "会员卡信息为空！");
            string code = S(v, "vipcardcode");
            int id = I(S(v, "vipcardid"));
            if (code == "") return Msg("error", "会员卡号不能为空！");
            if (db.Row("select 1 from VipCard where VipCardCode=@p0 and VipCardID<>@p1", code, id) != null)
                return Msg("error", "会员卡号已存在！");
            object[] values =
            {
                code, I(S(v, "vipcardtypeid")), I(S(p, "bid")), S(v, "bname"), S(v, "btel"), S(v, "bsex"), S(v, "bbirthday"),
                S(v, "baddr"), S(v, "bidcard"), S(v, "bpostcode"), S(v, "btrade"), S(v, "comment"), S(v, "pycode"),
                S(v, "cardpassword"), S(v, "enddate"), S(v, "createdate") == "" ? DateTime.Now.ToString("yyyy-MM-dd") : S(v, "createdate"),
                S(v, "deleted") == "" ? "0" : S(v, "deleted"), S(v, "iscz") == "" || S(v, "iscz") == "True" || S(v, "iscz") == "1" ? "1" : "0", S(v, "etypeid"),
                S(v, "discounttype"), I(S(v, "begincent")), (double)D(S(v, "beginmoney")),
                S(v, "isapplyallstype") == "0" ? 0 : 1, S(v, "applicablestypeid"), S(v, "isapplyallpos") == "0" ? 0 : 1, S(v, "applicablestoreid")
            };
            if (S(v, "action") == "Add")
            {
                db.InTransaction(() =>
                {
                    db.Exec("insert into VipCard(" + string.Join(",", CardColumns) + ",czYeMoney,totalCent) values(" +
                            string.Join(",", CardColumns.Select((x, i) => "@p" + i)) + ",@p" + CardColumns.Length + ",@p" + (CardColumns.Length + 1) + ")",
                        values.Concat(new object[] { values[21], values[20] }).ToArray());
                    id = Convert.ToInt32(db.Scalar("select last_insert_rowid()"));
                });
            }
            else
            {
                if (CardById(id) == null) return Msg("error", "会员卡不存在！");
                // 修改资料不改密码（密码框里只是掩码，改密码走 UpdateVipCardPassword）
                db.Exec("update VipCard set " + string.Join(",", CardColumns.Select((x, i) => x + "=@p" + i).Where(x => !x.StartsWith("pWord="))) + " where VipCardID=@p" + CardColumns.Length,
                    values.Concat(new object[] { id }).ToArray());
            }
            return J(new Dictionary<string, string> { { "type", "success" }, { "vipcardid", id.ToString() } });
        }

        private string DeleteCard(JObject p)
        {
            if (db.Exec("delete from VipCard where VipCardID=@p0", I(S(p, "vipcardid"))) == 0)
                return Msg("error", "会员卡不存在！");
            return J(new Dictionary<string, string> { { "type", "success" } });
        }

        /// <summary>
        /// 积分转储值：扣积分、加余额；单号重复时回 recode
        /// </summary>
        private string DoVipCentToMoney(JObject p)
        {
            JObject bill = Inner(p, "paramjson");
            if (bill == null) return Msg("error", "单据为空！");
            int id = I(S(bill, "vipcardid"));
            string code = S(bill, "billcode");
            int cent = I(S(bill, "changecent"));
            decimal money = D(S(bill, "changemoney"));
            Dictionary<string, object> c = CardById(id);
            if (c == null) return Msg("error", "会员卡不存在！");
            if (db.Row("select 1 from VipBill where billcode=@p0", code) != null) return Msg("recode", "单据编号[" + code + "]已存在！");
            if (Convert.ToInt32(c["totalCent"]) < cent) return Msg("error", "会员卡积分不足！");
            db.InTransaction(() =>
            {
                db.Exec("update VipCard set totalCent=totalCent-@p0, czYeMoney=czYeMoney+@p1 where VipCardID=@p2", cent, (double)money, id);
                db.Exec("insert into VipBill(vipcardid, posid, billtype, billcode, money, cent, eid, json, created) values(@p0,@p7,'427',@p1,@p2,@p3,@p4,@p5,@p6)",
                    id, code, (double)money, -cent, S(bill, "etypeid"), bill.ToString(Formatting.None), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), I(S(p, "posid")));
            });
            return J(new Dictionary<string, string> { { "type", "ok" } });
        }

        private string GetVipCardType(JObject p)
        {
            return J(db.Rows("select * from VipCardType order by VipCardTypeID").Select(t => new Dictionary<string, string>
            {
                { "vipcardtypeid", Text(t["VipCardTypeID"]) }, { "typename", Text(t["TypeName"]) }, { "discounttype", Text(t["DiscountType"]) },
                { "discount", Text(t["Discount"]) }, { "ifjf", Text(t["IfJF"]) }, { "givecent", Text(t["givecent"]) },
                { "validtype", Text(t["validtype"]) }, { "validate", Text(t["validate"]) }
            }));
        }

        private string GetApplicableStore(JObject p)
        {
            return J(db.Rows("select posid, usercode, fullname from PosTill order by posid").Select(t => new Dictionary<string, string>
            {
                { "posid", Text(t["posid"]) }, { "usercode", Text(t["usercode"]) }, { "fullname", Text(t["fullname"]) }
            }));
        }

        /// <summary>
        /// 充值收款账户：现金与银行类科目
        /// </summary>
        private string GetVipAccount(JObject p)
        {
            return J(db.Rows("select * from Ac_Items where nId=1 or IsBank=1 order by nId").Select(a => new Dictionary<string, string>
            {
                { "nid", Text(a["nId"]) }, { "ntypeid", Text(a["UserCode"]) }, { "usercode", Text(a["UserCode"]) }, { "afullname", Text(a["FullName"]) }
            }));
        }

        private string UpdateVipCardPassword(JObject p)
        {
            Dictionary<string, object> c = CardById(I(S(p, "vipcardid")));
            if (c == null) return Msg("error", "会员卡不存在！");
            if (Text(c["pWord"]) != S(p, "oldpassword")) return Msg("error", "原密码错误！");
            db.Exec("update VipCard set pWord=@p0 where VipCardID=@p1", S(p, "newpassword"), c["VipCardID"]);
            return J(new Dictionary<string, string> { { "type", "ok" } });
        }

        /// <summary>
        /// 积分调整（adjustcent 可正可负，调整后不能为负）
        /// </summary>
        private string DoVipAdjustCent(JObject p)
        {
            Dictionary<string, object> c = CardById(I(S(p, "vipcardid")));
            if (c == null) return Msg("error", "会员卡不存在！");
            int cent = I(S(p, "adjustcent"));
            int total = Convert.ToInt32(c["totalCent"]) + cent;
            if (total < 0) return Msg("error", "调整后积分不能为负数！");
            db.InTransaction(() =>
            {
                db.Exec("update VipCard set totalCent=@p0 where VipCardID=@p1", total, c["VipCardID"]);
                db.Exec("insert into VipBill(vipcardid, billtype, billcode, money, cent, eid, json, created) values(@p0,'adjust','',0,@p1,@p2,@p3,@p4)",
                    c["VipCardID"], cent, S(p, "eid"), S(p, "comment"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            });
            return J(new Dictionary<string, string> { { "type", "ok" }, { "totalcent", total.ToString() } });
        }

        /// <summary>
        /// 积分转储值单据（DoVipCentToMoney 记下的）
        /// </summary>
        private string GetVipCentToMoneyList(JObject p)
        {
            string start = S(p, "startdate"), end = S(p, "enddate");
            List<Dictionary<string, object>> rows = db.Rows(
                "select b.*, c.VipCardCode, c.bname from VipBill b join VipCard c on c.VipCardID=b.vipcardid where b.billtype='427' " +
                "and (@p0='' or c.VipCardCode=@p0) and (@p1=0 or b.posid=@p1) order by b.id", S(p, "vipcardcode"), I(S(p, "posid")));
            List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, object> r in rows)
            {
                JObject b = JObject.Parse(Text(r["json"]));
                string date = S(b, "billdate") == "" ? Text(r["created"]) : S(b, "billdate");
                string day = date.Length >= 10 ? date.Substring(0, 10) : date;
                if ((start != "" && string.CompareOrdinal(day, start) < 0) || (end != "" && string.CompareOrdinal(day, end) > 0)) continue;
                list.Add(new Dictionary<string, string>
                {
                    { "billcode", Text(r["billcode"]) }, { "billdate", date }, { "vipcardcode", Text(r["VipCardCode"]) }, { "bname", Text(r["bname"]) },
                    { "efullname", S(b, "efullname") }, { "changecent", S(b, "changecent") }, { "changemoney", S(b, "changemoney") }, { "comment", S(b, "comment") }
                });
            }
            return J(list);
        }
        #endregion

        #region 价格
        /// <summary>
        /// "折扣,价格"，-1 表示没有；先找会员价表，再用卡类型折扣
        /// </summary>
        private string VipPrice(int type, int pid, int unitid)
        {
            Dictionary<string, object> r = db.Row("select discount, price from VipPrice where VipCardTypeID=@p0 and pid=@p1 and unitid=@p2", type, pid, unitid);
            if (r != null) return Dec(r["discount"]).ToString(CultureInfo.InvariantCulture) + "," + Dec(r["price"]).ToString(CultureInfo.InvariantCulture);
            object d = db.Scalar("select Discount from VipCardType where VipCardTypeID=@p0", type);
            return d == null || Dec(d) == 1 ? "-1,-1" : Dec(d).ToString(CultureInfo.InvariantCulture) + ",-1";
        }

        private string GetVipDiscountOrPrice(JObject p)
        {
            return Str(VipPrice(I(S(p, "vipcardtypeid")), I(S(p, "pid")), I(S(p, "unitid"))));
        }

        private string GetVipDiscountOrPriceTable(JObject p)
        {
            int type = I(S(p, "vipcardtypeid"));
            return J(S(p, "ptypeinfo").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(pair =>
            {
                string[] x = pair.Split(',');
                return new[] { pair, VipPrice(type, I(x[0]), x.Length > 1 ? I(x[1]) : 0) };
            }));
        }

        private string GetBtypeDiscount(JObject p)
        {
            object d = db.Scalar("select discount from BtypeDiscount where bid=@p0", I(S(p, "bid")));
            return Str(d == null ? "1" : Dec(d).ToString(CultureInfo.InvariantCulture));
        }
        #endregion

        #region 序列号与批次
        /// <summary>
        /// 扫序列号：销售时须在本仓库未售出，退货时须已售出
        /// </summary>
        private string GetSerialPtypeInfo(JObject p)
        {
            Dictionary<string, object> r = db.Row(
                "select s.*, t.fullname, t.usercode, t.standard, t.name, t.customitemfrom, t.customitemid, u.UnitsName, u.rate, " +
                "ifnull(u.EntryCode,'') barcode, ifnull(pr.retailprice,0) retailprice from SerialNo s join Ptype t on t.pid=s.pid " +
                "left join PType_Units_Ext u on u.pid=s.pid and u.unitsid=s.unitid left join Ptype_Price pr on pr.pid=s.pid " +
                "where s.serial=@p0", S(p, "serial"));
            string err = r == null ? "序列号不存在！"
                : S(p, "isbackbill") == "1" ? (Convert.ToInt32(r["sold"]) == 0 ? "该序列号未售出，不能退货！" : null)
                : Convert.ToInt32(r["sold"]) != 0 ? "该序列号已售出！"
                : Text(r["kid"]) != S(p, "kid") ? "该序列号不在本仓库！" : null;
            if (err != null) return J(new Dictionary<string, string> { { "type", "error" }, { "message", err } });
            decimal price = Dec(r["retailprice"]);
            return J(new Dictionary<string, object>
            {
                { "type", "ok" }, { "message", "" }, { "pid", Convert.ToInt32(r["pid"]) }, { "serial", Text(r["serial"]) },
                { "fullname", Text(r["fullname"]) }, { "usercode", Text(r["usercode"]) }, { "itemid", 0 },
                { "customitemfrom", Text(r["customitemfrom"]) }, { "customitemid", Text(r["customitemid"]) }, { "standard", Text(r["standard"]) },
                { "itemname", "" }, { "unitname", Text(r["UnitsName"]) }, { "retailprice", (double)price }, { "price", (double)price },
                { "discount", 1.0 }, { "iscombined", 0 }, { "unitrate", (double)Dec(r["rate"]) }, { "unitid", Convert.ToInt32(r["unitid"]) },
                { "barcode", Text(r["barcode"]) }, { "name", Text(r["name"]) }, { "validdate", Text(r["validdate"]) },
                { "producedate", Text(r["producedate"]) }, { "goodsnumber", Text(r["goodsnumber"]) }, { "costprice", (double)Dec(r["costprice"]) }
            });
        }

        private List<Dictionary<string, object>> Batches(JObject p)
        {
            return db.Rows("select * from Batch where pid=@p0 and kid=@p1 and itemid=@p2 and qty>0 order by validdate, lineno",
                I(S(p, "pid")), I(S(p, "kid")), I(S(p, "itemid")));
        }

        private string GetBatchNumber(JObject p)
        {
            List<Dictionary<string, object>> rows = Batches(p);
            if (rows.Count == 0) return "null";
            return J(rows.Select(b => new Dictionary<string, object>
            {
                { "PTypeid", Text(b["pid"]) }, { "KtypeId", Text(b["kid"]) }, { "lineno", Text(b["lineno"]) }, { "qty", (double)Dec(b["qty"]) },
                { "goodsnumber", Text(b["goodsnumber"]) }, { "goodscostprice", (double)Dec(b["goodscostprice"]) },
                { "producedate", Text(b["producedate"]) }, { "validdate", Text(b["validdate"]) }, { "itemname", "" },
                { "itemid", Convert.ToInt32(b["itemid"]) }, { "iscombined", 0 }
            }));
        }

        private string GetGoodsNumber(JObject p)
        {
            List<Dictionary<string, object>> rows = Batches(p);
            if (rows.Count == 0) return "null";
            return J(rows.Select(b => new Dictionary<string, object>
            {
                { "lineno", Text(b["lineno"]) }, { "qty", (double)Dec(b["qty"]) }, { "goodsnumber", Text(b["goodsnumber"]) },
                { "price", (double)Dec(b["goodscostprice"]) }, { "total", (double)(Dec(b["goodscostprice"]) * Dec(b["qty"])) },
                { "nqty", (double)Dec(b["qty"]) }, { "producedate", Text(b["producedate"]) }, { "validdate", Text(b["validdate"]) }
            }));
        }
        #endregion

        #region 小票上传
        /// <summary>
        /// 保存一批小票（List&lt;BillIndex&gt; 的 JSON）；同一 POS 同一流水号只存一次；减库存（退货单数量为负即加回），
        /// 序列号记为已售/退回，批次减数量，用过的券记为已使用
        /// </summary>
        private string SaveBill(JObject p)
        {
            string s = S(p, "billstring");
            JArray bills = s != "" ? JArray.Parse(s) : p["bill"] != null ? new JArray(p["bill"]) : null;
            if (bills == null || bills.Count == 0) return "false";
            db.InTransaction(() =>
            {
                foreach (JObject b in bills)
                {
                    string code = S(b, "BillCode");
                    int posid = I(S(b, "POSID"));
                    if (db.Row("select 1 from UploadBill where billcode=@p0 and posid=@p1", code, posid) != null) continue;
                    db.Exec("insert into UploadBill(billcode, posid, billtype, billdate, eid, vipcardid, totalmoney, billjson, uploadtime) " +
                            "values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8)", code, posid, I(S(b, "BillType")), S(b, "BillDate"), I(S(b, "EID")),
                        I(S(b, "VipCardID")), (double)D(S(b, "TotalMoney")), b.ToString(Formatting.None), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    bool back = I(S(b, "BillType")) == 307;
                    // 本地单据不存 CouponCode，结算用的券号在优惠券收款行的备注里
                    foreach (string coupon in S(b, "CouponCode").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Concat((b["accounts"] as JArray ?? new JArray()).OfType<JObject>().Where(a => S(a, "Paystyle") == "优惠券").Select(a => S(a, "Comment"))))
                        db.Exec("update Coupon set State=3 where CouponCode=@p0", coupon.Trim());
                    foreach (JObject d in (b["details"] as JArray ?? new JArray()).OfType<JObject>())
                    {
                        db.Exec("update GoodsStock set qty=qty-@p0 where pid=@p1 and kid=@p2",
                            (double)(D(S(d, "Qty")) * (S(d, "UnitRate") == "" ? 1 : D(S(d, "UnitRate")))), I(S(d, "PID")), I(S(b, "KID")));
                        if (S(d, "serial") != "")
                            foreach (string serial in S(d, "serial").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                                db.Exec("update SerialNo set sold=@p0 where serial=@p1", back ? 0 : 1, serial.Trim());
                        if (S(d, "goodsnumber") != "")
                            db.Exec("update Batch set qty=qty-@p0 where pid=@p1 and kid=@p2 and goodsnumber=@p3",
                                (double)D(S(d, "Qty")), I(S(d, "PID")), I(S(b, "KID")), S(d, "goodsnumber"));
                    }
                }
            });
            return "true";
        }

        /// <summary>
        /// 合并已上传小票：把未合并的小票标为已合并
        /// </summary>
        private string BeingCombineBill(JObject p)
        {
            db.Exec("update UploadBill set combined=1 where combined=0");
            return "true";
        }

        /// <summary>
        /// 储值卡付款：余额足够才扣（退货时 vipmoney 为负，退回卡里）
        /// </summary>
        private string UpdateVipCardInfo(JObject p)
        {
            decimal money = D(S(p, "vipmoney"));
            bool ok = false;
            db.InTransaction(() =>
            {
                Dictionary<string, object> c = CardsByCode(S(p, "VipCardCode"), "").FirstOrDefault(x => Text(x["VipCardCode"]) == S(p, "VipCardCode"));
                if (c == null || Text(c["deleted"]) != "0" || Text(c["IsCz"]) != "1" || Dec(c["czYeMoney"]) < money) return;
                if (Text(c["EndDate"]) != "" && string.CompareOrdinal(Text(c["EndDate"]), DateTime.Now.ToString("yyyy-MM-dd")) < 0) return;
                db.Exec("update VipCard set czYeMoney=czYeMoney-@p0 where VipCardID=@p1", (double)money, c["VipCardID"]);
                db.Exec("insert into VipBill(vipcardid, billtype, billcode, money, cent, eid, json, created) values(@p0,'pay','',@p1,0,'',@p2,@p3)",
                    c["VipCardID"], (double)-money, S(p, "totalmoney"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                ok = true;
            });
            return ok ? "true" : "false";
        }

        /// <summary>
        /// 寄存单上传：同一 POS 机同一单据号只留最新一份
        /// </summary>
        private string SaveDepositBill(JObject p)
        {
            string s = S(p, "billstring");
            if (s == "") return "false";
            JObject b = JObject.Parse(s);
            int posid = I(S(b, "POSID")) != 0 ? I(S(b, "POSID")) : I(S(p, "posid"));
            db.InTransaction(() =>
            {
                db.Exec("delete from DepositBill where posbillnumberid=@p0 and posid=@p1", I(S(b, "PosBillNumberID")), posid);
                db.Exec("insert into DepositBill(posbillnumberid, posid, billcode, billjson, uploadtime) values(@p0,@p1,@p2,@p3,@p4)",
                    I(S(b, "PosBillNumberID")), posid, S(b, "BillCode"), s, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            });
            return "true";
        }

        /// <summary>
        /// 会员消费短信：替身不发短信，只记下请求
        /// </summary>
        private string AutoSendSMS(JObject p)
        {
            db.Exec("insert into SmsLog(vipcardid, posid, json, created) values(@p0,@p1,@p2,@p3)",
                I(S(p, "vipcardid")), I(S(p, "posid")), p.ToString(Formatting.None), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            return "true";
        }

        /// <summary>
        /// 本单积分（开单界面直接收款、退货时调用）：记到卡上（退货明细金额为负即扣回），回本单积分
        /// </summary>
        private string GetPtypeVipCardCent(JObject p)
        {
            Dictionary<string, object> c = CardById(I(S(p, "VipCardID")));
            int cent = BillCent(c, S(p, "details"));
            if (cent != 0)
                db.InTransaction(() =>
                {
                    db.Exec("update VipCard set totalCent=totalCent+@p0 where VipCardID=@p1", cent, c["VipCardID"]);
                    db.Exec("insert into VipBill(vipcardid, billtype, billcode, money, cent, eid, json, created) values(@p0,'jf','',0,@p1,'',@p2,@p3)",
                        c["VipCardID"], cent, S(p, "details"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                });
            return cent.ToString();
        }
        #endregion

        #region 库存
        /// <summary>
        /// 库存查询：按商品编号、条码或名称的一部分；kid 为空时查全部仓库
        /// </summary>
        private string GetGoodsStock(JObject p)
        {
            string filter = "%" + S(p, "filter") + "%";
            return J(db.Rows(
                "select s.pid, t.usercode pusercode, t.fullname pfullname, t.standard, u.UnitsName unitname, s.kid, k.FullName kfullname, s.qty from GoodsStock s " +
                "join Ptype t on t.pid=s.pid join Stock k on k.KID=s.kid left join PType_Units_Ext u on u.pid=s.pid and u.IsDefaultUnit=1 " +
                "where (@p0='' or s.kid=@p0) and (t.usercode like @p1 or t.fullname like @p1 or t.EntryCode like @p1 or t.pycode like @p1) order by t.usercode, s.kid",
                S(p, "kid"), filter).Select(r => r.ToDictionary(x => x.Key, x => Text(x.Value))));
        }
        #endregion

        #region 券
        /// <summary>
        /// 券信息（010 CouponCodeInfo 的形状）；没有该券时回 null
        /// </summary>
        private string GetCodeInfo(JObject p)
        {
            Dictionary<string, object> c = db.Row("select * from Coupon where CouponCode=@p0", S(p, "couponcode"));
            if (c == null) return "null";
            Func<string, string[]> split = x => Text(c[x]).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            return J(new Dictionary<string, object>
            {
                { "CouponCode", Text(c["CouponCode"]) }, { "CouponFullName", Text(c["CouponFullName"]) }, { "CouponType", Convert.ToInt32(c["CouponType"]) },
                { "CouponValue", (double)Dec(c["CouponValue"]) }, { "Discount", (double)Dec(c["Discount"]) }, { "Price", (double)Dec(c["Price"]) },
                { "InValidDate", Text(c["InValidDate"]) }, { "InValidType", Convert.ToInt32(c["InValidType"]) }, { "MinMoney", (double)Dec(c["MinMoney"]) },
                { "MoneyType", Convert.ToInt32(c["MoneyType"]) }, { "State", Convert.ToInt32(c["State"]) },
                { "SuitePtypes", split("SuitePtypes").Select(x => new Dictionary<string, string> { { "PTypeID", x } }) },
                { "SuiteStypes", split("SuiteStypes").Select(x => I(x)) },
                { "ExchangePtypes", split("ExchangePtypes").Select(x => x.Split(':')).Select(x => new Dictionary<string, object>
                    { { "PTypeID", I(x[0]) }, { "UnitID", I(x[1]) }, { "Qty", (double)D(x[2]) } }) }
            });
        }

        /// <summary>
        /// 券出库（未发放 → 已发放）或退库（已发放未使用 → 未发放）；成功回 "1"
        /// </summary>
        private string SaveCouponBill(JObject p)
        {
            bool back = S(p, "isbackbill") == "1";
            JArray details = p["details"] as JArray ?? (S(p, "details") == "" ? new JArray() : JArray.Parse(S(p, "details")));
            if (details.Count == 0) return Str("单据没有明细！");
            if (db.Row("select 1 from CouponBill where billcode=@p0", S(p, "billcode")) != null) return Str("单据编号已存在！");
            foreach (JObject d in details.OfType<JObject>())
            {
                object state = db.Scalar("select State from Coupon where CouponCode=@p0", S(d, "couponcode"));
                if (state == null) return Str("券【" + S(d, "couponcode") + "】不存在！");
                if (Convert.ToInt32(state) != (back ? 2 : 1)) return Str("券【" + S(d, "couponcode") + "】" + (back ? "不是已发放未使用的券，不能退库！" : "已发放，不能出库！"));
            }
            db.InTransaction(() =>
            {
                foreach (JObject d in details.OfType<JObject>())
                {
                    db.Exec("update Coupon set State=@p0 where CouponCode=@p1", back ? 1 : 2, S(d, "couponcode"));
                    db.Exec("insert into CouponBill(billcode, billdate, isbackbill, couponcode, price, eid, posid) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6)",
                        S(p, "billcode"), S(p, "billdate"), back ? 1 : 0, S(d, "couponcode"), (double)D(S(d, "price")), I(S(p, "eid")), I(S(p, "posid")));
                }
            });
            return Str("1");
        }

        private string GetCouponReport(JObject p)
        {
            return J(db.Rows(
                "select b.*, c.CouponFullName, e.FullName efullname from CouponBill b left join Coupon c on c.CouponCode=b.couponcode left join Employee e on e.EID=b.eid " +
                "where (@p0='' or substr(b.billdate,1,10)>=@p0) and (@p1='' or substr(b.billdate,1,10)<=@p1) and (@p2='' or b.couponcode=@p2) order by b.id",
                S(p, "begindate"), S(p, "enddate"), S(p, "couponcode")).Select(r => new Dictionary<string, string>
            {
                { "billcode", Text(r["billcode"]) }, { "billdate", Text(r["billdate"]) }, { "billtype", Convert.ToInt32(r["isbackbill"]) == 1 ? "退库" : "出库" },
                { "couponcode", Text(r["couponcode"]) }, { "couponfullname", Text(r["CouponFullName"]) },
                { "price", Dec(r["price"]).ToString("0.00", CultureInfo.InvariantCulture) }, { "efullname", Text(r["efullname"]) }
            }));
        }
        #endregion

        #region 调货申请与要货申请
        private static string BillStateName(string state, int billtype)
        {
            if (billtype == 327) return state == "4" ? "已验收" : "原始单据";
            switch (state)
            {
                case "2": return "已接受";
                case "3": return "已拒绝";
                case "4": return "已作废";
                case "6": return "已引用未完成";
                case "7": return "已完成";
                default: return "原始单据";
            }
        }

        private string GetBillList(JObject p)
        {
            JObject q = Inner(p, "queryparamjson") ?? new JObject();
            string start = S(q, "startdate"), end = S(q, "enddate");
            List<Dictionary<string, object>> rows = db.Rows(
                "select b.*, ko.FullName kfullname, ki.FullName kfullnamein, e.FullName efullname, c.FullName checkename from TransferBill b " +
                "left join Stock ko on ko.KID=b.outkid left join Stock ki on ki.KID=b.inkid left join Employee e on e.EID=b.applyeid " +
                "left join Employee c on c.EID=b.checke where b.billtype=@p0 and (@p1='' or b.billstate=@p1) and (@p2='' or b.outkid=@p2) " +
                "and (@p3='' or b.inkid=@p3) and (@p4='' or b.applyeid=@p4) and (@p5='' or b.billdate>=@p5) and (@p6='' or b.billdate<=@p6) order by b.billdate, b.billnumberid",
                I(S(q, "billtype")), S(q, "billstate"), S(q, "outkid"), S(q, "inkid"), S(q, "applyeid"),
                start == "" ? "" : DateTime.Parse(start).ToString("yyyy-MM-dd"), end == "" ? "" : DateTime.Parse(end).ToString("yyyy-MM-dd"));
            return J(rows.Select(b => new Dictionary<string, string>
            {
                { "billstatename", BillStateName(Text(b["billstate"]), Convert.ToInt32(b["billtype"])) }, { "billdate", Text(b["billdate"]) }, { "billcode", Text(b["billcode"]) },
                { "kfullname", Text(b["kfullname"]) }, { "kfullnamein", Text(b["kfullnamein"]) }, { "efullname", Text(b["efullname"]) },
                { "explain", Text(b["explain"]) }, { "comment", Text(b["comment"]) }, { "billnumberid", Text(b["billnumberid"]) },
                { "outkid", Text(b["outkid"]) }, { "inkid", Text(b["inkid"]) }, { "checke", Text(b["checke"]) },
                { "checkename", Text(b["checkename"]) }, { "applyetypeid", Text(b["applyeid"]) }
            }));
        }

        private string GetBillDetailList(JObject p)
        {
            List<Dictionary<string, object>> rows = db.Rows(
                "select d.*, t.usercode, t.fullname, t.standard, t.type, ifnull(t.ifserial,0) ifserial, u.UnitsName, ko.FullName pkfullname, ki.FullName pkfullnamein, " +
                "b.outkid, b.inkid from TransferDetail d join TransferBill b on b.billnumberid=d.billnumberid join Ptype t on t.pid=d.pid " +
                "left join PType_Units_Ext u on u.pid=d.pid and u.unitsid=d.unitid left join Stock ko on ko.KID=b.outkid left join Stock ki on ki.KID=b.inkid " +
                "where d.billnumberid=@p0 order by d.id", I(S(p, "billnumberid")));
            return J(rows.Select(d => new Dictionary<string, string>
            {
                { "usercode", Text(d["usercode"]) }, { "fullname", Text(d["fullname"]) }, { "itemname", "" }, { "standard", Text(d["standard"]) },
                { "type", Text(d["type"]) }, { "pkfullname", Text(d["pkfullname"]) }, { "pkfullnamein", Text(d["pkfullnamein"]) },
                { "baseunit", Text(d["UnitsName"]) }, { "qty", Text(d["qty"]) }, { "premark", Text(d["premark"]) }, { "pid", Text(d["pid"]) },
                { "poutkid", Text(d["outkid"]) }, { "pinkid", Text(d["inkid"]) }, { "baseunitid", Text(d["unitid"]) }, { "itemid", "0" },
                { "iscombined", "0" }, { "ifserial", Text(d["ifserial"]) }, { "price", Text(d["price"]) },
                { "total", (Dec(d["price"]) * Dec(d["qty"])).ToString("0.00", CultureInfo.InvariantCulture) }, { "id", Text(d["id"]) }
            }));
        }

        /// <summary>
        /// 调货申请：接受（2）或拒绝（3），只能处理本仓库调出的原始单据；门店配送单（327）：验收（4），只能验收配往本仓库的，验收后入库
        /// </summary>
        private string ChageState(JObject p)
        {
            Dictionary<string, object> b = db.Row("select * from TransferBill where billnumberid=@p0", I(S(p, "billnumberid")));
            string state = S(p, "billstate");
            string message;
            int type = b == null ? 0 : Convert.ToInt32(b["billtype"]);
            if (b == null) message = "单据不存在！";
            else if (Text(b["billstate"]) != "0") message = "单据状态为【" + BillStateName(Text(b["billstate"]), type) + "】，不能操作！";
            else if (type == 327)
            {
                if (state != "4") message = "单据状态不正确！";
                else if (Text(b["inkid"]) != S(p, "kid")) message = "只能验收配送到本仓库的单据！";
                else
                {
                    db.InTransaction(() =>
                    {
                        db.Exec("update TransferBill set billstate='4', checke=@p0 where billnumberid=@p1", I(S(p, "eid")), b["billnumberid"]);
                        db.Exec("update GoodsStock set qty=qty+(select sum(d.qty) from TransferDetail d where d.billnumberid=@p0 and d.pid=GoodsStock.pid) " +
                                "where kid=@p1 and pid in (select pid from TransferDetail where billnumberid=@p0)", b["billnumberid"], b["inkid"]);
                    });
                    message = "验收成功！";
                }
            }
            else if (Text(b["outkid"]) != S(p, "kid")) message = "只能操作调出仓库为本仓库的单据！";
            else if (state != "2" && state != "3") message = "单据状态不正确！";
            else
            {
                db.Exec("update TransferBill set billstate=@p0, checke=@p1 where billnumberid=@p2", state, I(S(p, "eid")), b["billnumberid"]);
                message = state == "2" ? "接受成功！" : "拒绝成功！";
            }
            return J(new Dictionary<string, string> { { "message", message } });
        }

        /// <summary>
        /// 新增（billnumberid=-1）或修改调货申请（22）、要货申请（326）；只能修改原始单据和已拒绝的单据，修改后回到原始单据
        /// </summary>
        private string SaveTransferBill(JObject p)
        {
            JObject b = Inner(p, "paramjson");
            if (b == null) return Msg("error", "单据为空！");
            int type = I(S(p, "billtype"));
            int id = I(S(b, "billnumberid"));
            JArray details = b["details"] as JArray ?? new JArray();
            if (type != 22 && type != 326) return Msg("error", "单据类型不正确！");
            if (details.Count == 0) return Msg("error", "单据没有明细！");
            if (S(b, "outkid") == S(b, "inkid")) return Msg("error", "调出仓库与调入仓库不能相同！");
            if (id > 0)
            {
                Dictionary<string, object> old = db.Row("select billstate, billtype from TransferBill where billnumberid=@p0", id);
                if (old == null) return Msg("error", "单据不存在！");
                if (Text(old["billstate"]) != "0" && Text(old["billstate"]) != "3") return Msg("error", "只能修改原始单据和已拒绝的单据！");
            }
            string date = S(b, "billdate") == "" ? DateTime.Now.ToString("yyyy-MM-dd") : DateTime.Parse(S(b, "billdate")).ToString("yyyy-MM-dd");
            db.InTransaction(() =>
            {
                if (id > 0)
                {
                    db.Exec("update TransferBill set billdate=@p0, billstate='0', outkid=@p1, inkid=@p2, applyeid=@p3, explain=@p4, comment=@p5, checke=0 where billnumberid=@p6",
                        date, I(S(b, "outkid")), I(S(b, "inkid")), I(S(b, "applyeid")), S(b, "explain"), S(b, "comment"), id);
                    db.Exec("delete from TransferDetail where billnumberid=@p0", id);
                }
                else
                {
                    string prefix = (type == 22 ? "DHSQ-" : "YHSQ-") + date.Replace("-", "") + "-";
                    int n = Convert.ToInt32(db.Scalar("select count(*) from TransferBill where billcode like @p0", prefix + "%")) + 1;
                    db.Exec("insert into TransferBill(billtype, billcode, billdate, billstate, outkid, inkid, applyeid, checke, explain, comment) values(@p0,@p1,@p2,'0',@p3,@p4,@p5,0,@p6,@p7)",
                        type, prefix + n.ToString("0000"), date, I(S(b, "outkid")), I(S(b, "inkid")), I(S(b, "applyeid")), S(b, "explain"), S(b, "comment"));
                    id = Convert.ToInt32(db.Scalar("select last_insert_rowid()"));
                }
                foreach (JObject d in details.OfType<JObject>())
                    db.Exec("insert into TransferDetail(billnumberid, pid, unitid, qty, price, premark) values(@p0,@p1,@p2,@p3,ifnull((select retailprice from Ptype_Price where pid=@p1),0),@p4)",
                        id, I(S(d, "pid")), I(S(d, "baseunitid")), (double)D(S(d, "qty")), S(d, "premark"));
            });
            return J(new Dictionary<string, string> { { "type", "ok" }, { "message", "保存成功！" }, { "billnumberid", id.ToString() } });
        }

        /// <summary>
        /// 商品配送统计：配送到本仓库（327，未作废）的商品数量与金额
        /// </summary>
        private string GetPtypeDeliveryStat(JObject p)
        {
            string filter = "%" + S(p, "filter") + "%";
            return J(db.Rows(
                "select t.usercode, t.fullname, t.standard, t.type, u.UnitsName unitname, sum(d.qty) qty, sum(d.qty*d.price) total from TransferDetail d " +
                "join TransferBill b on b.billnumberid=d.billnumberid join Ptype t on t.pid=d.pid left join PType_Units_Ext u on u.pid=d.pid and u.unitsid=d.unitid " +
                "where b.billtype=327 and b.inkid=@p0 and (@p1='' or b.billdate>=@p1) and (@p2='' or b.billdate<=@p2) " +
                "and (t.usercode like @p3 or t.fullname like @p3 or t.EntryCode like @p3) group by t.pid, u.UnitsName order by t.usercode",
                I(S(p, "kid")), S(p, "startdate"), S(p, "enddate"), filter).Select(r => r.ToDictionary(x => x.Key, x => Text(x.Value))));
        }
        #endregion
    }
}
