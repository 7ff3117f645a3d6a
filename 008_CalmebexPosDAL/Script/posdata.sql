-- posdata.s3db 本地业务库结构（SQLite）。程序目录下没有数据库时由 Calmebex.PosDAL.DBInitializer 执行本脚本建库。
-- 金额、数量：NUMERIC(24,10)；商品物价表的价格：REAL（整数价格也存为小数，查询出的价格列不会成为整数列）；日期时间以 'yyyy-MM-dd HH:mm:ss' 文本保存。

-- ===== 单据 =====
CREATE TABLE PosSaleBillIndex (
    PosBillNumberID INTEGER PRIMARY KEY AUTOINCREMENT,
    BillType INT NOT NULL DEFAULT 305,
    BillDate DATETIME,
    billtime DATETIME,
    BillCode VARCHAR(100),
    SID INT DEFAULT 0, BID INT DEFAULT 0, KID INT DEFAULT 0, POSID INT DEFAULT 0, EID INT DEFAULT 0,
    VipCardID INT DEFAULT 0,
    VipCardCode VARCHAR(100),
    TotalQty NUMERIC(24,10) DEFAULT 0,
    Discount NUMERIC(24,10) DEFAULT 0,
    TotalMoney NUMERIC(24,10) DEFAULT 0,
    PreferenceMoney NUMERIC(24,10) DEFAULT 0,
    premoney NUMERIC(24,10) DEFAULT 0,
    TotalInMoney NUMERIC(24,10) DEFAULT 0,
    CashMoney NUMERIC(24,10) DEFAULT 0,
    ChangeMoney NUMERIC(24,10) DEFAULT 0,
    SaveInCzMoney NUMERIC(24,10) DEFAULT 0,
    BeforeCent NUMERIC(24,10) DEFAULT 0,
    CurrentCent INT DEFAULT 0,
    Draft INT NOT NULL DEFAULT 0,
    BackBillnumberID INT DEFAULT 0,
    PromoRuleId INT DEFAULT 0,
    PromotionMsg VARCHAR(1000),
    BuyBackType INT DEFAULT(-1),
    VipBeforeMoney NUMERIC(24,10) DEFAULT 0,
    VipCurrentMoney NUMERIC(24,10) DEFAULT 0,
    isupload INT NOT NULL DEFAULT 0
);
CREATE TABLE PosSaleBill (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    billnumberid INT NOT NULL,
    PID INT,
    Qty NUMERIC(24,10) DEFAULT 0,
    backqty NUMERIC(24,10) NOT NULL DEFAULT 0,
    retailprice NUMERIC(24,10) DEFAULT 0,
    Discount NUMERIC(24,10) DEFAULT 1,
    tax NUMERIC(24,10) DEFAULT 0,
    price NUMERIC(24,10) DEFAULT 0,
    retailtotal NUMERIC(24,10) DEFAULT 0,
    total NUMERIC(24,10) DEFAULT 0,
    unitID INT DEFAULT 0,
    unitrate NUMERIC(24,10) DEFAULT 1,
    itemid INT DEFAULT 0,
    iscombined INT DEFAULT 0,
    barcode VARCHAR(100),
    isgift INT DEFAULT 0,
    billcomment VARCHAR(500),
    PromoType INT NOT NULL DEFAULT 0,
    saleeid INT NOT NULL DEFAULT 0,
    goodsnumber VARCHAR(100),
    validdate VARCHAR(50),
    producedate VARCHAR(50),
    serial TEXT,
    goodscostprice NUMERIC(24,10) NOT NULL DEFAULT 0
);
CREATE INDEX IX_PosSaleBill_billnumberid ON PosSaleBill(billnumberid);
CREATE TABLE PosMulAccount (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    billnumberid INT NOT NULL,
    billtype INT,
    ATypeID INT DEFAULT 0,
    Paystyle VARCHAR(50),
    PayDate VARCHAR(20),
    Rate NUMERIC(24,10) DEFAULT 1,
    ATotal NUMERIC(24,10) DEFAULT 0,
    VipCardID INT DEFAULT 0,
    comment VARCHAR(500)
);
CREATE INDEX IX_PosMulAccount_billnumberid ON PosMulAccount(billnumberid);
CREATE TABLE BillCode_Seed (
    FlowDate VARCHAR(100),
    Seed INT NOT NULL DEFAULT 1,
    IsDiy INT NOT NULL DEFAULT(0),
    FlowNoLen INT
);
-- 其他单据（如 427 积分转储值）的流水号种子
CREATE TABLE OtherBillCode_Seed (
    BillType VARCHAR(20),
    FlowDate VARCHAR(20),
    Seed INT NOT NULL DEFAULT 1
);

