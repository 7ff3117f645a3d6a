-- 替身：后台服务器的演示账套数据（真实后台的 SQL Server 账套库）。PosServer 首次启动时执行本脚本建立 server.s3db。
-- 资料表（下载给 POS）的列与 POS 本地库 008_CalmebexPosDAL/Script/posdata.sql 相同（LoginUser = PosLoginUser，Employee = PosSaleEmployee）；
-- 其余是服务器自己的表。收银员密码 LoginUser.PassWord 存 MD5（小写十六进制），POS 登录时传来的也是 MD5。

-- ===== 资料表（与 POS 本地表同列） =====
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
CREATE TABLE Sysdata (
    SubName VARCHAR(100),
    SubValue VARCHAR(500)
);
CREATE TABLE DigitConfiguration (
    ItemId INT, ItemName VARCHAR(20), DisplayName VARCHAR(20), DecimalDigit INT, NumberFormat INT
);
CREATE TABLE PosFlowNoConfig (
    ID INTEGER PRIMARY KEY AUTOINCREMENT, PosCode VARCHAR(200), IsDiy INT DEFAULT 0, FlowNoLen INT DEFAULT 0,
    SplitSign VARCHAR(10) DEFAULT '', FlowNoStartVal INT DEFAULT 0
);
CREATE TABLE PosFlowNoPrefix (
    ID INTEGER PRIMARY KEY AUTOINCREMENT, FlowNoConfigID VARCHAR(200), PrefixCode INT, PrefixType INT,
    PrefixLen INT, PrefixVal VARCHAR(20), IsEnabled INT DEFAULT 1
);
CREATE TABLE LoginUser (
    EID INT, FullName VARCHAR(100), UserCode VARCHAR(100), EtypeID VARCHAR(100), Lim TEXT,
    PassWord VARCHAR(100), MaxPre NUMERIC(24,10) NULL DEFAULT(0), SaleMinValue NUMERIC(24,10) NULL DEFAULT(0)
);
CREATE TABLE Employee (
    EID INT, Etypeid VARCHAR(50), FullName VARCHAR(50), UserCode VARCHAR(50) COLLATE NOCASE
);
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
    pid INT, retailprice NUMERIC(24,10) DEFAULT 0, recamgstypebuyprice NUMERIC(24,10) DEFAULT(0),
    lowsaleprice NUMERIC(24,10) DEFAULT 0, topsaleprice NUMERIC(24,10) DEFAULT 0,
    presaleprice1 NUMERIC(24,10) DEFAULT 0, presaleprice2 NUMERIC(24,10) DEFAULT 0, presaleprice3 NUMERIC(24,10) DEFAULT 0,
    presaleprice4 NUMERIC(24,10) DEFAULT 0, presaleprice5 NUMERIC(24,10) DEFAULT 0, presaleprice6 NUMERIC(24,10) DEFAULT 0,
    presaleprice7 NUMERIC(24,10) DEFAULT 0, presaleprice8 NUMERIC(24,10) DEFAULT 0, presaleprice9 NUMERIC(24,10) DEFAULT 0,
    presaleprice10 NUMERIC(24,10) DEFAULT 0
);
CREATE TABLE Ptype_STypePrice (
    pid INT, retailprice NUMERIC(24,10) DEFAULT 0, lowsaleprice NUMERIC(24,10) DEFAULT 0, topsaleprice NUMERIC(24,10) DEFAULT 0,
    presaleprice1 NUMERIC(24,10) DEFAULT 0, presaleprice2 NUMERIC(24,10) DEFAULT 0, presaleprice3 NUMERIC(24,10) DEFAULT 0,
    presaleprice4 NUMERIC(24,10) DEFAULT 0, presaleprice5 NUMERIC(24,10) DEFAULT 0, presaleprice6 NUMERIC(24,10) DEFAULT 0,
    presaleprice7 NUMERIC(24,10) DEFAULT 0, presaleprice8 NUMERIC(24,10) DEFAULT 0, presaleprice9 NUMERIC(24,10) DEFAULT 0,
    presaleprice10 NUMERIC(24,10) DEFAULT 0, RecPrice NUMERIC(24,10) DEFAULT(0), UnitID INT DEFAULT(0)
);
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
CREATE TABLE PriceRule_Detail_EConfig (priceruleid INT, eid INT);
CREATE TABLE PriceRule_Detail_VipConfig (priceruleid INT, viptypeid INT);
CREATE TABLE PriceRule_Detail_KConfig (priceruleid INT, kid INT);
CREATE TABLE PriceBillIndex (id INT, billname VARCHAR(100));
CREATE TABLE PriceDetail (
    PriceBillIndexID INT, pid INT, price NUMERIC(24,10) DEFAULT 0, discount NUMERIC(24,10) DEFAULT 1,
    discountprice NUMERIC(24,10) DEFAULT 0, IsUnitPrice INT DEFAULT 0, UnitId INT DEFAULT 0,
    IsFreePrice INT DEFAULT 0, FreeID INT DEFAULT 0, IsCombined INT DEFAULT 0, cid INT DEFAULT 1
);
CREATE TABLE PromoRule (
    id INT, usercode VARCHAR(100), fullname VARCHAR(200), promotionmsg VARCHAR(500),
    promostyleptype INT DEFAULT 0, promostylediscount INT DEFAULT 0,
    startdate VARCHAR(30), enddate VARCHAR(30), starttime VARCHAR(30), endtime VARCHAR(30), promoday VARCHAR(20),
    econfig INT DEFAULT 0, vipconfig INT DEFAULT 0, kconfig INT DEFAULT 0,
    accumulatedprofits INT DEFAULT 0, calculatestyle INT DEFAULT 0, reachcondition INT DEFAULT 0,
    isdiscount INT DEFAULT 0, doublediscount INT DEFAULT 0, deleted INT DEFAULT 0, comment VARCHAR(500)
);
CREATE TABLE PromoRule_Detail_PromotConfig (
    id INT, promoruleid INT, pid INT, cxpid INT, buyqty NUMERIC(24,10) DEFAULT 0, buytotal NUMERIC(24,10) DEFAULT 0,
    othertotal NUMERIC(24,10) DEFAULT 0, qty NUMERIC(24,10) DEFAULT 0, discount NUMERIC(24,10) DEFAULT 1,
    price NUMERIC(24,10) DEFAULT 0, days INT DEFAULT 0, Bindpid INT, InDatesNum INT
);
CREATE TABLE PromoRule_Detail_PConfig (promoruleid INT, pid INT, qty NUMERIC(24,10) DEFAULT 0);
CREATE TABLE PromoRule_Detail_EConfig (promoruleid INT, eid INT);
CREATE TABLE PromoRule_Detail_VipConfig (promoruleid INT, viptypeid INT);
CREATE TABLE PromoRule_Detail_KConfig (promoruleid INT, kid INT);
CREATE TABLE BType (bid INT, usercode VARCHAR(100), fullname VARCHAR(100), btypeid VARCHAR(100));
CREATE TABLE Stock (
    KTypeID VARCHAR(100), KID INT, UserCode VARCHAR(100), FullName VARCHAR(100), STypeID VARCHAR(100), SID INT
);
CREATE TABLE Ac_Items (
    nId INT, IsBank INT DEFAULT 0, FullName VARCHAR(100), UserCode VARCHAR(100), Name VARCHAR(100),
    CreateBank VARCHAR(100), BankType VARCHAR(100), PyCode VARCHAR(100), TypeName VARCHAR(100)
);
CREATE TABLE Ac_Currency (cid INT, usercode VARCHAR(100), fullname VARCHAR(100), rate NUMERIC(24,10) DEFAULT 1, BasisType INT DEFAULT 0);
CREATE TABLE ElectronicScaleType (TypeID INT, usercode VARCHAR(25), fullname VARCHAR(100), comment VARCHAR(256));
CREATE TABLE ElectronicScaleInterfaceConfig (
    id INT, interfacecode VARCHAR(25), interfacename VARCHAR(50), ElectronicScaleTypeID INT,
    EntryCodeFormatID INT, SendPrice VARCHAR(25), QtyDigitLenth INT, MoneyDigitLenth INT, SendCode INT, SendName INT,
    Comment VARCHAR(256), createdate DATETIME, updateTime DATETIME, ETypeID VARCHAR(50), UpdateE VARCHAR(50)
);

