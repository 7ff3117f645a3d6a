/*
 * Holds the retail screen's process-wide state as static members. This covers the current and
 * previous retail state and step, the loaded member card, the open bill's numbering, promotion and
 * notes, hung bills, currency, the main form and the peripheral interface. Only the retail state
 * raises PropertyChanged, through SetRetailCurrState or a direct OnPropertyChanged call; steps and
 * all other fields change silently. Values persist for the life of the process, so what one bill
 * leaves behind stays until code sets it again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.Peripheral;
using Calmebex.PosModel;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售开单的全局变量：单据状态、会员卡、币种及当前单据的附加信息
    /// </summary>
    public static class RetailVar
    {
        #region 单据状态

        /// <summary>
        /// RetailCurrState has no setter, so every change goes through SetRetailCurrState and
        /// raises the event.
        /// </summary>
        private static RetailState retailCurrState;

        /// <summary>
        /// 当前零售状态，只能通过SetRetailCurrState修改
        /// </summary>
        public static RetailState RetailCurrState
        {
            get { return retailCurrState; }
        }

        /// <summary>
        /// 上一个零售状态
        /// </summary>
        public static RetailState PreviousState;

        /// <summary>
        /// 状态改变时触发
        /// </summary>
        public static event EventHandler PropertyChanged;

        /// <summary>
        /// 设置当前零售状态，原状态记入PreviousState
        /// </summary>
        public static void SetRetailCurrState(RetailState state)
        {
            // The old value is saved before it is overwritten, so handlers can compare
            // PreviousState with the new state. Setting the same state again still records it as
            // previous and still raises the event.
            PreviousState = retailCurrState;
            retailCurrState = state;
            OnPropertyChanged();
        }

        /// <summary>
        /// 通知界面状态已改变
        /// </summary>
        public static void OnPropertyChanged()
        {
            // The handler is copied to a local so that one removed between the check and the call
            // cannot cause a null call. The sender is null because there is no instance.
            EventHandler handler = PropertyChanged;
            if (handler != null)
                handler(null, EventArgs.Empty);
        }

        /// <summary>
        /// Typed as object because it holds values of different step enums, so readers must check
        /// the type before casting.
        /// </summary>
        private static object steps;

        /// <summary>
        /// 当前步骤（SaleingStep或BuyBackSteps），null表示无步骤；原步骤记入PreviousSteps
        /// </summary>
        public static object Steps
        {
            get { return steps; }
            set
            {
                // Every assignment shifts the old step into PreviousSteps, even when the same
                // value is assigned again, and no event is raised.
                PreviousSteps = steps;
                steps = value;
            }
        }

        /// <summary>
        /// 上一个步骤
        /// </summary>
        public static object PreviousSteps;

        /// <summary>
        /// 退货方式
        /// </summary>
        public static BuyBackSteps BuyBackType;

        /// <summary>
        /// 当前录入框的输入类型
        /// </summary>
        public static InputCodeType inputCodeType;

        /// <summary>
        /// 条码/编码录入方式
        /// </summary>
        public static InputCodeState inputCodeState;

        #endregion

        #region 会员卡

        /// <summary>
        /// 会员卡ID，-1表示没有会员卡
        /// </summary>
        public static int VipCardId = -1;

        /// <summary>
        /// Empty string rather than null when no card is loaded, like VipCardName.
        /// </summary>
        public static string VipCardCode = string.Empty;

        public static int VipCardTypeId;

        /// <summary>
        /// 是否储值卡
        /// </summary>
        public static bool VipCardIsCz;

        /// <summary>
        /// 是否积分卡
        /// </summary>
        public static bool VipCardIsJf;

        /// <summary>
        /// 储值前余额
        /// </summary>
        public static decimal VipBeforeMoney;

        /// <summary>
        /// 收款前积分
        /// </summary>
        public static long BeforeCent;

        /// <summary>
        /// 本单积分
        /// </summary>
        public static int Intcent;

        public static string VipCardName = string.Empty;

        /// <summary>
        /// 会员卡信息是否获取成功
        /// </summary>
        public static bool GetVipSuccess = true;

        /// <summary>
        /// 是否使用积分收款
        /// </summary>
        public static bool IsJFPayMoney;

        #endregion

        #region 单据

        public static int posBillNumberID;

        public static int backBillNumberID;

        public static BillTypes BillType;

        public static int BID;

        /// <summary>
        /// 已执行的促销规则ID，0表示未执行促销
        /// </summary>
        public static decimal PromoRuleId;

        public static string PromoIDs = string.Empty;

        public static string PromoName = string.Empty;

        public static string PromotionMsg = string.Empty;

        /// <summary>
        /// 整单说明
        /// </summary>
        public static string BillDescription = string.Empty;

        /// <summary>
        /// 明细备注
        /// </summary>
        public static string DetailComment = string.Empty;

        /// <summary>
        /// 挂单列表
        /// </summary>
        public static IList<BillIndex> HangBills = new List<BillIndex>();

        /// <summary>
        /// 钱箱金额超限提示是否已忽略
        /// </summary>
        public static bool IgnoreOutMoneyAlert;

        #endregion

        #region 币种

        public static string CurrencyName = string.Empty;

        public static decimal Rate = 1;

        public static int cid;

        public static int BasisType;

        #endregion

        #region 其他

        /// <summary>
        /// 零售主窗体
        /// </summary>
        public static Form TargetForm;

        /// <summary>
        /// 外设接口（客显、钱箱、打印）
        /// </summary>
        public static PerInterface perInterface = new PerInterface();

        #endregion
    }
}
