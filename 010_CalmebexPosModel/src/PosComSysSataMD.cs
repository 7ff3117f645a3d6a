using System;
using System.Collections.Generic;

namespace Calmebex.PosModel
{
    /// <summary>
    /// Instances are serialized whole, so every field added to this class must be of a serializable
    /// type.
    /// </summary>
    [Serializable]
   public class PosComSysSataMD : ICloneable
    {
        /// <summary>
        /// Until the stored settings are assigned, the till uses these defaults: prompt money 0, at
        /// most 20 held bills, and a reminder 15 days before a promotion ends.
        /// </summary>
        private Decimal? _promptmoney = (Decimal?)0;
        private int? _maxhangbillcount = (int?)20;
       private int? _promptdelaydays = (int?)15;


       /// <summary>
       /// These switches stay null until they are set. Reading .Value before that throws
       /// InvalidOperationException, so check HasValue or use GetValueOrDefault.
       /// </summary>
       private int? _forceinoutmoney;
       private int? _allowmodifyqty;
       private int? _iflogbill;
       private int? _iflogcash;
       /// <summary>
       /// This defaults to 1, which the property comment reads as allowed. Any other value except 2
       /// has no meaning given in this class.
       /// </summary>
       private int? _allowtransfergoods = 1;
       /// <summary>
       /// All defaults come from the field initializers, so a new instance already holds the values
       /// above.
       /// </summary>
       public PosComSysSataMD()
       { 
       
       }
       /// <summary>
       /// 收银机提示款额数值
       /// </summary>	
       public Decimal? PromptMoney
       {
           get { return this._promptmoney; }
           set { this._promptmoney = value; }
       }
       ///<summary>
       /// 收银机最大允许挂单数
       ///</summary>	
       public int? MAXHangBillCount
       {
           get { return this._maxhangbillcount; }
           set { this._maxhangbillcount = value; }
       }
       /// <summary>
       /// 日志录入录出金钱
       /// </summary>	
       public Int32? ForceInOutMoney
       {
           get { return this._forceinoutmoney; }
           set { this._forceinoutmoney = value; }
       }
       /// <summary>
       /// 自动减数量
       /// </summary>	
       public Int32? AllowModifyQty
       {
           get { return this._allowmodifyqty; }
           set { this._allowmodifyqty = value; }
       }
       /// <summary>
       /// 写销售日志
       /// </summary>	
       public Int32? IfLogBill
       {
           get { return this._iflogbill; }
           set { this._iflogbill = value; }
       }
       /// <summary>
       /// 写现金日志
       /// </summary>	
       public Int32? IfLogCash
       {
           get { return this._iflogcash; }
           set { this._iflogcash = value; }
       }
       /// <summary>
       /// 促销商品到期前提示天数
       /// </summary>	
       public Int32? PromptDelayDays
       {
           get { return this._promptdelaydays; }
           set { this._promptdelaydays = value; }
       }
        /// <summary>
       /// 是否允许后台调价和调换货单（1允许，2不允许）
       /// </summary>	
       public Int32? AllowTransferGoods
       {
           get { return this._allowtransfergoods; }
           set { this._allowtransfergoods = value; }
       }

       /// <summary>
       /// 结算时强制扫付款码（1 是）
       /// </summary>
       public int? ForceScanCode { get; set; }
       /// <summary>
       /// 积分收款不再积分（1 是）
       /// </summary>
       public int? UseScoreNotScore { get; set; }
       /// <summary>
       /// 结算后默认打印小票（1 是）
       /// </summary>
       public int? DefaultPrint { get; set; }
       /// <summary>
       /// 结算后自动交班（1 是）
       /// </summary>
       public int? IfAutoClear { get; set; }
       /// <summary>
       /// 使用会员卡时录入密码（1 是）
       /// </summary>
       public int? InputCardPassword { get; set; }
       /// <summary>
       /// 日结不显示合计金额（1 是）
       /// </summary>
       public int? HideDayBalanceTotal { get; set; }
       /// <summary>
       /// 交班报表不显示金额（1 是）
       /// </summary>
       public int? NotShowClearposMoney { get; set; }
       /// <summary>
       /// 结算后打开钱箱
       /// </summary>
       public bool IsOpenBox { get; set; }
       /// <summary>
       /// 结算后显示原单
       /// </summary>
       public bool showyuandan { get; set; }

       public Object Clone()
       {
           // MemberwiseClone makes a shallow copy. Every field here is a nullable value type, so
           // the clone shares no state with the source, and changing one never changes the other.
           // Any reference-type field added later would be shared between both copies.
           return this.MemberwiseClone();
       }
    }
 
    /// <summary>
    /// 销售、退货单表头
    /// </summary>
    [Serializable]
    public class BillIndex
     { /// <summary>
        /// 直接送赠退货时供应商给前台的单号
        /// </summary>
        public int PosBillNumberID = 0;
         
