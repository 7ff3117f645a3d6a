using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.CarpaServer;
using Calmebex.DBUtility;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosDAL;
using Calmebex.PosModel;
using Calmebex.PosUI;
using Calmebex.PosUI.Vip;
using Xunit;

namespace Calmebex.Tests
{
    /// <summary>
    /// 011 启动与设置部分（U1）：登录拒绝、数据下载、出入款、会员读写卡、拼音码。
    /// 每个测试在临时程序目录中由 Script\*.sql 新建数据库，经程序自己的窗体和类运行。
    /// </summary>
    [Collection("DalTests")]
    public class UiStartTests : IDisposable
    {
        private readonly string programDir;
        private readonly string originalBase;

        public UiStartTests()
        {
            originalBase = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string name in new[] { "Calmebex.PosModel", "Calmebex.AppUtils", "ZalneVio", "Calmebex.PosDAL", "Calmebex.PosBLL", "Calmebex.Peripheral", "Calmebex.PosDataDown", "GarveTo", "ThirdPartyStubs", "Pos", "LitJson", "Newtonsoft.Json", "Mono.Data.Sqlite", "PosServer" })
                Assembly.Load(name);
            programDir = Path.Combine(Path.GetTempPath(), "uistart-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(programDir, "Script"));
            foreach (string file in Directory.GetFiles(Path.Combine(originalBase, "Script"), "*.sql"))
                File.Copy(file, Path.Combine(programDir, "Script", Path.GetFileName(file)));
            SetProgramDir(programDir + Path.DirectorySeparatorChar);
            ResetCaches();
            DBInitializer.EnsureDatabases();
        }

        public void Dispose()
        {
            ResetCaches();
            NetWork.SystemNetWorkStatus = NetWorkStatus.Online;
            SetProgramDir(originalBase);
            try { Directory.Delete(programDir, true); } catch (IOException) { }
        }

        private static void SetProgramDir(string dir)
        {
            PropertyInfo setupProperty = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance);
            AppDomainSetup setup = setupProperty != null
                ? (AppDomainSetup)setupProperty.GetValue(AppDomain.CurrentDomain, null)
                : AppDomain.CurrentDomain.SetupInformation;
            setup.ApplicationBase = dir;
        }

        private static void ResetCaches()
        {
            new CacheUtils<int>(() => 0, "UiStartTests").InvalidateAllCache();
            CacheList.InvalidateAllCache();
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

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        [Fact]
        public void OfflineLoginRefusesUnknownCashierAndWrongPassword()
        {
            Exec("INSERT INTO PosLoginUser(EID,FullName,UserCode,EtypeID,Lim,PassWord,MaxPre) VALUES(2,'张丽','002','00002','',@p0,0)", AppUtil.GetMd5("123"));
            NetWork.SystemNetWorkStatus = NetWorkStatus.Offline;
            using (Login login = new Login(false))
            {
                Field<TextBox>(login, "txtUserCode").Text = "009";
                Field<TextBox>(login, "txtPassWord").Text = "123";
                Click(login, "btnLogin_Click");
                Assert.Equal("请输入正确的用户名", Field<Label>(login, "lblMessage").Text);

                Field<TextBox>(login, "txtUserCode").Text = "002";
                Field<TextBox>(login, "txtPassWord").Text = "456";
                Click(login, "btnLogin_Click");
                Assert.Equal("密码错误，请重新输入密码！", Field<Label>(login, "lblMessage").Text);
                Assert.Equal(0, UserInfo.EID);
            }
        }

        [Fact]
        public void DataDownloadFillsLocalTablesFromServer()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string dataDir = Path.Combine(programDir, "server");
            PosServer server = PosServer.Start(port, dataDir);
            try
            {
                MasterFormManager.CurrentLedger = new PosZTInfoModel { WebServiceUrl = server.Url, ServerDbName = "CalmebexDemo", PosId = 1, KID = 1, BranchCode = "01" };
                using (AcsyPosDataForm form = new AcsyPosDataForm(false, null))
                {
                    // 自动下载：显示后开始，全部成功后自行关闭；一分钟还没关时由计时器关闭
                    System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 60000 };
                    guard.Tick += delegate { guard.Stop(); form.Dispose(); };
                    guard.Start();
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    guard.Stop();
                }
                Assert.True(Convert.ToInt32(Exec("SELECT count(*) FROM Ptype").Rows[0][0]) > 0);
                Assert.True(Convert.ToInt32(Exec("SELECT count(*) FROM PosLoginUser").Rows[0][0]) > 0);
                Assert.Equal(1, Convert.ToInt32(Exec("SELECT ID FROM PosConfigInfo").Rows[0][0]));
                Assert.True(File.Exists(Path.Combine(programDir, "data", "DownData.ini")));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void CashOutIsSavedAndPrintedAndTakenFromTheDrawer()
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            Exec("INSERT INTO PosCashFlow(FlowDate,CashTotal) VALUES(@p0,100)", today);
            using (InOrOutMoneyForm form = new InOrOutMoneyForm())
            {
                form.gridDataSource.Add(new ArrayList { "002", "张丽", "出款", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "P01", "一号机", 30m });
                Click(form, "btnOk_Click");
                Assert.True(form.isOk);
            }
            Assert.Equal(70m, PosCashFlowManager.GetCurrentPosCash().CashTotal);
            DataTable detail = Exec("SELECT Type, CAST(Total AS REAL) AS Total FROM PosCashDetail");
            Assert.Equal(1, Convert.ToInt32(detail.Rows[0]["Type"]));
            Assert.Equal(-30m, Convert.ToDecimal(detail.Rows[0]["Total"]));
            string printed = File.ReadAllText(Path.Combine(programDir, "PosDevices.txt"));
            Assert.Contains("POS出入款打印配置文件", printed);
            Assert.Contains("钱箱", printed);
        }

        [Fact]
        public void VipCardWrittenByTheReaderIsReadBack()
        {
            AutoVipHelper helper = new AutoVipHelper();
            string message;
            Assert.False(helper.DoWriteCard("1001", out message));
            Assert.Equal("未设置读卡器，请先在【读卡器设置】中设置！", message);

            Assert.True(CommonUtils.SaveVipCardConfigInfo(new VipCardConfigModel { ReadCardType = "RF330", Port = 1, Baud = 9600, Beep = 0 }));
            File.WriteAllText(Path.Combine(programDir, "GarveToCard.txt"), "");
            Assert.True(helper.DoWriteCard("1001", out message), message);

            string read = null;
            ManualResetEvent done = new ManualResetEvent(false);
            helper.OnVipReaded += value => { read = value; done.Set(); };
            helper.Init();
            Assert.True(done.WaitOne(5000));
            helper.Dispose();
            Assert.Equal("1001", read);
        }

        [Fact]
        public void PinyinCodeTakesInitialsOfChineseAndKeepsLettersAndDigits()
        {
            Assert.Equal("ZL", PyCodeUtils.GetPinyinCode("张丽", false, 0));
            Assert.Equal("nfsq550ml", PyCodeUtils.GetPinyinCode("农夫山泉550ml", true, 0));
            Assert.Equal("KSF", PyCodeUtils.GetPinyinCode("康师傅冰红茶", false, 3));
        }
    }
}
