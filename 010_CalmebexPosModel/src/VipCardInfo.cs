namespace Calmebex.PosModel
{
    /// <summary>
    /// Membership card data; several members are public fields with preset defaults rather than
    /// properties.
    /// </summary>
    public class VipCardInfo
    {
        /// <summary>
        /// 卡号内码
        /// </summary>
        public int VipCardTypeID =0;

        /// <summary>
        /// 卡ID
        /// </summary>
        private int _VipCardID;
        public int VipCardID
        {
            get { return _VipCardID; }
            set { _VipCardID = value;}
        }

        /// <summary>
        /// 卡号(唯一)
        /// </summary>
        private string _VipCardCode;
        public string VipCardCode
        {
            get { return _VipCardCode; }
            set { _VipCardCode = value;}
        }

        /// <summary>
        /// 卡密码
        /// </summary>
        public string pWord =""; 

        /// <summary>
        /// 卡姓名
        /// </summary>
        private string _EFullName;
        public string EFullName
        {
            get { return _EFullName; }
            set { _EFullName = value;}
        }

        /// <summary>
        /// 卡是否允许充值
        /// </summary>
        public string IsCz="0";

        /// <summary>
        /// 是否允许积分
        /// </summary>
        public string IfJF="0";
        /// <summary>
        /// Only the string "0" counts as false; null, "1" or any other text makes this true.
        /// </summary>
        public bool isCz { get { return IsCz != "0"; } }
        
        /// <summary>
        /// Same rule as isCz: anything other than "0", null included, reads as allowed.
        /// </summary>
        public bool isJf { get { return IfJF != "0"; } }

        /// <summary>
        /// 门市部
        /// </summary>
        public int BID=0;
        /// <summary>
        /// 卡的余额
        /// </summary>
        public decimal czYeMoney=0;

        /// <summary>
        /// 积分
        /// </summary>
        public decimal totalCent=0;

        /// <summary>
        /// 卡的有效期
        /// </summary>
        public string EndDate=string.Empty;

        /// <summary>
        /// 手机号码
        /// </summary>
        private string _tel;
        public string tel
        {
            get { return _tel; }
            set { _tel = value;}
        }

        /// <summary>
        /// Kept as a string; empty until something assigns it.
        /// </summary>
        public string serverDate = string.Empty;

        /// <summary>
        /// A string flag defaulting to "0"; nothing in this class reads it.
        /// </summary>
        public string deleted = "0";

        /// <summary>
        /// 本机构可用的储值余额
        /// </summary>
        public decimal stypeczyemoney = 0;

        /// <summary>
        /// 积分兑换比例（多少积分抵 1 元）
        /// </summary>
        public int CentToMoney = 0;

        /// <summary>
        /// 积分收款账户ID
        /// </summary>
        public int JFPayId = 0;

        /// <summary>
        /// 积分可兑换金额
        /// </summary>
        public double JFPayTotal = 0;

        /// <summary>
        /// 读卡用途，例如 "jfpay"
        /// </summary>
        public string PayFlag = string.Empty;

        /// <summary>
        /// 是否为刷卡器刷出的卡
        /// </summary>
        private bool _IsReadByCardReader;
        public bool IsReadByCardReader
        {
            get { return _IsReadByCardReader; }
            set { _IsReadByCardReader = value; }
        }
    }
}