-- 寄存单（销售后商品寄存在店内，之后分次取货），每张销售单一条，每个销售明细行一条明细
CREATE TABLE PosDepositBill (
    PosBillNumberID INT PRIMARY KEY, BillCode VARCHAR(100), BID INT, EID INT, KID INT, POSID INT, SID INT,
    SaleTime VARCHAR(30), DepositBillTime VARCHAR(30), DepositPerson VARCHAR(100), PickUpBillTime VARCHAR(30), PickUpPerson VARCHAR(100),
    isupload INT NOT NULL DEFAULT 0
);
CREATE TABLE PosDepositBillDetail (
    PosBillNumberID INT, PosBillDetailID INT, PID INT, UnitID INT, BaseUnitId INT DEFAULT 0, UnitRate NUMERIC(24,10) DEFAULT 1,
    price NUMERIC(24,10) NOT NULL DEFAULT 0, total NUMERIC(24,10) NOT NULL DEFAULT 0, saleqty NUMERIC(24,10) NOT NULL DEFAULT 0,
    depositedqty NUMERIC(24,10) NOT NULL DEFAULT 0, pickedupqty NUMERIC(24,10) NOT NULL DEFAULT 0, pickupqty NUMERIC(24,10) NOT NULL DEFAULT 0,
    pickupprice NUMERIC(24,10) NOT NULL DEFAULT 0, remainqty NUMERIC(24,10) NOT NULL DEFAULT 0
);

-- ===== 交班、现金 =====
CREATE TABLE PosClearBill (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    EID INT,
    Shift VARCHAR(50),
    StartTime VARCHAR(30),
    EndTime VARCHAR(30),
    InMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    TotalMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    PreferenceMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    TotalInMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    CreditMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    OutMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    DifferenceMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    PreMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    ChangeMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    DealBTypeMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    VipCardMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    BankMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    CashMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    AlipayMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    WxPayMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    saveinczmoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    IsClear INT NOT NULL DEFAULT 0
);
CREATE TABLE PosCashFlow (
    FlowDate VARCHAR(20),
    CashTotal NUMERIC(24,10) NOT NULL DEFAULT 0
);
CREATE TABLE PosCashDetail (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    DateTime DATETIME,
    FlowDate VARCHAR(20),
    Total NUMERIC(24,10) NOT NULL DEFAULT 0,
    EID INT,
    OperatorID INT,
    Type INT NOT NULL DEFAULT 0,
    Comment VARCHAR(500)
);
CREATE TABLE DayBanalces (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    OfDay DATE,
    BranchCode VARCHAR(100),
    PosID INT,
    ETypeid VARCHAR(100),
    logTime DATETIME
);
CREATE TABLE VipCardRechargeRecord (
    PayStyle INT,
    ChargeMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    CheckOutMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    PreMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    VipCardCode VARCHAR(50),
    eid INT,
    ChargeTime DATETIME
);

