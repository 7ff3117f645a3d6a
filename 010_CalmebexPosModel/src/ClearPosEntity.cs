using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 交班（清机）信息，对应表 PosClearBill 的一行
    /// </summary>
    [Serializable]
    public class ClearPosEntity
    {
        /// <summary>收银员ID</summary>
        public int EID { get; set; }
        /// <summary>收银员编号</summary>
        public string Usercode { get; set; }
        /// <summary>收银员名称</summary>
        public string Employee { get; set; }
        /// <summary>班次</summary>
        public string Shift { get; set; }
        /// <summary>开始时间 yyyy-MM-dd HH:mm:ss</summary>
        public string StartTime { get; set; }
        /// <summary>结束时间 yyyy-MM-dd HH:mm:ss</summary>
        public string EndTime { get; set; }
        /// <summary>收款机编号</summary>
        public string PosNumber { get; set; }
        /// <summary>收款机名称</summary>
        public string PosFullName { get; set; }
        /// <summary>入抽屉金额</summary>
        public decimal InMoney { get; set; }
        /// <summary>出抽屉金额</summary>
        public decimal OutMoney { get; set; }
        /// <summary>销售总金额</summary>
        public decimal TotalMoney { get; set; }
        /// <summary>优惠金额</summary>
        public decimal PreferenceMoney { get; set; }
        /// <summary>应收金额</summary>
        public decimal TotalInMoney { get; set; }
        /// <summary>抹零金额</summary>
        public decimal PreMoney { get; set; }
        /// <summary>找零金额</summary>
        public decimal ChangeMoney { get; set; }
        /// <summary>抽屉应有金额</summary>
        public decimal DifferenceMoney { get; set; }
        /// <summary>赊账金额</summary>
        public decimal CreditMoney { get; set; }
        /// <summary>现金</summary>
        public decimal CashMoney { get; set; }
        /// <summary>银行卡</summary>
        public decimal BankMoney { get; set; }
        /// <summary>支付宝</summary>
        public decimal AlipayMoney { get; set; }
        /// <summary>通联支付</summary>
        public decimal AllInpayMoney { get; set; }
        /// <summary>微信</summary>
        public decimal WxpayMoney { get; set; }
        /// <summary>会员卡</summary>
        public decimal VipCardMoney { get; set; }
        /// <summary>挂往来</summary>
        public decimal DealBTypeMoney { get; set; }
        /// <summary>积分收款</summary>
        public decimal JFPayMoney { get; set; }
        /// <summary>代金券收款</summary>
        public decimal CouponPayMoney { get; set; }
        /// <summary>发券金额</summary>
        public decimal CouponOutMoney { get; set; }
        /// <summary>自定义支付1</summary>
        public decimal CustomPay1Money { get; set; }
        /// <summary>自定义支付2</summary>
        public decimal CustomPay2Money { get; set; }
        /// <summary>会员卡充值金额</summary>
        public decimal VipCardChargeMoney { get; set; }
        /// <summary>存入储值卡金额</summary>
        public decimal saveinczmoney { get; set; }
        /// <summary>是否已交班 1=已交班</summary>
        public int IsClear { get; set; }
    }
}
