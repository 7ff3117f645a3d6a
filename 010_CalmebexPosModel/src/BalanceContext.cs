/*
 * Keeps the payment lines entered at a POS checkout and the running totals derived from them.
 * Callers add or remove lines through AddResult, AddResultRange, RemoveResult or RemoveResultAll,
 * and each of these ends by calling ComputeMoney. ComputeMoney zeroes the per-style totals, sums
 * every line again, and then derives change and amount still owed from TotalInMoney and PreMoney.
 * Setting TotalInMoney or PreMoney directly does not trigger a recomputation, so WaitMoney and
 * ChangeMoney only reflect them after the next add or remove.
 */
using System;
using System.Collections.Generic;
using Calmebex.Enums;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 收银结算上下文
    /// </summary>
    public class BalanceContext : ICloneable
    {
        /// <summary>
        /// 结算结果集合
        /// </summary>
        public List<BalanceResult> Result
        {
            get;
            private set;
        }

        /// <summary>
        /// 当前支付方式
        /// </summary>
        public PayStyle CurrentStyle
        {
            get;
            set;
        }

        /// <summary>
        /// 总金额
        /// </summary>
        public decimal TotalInMoney
        {
            get;
            set;
        }

        /// <summary>
        /// 现金
        /// </summary>
        public decimal CashMoney
        {
            get;
            set;
        }

        /// <summary>
        /// 是否为储值卡充值的结算
        /// </summary>
        public bool IsCzBalance
        {
            get;
            set;
        }

        /// <summary>
        /// 预存款抵扣金额
        /// </summary>
        public decimal PreMoney
        {
            get;
            set;
        }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal PrefrenceMoney
        {
            get;
            set;
        }

        /// <summary>
        /// 待付金额
        /// </summary>
        public decimal WaitMoney
        {
            get;
            set;
        }

        /// <summary>
        /// 找零金额
        /// </summary>
        public decimal ChangeMoney
        {
            get;
            set;
        }

        /// <summary>
        /// 往来单位抵扣金额
        /// </summary>
        public decimal DealBTypeMoney
        {
            get;
            set;
        }

        /// <summary>
        /// 会员卡抵扣金额
        /// </summary>
        public decimal VipCardMoney
        {
            get;
            set;
        }

        /// <summary>
        /// 支付宝
        /// </summary>
        public decimal AliPayMoney
        {
            get;
            set;
        }

        /// <summary>
        /// 微信支付
        /// </summary>
        public decimal WxpayMoney
        {
            get;
            set;
        }

        /// <summary>
        /// 银行卡
        /// </summary>
        public decimal BankMoney
        {
            get;
            set;
        }

        /// <summary>
        /// 存入储值金额
        /// </summary>
        public decimal SaveInCzMoney
        {
            get;
            set;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public BalanceContext()
        {
            // Result is created here so that the add, remove and recompute methods can rely on a
            // non-null list.
            this.Result = new List<BalanceResult>();
        }

        /// <summary>
        /// 批量添加结算结果
        /// </summary>
        /// <param name="itemCollection"></param>
        public void AddResultRange(IEnumerable<BalanceResult>itemCollection)
        {
            // Each item goes through AddResult, so totals are recomputed once per item, and a
            // replaceable item later in the batch removes an earlier item in the same batch that
            // has the same key.
            foreach (var item in itemCollection)
                AddResult(item);
        }

        /// <summary>
        /// 添加結算結果
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public void AddResult(BalanceResult item)
        {
            // A null item is ignored, and no recomputation happens.
            if (item == null) return;
            // A rounding (Overlook) line never enters Result; it only overwrites PreMoney, so a second one
            // replaces the first rather than adding to it.
            if (item.Style == PayStyle.Overlook) //预付款特殊处理
            {
                this.PreMoney = item.Money;
            }
            else
            {
                // An existing line is replaced only when it has the same ATypeID, Style and ReMark
                // and both it and the new item have CanReplace set. For example, a second
                // replaceable Alipay line for the same account replaces the first one; if either
                // line is not replaceable, both lines stay.
                this.Result.RemoveAll(x => x.ATypeID == item.ATypeID &&
                    x.Style == item.Style &&
                    x.ReMark == item.ReMark &&
                    item.CanReplace &&
                    x.CanReplace);

                // A new Guid is assigned on every add, so any ID the caller set beforehand is
                // overwritten.
                item.ID = Guid.NewGuid();
                this.Result.Add(item);
            }
            this.ComputeMoney();
        }

        /// <summary>
        /// 移除一個結果
        /// </summary>
        /// <param name="item"></param>
        public void RemoveResult(BalanceResult item)
        {
            // Totals are recomputed even when the item was not found in the list.
            this.Result.Remove(item);
            this.ComputeMoney();
        }

        /// <summary>
        /// 批量移除結算方式
        /// </summary>
        /// <param name="match"></param>
        public void RemoveResultAll(Predicate<BalanceResult> match)
        {
            // Every matching line is removed in one pass, followed by a single recomputation.
            this.Result.RemoveAll(match);
            this.ComputeMoney();
        }

        /// <summary>
        /// 重新计算金额
        /// </summary>
        private void ComputeMoney()
        {
            // Per-style totals must be zeroed first because the loop below adds to them. PreMoney,
            // PrefrenceMoney, SaveInCzMoney and TotalInMoney are not reset here.
            this.ResetPayStyleMoney();          

            // Every line's Money counts toward CashMoney, whatever its style, so CashMoney is the
            // total tendered across all styles.
            foreach (var item in this.Result)
            {
                this.SumCashMoney(item);
                this.SumPayStyleTotalMoney(item); //计算结算方式的合计金额
            }
            // Change must be computed after the loop, because both change and wait amounts depend
            // on the final CashMoney.
            this.ComputeChangeMoney();
            this.ComputeWaitMoney();
        }

        /// <summary>
        /// 计算实付金额
        /// </summary>
        /// <param name="item"></param>
        private void SumCashMoney(BalanceResult item)
        {
            // Overlook lines are excluded here because their amount is already counted through
            // PreMoney.
            if (item.Style != PayStyle.Overlook)
                this.CashMoney += item.Money;
        }

        /// <summary>
        /// 计算待付金额
        /// </summary>
        private void ComputeWaitMoney()
        {
            // For example, with a total of 100, PreMoney of 5 and CashMoney of 80, WaitMoney is
            // 15. An overpayment is clamped to 0 here and appears in ChangeMoney instead.
            this.WaitMoney = this.TotalInMoney - this.CashMoney - this.PreMoney;
            if (this.WaitMoney < 0) this.WaitMoney = 0;
        }

        /// <summary>
        /// 计算找零金额
        /// </summary>
        private void ComputeChangeMoney()
        {
            // This mirrors WaitMoney. For example, with a total of 100 and CashMoney of 120,
            // ChangeMoney is 20 and WaitMoney is 0. At most one of the two is non-zero.
            this.ChangeMoney = this.CashMoney + this.PreMoney - this.TotalInMoney;
            if (this.ChangeMoney < 0) this.ChangeMoney = 0;
        }

        /// <summary>
        /// 计算结算方式的合计金额
        /// </summary>
        /// <param name="item"></param>
        private void SumPayStyleTotalMoney(BalanceResult item)
        {
            // Styles not listed in this switch, like Hd and OrderPay, add to CashMoney only and to
            // no per-style total.
            switch (item.Style)
            {
                case PayStyle.BankCard:
                    this.BankMoney += item.Money;
                    break;
                case PayStyle.VipCard:
                    this.VipCardMoney += item.Money;
                    break;
                case PayStyle.BuyBack:
                    this.DealBTypeMoney += item.Money;
                    break;
                case PayStyle.Alipay:
                    this.AliPayMoney += item.Money;
                    break;
                case PayStyle.Wxpay:
                    this.WxpayMoney += item.Money;
                    break;
                case PayStyle.Hd:
                    break;
                case PayStyle.OrderPay:
                    break;
                case PayStyle.SaveInCz:
                    // SaveInCz lines add to BankMoney, not SaveInCzMoney, which is never changed
                    // by recomputation.
                    this.BankMoney += item.Money; //储值付款计入银行单据
                    break;
            }
        }

        /// <summary>
        /// Returns a copy that does not recompute. Its totals are copied as they are, and each line
        /// is rebuilt as a new BalanceResult with its ID kept, so changes to the clone's lines do
        /// not touch this context.
        /// </summary>
        public object Clone()
        {
            var result = new BalanceContext();

            result.CashMoney = this.CashMoney;
            result.ChangeMoney = this.ChangeMoney;
            result.VipCardMoney = this.VipCardMoney;
            result.PreMoney = this.PreMoney;
            result.PrefrenceMoney = this.PrefrenceMoney;
            result.AliPayMoney = this.AliPayMoney;
            result.WxpayMoney = this.WxpayMoney;
            result.BankMoney = this.BankMoney;
            result.WaitMoney = this.WaitMoney;
            result.TotalInMoney = this.TotalInMoney;
            result.DealBTypeMoney = this.DealBTypeMoney;
            result.SaveInCzMoney = this.SaveInCzMoney;
            result.Result = new List<BalanceResult>();
            result.CurrentStyle = this.CurrentStyle;
            result.IsCzBalance = this.IsCzBalance;
            result.Result = new List<BalanceResult>();
            // Each line is copied field by field, so any BalanceResult field not named below is
            // left at its default in the copy.
            foreach(var item in this.Result)
            {
                result.Result.Add
                    (
                        new BalanceResult()
                        {
                            ATypeID = item.ATypeID,
                            Money = item.Money,
                            ReMark = item.ReMark,
                            Style = item.Style,
                            STyleName = item.STyleName,
                            CanReplace = item.CanReplace,
                            ID = item.ID,
                            VipCardId = item.VipCardId,
                            VipCardCode = item.VipCardCode,
                            CentToMoney = item.CentToMoney,
                            VipCardIsJf = item.VipCardIsJf,
                            VipCardTypeId = item.VipCardTypeId,
                            VipBeforeMoney = item.VipBeforeMoney,
                            BeforeCent = item.BeforeCent,
                            VipTotal = item.VipTotal
                        }
                    );
            }
            return result;
        }

        /// <summary>
        /// 清理各种支付方式数据
        /// </summary>
        public void ResetPayStyleMoney()
        {
            // Public, so a caller can zero these totals without touching Result. They stay zero
            // until the next add or remove recomputes them.
            this.CashMoney = 0;
            this.ChangeMoney = 0;
            this.VipCardMoney = 0;
            this.AliPayMoney = 0;
            this.WxpayMoney = 0;
            this.BankMoney = 0;
            this.DealBTypeMoney = 0;
        }
    }
}