-- ===== 配置 =====
CREATE TABLE PosConfigInfo (
    ID INT, UserCode VARCHAR(100), FullName VARCHAR(200), KUserCode VARCHAR(100), KFullName VARCHAR(200),
    CompanyName VARCHAR(200), CompanyTel VARCHAR(100),
    SID INT DEFAULT 0, StypePriceType INT DEFAULT 0, SUserCode VARCHAR(100), SFullName VARCHAR(200), StypeId VARCHAR(100),
    BID INT DEFAULT 0, BtypeId VARCHAR(100), KID INT DEFAULT 0,
    BankCardID INT DEFAULT 0, CashID INT DEFAULT 0, VIPMoneyID INT DEFAULT 0,
    bfullname VARCHAR(200) DEFAULT(''),
    PassType INT NULL DEFAULT(0), PermitSaleEmployee INT NULL DEFAULT(0),
    canclezeroway INT NULL DEFAULT(0), canclezerotype INT NULL DEFAULT(0),
    lowlowestsaleprice INT NULL DEFAULT(0), lowlastbuyprice INT NULL DEFAULT(0), highhighestsaleprice INT NULL DEFAULT(0),
    lowavgcostprice INT NULL DEFAULT(0),
    codesearchway INT NULL DEFAULT(0), stockqueryrange INT NULL DEFAULT(0),
    permitmakevipcard INT NULL DEFAULT(0), permitvipcardrecharge INT NULL DEFAULT(0),
    permitshowbatchno INT DEFAULT(0), permitshowbatchtime INT DEFAULT(0), permitsavenonnumber INT DEFAULT(0),
    frequencysecond INT NOT NULL DEFAULT(1), displayptypepic INT NOT NULL DEFAULT(0), displayadvpic INT NOT NULL DEFAULT(0),
    rememberemployee INT NOT NULL DEFAULT(0), autopromotions INT NOT NULL DEFAULT(0), posnotposting INT NOT NULL DEFAULT(0),
    enablemultipleaccounts INT NOT NULL DEFAULT(0), enablebtype INT NOT NULL DEFAULT(0),
    alipayid INT DEFAULT 0, wxpayid INT DEFAULT 0, allinpayid INT DEFAULT 0, jfpayid INT DEFAULT 0, couponmoneyid INT DEFAULT 0,
    custompay1 INT DEFAULT 0, custompay2 INT DEFAULT 0, custompayname1 VARCHAR(100) DEFAULT(''), custompayname2 VARCHAR(100) DEFAULT(''),
    pycode VARCHAR(200), samegoodsumqty INT NOT NULL DEFAULT(0), pricebillindexid NUMERIC(18,0) NOT NULL DEFAULT(0),
    enablemonthend INT DEFAULT 0, allowtransfergoods INT DEFAULT 0,
    forefroegroundstock INT DEFAULT 0, serialptypejs INT DEFAULT 0, vippriceset INT DEFAULT 0, weightpriceset INT DEFAULT 0,
    autozeroui INT DEFAULT 0
);
CREATE TABLE PosComSysdata (
    PromptMoney NUMERIC(24,10) NOT NULL DEFAULT 0,
    MAXHangBillCount INT NOT NULL DEFAULT 10,
    ForceInOutMoney INT NOT NULL DEFAULT 0,
    AllowModifyQty INT NOT NULL DEFAULT 1,
    IfLogBill INT NOT NULL DEFAULT 0,
    IfLogCash INT NOT NULL DEFAULT 0,
    PromptDelayDays INT NOT NULL DEFAULT 0,
    AllowTransferGoods NUMERIC(24,10) DEFAULT(0),
    ForceScanCode INT NOT NULL DEFAULT 0,
    DefaultPrint INT NOT NULL DEFAULT 0,
    HideDayBalanceTotal INT NOT NULL DEFAULT 0,
    IfAutoClear INT NOT NULL DEFAULT 0,
    InputCardPassword INT NOT NULL DEFAULT 0,
    NotShowClearposMoney INT NOT NULL DEFAULT 0,
    UseScoreNotScore INT NOT NULL DEFAULT 0,
    IsOpenBox INT NOT NULL DEFAULT 0,
    showyuandan INT NOT NULL DEFAULT 0,
    BarcodeInputType INT NOT NULL DEFAULT 0
);
INSERT INTO PosComSysdata(PromptMoney,MAXHangBillCount,PromptDelayDays,AllowTransferGoods) VALUES(0,20,15,1);
CREATE TABLE Sysdata (
    SubName VARCHAR(100),
    SubValue VARCHAR(500)
);
CREATE TABLE DigitConfiguration (
    ItemId INT, ItemName VARCHAR(20), DisplayName VARCHAR(20), DecimalDigit INT, NumberFormat INT
);
INSERT INTO DigitConfiguration(ItemId,ItemName,DisplayName,DecimalDigit,NumberFormat) VALUES
    (1,'qty','数量',4,0),(2,'price','单价',4,0),(3,'total','金额',2,1),(4,'discount','折扣',4,0),
    (5,'tax','税率',2,0),(6,'exchangerate','汇率',4,0),(7,'percentage','百分比',2,0),(8,'translaterate','换算率',4,0);
