/*
 * Prices one sales-grid row by reading its cells (pid, unitid, unitrate, itemid, qty, discount,
 * retailprice) and writing retailprice, price, discount, retailtotal, total and, for weighed
 * goods, qty back into the same row. Each instance is bound to one DataGridViewRow and an optional
 * vip card type id. ProcessData runs the steps in a fixed order: base price from GetRowStypePrice,
 * then the price-rule override, then PRocessTopPriceData when SysDataCache.IsTopPolicy, and the
 * vip service lookup only when that did not return true. Each step overwrites cells the previous
 * one wrote, so the last step that succeeds decides the price. GetVipData and GetBtypePriceData
 * post JSON to remote services, and their callers split the returned value on commas.
 */
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.PosBLL;
using LitJson;
using System;
using System.Windows.Forms;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 所有类型的打折取价类
    /// </summary>
    public class AllPriceProcess
    {
        /// <summary>
        /// Card type used for vip lookups; an empty string means no card. ProcessData calls Trim on
        /// it, so it must be set through the two-argument constructor or assigned before that call.
        /// </summary>
        public string vipcardtypeid;
        private DataGridViewRow row;
        /// <summary>
        /// Each instance creates its own rule service, which is used for the rule, stype and weight
        /// price lookups.
        /// </summary>
        private PriceDataComeRuleService pricedatacomeruleservice = new PriceDataComeRuleService();
        public AllPriceProcess(DataGridViewRow row)
        {
            this.row = row;
        }
        public AllPriceProcess(DataGridViewRow row, string vipcardtypeid)
        {
            // "0" is stored as an empty string, so the later IsNullOrEmpty checks treat it as no
            // card.
            if (vipcardtypeid == "0")
            {
                vipcardtypeid = "";
            }
            this.vipcardtypeid = vipcardtypeid;
            this.row = row;
        }

        public bool PRocessTopPriceData()
        {
            // A null iscombined cell is passed to the rule lookup as "0".
            var iscombineprice = (row.Cells["iscombined"].Value ?? 0).ToString();
            // A null result means no price rule matched. The method then returns false, which lets
            // ProcessData fall through to the vip lookup.
            var dr = pricedatacomeruleservice.GetPriceFormRule(row.Cells["pid"].Value.ToString(), UserInfo.EID.ToString(), vipcardtypeid,
row.Cells["unitid"].Value.ToString(), row.Cells["unitrate"].Value.ToString(), SysDataCache.IsCombinePrice, row.Cells["itemid"].Value.ToString(), iscombineprice, PosConfigInfo.BID);
            if (dr != null)
            {
                // The result is read by position: 0 retail price, 1 rule discount, 2 rule price,
                // and flags and types from 3 to 6. Every field must parse, or
                // decimal.Parse/int.Parse throws.
                decimal retailprice = decimal.Parse(dr[0].ToString());

                decimal discount = decimal.Parse(dr[1].ToString());

                decimal price = decimal.Parse(dr[2].ToString());
                //根据组合商品计算的会员打折
                int hasvipdiscount = int.Parse(dr[3].ToString());
                //根据组合商品计算的客户级别打折
                int hasbtypediscount = int.Parse(dr[4].ToString());
                //根据组合商品计算的打折优先
                int combinedprior = int.Parse(dr[5].ToString());
                //1.会员打折，会员价
                //2.客户级别打折，客户级别价
                int privilegetype = int.Parse(dr[6].ToString());
                //响应网口代码  begin  2014-11-11 
                //会员折扣       
                decimal vipdiscount = 1;
                if (hasvipdiscount == 1)
                {
                    // This makes a network call per row. The first comma field, with quotes
                    // removed, is the discount; an empty field keeps 1.
                    var res = GetVipData();
                    if (res.Status)
                    {
                        var temp = res.Value.ToString();
                        var tempres = temp.Split(',');
                        if (!string.IsNullOrEmpty(tempres[0].Replace("\"", "")))
                            vipdiscount = decimal.Parse(tempres[0].Replace("\"", ""));
                        // The service uses -1 to mean no vip discount, so it is treated as no
                        // reduction.
                        if (vipdiscount.Equals(-1m))
                            vipdiscount = 1;
                    }
                }
                //客户级别打折
                decimal btypediscount = 1;
                if (hasbtypediscount == 1)
                {
                    // Parsed the same way as the vip response: the first field with quotes
                    // stripped, and 1 when it is empty or the request fails.
                    var res = GetBtypePriceData();
                    if (res.Status)
                    {
                        var temp = res.Value.ToString();
                        var tempres = temp.Split(',');
                        if (!string.IsNullOrEmpty(tempres[0].Replace("\"", "")))
                            btypediscount = decimal.Parse(tempres[0].Replace("\"", ""));
                    }
                }
                //每行打折
                decimal realdiscount = 1;
                // When combinedprior is 0, at most one extra discount applies, and only if the
                // rule discount is exactly 1; vip is checked before the other discount. Example:
                // discount 1, vip 0.9, other 0.8 gives 0.9. With a rule discount of 0.95,
                // realdiscount stays 1.
                if (combinedprior == 0)
                {
                    if (hasvipdiscount == 1 && discount == 1 && vipdiscount != 1)
                    {
                        realdiscount = vipdiscount;
                    }
                    else if (hasbtypediscount == 1 && discount == 1 && btypediscount != 1)
                    {
                        realdiscount = btypediscount;
                    }
                }
                else
                {
                    //第一种情况 最后的打折为每行的打折
                    if (hasvipdiscount == 1)
                    {
                        realdiscount = vipdiscount;
                    }
                    // Here both discounts stack: vip 0.9 and other 0.8 give 0.72. If only the
                    // second flag is set, the result is 1 × 0.8.
                    if (hasbtypediscount == 1)
                    {
                        realdiscount *= btypediscount;
                    }
                }
                // Example for case 0: retail 10, rule discount 0.9, realdiscount 0.8 and qty 3
                // give price 7.2, retailtotal 30 and total 21.6. Case 2 and any other value leave
                // the cells as they were but still return true.
                switch (privilegetype)
                {
                    //不用会员价
                    case 0:
                        row.Cells["retailprice"].Value = DigitUtils.ToPrice(retailprice);
                        row.Cells["discount"].Value = DigitUtils.ToDiscount(discount * realdiscount);
                        row.Cells["price"].Value = DigitUtils.ToPrice(retailprice * discount * realdiscount);
                        // The qty cell must hold a decimal string, or parsing throws.
                        row.Cells["retailtotal"].Value = DigitUtils.ToTotal(retailprice * decimal.Parse(row.Cells["qty"].Value.ToString()));
                        row.Cells["total"].Value = DigitUtils.ToTotal(retailprice * decimal.Parse(row.Cells["qty"].Value.ToString()) * discount * realdiscount);
                        break;
                    //用会员价
                    case 1:
                        row.Cells["retailprice"].Value = DigitUtils.ToPrice(retailprice);
                        row.Cells["discount"].Value = DigitUtils.ToDiscount(discount * realdiscount);
                        // Case 1 starts from the rule's own price, not retail × discount, but the
                        // discount cell still shows discount × realdiscount.
                        row.Cells["price"].Value = DigitUtils.ToPrice(price * realdiscount);
                        row.Cells["retailtotal"].Value = DigitUtils.ToTotal(retailprice * decimal.Parse(row.Cells["qty"].Value.ToString()));
                        row.Cells["total"].Value = DigitUtils.ToTotal(price * decimal.Parse(row.Cells["qty"].Value.ToString()) * realdiscount);
                        break;
                    //最优价格 取额外打折
                    case 2:
                        break;
                }
                //响应网口代码  end  2014-11-11 
                return true;
            }
            // Cells are left as the earlier steps wrote them.
            return false;
        }
        /// <summary>
        /// 获得会员打折数据
        /// </summary>
        /// <returns></returns>
        public bool ProcessVipdata()
        {
            // 此处发生网络请求 取得数据  2014-11-11 begin
            try
            {
                // The response's field 0 is a discount and field 1 is a price, where -1 means no
                // fixed vip price. A missing or non-numeric field 1 throws and is handled by the
                // catch below.
                var res = GetVipData();
                if (res.Status)
                {
                    var temp = res.Value.ToString();
                    var tempres = temp.Split(',');
                    var discount = DigitUtils.ToDiscount(1);
                    if (!string.IsNullOrEmpty(tempres[0].Replace("\"", "")))
                        discount = DigitUtils.ToDiscount(decimal.Parse(tempres[0].Replace("\"", "")));
                    var price = DigitUtils.ToPrice(decimal.Parse(tempres[1].Replace("\"", "")));
                    if (price != -1)
                    {
                        price = DigitUtils.ToPrice(price);
                        // When the row has no retail price, the vip price becomes the retail price
                        // and the existing discount cell is applied to it. Otherwise the vip price
                        // replaces price and the discount is derived from it, for example 15 / 20
                        // = 0.75.
                        if (decimal.Parse(row.Cells["retailprice"].Value.ToString()) == 0)
                        {
                            row.Cells["retailprice"].Value = price;
                            row.Cells["price"].Value = DigitUtils.ToPrice(price * decimal.Parse(row.Cells["discount"].Value.ToString()));

                            row.Cells["retailtotal"].Value = DigitUtils.ToTotal(price * decimal.Parse(row.Cells["qty"].Value.ToString()));

                        }
                        else
                        {
                            row.Cells["price"].Value = price;
                            row.Cells["discount"].Value = DigitUtils.ToDiscount(decimal.Parse(row.Cells["price"].Value.ToString()) / decimal.Parse(row.Cells["retailprice"].Value.ToString()));

                        }
                        // The total is rounded to 2 places with NumberUtils.Round rather than
                        // DigitUtils.ToTotal.
                        row.Cells["total"].Value = NumberUtils.Round(decimal.Parse(row.Cells["price"].Value.ToString()) * decimal.Parse(row.Cells["qty"].Value.ToString()), 2);
                        return true;
                    }
                    else
                        if (discount != -1)
                        {
                            // With no vip price but a usable discount, the discount is written
                            // first and then read back to compute price and totals. This path
                            // returns false even though the cells changed, so false does not mean
                            // the row is untouched.
                            row.Cells["discount"].Value = discount;
                            row.Cells["price"].Value = DigitUtils.ToPrice(
                                decimal.Parse(row.Cells["retailprice"].Value.ToString()) * decimal.Parse(row.Cells["discount"].Value.ToString()));

                            row.Cells["retailtotal"].Value = DigitUtils.ToTotal(
                                decimal.Parse(row.Cells["retailprice"].Value.ToString()) * decimal.Parse(row.Cells["qty"].Value.ToString()));
                            row.Cells["total"].Value = DigitUtils.ToTotal(
                                decimal.Parse(row.Cells["retailprice"].Value.ToString()) * decimal.Parse(row.Cells["discount"].Value.ToString()) * decimal.Parse(row.Cells["qty"].Value.ToString()));
                            return false;
                        }
                    return false;
                }
            }
            catch
            {
                // Any failure, including a parse error or a missing field, is logged and rethrown
                // as a new generic exception without the original as inner exception.
                Log.Error("错误日志：会员价取价报错发生在AllPriceProcess.cs 位置204行");
                throw new Exception("会员卡取价报错");
            }
            // Reached when the service result's Status is false; the row is not changed.
            return false;
        }


        /// <summary>
        /// Takes an already-fetched comma string and applies the same rules as the parameterless
        /// overload, but without stripping quotes and without the try/catch, so parse errors reach
        /// the caller directly.
        /// </summary>
        public bool ProcessVipdata(string priceinfo)
        {
            var tempres = priceinfo.ToString().Split(',');
            var discount = DigitUtils.ToDiscount(1);
            if (!string.IsNullOrEmpty(tempres[0]))
                discount = DigitUtils.ToDiscount(decimal.Parse(tempres[0]));
            var price = DigitUtils.ToPrice(decimal.Parse(tempres[1]));
            if (price != -1)
            {
                price = DigitUtils.ToPrice(price);
                if (decimal.Parse(row.Cells["retailprice"].Value.ToString()) == 0)
                {
                    row.Cells["retailprice"].Value = price;
                    row.Cells["price"].Value = DigitUtils.ToPrice(price * decimal.Parse(row.Cells["discount"].Value.ToString()));

                    row.Cells["retailtotal"].Value = DigitUtils.ToTotal(price * decimal.Parse(row.Cells["qty"].Value.ToString()));

                }
                else
                {
                    row.Cells["price"].Value = price;
                    row.Cells["discount"].Value = DigitUtils.ToDiscount(decimal.Parse(row.Cells["price"].Value.ToString()) / decimal.Parse(row.Cells["retailprice"].Value.ToString()));

                }
                row.Cells["total"].Value = NumberUtils.Round(decimal.Parse(row.Cells["price"].Value.ToString()) * decimal.Parse(row.Cells["qty"].Value.ToString()), 2);
                return true;
            }
            else
                if (discount != -1)
                {
                    row.Cells["discount"].Value = discount;
                    row.Cells["price"].Value = DigitUtils.ToPrice(
                        decimal.Parse(row.Cells["retailprice"].Value.ToString()) * decimal.Parse(row.Cells["discount"].Value.ToString()));

                    row.Cells["retailtotal"].Value = DigitUtils.ToTotal(
                        decimal.Parse(row.Cells["retailprice"].Value.ToString()) * decimal.Parse(row.Cells["qty"].Value.ToString()));
                    row.Cells["total"].Value = DigitUtils.ToTotal(
                        decimal.Parse(row.Cells["retailprice"].Value.ToString()) * decimal.Parse(row.Cells["discount"].Value.ToString()) * decimal.Parse(row.Cells["qty"].Value.ToString()));
                    return false;
                }
            return false;

        }
        /// <summary>
        /// 此方法已单独封装出来 因为提取数据方式改变 新方式可复用
        /// </summary>
        /// <returns></returns>
        private HttpRequestResult<object, string> GetVipData()
        {
            // The request carries the card type, the product id, the unit and the database name,
            // so each row needs its own request.
            var LitJsonData = new JsonData();
            LitJsonData["vipcardtypeid"] = vipcardtypeid;
            LitJsonData["pid"] = row.Cells["pid"].Value.ToString();
            LitJsonData["unitid"] = row.Cells["unitid"].Value.ToString();
            LitJsonData["database"] = MasterFormManager.DataBase;
            // The endpoint is built from MasterFormManager.ServiceUrl, which must end where the
            // path can be appended.
            var res = InvokeService.ServiceRequest<object>(new ServiceRequestParams()
               {
                   Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax/GetVipDiscountOrPrice", MasterFormManager.ServiceUrl),
                   MethodParams = LitJsonData,

                   Timeout = 30000
               });
            return res;
        }

        private HttpRequestResult<object, string> GetBtypePriceData()
        {
            // Only bid and database are sent, so this discount is the same for every product in
            // the same configuration.
            var LitJsonData = new JsonData();
            LitJsonData["bid"] = PosConfigInfo.BID;
            LitJsonData["database"] = MasterFormManager.DataBase;
            var res = InvokeService.ServiceRequest<object>(new ServiceRequestParams()
            {
                Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosBtypePriceService.ajax/GetBtypeDiscount", MasterFormManager.ServiceUrl),
                MethodParams = LitJsonData,
                Timeout = 30000
            });
            return res;
        }
        /// <summary>
        /// 处理零售价不同的业态取价
        /// </summary>
        /// <returns></returns>
        public bool ProcessStypePricedata()
        {
            // The last argument is true only when PosConfigInfo.StypePriceType is 1.
            decimal price = pricedatacomeruleservice.GetRowStypePrice(row.Cells["pid"].Value.ToString(),
                row.Cells["unitid"].Value.ToString(), PosConfigInfo.StypePriceType == 1);
            //如果单位取价未设置成功 并 设置要求时 就以基本单位取价方式取价
            if (price == 0 && SysDataCache.CalcMunitPrePriceByBaseWhenNone)
            {
                // The fallback takes the base-unit price and scales it by the unit rate, for
                // example 2.5 × 12 = 30 for a unit of 12. It runs only when the unit price is 0
                // and the setting is enabled.
                price = pricedatacomeruleservice.GetRowStypePrice(row.Cells["pid"].Value.ToString(),
                    PosConfigInfo.StypePriceType == 1);
                price *= decimal.Parse(row.Cells["unitrate"].Value.ToString());
            }
            row.Cells["retailprice"].Value = DigitUtils.ToPrice(price);
            // The existing discount cell must already hold a parseable number, because it is
            // reused rather than reset.
            row.Cells["price"].Value = DigitUtils.ToPrice(price * decimal.Parse(row.Cells["discount"].Value.ToString()));
            row.Cells["retailtotal"].Value = DigitUtils.ToTotal(price *
                decimal.Parse(row.Cells["qty"].Value.ToString()));
            row.Cells["total"].Value = DigitUtils.ToTotal(price * decimal.Parse(row.Cells["discount"].Value.ToString()) * decimal.Parse(row.Cells["qty"].Value.ToString()));
            return true;
        }

        public void ProcessData()
        {
            // The check is repeated here because the field is public and may have been assigned
            // after construction.
            if (vipcardtypeid.Trim() == "0")
            {
                vipcardtypeid = "";
            }
            var isprocessvipdata = false;
            var hasprocesstopprice = false;

            // Always returns true; the stype price is written first so that the rule step below
            // can override it.
            ProcessStypePricedata();
            ProcessPriceRuleData();

            if (SysDataCache.IsTopPolicy)
            {
                // A true result means rule pricing was applied, and it stops the vip lookup below.
                hasprocesstopprice = PRocessTopPriceData();
            }
            if (!hasprocesstopprice)
            {

                // The check against "0" is repeated after Trim, so an id of " 0 " counts as no
                // card.
                if (!string.IsNullOrEmpty(vipcardtypeid) && vipcardtypeid.Trim() != "0")
                {
                    isprocessvipdata = ProcessVipdata();
                }
            }
        }


        /// <summary>
        /// 处理价格计算规则为,用于固定模式下,没有设置组合折扣，取第二价目
        /// </summary>
        public void ProcessPriceRuleData()
        {
            // Rule pricing is enabled only when a price list index above 0 is configured.
            if (PosConfigInfo.pricebillindexid > 0)
            {
                var itemid = row.Cells["itemid"].Value.ToString();
                var unitid = row.Cells["unitid"].Value.ToString();
                // Empty item or unit ids become "0", because Convert.ToInt32 throws on an empty
                // string.
                if (string.IsNullOrEmpty(itemid))
                    itemid = "0";
                if (string.IsNullOrEmpty(unitid))
                    unitid = "0";
                var price = PtypeManager.GetPriceRuleInfo(row.Cells["pid"].Value.ToString(), PosConfigInfo.pricebillindexid, Convert.ToInt32(itemid), Convert.ToInt32(unitid));

                // -1 means the rule has no price, and the stype values already in the row are
                // kept.
                if (price == -1)
                    return;

                row.Cells["retailprice"].Value = DigitUtils.ToPrice(price);
                row.Cells["price"].Value = DigitUtils.ToPrice(price * decimal.Parse(row.Cells["discount"].Value.ToString()));

                row.Cells["retailtotal"].Value = DigitUtils.ToTotal(price *
                    decimal.Parse(row.Cells["qty"].Value.ToString()));

                row.Cells["total"].Value = DigitUtils.ToTotal(price * decimal.Parse(row.Cells["discount"].Value.ToString()) * decimal.Parse(row.Cells["qty"].Value.ToString()));
            }
        }
        /// <summary>
        /// 处理称重价格
        /// </summary>
        /// <returns></returns>
        public bool ProcessWeightPrice()
        {
            // Same lookup and base-unit fallback as ProcessStypePricedata, but against weight
            // prices.
            decimal price = pricedatacomeruleservice.GetRowWeightPrice(row.Cells["pid"].Value.ToString(),
                row.Cells["unitid"].Value.ToString(), PosConfigInfo.StypePriceType == 1);
            if (price == 0 && SysDataCache.CalcMunitPrePriceByBaseWhenNone)
            {
                price = pricedatacomeruleservice.GetRowWeightPrice(row.Cells["pid"].Value.ToString(),
PosConfigInfo.StypePriceType == 1);
                price *= decimal.Parse(row.Cells["unitrate"].Value.ToString());
            }
            row.Cells["retailprice"].Value = DigitUtils.ToPrice(price);
            row.Cells["price"].Value = DigitUtils.ToPrice(price * decimal.Parse(row.Cells["discount"].Value.ToString()));
            // For weighed goods the quantity is derived from the retail total already in the row:
            // a total of 15 at price 6 gives qty 2.5. The rounded retail price is checked so a
            // zero price skips the division, and retailtotal itself is not rewritten.
            if (decimal.Parse(row.Cells["retailprice"].Value.ToString()) != 0)
                row.Cells["qty"].Value = DigitUtils.ToQty(decimal.Parse(row.Cells["retailtotal"].Value.ToString()) / decimal.Parse(row.Cells["retailprice"].Value.ToString()));
            return true;
        }
    }
}