-- ===== 服务器自己的表 =====
CREATE TABLE Setting (name VARCHAR(50) PRIMARY KEY, value VARCHAR(200));
CREATE TABLE ZTInfo (name VARCHAR(100), database VARCHAR(100));
CREATE TABLE PosTill (posid INT PRIMARY KEY, usercode VARCHAR(50), fullname VARCHAR(100), kid INT, macaddr VARCHAR(50) DEFAULT '');
CREATE TABLE OnlineUser (UserCode VARCHAR(100) PRIMARY KEY, posid INT, logintime VARCHAR(30));
CREATE TABLE BtypeDiscount (bid INT, discount NUMERIC);
-- DiscountType 0 折扣、1 会员价；CentPerYuan 每元积分；givecent 开卡赠送积分；validtype 0 年、1 月、2 天，validate 有效期长度
CREATE TABLE VipCardType (VipCardTypeID INT PRIMARY KEY, TypeName VARCHAR(50), DiscountType VARCHAR(2), Discount NUMERIC DEFAULT 1, CentPerYuan NUMERIC DEFAULT 1, IfJF VARCHAR(2) DEFAULT '1', givecent INT DEFAULT 0, validtype VARCHAR(2) DEFAULT '0', validate INT DEFAULT 1);
CREATE TABLE VipCard (
    VipCardID INTEGER PRIMARY KEY AUTOINCREMENT, VipCardCode VARCHAR(50), VipCardTypeID INT, BID INT DEFAULT 0,
    bname VARCHAR(50), btel VARCHAR(30), bsex VARCHAR(4), bbirthday VARCHAR(20), baddr VARCHAR(200), bidcard VARCHAR(30),
    bpostcode VARCHAR(10), btrade VARCHAR(50), comment VARCHAR(200), pycode VARCHAR(50), pWord VARCHAR(50) DEFAULT '',
    czYeMoney NUMERIC DEFAULT 0, totalCent INT DEFAULT 0, EndDate VARCHAR(20), createdate VARCHAR(20), deleted VARCHAR(2) DEFAULT '0',
    IsCz VARCHAR(2) DEFAULT '1', IfJF VARCHAR(2) DEFAULT '1', etypeid VARCHAR(50), discounttype VARCHAR(20),
    begincent INT DEFAULT 0, beginmoney NUMERIC DEFAULT 0, isapplyallstype INT DEFAULT 1, applicablestypeid VARCHAR(200) DEFAULT '',
    isapplyallpos INT DEFAULT 1, applicablestoreid VARCHAR(200) DEFAULT ''
);
-- 积分转储值规则：jfcent 积分换 jfmoney 元
CREATE TABLE VipCentRule (jfcent INT, jfmoney NUMERIC);
CREATE TABLE VipPrice (VipCardTypeID INT, pid INT, unitid INT, discount NUMERIC, price NUMERIC);
-- 会员储值、积分变动记录（充值 181、积分转储值 427、付款 pay、积分 jf、积分调整 adjust）
CREATE TABLE VipBill (id INTEGER PRIMARY KEY AUTOINCREMENT, vipcardid INT, posid INT DEFAULT 0, billtype VARCHAR(10), billcode VARCHAR(100), money NUMERIC, cent INT, eid VARCHAR(50), json TEXT, created VARCHAR(30));
CREATE TABLE SerialNo (serial VARCHAR(100) PRIMARY KEY, pid INT, unitid INT, kid INT, goodsnumber VARCHAR(100), producedate VARCHAR(20), validdate VARCHAR(20), costprice NUMERIC, sold INT DEFAULT 0);
CREATE TABLE Batch (pid INT, kid INT, itemid INT DEFAULT 0, lineno INT, qty NUMERIC, goodsnumber VARCHAR(100), goodscostprice NUMERIC, producedate VARCHAR(20), validdate VARCHAR(20));
-- POS 上传的小票（BillIndex 的 JSON 原样保存）
CREATE TABLE UploadBill (id INTEGER PRIMARY KEY AUTOINCREMENT, billcode VARCHAR(100), posid INT, billtype INT, billdate VARCHAR(30), eid INT, vipcardid INT, totalmoney NUMERIC, billjson TEXT, uploadtime VARCHAR(30), combined INT DEFAULT 0);
-- 寄存单（按 POS 机与 POS 端单据号保存最新一份）、会员短信请求（不真发短信，只记下）
CREATE TABLE DepositBill (id INTEGER PRIMARY KEY AUTOINCREMENT, posbillnumberid INT, posid INT, billcode VARCHAR(100), billjson TEXT, uploadtime VARCHAR(30));
CREATE TABLE SmsLog (id INTEGER PRIMARY KEY AUTOINCREMENT, vipcardid INT, posid INT, json TEXT, created VARCHAR(30));
-- 调货申请（22）、要货申请（326）；billstate 0 原始单据、2 已接受、3 已拒绝、4 作废、6 已引用未完成、7 已完成
CREATE TABLE TransferBill (billnumberid INTEGER PRIMARY KEY, billtype INT, billcode VARCHAR(100), billdate VARCHAR(20), billstate VARCHAR(2), outkid INT, inkid INT, applyeid INT, checke INT DEFAULT 0, explain VARCHAR(200), comment VARCHAR(200));
CREATE TABLE TransferDetail (id INTEGER PRIMARY KEY AUTOINCREMENT, billnumberid INT, pid INT, unitid INT, qty NUMERIC, price NUMERIC, premark VARCHAR(200));
-- 库存（基本单位数量）
CREATE TABLE GoodsStock (pid INT, kid INT, qty NUMERIC);
-- 公告及各 POS 机已取过的公告
CREATE TABLE GongGao (id INTEGER PRIMARY KEY AUTOINCREMENT, Title VARCHAR(200), Content TEXT, Sendtime VARCHAR(30), FullName VARCHAR(100));
CREATE TABLE GongGaoRead (gonggaoid INT, posid INT);
-- 券：CouponType 1 代金券、2 折扣券、3 兑换券；State 1 未发放、2 已发放未使用、3 已使用；SuitePtypes 适用商品（'00000' 全部）、SuiteStypes 适用机构（空为全部）、ExchangePtypes 兑换商品 pid:unitid:qty;…
CREATE TABLE Coupon (CouponCode VARCHAR(50) PRIMARY KEY, CouponFullName VARCHAR(100), CouponType INT, CouponValue NUMERIC, Discount NUMERIC, Price NUMERIC,
    InValidDate VARCHAR(30), InValidType INT, MinMoney NUMERIC, MoneyType INT, State INT, SuitePtypes VARCHAR(200), SuiteStypes VARCHAR(200), ExchangePtypes VARCHAR(200));
