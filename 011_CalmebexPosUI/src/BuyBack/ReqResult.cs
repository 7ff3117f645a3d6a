namespace Calmebex.PosUI.BuyBack
{
    /// <summary>
    /// 微信退款接口的应答
    /// </summary>
    public class ReqResult
    {
        /// <summary>
        /// 是否退款成功
        /// </summary>
        public bool IsoK { get; set; }

        /// <summary>
        /// 失败原因
        /// </summary>
        public string Msg { get; set; }
    }
}
