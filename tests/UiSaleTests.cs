using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI;
using Calmebex.PosUI.Coupon;
using Calmebex.PosUI.Promo;
using Xunit;

namespace Calmebex.Tests
{
    /// <summary>
    /// 开单界面的集成测试改动程序目录（AppDomain 的 ApplicationBase），不与其他测试并行
    /// </summary>
    [CollectionDefinition("UiSaleForm", DisableParallelization = true)]
    public class UiSaleFormCollection { }

    /// <summary>
    /// 开单界面（RetailForm）在临时程序目录的新数据库上：录入商品、改数量、更正删除、挂单
    /// </summary>
    [Collection("UiSaleForm")]
    public class UiSaleFormTests : IDisposable
    {
        internal readonly string programDir;
        private readonly string originalBase;
        /// <summary>
        /// currentLedger is read through reflection so that Dispose can put back the exact previous
        /// value, because StartServer replaces it through the public CurrentLedger property.
        /// </summary>
        private static readonly FieldInfo LedgerField = typeof(MasterFormManager).GetField("currentLedger", BindingFlags.Static | BindingFlags.NonPublic);
        private Calmebex.CarpaServer.PosServer server;
        /// <summary>
        /// oldLedger, oldServiceUrl and oldNetWork are filled only by StartServer and restored only
        /// when server is non-null.
        /// </summary>
        private object oldLedger;
        private string oldServiceUrl;
        private Calmebex.Enums.NetWorkStatus oldNetWork;

