namespace Calmebex.PosModel
{
    /// <summary>
    /// 会员短信信息：结算后发给会员的余额、积分变动
    /// </summary>
    public class VipSmsInfo
    {
        /// <summary>
        /// 会员卡ID
        /// </summary>
        public int VipCardID { get; set; }

        /// <summary>
        /// 消费前储值余额
        /// </summary>
        public decimal VipBeforeMoney { get; set; }

        /// <summary>
        /// 存入储值卡金额
        /// </summary>
        public decimal SaveInCzMoney { get; set; }

        /// <summary>
        /// 单据总金额
        /// </summary>
        public decimal TotalInMoney { get; set; }

        /// <summary>
        /// 本次储值卡消费金额
        /// </summary>
        public decimal VipCurrentMoney { get; set; }

        /// <summary>
        /// 消费前积分
        /// </summary>
        public long BeforeCent { get; set; }

        /// <summary>
        /// 本次积分
        /// </summary>
        public int CurrentCent { get; set; }
    }
}