CREATE TABLE CouponBill (id INTEGER PRIMARY KEY AUTOINCREMENT, billcode VARCHAR(100), billdate VARCHAR(30), isbackbill INT, couponcode VARCHAR(50), price NUMERIC, eid INT, posid INT);
-- 通联/微信支付替身的交易（paid 只能由测试接口 /__test/setpaid 置 1）
CREATE TABLE Payment (reqsn VARCHAR(100), trxid VARCHAR(100), amount VARCHAR(20), paid INT DEFAULT 0, refunded INT DEFAULT 0);

-- ===== 账套、仓库、POS 机、设置 =====
INSERT INTO ZTInfo VALUES('演示商贸公司', 'CalmebexDemo');
INSERT INTO Stock VALUES('00001', 1, '01', '总店仓库', '00001', 1), ('00002', 2, '02', '城东分店仓库', '00001', 1);
INSERT INTO PosTill(posid, usercode, fullname, kid) VALUES(1, '001', '1号收银机', 1), (2, '002', '2号收银机', 1);
INSERT INTO Setting VALUES('PosVersion', '1.0'), ('PosVersionSuffix', '0.8'), ('posvernum', '1'), ('PosLiveUpdateVersion', '1.0'),
    ('DataVersion', '1'), ('DataUpdateTime', '2026-12-01 08:00:00'), ('CentToMoney', '100'), ('JFPayId', '6'),
    ('btypeid', '0000100001'), ('bfullname', '零售客户'), ('sfullname', '总店'), ('dtypeid', '00001'), ('cid', '1'), ('atypeid1', '34'),
    ('atypeid1name', '会员卡储值'), ('dfullname', '门店部'), ('cfullname', '人民币');
