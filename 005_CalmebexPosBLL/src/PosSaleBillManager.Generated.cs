/*
 * Saves and reads sale bills, using a local data service picked by the DAL factory and HTTP calls
 * to the server for member cards, uploads, SMS and stock. A save runs from the form dictionary
 * through DataAssembly.AssemblyBillPro and DigitUtils rounding into SaveBill(BillIndex). That
 * method checks payments, sets the bill and business dates, charges a paying member card on the
 * server and stores the bill locally. A stored non-draft bill may start a thread running
 * UploadData, which sends pending bills in batches and then asks the server to combine bills. The
 * read methods mostly pass through to the data service, rounding amounts on the way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL;
using Calmebex.PosModel;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;
using LitJson;
using System.Threading;
using Calmebex;

namespace Calmebex.PosBLL
{
    public class PosSaleBillManager
    {

        #region 初始化

        /// <summary>
        /// Data service shared by every method here; it is set once in the static constructor.
        /// </summary>
        private static IPosSaleBillService SaleBillService;
        static PosSaleBillManager()
        {
            SaleBillService = PosDAL.DALFactory.AbstractDALFactory<IPosSaleBillService>.ChooseFactory();
            // Uploads start enabled; switching AllowUpLoad off makes later UploadData runs return
            // at once.
            AllowUpLoad = true;
        }

        /// <summary>
        /// 保存小票
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        static bool ServiceSaveBill(BillIndex bill)
        {
            // The bill is serialized with LitJson and wrapped as {"bill":...} for the service
            // call.
            string strJson = JsonMapper.ToJson(bill);
            strJson = "{" + string.Format("\"bill\":{0}", strJson) + "}";
            string re = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, "PosBillSaveService.ajax/SaveBill", strJson);
            // Quotes are stripped from the reply before parsing, so a JSON string "true" reads as
            // true. Any other text makes Convert.ToBoolean throw FormatException.
            return Convert.ToBoolean(re.Replace("\"", ""));
        }

        #endregion

        /// <summary>
        /// 保存一笔小票 
        /// </summary>
        /// <param name="type">草稿为1，其他为0</param>
        /// <param name="data">需要保存的单据数据</param>
        /// <returns></returns>
        public static string SaveBill(int type, IDictionary<string, object> data, BalanceContext context = null)
        {
            // Both values are written into the caller's dictionary. AssemblyBillPro then copies
            // Draft into the bill's field and finds the IsMulAccountPay key, which it reads
            // without a check.
            data["Draft"] = type;
            data["IsMulAccountPay"] = PosConfigInfo.enablemultipleaccounts;
            // Style 0 makes the assembly merge duplicate goods rows of the grid table in place
            // before the details are built.
            BillIndex bill = DataAssembly.AssemblyBillPro(0, data, context); //将需要保存的数据打包成一个单据model    
            if (bill != null)
            {
                // Amounts are rounded to each kind's configured precision before validation, so
                // the exact equality checks in CheckPreMoney compare rounded values.
                bill.TotalQty = DigitUtils.ToQty(bill.TotalQty);
                bill.TotalMoney = DigitUtils.ToTotal(bill.TotalMoney);
                bill.TotalInMoney = DigitUtils.ToTotal(bill.TotalInMoney);
                bill.VipBeforeMoney = DigitUtils.ToTotal(bill.VipBeforeMoney);
                bill.CashMoney = DigitUtils.ToTotal(bill.CashMoney);
                bill.ChangeMoney = DigitUtils.ToTotal(bill.ChangeMoney);
                bill.PreferenceMoney = DigitUtils.ToTotal(bill.PreferenceMoney);
                bill.PreMoney = DigitUtils.ToTotal(bill.PreMoney);
                bill.VipCurrentMoney = DigitUtils.ToTotal(bill.VipCurrentMoney);

                foreach (BillDetail billdetails in bill.details)
                {
                    billdetails.BackQty = DigitUtils.ToQty(billdetails.BackQty);
                    billdetails.Qty = DigitUtils.ToQty(billdetails.Qty);
                    billdetails.Discount = DigitUtils.ToDiscount(billdetails.Discount);
                    billdetails.Price = DigitUtils.ToPrice(billdetails.Price);
                    billdetails.RetailPrice = DigitUtils.ToPrice(billdetails.RetailPrice);
                    billdetails.RetailTotal = DigitUtils.ToTotal(billdetails.RetailTotal);
                    billdetails.Tax = DigitUtils.ToTax(billdetails.Tax);
                    billdetails.Total = DigitUtils.ToTotal(billdetails.Total);
                }
                foreach (BillAccout billaccount in bill.accounts)
                {
                    billaccount.ATotal = DigitUtils.ToTotal(billaccount.ATotal);
                }
                // Returns the message from SaveBill(BillIndex): the success text or the first
                // error met.
                return SaveBill(bill);
            }
            else
            {
                return "保存小票失败！";
            }
        }

        /// <summary>
        /// 向服务器请求保存一笔小票
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        public static string SaveBill(BillIndex bill) //前台销售 参数，保存需要的值封装到一个bill
        {
            string err;
            // The payment and closing-time checks run before the member charge, so a bill that
            // fails them is never charged to the card.
            string validator = CheckPreMoney(bill);
            // An empty string means the totals balanced. Any other text is returned to the caller,
            // and at this point nothing has been charged or stored.
            if (!string.IsNullOrEmpty(validator)) return validator;
            bill.BillTime = DateTime.Now;
            bool inclean;
            // The business date can differ from the calendar date of BillTime. When inclean is
            // true, the save stops before any card is charged.
            bill.BillDate = PosMonthEndConfigManager.GetBuisnessDate(bill.BillTime, out inclean);
            if (inclean) return "系统启用了结账时间，但结账时间未设置或已过期，请到ERP平台进行设置！";

            // Because of the break, only the first account whose ATypeID equals the member-money
            // account id is charged, with that row's whole amount.
            foreach (BillAccout ba in bill.accounts)
            {
                if (ba.ATypeID == PosConfigInfo.VIPMoneyID)
                {
                    // The card is charged on the server before the local save, so if the local
                    // save fails later the charge is not reversed here.
                    // 主界面未录会员卡时，扣结算中刷的储值卡（收款行备注为卡号）
                    err = UpdateVipCardInfo(ba, string.IsNullOrEmpty(bill.VipCardCode) ? ba.Comment : bill.VipCardCode, bill);
                    // A nonempty message from the card call ends the save without a local record.
                    // If the server reply isn't boolean text, Convert.ToBoolean inside
                    // UpdateVipCardInfo throws. This call sits outside the try, so that exception
                    // reaches the caller.
                    if (err != "") return err;
                    break;
                }
            }

            try
            {
                PosFlowNoConfigModel flowModel = new PosFlowNoConfigModel();
                flowModel = PosFlowNoConfig.GetPosFlowNoConfig();//获取流水单号规则实体
                // When a split sign is configured, it is removed from the prefix; for example,
                // prefix A-01 with sign - gives A01.
                if (!String.IsNullOrEmpty(PosFlowNoConfig.SplitSign))
                {
                    flowModel.Prefix = PosFlowNoConfig.GetPrefix().Replace(PosFlowNoConfig.SplitSign, "");
                }
                else
                {
                    flowModel.Prefix = PosFlowNoConfig.GetPrefix();   //获取流水单号的前缀
                }
                // Save returning false and any exception both end with an error text; for an
                // exception, its message is appended.
                if (!SaleBillService.Save(bill, flowModel))
                    return "保存小票失败！";
            }
            catch (Exception ex)
            {
                return "保存小票失败:" + ex.Message;
            }
            int draft = bill.Draft;
            // Only finished bills (Draft 0) with PassType 1 start an upload, and each such save
            // starts its own thread. The thread is a foreground thread, so the process keeps
            // running until its loop ends.
            if (draft == 0 && PosConfigInfo.PassType == 1)
                new System.Threading.Thread(UploadData).Start();
            return "保存成功！";
        }

        private static string CheckPreMoney(BillIndex bill)
        {
            // Drafts and bill types other than 305 skip both checks.
            if (bill.Draft == 1) return string.Empty;
            if (bill.BillType != 305) return string.Empty;

            // First rule: TotalInMoney must equal cash received minus change, plus PreMoney, minus
            // the amount stored to a card. Example: cash 100, change 5, PreMoney 0.5 and nothing
            // stored mean TotalInMoney must be 95.5. The comparison is exact on decimals.
            if (bill.TotalInMoney != bill.CashMoney - bill.ChangeMoney + bill.PreMoney - bill.SaveInCzMoney)
                return string.Format("保存小票失败，销售{0} 收款{1} 找零{2} 抹零{3}存入储值卡{4}", bill.TotalInMoney, bill.CashMoney, bill.ChangeMoney, bill.PreMoney, bill.SaveInCzMoney);

            decimal atotal = 0;
            decimal cashMoney = 0;
            // Accounts are told apart by their Paystyle text, compared with the enum's description
            // text. Cash rows go to cashMoney and all other rows to atotal.
            bill.accounts.ForEach(m =>
                                      {
                                          // Rounding (抹零) accounts are left out of the sum; rounding is in PreMoney.
                                          if (m.Paystyle == EnumDescription.GetFieldText(PayStyle.Overlook)) return;
                                          if (bill.BillType == 305 &&
                                              m.Paystyle == EnumDescription.GetFieldText(PayStyle.Cash))
                                              cashMoney += m.ATotal;
                                          else
                                              atotal += m.ATotal;
                                      });

            // Second rule: the non-cash rows plus cash, minus change, minus stored money must
            // equal both CashMoney − ChangeMoney − SaveInCzMoney and TotalInMoney − PreMoney.
            // Example: a cash row of 100, a card row of 20, change 5, nothing stored and PreMoney
            // 0.5 give atotal 20 + 100 − 5 = 115. So CashMoney must be 120 and TotalInMoney 115.5,
            // which also meets the first rule.
            atotal += cashMoney - bill.ChangeMoney - bill.SaveInCzMoney;
            if (atotal != bill.CashMoney - bill.ChangeMoney - bill.SaveInCzMoney
                || atotal != bill.TotalInMoney - bill.PreMoney
                )
                return string.Format("保存小票失败，多账户{0} 收款{1} 找零{2} 抹零{3}存入储值卡{4}",
                                     atotal, bill.CashMoney, bill.ChangeMoney, bill.PreMoney, bill.SaveInCzMoney);

            return string.Empty;
        }
        #region 票据数据上传

        /// <summary>
        /// Backing field of AllowUpLoad; it is static, so every caller and thread shares the
        /// setting.
        /// </summary>
        private static bool allowUpLoad;
        /// <summary>
        /// 是否允许上传数据
        /// </summary>
        public static bool AllowUpLoad
        {
            get
            {
                return allowUpLoad;
            }
            set
            {
                allowUpLoad = value;
            }
        }

        static void UploadData()
        {
            // Both conditions are checked once on entry, so switching AllowUpLoad off while the
            // loop runs does not stop it.
            if (!AllowUpLoad || !NetWork.IsNetWorking) return;
            //发布台机子导入数据没更新单据状态，导致已上传很多单据无法上传
            int ReleaseMacNeedUpdateCount = PosBillUpLoadManager.GetReleaseMacNeedUpdateCount();

            // Bills are sent in batches of 50. The loop ends when the pending list is empty or a
            // batch fails; failed bills stay pending until a later save starts a new upload.
            const int countOneTime = 50;
            while (true)
            {
                try
                {
                    // When no pending bill comes back, the server is asked to combine bills and
                    // the run ends. CombineBill is not reached when a batch fails.
                    List<BillIndex> list = PosBillUpLoadManager.GetPosBill(countOneTime);
                    if (list == null || list.Count <= 0)
                    {
                        CombineBill();
                        break;
                    }
                    string a = "";
                    string str = "";
                    foreach (BillIndex bindex in list)
                    {
                        // Builds comma-separated lists of local bill ids and flow numbers. The
                        // list holds at least one bill here, so cutting the last character removes
                        // only the trailing comma.
                        a += bindex.PosBillNumberID.ToString() + ",";
                        str += bindex.BillCode + ",";//销售流水号
                    }
                    a = a.Remove(a.Length - 1);
                    str = str.Remove(str.Length - 1);
                    // The whole batch goes as one JSON string under billstring, together with the
                    // database name, with a 30-second timeout.
                    string strJson = JsonMapper.ToJson(list);
                    JsonData param = new JsonData();
                    param["billstring"] = strJson;
                    param["database"] = MasterFormManager.DataBase;
                    HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
                    {
                        Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosBillSaveService.ajax/SaveBill", MasterFormManager.ServiceUrl),
                        MethodParams = param,
                        Timeout = 30 * 1000
                    });
                    // An empty reply counts as failure; the batch is not marked as uploaded and the
                    // loop ends.
                    if (Convert.ToBoolean(result.Value == "" ? "false" : result.Value))
                    {
                        // On success the batch's ids go to UpdateBillState as one comma-separated
                        // string, and the flow numbers are logged. A reply that is neither true
                        // nor false text makes Convert.ToBoolean throw, and the catch below
                        // handles it.
                        PosBillUpLoadManager.UpdateBillState(a);
                        Log.InfoFormat("数据上传  单据数:{0} 流水号：{1}", list.Count, str);
                    }
                    else
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged, and the loop ends.
                    Log.Debug(ex.Message);
                    break;
                }
            }
        }

        public static void CombineBill()
        {
            // Sends only the database name, sets no timeout and ignores the reply. Errors are not
            // caught here; when called from UploadData they land in its catch.
            JsonData param = new JsonData();
            param["database"] = MasterFormManager.DataBase;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosBillSaveService.ajax/BeingCombineBill", MasterFormManager.ServiceUrl),
                MethodParams = param
            });
        }

        /// <summary>
        /// 更新会员卡余额
        /// </summary>
        /// <param name="account">会员账户</param>
        /// <param name="VipCardCode">会员卡号</param>
        /// <param name="bill">票据信息</param>
        /// <returns></returns>
        private static string UpdateVipCardInfo(BillAccout account, string VipCardCode, BillIndex bill)
        {
            // The card code, payment amount and bill total are sent as text, together with the
            // database name.
            JsonData param = new JsonData();
            param["VipCardCode"] = VipCardCode;
            param["vipmoney"] = account.ATotal.ToString();
            param["totalmoney"] = bill.TotalInMoney.ToString();
            param["database"] = MasterFormManager.DataBase;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                MethodParams = param,
                Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosBillSaveService.ajax/UpdateVipCardInfo", MasterFormManager.ServiceUrl)
            });
            // A false Status yields the connection error, and a server reply of false yields the
            // invalid-card or low-balance message. An empty string is returned only when the
            // server replied true.
            if (!result.Status)
            {
                return "连接服务器失败！";
            }
            else
            {
                if (!Convert.ToBoolean(result.Value))
                    return "会员卡无效或余额不足";
                else
                    return "";
            }
        }
        #endregion

        #region 其他


        /// <summary>
        /// 查询小票
        /// </summary>
        /// <param name="draft"></param>
        /// <returns></returns>
        public static IList<BillIndex> GetBills(int draft)
        {
            // Applies the same rounding as SaveBill to every bill, detail and account, changing
            // the returned objects in place.
            IList<BillIndex> bills = SaleBillService.GetBills(draft);
            foreach (BillIndex bill in bills)
            {
                bill.TotalQty = DigitUtils.ToQty(bill.TotalQty);
                bill.TotalMoney = DigitUtils.ToTotal(bill.TotalMoney);
                bill.TotalInMoney = DigitUtils.ToTotal(bill.TotalInMoney);
                bill.VipBeforeMoney = DigitUtils.ToTotal(bill.VipBeforeMoney);
                bill.CashMoney = DigitUtils.ToTotal(bill.CashMoney);
                bill.ChangeMoney = DigitUtils.ToTotal(bill.ChangeMoney);
                bill.PreferenceMoney = DigitUtils.ToTotal(bill.PreferenceMoney);
                bill.PreMoney = DigitUtils.ToTotal(bill.PreMoney);
                bill.VipCurrentMoney = DigitUtils.ToTotal(bill.VipCurrentMoney);
                foreach (BillDetail details in bill.details)
                {
                    details.BackQty = DigitUtils.ToQty(details.BackQty);
                    details.Qty = DigitUtils.ToQty(details.Qty);
                    details.Discount = DigitUtils.ToDiscount(details.Discount);
                    details.Price = DigitUtils.ToPrice(details.Price);
                    details.RetailPrice = DigitUtils.ToPrice(details.RetailPrice);
                    details.RetailTotal = DigitUtils.ToTotal(details.RetailTotal);
                    details.Tax = DigitUtils.ToTax(details.Tax);
                    details.Total = DigitUtils.ToTotal(details.Total);
                }
                foreach (BillAccout account in bill.accounts)
                {
                    account.ATotal = DigitUtils.ToTotal(account.ATotal);
                }
            }
            return bills;
        }

        /// <summary>
        /// 由BillID 删除购物信息、小票、账户
        /// </summary>
        /// <param name="posBillNumberID"></param>
        /// <returns></returns>
        public static bool DeleteBill(int posBillNumberID)
        {
            return SaleBillService.DeleteBill(posBillNumberID);
        }


        /// <summary>
        /// 获取指定日期前
        /// </summary>
        /// <param name="now"></param>
        /// <returns></returns>
        public static List<DataTable> GetBillClassItems(DateTime now)
        {
            return SaleBillService.GetBillClassItems(now);
        }

        /// <summary>
        /// 获取当前盘点最大相差时间日期，当服务器返回的时间小于本地是用服务器的时间
        /// 用与退货的时候限定时间范围
        /// </summary>
        /// <param name="excludeNow">是否剔除当前时间</param>
        /// <returns></returns>
        public static DateTime GetMaxBillDate(DateTime excludeNow)
        {
            CacheKey key = CacheKey.ServiceSetMaxBillDate;
            // The cached date is returned while the cache holds it. Only on a miss is the data
            // service queried with this call's excludeNow, and the result is stored through
            // AddCache with the argument 43200. Until the cache is refilled, a later call with a
            // different excludeNow gets the cached value.
            CacheValueField cache = CacheList.GetCache(key, DateTime.Now, () =>
                                                                              {
                                                                                  CacheValueField cache2 = new CacheValueField();
                                                                                  cache2.Value =
                                                                                      SaleBillService.GetMaxBillDate(excludeNow);
                                                                                  CacheList.AddCache(key, 43200, (DateTime)cache2.Value);
                                                                                  return cache2;
                                                                              });
            return (DateTime)cache.Value;
        }

        /// <summary>
        /// 盘点小票
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static DataTable GetBillDetails(DateTime startDate, DateTime endDate, int eid, int saleeid, bool byBillTime = false) //根据时间查询小票（盘点，小票查询）
        {
            DataTable dt = SaleBillService.GetBillDetails(startDate, endDate, eid, saleeid, byBillTime);
            if (dt == null) return null;
            // Adds a string column isuploadtext so the upload state shows as text: isupload 1
            // gives the uploaded label, and any other value gives the not-uploaded label.
            DataColumn isuploadtext = new DataColumn();
            isuploadtext.ColumnName = "isuploadtext";
            isuploadtext.DataType = typeof(String);
            dt.Columns.Add(isuploadtext);
            foreach (DataRow dr in dt.Rows)
            {
                dr["cashmoneytotal"] = DigitUtils.ToTotal(dr["cashmoneytotal"]);
                dr["preferencemoney"] = DigitUtils.ToTotal(dr["preferencemoney"]);
                dr["totalinmoney"] = DigitUtils.ToTotal(dr["totalinmoney"]);
                dr["isuploadtext"] = Convert.ToInt32(dr["isupload"]) == 1 ? "已上传" : "未上传";
            }
            return dt;
        }

        /// <summary>
        /// 商品销售详情
        /// </summary>
        /// <param name="startdate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="usercode">商品编码</param>
        /// <param name="fullname">商品名称</param>
        /// <returns>商品销售明细</returns>
        public static DataTable GetPtypeSaleDetails(DateTime startdate, DateTime endDate, string usercode, string fullname, int eid, int saleeid, bool byBillTime = false)
        {
            DataTable dt = SaleBillService.GetPtypeSaleDetails(startdate, endDate, usercode, fullname, eid, saleeid, byBillTime);
            if (dt == null) return null;
            foreach (DataRow dr in dt.Rows)
            {
                // Rounded values are written back in their string forms.
                dr["retailprice"] = DigitUtils.ToPrice(dr["retailprice"]).ToString();
                dr["discount"] = DigitUtils.ToDiscount(dr["discount"]).ToString();
                dr["price"] = DigitUtils.ToPrice(dr["price"]).ToString();
                dr["qty"] = DigitUtils.ToQty(dr["qty"]).ToString();
                dr["ptypetotal"] = DigitUtils.ToTotal(dr["ptypetotal"]).ToString();
            }
            return dt;
        }

        /// <summary>
        /// 获取挂单数量
        /// </summary>
        public static string GetHangBillCount()
        {
            return SaleBillService.GetHangBillCount();
        }

        /// <summary>
        /// 判断是否为停售商品
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public static bool IsGoodStop(string pid)
        {
            return SaleBillService.IsGoodStop(pid);
        }
        #endregion

        #region 判断商品是否存在
        /// <summary>
        /// 判断原单退货商品是否存在
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public static bool IsGoodsExists(string pid)
        {
            return SaleBillService.IsGoodsExists(pid);
        }
        #endregion

        #region 结算、日结、会员短信、库存
        /// <summary>
        /// 保存结算单据：isOutMoney 为 true 时（退货退款）各账户金额为付出的钱，按负数保存
        /// </summary>
        /// <param name="bill">单据</param>
        /// <param name="isOutMoney">是否为付出款项（退货）</param>
        /// <returns>"保存成功！"，否则为错误信息</returns>
        public static string SaveBill(BillIndex bill, bool isOutMoney)
        {
            // For refunds, each positive account total is negated (50 becomes -50), zero and
            // negative totals are kept, and then the normal save path runs.
            if (isOutMoney)
            {
                foreach (BillAccout account in bill.accounts)
                {
                    if (account.ATotal > 0)
                        account.ATotal = -account.ATotal;
                }
            }
            return SaveBill(bill);
        }

        /// <summary>
        /// 日结区间（上次日结之后到本次日结时间）的单据分类：[0] 各单据类型张数；[1] 首末流水号
        /// </summary>
        public static List<DataTable> GetBillClassItems(DateTime start, DateTime end)
        {
            return SaleBillService.GetBillClassItems(start, end);
        }

        /// <summary>
        /// 日结：上次日结之后到本次日结时间的已完成单据号（posbillnumberid）
        /// </summary>
        public static DataTable GetBillNumbers(DateTime from, DateTime to)
        {
            return SaleBillService.GetBillNumbers(from, to);
        }

        /// <summary>
        /// 日结打印：当天单据的仓库（kid、fullname）
        /// </summary>
        public static DataTable GetBillStocks(DateTime day)
        {
            return SaleBillService.GetBillStocks(day);
        }

        /// <summary>
        /// 会员卡消费、充值后请服务器给会员发短信（后台发送，失败只记日志）
        /// </summary>
        public static void AutoSendSMS(VipSmsInfo info)
        {
            // Nothing is sent when there is no info, when the card id is zero or less, or when the
            // machine is offline.
            if (info == null || info.VipCardID <= 0 || !NetWork.IsNetWorking) return;
            JsonData param = new JsonData();
            param["database"] = MasterFormManager.DataBase;
            param["posid"] = MasterFormManager.PosId.ToString();
            param["vipcardid"] = info.VipCardID.ToString();
            param["vipbeforemoney"] = info.VipBeforeMoney.ToString();
            param["vipcurrentmoney"] = info.VipCurrentMoney.ToString();
            param["saveinczmoney"] = info.SaveInCzMoney.ToString();
            param["totalinmoney"] = info.TotalInMoney.ToString();
            param["beforecent"] = info.BeforeCent.ToString();
            param["currentcent"] = info.CurrentCent.ToString();
            string address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax/AutoSendSMS", MasterFormManager.ServiceUrl);
            // Parameters are built on the calling thread and the request runs on a background
            // thread. The caller doesn't wait, and the thread doesn't keep the process alive; a
            // failed status is only logged.
            new Thread(() =>
            {
                HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
                {
                    Address = address,
                    MethodParams = param,
                    Timeout = 30 * 1000
                });
                if (!result.Status)
                    Log.ErrorFormat("会员短信发送失败：{0}", result.ErrMsg);
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 前台库存：向服务器查询商品在本机仓库的库存（基本单位数量）；离线或查询失败时为 null
        /// </summary>
        public static decimal? QueryGoodsStockByDetail(BillDetail detail)
        {
            if (!NetWork.IsNetWorking) return null;
            try
            {
                JsonData param = new JsonData();
                param["database"] = MasterFormManager.DataBase;
                param["filter"] = detail.UserCode ?? string.Empty;
                param["sid"] = PosConfigInfo.SID.ToString();
                param["kid"] = PosConfigInfo.KID.ToString();
                HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
                {
                    Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosStockService.ajax/GetGoodsStock", MasterFormManager.ServiceUrl),
                    MethodParams = param,
                    Timeout = 30 * 1000
                });
                // A failed request, an empty reply or the text null all yield null rather than
                // zero.
                if (!result.Status || string.IsNullOrEmpty(result.Value) || result.Value == "null") return null;
                JsonData rows = JsonMapper.ToObject(result.Value);
                decimal qty = 0;
                // Adds the qty of every returned row whose pid matches the detail's PID; for
                // example, rows of 3 and 2 give 5. If no row matches, the result is 0, not null.
                for (int i = 0; i < rows.Count; i++)
                {
                    if (rows[i]["pid"].ToString() == detail.PID.ToString())
                        qty += Convert.ToDecimal(rows[i]["qty"].ToString());
                }
                return qty;
            }
            catch (Exception ex)
            {
                // Any exception, including JSON parsing or conversion errors, is logged and
                // reported as null.
                Log.Error("查询商品库存失败：", ex);
                return null;
            }
        }

        /// <summary>
        /// 上传未上传的寄存单据
        /// </summary>
        /// <param name="message">上传结果</param>
        /// <returns>是否全部上传成功</returns>
        public static bool UpLoadDepositBill(out string message)
        {
            // Delegates to DepositBillManager, which fills message and supplies the result.
            return DepositBillManager.UpLoad(out message);
        }
        #endregion
    }
}