CREATE TABLE PosFlowNoConfig (
    ID INTEGER PRIMARY KEY AUTOINCREMENT, PosCode VARCHAR(200), IsDiy INT DEFAULT 0, FlowNoLen INT DEFAULT 0,
    SplitSign VARCHAR(10) DEFAULT '', FlowNoStartVal INT DEFAULT 0
);
CREATE TABLE PosFlowNoPrefix (
    ID INTEGER PRIMARY KEY AUTOINCREMENT, FlowNoConfigID VARCHAR(200), PrefixCode INT, PrefixType INT,
    PrefixLen INT, PrefixVal VARCHAR(20), IsEnabled INT DEFAULT 1
);
CREATE TABLE PosMonthEndConfig (
    posid INT, year INT, month INT, enddate DATETIME, endtime DATETIME
);
CREATE TABLE PayConfigInfo (
    ID INT NOT NULL, PID VARCHAR(100) NOT NULL, APPID VARCHAR(100) NOT NULL, keyword VARCHAR(500) NOT NULL, PayType INT NOT NULL
);
-- 结算界面的支付方式按钮（usercode：1 现金 2 易支付 3 微信 4 支付宝 5 会员卡 6 挂往来 8 代金券 9 积分收款 10 银行卡 998/999 自定义）
CREATE TABLE PosPayStyle (
    usercode VARCHAR(20), fullname VARCHAR(50), Shortcutkey VARCHAR(10), sortid INT DEFAULT 0
);
INSERT INTO PosPayStyle(usercode,fullname,Shortcutkey,sortid) VALUES
    ('1','现金','X',1),('10','银行卡','Y',2),('5','会员卡','C',3),('9','积分收款','J',4),('3','微信','W',5),('4','支付宝','Z',6),
    ('2','易支付','V',7),('8','代金券','Q',8),('6','挂往来','G',9),('998','自定义支付1','B',10),('999','自定义支付2','N',11);
-- 销售界面表格列的显示设置
CREATE TABLE PosColumnConfig (
    ColumnName VARCHAR(50), Display INT DEFAULT 1, sortid INT DEFAULT 0
);
INSERT INTO PosColumnConfig(ColumnName,Display,sortid) VALUES
    ('商品名称',1,1),('数量',1,2),('金额',1,3),('售价',1,4),('原价',1,5),('自由项',1,6),('批号',1,7),('有效期',1,8),('生产日期',1,9),
    ('序列号',1,10),('折扣',1,11),('规格',1,12),('条码',1,13),('业务员',1,14),('促销',1,15),('型号',1,16),('赠品',1,17);
-- 会员卡读卡器配置（单行）
CREATE TABLE VipCardConfig (
    ReadCardType VARCHAR(20), Port INT DEFAULT 0, Baud INT DEFAULT 9600, Beep INT DEFAULT 1,
    CardPassWord VARCHAR(100), CompanyMark VARCHAR(100)
);
-- 电子秤称重配置（单行）
CREATE TABLE ElecScaleConfig (
    ElecScaleType INT DEFAULT 0, ElecScalePort INT DEFAULT 0, ElecScaleBet INT DEFAULT 9600
);
-- 下载同步记录
CREATE TABLE PosSyncData (
    TableName VARCHAR(100), UpdateTime VARCHAR(30), SyncTime DATETIME
);

-- ===== 职员 =====
CREATE TABLE PosLoginUser (
    EID INT, FullName VARCHAR(100), UserCode VARCHAR(100), EtypeID VARCHAR(100), Lim TEXT,
    PassWord VARCHAR(100), MaxPre NUMERIC(24,10) NULL DEFAULT(0), SaleMinValue NUMERIC(24,10) NULL DEFAULT(0)
);
CREATE TABLE PosSaleEmployee (
    EID INT, Etypeid VARCHAR(50), FullName VARCHAR(50), UserCode VARCHAR(50) COLLATE NOCASE
);