INSERT INTO Ac_Currency VALUES(1, '001', '人民币', 1, 1);
INSERT INTO Ac_Items(nId, IsBank, FullName, UserCode, Name, PyCode, TypeName) VALUES
    (1, 0, '现金', '1001', '现金', 'XJ', '现金'), (2, 1, '银行卡', '1002', '银行卡', 'YHK', '银行存款'),
    (34, 0, '会员卡储值', '2203', '储值卡', 'CZK', '预收账款'), (4, 0, '支付宝', '1012', '支付宝', 'ZFB', '其他货币资金'),
    (5, 0, '微信', '1013', '微信', 'WX', '其他货币资金'), (6, 0, '积分收款', '6603', '积分收款', 'JFSK', '销售费用'),
    (7, 0, '通联支付', '1014', '通联支付', 'TLZF', '其他货币资金'),
    (8, 1, '工商银行', '100201', '工商银行', 'GSYH', '银行存款'), (9, 0, '代金券', '6604', '代金券', 'DJQ', '销售费用'),
    (10, 0, '美团', '1015', '美团', 'MT', '其他货币资金'), (11, 0, '购物卡', '1016', '购物卡', 'GWK', '其他货币资金');
INSERT INTO BType VALUES(1, '00001', '零售客户', '0000100001'), (2, '00002', '团购客户', '0000100002');
INSERT INTO BtypeDiscount VALUES(2, 0.95);
INSERT INTO PosConfigInfo(ID, UserCode, FullName, KUserCode, KFullName, CompanyName, CompanyTel, SID, StypePriceType, SUserCode, SFullName, StypeId,
    BID, BtypeId, KID, BankCardID, CashID, VIPMoneyID, bfullname, alipayid, wxpayid, allinpayid, jfpayid, pycode,
    permitmakevipcard, permitvipcardrecharge, allowtransfergoods) VALUES
    (1, '001', '1号收银机', '01', '总店仓库', '演示商贸公司', '0571-88880000', 1, 0, '00001', '总店', '00001', 1, '0000100001', 1, 2, 1, 34, '零售客户', 4, 5, 7, 6, 'SYJ1', 1, 1, 1),
    (2, '002', '2号收银机', '01', '总店仓库', '演示商贸公司', '0571-88880000', 1, 0, '00001', '总店', '00001', 1, '0000100001', 1, 2, 1, 34, '零售客户', 4, 5, 7, 6, 'SYJ2', 1, 1, 1);
-- 开启的设置：保存后立即上传、挑货选批号、合计金额抹分、多账户、挂往来、代金券科目、自定义支付（美团、购物卡）
UPDATE PosConfigInfo SET PassType = 1, permitshowbatchno = 1, canclezeroway = 1, canclezerotype = 1, enablemultipleaccounts = 1, enablebtype = 1,
    couponmoneyid = 9, custompay1 = 10, custompayname1 = '美团', custompay2 = 11, custompayname2 = '购物卡';
-- 结算后打印小票
INSERT INTO PosComSysdata(PromptMoney, MAXHangBillCount, DefaultPrint) VALUES(5000, 10, 1);
INSERT INTO Sysdata VALUES('isfreeitem', '0'), ('userelectronweigh', '1'), ('istoppolicy', '1'), ('isdownpolicy', '0'), ('iscombineprice', '0'),
    ('IsUnifiedPriority', '1'), ('isusebcp', '0'), ('mngserial', '1'), ('serialrelation', '0'), ('ifusegoodsnumber', '1'),
    ('ifusevaliddate', '1'), ('ifuseproducedate', '1'), ('invalidgoodsforbidsale', '1'), ('forceacceptallot', '0'), ('costing', '0'),
    ('vipcarddonotinput', '1'), ('usepostrans', '1');