       /// <summary>
       /// Every new header starts as type 305 unless the caller sets another type before the bill
       /// is used.
       /// </summary>
       public int              BillType=305;
       ///<summary>
       ///原始单据号
       ///</summary>	 
       public int              BackBillnumberID=0;
      
       ///<summary>
       ///销售日期
       ///</summary>	 
       public DateTime        BillDate=DateTime.MinValue; 
       ///<summary>
       ///销售时间
       ///</summary>	 
       public DateTime        BillTime=DateTime.MinValue; 
       
       ///<summary>
       ///销售单号
       ///</summary>	 
       public string BillCode=string.Empty;
      
       ///<summary>
       ///门店ID
       ///</summary>	 
       public int              SID=0;
       
       ///<summary>
       ///商户ID
       ///</summary>	 
       public int              BID=0;
      
       ///<summary>
       ///仓库ID
       ///</summary>	 
       public int              KID=0;
       
       ///<summary>
       ///导购员ID
       ///</summary>	 
       public int              EID=0;
       
       ///<summary>
       ///POSID
       ///</summary>	 
       public int              POSID=0;
      
       ///<summary>
       ///会员ID
       ///</summary>	 
       public int              VipCardID=-1;//默认为-1;
       /// <summary>
       /// This starts empty, paired with VipCardID's default of -1.
       /// </summary>
       public string  VipCardCode="";

    
       ///<summary>
       ///销售金额
       ///</summary>	 
       public decimal          TotalMoney=0;
      
       ///<summary>
       ///销售数量
       ///</summary>	 
       public decimal          TotalQty=0;
       
       ///<summary>
       ///会员折扣
       ///</summary>	 
       public decimal          DisCount=1;
       
       ///<summary>
       ///优惠金额
       ///</summary>	 
       public decimal          PreferenceMoney=0;
      
       ///<summary>
       ///总计支付金额
       ///</summary>	 
       public decimal          TotalInMoney=0;
       
       ///<summary>
       ///实收
       ///</summary>	 
       public decimal          CashMoney=0;
       
       ///<summary>
       ///找零
       ///</summary>	 
       public decimal   ChangeMoney=0;
      
       ///<summary>
       ///储值卡消费
       ///</summary>	 
       public decimal          SaveInCzMoney=0;
      
       ///<summary>
       ///消费前积分
       ///</summary>	 
       public long BeforeCent=0;
       
       ///<summary>
       ///消费获得积分
       ///</summary>	 
       public int              CurrentCent=0;
       
       ///<summary>
       ///消费前储值额
       ///</summary>	 
       public decimal          VipBeforeMoney=0;
       
       ///<summary>
       ///消费储值额
       ///</summary>	 
       public decimal          VipCurrentMoney=0;
       
       ///<summary>
       ///是否推送云端
       ///</summary>	 
       public int              Draft=1;
       
       public decimal          PreMoney=0;

      /// <summary>
      /// 促销规则编号
      /// </summary>
      public int PromoRuleId = 0;
      public string PromotionMsg = string.Empty;

      //付（退）款方式
      public int BuyBackType = -1;
      /// <summary>
      /// 是否多账号付款
      /// </summary>
      public bool IsMulAccountPay = false;
      /// <summary>
      /// 会员持卡人姓名
      /// </summary>
      public string VipCardBname = string.Empty;
      /// <summary>
      /// 使用的优惠券号
      /// </summary>
      public string CouponCode = string.Empty;

       /// <summary>
       /// Both lists are created with the header, so code can add lines and payments without a null
       /// check. Serializing the header writes them out as well. That is why BillDetail and
       /// BillAccout must also stay [Serializable], or serialization fails at run time.
       /// </summary>
       public List<BillDetail> details = new List<BillDetail>();
       /// <summary>
       /// A header with an empty list is still valid. Any sum over its accounts then comes to 0.
       /// </summary>
       public List<BillAccout> accounts = new List<BillAccout>();
    }

    /// <summary>
    /// 零售销售/退货单表身
    /// </summary>
    [Serializable]
    public class BillDetail
    {
       
       ///<summary>
       ///单表ID
       ///</summary>	 
       public int              BillNumberId=0;
   
       ///<summary>
       ///顺序号(从1开始)
       ///</summary>	 
       public int              ID=0;
       
       ///<summary>
       ///商品PID
       ///</summary>	 
       public int              PID=0;
      
       ///<summary>
       ///商品名称
       ///</summary>	 
       public string FullName=string.Empty;
        ///<summary>
        ///销售数量
        ///</summary>	 
        public decimal Qty = 0;
        ///<summary>
        ///退货数量
        ///</summary>	 
        public decimal BackQty = 0;
       
       ///<summary>
       ///商品编码
       ///</summary>	 
       public string UserCode=string.Empty;
   
       ///<summary>
       ///零售价
       ///</summary>	 
       public decimal          RetailPrice=0;
       