-- ===== 商品、价格 =====
CREATE TABLE Ptype (
    pid INT, usercode VARCHAR(100), fullname VARCHAR(100), name VARCHAR(100), standard VARCHAR(100), type VARCHAR(200),
    pycode VARCHAR(100), EntryCode VARCHAR(100), customitemid INT DEFAULT 0, customitemfrom INT DEFAULT 0,
    isservice INT DEFAULT 0, iscombinationproduct INT DEFAULT 0, ifusegoodsnum INT DEFAULT 0, ifserial INT DEFAULT 0,
    isscaleweight INT DEFAULT 0, scaleweighttype INT DEFAULT 0, parentfullname VARCHAR(500),
    tax NUMERIC(24,10) DEFAULT 0, deleted INT DEFAULT 0, recprice NUMERIC(24,10) DEFAULT 0,
    avgcostprice NUMERIC(24,10) DEFAULT 0
);
CREATE TABLE PType_Units_Ext (
    pid INT, unitsid INT, UnitsName VARCHAR(50), rate NUMERIC(24,10) DEFAULT 1, EntryCode VARCHAR(100),
    IsDefaultUnit INT DEFAULT 0, ratetype INT DEFAULT 0
);
CREATE TABLE PType_EntryCode (
    ptypeid VARCHAR(100), EntryCode VARCHAR(100), UnitsID INT
);
CREATE TABLE PType_Price (
    pid INT, retailprice REAL DEFAULT 0, recamgstypebuyprice REAL DEFAULT(0),
    lowsaleprice REAL DEFAULT 0, topsaleprice REAL DEFAULT 0,
    presaleprice1 REAL DEFAULT 0, presaleprice2 REAL DEFAULT 0, presaleprice3 REAL DEFAULT 0,
    presaleprice4 REAL DEFAULT 0, presaleprice5 REAL DEFAULT 0, presaleprice6 REAL DEFAULT 0,
    presaleprice7 REAL DEFAULT 0, presaleprice8 REAL DEFAULT 0, presaleprice9 REAL DEFAULT 0,
    presaleprice10 REAL DEFAULT 0
);
CREATE TABLE Ptype_STypePrice (
    pid INT, retailprice REAL DEFAULT 0, lowsaleprice REAL DEFAULT 0, topsaleprice REAL DEFAULT 0,
    presaleprice1 REAL DEFAULT 0, presaleprice2 REAL DEFAULT 0, presaleprice3 REAL DEFAULT 0,
    presaleprice4 REAL DEFAULT 0, presaleprice5 REAL DEFAULT 0, presaleprice6 REAL DEFAULT 0,
    presaleprice7 REAL DEFAULT 0, presaleprice8 REAL DEFAULT 0, presaleprice9 REAL DEFAULT 0,
    presaleprice10 REAL DEFAULT 0, RecPrice REAL DEFAULT(0), UnitID INT DEFAULT(0)
);
CREATE INDEX ptypeSy on PType_STypePrice (PID);
CREATE TABLE PType_Picture (pid INT, imgfilename VARCHAR(100), updatetime DATETIME NOT NULL);
CREATE TABLE PosAdvertisment_picture (imgfilename VARCHAR(100), updatetime DATETIME NOT NULL);
CREATE TABLE POSPtypeShortCutConfig (id INT, pid INT, shortcut VARCHAR(100));
CREATE TABLE WeighBeamConfig (
    RecogniseAmount VARCHAR(20), RecogniseCode VARCHAR(20), CodingAmount VARCHAR(20), PriceAmount VARCHAR(20),
    WeightAmount VARCHAR(20), XiaoYanAmount VARCHAR(20)
);
CREATE TABLE xw_SelfData (Id INT, FullName VARCHAR(100), DataTypeId INT);
CREATE TABLE xw_SelfDataType (id INT, name VARCHAR(100));
CREATE TABLE CustomReferenceValue (id INT, ReferenId VARCHAR(500), FullName VARCHAR(1000), itemsid INT);
CREATE TABLE PriceRule (
    id INT, bid INT, startdate VARCHAR(30), enddate VARCHAR(30), starttime VARCHAR(30), endtime VARCHAR(30), priceday VARCHAR(20),
    econfig INT DEFAULT 0, vipconfig INT DEFAULT 0, pricebillindexid INT, pricestyle INT DEFAULT 0,
    VipEnable INT, BtypeEnable INT, VBEnable INT
);
CREATE TABLE PriceRulePriority_P (priceruleid INT, sid INT, SortID INT);
CREATE TABLE PriceRulePriority_S (priceruleid INT, sid INT, SortID INT);
CREATE VIEW PriceRulePriority AS
    SELECT priceruleid, sid, SortID FROM PriceRulePriority_P
    UNION ALL SELECT priceruleid, sid, SortID FROM PriceRulePriority_S;
CREATE TABLE PriceRule_Detail_EConfig (priceruleid INT, eid INT);
CREATE TABLE PriceRule_Detail_VipConfig (priceruleid INT, viptypeid INT);
CREATE TABLE PriceRule_Detail_KConfig (priceruleid INT, kid INT);
CREATE TABLE PriceBillIndex (id INT, billname VARCHAR(100));
CREATE TABLE PriceDetail (
    PriceBillIndexID INT, pid INT, price NUMERIC(24,10) DEFAULT 0, discount NUMERIC(24,10) DEFAULT 1,
    discountprice NUMERIC(24,10) DEFAULT 0, IsUnitPrice INT DEFAULT 0, UnitId INT DEFAULT 0,
    IsFreePrice INT DEFAULT 0, FreeID INT DEFAULT 0, IsCombined INT DEFAULT 0, cid INT DEFAULT 1
);