INSERT INTO DigitConfiguration VALUES(1,'qty','数量',4,0),(2,'price','单价',4,0),(3,'total','金额',2,1),(4,'discount','折扣',4,0),
    (5,'tax','税率',2,0),(6,'exchangerate','汇率',4,0),(7,'percentage','百分比',2,0),(8,'translaterate','换算率',4,0);
INSERT INTO PosFlowNoConfig(ID, PosCode, IsDiy, FlowNoLen, SplitSign, FlowNoStartVal) VALUES(1, '001', 0, 4, '-', 1), (2, '002', 0, 4, '-', 1);

-- ===== 职员、收银员（密码：001/002 为 123，003 为 456；权限串 6000 位（支付等权限在 0x1005 以后），003 的第 2633 位为 0；抹零限额 001 为 1 元；最小折扣 001 不限，002 为 0.8） =====
INSERT INTO Employee VALUES(1, '00001', '管理员', '001'), (2, '00002', '张丽', '002'), (3, '00003', '李强', '003'), (4, '00004', '王磊', '004');
INSERT INTO LoginUser(EID, FullName, UserCode, EtypeID, Lim, PassWord, MaxPre, SaleMinValue) VALUES
    (1, '管理员', '001', '00001', replace(hex(zeroblob(3000)), '0', '1'), '202cb962ac59075b964b07152d234b70', 1, 0),
    (2, '张丽', '002', '00002', replace(hex(zeroblob(3000)), '0', '1'), '202cb962ac59075b964b07152d234b70', 0.2, 0.8),
    (3, '李强', '003', '00003', substr(replace(hex(zeroblob(3000)), '0', '1'), 1, 2632) || '0' || substr(replace(hex(zeroblob(3000)), '0', '1'), 2634), '250cf8b51c773f3f8dc8b4be867a9a02', 0.1, 0);

-- ===== 商品：编号、名称、规格、类别、单位、条码、零售价、大单位、换算率、序列号/批号/称重 =====
CREATE TEMP TABLE g (pid INT, name VARCHAR(100), standard VARCHAR(50), parent VARCHAR(50), unit VARCHAR(10), barcode VARCHAR(20), price NUMERIC, box VARCHAR(10), boxrate INT, ifserial INT, ifgoodsnum INT, scale INT);
INSERT INTO g VALUES
 (1,'农夫山泉矿泉水','550ml','饮料','瓶','6921168509256',2,'箱',24,0,0,0),
 (2,'可口可乐','330ml','饮料','罐','6928804011173',3,'箱',24,0,0,0),
 (3,'雪碧','500ml','饮料','瓶','6928804010220',3.5,'箱',24,0,0,0),
 (4,'康师傅冰红茶','500ml','饮料','瓶','6920459905210',3,'箱',15,0,0,0),
 (5,'伊利纯牛奶','250ml','乳品','盒','6907992500133',3.5,'提',12,0,1,0),
 (6,'蒙牛酸奶','200g','乳品','杯','6923644268633',4.5,'',0,0,1,0),
 (7,'康师傅红烧牛肉面','105g','方便食品','袋','6920152400777',4.5,'箱',24,0,0,0),
 (8,'统一老坛酸菜面','121g','方便食品','袋','6925303773106',4.5,'箱',24,0,0,0),
 (9,'奥利奥饼干','116g','休闲食品','盒','6901668053602',9.9,'',0,0,0,0),
 (10,'乐事薯片原味','70g','休闲食品','袋','6924743915763',7.5,'',0,0,0,0),
 (11,'德芙巧克力','43g','休闲食品','条','6914973600034',8.5,'盒',12,0,0,0),
 (12,'旺旺雪饼','84g','休闲食品','袋','6920658211112',6,'',0,0,0,0),
 (13,'金龙鱼调和油','5L','粮油','桶','6948195800057',69.9,'',0,0,0,0),
 (14,'五常大米','5kg','粮油','袋','6941234500011',59.9,'',0,0,0,0),
 (15,'海天生抽','500ml','调味品','瓶','6902265110018',9.8,'箱',12,0,0,0),
 (16,'太太乐鸡精','200g','调味品','袋','6901028100066',8.9,'',0,0,0,0),
 (17,'中华牙膏','140g','日化','支','6902088110013',8.9,'',0,0,0,0),
 (18,'舒肤佳香皂','115g','日化','块','6903148042442',5.5,'',0,0,0,0),
 (19,'海飞丝洗发水','400ml','日化','瓶','6903148079264',39.9,'',0,0,0,0),
 (20,'维达抽纸','3层130抽','日化','包','6901236373313',4.9,'提',6,0,0,0),
 (21,'蓝月亮洗衣液','2kg','日化','瓶','6902022135112',36.9,'',0,0,0,0),
 (22,'青岛啤酒','500ml','酒水','罐','6901035603041',5,'箱',12,0,0,0),
 (23,'红星二锅头','500ml','酒水','瓶','6901035611503',15,'箱',12,0,0,0),
 (24,'中华香烟','20支','烟草','包','6901028075862',45,'条',10,0,0,0),
 (25,'南孚电池5号','2粒','百货','卡','6901826880115',9.9,'',0,0,0,0),
 (26,'得力中性笔','0.5mm','文具','支','6921734900685',2,'盒',12,0,0,0),
 (27,'红富士苹果','散装','生鲜','kg','2000001',12.8,'',0,0,0,1),
 (28,'香蕉','散装','生鲜','kg','2000002',6.8,'',0,0,0,1),
 (29,'小米手环','NFC版','数码','个','6934177712345',249,'',0,1,0,0),
 (30,'蓝牙耳机','TWS','数码','副','6934177754321',199,'',0,1,0,0);
