-- masterForm 本地主库结构（SQLite）：绑定的账套、版本（本程序为 1.0 / 0.8，与 002 UpdateSqlGenerator 相同）、代理、总台密码。
-- 程序目录下没有该库时由 Calmebex.PosDAL.DBInitializer 执行本脚本建库。
CREATE TABLE PosZTInfo (
    WebServiceUrl VARCHAR(500),
    ServerDbName VARCHAR(200),
    ServerZTName VARCHAR(200),
    PosDbName VARCHAR(200),
    BranchCode VARCHAR(100),
    KID INT DEFAULT 0,
    PosId INT DEFAULT 0,
    IsUseing INT NOT NULL DEFAULT 0,
    IsSelect INT NOT NULL DEFAULT 0,
    CreateTime DATETIME,
    IsNewUpdate INT NULL
);
CREATE TABLE PosVersionData (
    SubName VARCHAR(100),
    SubValue VARCHAR(500),
    Posupdatetime VARCHAR(1000) NULL
);
INSERT INTO PosVersionData(SubName, SubValue) VALUES('PosVersion', '1.0');
INSERT INTO PosVersionData(SubName, SubValue) VALUES('PosVersionSuffix', '0.8');
CREATE TABLE ProxyConfig (
    Address VARCHAR(200),
    Port INT,
    UserName VARCHAR(100),
    PassWord VARCHAR(100),
    Domain VARCHAR(100)
);
-- 总台（系统管理员）账号：Power 为权限串，PassWord 为 MD5
CREATE TABLE PosMaster (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    FullName VARCHAR(100),
    Power TEXT,
    PassWord VARCHAR(100)
);
-- 未设置密码时 PassWord 为空，权限串全部为 1
INSERT INTO PosMaster(FullName, Power, PassWord) VALUES('PosMaster', replace(hex(zeroblob(1500)), '0', '1'), '');
CREATE TABLE PosBrokenLog (
    logid INTEGER PRIMARY KEY AUTOINCREMENT,
    logcontent VARCHAR(1000),
    logtime VARCHAR(30)
);
