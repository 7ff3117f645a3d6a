/*
 * Drives the POS settings, admin-password, data-clearing, peripheral and scale screens through
 * their private controls and handlers, then checks what they saved: ini and data files, local
 * tables, hot-key bindings, scale readings and exported files. Each test reaches controls with
 * U.Member and handlers with Call, opens settings pages with Page, and starts a U.CloseDialogs
 * timer that records pop-up forms into dialogs so modal boxes never block the test thread. Tests
 * that change process-wide state (hot-key file, ini files, COM1, desktop links) restore or delete
 * it in finally blocks. Tests that need the server call StartServer first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.Peripheral;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI;
using Calmebex.PosUI.UIHelper;
using Xunit;
using U = Calmebex.Tests.UiSaleFormTests;

namespace Calmebex.Tests
{
    /// <summary>
    /// 系统设置各页、管理员密码、数据清除、外设设置、电子秤取重（各秤协议）与发送、Excel 导出、桌面快捷方式。
    /// 数据环境用 UiSaleFormTests 的临时程序目录；对话框由定时器关闭并记下内容
    /// </summary>
    [Collection("UiSaleForm")]
    public class SettingsAndDeviceTests : IDisposable
    {
        /// <summary>
        /// Owns the temporary program directory and database for one test; Dispose hands all
        /// cleanup to it.
        /// </summary>
        private readonly UiSaleFormTests env = new UiSaleFormTests();
        /// <summary>
        /// Text of every captured dialog, in order; tests assert with Single or Last, so an
        /// unexpected extra dialog fails them.
        /// </summary>
        private readonly List<string> dialogs = new List<string>();
        /// <summary>
        /// The time-sync helper type is fetched by name from the UI assembly, and its TimerStop,
        /// LoadConfigInfo and GetSystemTime are invoked by reflection, so renaming them only fails
        /// at run time.
        /// </summary>
        private static readonly Type SynTime = typeof(RetailForm).Assembly.GetType("Calmebex.PosUI.UIHelper.SynSystemTimeClass");
        /// <summary>
        /// Assigned only by StartServer; it stays null in tests that never call it.
        /// </summary>
        private Calmebex.CarpaServer.PosServer server;

        public void Dispose()
        {
            // Only env needs releasing here; statics changed by individual tests are put back in
            // their own finally blocks.
            env.Dispose();
        }

        private void StartServer()
        {
            server = env.StartServer();
            // Tests that call this run with the shared network status forced to Online.
            Calmebex.AppUtils.NetWork.SystemNetWorkStatus = NetWorkStatus.Online;
        }

        private static void Call(object target, string method)
        {
            // Invokes a handler by name with the target itself as sender and empty EventArgs, so
            // the method must take (object, EventArgs); a wrong name makes GetMethod return null
            // and the call throw NullReferenceException.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target, new object[] { target, EventArgs.Empty });
        }

        /// <summary>
        /// 打开系统设置并切到某页，返回该页
        /// </summary>
        private static T Page<T>(SystemConfigForm config, ConfigForm id) where T : Form
        {
            // The enum value is used directly as the list index, so ConfigForm order must match
            // the order of items in lstPages.
            U.Member<ListBox>(config, "lstPages").SelectedIndex = (int)id;
            // The page is then taken from the form's pages dictionary; a T that doesn't match the
            // page's type throws InvalidCastException.
            return (T)U.Member<Dictionary<ConfigForm, Form>>(config, "pages")[id];
        }

        [Fact]
        public void SystemConfig_NormalSynTimeHotKeyDataUpload_Saved()
        {
            // RetailHotKey.FileName and ArryKey are static, so they are saved here, pointed at the
            // temp directory and cleared, then put back in finally; nulling ArryKey drops bindings
            // left by earlier tests.
            string keyFile = RetailHotKey.FileName;
            RetailHotKey.FileName = Path.Combine(env.programDir, "keys");
            RetailHotKey.ArryKey = null;
            // Creates the data folder in which DataUpLoadConfig is asserted after saving.
            Directory.CreateDirectory(Path.Combine(env.programDir, "data"));
            try
            {
                using (SystemConfigForm config = new SystemConfigForm())
                using (System.Windows.Forms.Timer closer = U.CloseDialogs(config, dialogs, f => !f.TopLevel))
                {
                    config.Show();
                    // 时间同步：间隔天数只能 1-7，保存写 SynSystemTime.ini（kernel32 配置文件函数的替身库）
                    SynTimeConfig syn = Page<SynTimeConfig>(config, ConfigForm.SynTime);
                    U.Member<CheckBox>(syn, "chkIsUse").Checked = true;
                    U.Member<TextBox>(syn, "txtDay").Text = "8";
                    // 8 is one past the allowed range of 1 to 7, so SavePageData returns false and
                    // the range message appears; 2 and 3 below are the values that end up in the
                    // ini.
                    Assert.False(syn.SavePageData());
                    Assert.Equal("同步间隔天数必须是1到7！", U.Member<Control>(syn, "lblMessage").Text);
                    U.Member<TextBox>(syn, "txtDay").Text = "2";
                    U.Member<TextBox>(syn, "txtHour").Text = "3";
                    // 热键：已被别的功能占用的键不接受，空闲的键接受
                    HotKeySet hot = Page<HotKeySet>(config, ConfigForm.HotKey);
                    ZalneVio.Controls.ButtonHot qty = U.Member<ZalneVio.Controls.ButtonHot>(hot, "btnQty");
                    // F5 already belongs to another function, so btnQty refuses it and lblMsg
                    // names the clash; End is free and is accepted.
                    Assert.False(qty.SetHotKey(Keys.F5));
                    Assert.Contains("已被", U.Member<Control>(hot, "lblMsg").Text);
                    Assert.True(qty.SetHotKey(Keys.End));
                    // 数据上传：保存上传方式
                    Page<DataUploadConfig>(config, ConfigForm.DataUpload);
                    Page<NormalConfigForm>(config, ConfigForm.Normal);
                    // btnSave_Click saves the settings window as a whole; dialogs.Single below
                    // requires that it shows exactly one box, the success message.
                    Call(config, "btnSave_Click");
                    // Stops the time-sync helper's timer while the form still exists, so no sync
                    // timer is left running into later tests.
                    SynTime.GetMethod("TimerStop").Invoke(null, null);
                }
                Assert.Contains("保存成功！", dialogs.Single());
                object ini = SynTime.GetMethod("LoadConfigInfo", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                // LoadConfigInfo reads the ini back into an object whose public fields IsUse, Day
                // and Hour are joined; the checked box is stored as 1, giving 1|2|3.
                Assert.Equal("1|2|3", string.Join("|", new[] { "IsUse", "Day", "Hour" }.Select(f => ini.GetType().GetField(f).GetValue(ini))));
                Assert.True(File.Exists(Path.Combine(env.programDir, "data", "DataUpLoadConfig")));
                // 开单界面按新键
                Assert.Equal(Keys.End, RetailHotKey.ArryKey["btnQty"].KeysDown.KeyCode);
            }
            finally
            {
                // Restores the static hot-key state and deletes SynSystemTime.ini, which is
                // written under Application.StartupPath (the test host's folder), not under the
                // temp program directory.
                RetailHotKey.FileName = keyFile;
                RetailHotKey.ArryKey = null;
                string iniFile = Path.Combine(Application.StartupPath, "SynSystemTime.ini");
                if (File.Exists(iniFile)) File.Delete(iniFile);
            }
        }

        [Fact]
        public void HotKeySet_SavedPage_KeepsCtrlAltKeys()
        {
            string keyFile = RetailHotKey.FileName;
            RetailHotKey.FileName = Path.Combine(env.programDir, "keys");
            RetailHotKey.ArryKey = null;
            try
            {
                using (SystemConfigForm config = new SystemConfigForm())
                using (System.Windows.Forms.Timer closer = U.CloseDialogs(config, dialogs, f => !f.TopLevel))
                {
                    config.Show();
                    HotKeySet hot = Page<HotKeySet>(config, ConfigForm.HotKey);
                    // Alt+End is accepted for btnQty as a combination, and the page is saved to
                    // the temp keys file.
                    Assert.True(U.Member<ZalneVio.Controls.ButtonHot>(hot, "btnQty").SetHotKey(Keys.Alt | Keys.End));
                    Assert.True(hot.SavePageData());
                }
                // 保存后 Ctrl/Alt 键仍按组合键分发，单按字母或 F1 不会触发它们
                RetailHotKey hotKey = new RetailHotKey(null);
                // A fresh RetailHotKey built after the save dispatches by the saved bindings; each
                // registered handler appends its name to hit.
                List<string> hit = new List<string>();
                foreach (string name in new[] { "ShowHelp", "btnVipCentToMoney", "btnQueryTransaction", "btnQty" })
                    hotKey.RegisterHotKey(name, () => hit.Add(name));
                // Trace: F1 fires ShowHelp, bare Q and bare End fire nothing, Ctrl+Q fires
                // btnQueryTransaction, Alt+End fires btnQty, and btnVipCentToMoney never fires,
                // giving three names in that order.
                foreach (Keys key in new[] { Keys.F1, Keys.Q, Keys.End, Keys.Control | Keys.Q, Keys.Alt | Keys.End })
                    hotKey.KeyDown(null, new KeyEventArgs(key));
                Assert.Equal("ShowHelp|btnQueryTransaction|btnQty", string.Join("|", hit));
            }
            finally
            {
                RetailHotKey.FileName = keyFile;
                RetailHotKey.ArryKey = null;
            }
        }

        [Fact]
        public void SynTime_ServerTime_AndManualUploadRefused()
        {
            StartServer();
            // GetSystemTime asks the running server for its time; the server runs in the same
            // process on the same clock, so two minutes is a generous tolerance.
            DateTime serverTime = (DateTime)SynTime.GetMethod("GetSystemTime", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            Assert.True(Math.Abs((serverTime - DateTime.Now).TotalMinutes) < 2);
            // PassType changes in the local config table, and the cache is invalidated so the new
            // value is read instead of a cached copy.
            U.Exec("UPDATE PosConfigInfo SET PassType=1");
            Calmebex.AppUtils.CacheList.InvalidateAllCache();
            // Records this machine's MAC on till 1 so the server sees the till as bound to this
            // machine.
            server.Data.Exec("UPDATE PosTill SET macaddr=@p0 WHERE posid=1", Calmebex.AppUtils.ComputerInfo.GetMacAddress());
            using (SystemConfigForm config = new SystemConfigForm())
            using (System.Windows.Forms.Timer closer = U.CloseDialogs(config, dialogs, f =>
                   {
                       // The closer answers Yes only to the form whose controls ask whether to
                       // continue; returning false leaves other forms to the default handling of
                       // U.CloseDialogs.
                       if (!f.Controls.Cast<Control>().Any(c => c.Text.Contains("是否继续"))) return false;
                       f.DialogResult = DialogResult.Yes;
                       return true;
                   }))
            {
                config.Show();
                DataUploadConfig upload = Page<DataUploadConfig>(config, ConfigForm.DataUpload);
                // The upload button is shown, yet after the Yes answer the upload is refused, and
                // the refusal is the last recorded dialog.
                Assert.True(U.Member<Control>(upload, "btnUpload").Visible);
                Call(upload, "btnUpload_Click");
                Assert.Contains("无法上传数据", dialogs.Last());
            }
        }

        /// <summary>
        /// 释放绑定成功时程序结束（Application.Exit、Environment.Exit），测试只走不结束的两条：有未上传单据、服务器上该机绑定的不是本机
        /// </summary>
        [Fact]
        public void ReleaseBinding_RefusedWithUnsentBillsOrOtherMachine()
        {
            StartServer();
            // One bill row with no isupload value makes the first release attempt fail on unsent
            // data.
            U.Exec("INSERT INTO PosSaleBillIndex(PosBillNumberID,BillCode,BillTime,Draft) VALUES(1,'B1',@p0,0)", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // Till 1 on the server gets a MAC other than this machine's, so once the bills are
            // cleared the release fails on the binding check instead.
            server.Data.Exec("UPDATE PosTill SET macaddr='00:11:22:33:44:55' WHERE posid=1");
            using (SystemConfigForm config = new SystemConfigForm())
            using (System.Windows.Forms.Timer closer = U.CloseDialogs(config, dialogs, f =>
                   {
                       if (!f.TopLevel) return true;
                       if (!f.Controls.Cast<Control>().Any(c => c.Text.Contains("是否继续"))) return false;
                       f.DialogResult = DialogResult.Yes;
                       return true;
                   }))
            {
                config.Show();
                ReleaseMacBind page = Page<ReleaseMacBind>(config, ConfigForm.ReleaseMacBind);
                Control message = U.Member<Control>(page, "lblMessage");
                Call(page, "btnRelease_Click");
                Assert.Equal("还有1条资料未上传到服务器，不能释放绑定！", message.Text);
                // Marking every bill uploaded clears the first refusal, so the next click reaches
                // the MAC comparison.
                U.Exec("UPDATE PosSaleBillIndex SET isupload=1");
                Call(page, "btnRelease_Click");
                Assert.Equal("该POS机绑定的不是本机！", message.Text);
            }
            // Both refusals appear only in lblMessage; no dialog is expected from either.
            Assert.Empty(dialogs);
        }

        /// <summary>
        /// Each row types the same password into both boxes: five characters is too short, % is
        /// rejected, aabbcc1 breaks the consecutive-character rule, eleven characters exceeds ten,
        /// and aab1cd passes.
        /// </summary>
        [Theory]
        [InlineData("abc12", "密码位数不到六位！")]
        [InlineData("abc%123", "输入密码中不能包含 % 或 '！")]
        [InlineData("aabbcc1", "密码为连续字符！")]
        [InlineData("abcdefghijk", "密码长度不能大于10，请重新输入！")]
        [InlineData("aab1cd", "系统管理员密码修改成功！")]
        public void AdminPassword_Rules(string password, string message)
        {
            using (AdminPassWordForm form = new AdminPassWordForm())
            using (System.Windows.Forms.Timer closer = U.CloseDialogs(form, dialogs))
            {
                form.Show();
                U.Member<TextBox>(form, "txtNewPassword").Text = password;
                U.Member<TextBox>(form, "txtOKPassword").Text = password;
                Call(form, "btnSave_Click");
            }
            Assert.Contains(message, dialogs.Single());
            // Only after a success is the new password checked against the PosMaster operator.
            if (message.Contains("成功"))
                Assert.True(MasterFormManager.ValidatePassword(new Operator { FullName = "PosMaster", OldPassword = password }));
        }

        [Fact]
        public void DataClear_RemovesOldBills()
        {
            // One bill dated 40 days ago and one dated now; DataClear(30) leaves only the one
            // inside the last 30 days, so NEW is the single remaining row.
            U.Exec("INSERT INTO PosSaleBillIndex(PosBillNumberID,BillCode,BillTime,Draft) VALUES(1,'OLD',@p0,0)", DateTime.Now.AddDays(-40).ToString("yyyy-MM-dd HH:mm:ss"));
            U.Exec("INSERT INTO PosSaleBillIndex(PosBillNumberID,BillCode,BillTime,Draft) VALUES(2,'NEW',@p0,0)", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            Assert.True(MasterFormManager.DataClear(30));
            Assert.Equal("NEW", U.Exec("SELECT BillCode FROM PosSaleBillIndex").Rows.Cast<System.Data.DataRow>().Single()[0]);
        }

        [Fact]
        public void PosPeripheral_And_ElecScaleConfig()
        {
            string printed = null;
            // BillPrint is driven from the closer: the Test Print handler runs, the text it wrote
            // to PosDevices.txt is captured, and the form is closed.
            using (System.Windows.Forms.Timer closer = U.CloseDialogs(null, dialogs, f =>
                   {
                       if (!(f is BillPrint)) return false;
                       Call(f, "btnTestPrint_Click");
                       printed = File.ReadAllText(Path.Combine(env.programDir, "PosDevices.txt"));
                       f.Close();
                       return true;
                   }))
            {
                // printed is filled only if the BillPrint form appeared while this call ran, which
                // the assert after the block checks.
                new BillPrint().ShowPosCfg();
            }
            Assert.False(string.IsNullOrEmpty(printed));
            using (ElecScaleConfigForm form = new ElecScaleConfigForm())
            using (System.Windows.Forms.Timer closer = U.CloseDialogs(form, dialogs))
            {
                form.Show();
                // The combo index comes from the enum value, so the items must be listed in
                // ElecScaleType order.
                U.Member<ComboBox>(form, "cmbType").SelectedIndex = (int)ElecScaleType.DF;
                U.Member<TextBox>(form, "txtPort").Text = "2";
                U.Member<TextBox>(form, "txtBaud").Text = "4800";
                Call(form, "btnOk_Click");
            }
            ElecScaleConfigModel config = CommonUtils.GetElecScaleConfigInfo();
            // Type, port and baud read back as saved: DF as 3, port 2 and baud 4800.
            Assert.Equal("3 2 4800", string.Join(" ", config.ElecScaleType, config.ElecScalePort, config.ElecScaleBet));
        }

        [Fact]
        public void SaleScreen_GetWeight_FromScale()
        {
            // Switches on electronic weighing in Sysdata and drops cached settings so the sale
            // screen reads the new value.
            U.Exec("INSERT INTO Sysdata(SubName,SubValue) VALUES('userelectronweigh','1')");
            Calmebex.AppUtils.CacheList.InvalidateAllCache();
            // Aclas on port 0 reads its weight from a file named COM1 in the working directory,
            // which here holds 1.278.
            CommonUtils.SaveElecScaleConfigInfo(new ElecScaleConfigModel { ElecScaleType = (int)ElecScaleType.Aclas, ElecScalePort = 0, ElecScaleBet = 9600 });
            File.WriteAllText("COM1", "1.278\n");
            try
            {
                using (RetailForm form = new RetailForm())
                using (System.Windows.Forms.Timer closer = U.CloseDialogs(form, dialogs))
                {
                    TextBox input = U.Member<TextBox>(form, "txbInput");
                    DataGridView grid = U.Member<DataGridView>(form, "dgvMain");
                    RetailHotKey hotKey = U.Member<RetailHotKey>(form, "hotKey");
                    // The weigh key comes from the current bindings rather than a fixed key, and
                    // it is rebuilt as KeyCode plus modifiers.
                    KeyDownField key = RetailHotKey.ArryKey["btnGetWeight"].KeysDown;
                    KeyEventArgs weigh = new KeyEventArgs(key.KeyCode | (Keys)key.Modifier);
                    // 没有商品行时取重无效
                    hotKey.KeyDown(form, weigh);
                    Assert.Equal("当前状态下该【取重】功能键无效", U.Member<Control>(form, "lblTip").Text);
                    input.Text = "6901001";
                    // Scanning the code and pressing Return adds a line with quantity 1.
                    hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                    // 500 毫秒内再按一次不取重；之后再按，秤上的重量成为当前行的数量
                    hotKey.KeyDown(form, weigh);
                    Assert.Equal(1m, Convert.ToDecimal(grid.Rows[0].Cells["qty"].Value));
                    // Waits past the 500 ms window so the next press is accepted.
                    Thread.Sleep(600);
                    hotKey.KeyDown(form, weigh);
                    Assert.Equal(1.278m, Convert.ToDecimal(grid.Rows[0].Cells["qty"].Value));
                    // The total follows the weighed quantity: 1.278 times the line's unit price,
                    // rounded to two places, gives 4.47.
                    Assert.Equal(4.47m, Convert.ToDecimal(grid.Rows[0].Cells["total"].Value));
                    // If any dialog was captured, the failure message lists them.
                    Assert.True(dialogs.Count == 0, string.Join(" | ", dialogs));
                }
            }
            finally
            {
                // COM1 is removed from the working directory even when an assertion fails.
                File.Delete("COM1");
            }
        }

        [Fact]
        public void ElectronicScaleSend_WritesIpAndPluFiles()
        {
            // One scale interface and two weighed products: 100027 has a six-digit code and 0028
            // has four, priced 12.8 and 6.8.
            U.Exec("INSERT INTO ElectronicScaleInterfaceConfig(id,interfacecode,interfacename,SendCode,SendName) VALUES(1,'01','大华秤',1,0)");
            U.Exec("INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted,isscaleweight,scaleweighttype) VALUES(27,'100027','红富士苹果','苹果','2000001',0,1,1)");
            U.Exec("INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted,isscaleweight,scaleweighttype) VALUES(28,'0028','香蕉','香蕉','2000002',0,1,1)");
            U.Exec("INSERT INTO PType_Price(pid,retailprice) VALUES(27,12.8),(28,6.8)");
            // 秤文件写在程序目录（测试中为测试宿主所在目录），测试后删除
            string dir = Application.StartupPath, scaleDir = Path.Combine(dir, "DHScale");
            // Remembers whether DHScale already existed so cleanup removes the folder only if this
            // test created it.
            bool hadScaleDir = Directory.Exists(scaleDir);
            try
            {
                using (ElectronicScaleSend form = new ElectronicScaleSend())
                using (System.Windows.Forms.Timer closer = U.CloseDialogs(form, dialogs))
                {
                    form.Show();
                    U.Member<TextBox>(form, "txtIp").Text = "192.168.1.50";
                    // Handlers run in a fixed sequence: add the typed address, add the weighed
                    // products, then send to the listed scales.
                    Call(form, "btnAddIp_Click");
                    Call(form, "btnAddPtype_Click");
                    Call(form, "btnSend_Click");
                }
                // 编号不是 6 位数字的商品不下发，序号仍连续
                Assert.Contains("香蕉：商品编码/条码不符合规则！", dialogs.Single());
                // dhip.ini holds one tab-separated line for the single address added.
                Assert.Equal("192.168.1.50\t3\r\n", File.ReadAllText(Path.Combine(dir, "dhip.ini")));
                // MyPlu.txt holds the apple's record, which contains its code 100027 and ends with
                // its full name.
                string plu = File.ReadAllText(Path.Combine(scaleDir, "MyPlu.txt"));
                Assert.StartsWith("1P0001A0100027001280100", plu);
                Assert.EndsWith("##红富士苹果####\r\n", plu);
                // Both products are still stored against interface 1, although only one was sent.
                Assert.Equal(2, U.Exec("SELECT * FROM ElectronicScalePtype WHERE interfaceid=1").Rows.Count);
            }
            finally
            {
                // Deletes every file the send may write under StartupPath; File.Delete does
                // nothing for a missing file, and MyPlu.txt goes before the folder, which
                // Directory.Delete removes only when empty.
                foreach (string file in new[] { "dhip.ini", "dhplupathname.ini", "dhpluversion.ini", Path.Combine("DHScale", "MyPlu.txt") })
                    File.Delete(Path.Combine(dir, file));
                if (!hadScaleDir && Directory.Exists(scaleDir)) Directory.Delete(scaleDir);
            }
        }

        #region 电子秤替身：库驱动的秤读 COM 文件，串口秤经伪终端由测试按协议应答
        /// <summary>
        /// libc pseudo-terminal and termios calls, so the serial-scale cases need a platform with
        /// libc and its pty functions.
        /// </summary>
        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] private static extern int fcntl(int fd, int cmd, int arg);
        [DllImport("libc")] private static extern int symlink(string target, string link);

        /// <summary>
        /// 秤接在伪终端上（COM1 链接到它）：request 为空时秤一直发 frame，否则收到 request 才回 frame
        /// </summary>
        private static string ReadSerialScale(ElecScaleType type, string request, string frame)
        {
            int master = posix_openpt(2 | 0x100);
            // grantpt and unlockpt must run before the slave side named by ptsname can be opened.
            grantpt(master);
            unlockpt(master);
            // termios is only passed between libc calls, so a large byte buffer holds it without a
            // C# layout; cfmakeraw puts the master in raw mode so frame bytes pass unaltered.
            byte[] termios = new byte[256];
            tcgetattr(master, termios);
            cfmakeraw(termios);
            tcsetattr(master, 0, termios);
            fcntl(master, 4, 0x800);
            // COM1 in the working directory becomes a symlink to the slave device, so scale code
            // that opens COM1 talks to the thread below; a leftover COM1 file is deleted first.
            string link = Path.Combine(Environment.CurrentDirectory, "COM1");
            File.Delete(link);
            symlink(Marshal.PtrToStringAnsi(ptsname(master)), link);
            // Written by the test thread in finally and polled by the scale thread to end its
            // loop.
            bool done = false;
            Thread scale = new Thread(() =>
            {
                byte[] buffer = new byte[64], data = System.Text.Encoding.ASCII.GetBytes(frame);
                string got = "";
                while (!done)
                {
                    // Incoming bytes collect in got until request appears; then frame is written
                    // and got reset, so each request gets one answer, while a null request writes
                    // the frame on every 100 ms pass.
                    int n = (int)read(master, buffer, (IntPtr)buffer.Length);
                    if (n > 0) got += System.Text.Encoding.ASCII.GetString(buffer, 0, n);
                    if (request == null || got.Contains(request))
                    {
                        write(master, data, (IntPtr)data.Length);
                        got = "";
                    }
                    Thread.Sleep(100);
                }
            }) { IsBackground = true };
            scale.Start();
            try
            {
                // GetWeight runs on the test thread with port 0, the COM1 link, while the scale
                // thread answers.
                return new ElecScaleHelper().GetWeight(new ElecScaleConfigModel { ElecScaleType = (int)type, ElecScalePort = 0, ElecScaleBet = 9600 });
            }
            finally
            {
                // The thread is joined before the master is closed so it never touches a closed
                // descriptor; the link is removed last.
                done = true;
                scale.Join();
                close(master);
                File.Delete(link);
            }
        }

        [Fact]
        public void ElecScale_ProtocolsOfEachType()
        {
            // Aclas and PBX read the COM1 file directly, so no pseudo-terminal is needed for them.
            File.WriteAllText("COM1", "1.278\n");
            try
            {
                // 顶尖：PS1DLL 回答 "S1.278kg"；PBX：SensorDll 回答 "S,0001,1.278,kg"
                Assert.Equal("1.278", new ElecScaleHelper().GetWeight(new ElecScaleConfigModel { ElecScaleType = (int)ElecScaleType.Aclas, ElecScalePort = 0 }));
                Assert.Equal("1.278", new ElecScaleHelper().GetWeight(new ElecScaleConfigModel { ElecScaleType = (int)ElecScaleType.PBX, ElecScalePort = 0 }));
                ElecScaleHelper missing = new ElecScaleHelper();
                // Port 5 has no matching file, so GetWeight returns an empty string and IsInitSuc
                // stays false.
                Assert.Equal("", missing.GetWeight(new ElecScaleConfigModel { ElecScaleType = (int)ElecScaleType.Aclas, ElecScalePort = 5 }));
                Assert.False(missing.IsInitSuc);
            }
            finally
            {
                File.Delete("COM1");
            }
            // DIBAL 收到 "$" 后回答重量；大华 DF 连续发三位隐含小数的整数；TCS15 发 "=" 后倒序的数字
            Assert.Equal("1.278", ReadSerialScale(ElecScaleType.DIBAL, "$", "1.278\r\n"));
            // Worked cases: DF frame 1278 gives 1.278, 0 gives 0.000 with three places, TCS15
            // reverses 872.1 to 1.278, and a DF frame containing a letter gives an empty string.
            Assert.Equal("1.278", ReadSerialScale(ElecScaleType.DF, null, "1278\n\r"));
            Assert.Equal("0.000", ReadSerialScale(ElecScaleType.DF, null, "0\n\r"));
            Assert.Equal("1.278", ReadSerialScale(ElecScaleType.TCS15, null, "=872.1"));
            Assert.Equal("", ReadSerialScale(ElecScaleType.DF, null, "12a8\n\r"));
        }
        #endregion

        [Fact]
        public void Excel_ExportGrid_SheetNames_AndDesktopShortcut()
        {
            string file = Path.Combine(env.programDir, "export.xls");
            using (Form host = new Form())
            using (System.Windows.Forms.Timer closer = U.CloseDialogs(host, dialogs, f =>
                   {
                       // The save dialog is recognised by an accept button and a type name
                       // containing CommonDialog; the path goes into the first empty combo box
                       // before Accept is clicked.
                       if (f.AcceptButton == null || !f.GetType().FullName.Contains("CommonDialog")) return false;
                       f.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = file;
                       ((Button)f.AcceptButton).PerformClick();
                       return true;
                   }))
            {
                // AllowUserToAddRows is off, so the grid holds exactly one data row to export.
                DataGridView grid = new DataGridView { Name = "dataGridPtype", AllowUserToAddRows = false };
                grid.Columns.Add("code", "编号");
                grid.Columns.Add("name", "名称");
                grid.Rows.Add("0001", "可乐");
                host.Controls.Add(grid);
                host.Show();
                ExcelHelper.SaveAs(new[] { grid });
            }
            Assert.Contains("成功导出", dialogs.Single());
            // The export has a single sheet, and the cell text appears between tags, so the file
            // can be read as markup text.
            Assert.Equal(new[] { "销售商品" }, ExcelHelper.GetExcelSheetNames(file));
            Assert.Contains(">可乐</", File.ReadAllText(file));

            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            string link = Path.Combine(desktop, "零售POS标准版.lnk");
            // Remembers whether the link and the desktop folder existed so cleanup removes only
            // what this test created.
            bool existed = File.Exists(link), hadDesktop = Directory.Exists(desktop);
            ShortcutCreator.createDesktopLink();
            try
            {
                // The link is read as text and must carry a TargetPath line pointing at pos.exe in
                // the base directory; the touch-screen link must exist as well.
                Assert.Contains("TargetPath=" + AppDomain.CurrentDomain.BaseDirectory + "pos.exe", File.ReadAllText(link));
                Assert.True(File.Exists(Path.Combine(desktop, "零售POS触屏版.lnk")));
            }
            finally
            {
                // Both links are deleted only when the standard link wasn't there before; the
                // desktop folder goes only if this test created it.
                if (!existed)
                {
                    File.Delete(link);
                    File.Delete(Path.Combine(desktop, "零售POS触屏版.lnk"));
                }
                if (!hadDesktop) Directory.Delete(desktop);
            }
        }
    }
}
