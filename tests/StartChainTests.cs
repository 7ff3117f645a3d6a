/*
 * Walks a cash register from a fresh program directory to the sale screen: server binding, version
 * checks, data download, online and offline login, and opening and leaving the sale screen. The
 * constructor builds a temp program directory with its own databases, starts a PosServer on a free
 * local port, and starts a timer that records and closes message boxes and announcement windows
 * into dialogs; Dispose stops these and restores the shared statics captured at construction. Bind
 * and SeedTill prepare the binding and local till data most tests need. LogIn and LogInToRetail
 * drive the Login form by reflection and pump messages until the asynchronous result arrives or
 * the modal sale screen has closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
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
using Calmebex.PosUI.UIHelper;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Calmebex.Tests
{
    /// <summary>
    /// 收银机从新的程序目录启动到开单界面——绑定服务器、版本检查、资料下载、登录（联机/单机）、打开开单界面。
    /// 每个测试在临时程序目录中由 Script\*.sql 新建数据库，替身服务器 PosServer 在空闲的本机端口上运行。
    /// </summary>
    [Collection("DalTests")]
    public class StartChainTests : IDisposable
    {
        /// <summary>
        /// Server database name that Bind saves and the binding test expects to read back.
        /// </summary>
        private const string Db = "CalmebexDemo";
        private readonly string programDir;
        private readonly string originalBase;
        private readonly PosServer server;
        /// <summary>
        /// Shared statics captured at construction and written back in Dispose, because tests
        /// change them.
        /// </summary>
        private readonly NetWorkStatus oldStatus = NetWork.SystemNetWorkStatus;
        private readonly RetailState oldState = RetailVar.RetailCurrState;
        private readonly List<string> dialogs = new List<string>();
        /// <summary>
        /// Runs for the whole test so dialogs never block; it is disposed first in Dispose.
        /// </summary>
        private readonly Timer closer;

        public StartChainTests()
        {
            originalBase = AppDomain.CurrentDomain.BaseDirectory;
            // Loads the program's assemblies by name before the program directory is switched away
            // from the base directory.
            foreach (string name in new[] { "Calmebex.PosModel", "Calmebex.AppUtils", "ZalneVio", "Calmebex.PosDAL", "Calmebex.PosBLL", "Calmebex.Peripheral", "Calmebex.PosDataDown", "GarveTo", "ThirdPartyStubs", "Pos", "LitJson", "Newtonsoft.Json", "Mono.Data.Sqlite", "PosServer" })
                Assembly.Load(name);
            // A unique temp folder per test, holding a copy of the Script *.sql files used to
            // create the databases.
            programDir = Path.Combine(Path.GetTempPath(), "startchain-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(programDir, "Script"));
            foreach (string file in Directory.GetFiles(Path.Combine(originalBase, "Script"), "*.sql"))
                File.Copy(file, Path.Combine(programDir, "Script", Path.GetFileName(file)));
            // The program directory is pointed at the temp folder and caches are cleared before
            // the databases are created, so the new databases go there and not into the test
            // host's folder.
            TestEnv.SetProgramDir(programDir + Path.DirectorySeparatorChar);
            TestEnv.Reset(programDir);
            ResetCaches();
            DBInitializer.EnsureDatabases();
            PosLiveUpdateManager.InitPosVerNum();

            int port = TestEnv.FreePort();
            // The server keeps its own data under the program directory and listens on a port that
            // was free at that moment.
            server = PosServer.Start(port, Path.Combine(programDir, "server"));
            closer = CloseDialogs();
        }

        public void Dispose()
        {
            // Undoes the constructor: dialog closer, server, logged-in user, sale state, network
            // status, caches and program directory; deleting the folder ignores IOException so a
            // locked file doesn't fail the test.
            closer.Dispose();
            server.Stop();
            UserInfo.Clear();
            RetailVar.SetRetailCurrState(oldState);
            NetWork.SystemNetWorkStatus = oldStatus;
            ResetCaches();
            TestEnv.SetProgramDir(originalBase);
            try { Directory.Delete(programDir, true); } catch (IOException) { }
        }

        private static void ResetCaches()
        {
            TestEnv.ClearCaches();
            // CurrentLedger is cleared along with the other caches so a ledger from an earlier
            // test isn't reused.
            MasterFormManager.CurrentLedger = null;
        }

        private static DataTable Exec(string sql, params object[] values)
        {
            return ExecOn(Settings.DbConnectionString, sql, values);
        }

        private static DataTable ExecOn(string connection, string sql, params object[] values)
        {
            using (DBHelper db = new DBHelper(connection))
            {
                // Values bind by position as @p0, @p1 and so on, so the SQL must use those names.
                for (int i = 0; i < values.Length; i++)
                    db.AddParameter("@p" + i, values[i]);
                return db.ExecuteSQL(sql);
            }
        }

        private static int Count(string table)
        {
            // The table name is concatenated into the SQL; callers pass only fixed names.
            return Convert.ToInt32(Exec("SELECT count(*) FROM " + table).Rows[0][0]);
        }

        private static T Field<T>(object form, string name)
        {
            // Only non-public instance fields are searched; a wrong name makes GetField return
            // null and the call throw NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Call(object form, string method, params object[] args)
        {
            // Event handlers get their sender and EventArgs through args.
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>
        /// 程序弹出的提示框（ExtMessageBox）、公告窗口由定时器关闭并记下内容，避免模态窗口挂住测试
        /// </summary>
        private Timer CloseDialogs()
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // Every 200 ms each visible message box or announcement window is recorded as its
                // title followed by each direct child control's text, then closed; OpenForms is
                // copied first because closing changes it during enumeration.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!open.Visible || !(open is Calmebex.MessageBoxForm.ExtMessageForm || open is ShowGongGao))
                        continue;
                    dialogs.Add(string.Join(" ", new[] { open.Text }.Concat(open.Controls.Cast<Control>().Select(c => c.Text))));
                    open.Close();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// 本机已绑定服务器（绑定信息按程序的方式保存在 masterForm，服务器记下本机网卡地址）
        /// </summary>
        private void Bind()
        {
            // Saves a binding to the server's URL with branch 01, warehouse KID 1 and till 1;
            // SavePosZTInfo must report success.
            Assert.True(CommonUtils.SavePosZTInfo(new PosZTInfoModel { WebServiceUrl = server.Url, ServerDbName = Db, ServerZTName = "演示商贸公司", BranchCode = "01", KID = 1, PosId = 1 }));
            // The server records this machine's MAC on till 1 so the binding is seen as this
            // machine's.
            server.Data.Exec("update PosTill set macaddr=@p0 where posid=1", ComputerInfo.GetMacAddress());
        }

        /// <summary>
        /// 开单界面需要的本机资料：POS机配置、当天的钱箱、收银员 001/123
        /// </summary>
        private static void SeedTill()
        {
            Exec(@"INSERT INTO PosConfigInfo(ID,UserCode,FullName,KUserCode,KFullName,SID,BID,KID,CashID,BankCardID,VIPMoneyID,PassType)
                   VALUES(1,'001','一号机','01','总仓',1,1,1,1,2,9,0)");
            // The cash row is dated today in yyyy-MM-dd form.
            Exec("INSERT INTO PosCashFlow(FlowDate,CashTotal) VALUES(@p0,0)", DateTime.Now.ToString("yyyy-MM-dd"));
            // Parameters bind as @p0 = MD5 of 123 for PassWord and @p1 = the 3000-character Lim,
            // by the names used in the SQL, not the column order.
            Exec("INSERT INTO PosLoginUser(EID,FullName,UserCode,EtypeID,Lim,PassWord,MaxPre) VALUES(1,'管理员','001','00001',@p1,@p0,0)", AppUtil.GetMd5("123"), new string('1', 3000));
        }

        /// <summary>
        /// 在登录窗口输入收银员和密码并登录，等到有结果（联机时经服务器异步返回）
        /// </summary>
        private static string LogIn(Login login, string userCode, string password)
        {
            Field<TextBox>(login, "txtUserCode").Text = userCode;
            Field<TextBox>(login, "txtPassWord").Text = password;
            // The handler is invoked directly; Pump waits until btnLogin is enabled again, and
            // lblMessage then holds the outcome.
            Call(login, "btnLogin_Click", login, EventArgs.Empty);
            TestEnv.Pump(() => Field<Button>(login, "btnLogin").Enabled, "登录没有返回");
            return Field<Label>(login, "lblMessage").Text;
        }

        /// <summary>
        /// 登录成功后开单界面模态打开；onShown 在它显示出来后执行（须关闭它），返回时登录窗口已处理完关闭
        /// </summary>
        private static void LogInToRetail(Login login, string userCode, string password, Action<RetailForm> onShown)
        {
            bool closed = false;
            // Polls every 200 ms for a visible RetailForm; the timer stops before onShown so it
            // runs only once, and FormClosed sets closed.
            Timer driver = new Timer { Interval = 200 };
            driver.Tick += delegate
            {
                RetailForm retail = Application.OpenForms.OfType<RetailForm>().FirstOrDefault(f => f.Visible);
                if (retail == null) return;
                driver.Stop();
                retail.FormClosed += delegate { closed = true; };
                onShown(retail);
            };
            driver.Start();
            Field<TextBox>(login, "txtUserCode").Text = userCode;
            Field<TextBox>(login, "txtPassWord").Text = password;
            // The driver timer keeps ticking while the sale screen is shown modally, which is how
            // onShown runs; Pump then waits for the close and fails with the login message if the
            // sale screen never appeared.
            Call(login, "btnLogin_Click", login, EventArgs.Empty);
            TestEnv.Pump(() => closed, "开单界面没有打开或没有关闭：" + Field<Label>(login, "lblMessage").Text);
            driver.Dispose();
        }

        [Fact]
        public void BindingInWebServiceConfigSavesServerAccountSetWarehouseAndTillToMasterForm()
        {
            // True before binding because nothing has been saved yet; false at the end once the
            // binding is stored.
            Assert.True(CommonUtils.CheckFisrtTime());
            DialogResult result;
            using (WebServiceConfig config = new WebServiceConfig())
            {
                // step 0 types the URL and loads the account sets; step 1 waits until the till
                // combo fills, checks the chosen set and warehouse and presses OK; from step 2
                // each tick counts up, and at 30 (28 ticks, about 5.6 seconds) the form is closed
                // so a stuck dialog returns instead of hanging.
                int step = 0;
                Timer driver = new Timer { Interval = 200 };
                driver.Tick += delegate
                {
                    if (step == 0)
                    {
                        // 输入服务器地址后按 F2：取账套，选中账套后依次取仓库和POS机
                        step = 1;
                        Field<TextBox>(config, "webservice").Text = server.Url;
                        Call(config, "GetDataSource", "ZTInfo");
                    }
                    else if (step == 1 && Field<ComboBox>(config, "poscode").Items.Count > 0)
                    {
                        step = 2;
                        Assert.Equal("演示商贸公司", Field<ComboBox>(config, "ZTcode").Text);
                        Assert.Equal("01", Field<ComboBox>(config, "kusercode").Text);
                        Call(config, "btnOk_Click", config, EventArgs.Empty);
                    }
                    else if (step < 30 && ++step == 30)
                    {
                        config.Close();
                    }
                };
                driver.Start();
                result = config.ShowDialog();
                driver.Dispose();
            }
            // A non-OK result prints the captured dialogs.
            Assert.True(result == DialogResult.OK, string.Join(" | ", dialogs));
            Assert.Contains(dialogs, d => d.Contains("保存配置成功！"));
            // The saved binding is read from the active ledger row in the master database.
            DataRow ledger = ExecOn(Settings.MasterConnectionString, "SELECT * FROM PosZTInfo WHERE IsUseing=1").Rows[0];
            Assert.Equal(server.Url, ledger["WebServiceUrl"].ToString());
            Assert.Equal(Db, ledger["ServerDbName"].ToString());
            Assert.Equal("01", ledger["BranchCode"].ToString());
            Assert.Equal(1, Convert.ToInt32(ledger["KID"]));
            Assert.Equal(1, Convert.ToInt32(ledger["PosId"]));
            Assert.False(CommonUtils.CheckFisrtTime());
            // Binding also writes this machine's MAC to till 1 on the server.
            Assert.Equal(ComputerInfo.GetMacAddress(), server.Data.Scalar("select macaddr from PosTill where posid=1").ToString());
        }

        [Fact]
        public void UpdateCheckFindsNothingPendingUntilTheServerHasANewerVersion()
        {
            Bind();
            bool localNewer = false;
            // Right after binding the versions match, so neither check reports an update and
            // localNewer stays false.
            Assert.False(LiveUpdateHelper.CheckUpdate());
            Assert.False(LiveUpdateHelper.CheckLiveUpdate(ref localNewer));
            Assert.False(localNewer);

            // Either a higher PosVersionSuffix (0.9) or, with the suffix back at 0.8, a posvernum
            // of 2 makes CheckUpdate report an update.
            server.Data.Exec("update Setting set value='0.9' where name='PosVersionSuffix'");
            Assert.True(LiveUpdateHelper.CheckUpdate());
            server.Data.Exec("update Setting set value='0.8' where name='PosVersionSuffix'");
            server.Data.Exec("update Setting set value='2' where name='posvernum'");
            Assert.True(LiveUpdateHelper.CheckUpdate());

            // 本机版本比服务器新：提示重新安装并退出
            server.Data.Exec("update Setting set value='0.9' where name='PosVersion'");
            Assert.False(LiveUpdateHelper.CheckLiveUpdate(ref localNewer));
            Assert.True(localNewer);
        }

        [Fact]
        public void DataDownloadFillsLocalTablesFromServer()
        {
            Bind();
            using (AcsyPosDataForm form = new AcsyPosDataForm(false, null))
            {
                // 自动下载：显示后开始，全部成功后自行关闭；一分钟还没关时由计时器关闭
                Timer guard = new Timer { Interval = 60000 };
                guard.Tick += delegate { guard.Stop(); form.Dispose(); };
                guard.Start();
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                guard.Stop();
            }
            // Each listed table must hold at least one row after the download.
            foreach (string table in new[] { "Ptype", "PType_Units_Ext", "PType_EntryCode", "PType_Price", "PriceRule", "PromoRule", "PosLoginUser", "PosSaleEmployee", "Ac_Items", "PosPayStyle", "ElectronicScaleInterfaceConfig" })
                Assert.True(Count(table) > 0, table + " 没有下载到资料");
            // 分支机构物价每个商品每个单位一行，一行不少
            Assert.Equal(Convert.ToInt32(server.Data.Scalar("select count(*) from Ptype_STypePrice")), Count("Ptype_STypePrice"));
            // The till config downloads as ID 1, and DownData.ini is written in the program's data
            // folder.
            Assert.Equal(1, Convert.ToInt32(Exec("SELECT ID FROM PosConfigInfo").Rows[0][0]));
            Assert.True(File.Exists(Path.Combine(programDir, "data", "DownData.ini")));
        }

        [Fact]
        public void LoginOnlineAndOfflineRefusesUnknownCashierAndWrongPassword()
        {
            Bind();
            SeedTill();
            using (Login login = new Login(false))
            {
                // Reading Handle creates the window handle without showing the form.
                Assert.NotEqual(IntPtr.Zero, login.Handle);
                NetWork.SystemNetWorkStatus = NetWorkStatus.Online;
                // An unknown cashier gets different messages online and offline; a wrong password
                // gets the same message either way.
                Assert.Equal("用户不存在！", LogIn(login, "999", "123"));
                Assert.Equal("密码错误，请重新输入密码！", LogIn(login, "001", "456"));

                NetWork.SystemNetWorkStatus = NetWorkStatus.Offline;
                Assert.Equal("请输入正确的用户名", LogIn(login, "009", "123"));
                Assert.Equal("密码错误，请重新输入密码！", LogIn(login, "001", "456"));
                // No cashier remains logged in after the failed attempts.
                Assert.Equal(0, UserInfo.EID);

                // 单机按本机下载的收银员登录成功，进入开单界面
                string cashier = null;
                LogInToRetail(login, "001", "123", retail =>
                {
                    cashier = Field<Label>(retail, "lblCashier").Text;
                    // The sale screen closes in the ReLogin state, which the last test shows
                    // returns to a visible login window.
                    RetailVar.SetRetailCurrState(RetailState.ReLogin);
                    retail.Close();
                });
                Assert.Equal("管理员", cashier);
            }
        }

        [Fact]
        public void SingleDiscountKeepsToTheLoggedInCashiersDownloadedMinimum()
        {
            Bind();
            SeedTill();
            // Cashier 002 has SaleMinValue 0.8; 001, from SeedTill, has none set.
            Exec("INSERT INTO PosLoginUser(EID,FullName,UserCode,EtypeID,Lim,PassWord,SaleMinValue) VALUES(2,'张丽','002','00002',@p1,@p0,0.8)", AppUtil.GetMd5("123"), new string('1', 3000));
            // Product 6901001, sold by the bottle as its default unit at 3.5.
            Exec("INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted) VALUES(11,'1001','可乐','可乐','6901001',0)");
            Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(11,1,'瓶',1,1,0)");
            Exec("INSERT INTO PType_Price(pid,retailprice) VALUES(11,3.5)");
            NetWork.SystemNetWorkStatus = NetWorkStatus.Offline;
            List<string> seen = new List<string>();
            using (Login login = new Login(false))
            {
                // Each array is a cashier code followed by the discount rates to try on the
                // scanned line.
                foreach (string[] cashier in new[] { new[] { "001", "70" }, new[] { "002", "70", "90" } })
                    LogInToRetail(login, cashier[0], "123", retail =>
                    {
                        RetailHotKey hotKey = Field<RetailHotKey>(retail, "hotKey");
                        TextBox input = Field<TextBox>(retail, "txbInput");
                        KeyDownField discountKey = RetailHotKey.ArryKey["btnSingleDiscount"].KeysDown;
                        input.Text = "6901001";
                        hotKey.KeyDown(retail, new KeyEventArgs(Keys.Return));
                        foreach (string rate in cashier.Skip(1))
                        {
                            // Presses the single-discount key taken from the bindings, types the
                            // rate and presses Return; the line's discount and the tip are then
                            // recorded.
                            hotKey.KeyDown(retail, new KeyEventArgs((Keys)discountKey.Modifier | discountKey.KeyCode));
                            input.Text = rate;
                            hotKey.KeyDown(retail, new KeyEventArgs(Keys.Return));
                            seen.Add(string.Format("{0} {1}: {2:0.##} {3}", cashier[0], rate, Convert.ToDecimal(Field<DataGridView>(retail, "dgvMain").Rows[0].Cells["discount"].Value), Field<Label>(retail, "lblTip").Text));
                        }
                        RetailVar.SetRetailCurrState(RetailState.ReLogin);
                        retail.Close();
                    });
            }
            // 70 is accepted for 001 as 0.7; for 002, 70 falls below 0.8, so the discount stays 1
            // with the refusal tip, while 90 gives 0.9.
            Assert.StartsWith("001 70: 0.7", seen[0]);
            Assert.Equal("002 70: 1 更改价格后，折扣小于了您的最小折扣值，不能更改！请确认后再试！", seen[1]);
            Assert.StartsWith("002 90: 0.9", seen[2]);
        }

        [Fact]
        public void OnlineLoginOpensFullScreenSaleScreenAndReLoginReturnsToLogin()
        {
            Bind();
            SeedTill();
            NetWork.SystemNetWorkStatus = NetWorkStatus.Online;
            using (Login login = new Login(false))
            {
                login.Show();
                System.Drawing.Rectangle bounds = System.Drawing.Rectangle.Empty;
                string cashier = null, till = null, user = null;
                bool cashierFits = false, loginHidden = false;
                int headerColumn = -1;
                LogInToRetail(login, "001", "123", retail =>
                {
                    bounds = retail.Bounds;
                    Label cashierLabel = Field<Label>(retail, "lblCashier");
                    cashier = cashierLabel.Text;
                    // True when the label is at least as wide as its text needs.
                    cashierFits = cashierLabel.Width >= cashierLabel.PreferredWidth;
                    till = Field<Label>(retail, "lblPOSCode").Text;
                    // Column of the POS panel inside the top layout panel.
                    headerColumn = Field<TableLayoutPanel>(retail, "tbPannelTop").GetPositionFromControl(Field<TableLayoutPanel>(retail, "tableLayoutPanelPos1")).Column;
                    loginHidden = !login.Visible;
                    user = UserInfo.UserCode;
                    // 系统日期改变时（SystemEvents.TimeChanged）开单界面以重新登录状态关闭
                    RetailVar.SetRetailCurrState(RetailState.ReLogin);
                    retail.Close();
                });
                // While the sale screen was open it covered the whole primary screen and the login
                // window was hidden; after the ReLogin close the login window is visible again and
                // EID is back to 0.
                Assert.Equal(Screen.PrimaryScreen.Bounds, bounds);
                Assert.Equal("管理员", cashier);
                Assert.True(cashierFits, "收银员姓名显示不全");
                Assert.Equal("001", till);
                Assert.Equal(1, headerColumn);
                Assert.True(loginHidden);
                Assert.Equal("001", user);
                Assert.True(login.Visible);
                Assert.Equal(0, UserInfo.EID);
            }
        }
    }
}