       ///<summary>
       ///税
       ///</summary>	 
       public decimal          Tax=0;

       ///<summary>
       ///折扣
       ///</summary>	 
       public decimal          Discount=1;

       ///<summary>
       ///销售价格(打完WA的价格)
       ///</summary>	 
       public decimal          Price=0;

       ///<summary>
       ///零售金额
       ///</summary>	 
       public decimal          RetailTotal=0;
       
       ///<summary>
       ///销售金额
       ///</summary>	 
       public decimal          Total=0;
       
       ///<summary>
       ///单位ID
       ///</summary>	 
       public int              UnitID=0;
       
       ///<summary>
       ///单位名称
       ///</summary>	 
       public string UnitName=string.Empty;
       
       ///<summary>
       ///单位比例
       ///</summary>	 
       public decimal          UnitRate=1; 
       
       ///<summary>
       ///基本单位ID
       ///</summary>	 
       public int              BaseUnitId=0;
       
       public string itemname="";
       
       ///<summary>
       ///组合商品ID
       ///</summary>	 
       public int              itemid=0;
       
       ///<summary>
       ///是否组合
       ///</summary>	 
       public int              iscombined=0;
       
       ///<summary>
       ///条码
       ///</summary>	 
       public string  BarCode=string.Empty;
       
       ///<summary>
       ///规格
       ///</summary>	 
       public string  Standard=string.Empty;
       
       ///<summary>
       ///名称
       ///</summary>	 
       public string  Name=string.Empty;
       
       ///<summary>
       ///导购员ID
       ///</summary>	 
       public int              saleeid=0;
       
       ///<summary>
       ///导购员名称
       ///</summary>	 
       public string saleefullname=string.Empty;
       
       ///<summary>
       ///导购员工号
       ///</summary>	 
       public string saleeusercode=string.Empty;
      
       ///<summary>
       ///商品有效期
       ///</summary>	 
       public string validdate=string.Empty;
    
       ///<summary>
       ///商品货号
       ///</summary>	 
       public string goodsnumber=string.Empty;
       
       ///<summary>
       ///串号控制
       ///</summary>	 
       public string serial=string.Empty;       
       
       ///<summary>
       ///生产日期
       ///</summary>	 
       public string producedate=string.Empty;
       
       ///<summary>
       ///是否是赠品
       ///</summary>	 
       public int IsGift=0;
       
       ///<summary>
       ///商品备注
       ///</summary>	 
       public string   BillComment=string.Empty;

      //促销方式——》》规则编号
      /// <summary>
      /// 促销
      /// </summary>
      public int PromoType = 0;
      /// <summary>
      /// 商品成本价
      /// </summary>
      public decimal goodscostprice = 0;
      /// <summary>
      /// 修改前的数量
      /// </summary>
      public decimal OldQty = 0;
      /// <summary>
      /// 使用的优惠券号
      /// </summary>
      public string couponcode = string.Empty;
      /// <summary>
      /// 价格来源
      /// </summary>
      public string pricesource = string.Empty;
      /// <summary>
      /// 是否序列号商品
      /// </summary>
      public int ifserial = 0;
      /// <summary>
      /// 型号
      /// </summary>
      public string Type = string.Empty;
      /// <summary>
      /// 促销名称
      /// </summary>
      public string PromoName = string.Empty;
    }
    /// <summary>
    /// 销售单的支付方式
    /// </summary>
    [Serializable]
    public class BillAccout
    {
        ///<summary>
        ///u_SaleBill的ID
        ///</summary>	 
        public int BillNumberId = 0;
        
        ///<summary>
        ///帐户ID
        ///</summary>	 
        public int ATypeID = 0;
        
        ///<summary>
        ///帐户全名
        ///</summary>	 
        public string FullName = string.Empty;

        ///<summary>
        ///帐户加减方向
        ///</summary>	 
        public string Paystyle = string.Empty;

        /// <summary>
        /// 账户支付金额（扣除假钱后的实际支付金额）
        /// </summary>
        public decimal ATotal = 0;

        ///<summary>
        ///会员ID
        ///</summary>	 
        public int VipCardID = -1;

        /// <summary>
        /// Rate and Comment default to 0 and an empty string, so an account created without them
        /// still serializes and sums without null handling.
        /// </summary>
        public decimal Rate = 0;
        public string Comment = "";
        /// <summary>
        /// 支付方式是否属于银行
        /// </summary>
        public string IsBank = "";

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal paymoney = 0;

        /// <summary>
        /// 支付前的储值余额
        /// </summary>
        public decimal VipBeforeMoney = 0;
        /// <summary>
        /// 支付前的积分
        /// </summary>
        public long BeforeCent = 0;
        /// <summary>
        /// 积分兑换比例（多少积分抵 1 元）
        /// </summary>
        public int CentToMoney = 0;
    }
}