        public UiSaleFormTests()
        {
            originalBase = AppDomain.CurrentDomain.BaseDirectory;
            // These assemblies are loaded before ApplicationBase moves to the temporary directory,
            // which holds only scripts and no binaries.
            foreach (string name in new[] { "Calmebex.PosModel", "Calmebex.AppUtils", "ZalneVio", "Calmebex.PosDAL", "Calmebex.PosBLL", "Calmebex.Peripheral", "Pos", "LitJson", "Mono.Data.Sqlite", "Newtonsoft.Json" })
                Assembly.Load(name);
            programDir = Path.Combine(Path.GetTempPath(), "uisale-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(programDir, "Script"));
            // Only the *.sql files from the output directory's Script folder are copied, so the
            // new databases are built from the same scripts.
            foreach (string file in Directory.GetFiles(Path.Combine(originalBase, "Script"), "*.sql"))
                File.Copy(file, Path.Combine(programDir, "Script", Path.GetFileName(file)));
            TestEnv.SetProgramDir(programDir + Path.DirectorySeparatorChar);
            Directory.SetCurrentDirectory(programDir);
            // Reset also disposes forms and stops timers left by earlier test classes and clears
            // caches filled under the previous directory.
            TestEnv.Reset(programDir);

            // Databases must exist before the seeding INSERTs below, which write through
            // Settings.DbConnectionString.
            Calmebex.PosDAL.DBInitializer.EnsureDatabases();
            // The till row has ID 1 and KID 1, matching the PosId and KID of the ledger that
            // StartServer installs.
            Exec(@"INSERT INTO PosConfigInfo(ID,UserCode,FullName,KUserCode,KFullName,SID,BID,KID,CashID,BankCardID,VIPMoneyID,PassType)
                   VALUES(1,'P01','一号机','K01','总仓',1,1,1,1,2,9,0)");
            // Item 11 with code 6901001, a default unit of rate 1 and a retail price of 3.5 is the
            // basis of every total below, for example 3 × 3.5 = 10.5.
            Exec("INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted) VALUES(11,'1001','可乐','可乐','6901001',0)");
            Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(11,1,'瓶',1,1,0)");
            Exec("INSERT INTO PType_Price(pid,retailprice) VALUES(11,3.5)");
            // The date is bound as @p0 and formatted yyyy-MM-dd, giving today a cash-flow row with
            // zero cash.
            Exec("INSERT INTO PosCashFlow(FlowDate,CashTotal) VALUES(@p0,0)", DateTime.Now.ToString("yyyy-MM-dd"));
            UserInfo.SetLoginUser(new PosLoginUser { EId = 1, EtypeId = "00001", UserCode = "001", FullName = "收银员" });
        }

        public void Dispose()
        {
            // Restoring happens only if StartServer ran, because only then were the old values
            // saved.
            if (server != null)
            {
                server.Stop();
                LedgerField.SetValue(null, oldLedger);
                Calmebex.AppUtils.Settings.ServiceUrl = oldServiceUrl;
                Calmebex.AppUtils.NetWork.SystemNetWorkStatus = oldNetWork;
            }
            UserInfo.Clear();
            TestEnv.ClearCaches();
            // The current directory and ApplicationBase go back to the original before the
            // temporary directory is deleted; an IOException from the deletion is ignored.
            Directory.SetCurrentDirectory(originalBase);
            TestEnv.SetProgramDir(originalBase);
            try { Directory.Delete(programDir, true); } catch (IOException) { }
        }

        /// <summary>
        /// 本进程内的后台服务替身（数据在临时程序目录下）：程序的账套和服务器地址指向它；Dispose 时停掉，账套、地址和联机状态复原
        /// </summary>
        internal Calmebex.CarpaServer.PosServer StartServer()
        {
            // The ledger, service URL and network status are captured before anything is swapped,
            // so that Dispose can restore them.
            oldLedger = LedgerField.GetValue(null);
            oldServiceUrl = Calmebex.AppUtils.Settings.ServiceUrl;
            oldNetWork = Calmebex.AppUtils.NetWork.SystemNetWorkStatus;
            server = Calmebex.CarpaServer.PosServer.Start(TestEnv.FreePort(), Path.Combine(programDir, "server"));
            MasterFormManager.CurrentLedger = new PosZTInfoModel { WebServiceUrl = server.Url, ServerDbName = "CalmebexDemo", PosId = 1, KID = 1, BranchCode = "01" };
            Calmebex.AppUtils.Settings.ServiceUrl = server.Url;
            return server;
        }

        internal static DataTable Exec(string sql, params object[] values)
        {
            using (Calmebex.DBUtility.DBHelper db = new Calmebex.DBUtility.DBHelper(Calmebex.AppUtils.Settings.DbConnectionString))
            {
                for (int i = 0; i < values.Length; i++)
                    db.AddParameter("@p" + i, values[i]);
                return db.ExecuteSQL(sql);
            }
        }

        /// <summary>
        /// Reads an instance field by exact name, public or private. A name that does not exist
        /// makes field null, and GetValue then throws.
        /// </summary>
        internal static T Member<T>(object target, string name)
        {
            FieldInfo field = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)field.GetValue(target);
        }

        /// <summary>
        /// 测试中弹出的对话框（提示框等）由定时器关闭并记下标题和内容，避免模态窗口挂住测试
        /// </summary>
        internal static Timer CloseDialogs(Form mainForm, List<string> shown, Func<Form, bool> answer = null)
        {
            // Every 200 ms the timer scans the open forms on the UI thread, so a modal dialog
            // opened by a key press is closed while the test's call is still inside ShowDialog.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // 主窗体已释放（测试已结束）时停掉自己，免得关掉后面测试新开的窗体
                if (mainForm != null && mainForm.IsDisposed)
                {
                    timer.Dispose();
                    return;
                }
                foreach (Form open in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    // The main form and hidden forms are skipped. When answer returns true, the
                    // test has handled that dialog itself and it is left alone.
                    if (open == mainForm || !open.Visible || (answer != null && answer(open)))
                        continue;
                    if (open is BaseForm)
                    {
                        // 促销方案明细窗体：按确定执行促销
                        open.DialogResult = DialogResult.OK;
                        open.Close();
                        continue;
                    }
                    // The title and the texts of the dialog's direct child controls are joined
                    // with spaces, so assertions can search the message with Contains.
                    List<string> texts = new List<string> { open.Text };
                    foreach (Control control in open.Controls)
                        texts.Add(control.Text);
                    shown.Add(string.Join(" ", texts));
                    // Other dialogs are answered with Cancel, which is why a confirmation such as
                    // the promotion rollback prompt keeps the current state.
                    open.DialogResult = DialogResult.Cancel;
                    open.Close();
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void RetailForm_ScanGoods_ChangeQty_CorrectAndHang()
        {
            List<string> dialogs = new List<string>();
            using (RetailForm form = new RetailForm())
            using (Timer closer = CloseDialogs(form, dialogs))
            {
                TextBox input = Member<TextBox>(form, "txbInput");
                DataGridView grid = Member<DataGridView>(form, "dgvMain");
                RetailHotKey hotKey = Member<RetailHotKey>(form, "hotKey");
                // A freshly opened form starts in the Wait state.
                Assert.Equal(Calmebex.Enums.RetailState.Wait, RetailVar.RetailCurrState);

                // 录入商品编号回车：唯一匹配直接加入一行，价格按零售价
                input.Text = "6901001";
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                // Checking that no dialog was recorded first makes an unexpected popup's text
                // appear in the failure message.
                Assert.True(dialogs.Count == 0, string.Join(" | ", dialogs));
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal(Calmebex.Enums.RetailState.InputDisplay, RetailVar.RetailCurrState);
                // The price 3.5 comes from PType_Price.
                Assert.Equal(3.5m, Convert.ToDecimal(grid.Rows[0].Cells["price"].Value));

                // 数量键进入改数量，输入3回车
                hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["btnQty"].KeysDown.KeyCode));
                Assert.Equal(Calmebex.Enums.RetailState.ModifyGoods, RetailVar.RetailCurrState);
                input.Text = "3";
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                Assert.Equal(3m, Convert.ToDecimal(grid.Rows[0].Cells["qty"].Value));
                // The total is recalculated from the new quantity: 3 × 3.5 = 10.5.
                Assert.Equal(10.5m, Convert.ToDecimal(grid.Rows[0].Cells["total"].Value));
                Assert.Equal(Calmebex.Enums.RetailState.InputDisplay, RetailVar.RetailCurrState);

                // 更正键：录入要更正的商品回车，该商品行被删除
                hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["UpdateP"].KeysDown.KeyCode));
                // The correction key moves the form to the state named BuyCoupon, which waits for
                // the code of the line to remove.
                Assert.Equal(Calmebex.Enums.RetailState.BuyCoupon, RetailVar.RetailCurrState);
                input.Text = "6901001";
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                Assert.Equal(0, grid.Rows.Count);
                Assert.Equal(Calmebex.Enums.RetailState.InputDisplay, RetailVar.RetailCurrState);

                input.Text = "6901001";
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                Assert.Equal(1, grid.Rows.Count);

                // 挂单：单据存为草稿，界面回到新单
                Calmebex.PosUI.UIHelper.DoHangBill.HangBill();
                Assert.Equal(0, grid.Rows.Count);
                Assert.Equal(Calmebex.Enums.RetailState.Wait, RetailVar.RetailCurrState);
                // Hanging the bill stores exactly one draft and clears the grid.
                Assert.Single(PosSaleBillManager.GetBills(1));

                // 退货键：不输入原单号直接回车为无原单退货，录入商品得到数量-1的退货行
                hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["btnReturnGoods"].KeysDown.KeyCode));
                Assert.Equal(Calmebex.Enums.RetailState.BuyBack, RetailVar.RetailCurrState);
                input.Text = "";
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                Assert.Equal(Calmebex.Enums.BuyBackSteps.WithoutOriginalBill, RetailVar.BuyBackType);
                input.Text = "6901001";
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                Assert.Equal(1, grid.Rows.Count);
                // The return line gets quantity -1, and its total is -1 × 3.5 = -3.5.
                Assert.Equal(-1m, Convert.ToDecimal(grid.Rows[0].Cells["qty"].Value));
                Assert.Equal(-3.5m, Convert.ToDecimal(grid.Rows[0].Cells["total"].Value));
                Assert.True(dialogs.Count == 0, string.Join(" | ", dialogs));
            }
        }

        [Fact]
        public void RetailForm_DiscountCouponFromServer_AppliesToSuitedLinesAndLaterScans()
        {
            Exec("INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted) VALUES(2,'0002','矿泉水','矿泉水','6902002',0)");
            Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(2,1,'瓶',1,1,0)");
            Exec("INSERT INTO PType_Price(pid,retailprice) VALUES(2,2.5)");
            StartServer();
            List<string> dialogs = new List<string>();
            using (RetailForm form = new RetailForm())
            using (Timer closer = CloseDialogs(form, dialogs))
            {
                TextBox input = Member<TextBox>(form, "txbInput");
                DataGridView grid = Member<DataGridView>(form, "dgvMain");
                RetailHotKey hotKey = Member<RetailHotKey>(form, "hotKey");
                // ExecuteCoupon is private and is invoked directly with the fetched coupon info,
                // bypassing the coupon entry screen.
                MethodInfo executeCoupon = typeof(RetailForm).GetMethod("ExecuteCoupon", BindingFlags.Instance | BindingFlags.NonPublic);

                input.Text = "6902002";
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                // 饮料8折券（适用商品 2,3,4）
                Calmebex.PosModel.Coupon.CouponCodeInfo info = CouponWebService.GetCodeInfo("Q2000001", 0);
                Assert.NotNull(info);
                Assert.Equal((int)Calmebex.PosModel.Coupon.CouponType.DISCOUNT_COUPON, info.CouponType);
                executeCoupon.Invoke(form, new object[] { info });
                Assert.True(dialogs.Count == 0, string.Join(" | ", dialogs));
                Assert.Equal(0.8m, Convert.ToDecimal(grid.Rows[0].Cells["discount"].Value));
                // The 0.8 discount on the 2.5 price gives 2.5 × 0.8 = 2.
                Assert.Equal(2m, Convert.ToDecimal(grid.Rows[0].Cells["total"].Value));
                Assert.Equal("折扣券", grid.Rows[0].Cells["pricesource"].Value);
                Assert.Equal("Q2000001", form.CouponCode);

                // 之后录入的适用商品也按券打折
                input.Text = "6902002";
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                // The new scan appends a row, so the last row is the one checked.
                Assert.Equal(0.8m, Convert.ToDecimal(grid.Rows[grid.Rows.Count - 1].Cells["discount"].Value));

                // 同一张券不能再用
                executeCoupon.Invoke(form, new object[] { CouponWebService.GetCodeInfo("Q2000001", 0) });
                // Applying the same code again records exactly one dialog, carrying the
                // already-used message, and the form's coupon list still holds one code.
                Assert.Single(dialogs);
                Assert.Contains("已在本单使用", dialogs[0]);
                Assert.Single(form.CouponCodes);

                // 新单不再带上一单的折扣券
                form.NewBill();
                input.Text = "6902002";
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                Assert.Equal(1m, Convert.ToDecimal(grid.Rows[0].Cells["discount"].Value));
                Assert.Empty(form.CouponCodes);
            }
        }

        [Fact]
        public void RetailForm_PromotionKey_EnoughGiftAddsGiftLine()
        {
            // 可乐买够2瓶送矿泉水1瓶
            Exec("INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted) VALUES(2,'0002','矿泉水','矿泉水','6902002',0)");
            Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(2,1,'瓶',1,1,0)");
            Exec(@"INSERT INTO PromoRule(id,usercode,fullname,promotionmsg,promostyleptype,promostylediscount,calculatestyle)
                   VALUES(2,'CX02','买2送1','买2瓶可乐送矿泉水',1,2,1)");
            // The rule's own product list contains item 11.
            Exec("INSERT INTO PromoRule_Detail_PConfig(promoruleid,pid,qty) VALUES(2,11,0)");
            // Buying 2 of item 11 (cxpid) earns 1 of item 2 (pid) as the gift, which matches the
            // gift row asserted below.
            Exec("INSERT INTO PromoRule_Detail_PromotConfig(id,promoruleid,pid,cxpid,buyqty,qty,othertotal) VALUES(5,2,2,11,2,1,0)");
            List<string> dialogs = new List<string>();
            using (RetailForm form = new RetailForm())
            using (Timer closer = CloseDialogs(form, dialogs))
            {
                TextBox input = Member<TextBox>(form, "txbInput");
                DataGridView grid = Member<DataGridView>(form, "dgvMain");
                RetailHotKey hotKey = Member<RetailHotKey>(form, "hotKey");
                input.Text = "6901001";
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["btnQty"].KeysDown.KeyCode));
                input.Text = "2";
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["btnPromotion"].KeysDown.KeyCode));

                Assert.True(dialogs.Count == 0, string.Join(" | ", dialogs));
                // The tip label's text is used as the failure message when the state is not
                // StationPromotion.
                Assert.True(RetailVar.RetailCurrState == Calmebex.Enums.RetailState.StationPromotion, Member<Label>(form, "lblTip").Text);
                Assert.Equal(2, grid.Rows.Count);
                DataGridViewRow gift = grid.Rows[1];
                // The gift is appended as the second row with pid 2, isgift "1", quantity 1 and
                // total 0, and the bought line shows the rule name.
                Assert.Equal("2", gift.Cells["pid"].Value.ToString());
                Assert.Equal("1", gift.Cells["isgift"].Value.ToString());
                Assert.Equal(1m, Convert.ToDecimal(gift.Cells["qty"].Value));
                Assert.Equal(0m, Convert.ToDecimal(gift.Cells["total"].Value));
                Assert.Equal("买2送1", grid.Rows[0].Cells["showpromoname"].Value);
            }
        }

        [Fact]
        public void RetailForm_PromotionKey_AppliesBuyOverDiscountAndCanBeRolledBack()
        {
            // 满10元打9折
            Exec(@"INSERT INTO PromoRule(id,usercode,fullname,promotionmsg,promostyleptype,promostylediscount,isdiscount)
                   VALUES(1,'CX01','满10打9折','满10元9折',0,3,0)");
            // Rule 1 applies a 0.9 discount once the bill reaches a total of 10.
            Exec("INSERT INTO PromoRule_Detail_PromotConfig(id,promoruleid,buytotal,discount) VALUES(1,1,10,0.9)");
            List<string> dialogs = new List<string>();
            using (RetailForm form = new RetailForm())
            using (Timer closer = CloseDialogs(form, dialogs))
            {
                TextBox input = Member<TextBox>(form, "txbInput");
                DataGridView grid = Member<DataGridView>(form, "dgvMain");
                RetailHotKey hotKey = Member<RetailHotKey>(form, "hotKey");
                Keys promoKey = RetailHotKey.ArryKey["btnPromotion"].KeysDown.KeyCode;

                // 只有9元时不满足方案
                input.Text = "6901001";
                // One bottle totals 3.5, below the threshold of 10, so the promotion key leaves
                // the state at InputDisplay and the discount at 1.
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                hotKey.KeyDown(form, new KeyEventArgs(promoKey));
                Assert.Equal(Calmebex.Enums.RetailState.InputDisplay, RetailVar.RetailCurrState);
                Assert.Equal(1m, Convert.ToDecimal(grid.Rows[0].Cells["discount"].Value));

                hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["btnQty"].KeysDown.KeyCode));
                input.Text = "3";
                // Three bottles total 10.5, which reaches 10, so the next promotion key applies
                // rule 1.
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                hotKey.KeyDown(form, new KeyEventArgs(promoKey));
                Assert.True(dialogs.Count == 0, string.Join(" | ", dialogs));
                Assert.True(RetailVar.RetailCurrState == Calmebex.Enums.RetailState.StationPromotion, Member<Label>(form, "lblTip").Text);
                Assert.Equal(1m, RetailVar.PromoRuleId);
                Assert.Equal(0.9m, Convert.ToDecimal(grid.Rows[0].Cells["discount"].Value));
                // 10.5 × 0.9 = 9.45.
                Assert.Equal(9.45m, Convert.ToDecimal(grid.Rows[0].Cells["total"].Value));
                Assert.Equal("满10打9折", grid.Rows[0].Cells["showpromoname"].Value);

                // 再按促销键取消促销（确认框由定时器以取消关闭，促销保留）
                hotKey.KeyDown(form, new KeyEventArgs(promoKey));
                Assert.Single(dialogs);
                Assert.Equal(0.9m, Convert.ToDecimal(grid.Rows[0].Cells["discount"].Value));
                // PromoRollBack clears the rule id to 0 and restores the discount of 1 and the
                // total of 10.5.
                form.PromoRollBack();
                Assert.Equal(0m, RetailVar.PromoRuleId);
                Assert.Equal(1m, Convert.ToDecimal(grid.Rows[0].Cells["discount"].Value));
                Assert.Equal(10.5m, Convert.ToDecimal(grid.Rows[0].Cells["total"].Value));
            }
        }
    }

    /// <summary>
    /// 011 开单界面部分（U2）：热键默认键位与分发、窗体数据收集、促销类型、优惠券兑换行、序列号删除
    /// </summary>
    public class UiSaleTests
    {
        [Fact]
        public void HotKey_FirstRunWritesDefaultKeysAndDispatchesByName()
        {
            // FileName and ArryKey are static, so both are saved and reset in finally; nulling
            // ArryKey makes the next read reload from the restored file.
            string oldFile = RetailHotKey.FileName;
            string file = Path.Combine(Path.GetTempPath(), "keys-" + Guid.NewGuid().ToString("N"));
            try
            {
                RetailHotKey.FileName = file;
                // After ArryKey is set to null, the next read writes default keys to a file that
                // does not yet exist; F2 is the default for buttonQueryPtype.
                RetailHotKey.ArryKey = null;
                Dictionary<string, HotKeyModel> keys = RetailHotKey.ArryKey;
                Assert.True(File.Exists(file));
                Assert.Equal(Keys.F2, keys["buttonQueryPtype"].KeysDown.KeyCode);

                RetailHotKey hotKey = new RetailHotKey(null);
                int plain = 0, combined = 0;
                hotKey.RegisterHotKey("buttonQueryPtype", () => plain++);
                hotKey.RegisterHotKey("btnQueryTransaction", () => combined++);
                // Registering a name that is not in the key table has no effect, as shown by plain
                // ending at 1 rather than 101.
                hotKey.RegisterHotKey("没有这个热键", () => plain += 100);

                hotKey.KeyDown(null, new KeyEventArgs(Keys.F2));
                hotKey.KeyDown(null, new KeyEventArgs(Keys.Control | Keys.Q));
                // Ctrl+Q fires btnQueryTransaction while a bare Q fires nothing, so the modifier
                // keys are part of the match.
                hotKey.KeyDown(null, new KeyEventArgs(Keys.Q));
                Assert.Equal(1, plain);
                Assert.Equal(1, combined);

                // 保存过的键位文件优先于默认键位
                keys["buttonQueryPtype"] = new HotKeyModel { KeysDown = new KeyDownField { KeyCode = Keys.F9, DisplayKey = "F9" } };
                // The changed table is written to the key file and then dropped from memory, so
                // the F9 read afterwards must come from the file.
                Calmebex.AppUtils.StringHelper.ToBinary(keys, file);
                RetailHotKey.ArryKey = null;
                Assert.Equal(Keys.F9, RetailHotKey.ArryKey["buttonQueryPtype"].KeysDown.KeyCode);
            }
            finally
            {
                RetailHotKey.FileName = oldFile;
                RetailHotKey.ArryKey = null;
                File.Delete(file);
            }
        }

        [Fact]
        public void UIData_CollectsLabelsAndGridRowsForTheBillAssembler()
        {
            // UIData collects controls by Name: the BillCode label is found inside a nested Panel,
            // and the grid named dgvMain becomes a DataTable.
            using (BaseRetailForm form = new BaseRetailForm())
            {
                Panel panel = new Panel();
                panel.Controls.Add(new Label { Name = "BillCode", Text = "P01-0001" });
                form.Controls.Add(panel);
                DataGridView grid = new DataGridView { Name = "dgvMain", AllowUserToAddRows = false };
                foreach (string column in new[] { "pid", "fullname", "qty", "price", "serial" })
                    grid.Columns.Add(column, column);
                grid.Rows.Add(11, "可乐", 2m, 3.5m, null);
                form.Controls.Add(grid);

                object uiData = typeof(BaseRetailForm).GetProperty("UIData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // The non-generic SaveData overload is picked, and it returns the name-to-value
                // dictionary.
                MethodInfo saveData = Array.Find(uiData.GetType().GetMethods(), m => m.Name == "SaveData" && !m.IsGenericMethod);
                IDictionary<string, object> data = (IDictionary<string, object>)saveData.Invoke(uiData, null);

                Assert.Equal("P01-0001", data["BillCode"]);
                DataTable table = (DataTable)data["dgvMain"];
                Assert.Single(table.Rows);
                // A null grid cell arrives in the table as DBNull.Value.
                Assert.Equal(DBNull.Value, table.Rows[0]["serial"]);
                // AssemblyDetailPro maps the row's columns onto BillDetail properties: pid to PID
                // 11, qty to Qty 2, fullname to FullName.
                BillDetail detail = DataAssembly.AssemblyDetailPro<BillDetail>(table.Rows[0]);
                Assert.Equal(11, detail.PID);
                Assert.Equal(2m, detail.Qty);
                Assert.Equal("可乐", detail.FullName);
            }
        }

        [Fact]
        public void PromoType_RuleCodesMapToPagersTypes()
        {
            // GetPromoType maps a pair of rule codes to a promo type; (0,0), (0,3), (1,4) and
            // (2,4) each give a distinct type.
            Assert.Equal(PromoType.满额减免金额, PromoHelper.GetPromoType(0, 0));
            Assert.Equal(PromoType.完成送折扣, PromoHelper.GetPromoType(0, 3));
            Assert.Equal(PromoType.方案特价, PromoHelper.GetPromoType(1, 4));
            Assert.Equal(PromoType.近效期改特价, PromoHelper.GetPromoType(2, 4));
            // 未知组合按满够方案送赠品
            Assert.Equal(PromoType.满够方案送赠品, PromoHelper.GetPromoType(0, 9));
            // 部分冲减写入明细promotype列，与其他促销写的2相同
            Assert.Equal(2, (int)PromoType.promCalPartialInverted);
        }

        [Fact]
        public void ExchangeCouponRow_NeedsCodeAndExchangeSource()
        {
            DataGridView grid = new DataGridView { AllowUserToAddRows = false };
            grid.Columns.Add("couponcode", "couponcode");
            grid.Columns.Add("pricesource", "pricesource");
            grid.Rows.Add("Q001", "兑换券");
            grid.Rows.Add("Q002", "折扣券");
            grid.Rows.Add(null, "兑换券");
            // A row counts as using an exchange coupon only when couponcode is set and pricesource
            // is the exchange-coupon label; a discount-coupon row and a row without a code both
            // fail.
            Assert.True(CouponUtility.IsRowUsedExchangeCoupon(grid.Rows[0], null));
            Assert.False(CouponUtility.IsRowUsedExchangeCoupon(grid.Rows[1], null));
            Assert.False(CouponUtility.IsRowUsedExchangeCoupon(grid.Rows[2], null));
            // IsInteger accepts "2.000" because its fractional part is zero, and rejects "2.5".
            Assert.True(RetailHelper.IsInteger("2.000"));
            Assert.False(RetailHelper.IsInteger("2.5"));
        }

        [Fact]
        public void ModifySerial_KeepsOnlyCheckedSerials()
        {
            // The form receives three serials, A, B and C, joined by the same separator character.
            using (ModifySerialForm form = new ModifySerialForm("AяBяC"))
            {
                CheckedListBox list = (CheckedListBox)typeof(ModifySerialForm).GetField("clbSerial", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Assert.Equal(3, list.Items.Count);
                list.SetItemChecked(1, false);
                // The private OK handler is invoked with a null sender. Unchecking item 1 (B)
                // leaves A and C, which are rejoined with the original separator, and the count is
                // 2.
                typeof(ModifySerialForm).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("AяC", form.ResultPtypeSerial);
                Assert.Equal(2m, form.ResultPtypeSerialCount);
            }
        }
    }
}
