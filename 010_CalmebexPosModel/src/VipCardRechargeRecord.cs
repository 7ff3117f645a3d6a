using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 会员卡充值记录（表 VipCardRechargeRecord）
    /// </summary>
    public class VipCardRechargeRecord
    {
        /// <summary>支付方式</summary>
        public int PayStyle { get; set; }
        /// <summary>充值金额</summary>
        public decimal ChargeMoney { get; set; }
        /// <summary>实收金额</summary>
        public decimal CheckOutMoney { get; set; }
        /// <summary>赠送金额</summary>
        public decimal PreMoney { get; set; }
        /// <summary>会员卡号</summary>
        public string VipCardCode { get; set; }
        /// <summary>收银员</summary>
        public int eid { get; set; }
        /// <summary>充值时间</summary>
        public DateTime ChargeTime { get; set; }
    }
}
