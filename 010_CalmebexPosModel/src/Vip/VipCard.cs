namespace Calmebex.PosModel.Vip
{
    public class vipCard
    {
        /// <summary>
        /// Public fields with no initializers: strings start as null and numbers as 0.
        /// </summary>
        public string keyword;

        public int vipcardid; //会员ID
        //汽修预约 车牌号
        public string platenumber;
        //汽修预约需要使用客户关系类型 和客户类别 
        public string ratypeid;
        public string btypeid;
        public int cartype;
        //卡信息
        public string vipcardcode;	//会员卡号
        public string vipcardtypeid;//卡类型ID
        public decimal discounttype;//卡折扣
        public decimal repairitemsdiscount;//卡附加费用
        public decimal carwashprice;//卡附加费用
        //基本信息
        public string bname;	//会员姓名
        public string pycode;	//拼音字母缩写
        public int bsex;		//性别(0-女 1-男)	
        /// <summary>
        /// Dates here are kept as strings, so parsing and format checks fall to the callers.
        /// </summary>
        public string bbirthday;	//生日
        public string btel;		//电话号码
        public string baddr;		//地址
        public string bpostcode;	//邮政编码
        public string btrade;	//行业类别
        public string bidcard;	//身份证号

        public string etypeid;//制卡人主键
        public string createdate;	//开卡日期
        public string enddate;	//截至日期
        /// <summary>
        /// Stored as an int flag, not a bool; the meaning of each value is set by the code that
        /// reads it.
        /// </summary>
        public int deleted;	//是否使用
        public string comment;	//备注

        public decimal beginmoney;//期初储值余额
        public decimal begincent;//期初积分余额

        public bool iscz;//是否充值
        public decimal qcczmoney;//期初储余额
        public decimal ljczmoney;//累计储值
        public decimal czyemoney;//当前使用的充值金额
        public bool iswashtimes;//是否记录洗车次数
        /// <summary>
        /// Two counts are kept side by side: this one leaves out washes already used, the next one
        /// counts them, so the two differ by the number already used.
        /// </summary>
        public int canwashtimes00 ;//本卡能用的洗车次数(没算上面已被使用的次数)
        public int canwashtimes ;//本卡能用的洗车次数(算上了已被使用的次数)
        public string efullname;//制卡人姓名
        public string action;
        public string jkstypeid;//建卡机构
        public int isapplyallstype;//适用全部机构(1 是)
        public string applicablestypeid;//适用机构
        public int isapplyallpos;//适用全部门店(1 是)
        public string applicablestoreid;//适用门店
        public string cardpassword;//卡密码
    }
}