-- ===== 促销 =====
-- promostyleptype 条件（0 满额 1 满够 ...），promostylediscount 奖励（0 减免 1 特价 2 送赠品 3 打折 ...）
CREATE TABLE PromoRule (
    id INT, usercode VARCHAR(100), fullname VARCHAR(200), promotionmsg VARCHAR(500),
    promostyleptype INT DEFAULT 0, promostylediscount INT DEFAULT 0,
    startdate VARCHAR(30), enddate VARCHAR(30), starttime VARCHAR(30), endtime VARCHAR(30), promoday VARCHAR(20),
    econfig INT DEFAULT 0, vipconfig INT DEFAULT 0, kconfig INT DEFAULT 0,
    accumulatedprofits INT DEFAULT 0, calculatestyle INT DEFAULT 0, reachcondition INT DEFAULT 0,
    isdiscount INT DEFAULT 0, doublediscount INT DEFAULT 0, deleted INT DEFAULT 0, comment VARCHAR(500)
);
-- 促销方式明细：档次（buytotal/buyqty 达标，othertotal 让利金额，qty 赠品数量，discount 折扣，price 特价，days 临期天数）
CREATE TABLE PromoRule_Detail_PromotConfig (
    id INT, promoruleid INT, pid INT, cxpid INT, buyqty NUMERIC(24,10) DEFAULT 0, buytotal NUMERIC(24,10) DEFAULT 0,
    othertotal NUMERIC(24,10) DEFAULT 0, qty NUMERIC(24,10) DEFAULT 0, discount NUMERIC(24,10) DEFAULT 1,
    price NUMERIC(24,10) DEFAULT 0, days INT DEFAULT 0, Bindpid INT, InDatesNum INT
);
CREATE TABLE PromoRule_Detail_PConfig (promoruleid INT, pid INT, qty NUMERIC(24,10) DEFAULT 0);
CREATE TABLE PromoRule_Detail_EConfig (promoruleid INT, eid INT);
CREATE TABLE PromoRule_Detail_VipConfig (promoruleid INT, viptypeid INT);
CREATE TABLE PromoRule_Detail_KConfig (promoruleid INT, kid INT);

-- ===== 往来、仓库、科目 =====
CREATE TABLE BType (bid INT, usercode VARCHAR(100), fullname VARCHAR(100), btypeid VARCHAR(100));
CREATE TABLE Stock (
    KTypeID VARCHAR(100), KID INT, UserCode VARCHAR(100), FullName VARCHAR(100), STypeID VARCHAR(100), SID INT
);
CREATE TABLE Ac_Items (
    nId INT, IsBank INT DEFAULT 0, FullName VARCHAR(100), UserCode VARCHAR(100), Name VARCHAR(100),
    CreateBank VARCHAR(100), BankType VARCHAR(100), PyCode VARCHAR(100), TypeName VARCHAR(100)
);
CREATE TABLE Ac_Currency (cid INT, usercode VARCHAR(100), fullname VARCHAR(100), rate NUMERIC(24,10) DEFAULT 1, BasisType INT DEFAULT 0);

-- ===== 电子秤 =====
CREATE TABLE ElectronicScaleType (
    TypeID INTEGER PRIMARY KEY AUTOINCREMENT, usercode VARCHAR(25), fullname VARCHAR(100), comment VARCHAR(256)
);
CREATE TABLE ElectronicScaleInterfaceConfig (
    id INTEGER PRIMARY KEY AUTOINCREMENT, interfacecode VARCHAR(25), interfacename VARCHAR(50), ElectronicScaleTypeID INT,
    EntryCodeFormatID INT, SendPrice VARCHAR(25), QtyDigitLenth INT, MoneyDigitLenth INT, SendCode INT, SendName INT,
    Comment VARCHAR(256), createdate DATETIME, updateTime DATETIME, ETypeID VARCHAR(50), UpdateE VARCHAR(50)
);
CREATE TABLE ElectronicScaleIndex (
    interfaceid INT, comment VARCHAR(256), issend INT DEFAULT 0, createdate DATETIME, lastsenddate DATETIME, lastupdate DATETIME
);
CREATE TABLE ElectronicScalePtype (
    interfaceid INT, pid INT, price NUMERIC(24,10), PriceType VARCHAR(50), Comment VARCHAR(256)
);
CREATE TABLE ElectronicScaleIpAddress (interfaceid INT, ipaddress VARCHAR(16), Comment VARCHAR(256));