INSERT INTO Ptype(pid, usercode, fullname, name, standard, type, pycode, EntryCode, ifusegoodsnum, ifserial, isscaleweight, scaleweighttype, parentfullname, tax, recprice, avgcostprice)
    SELECT pid, printf('%04d', pid), name, name, standard, '', '', barcode, ifgoodsnum, ifserial, scale, scale, parent, 13, price, round(price * 0.7, 2) FROM g;
INSERT INTO PType_Units_Ext SELECT pid, pid * 10 + 1, unit, 1, barcode, 1, 0 FROM g;
INSERT INTO PType_Units_Ext SELECT pid, pid * 10 + 2, box, boxrate, '1' || barcode, 0, 0 FROM g WHERE boxrate > 0;
INSERT INTO PType_EntryCode SELECT printf('%04d', pid), barcode, pid * 10 + 1 FROM g;
INSERT INTO PType_EntryCode SELECT printf('%04d', pid), '1' || barcode, pid * 10 + 2 FROM g WHERE boxrate > 0;
INSERT INTO PType_Price(pid, retailprice, recamgstypebuyprice, lowsaleprice, topsaleprice, presaleprice1)
    SELECT pid, price, round(price * 0.7, 2), round(price * 0.8, 2), round(price * 1.5, 2), round(price * 0.95, 2) FROM g;
INSERT INTO Ptype_STypePrice(pid, retailprice, lowsaleprice, topsaleprice, presaleprice1, RecPrice, UnitID)
    SELECT pid, price, round(price * 0.8, 2), round(price * 1.5, 2), round(price * 0.95, 2), price, pid * 10 + 1 FROM g;
INSERT INTO Ptype_STypePrice(pid, retailprice, lowsaleprice, topsaleprice, presaleprice1, RecPrice, UnitID)
    SELECT pid, round(price * boxrate * 0.95, 2), round(price * boxrate * 0.8, 2), round(price * boxrate * 1.5, 2), round(price * boxrate * 0.9, 2), round(price * boxrate, 2), pid * 10 + 2 FROM g WHERE boxrate > 0;
-- 称重商品的编号 6 位：条码秤传输（Alt+T）按编号下发，PLU 码为 0 + 编号共 7 位
UPDATE Ptype SET usercode = printf('1%05d', pid) WHERE isscaleweight = 1;
UPDATE Ptype SET pycode = CASE pid WHEN 1 THEN 'NFSQKQS' WHEN 2 THEN 'KKKL' WHEN 3 THEN 'XB' WHEN 5 THEN 'YLCNN' WHEN 22 THEN 'QDPJ' ELSE 'SP' || pid END;
INSERT INTO POSPtypeShortCutConfig VALUES(1, 1, '1'), (2, 2, '2'), (3, 22, '3');
INSERT INTO WeighBeamConfig VALUES('2', '20', '5', '5', '5', '1');
-- 条码秤接口：大华条码秤，按商品编号（SendCode 1）、全名（SendName 0）下发
INSERT INTO ElectronicScaleType VALUES(1, '01', '大华条码秤', '');
INSERT INTO ElectronicScaleInterfaceConfig VALUES(1, '01', '大华条码秤', 1, 0, 'retailprice', 3, 2, 1, 0, '', '2026-12-01 08:00:00', '2026-12-01 08:00:00', '00001', '00001');
INSERT INTO xw_SelfDataType VALUES(1, '颜色');
INSERT INTO xw_SelfData VALUES(1, '黑色', 1), (2, '白色', 1);
INSERT INTO CustomReferenceValue VALUES(1, '1', '黑色', 1), (2, '1', '白色', 2);
INSERT INTO SerialNo VALUES('SN2900001', 29, 291, 1, '', '', '', 180, 0), ('SN2900002', 29, 291, 1, '', '', '', 180, 0), ('SN2900003', 29, 291, 1, '', '', '', 180, 1),
    ('SN3000001', 30, 301, 1, '', '', '', 120, 0), ('SN3000002', 30, 301, 1, '', '', '', 120, 0);
