/*
 * Validates and routes payments during checkout at the till. It maps each payment style to a
 * configured account ID and tells whether the current user or configuration allows a style. It
 * checks each new payment against the amount still owed, the per-order write-off limit, the cash
 * drawer and member-card balances before it is accepted. The amount checks add the new payment to
 * a cloned BalanceContext and run CheckOutOfPreMoney and then the owed-amount check on it. Failed
 * checks show a message through MainFormMessager and return false; the string-returning card check
 * returns the message instead.
 */
using System;
using System.Collections.Generic;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using System.Data;
namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 结账辅助类
    /// </summary>
    public static class BalanceHelper
    {
        /// <summary>
        /// 获取账户ID
        /// </summary>
        public static int GetATypeID(PayStyle style)
        {
            // Styles with no case here, such as MultipleBankCard or Other, fall to the default and
            // get -9999. PrepaidCard and VipCard share VIPMoneyID, and Overlook is booked to
            // CashID.
            switch (style)
            {
                case PayStyle.BankCard:
                    return PosConfigInfo.BankCardID;
                case PayStyle.Cash:
                    return PosConfigInfo.CashID;
                case PayStyle.PrepaidCard:
                    return PosConfigInfo.VIPMoneyID;
                case PayStyle.BuyBack:
                    return PosConfigInfo.DealBtypeAtypeid;
                case PayStyle.Alipay:
                    return PosConfigInfo.AlipayID;
                case PayStyle.AllinPay:
                    return PosConfigInfo.AllInPayID;
                case PayStyle.Wxpay:
                    return PosConfigInfo.WxPayID;
                case PayStyle.JFPay:
                    return PosConfigInfo.JFPayID;
                case PayStyle.VipCard:
                    return PosConfigInfo.VIPMoneyID;
                case PayStyle.Coupon:
                    return PosConfigInfo.CouponMoneyID;
                case PayStyle.Overlook:
                    return PosConfigInfo.CashID;
                case PayStyle.CustomPay1:
                    return PosConfigInfo.CustomPay1;
                case PayStyle.CustomPay2:
                    return PosConfigInfo.CustomPay2;
                default:
                    return -9999;
            }
        }

        /// <summary>
        /// 检测是否超额收款
        /// </summary>
        /// <param name="context">结账上下文</param>
        /// <param name="result">本次收款结果</param>
        public static bool CheckOutOfMoney(BalanceContext context, BalanceResult result)
        {
            // A missing result counts as nothing to check and passes.
            if (result == null) return true;

            // A zero amount is refused only while money is still owed; Overlook results and an
            // order with WaitMoney of 0 or less may carry 0.
            if (result.Money == 0 && result.Style != PayStyle.Overlook && context.WaitMoney > 0)
            {
                MainFormMessager.ShowMessage("请录入非0金额！");
                return false;
            }

            // This tests context.CurrentStyle, not result.Style. A write-off of 5 against
            // WaitMoney 3 is refused, and one of 3 against 3 passes.
            if (context.CurrentStyle == PayStyle.Overlook && context.WaitMoney < result.Money)
            {
                MainFormMessager.ShowMessage("抹零金额不能大于待收金额！");
                return false;
            }

            // When the sale is a buy-back paid out in cash, the payout may not exceed the
            // cash-flow total from PosCashFlowManager, unless the context has IsCzBalance set.
            if (RetailVar.RetailCurrState == RetailState.BuyBack && context.CurrentStyle == PayStyle.Cash
                && PosCashFlowManager.GetPosCashFlowTotal() < result.Money && !context.IsCzBalance)
            {
                MainFormMessager.ShowMessage("现金退款金额不能大于钱箱金额！");
                return false;
            }

            // The later checks need the totals as they would stand after this payment, so the
            // result is added to the object returned by Clone() rather than to the caller's
            // context.
            context = context.Clone() as BalanceContext;
            context.AddResult(result);

            // Order matters: the write-off limit is checked first, and only then the owed-amount
            // check, which skips cash styles.
            if (!BalanceHelper.CheckOutOfPreMoney(context)) return false;
           
            if (!BalanceHelper.CheckInMoneyOutOfWaitMoney(context)) return false;
           
            return true;
        }

        /// <summary>
        /// 检测是否超额收款
        /// </summary>
        /// <param name="context">结账上下文</param>
        /// <param name="resultCollection">本次收款结果</param>
        public static bool CheckOutOfMoney(BalanceContext context, List<BalanceResult> resultCollection)
        {
            // A null or empty list passes without a message.
            if (resultCollection == null || resultCollection.Count == 0) return true;
            // Results are added one at a time to the clone, so each check sees the running totals.
            // The first result that breaks a limit stops the loop and returns false.
            context = context.Clone() as BalanceContext;
            foreach (BalanceResult result in resultCollection)
            {
                context.AddResult(result);
                if (!BalanceHelper.CheckOutOfPreMoney(context)) return false;
                // Unlike CheckInMoneyOutOfWaitMoney, this comparison runs for every style, cash
                // included. For example, with TotalInMoney 100 and PreMoney 0.5, a CashMoney of
                // 99.6 is refused.
                if (context.CashMoney > context.TotalInMoney - context.PreMoney)
                {
                    MainFormMessager.ShowMessage("收款金额不能超过单据待收金额!");
                    return false;
                }                
            }            

            return true;
        }

        /// <summary>
        /// 检测抹零是否越界
        /// </summary>
        /// <param name="context">结账上下文</param>
        public static bool CheckOutOfPreMoney(BalanceContext context)
        {
            // The limit is enforced unless MaxPre equals the constant written here. MaxPre is
            // converted through double to decimal before comparing, and a PreMoney equal to the
            // limit passes.
            if (UserInfo.MaxPre != -9.9999999991899e+11 && context.PreMoney > (decimal)(double)UserInfo.MaxPre)
            {
                MainFormMessager.ShowMessage("已超过每单抹零限额！");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Limits change to 100 with a strict comparison, so 100.00 passes and 100.01 is refused.
        /// </summary>
        public static bool CheckOutOfChangeMoney(BalanceContext context)
        {
            if (context.ChangeMoney > 100)
            {
                MainFormMessager.ShowMessage("找零金额不能超过100.00！");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检测入账金额是否覆盖住所有金额
        /// </summary>
        /// <param name="context">结账上下文</param>
        public static bool CheckInMoneyOutOfWaitMoney(BalanceContext context)
        {
            // Cash payments skip this test and always pass.
            if (context.CurrentStyle == PayStyle.Cash) return true;
            string currentStyle = EnumDescription.GetFieldText(context.CurrentStyle);
            // The payment is refused when CashMoney exceeds TotalInMoney minus PreMoney. For
            // example, 60 against 100 − 50 = 50 fails.
            if (context.CashMoney > context.TotalInMoney - context.PreMoney)
            {
                MainFormMessager.ShowMessage(string.Format("收款金额不能超过单据待收金额!", currentStyle));
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取第一种有权限的支付方式 
        /// </summary>
        public static PayStyle GetFirstHasRightPayStyle() {
            // Rows of the configured pay-style table are read in table order, and the first row
            // whose UserCode is recognised decides the result. Codes outside the list, such as
            // "8", are skipped.
            DataTable dt = PosConfigInfo.PayStyle;
            foreach (DataRow dr in dt.Rows) {
                if (dr["UserCode"].ToString() == "1") { //现金
                    return PayStyle.Cash;
                }
                if (dr["UserCode"].ToString() == "2") {
                    return PayStyle.AllinPay;
                }
                if (dr["UserCode"].ToString() == "3") {
                    return PayStyle.Wxpay;
                }
                if (dr["UserCode"].ToString() == "4") {
                    return PayStyle.Alipay;
                }
                if (dr["UserCode"].ToString() == "5") {
                    return PayStyle.VipCard;
                }
                if (dr["UserCode"].ToString() == "6") {
                    return PayStyle.BuyBack;
                }
                if (dr["UserCode"].ToString() == "7") {
                    return PayStyle.MultipleBankCard;
                }
                
                if (dr["UserCode"].ToString() == "9") {
                    return PayStyle.JFPay;
                }
                if (dr["UserCode"].ToString() == "10") {
                    return PayStyle.BankCard;
                }
                if (dr["UserCode"].ToString() == "998") {
                    return PayStyle.CustomPay1;
                }
                if (dr["UserCode"].ToString() == "999") {
                    return PayStyle.CustomPay2;
                }
               
            }
            // Other is returned when the table has no rows or no row has a recognised code.
            return PayStyle.Other;
        }

        /// <summary>
        /// 获取第一种有权限的支付方式 
        /// </summary>
        public static PayStyle GetOutFirstHasRightPayStyle()
        {
            // Uses the same code-to-style mapping and row order as GetFirstHasRightPayStyle.
            DataTable dt = PosConfigInfo.PayStyle;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["UserCode"].ToString() == "1")
                { //现金
                    return PayStyle.Cash;
                }
                if (dr["UserCode"].ToString() == "2")
                {
                    return PayStyle.AllinPay;
                }
                if (dr["UserCode"].ToString() == "3")
                {
                    return PayStyle.Wxpay;
                }
                if (dr["UserCode"].ToString() == "4")
                {
                    return PayStyle.Alipay;
                }
                if (dr["UserCode"].ToString() == "5")
                {
                    return PayStyle.VipCard;
                }
                if (dr["UserCode"].ToString() == "6")
                {
                    return PayStyle.BuyBack;
                }  
                if (dr["UserCode"].ToString() == "7")
                {
                    return PayStyle.MultipleBankCard;
                }
                if (dr["UserCode"].ToString() == "9")
                {
                    return PayStyle.JFPay;
                }
                if (dr["UserCode"].ToString() == "10")
                {
                    return PayStyle.BankCard;
                }
                if (dr["UserCode"].ToString() == "998")
                {
                    return PayStyle.CustomPay1;
                }
                if (dr["UserCode"].ToString() == "999")
                {
                    return PayStyle.CustomPay2;
                }

            }
            return PayStyle.Other;
        }

        /// <summary>
        /// 当前结账方式是否有权限
        /// </summary>
        public static bool PayStyleCanBeUsed(PayStyle style)
        {
            // Most styles follow a Limit permission flag. BuyBack instead follows the enablebtype
            // configuration flag, and Overlook is always allowed.
            switch (style)
            {
                case PayStyle.BankCard:
                    return Limit.LIMIT_POS_BANKCARD;
                case PayStyle.Cash:
                    return Limit.LIMIT_POS_CASH;
                case PayStyle.PrepaidCard:
                    return Limit.LIMIT_POS_VIPCARD;
                case PayStyle.BuyBack:
                    return PosConfigInfo.enablebtype; 
                case PayStyle.Alipay:
                    return Limit.LIMIT_POS_ZFB_PAY;
                case PayStyle.AllinPay:
                    return Limit.LIMIT_POS_TLSY_PAY;
                case PayStyle.Wxpay:
                    return Limit.LIMIT_POS_WX_PAY;
                case PayStyle.JFPay:
                    return Limit.LIMIT_POS_JFGATHERING;
                case PayStyle.VipCard:
                    return Limit.LIMIT_POS_VIPCARD;
                case PayStyle.Coupon:
                    return Limit.LIMIT_POS_COUPON_SETTLEACCOUNTS;
                case PayStyle.Overlook:
                    return true;
                case PayStyle.MultipleBankCard:
                    // Splitting across several bank cards needs both the configuration switch and
                    // the bank-card permission.
                    return PosConfigInfo.enablemultipleaccounts && Limit.LIMIT_POS_BANKCARD;
                case PayStyle.CustomPay1:
                    return Limit.LIMIT_POS_CUSTOM_SETTLEMENT1;
                case PayStyle.CustomPay2:
                    return Limit.LIMIT_POS_CUSTOM_SETTLEMENT2;
                default:
                    return false;
            }             
        }

        /// <summary>
        /// Matches PayStyleCanBeUsed except for Coupon, which here is governed by the VIP card
        /// permission rather than the coupon permission.
        /// </summary>
        public static bool BuyBackPayStyleCanBeUsed(PayStyle style)
        {
            switch (style)
            {
                case PayStyle.BankCard:
                    return Limit.LIMIT_POS_BANKCARD;
                case PayStyle.Cash:
                    return Limit.LIMIT_POS_CASH;
                case PayStyle.PrepaidCard:
                    return Limit.LIMIT_POS_VIPCARD;
                case PayStyle.BuyBack:
                    return PosConfigInfo.enablebtype;
                case PayStyle.Alipay:
                    return Limit.LIMIT_POS_ZFB_PAY;
                case PayStyle.AllinPay:
                    return Limit.LIMIT_POS_TLSY_PAY;
                case PayStyle.Wxpay:
                    return Limit.LIMIT_POS_WX_PAY;
                case PayStyle.JFPay:
                    return Limit.LIMIT_POS_JFGATHERING;
                case PayStyle.VipCard:
                    return Limit.LIMIT_POS_VIPCARD;
                case PayStyle.Coupon:
                    return Limit.LIMIT_POS_VIPCARD;
                case PayStyle.Overlook:
                    return true;
                case PayStyle.MultipleBankCard:
                    return PosConfigInfo.enablemultipleaccounts && Limit.LIMIT_POS_BANKCARD;
                case PayStyle.CustomPay1:
                    return Limit.LIMIT_POS_CUSTOM_SETTLEMENT1;
                case PayStyle.CustomPay2:
                    return Limit.LIMIT_POS_CUSTOM_SETTLEMENT2;
                default:
                    return false;
            }             
        }

        /// <summary>
        /// 检测是否可用会员卡储值付款
        /// </summary>
        /// <param name="money">本次入账金额</param>
        public static bool CheckCanBalanceByVipCard(Decimal money, bool isOutMoney = false)
        {
            // Checks run in order and the first failure shows its message: first that a card is
            // entered (VipCardId not negative), then that it is a stored-value card.
            if (RetailVar.VipCardId < 0)
            {
                MainFormMessager.ShowMessage("未录入会员卡信息！");
                return false;
            }
            if (!RetailVar.VipCardIsCz)
            {
                MainFormMessager.ShowMessage("该会员卡不是储值卡！");
                return false;
            }

            // When isOutMoney is true, the balance check is skipped after the card checks pass.
            if (isOutMoney)
                return true;
            // The payment may use the whole balance: balance 50 with money 50 passes, while
            // balance 49.99 is refused.
            if (RetailVar.VipBeforeMoney < money)
            {
                MainFormMessager.ShowMessage("会员卡余额不足！");
                return false;
            }

            return true;
        }

        /// <summary>
        /// An empty string means the card may pay; otherwise the first failing check's message is
        /// returned. Cards whose PayFlag is "jfpay" need not be stored-value cards.
        /// </summary>
        public static string CheckCanBalanceByVipCard(VipCardInfo vipcardinfo,Decimal money,bool checkYeMoney = true) {
            if (vipcardinfo == null) {
                return "未录入会员卡信息！";
            }
            if (!vipcardinfo.isCz&&(string.IsNullOrEmpty(vipcardinfo.PayFlag)||vipcardinfo.PayFlag!="jfpay")) {
                return "该会员卡不是储值卡！";
            }
            // For "jfpay" cards the limit is JFPayTotal: with JFPayTotal 30, a money of 50 returns
            // the points message.
            if (((decimal)vipcardinfo.JFPayTotal)<money&&(!string.IsNullOrEmpty(vipcardinfo.PayFlag) && vipcardinfo.PayFlag == "jfpay")) {
                return "积分收款金额超过会员卡积分可兑换金额！";
            }
            // For all other cards the stored-value balance stypeczyemoney is checked, but only
            // when checkYeMoney is true.
            if (checkYeMoney&&vipcardinfo.stypeczyemoney<money&&(string.IsNullOrEmpty(vipcardinfo.PayFlag) || vipcardinfo.PayFlag != "jfpay")) {
                return "该会员卡余额不足！";
            }
            return "";
        }
    }
}
