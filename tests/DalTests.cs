/*
 * Runs the data-layer tests against real database files built inside a throwaway program
 * directory. The constructor loads the needed assemblies, points the application base at a temp
 * folder holding copies of the Script SQL files, builds the databases and seeds one POS machine,
 * two goods, two account items and today's cash-flow row. Each test then drives the BLL managers,
 * the DAL factory or the SQL generator and reads results back through Exec and Scalar. Dispose
 * clears cached state before restoring the base directory, so the next test builds a fresh
 * database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using Xunit;

namespace Calmebex.Tests
{
    /// <summary>
    /// DalTests 改动程序目录（AppDomain 的 ApplicationBase），不与其他测试并行
    /// </summary>
    [CollectionDefinition("DalTests", DisableParallelization = true)]
    public class DalTestsCollection { }

    /// <summary>
    /// 数据层：008 DAL、005 BLL、002 SQLGenerator，在临时程序目录中由 Script\*.sql 新建的数据库上，按程序的调用方式测试
    /// </summary>
    [Collection("DalTests")]
    public class DalTests : IDisposable
    {
        /// <summary>
        /// Temp folder that serves as the program directory for one test; it is unique per instance
        /// through a GUID, so leftovers from earlier runs cannot collide.
        /// </summary>
        private readonly string programDir;
        /// <summary>
        /// Base directory captured before the switch, used both to find the source Script folder
        /// and to restore the base in Dispose.
        /// </summary>
        private readonly string originalBase;

        public DalTests()
        {
            // Read before SetProgramDir runs, otherwise it would already point at the temp folder.
            originalBase = AppDomain.CurrentDomain.BaseDirectory;
            // 切换程序目录前先载入用到的程序集（之后按新目录已找不到它们）
            foreach (string name in new[] { "Calmebex.PosModel", "Calmebex.AppUtils", "ZalneVio", "Calmebex.PosDAL", "Calmebex.PosBLL", "SQLGenerator", "LitJson", "Mono.Data.Sqlite" })
                Assembly.Load(name);
            // The "N" format gives 32 hex digits with no dashes, so the folder name is a single
            // plain path segment.
            programDir = Path.Combine(Path.GetTempPath(), "daltests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(programDir, "Script"));
            foreach (string file in Directory.GetFiles(Path.Combine(originalBase, "Script"), "*.sql"))
                File.Copy(file, Path.Combine(programDir, "Script", Path.GetFileName(file)));
            // The trailing separator is appended here but not in Dispose, so the two calls pass
            // base paths in different forms.
            TestEnv.SetProgramDir(programDir + Path.DirectorySeparatorChar);
            TestEnv.Reset(programDir);

            // Builds the databases from the copied scripts; every seed row below relies on the
            // tables it creates.
            DBInitializer.EnsureDatabases();
            // UserCode P01 becomes the default receipt prefix, and account items 1 and 3 inserted
            // below match CashID and wxpayid.
            Exec(@"INSERT INTO PosConfigInfo(ID,UserCode,FullName,KUserCode,SID,BID,KID,CashID,BankCardID,VIPMoneyID,wxpayid,alipayid,PassType)
                   VALUES(1,'P01','一号机','K01',1,1,1,1,2,9,3,4,0)");
            Exec("INSERT INTO Ptype(pid,usercode,fullname,name,deleted) VALUES(11,'1001','可乐','可乐',0),(12,'1002','面包','面包',0)");
            Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(11,1,'瓶',1,1,0),(12,1,'个',1,1,0)");
            Exec("INSERT INTO Ac_Items(nId,IsBank,FullName) VALUES(1,0,'现金'),(3,0,'微信')");
            // Opens today's cash box at 0, so later CashTotal checks read only what a test adds.
            Exec("INSERT INTO PosCashFlow(FlowDate,CashTotal) VALUES(@p0,0)", DateTime.Now.ToString("yyyy-MM-dd"));
        }

        public void Dispose()
        {
            // Cached configuration and prefixes are dropped first, so state loaded from this
            // database does not carry over to the next test.
            TestEnv.ClearCaches();
            TestEnv.SetProgramDir(originalBase);
            // An IOException from the recursive delete is swallowed, so a file still held open
            // leaves the folder behind without failing the test.
            try { Directory.Delete(programDir, true); } catch (IOException) { }
        }

        private static DataTable Exec(string sql, params object[] values)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                for (int i = 0; i < values.Length; i++)
                    db.AddParameter("@p" + i, values[i]);
                return db.ExecuteSQL(sql);
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query yields no rows.
        /// </summary>
        private static object Scalar(string sql, params object[] values)
        {
            DataTable dt = Exec(sql, values);
            return dt.Rows.Count == 0 ? null : dt.Rows[0][0];
        }

        /// <summary>
        /// 销售 130：可乐 2×40、面包 1×50；现金付 100 找零 20，微信 50
        /// </summary>
        private static BillIndex NewSaleBill(int draft)
        {
            // The bill code is taken from the flow number at build time, and the seed moves on
            // only when the bill is saved, so two bills built before a save share a code.
            BillIndex bill = new BillIndex();
            bill.BillType = 305;
            bill.Draft = draft;
            bill.BillCode = PosFlowNoConfig.GetPosFlowNo();
            bill.EID = 1;
            bill.POSID = 1;
            bill.SID = 1;
            bill.KID = 1;
            bill.TotalQty = 3;
            bill.TotalMoney = 130;
            bill.TotalInMoney = 130;
            // The 150 tendered is 100 cash plus 50 WeChat; against the 130 total (2×40 + 50) that
            // leaves 20 change.
            bill.CashMoney = 150;
            bill.ChangeMoney = 20;
            bill.details.Add(new BillDetail { PID = 11, Qty = 2, RetailPrice = 40, Price = 40, RetailTotal = 80, Total = 80, UnitID = 1, UnitRate = 1 });
            bill.details.Add(new BillDetail { PID = 12, Qty = 1, RetailPrice = 50, Price = 50, RetailTotal = 50, Total = 50, UnitID = 1, UnitRate = 1 });
            bill.accounts.Add(new BillAccout { ATypeID = 1, Paystyle = EnumDescription.GetFieldText(PayStyle.Cash), ATotal = 100, Rate = 1 });
            bill.accounts.Add(new BillAccout { ATypeID = 3, Paystyle = EnumDescription.GetFieldText(PayStyle.Wxpay), ATotal = 50, Rate = 1, Comment = "wx-001" });
            return bill;
        }

        [Fact]
        public void SaleBill_SavedWithTwoLinesAndTwoPayments_LoadsBack()
        {
            // Draft 0 makes a completed sale, which is why it never shows in the held list checked
            // at the end.
            BillIndex bill = NewSaleBill(0);
            string code = bill.BillCode;
            // With no custom prefix configured, the code is P01 plus yyMMdd plus a six-digit seed
            // starting at 1.
            Assert.Equal("P01" + DateTime.Now.ToString("yyMMdd") + "000001", code);

            Assert.Equal("保存成功！", PosSaleBillManager.SaveBill(bill));

            BillIndex loaded = TranQueryManager.GetBillInfo(code);
            Assert.True(loaded.PosBillNumberID > 0);
            Assert.Equal(130m, loaded.TotalInMoney);
            Assert.Equal(2, loaded.details.Count);
            Assert.Equal(80m, loaded.details.Find(d => d.PID == 11).Total);
            Assert.Equal("面包", loaded.details.Find(d => d.PID == 12).FullName);
            Assert.Equal(2, loaded.accounts.Count);
            // 现金行保存的是扣除找零后的 80，读回时加回找零显示实收 100
            Assert.Equal(80m, Convert.ToDecimal(Scalar("SELECT ATotal FROM PosMulAccount WHERE Paystyle='现金'")));
            Assert.Equal(100m, loaded.accounts.Find(a => a.Paystyle == "现金").ATotal);
            Assert.Equal("wx-001", loaded.accounts.Find(a => a.Paystyle == "微信").Comment);
            // 钱箱加上现金净额，流水号种子加一
            Assert.Equal(80m, PosCashFlowManager.GetCurrentPosCash().CashTotal);
            Assert.Equal(2, CommonUtils.GetBillCodeSeed());
            Assert.EndsWith("000002", PosFlowNoConfig.GetPosFlowNo());
            // GetBills(1) lists held bills only, and this sale is not one.
            Assert.Empty(PosSaleBillManager.GetBills(1));
        }

        [Fact]
        public void HeldBill_IsListedThenDeletedWithItsLinesAndPayments()
        {
            // Draft 1 turns the sale into a held bill; type 307 and the promotion fields are set
            // so the test can check they survive the round trip.
            BillIndex bill = NewSaleBill(1);
            bill.BillType = 307;
            bill.PromoRuleId = 3;
            bill.PromotionMsg = "满10减1";
            bill.PreferenceMoney = 1m;
            Assert.Equal("保存成功！", PosSaleBillManager.SaveBill(bill));
            // The held-bill count comes back as a string, not a number.
            Assert.Equal("1", PosSaleBillManager.GetHangBillCount());

            IList<BillIndex> held = PosSaleBillManager.GetBills(1);
            Assert.Single(held);
            Assert.Equal(307, held[0].BillType);
            // 调出挂单时带回促销和优惠金额，再保存不被清掉
            Assert.Equal(3, held[0].PromoRuleId);
            Assert.Equal("满10减1", held[0].PromotionMsg);
            Assert.Equal(1m, held[0].PreferenceMoney);
            Assert.Equal(2, held[0].details.Count);
            Assert.Equal(2, held[0].accounts.Count);
            // 挂单不动钱箱、不开班次
            Assert.Equal(0m, PosCashFlowManager.GetCurrentPosCash().CashTotal);
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT count(1) FROM PosClearBill")));

            // Deletion is by the database ID read back from the held list, and the count checks
            // show it removes the bill's lines and payments too.
            Assert.True(PosSaleBillManager.DeleteBill(held[0].PosBillNumberID));
            Assert.Empty(PosSaleBillManager.GetBills(1));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT count(1) FROM PosSaleBill")));
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT count(1) FROM PosMulAccount")));
        }

        [Fact]
        public void ReceiptNumber_WithPrefix_CountsPerPrefixFromStartValue()
        {
            // Flow number length 4, separator "-" and start value 5 give the four-digit 0005
            // expected below.
            Exec("INSERT INTO PosFlowNoConfig(ID,PosCode,IsDiy,FlowNoLen,SplitSign,FlowNoStartVal) VALUES(7,'P01',1,4,'-',5)");
            // PrefixCode orders three rows; the third, ZZ, is disabled, and the expected prefix
            // below shows it is left out while the empty-valued second row yields P01.
            Exec("INSERT INTO PosFlowNoPrefix(FlowNoConfigID,PrefixCode,PrefixType,PrefixLen,PrefixVal,IsEnabled) VALUES('7',1,2,2,'AB',1),('7',2,0,3,'',1),('7',3,2,2,'ZZ',0)");
            // Without clearing the cache, the default prefix already read during setup could still
            // be used.
            TestEnv.ClearCaches();

            Assert.Equal("AB-P01-", PosFlowNoConfig.GetPrefix());
            Assert.Equal("AB-P01-0005", PosFlowNoConfig.GetPosFlowNo());

            BillIndex bill = NewSaleBill(0);
            Assert.Equal("AB-P01-0005", bill.BillCode);
            Assert.Equal("保存成功！", PosSaleBillManager.SaveBill(bill));
            // 种子按去掉分隔符的前缀保存
            Assert.Equal(6L, Convert.ToInt64(Scalar("SELECT Seed FROM BillCode_Seed WHERE FlowDate='ABP01' AND IsDiy=1")));
            Assert.Equal("AB-P01-0006", PosFlowNoConfig.GetPosFlowNo());
        }

        [Fact]
        public void ShiftTotals_AfterSaleAndCashInOut_ThenClosed()
        {
            // The saved sale adds 80 net cash and 20 change to the shift before any cash moves in
            // or out.
            Assert.Equal("保存成功！", PosSaleBillManager.SaveBill(NewSaleBill(0)));
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            PosCashDetailManager.AddPosCashDetail(new PosCashDetail { Datetime = now, EID = 1, OperatorID = 1, Type = 0, Total = 200 });
            // Type 1 is stored as a negative total, so the sum is 200 + (−50) = 150, while the
            // shift figures below report the out amount as a positive 50.
            PosCashDetailManager.AddPosCashDetail(new PosCashDetail { Datetime = now, EID = 1, OperatorID = 1, Type = 1, Total = -50 });
            Assert.Equal(150m, PosCashDetailManager.GetPosCashDetailSumTotal());
            Assert.False(ClearPosManager.IsClearOver(1));

            // GetClearData fills this by reference; the test only needs the returned entity.
            string id = null;
            ClearPosEntity shift = ClearPosManager.GetClearData(1, ref id);
            Assert.NotNull(shift);
            Assert.Equal(200m, shift.InMoney);
            Assert.Equal(50m, shift.OutMoney);
            Assert.Equal(130m, shift.TotalMoney);
            Assert.Equal(80m, shift.CashMoney);
            Assert.Equal(50m, shift.WxpayMoney);
            Assert.Equal(20m, shift.ChangeMoney);
            // The expected 230 equals 80 net sale cash plus 200 paid in minus 50 paid out.
            Assert.Equal(230m, shift.DifferenceMoney);

            // After SetClearData the shift for machine 1 counts as closed, and the date-range
            // query finds exactly that one record.
            Assert.NotNull(ClearPosManager.SetClearData(1, shift));
            Assert.True(ClearPosManager.IsClearOver(1));
            // The empty UserCode and Employee values leave only today's date range to pick out the
            // closed shift.
            List<ClearPosEntity> closed = ClearPosManager.GetClearPosData(new Dictionary<string, string>
            {
                { "UserCode", "" }, { "Employee", "" }, { "StartTime", DateTime.Now.ToString("yyyy-MM-dd") }, { "EndTime", DateTime.Now.ToString("yyyy-MM-dd") }
            });
            Assert.Single(closed);
            Assert.Equal(80m, closed[0].CashMoney);
        }

        [Fact]
        public void DayEnd_InsertedOncePerDay_AndChecked()
        {
            DayBanalcesManager manager = new DayBanalcesManager();
            DateTime today = DateTime.Now;
            Assert.False(manager.IsEndofDay(today));
            DayBanalcesModel day = new DayBanalcesModel { OfDay = today, BranchCode = "B01", PosID = 1, ETypeid = "E1", logTime = today };

            // Only one day-end row per day is accepted, so repeating the same model returns false.
            Assert.True(manager.InsertEndOfDay(day));
            Assert.False(manager.InsertEndOfDay(day));
            Assert.True(manager.IsEndofDay(today));
            // The check is per day, so tomorrow stays open.
            Assert.False(manager.IsEndofDay(today.AddDays(1)));

            // 有销售的最近一天（今天）已日结
            Assert.Equal("保存成功！", PosSaleBillManager.SaveBill(NewSaleBill(0)));
            object maxDate = null;
            // The lookup is given tomorrow and reports through maxDate that today, the latest day
            // with sales, is already closed.
            Assert.Equal(1, manager.GetLastDateIsOfDay(today.AddDays(1), ref maxDate));
            Assert.Equal(today.Date, Convert.ToDateTime(maxDate).Date);

            // Removes only the latest day-end row, so today reads as open again.
            Assert.Equal(1, manager.DeleteMaxDayBanalces());
            Assert.False(manager.IsEndofDay(today));
        }

        [Fact]
        public void Login_AgainstPosLoginUser()
        {
            // A string of zeros with a single '1' at index 2632; the test that follows gives a
            // user an all-zero string of the same kind.
            string lim = new string('0', 2632) + "1" + new string('0', 10);
            Exec("INSERT INTO PosLoginUser(EID,FullName,UserCode,EtypeID,Lim,PassWord) VALUES(1,'张三','001','E1',@p0,@p1)", lim, AppUtil.GetMd5("123"));
            Dictionary<string, string> result = null;
            // Login reports through this callback, and each call overwrites result, so each
            // assertion reads the latest attempt.
            LoginUserManager.LoginedMethod done = user => result = user;

            // The three attempts cover an unknown user code, a wrong password against the stored
            // MD5 hash, and a correct login.
            LoginUserManager.Login(null, "999", "123", "db", done);
            Assert.Equal("请输入正确的用户名", result["LoginMsg"]);

            LoginUserManager.Login(null, "001", "124", "db", done);
            Assert.Equal("密码错误，请重新输入密码！", result["LoginMsg"]);

            LoginUserManager.Login(null, "001", "123", "db", done);
            Assert.Equal("登录成功！", result["LoginMsg"]);
            Assert.Equal("张三", result["FullName"]);
            Assert.Equal("1", result["Eid"]);
        }

        [Fact]
        public void Login_WithoutRight_RefusedWhileAnotherCashierHoldsABill()
        {
            string lim = new string('0', 2700);
            Exec("INSERT INTO PosLoginUser(EID,FullName,UserCode,EtypeID,Lim,PassWord) VALUES(2,'李四','002','E2',@p0,@p1)", lim, AppUtil.GetMd5("abc"));
            // The held bill belongs to employee 1, so user 2, whose Lim string is all zeros, is
            // refused while it remains.
            Assert.Equal("保存成功！", PosSaleBillManager.SaveBill(NewSaleBill(1)));
            Dictionary<string, string> result = null;

            LoginUserManager.Login(null, "002", "abc", "db", user => result = user);
            Assert.Equal("系统中存在有挂单，不能登录！", result["LoginMsg"]);
        }

        [Fact]
        public void SqlGenerator_AddsAMissingColumnOnceNotTwice()
        {
            // Removing a column and recreating BillCode_Seed with only two columns leaves gaps for
            // the generator to find.
            Exec("ALTER TABLE PromoRule_Detail_PromotConfig DROP COLUMN InDatesNum");
            Exec("DROP TABLE BillCode_Seed");
            Exec("CREATE TABLE BillCode_Seed(FlowDate VARCHAR(100), Seed INT NOT NULL DEFAULT 1)");

            string first = new SQLGenerator.GenerateSql().GetSqlFromDLL("1.0", "0.8", "POS").ToString();
            Assert.Contains("InDatesNum", first);
            Assert.Contains("FlowNoLen", first);
            // Applying the first script must close every gap, which the second run proves by
            // naming neither column.
            Assert.True(PosLiveUpdateManager.UpdateSql(first));

            string second = new SQLGenerator.GenerateSql().GetSqlFromDLL("1.0", "0.8", "POS").ToString();
            Assert.DoesNotContain("InDatesNum", second);
            Assert.DoesNotContain("FlowNoLen", second);
            Assert.True(PosLiveUpdateManager.UpdateSql(second));

            // With the same version arguments, the Master target yields no SQL against this
            // database.
            Assert.Equal(string.Empty, new SQLGenerator.GenerateSql().GetSqlFromDLL("1.0", "0.8", "Master").ToString().Trim());
        }

        [Fact]
        public void DownloadSync_ReplacesOrUpsertsRows_AndCreatesMissingTable()
        {
            DataTable goods = new DataTable();
            goods.Columns.Add("pid", typeof(int));
            goods.Columns.Add("usercode", typeof(string));
            goods.Columns.Add("fullname", typeof(string));
            goods.Columns.Add("servercolumn", typeof(string));
            goods.Rows.Add(11, "1001", "可乐330ml", "x");
            goods.Rows.Add(13, "1003", "矿泉水", "y");

            // 没有 SyncFields：整表替换，只写本地有的列
            SyncModelManager.SysncPosData(new SyncModel { Dt = goods, TableName = "Ptype" });
            Assert.Equal(2L, Convert.ToInt64(Scalar("SELECT count(1) FROM Ptype")));
            Assert.Equal("可乐330ml", Scalar("SELECT fullname FROM Ptype WHERE pid=11"));

            // 有 SyncFields/SyncWhereFields：按 pid 先删后插
            goods.Rows.Clear();
            goods.Rows.Add(13, "1003", "矿泉水550ml", "z");
            // The incoming pid 13 row replaces only its existing row, so the count stays at 2.
            SyncModelManager.SysncPosData(new SyncModel
            {
                Dt = goods,
                TableName = "Ptype",
                SyncFields = new Dictionary<object, object> { { "pid", "pid" }, { "usercode", "usercode" }, { "fullname", "fullname" } },
                SyncWhereFields = new Dictionary<object, object> { { "pid", "pid" } }
            });
            Assert.Equal(2L, Convert.ToInt64(Scalar("SELECT count(1) FROM Ptype")));
            Assert.Equal("矿泉水550ml", Scalar("SELECT fullname FROM Ptype WHERE pid=13"));

            // The table does not exist locally, so it is created from the DataTable columns,
            // servercolumn included.
            SyncModelManager.SysncPosData(new SyncModel { Dt = goods, TableName = "ServerOnlyTable" });
            Assert.Equal("z", Scalar("SELECT servercolumn FROM ServerOnlyTable"));
        }

        [Fact]
        public void Factory_ResolvesEveryInterfaceTheManagersUse()
        {
            Type[] interfaces =
            {
                typeof(IBuyOverDiscountShowService), typeof(IBuyOverHandselGifShowService), typeof(IBuyOverMinusTotalShowService),
                typeof(IClearPosService), typeof(ICommonUtilsService), typeof(IDayBanalces), typeof(IElectronicScaleSendService),
                typeof(IEmployee), typeof(IEnoughBindGoodsService), typeof(IEnoughDiscountShowService), typeof(IEnoughGiftShowService),
                typeof(IEnoughMinusTotalShowService), typeof(IEnoughSpecialPriceShowService), typeof(IGoodsNearOutDateDiscountShowService),
                typeof(ILoginService), typeof(IMultAccountPayService), typeof(IPayConfigInfoService), typeof(IPosBillUpLoadService),
                typeof(IPosCashDetailService), typeof(IPosCashFlowService), typeof(IPosComSysdataService), typeof(IPosConfigInfo),
                typeof(IPosFlowNoConfigService), typeof(IPosLiveUpdateService), typeof(IPosMonthEndConfigService), typeof(IPosMulAccount),
                typeof(IPosSaleBillService), typeof(IPriceRule), typeof(IPromoService), typeof(IProxyConfigService), typeof(IPtypeService),
                typeof(IPtypeShortCutService), typeof(ISyncModelService), typeof(ISysdataService), typeof(ITranQueryService),
                typeof(IVipCardRechargeRecordService)
            };
            foreach (Type type in interfaces)
            {
                // ChooseFactory is static on the closed generic type, so it is built per interface
                // through reflection and called with no instance.
                Type factory = typeof(AbstractDALFactory<>).MakeGenericType(type);
                // Only the overload without parameters is selected, so each interface must resolve
                // to an implementation on its own.
                object dal = factory.GetMethod("ChooseFactory", Type.EmptyTypes).Invoke(null, null);
                Assert.True(type.IsInstanceOfType(dal), type.Name);
            }
            // IPosZTInfo resolves only when the implementation name is passed in.
            Assert.IsAssignableFrom<IPosZTInfo>(AbstractDALFactory<IPosZTInfo>.ChooseFactory("PosZTInfo_SqlLite"));
            // 不存在的实现类报错，而不是返回 null
            TargetInvocationException missing = Assert.Throws<TargetInvocationException>(() =>
                typeof(AbstractDALFactory<IPosZTInfo>).GetMethod("ChooseFactory", Type.EmptyTypes).Invoke(null, null));
            Assert.IsType<TypeLoadException>(missing.InnerException);
        }
    }
}