INSERT INTO Batch VALUES(5, 1, 0, 1, 48, 'B20261101', 2.4, '2026-11-01', '2027-05-01'), (5, 1, 0, 2, 24, 'B20261201', 2.45, '2026-12-01', '2027-06-01'),
    (6, 1, 0, 1, 30, 'Y20261205', 3.1, '2026-12-05', '2026-12-26');

-- ===== 价格规则（特价）与促销 =====
INSERT INTO PriceBillIndex VALUES(1, '饮料特价');
INSERT INTO PriceDetail(PriceBillIndexID, pid, price, discount, discountprice, UnitId) VALUES(1, 3, 3.5, 0.8, 2.8, 31), (1, 4, 3, 0.9, 2.7, 41);
-- 取价规则用于本机的往来单位 零售客户（bid 1）；统一优先级时取所有分支机构同一排的优先级（sid 0）
INSERT INTO PriceRule VALUES(1, 1, '2026-01-01', '2099-12-31', '00:00:00', '23:59:59', '1234567', 0, 0, 1, 0, 0, 0, 0);
INSERT INTO PriceRulePriority_P VALUES(1, 0, 1);
INSERT INTO PromoRule(id, usercode, fullname, promotionmsg, promostyleptype, promostylediscount, startdate, enddate, starttime, endtime, promoday, econfig, vipconfig, kconfig, accumulatedprofits, calculatestyle, reachcondition, comment) VALUES
    (1, 'CX001', '可乐买二赠一', '可口可乐买2罐送1罐', 1, 2, '2026-01-01', '2099-12-31', '00:00:00', '23:59:59', '1234567', 0, 0, 0, 0, 0, 0, ''),
    (2, 'CX002', '全场满100减10', '全场每满100元减10元', 0, 0, '2026-01-01', '2099-12-31', '00:00:00', '23:59:59', '1234567', 0, 0, 0, 1, 0, 0, ''),
    (3, 'CX003', '满50送抽纸', '购物满50元送维达抽纸1包', 0, 2, '2026-01-01', '2099-12-31', '', '', '', 0, 0, 0, 0, 0, 0, ''),
    (4, 'CX004', '满200享95折', '满200元95折，满500元9折', 0, 3, '2026-01-01', '2099-12-31', '', '', '', 0, 0, 0, 0, 0, 0, ''),
    (5, 'CX005', '方便面够2袋减5角', '方便面每种买够2袋，2袋每袋减0.5元', 1, 0, '2026-01-01', '2099-12-31', '', '', '', 0, 0, 0, 0, 1, 0, ''),
    (6, 'CX006', '零食够3件8折', '奥利奥、薯片、雪饼共买够3件8折', 1, 3, '2026-01-01', '2099-12-31', '', '', '', 0, 0, 0, 0, 0, 0, ''),
    (7, 'CX007', '啤酒超6罐特价4元', '青岛啤酒超出6罐的部分每罐4元', 1, 4, '2026-01-01', '2099-12-31', '', '', '', 0, 0, 0, 0, 1, 1, ''),
    (8, 'CX008', '买油加1元换生抽', '买金龙鱼调和油加1元换购海天生抽1瓶', 1, 5, '2026-01-01', '2099-12-31', '', '', '', 0, 0, 0, 0, 1, 0, ''),
    (9, 'CX009', '酸奶临期5折', '距有效期30天内的酸奶5折', 2, 3, '2026-01-01', '2099-12-31', '', '', '', 0, 0, 0, 0, 0, 0, ''),
    (10, 'CX010', '牛奶临期特价2元', '距有效期200天内的纯牛奶每盒2元', 2, 4, '2026-01-01', '2099-12-31', '', '', '', 0, 0, 0, 0, 0, 0, '');
INSERT INTO PromoRule_Detail_PConfig VALUES(1, 2, 2), (5, 7, 0), (5, 8, 0), (6, 9, 0), (6, 10, 0), (6, 12, 0), (7, 22, 0), (8, 13, 0);
INSERT INTO PromoRule_Detail_PromotConfig(id, promoruleid, pid, cxpid, buyqty, buytotal, othertotal, qty, discount, price, days, Bindpid, InDatesNum) VALUES
    (1, 1, 2, 2, 2, 0, 0, 1, 1, 0, 0, 0, 0), (2, 2, 0, 0, 0, 100, 10, 0, 1, 0, 0, 0, 0), (3, 3, 20, 0, 0, 50, 0, 1, 1, 0, 0, 0, 0),
    (4, 4, 0, 0, 0, 200, 0, 0, 0.95, 0, 0, 0, 0), (5, 4, 0, 0, 0, 500, 0, 0, 0.9, 0, 0, 0, 0), (6, 5, 7, 7, 2, 0, 0.5, 0, 1, 0, 0, 0, 0),
    (7, 5, 8, 8, 2, 0, 0.5, 0, 1, 0, 0, 0, 0), (8, 6, 0, 0, 3, 0, 0, 0, 0.8, 0, 0, 0, 0), (9, 7, 22, 22, 6, 0, 4, 0, 1, 0, 0, 0, 0),
    (10, 8, 13, 13, 1, 0, 1, 1, 1, 0, 0, 15, 0), (11, 9, 6, 0, 0, 0, 0, 0, 0.5, 0, 0, 0, 30), (12, 10, 5, 0, 0, 0, 2, 0, 1, 0, 0, 0, 200);
