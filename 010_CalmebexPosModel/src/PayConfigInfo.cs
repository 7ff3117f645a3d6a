namespace Calmebex.PosModel
{
    public class PayConfigInfo
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int id
        {
            set;
            get;
        }
        /// <summary>
        /// 应用ID
        /// </summary>
        public string appid
        {
            set;
            get;
        }
        /// <summary>
        /// 商家编号
        /// </summary>
        public string pid
        {
            set;
            get;
        }
        /// <summary>
        /// 签约密码
        /// </summary>
        public string keyword
        {
            // Holds the signing key as plain text in memory; anything that serializes or logs this
            // object carries it along.
            get;
            set;
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public Calmebex.Enums.PayType paytype
        {
            get;
            set;
        }
    }
}
