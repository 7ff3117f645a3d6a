/*
 * Runs program features end to end against a fresh database. Each test instance copies the SQL
 * scripts into a new temporary program folder, points the program at that folder and builds the
 * databases there. Dispose points the program back and deletes the folder. Tests drive forms by
 * calling their private event handlers through reflection. They check results with direct SQL, the
 * program's manager classes and the files the program writes into the folder.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calmebex.AppUtils;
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
    /// 011 启动与设置部分（U1）：出入款、会员读写卡、拼音码（登录与数据下载见 StartChainTests）。
    /// 每个测试在临时程序目录中由 Script\*.sql 新建数据库，经程序自己的窗体和类运行。
    /// </summary>
    [Collection("DalTests")]
    public class UiStartTests : IDisposable
    {
        /// <summary>
        /// Temporary program folder for this test instance; a GUID in the name keeps parallel or
        /// leftover folders apart.
        /// </summary>
        private readonly string programDir;
        /// <summary>
        /// Base directory captured before the switch so Dispose can restore it.
        /// </summary>
        private readonly string originalBase;

        public UiStartTests()
        {
            originalBase = AppDomain.CurrentDomain.BaseDirectory;
            // Each named assembly is loaded up front, while the base directory is still the test
            // output folder, before the program directory is switched.
            foreach (string name in new[] { "Calmebex.PosModel", "Calmebex.AppUtils", "ZalneVio", "Calmebex.PosDAL", "Calmebex.PosBLL", "Calmebex.Peripheral", "Calmebex.PosDataDown", "GarveTo", "ThirdPartyStubs", "Pos", "LitJson", "Newtonsoft.Json", "Mono.Data.Sqlite", "PosServer" })
                Assembly.Load(name);
            programDir = Path.Combine(Path.GetTempPath(), "uistart-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(programDir, "Script"));
            foreach (string file in Directory.GetFiles(Path.Combine(originalBase, "Script"), "*.sql"))
                File.Copy(file, Path.Combine(programDir, "Script", Path.GetFileName(file)));
            // The trailing separator is appended here, while Dispose passes originalBase as it is.
            TestEnv.SetProgramDir(programDir + Path.DirectorySeparatorChar);
            TestEnv.Reset(programDir);
            // Runs after the scripts are copied and the folder is set, so the databases are built
            // in the temporary folder.
            DBInitializer.EnsureDatabases();
        }

        public void Dispose()
        {
            TestEnv.ClearCaches();
            // Network status is static, so it is put back to Online for the next test in the
            // collection.
            NetWork.SystemNetWorkStatus = NetWorkStatus.Online;
            TestEnv.SetProgramDir(originalBase);
            // An IOException from files still held open is ignored, so the folder is left behind
            // rather than failing the test.
            try { Directory.Delete(programDir, true); } catch (IOException) { }
        }

        private static DataTable Exec(string sql, params object[] values)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Values bind positionally: the first value is @p0, the second @p1, and so on.
                for (int i = 0; i < values.Length; i++)
                    db.AddParameter("@p" + i, values[i]);
                return db.ExecuteSQL(sql);
            }
        }

        private static void Click(object form, string handler)
        {
            // Calls a private instance handler with the form as sender and EventArgs.Empty, as if
            // the control's event had fired.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        [Fact]
        public void CashOutIsSavedAndPrintedAndTakenFromTheDrawer()
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            // Seeds today's drawer total at 100 so the cash-out below has something to take from.
            Exec("INSERT INTO PosCashFlow(FlowDate,CashTotal) VALUES(@p0,100)", today);
            using (InOrOutMoneyForm form = new InOrOutMoneyForm())
            {
                // One grid row for a cash-out of 30; the columns follow the form's own grid
                // layout.
                form.gridDataSource.Add(new ArrayList { "002", "张丽", "出款", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "P01", "一号机", 30m });
                Click(form, "btnOk_Click");
                Assert.True(form.isOk);
            }
            // 100 in the drawer minus the 30 taken out leaves 70.
            Assert.Equal(70m, PosCashFlowManager.GetCurrentPosCash().CashTotal);
            DataTable detail = Exec("SELECT Type, CAST(Total AS REAL) AS Total FROM PosCashDetail");
            Assert.Equal(1, Convert.ToInt32(detail.Rows[0]["Type"]));
            // A cash-out is stored as type 1 with a negative total.
            Assert.Equal(-30m, Convert.ToDecimal(detail.Rows[0]["Total"]));
            // Printing and opening the drawer are checked through the text the device layer writes
            // to PosDevices.txt.
            string printed = File.ReadAllText(Path.Combine(programDir, "PosDevices.txt"));
            Assert.Contains("POS出入款打印配置文件", printed);
            Assert.Contains("钱箱", printed);
        }

        [Fact]
        public void VipCardWrittenByTheReaderIsReadBack()
        {
            AutoVipHelper helper = new AutoVipHelper();
            string message;
            // With no reader configured, writing fails and explains why.
            Assert.False(helper.DoWriteCard("1001", out message));
            Assert.Equal("未设置读卡器，请先在【读卡器设置】中设置！", message);

            Assert.True(CommonUtils.SaveVipCardConfigInfo(new VipCardConfigModel { ReadCardType = "RF330", Port = 1, Baud = 9600, Beep = 0 }));
            // An empty card file means a blank card is on the reader.
            File.WriteAllText(Path.Combine(programDir, "GarveToCard.txt"), "");
            Assert.True(helper.DoWriteCard("1001", out message), message);
            // Data that is not hexadecimal is refused, because "G" is not a hex digit.
            Assert.False(helper.DoWriteCard("10G1", out message));
            Assert.Contains("数据必须为十六进制数", message);

            string read = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The handler runs on the reader's thread, so the event is used to wait up to 30
            // seconds for the read.
            helper.OnVipReaded += value => { read = value; done.Set(); };
            helper.Init();
            Assert.True(done.WaitOne(30000));
            helper.Dispose();
            Assert.Equal("1001", read);
        }

        [Fact]
        public void PinyinCodeTakesInitialsOfChineseAndKeepsLettersAndDigits()
        {
            Assert.Equal("ZL", PyCodeUtils.GetPinyinCode("张丽", false, 0));
            // With true, letters and digits are kept in lower case and only the Chinese characters
            // become initials.
            Assert.Equal("nfsq550ml", PyCodeUtils.GetPinyinCode("农夫山泉550ml", true, 0));
            // With 3 as the last argument, the code stops after three initials.
            Assert.Equal("KSF", PyCodeUtils.GetPinyinCode("康师傅冰红茶", false, 3));
        }
    }
}
