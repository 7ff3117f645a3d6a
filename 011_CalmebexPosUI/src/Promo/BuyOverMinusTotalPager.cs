/*
 * Applies a "spend over an amount, get money off" promotion to the rows of the retail form's grid.
 * When the promotion runs, PromoDetailsExecuteResult fetches the rule dictionary and passes it to
 * doRetailData. doRetailData rewrites total, price, discount, promotype and showpromoname on each
 * eligible row whose pid is in the rule's product list. With calculatestyle "0", one fixed
 * reduction is spread over all matched rows in proportion to their totals. Otherwise each
 * product's reduction comes from its own matched tier, found by GetMatchedPromoDetail and
 * GetMatchedCbPromoDetail, which call each other recursively to add up repeated tiers.
 */
using Calmebex.AppUtils;
using Calmebex.PosBLL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Calmebex.PosUI.Promo
{
    public class BuyOverMinusTotalPager : PromoTypeExecuteBasePager
    {
        public BuyOverMinusTotalPager(Dictionary<string, object> pageParams, PromoContext listParams)
            : base(pageParams, listParams)
        { }

        /// <summary>
        /// Supplies the form the base pager shows for this promotion type.
        /// </summary>
        protected override BaseForm GetTargetForm()
        {
            return new BuyOverMinusTotalShow();
        }

        protected override void PromoDetailsExecuteResult(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The rule is read through a second pager built with empty page parameters over
            // Context.Clone(). doRetailData runs before promoDesc is set, and the rule must carry
            // promotionmsg or the dictionary indexer throws.
            Dictionary<string, object> selectedData = (new BuyOverMinusTotalPager(new Dictionary<string, object>(), Context.Clone())).GetRuleData();
            doRetailData(selectedData);
            promoDesc = selectedData["promotionmsg"].ToString();

        }

        private void doRetailData(Dictionary<string, object> selectedData)
        {
            Dictionary<string, object> rule = selectedData;
            RetailForm mainForm = (Context.OwningForm as RetailForm);        //获取单据窗体
            string calculatestyle = selectedData["calculatestyle"].ToString();    //获取执行促销方式 按当前单据 0  按单品最低价  1   
            string reachcondition = selectedData["reachcondition"].ToString();    //获取执行促销方式 按当前商品金额 0  按类别商品金额 1
            IList<Dictionary<string, object>> list = Calmebex.AppUtils.StringHelper.ConvertDGVData2List(mainForm.dgvMain);  //获取整个单据的商品清单
            Dictionary<string, object> ptypeinfo = (Dictionary<string, object>)selectedData["ptypeinfo"];           //获取参与促销的商品信息
            IList<Dictionary<string, object>> details = (IList<Dictionary<string, object>>)ptypeinfo["details"];           //获取参与促销的商品明细

            decimal minustotaltolook = Convert.ToDecimal(rule["reducemoney"]);              //获取减免金额
            // This count uses the same CheckDetailCanPromotion filter and the same pid/ptypeid
            // match as the loop below, which relies on it to recognise the last matched row.
            int ptypecount = GetPtypeRowCount(details, list);                               //获取单据中有多少个商品参与此次促销
            decimal buytotal = Convert.ToDecimal(selectedData["totalmoney"]);
            // sum starts as the whole reduction and loses each non-last row's rounded share.
            // Whatever remains, rounding residue included, is charged to the last matched row, so
            // the rows' reductions add up to reducemoney.
            decimal sum = minustotaltolook;                //减去金额的合计。
            // Example: reducemoney 10, totalmoney 40, matched rows of 10 and 30. The first row
            // loses 10/40*10 = 2.5 and becomes 7.5, sum drops to 7.5, and the last row becomes 30
            // - 7.5 = 22.5.
            if (calculatestyle == "0")
            {
                //按当前单据            
                int ptypenowcount = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    Dictionary<string, object> product = list[i];  //单据中取出一行
                    if (!CheckDetailCanPromotion(product))
                    {  //检查单据中的商品是否满足以下条件
                        continue;
                    }
                    string pid = product["pid"].ToString();
                    foreach (Dictionary<string, object> item in details)
                    {
                        if (pid == item["ptypeid"].ToString())
                        {
                            decimal totalmoney = Convert.ToDecimal(product["total"]);
                            // ptypenowcount counts the matched rows already handled, so equality
                            // with ptypecount - 1 marks the last one.
                            if (ptypenowcount == ptypecount - 1)
                            {
                                #region//单据中最后一行商品应享受的优惠金额利用总价减计算而得
                                decimal money = new decimal(0);
                                decimal price = new decimal(0);
                                decimal oldprice = Convert.ToDecimal(mainForm.dgvMain.Rows[i].Cells["retailprice"].Value);
                                decimal qty = Convert.ToDecimal(mainForm.dgvMain.Rows[i].Cells["qty"].Value);
                                mainForm.dgvMain.Rows[i].Cells["promotype"].Value = 2;
                                mainForm.dgvMain.Rows[i].Cells["total"].Value = money = DigitUtils.ToTotal(totalmoney - sum);
                                // Unit price is recomputed from the new row total and the
                                // quantity, so a zero qty makes this decimal division throw.
                                mainForm.dgvMain.Rows[i].Cells["price"].Value = price = DigitUtils.ToPrice(money / qty);
                                // Discount is only rewritten when a retail price exists, which
                                // keeps price / oldprice from dividing by zero; otherwise the cell
                                // keeps its earlier value.
                                if (oldprice != 0)
                                    mainForm.dgvMain.Rows[i].Cells["discount"].Value = DigitUtils.ToDiscount(price / oldprice);
                                #endregion
                            }
                            else
                            {
                                #region//单据中其他行商品应享受的优惠金额利用总价按比例而得
                                decimal money = new decimal(0);
                                decimal price = new decimal(0);
                                decimal oldprice = Convert.ToDecimal(mainForm.dgvMain.Rows[i].Cells["retailprice"].Value);
                                decimal qty = Convert.ToDecimal(mainForm.dgvMain.Rows[i].Cells["qty"].Value);
                                mainForm.dgvMain.Rows[i].Cells["promotype"].Value = 2;
                                mainForm.dgvMain.Rows[i].Cells["total"].Value = money = totalmoney - DigitUtils.ToTotal((totalmoney / buytotal) * minustotaltolook);
                                mainForm.dgvMain.Rows[i].Cells["price"].Value = price = DigitUtils.ToPrice(money / qty);
                                if (oldprice != 0)
                                    mainForm.dgvMain.Rows[i].Cells["discount"].Value = DigitUtils.ToDiscount(price / oldprice);
                                // The same rounded share already taken off this row is taken off
                                // sum, so the two stay in step.
                                sum = sum - DigitUtils.ToTotal((totalmoney / buytotal) * minustotaltolook);
                                #endregion
                            }
                            // "无" marks a row with no promotion yet. Otherwise this promotion's
                            // name is appended after a comma, so stacked promotions all show.
                            if (mainForm.dgvMain.Rows[i].Cells["showpromoname"].Value.ToString() == "无")
                                mainForm.dgvMain.Rows[i].Cells["showpromoname"].Value = selectedData["promoname"];
                            else
                                mainForm.dgvMain.Rows[i].Cells["showpromoname"].Value = mainForm.dgvMain.Rows[i].Cells["showpromoname"].Value.ToString() + "," + selectedData["promoname"];
                            ptypenowcount++;
                            // Stopping at the first matching product entry means one grid row is
                            // discounted at most once per call.
                            break;
                        }
                    }
                }
            }
            else
            {
                //按单品最低价
                for (int i = 0; i < list.Count; i++)
                {
                    Dictionary<string, object> product = list[i];  //单据中取出一行
                    if (!CheckDetailCanPromotion(product))
                    {  //检查单据中的商品是否满足以下条件
                        continue;
                    }
                    foreach (Dictionary<string, object> item in details)
                    {
                        if (item["ptypeid"].ToString() == product["pid"].ToString())
                        {
                            // Each promoted product gets its own tier from
                            // selectedData["details"], judged against that product's own
                            // totalmoney.
                            Dictionary<string, object> matchedPromoDetail = GetMatchedPromoDetail(selectedData["details"] as IList, selectedData, item);

                            // A product that reaches no tier leaves its row untouched.
                            if (matchedPromoDetail == null)
                            {
                                break;
                            }
                            minustotaltolook = Convert.ToDecimal(matchedPromoDetail["othertotalall"]);  //获取减免金额
                            // buytotal now holds this product's total, so a row's share is its
                            // total over the product's total times the product's reduction. Rows
                            // of the same product split that reduction by their totals.
                            buytotal = Convert.ToDecimal(item["totalmoney"]);
                            decimal totalmoney = Convert.ToDecimal(product["total"]);
                            decimal money = new decimal(0);
                            decimal price = new decimal(0);
                            decimal oldprice = Convert.ToDecimal(mainForm.dgvMain.Rows[i].Cells["retailprice"].Value);
                            decimal qty = Convert.ToDecimal(mainForm.dgvMain.Rows[i].Cells["qty"].Value);
                            mainForm.dgvMain.Rows[i].Cells["promotype"].Value = 2;
                            mainForm.dgvMain.Rows[i].Cells["total"].Value = money = totalmoney - DigitUtils.ToTotal((totalmoney / buytotal) * minustotaltolook);
                            mainForm.dgvMain.Rows[i].Cells["price"].Value = price = DigitUtils.ToPrice(money / qty);
                            if (mainForm.dgvMain.Rows[i].Cells["showpromoname"].Value.ToString() == "无")
                                mainForm.dgvMain.Rows[i].Cells["showpromoname"].Value = selectedData["promoname"];
                            else
                                mainForm.dgvMain.Rows[i].Cells["showpromoname"].Value = mainForm.dgvMain.Rows[i].Cells["showpromoname"].Value.ToString() + "," + selectedData["promoname"];
                            if (oldprice != 0)
                                mainForm.dgvMain.Rows[i].Cells["discount"].Value = DigitUtils.ToDiscount(price / oldprice);
                            sum = sum - DigitUtils.ToTotal((totalmoney / buytotal) * minustotaltolook);

                            break;
                        }
                    }

                }
            }

        }

        /// <summary>
        /// Picks a tier for one product when reachcondition is not 1. Tiers are scanned from the
        /// last entry back to the first, and the first whose buytotal is within the product's
        /// totalmoney wins. multiple and othertotalall are written on a copy of that tier, so the
        /// rule's own list is left unchanged. Returns null when no tier is reached.
        /// </summary>
        private Dictionary<string, object> GetMatchedPromoDetail(IList promoDetails, Dictionary<string, object> promoRule, Dictionary<string, object> ptype)
        {
            int accumulatedprofits = Convert.ToInt32(promoRule["accumulatedprofits"]);
            int reachconditionStyle = Convert.ToInt32(promoRule["reachcondition"]);   //1:按类别商品金额累计
            if (reachconditionStyle == 1)
            {
                return GetMatchedCbPromoDetail(promoDetails, promoRule, ptype);
            }

            for (int i = promoDetails.Count - 1; i >= 0; i--)
            {
                Dictionary<string, object> prom_ptype_detail = promoDetails[i] as Dictionary<string, object>;
                decimal totalmoney = Convert.ToDecimal(ptype["totalmoney"]);
                decimal buytotal = Convert.ToDecimal(prom_ptype_detail["buytotal"]);
                if (totalmoney < buytotal)
                {
                    continue;
                }
                Dictionary<string, object> new_prom_ptype_detail = new Dictionary<string, object>(prom_ptype_detail);
                // Example with tiers [buy 50 off 4, buy 100 off 10] and totalmoney 270: the 100
                // tier matches first, giving multiple 2 and othertotalall 20. The recursive call
                // on the 70 left picks the 50 tier for 4 more, giving 24. With a positive
                // buytotal, each recursion runs on a smaller remainder because multiple is at
                // least 1.
                if (accumulatedprofits == 1)
                {
                    //可累计
                    new_prom_ptype_detail["multiple"] = (int)(totalmoney / buytotal);
                    new_prom_ptype_detail["othertotalall"] = Convert.ToDecimal(new_prom_ptype_detail["multiple"]) * Convert.ToDecimal(new_prom_ptype_detail["othertotal"]);

                    Dictionary<string, object> new_ptype = new Dictionary<string, object>(ptype);
                    new_ptype["totalmoney"] = totalmoney - Convert.ToDecimal(new_prom_ptype_detail["multiple"]) * buytotal;
                    Dictionary<string, object> new_prom_ptype_detail2 = GetMatchedPromoDetail(promoDetails, promoRule, new_ptype);
                    if (new_prom_ptype_detail2 != null)
                    {
                        new_prom_ptype_detail["othertotalall"] = Convert.ToDecimal(new_prom_ptype_detail["othertotalall"]) + Convert.ToDecimal(new_prom_ptype_detail2["othertotalall"]);
                    }
                }
                else
                {
                    //不可累计
                    new_prom_ptype_detail["multiple"] = 1;
                    new_prom_ptype_detail["othertotalall"] = Convert.ToDecimal(new_prom_ptype_detail["multiple"]) * Convert.ToDecimal(new_prom_ptype_detail["othertotal"]);
                }

                return new_prom_ptype_detail;
            }

            return null;
        }

        /// <summary>
        /// Category-amount variant. When accumulating, the first tier reached from the end has one
        /// buytotal held back from totalmoney. The inner scan then takes the first tier the rest
        /// reaches, multiplies it, and recurses on the remainder through GetMatchedPromoDetail,
        /// which routes back here because reachcondition stays 1. If the inner scan finds nothing,
        /// the outer scan moves on to the next tier.
        /// </summary>
        private Dictionary<string, object> GetMatchedCbPromoDetail(IList promoDetails, Dictionary<string, object> promoRule, Dictionary<string, object> ptype)
        {
            int accumulatedprofits = Convert.ToInt32(promoRule["accumulatedprofits"]);

            for (int i = promoDetails.Count - 1; i >= 0; i--)
            {
                Dictionary<string, object> prom_ptype_detail = promoDetails[i] as Dictionary<string, object>;
                decimal totalmoney = Convert.ToDecimal(ptype["totalmoney"]);
                decimal buytotal = Convert.ToDecimal(prom_ptype_detail["buytotal"]);

                if (accumulatedprofits == 1)
                {
                    //可累计
                    if (totalmoney >= buytotal)
                    {
                        decimal totalmoney1 = totalmoney - buytotal;
                        // The "fuck" key is set true on remainders passed into recursion, so one
                        // buytotal is held back only on the first call. Example with a single
                        // tier, buy 100 off 10, and totalmoney 250: 100 is held back, 150 gives
                        // multiple 1 and 10 off, and the 50 left reaches no tier, so othertotalall
                        // is 10.
                        if (ptype.ContainsKey("fuck") && (bool)ptype["fuck"])
                        {
                            totalmoney1 = totalmoney;
                        }
                        for (int j = promoDetails.Count - 1; j >= 0; j--)
                        {
                            Dictionary<string, object> prom_ptype_detail1 = promoDetails[j] as Dictionary<string, object>;
                            Dictionary<string, object> new_prom_ptype_detail1 = new Dictionary<string, object>(prom_ptype_detail1);
                            if (totalmoney1 >= Convert.ToDecimal(prom_ptype_detail1["buytotal"]))
                            {
                                new_prom_ptype_detail1["multiple"] = (int)(totalmoney1 / Convert.ToDecimal(prom_ptype_detail1["buytotal"]));
                                new_prom_ptype_detail1["othertotalall"] = Convert.ToDecimal(new_prom_ptype_detail1["multiple"]) * Convert.ToDecimal(new_prom_ptype_detail1["othertotal"]);

                                Dictionary<string, object> new_ptype = new Dictionary<string, object>(ptype);
                                new_ptype["totalmoney"] = totalmoney1 - Convert.ToDecimal(new_prom_ptype_detail1["multiple"]) * Convert.ToDecimal(prom_ptype_detail1["buytotal"]);
                                // Marks the remainder so the recursive call skips the hold-back.
                                new_ptype["fuck"] = true;
                                Dictionary<string, object> new_prom_ptype_detail2 = GetMatchedPromoDetail(promoDetails, promoRule, new_ptype);
                                if (new_prom_ptype_detail2 != null)
                                {
                                    new_prom_ptype_detail1["othertotalall"] = Convert.ToDecimal(new_prom_ptype_detail1["othertotalall"]) + Convert.ToDecimal(new_prom_ptype_detail2["othertotalall"]);
                                }
                                return new_prom_ptype_detail1;
                            }
                        }
                    }

                }
                else
                {
                    //不可累计
                    if (totalmoney >= buytotal * 2)
                    {
                        Dictionary<string, object> new_prom_ptype_detail1 = new Dictionary<string, object>(prom_ptype_detail);
                        new_prom_ptype_detail1["multiple"] = 1;
                        new_prom_ptype_detail1["othertotalall"] = Convert.ToDecimal(new_prom_ptype_detail1["multiple"]) * Convert.ToDecimal(new_prom_ptype_detail1["othertotal"]);
                        return new_prom_ptype_detail1;
                    }
                }
            }

            return null;
        }

        //返回单据中有多少个商品参与此次促销
        private int GetPtypeRowCount(IList<Dictionary<string, object>> ptype, IList<Dictionary<string, object>> details)
        {
            // The first argument is the rule's product list and the second the grid rows. Each
            // pair of a product entry and an eligible row with equal ids adds one to the count.
            int i = 0;
            foreach (Dictionary<string, object> item in ptype)
            {
                string ptypeid = item["ptypeid"].ToString();
                foreach (Dictionary<string, object> detail in details)
                {
                    if (CheckDetailCanPromotion(detail))
                    {
                        if (ptypeid == detail["pid"].ToString())
                            i++;
                    }
                }
            }

            return i;
        }
    }
}