INSERT INTO PromoRule_Detail_KConfig VALUES(1, 1), (2, 1);

-- ===== 会员卡：类型、卡（余额、积分）、积分规则、会员价 =====
INSERT INTO VipCardType VALUES(1, '普通会员卡', '0', 0.95, 1, '1', 0, '0', 1), (2, '金卡', '1', 0.9, 2, '1', 100, '0', 2);
INSERT INTO VipCard(VipCardID, VipCardCode, VipCardTypeID, bname, btel, bsex, pWord, czYeMoney, totalCent, EndDate, createdate, deleted, IsCz, IfJF, etypeid) VALUES
    (1, 'V0001', 1, '王芳', '13800000001', '0', '', 500, 1200, '2099-12-31', '2025-06-01', '0', '1', '1', '00002'),
    (2, 'V0002', 2, '赵敏', '13800000002', '0', '666666', 1000, 5000, '2099-12-31', '2025-06-01', '0', '1', '1', '00002'),
    (3, 'V0003', 1, '孙悦', '13800000003', '1', '', 0, 300, '2099-12-31', '2025-08-01', '0', '0', '1', '00002'),
    (4, 'V0004', 1, '周杰', '13800000004', '1', '', 200, 100, '2099-12-31', '2025-08-01', '3', '1', '1', '00002'),
    (5, 'V0005', 2, '吴刚', '13800000005', '1', '', 80, 60, '2025-12-31', '2024-01-01', '0', '1', '1', '00002');
INSERT INTO VipCentRule VALUES(100, 1), (1000, 12);
INSERT INTO VipPrice VALUES(2, 1, 11, -1, 1.6), (2, 13, 131, -1, 62.9), (2, 22, 221, 0.85, -1);

-- ===== 调货申请（22）、要货申请（326）、门店配送单（327，4 为已验收） =====
INSERT INTO TransferBill VALUES
    (4, 327, 'PS-20261213-0001', '2026-12-13', '0', 2, 1, 1, 0, '总店配送', ''),
    (5, 327, 'PS-20261208-0001', '2026-12-08', '4', 2, 1, 1, 2, '总店配送', ''),
    (1, 22, 'DHSQ-20261210-0001', '2026-12-10', '0', 1, 2, 2, 0, '城东店缺饮料', ''),
    (2, 22, 'DHSQ-20261211-0001', '2026-12-11', '3', 1, 2, 2, 1, '城东店缺纸品', '库存不足'),
    (3, 326, 'YHSQ-20261212-0001', '2026-12-12', '2', 2, 1, 2, 1, '总店要货', ''),
    (6, 326, 'YHSQ-20261213-0001', '2026-12-13', '2', 1, 2, 2, 1, '城东店要货', '');
INSERT INTO TransferDetail(billnumberid, pid, unitid, qty, price, premark) VALUES
    (1, 1, 11, 48, 2, ''), (1, 2, 21, 24, 3, ''), (2, 20, 201, 12, 4.9, ''), (3, 7, 71, 24, 4.5, ''), (3, 8, 81, 24, 4.5, '加急'),
    (4, 5, 51, 24, 3.5, ''), (4, 9, 91, 10, 9.9, ''), (5, 1, 11, 48, 2, ''), (6, 1, 11, 12, 2, '');

-- ===== 库存、公告、券 =====
INSERT INTO GoodsStock SELECT pid, 1, CASE WHEN scale = 1 THEN 50 ELSE 100 END FROM g;
INSERT INTO GoodsStock SELECT pid, 2, 30 FROM g;
UPDATE GoodsStock SET qty = 2 WHERE pid = 29 AND kid = 1;
INSERT INTO GongGao(Title, Content, Sendtime, FullName) VALUES('元旦促销通知', '12月31日至1月3日全场满100减10，请各门店做好准备。', '2026-12-12 09:00:00', '管理员');
INSERT INTO Coupon VALUES
    ('Q1000001', '10元代金券', 1, 10, 1, 10, '2099-12-31 23:59:59', 0, 50, 0, 2, '00000', '', ''),
    ('Q1000002', '10元代金券', 1, 10, 1, 10, '2099-12-31 23:59:59', 0, 50, 0, 1, '00000', '', ''),
    ('Q2000001', '饮料8折券', 2, 0, 0.8, 0, '2099-12-31 23:59:59', 0, 0, 0, 2, '2,3,4', '', ''),
    ('Q3000001', '矿泉水兑换券', 3, 0, 1, 0, '2099-12-31 23:59:59', 0, 0, 0, 2, '1', '', '1:11:2'),
    ('Q1000009', '过期代金券', 1, 5, 1, 0, '2025-01-01 00:00:00', 0, 0, 0, 2, '00000', '', ''),
    ('Q2000009', '过期9折券', 2, 0, 0.9, 0, '2025-01-01 00:00:00', 0, 0, 0, 2, '00000', '', '');
