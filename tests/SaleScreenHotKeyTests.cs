/*
 * Presses the sale form's hot keys on a shown RetailForm and checks the grid, the tip label,
 * RetailVar state and the recorded dialogs. Each test builds a fresh UiSaleFormTests environment
 * with mineral water, a costing setting, user 001 with password 123 and full rights. Open creates
 * the form together with a dialog closer that records dialog texts and can answer chosen dialogs.
 * Key sends the configured key for a function name, and Type enters text followed by Return. Some
 * tests also start an in-process server and switch to online. Dispose resets the static
 * VipCardTypeId and the rights string, which tests change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI;
using Calmebex.PosUI.UIHelper;
using Xunit;
using U = Calmebex.Tests.UiSaleFormTests;

namespace Calmebex.Tests
{
    /// <summary>
    /// 开单界面（RetailForm）各热键功能，按默认键位在显示出来的窗体上按键；
    /// 数据环境用 UiSaleFormTests 的临时程序目录（可乐 pid 11，条码 6901001，零售价 3.5）
    /// </summary>
    [Collection("UiSaleForm")]
    public class SaleScreenHotKeyTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor, so the temporary database exists when the
        /// constructor inserts rows.
        /// </summary>
        private readonly UiSaleFormTests env = new UiSaleFormTests();
        private readonly List<string> dialogs = new List<string>();
        private RetailForm form;
        private Timer closer;
        private RetailHotKey hotKey;
        private TextBox input;
        private DataGridView grid;
        private Calmebex.CarpaServer.PosServer server;

        public SaleScreenHotKeyTests()
        {
            U.Exec("INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted) VALUES(2,'0002','矿泉水','矿泉水','6902002',0)");
            U.Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(2,1,'瓶',1,1,0)");
            U.Exec("INSERT INTO PType_Price(pid,retailprice) VALUES(2,2)");
            U.Exec("INSERT INTO Sysdata(subname,subvalue) VALUES('costing','0')");
            // User 001's password is stored as the MD5 of "123" from AppUtil.GetMd5, which the
            // authorization and lock tests type; the rights field is all '1' characters.
            U.Exec("INSERT INTO PosLoginUser(EID,EtypeID,UserCode,FullName,PassWord,Lim) VALUES(1,'00001','001','管理员',@p0,@p1)",
                Calmebex.AppUtils.AppUtil.GetMd5("123"), new string('1', 3000));
            Limit.LimitString = new string('1', 3000);
        }

        public void Dispose()
        {
            // The closer is disposed before the form so that no tick reaches a disposed form.
            if (closer != null) closer.Dispose();
            if (form != null) form.Dispose();
            RetailVar.VipCardTypeId = 0;
            Limit.LimitString = string.Empty;
            env.Dispose();
        }

        /// <summary>
        /// 建立并显示开单界面；answer 可以回答某些对话框（返回 true 表示已处理）
        /// </summary>
        private void Open(Func<Form, bool> answer = null)
        {
            // Overwrites any previous form reference; a test that opens twice must dispose the
            // first form itself, as the crash backup test does.
            form = new RetailForm();
            form.Show();
            // Only one closer runs at a time; the previous one is disposed before the new closer
            // is bound to the new form.
            if (closer != null) closer.Dispose();
            closer = U.CloseDialogs(form, dialogs, answer);
            hotKey = U.Member<RetailHotKey>(form, "hotKey");
            input = U.Member<TextBox>(form, "txbInput");
            grid = U.Member<DataGridView>(form, "dgvMain");
        }

        private void Key(string name)
        {
            KeyDownField key = RetailHotKey.ArryKey[name].KeysDown;
            // Combines the configured modifier with the key code, so functions mapped to Ctrl or
            // Alt keys are reached the same way as plain keys.
            hotKey.KeyDown(form, new KeyEventArgs((Keys)key.Modifier | key.KeyCode));
        }

        private void Type(string text)
        {
            input.Text = text;
            hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
        }

        private decimal Cell(int row, string column)
        {
            // Convert.ToDecimal throws for non-numeric cell text, so Cell is used only on numeric
            // columns.
            return Convert.ToDecimal(grid.Rows[row].Cells[column].Value);
        }

        private string Tip { get { return U.Member<Label>(form, "lblTip").Text; } }

        private void Eq(decimal expected, int row, string column)
        {
            decimal actual = Cell(row, column);
            // On a mismatch the message shows the column, row, actual and expected values, the tip
            // text and every recorded dialog, which usually tells why an entry was refused.
            Assert.True(expected == actual, string.Format("{0}[{1}]={2}，应为{3}；提示：{4}；{5}", column, row, actual, expected, Tip, string.Join(" | ", dialogs)));
        }

        private void NoDialogs()
        {
            Assert.True(dialogs.Count == 0, string.Join(" | ", dialogs));
        }

        [Fact]
        public void GoodsByCode_CodeModeFindsCode_BarcodeModeExact_SearchByNameInBothModes()
        {
            Open();
            // In code mode "0002" finds the goods by user code. In barcode mode the same text is
            // refused, and only the real barcode adds row 1.
            RetailVar.inputCodeType = InputCodeType.InputCode;
            Type("0002");
            Eq(2m, 0, "pid");
            RetailVar.inputCodeType = InputCodeType.InputBarCode;
            Type("0002");
            Assert.Contains("商品【0002】不存在！", dialogs.Single());
            Type("6902002");
            Eq(2m, 1, "pid");
            // F2 查询框按名称查询，不随输入方式
            foreach (InputCodeType mode in new[] { InputCodeType.InputCode, InputCodeType.InputBarCode })
            {
                RetailVar.inputCodeType = mode;
                using (PtypeSelector selector = new PtypeSelector())
                {
                    U.Member<TextBox>(selector, "txtFilter").Text = "矿泉水";
                    // Runs the filter box's private Return handler directly; in both entry modes
                    // the name filter finds exactly one goods.
                    typeof(PtypeSelector).GetMethod("txtFilter_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(selector, new object[] { null, new KeyEventArgs(Keys.Return) });
                    Assert.Equal(1, selector.dataGridViewPos1.RowCount);
                }
            }
        }

        [Fact]
        public void PlusMinus_Discounts_ManualPrice_Gift_Delete()
        {
            Open();
            Type("6901001");
            // Ctrl+Add raises the current line from 1 to 2 (total 7), and Ctrl+Subtract lowers it
            // back to 1.
            hotKey.KeyDown(form, new KeyEventArgs(Keys.Control | Keys.Add));
            Eq(2m, 0, "qty");
            Eq(7m, 0, "total");
            hotKey.KeyDown(form, new KeyEventArgs(Keys.Control | Keys.Subtract));
            Eq(1m, 0, "qty");

            // 单项折扣 90 -> 0.9
            Key("btnSingleDiscount");
            // The typed 90 is stored as the factor 0.9, so the total becomes 3.5 × 0.9 = 3.15.
            Type("90");
            Eq(0.9m, 0, "discount");
            Eq(3.15m, 0, "total");

            // 手工改价 3
            Key("ManulDiscountCalac");
            Type("3");
            Eq(3m, 0, "price");

            // 整单折扣 80：每行按零售价的八折
            Type("6902002");
            Key("btnBillDiscount");
            // The bill discount is applied to retail prices and not to the manual price of 3: cola
            // 3.5 × 0.8 = 2.8, water 2 × 0.8 = 1.6.
            Type("80");
            Eq(2.8m, 0, "price");
            Eq(1.6m, 1, "price");

            // 整单折让：应收 4.4 让 0.4，按比例分摊，最后一行取余数
            Key("btnBillTotal");
            // The bill owes 2.8 + 1.6 = 4.4; taking 0.4 off leaves 4, and only the sum of both
            // totals is checked.
            Type("0.4");
            Assert.Equal(4m, Cell(0, "total") + Cell(1, "total"));

            // 赠品：当前行价格为 0，再按取消
            Key("btnGift");
            Assert.Equal("1", grid.CurrentRow.Cells["isgift"].Value.ToString());
            Assert.Equal(0m, Convert.ToDecimal(grid.CurrentRow.Cells["total"].Value));
            // A second press on the gift key sets the flag back to 0.
            Key("btnGift");
            Assert.Equal("0", grid.CurrentRow.Cells["isgift"].Value.ToString());

            // 删除当前行
            Key("btnChange");
            // btnChange removes the current line, leaving one of the two.
            Assert.Equal(1, grid.Rows.Count);
            NoDialogs();
            // Customer display output is written to the device text file during the sale.
            Assert.Contains("客显", File.ReadAllText(Path.Combine(env.programDir, "PosDevices.txt")));
        }

        [Fact]
        public void Sum_MergesSameGoods()
        {
            Open();
            Type("6901001");
            Type("6902002");
            Type("6901001");
            Assert.Equal(3, grid.Rows.Count);
            Key("Sum");
            NoDialogs();
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal(2m, grid.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["pid"].Value.ToString() == "11").Select(r => Convert.ToDecimal(r.Cells["qty"].Value)).Single());
        }

        [Fact]
        public void Rights_SupervisorOverride()
        {
            // 收银员 003 没有任何权限
            UserInfo.SetLoginUser(new PosLoginUser { EId = 3, EtypeId = "00003", UserCode = "003", FullName = "李强" });
            Limit.LimitString = new string('0', 3000);
            bool authorize = false;
            // Only the authority form is answered, and only once authorize is set; before that the
            // closer handles it like any other dialog, which cancels the authorization.
            Open(f =>
            {
                AuthorityForm auth = f as AuthorityForm;
                if (auth == null || !authorize) return false;
                U.Member<TextBox>(auth, "txtUserCode").Text = "001";
                U.Member<TextBox>(auth, "txtPassWord").Text = "123";
                typeof(AuthorityForm).GetMethod("btnOk_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(auth, new object[] { null, EventArgs.Empty });
                return true;
            });
            Type("6901001");
            // 授权被取消：仍是录入商品状态
            Key("btnSingleDiscount");
            // The cancelled authorization leaves one dialog that mentions authorization.
            Assert.Single(dialogs);
            Assert.Contains("授权", dialogs[0]);
            // Barcode mode is mapped to code mode before comparing, so the check passes when the
            // form is in either plain entry mode and fails for any other input mode.
            Assert.Equal(InputCodeType.InputCode, RetailVar.inputCodeType == InputCodeType.InputBarCode ? InputCodeType.InputCode : RetailVar.inputCodeType);
            // 主管 001 授权后进入单项折扣
            authorize = true;
            Key("btnSingleDiscount");
            // Supervisor 001 with password 123 authorizes the key, so the form enters
            // single-discount input.
            Assert.Equal(InputCodeType.InputRightBillSingleDiscount, RetailVar.inputCodeType);
            Type("70");
            Eq(0.7m, 0, "discount");
            // 挂单权限没有时不挂单
            Key("btnHangBill");
            Assert.Equal("无权限进行挂单操作", Tip);
            Assert.Equal(1, grid.Rows.Count);
        }

        /// <summary>
        /// 点对话框上的按钮（按私有的单击处理方法名）
        /// </summary>
        private static void Click(Form dialog, string handler)
        {
            // Calls a dialog's private click handler by name with a null sender and empty event
            // arguments.
            dialog.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void HangBill_LimitAndRecallFromHangBillsForm()
        {
            // Allows one held bill; the cache check confirms the new setting is read before the
            // form opens.
            U.Exec("UPDATE PosComSysdata SET MAXHangBillCount=1");
            Assert.Equal(1, PosComSysdataCache.MAXHangBillCount);
            string shownDetail = null;
            // Records the second cell of the held bill's first detail row as shown in the list,
            // then confirms to recall it.
            Open(f =>
            {
                if (!(f is HangBillsForm)) return false;
                shownDetail = (U.Member<DataGridView>(f, "dgvDetails").Rows[0].Cells[1].Value ?? "").ToString();
                Click(f, "btnOk_Click");
                return true;
            });
            Type("6901001");
            Key("btnHangBill");
            // Hanging moves the line out of the grid into one stored bill.
            Assert.Equal(0, grid.Rows.Count);
            Assert.Single(PosSaleBillManager.GetBills(1));
            // 达到最大挂单数 1，不能再挂
            Type("6902002");
            Key("btnHangBill");
            // With one bill already held, the second hang is refused and the line stays on screen.
            Assert.Contains("最大挂单数", Tip);
            Assert.Equal(1, grid.Rows.Count);
            // Deletes the line so the bill is empty, which turns the next hang key press into a
            // recall.
            Key("btnChange");
            // 空单按挂单键：在挂单列表中选中调出
            Key("btnHangBill");
            NoDialogs();
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("可乐", shownDetail);
            Assert.Equal("11", grid.Rows[0].Cells["pid"].Value.ToString());
            // The recalled bill is back in the grid and the form is in normal sale input.
            Assert.Equal(RetailState.InputDisplay, RetailVar.RetailCurrState);
        }

        [Fact]
        public void LockUnlock_Help_AndEscInEachState()
        {
            // Sets the password that the unlock check compares against.
            UserInfo.PassWord = "123";
            Open();
            Key("LockForm");
            Control panel = U.Member<Control>(form, "LockFormPanel");
            TextBox password = U.Member<TextBox>(form, "PassWord");
            Assert.True(panel.Visible);
            MethodInfo passWordKeyDown = typeof(RetailForm).GetMethod("PassWord_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            password.Text = "000";
            // The private password handler is called with Return. A wrong password keeps the panel
            // and shows one dialog, and the right one hides the panel.
            passWordKeyDown.Invoke(form, new object[] { password, new KeyEventArgs(Keys.Return) });
            Assert.True(panel.Visible);
            Assert.Contains("密码错误", dialogs.Single());
            password.Text = "123";
            passWordKeyDown.Invoke(form, new object[] { password, new KeyEventArgs(Keys.Return) });
            Assert.False(panel.Visible);

            Key("ShowHelp");
            // The help key shows a dialog, making two.
            Assert.Equal(2, dialogs.Count);

            // 更正状态按 Esc 回到销售
            Type("6901001");
            Key("UpdateP");
            // UpdateP switches to the state named BuyCoupon, and Esc goes back to sale input.
            Assert.Equal(RetailState.BuyCoupon, RetailVar.RetailCurrState);
            hotKey.KeyDown(form, new KeyEventArgs(Keys.Escape));
            Assert.Equal(RetailState.InputDisplay, RetailVar.RetailCurrState);
            // 数量状态按 Esc 回到销售
            Key("btnQty");
            hotKey.KeyDown(form, new KeyEventArgs(Keys.Escape));
            Assert.Equal(RetailState.InputDisplay, RetailVar.RetailCurrState);
            // 销售中按 Esc：确认框选“否”单据保留
            hotKey.KeyDown(form, new KeyEventArgs(Keys.Escape));
            // Esc during a sale asks for confirmation; it is the third dialog, and the bill keeps
            // its line.
            Assert.Equal(3, dialogs.Count);
            Assert.Equal(1, grid.Rows.Count);
            // 退货状态按 Esc 回到新单
            Key("btnChange");
            Key("btnReturnGoods");
            // With the bill emptied, the return key enters BuyBack, and Esc from there goes to
            // Wait.
            Assert.Equal(RetailState.BuyBack, RetailVar.RetailCurrState);
            hotKey.KeyDown(form, new KeyEventArgs(Keys.Escape));
            Assert.Equal(RetailState.Wait, RetailVar.RetailCurrState);
            // 空闲时按 Esc 关闭销售界面（这里拦下关闭，免得本进程后建的窗体受影响）
            bool closing = false;
            // The handler records the close and cancels it, so the form stays usable for disposal
            // while the state still shows Close.
            form.FormClosing += (sender, e) => { closing = true; e.Cancel = true; };
            hotKey.KeyDown(form, new KeyEventArgs(Keys.Escape));
            Assert.True(closing);
            Assert.Equal(RetailState.Close, RetailVar.RetailCurrState);
        }

        [Fact]
        public void CodeExchange_BillDescription_LineComment_Salesman()
        {
            U.Exec("INSERT INTO PosSaleEmployee(eid,usercode,fullname) VALUES(1,'001','管理员'),(2,'002','张丽')");
            string pick = "001";
            // 录入商品时要选营业员，并记住上一次所选
            U.Exec("UPDATE PosConfigInfo SET PermitSaleEmployee=1, rememberemployee=1");
            // Description forms get their text in every RichTextBox found among the form's
            // controls and their direct children. The salesman selector selects the row whose
            // usercode equals the current pick. Both are then confirmed.
            Open(f =>
            {
                if (f is WholeBillDescription || f is CommentDescription)
                {
                    foreach (Control c in f.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())))
                        if (c is RichTextBox) c.Text = f is WholeBillDescription ? "整单说明A" : "明细备注B";
                    Click(f, "btnEnter_Click");
                    return true;
                }
                if (f is EtypeSelector)
                {
                    DataGridView list = f.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<DataGridView>().First();
                    list.CurrentCell = list.Rows.Cast<DataGridViewRow>().First(r => r.Cells["usercode"].Value.ToString() == pick).Cells["usercode"];
                    Click(f, "btnOk_Click");
                    return true;
                }
                return false;
            });
            InputCodeType before = RetailVar.inputCodeType;
            Key("btnInputCodeExchange");
            // The exchange key toggles the entry mode and saves it, so the stored value equals the
            // new mode. A second press restores the first mode.
            Assert.NotEqual(before, RetailVar.inputCodeType);
            Assert.Equal((int)RetailVar.inputCodeType, CommonUtils.GetBarcodeInputType());
            Key("btnInputCodeExchange");
            Assert.Equal(before, RetailVar.inputCodeType);

            Type("6901001");
            // Entering goods opened the salesman selector, and "001" was picked.
            Assert.Equal("001", grid.Rows[0].Cells["saleeusercode"].Value);
            Key("btnBillDescription");
            Assert.Equal("整单说明A", RetailVar.BillDescription);
            Key("btnDetailComment");
            Assert.Equal("明细备注B", grid.Rows[0].Cells["billcomment"].Value);
            pick = "002";
            Key("btnSaleManUpdate");
            NoDialogs();
            // After the change key, the line's salesman is 002; the tip is shown on failure.
            Assert.True("002".Equals(grid.Rows[0].Cells["saleeusercode"].Value), Tip);
            // 之后录入的商品沿用所选业务员
            Type("6902002");
            // The remembered salesman 002 is used for the next line.
            Assert.Equal("002", grid.Rows[1].Cells["saleeusercode"].Value);
        }

        [Fact]
        public void ScaleBarcode_PricedByWeight()
        {
            // 识别码 20 + 商品码 5 位 + 金额 5 位 + 重量 5 位 + 校验 1 位
            U.Exec("INSERT INTO WeighBeamConfig VALUES('2','20','5','5','5','1')");
            U.Exec("INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted,isscaleweight) VALUES(27,'0027','苹果','苹果','2000001',0,1)");
            U.Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(27,271,'kg',1,1,0)");
            U.Exec("INSERT INTO PType_Price(pid,retailprice) VALUES(27,12.8)");
            Open();
            // Splits as "20", "00001", "01920", "01500", "0". Goods code 00001 matches EntryCode
            // "2000001" after the prefix, the amount gives 19.20 and the weight gives 1.500, so
            // the price is 19.2 / 1.5 = 12.8.
            Type("200000101920015000");
            NoDialogs();
            Eq(1.5m, 0, "qty");
            Eq(19.2m, 0, "total");
            Eq(12.8m, 0, "price");
        }

        /// <summary>
        /// 在本进程起后台服务替身，收银机联机指向它
        /// </summary>
        private Calmebex.CarpaServer.PosServer StartServer()
        {
            // Keeps the server in a field so tests can write to its data directly.
            server = env.StartServer();
            Calmebex.AppUtils.NetWork.SystemNetWorkStatus = NetWorkStatus.Online;
            return server;
        }

        [Fact]
        public void PriceRules_StoreTypePrice_PriceList_TopPolicyWithVipDiscountFromServer()
        {
            StartServer();
            U.Exec("INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted) VALUES(22,'0022','青岛啤酒','青岛啤酒','6901035603041',0)");
            U.Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(22,221,'罐',1,1,0)");
            U.Exec("INSERT INTO PType_Price(pid,retailprice) VALUES(22,5)");
            // 门店物价 3.8
            U.Exec("INSERT INTO Ptype_STypePrice(pid,retailprice,UnitID) VALUES(11,3.8,1)");
            U.Exec("UPDATE PosConfigInfo SET StypePriceType=1");
            Open();
            Type("6901001");
            Eq(3.8m, 0, "price");
            // 价格表 1 的价格优先于门店物价
            U.Exec("INSERT INTO PriceDetail(PriceBillIndexID,pid,price,UnitId) VALUES(1,11,3.2,1)");
            U.Exec("UPDATE PosConfigInfo SET pricebillindexid=1");
            // Caches are cleared so that the changed price list setting is read by the next entry.
            TestEnv.ClearCaches();
            Type("6901001");
            Eq(3.2m, 1, "price");
            // 顶级策略：价格规则（可叠加会员折扣）+ 服务器上金卡（类型2）对青岛啤酒的 0.85 折
            U.Exec("UPDATE PosConfigInfo SET pricebillindexid=0, StypePriceType=0");
            U.Exec("INSERT INTO Sysdata(subname,subvalue) VALUES('istoppolicy','1'),('IsUnifiedPriority','1')");
            U.Exec("INSERT INTO PriceRule VALUES(1,1,'2020-01-01','2099-12-31','00:00:00','23:59:59','1234567',0,0,2,0,1,0,0)");
            U.Exec("INSERT INTO PriceRulePriority_P VALUES(1,9,1)");
            U.Exec("INSERT INTO PriceBillIndex VALUES(2,'啤酒价')");
            U.Exec("INSERT INTO PriceDetail(PriceBillIndexID,pid,price,discount,discountprice) VALUES(2,22,5,1,5)");
            TestEnv.ClearCaches();
            // Gold card type 2 is active for the next entries; Dispose resets it to 0.
            RetailVar.VipCardTypeId = 2;
            Type("6901035603041");
            NoDialogs();
            Eq(5m, 2, "retailprice");
            // The price rule keeps retail 5, and the card's 0.85 applies on top: 5 × 0.85 = 4.25.
            Eq(4.25m, 2, "price");
            // 没有价格规则的商品：会员价直接从服务器取（金卡没有可乐的会员价和折扣以外的设置，按卡折扣 0.9）
            Type("6901001");
            // Cola has no price rule, so the server's card discount 0.9 gives 3.5 × 0.9 = 3.15.
            Eq(3.15m, 3, "price");
        }

        private static IEnumerable<Control> All(Control parent)
        {
            // Depth-first: each child is listed before its own descendants, at any depth.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// 在对话框的表格中选中某列等于某值的行，再按确定
        /// </summary>
        private static bool Pick(Form dialog, string column, string value, string okHandler)
        {
            // Picks the first grid in the dialog. First throws when no row has the value, and null
            // cells compare as empty text. It returns true so it can be the result of an answer
            // callback.
            DataGridView list = All(dialog).OfType<DataGridView>().First();
            list.CurrentCell = list.Rows.Cast<DataGridViewRow>().First(r => string.Equals((r.Cells[column].Value ?? "").ToString(), value)).Cells[column];
            Click(dialog, okHandler);
            return true;
        }

        private string Devices { get { return File.ReadAllText(Path.Combine(env.programDir, "PosDevices.txt")); } }

        [Fact]
        public void SwitchStockAndCustomer_OnlyOnEmptyBill()
        {
            U.Exec("INSERT INTO Stock(KID,UserCode,FullName,SID) VALUES(1,'K01','总仓',1),(2,'K02','二号仓',1)");
            U.Exec("INSERT INTO BType(bid,usercode,fullname) VALUES(1,'B01','零售客户'),(2,'B02','大客户')");
            // The && chain returns false for dialogs that are neither selector, so the closer
            // handles those as usual.
            Open(f => f is SwStock ? Pick(f, "usercode", "K02", "btnOK_Click") : f is SwBType && Pick(f, "usercode", "B02", "btnOK_Click"));
            Key("SwitchStock");
            Key("SwitchKh");
            NoDialogs();
            Assert.Equal(2, PosConfigInfo.KID);
            Assert.Equal(2, PosConfigInfo.BID);
            // The chosen stock and customer names appear in the form title.
            Assert.Contains("二号仓", form.Text);
            Assert.Contains("大客户", form.Text);
            Type("6901001");
            Key("SwitchStock");
            // Once a line is entered, switching stock is refused with a tip about needing an empty
            // bill.
            Assert.Contains("空单", Tip);
        }

        [Fact]
        public void TranQuery_PrintLastBill_StockQuery_Announcement()
        {
            StartServer();
            List<string> texts = new List<string>();
            // Records each query or announcement form as its type name, all control texts and all
            // grid cell values, then closes it.
            Open(f =>
            {
                if (!(f is TranQuery || f is StockQueryFrm || f is ShowGongGao)) return false;
                texts.Add(f.GetType().Name + ":" + string.Join(" ", All(f).Select(c => c.Text))
                    + string.Join(" ", All(f).OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>()).SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => (c.Value ?? "").ToString())));
                f.Close();
                return true;
            });
            Type("6901001");
            // 存为已结账的单据（结算本身见 CheckoutAndRefundTests）
            Assert.Equal("保存成功！", form.SaveBill(1));
            // Marks the saved bill as no longer a draft, so it counts as a finished bill for the
            // transaction query and reprint.
            U.Exec("UPDATE PosSaleBillIndex SET Draft=0");
            string billCode = U.Exec("SELECT BillCode FROM PosSaleBillIndex").Rows[0][0].ToString();
            form.NewBill();
            Key("btnQueryTransaction");
            Key("btnPrintLastBill");
            Key("btnstockquery");
            Key("btnGg");
            // 公告窗体不是模态的，等定时器把它关掉
            TestEnv.Pump(() => texts.Any(t => t.StartsWith("ShowGongGao:")));
            NoDialogs();
            Assert.Contains(texts, t => t.StartsWith("TranQuery:") && t.Contains(billCode) && t.Contains("可乐"));
            // Only the device output from the printer marker onward is searched, so the reprinted
            // slip must contain the goods name.
            Assert.Contains("可乐", Devices.Substring(Devices.IndexOf("打印机")));
            Assert.Contains(texts, t => t.StartsWith("StockQueryFrm:"));
            Assert.Contains(texts, t => t.StartsWith("ShowGongGao:"));
        }

        [Fact]
        public void OnlineOfflineSwitch_AndChangePassword()
        {
            StartServer();
            // 本机已绑定 1 号 POS 机，收银员 001 密码 123
            server.Data.Exec("UPDATE PosTill SET macaddr=@p0 WHERE posid=1", Calmebex.AppUtils.ComputerInfo.GetMacAddress());
            UserInfo.PassWord = "123";
            Open(f =>
            {
                if (f is ModifyPasswordForm) { dialogs.Add("修改密码"); f.Close(); return true; }
                // Any dialog whose text asks about the state is answered Yes, which confirms the
                // switch.
                if (!All(f).Any(c => c.Text.Contains("状态？"))) return false;
                f.DialogResult = DialogResult.Yes;
                return true;
            });
            Key("StatusSwitch");
            Assert.Equal(NetWorkStatus.Offline, Calmebex.AppUtils.NetWork.SystemNetWorkStatus);
            // 单机时不能改密码
            Key("ModifyPassWord");
            // Offline, the password change is refused with a message that mentions going online.
            Assert.Contains("联机", dialogs.Last());
            Key("StatusSwitch");
            Assert.Equal(NetWorkStatus.Online, Calmebex.AppUtils.NetWork.SystemNetWorkStatus);
            Key("ModifyPassWord");
            // Online, the password form opens and is recorded by its marker text.
            Assert.Equal("修改密码", dialogs.Last());
        }

        [Fact]
        public void CrashBackup_SavedAndOfferedAtNextStart()
        {
            Open(f =>
            {
                if (!All(f).Any(c => c.Text.Contains("恢复上次"))) return false;
                f.DialogResult = DialogResult.Yes;
                return true;
            });
            Type("6901001");
            Key("btnQty");
            Type("2");
            System.Threading.Thread.Sleep(1100);
            Type("6902002");
            // The backup is written to BackUpData/BackUpData relative to the current directory;
            // the test pumps until the file appears.
            TestEnv.Pump(() => File.Exists("BackUpData/BackUpData"));
            Assert.True(File.Exists("BackUpData/BackUpData"));
            // Disposes the form with the bill still open, leaving the backup for the next start.
            closer.Dispose();
            form.Dispose();
            // 下次启动：问是否恢复，选“是”后单据回到界面（恢复框在窗体建立时弹出，由定时器回答）
            Timer answer = U.CloseDialogs(null, dialogs, f =>
            {
                if (f is RetailForm) return true;
                if (!All(f).Any(c => c.Text.Contains("恢复上次"))) return false;
                dialogs.Add("恢复");
                f.DialogResult = DialogResult.Yes;
                return true;
            });
            try
            {
                Open();
            }
            finally
            {
                // Disposed in finally so this closer never runs beside the one Open creates.
                answer.Dispose();
            }
            Assert.Equal("恢复", dialogs.Single());
            Assert.Equal(2, grid.Rows.Count);
            // Both lines came back, and the first still has quantity 2.
            Eq(2m, 0, "qty");
            // 恢复后接着卖
            Assert.Equal(RetailState.InputDisplay, RetailVar.RetailCurrState);
            Type("6901001");
            Assert.Equal(3, grid.Rows.Count);
        }

        [Fact]
        public void SerialEntryAndEdit_BatchAndLotPickers_FromServer()
        {
            StartServer();
            U.Exec("INSERT INTO Sysdata(subname,subvalue) VALUES('mngserial','1')");
            U.Exec("INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted,ifserial) VALUES(29,'0029','小米手环','小米手环','6934177712345',0,1)");
            U.Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(29,291,'个',1,1,0)");
            U.Exec("INSERT INTO PType_Price(pid,retailprice) VALUES(29,249)");
            U.Exec("INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted,ifusegoodsnum) VALUES(5,'0005','伊利纯牛奶','伊利纯牛奶','6907992500133',0,1)");
            U.Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(5,51,'盒',1,1,0)");
            U.Exec("INSERT INTO PType_Price(pid,retailprice) VALUES(5,3.5)");
            Open(f =>
            {
                if (f is ModifySerialForm)
                {
                    // Unchecks the first listed serial number before confirming, which removes it
                    // from the line.
                    All(f).OfType<CheckedListBox>().First().SetItemChecked(0, false);
                    Click(f, "btnOK_Click");
                    return true;
                }
                // The batch selector picks the second batch and the goods number selector picks
                // the first; other forms return false.
                return f is BatchnumberSelector && Pick(f, "goodsnumber", "B20261201", "btnOk_Click")
                    || f is GoodsnumberSelector && Pick(f, "goodsnumber", "B20261101", "btnOk_Click");
            });
            // 序列号录入：扫两个序列号得到数量2的一行，已录的序列号不能再录
            Key("btnserialinput");
            Assert.Equal(InputCodeType.InputSerial, RetailVar.inputCodeType);
            Type("SN2900001");
            Type("SN2900002");
            NoDialogs();
            Assert.Equal(1, grid.Rows.Count);
            Eq(2m, 0, "qty");
            Eq(498m, 0, "total");
            // Both serial numbers are kept in one cell joined by 'я', and the line quantity equals
            // the number of serials.
            Assert.Equal("SN2900001яSN2900002", grid.Rows[0].Cells["serial"].Value);
            // 已售出的序列号被服务器拒绝
            Type("SN2900003");
            // A refused serial number adds one dialog and no quantity.
            Assert.Single(dialogs);
            // 序列号删除：去掉第一个，数量跟着变
            dialogs.Clear();
            Key("btnModifySerial");
            NoDialogs();
            Assert.Equal("SN2900002", grid.Rows[0].Cells["serial"].Value);
            // Removing a serial lowers the quantity from 2 to 1.
            Eq(1m, 0, "qty");

            // 批次成本：录入批号商品时从服务器取批次，选第二批
            U.Exec("UPDATE PosConfigInfo SET permitshowbatchno=1");
            // Batch costing is switched on together with showing batch numbers, so entry opens the
            // batch selector.
            U.Exec("UPDATE Sysdata SET subvalue='1' WHERE subname='costing'");
            TestEnv.ClearCaches();
            form.ClearInputText();
            Type("6907992500133");
            NoDialogs();
            Assert.Equal("B20261201", grid.Rows[1].Cells["goodsnumber"].Value);
            // 不按批次核算、启用批号时：选批号（第一批）
            U.Exec("UPDATE Sysdata SET subvalue='0' WHERE subname='costing'");
            // With batch costing off and goods numbers on, entry opens the goods number selector
            // instead.
            U.Exec("INSERT INTO Sysdata(subname,subvalue) VALUES('ifusegoodsnumber','1')");
            TestEnv.ClearCaches();
            Type("6907992500133");
            NoDialogs();
            Assert.Equal("B20261101", grid.Rows[2].Cells["goodsnumber"].Value);
        }

        [Theory]
        [InlineData(1, 1, "0.07")]   // 合计抹到角：15.87 -> 15.8
        [InlineData(1, 2, "0.87")]   // 合计抹到元：15.87 -> 15
        [InlineData(1, 3, "-0.03")]  // 合计四舍五入到角：15.87 -> 15.9
        [InlineData(1, 4, "-0.13")]  // 合计四舍五入到元：15.87 -> 16
        [InlineData(0, 1, "0.07")]   // 每个商品抹到角：3.50 + 12.37 -> 3.5 + 12.3
        [InlineData(0, 3, "-0.03")]  // 每个商品四舍五入到角：12.37 -> 12.4
        public void Rounding_CancelZeroWays(int type, int way, string expected)
        {
            U.Exec("INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted) VALUES(3,'0003','散称糖','散称糖','6903003',0)");
            U.Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(3,1,'袋',1,1,0)");
            U.Exec("INSERT INTO PType_Price(pid,retailprice) VALUES(3,12.37)");
            U.Exec("UPDATE PosConfigInfo SET canclezerotype=@p0, canclezeroway=@p1", type, way);
            Open();
            Type("6901001");
            Type("6903003");
            // Calls the internal static Calculator.DoCaculatePreMoney by reflection; PreMoney then
            // holds the amount taken off, and a negative value means rounding added money.
            typeof(RetailForm).Assembly.GetType("Calmebex.PosUI.UIHelper.Calculator").GetMethod("DoCaculatePreMoney", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            // Cola 3.5 plus sugar 12.37 makes 15.87. For example, rounding to a whole unit gives
            // 16, which is stored as -0.13. Per-item truncation to tenths changes only 12.37 to
            // 12.3, which is stored as 0.07.
            Assert.Equal(decimal.Parse(expected), decimal.Parse(form.PreMoney));
        }

        [Fact]
        public void ProductSearch_F2ListsGoods_CodeEntry()
        {
            // The query key opens PtypeSelector, and the answer picks the row with user code 0002.
            Open(f => f is PtypeSelector && Pick(f, "usercode", "0002", "btnOk_Click"));
            // 商品查询：列出全部商品，选中矿泉水
            Key("buttonQueryPtype");
            NoDialogs();
            Assert.Equal("2", grid.Rows[0].Cells["pid"].Value.ToString());
            Eq(2m, 0, "price");
            // 不存在的商品
            Type("999999");
            // An unknown code gives exactly one dialog.
            Assert.Contains("不存在", dialogs.Single());
        }

        [Fact]
        public void BarcodeUnitPicker_NonBaseUnitPricedByRate()
        {
            // 商品物价是基本单位价格：选择框里「箱」显示 3.5*24，开单行也按此取价（原来为 0）
            U.Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(11,2,'箱',24,0,0)");
            // Here the goods has two units, and the answer picks the 箱 row in the PtypeSelector.
            Open(f => f is PtypeSelector && Pick(f, "UnitName", "箱", "btnOk_Click"));
            Type("6901001");
            NoDialogs();
            Assert.Equal("2", grid.Rows[0].Cells["unitid"].Value.ToString());
            // Rate 24 times the base price 3.5 gives 84 for one case.
            Eq(84m, 0, "price");
            Eq(84m, 0, "total");
        }
    }
}
