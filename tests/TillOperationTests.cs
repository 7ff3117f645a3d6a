/*
 * Drives the till's side operations (cash in/out, handover, day-end, deposit and pick-up, stock
 * transfer and delivery requests, announcements) through RetailForm hot keys or by creating the
 * program's own forms. The environment comes from UiSaleFormTests, with a local database reached
 * by U.Exec and a server whose data is read through server.Data. Open shows the form and calls
 * Dialogs, which installs a timer that answers modal forms. Confirmation boxes get Yes and have
 * their text recorded in dialogs, and other forms go once to the test's callback. Callbacks use
 * Later to queue work on the dialog's own message loop. Results are read back from the tip label,
 * both databases and the PosDevices.txt file, whose section headers are counted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI;
using Calmebex.PosUI.UIHelper;
using Xunit;
using U = Calmebex.Tests.UiSaleFormTests;

namespace Calmebex.Tests
{
    /// <summary>
    /// 出入款、交班、日结、寄存、调货/要货/配送、公告，经开单界面的热键或程序自己的窗体做，
    /// 数据环境用 UiSaleFormTests 的临时程序目录（可乐 pid 11，条码 6901001，零售价 3.5），后台用本进程内的服务替身。
    /// 弹出的确认框一律答“是”，其余提示框记下内容后关掉
    /// </summary>
    [Collection("UiSaleForm")]
    public class TillOperationTests : IDisposable
    {
        /// <summary>
        /// Built per test instance, so every test gets fresh data; Dispose tears it down only after
        /// the timer, form and cache are released.
        /// </summary>
        private readonly UiSaleFormTests env = new UiSaleFormTests();
        /// <summary>
        /// Filled both by U.CloseDialogs and by the confirmation branch in Dialogs, in arrival
        /// order, so tests read Last() for the most recent message.
        /// </summary>
        private readonly List<string> dialogs = new List<string>();
        /// <summary>
        /// Forms already answered. A modal form can still be open on later timer ticks, and without
        /// this set its buttons would be pressed again.
        /// </summary>
        private readonly HashSet<Form> handled = new HashSet<Form>();
        /// <summary>
        /// Started in the constructor; tests query its tables to check what the till actually sent
        /// to the back end.
        /// </summary>
        private readonly Calmebex.CarpaServer.PosServer server;
        /// <summary>
        /// Set by Open; tests that build forms directly leave it null.
        /// </summary>
        private RetailForm form;
        /// <summary>
        /// Replaced on each Dialogs call, so a test that calls Dialogs twice must dispose the first
        /// timer itself.
        /// </summary>
        private Timer closer;
        /// <summary>
        /// Read from RetailForm's private field so Key and Type can call its KeyDown directly.
        /// </summary>
        private RetailHotKey hotKey;

        public TillOperationTests()
        {
            server = env.StartServer();
            // Seeds the operator row and a PosComSysdata row; Limit.LimitString is then set to the
            // same string stored in Lim.
            U.Exec("INSERT INTO PosLoginUser(EID,EtypeID,UserCode,FullName,PassWord,Lim) VALUES(1,'00001','001','管理员',@p0,@p1)",
                Calmebex.AppUtils.AppUtil.GetMd5("123"), new string('1', 3000));
            U.Exec("INSERT INTO PosComSysdata(PromptMoney) VALUES(5000)");
            Limit.LimitString = new string('1', 3000);
        }

        /// <summary>
        /// Stops the timer first so it no longer touches a disposed form. The cache is invalidated
        /// because tests change PosComSysdata flags, and stale values would reach the next test.
        /// </summary>
        public void Dispose()
        {
            if (closer != null) closer.Dispose();
            if (form != null) form.Dispose();
            PosComSysdataCache.InvalidateCache();
            Limit.LimitString = string.Empty;
            env.Dispose();
        }

        #region 帮助
        /// <summary>
        /// 关对话框的定时器：确认框答“是”，answer 处理某些窗体（每个窗体只交给它一次）
        /// </summary>
        private void Dialogs(Func<Form, bool> answer = null)
        {
            // The filter returns true when a form has been dealt with; false leaves it to
            // U.CloseDialogs' own handling.
            closer = U.CloseDialogs(form, dialogs, f =>
            {
                // Already answered: report it as handled without acting again.
                if (handled.Contains(f)) return true;
                List<string> texts = All(f).Select(c => c.Text).ToList();
                // Only an ExtMessageForm that has a control labelled "是" counts as a confirmation.
                // Setting DialogResult on a modal form closes it.
                if (f is Calmebex.MessageBoxForm.ExtMessageForm && texts.Contains("是"))
                {
                    handled.Add(f);
                    dialogs.Add(string.Join(" ", texts));
                    f.DialogResult = DialogResult.Yes;
                    return true;
                }
                // Forms the callback declines, or any form when there is no callback, are not
                // marked handled.
                if (answer == null || !answer(f)) return false;
                handled.Add(f);
                return true;
            });
        }

        /// <summary>
        /// 打开开单界面，按热键名字按键、在录入框输入回车
        /// </summary>
        private void Open(Func<Form, bool> answer = null)
        {
            // Show is modeless so the test keeps running. Dialogs must follow it, because the
            // timer is built around this form.
            form = new RetailForm();
            form.Show();
            Dialogs(answer);
            hotKey = U.Member<RetailHotKey>(form, "hotKey");
        }

        private void Key(string name)
        {
            // Looks up the configured binding by name, so the keys pressed are whatever ArryKey
            // holds. The modifier and key code are OR-ed into one Keys value, the way a real key
            // event carries them.
            KeyDownField key = RetailHotKey.ArryKey[name].KeysDown;
            hotKey.KeyDown(form, new KeyEventArgs((Keys)key.Modifier | key.KeyCode));
        }

        private void Type(string text)
        {
            // Mimics scanning or typing into the input box followed by Enter, both routed through
            // the same hot-key handler.
            U.Member<TextBox>(form, "txbInput").Text = text;
            hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
        }

        /// <summary>
        /// Status label where the form reports results such as "请先入款" or "交班已完成".
        /// </summary>
        private string Tip { get { return U.Member<Label>(form, "lblTip").Text; } }

        /// <summary>
        /// Depth-first, each parent before its children, so lookups by Text or Name reach controls
        /// nested in panels.
        /// </summary>
        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child)) yield return inner;
            }
        }

        /// <summary>
        /// 调用窗体上的私有处理方法（按钮单击等）
        /// </summary>
        private static void Call(Form target, string method)
        {
            // Handlers are invoked with a null sender and empty event args.
            Call(target, method, EventArgs.Empty);
        }

        /// <summary>
        /// 在对话框自己的消息循环里稍后执行（不在定时器回调里套模态框）
        /// </summary>
        private static void Call(Form target, string method, EventArgs args)
        {
            // DeclaredOnly never returns inherited members, so the loop climbs base types until
            // one declares the method. If none does, type becomes null and the next lookup throws,
            // which fails the test.
            Type type = target.GetType();
            while (type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) == null) type = type.BaseType;
            type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Invoke(target, new object[] { null, args });
        }

        /// <summary>
        /// 选中表格中某列等于 value 的行
        /// </summary>
        private static void Pick(DataGridView grid, string column, string value)
        {
            // First throws when no row has that value. The current cell is set to the row's first
            // visible cell because WinForms refuses an invisible current cell, and this also moves
            // CurrentRow to the row.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[column].Value) == value);
            grid.ClearSelection();
            grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            row.Selected = true;
        }

        private string Bill(string billcode)
        {
            // Reads the bill's state from the server as text; a missing row or null gives an empty
            // string.
            return Convert.ToString(server.Data.Scalar("SELECT billstate FROM TransferBill WHERE billcode=@p0", billcode));
        }

        /// <summary>
        /// BeginInvoke queues the action on the dialog's thread and returns at once. The timer
        /// callback therefore finishes and marks the form handled before the action runs inside the
        /// dialog's modal loop.
        /// </summary>
        private static bool Later(Form target, Action action)
        {
            target.BeginInvoke(action);
            return true;
        }

        private string Devices
        {
            get
            {
                string file = Path.Combine(env.programDir, "PosDevices.txt");
                // Empty before anything has been written, so counts start at zero.
                return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
            }
        }

        private static int Count(string text, string part)
        {
            // Counts non-overlapping occurrences. For example, text "abab" with part "ab" gives (4
            // − 0) / 2 = 2. part must not be empty.
            return (text.Length - text.Replace(part, "").Length) / part.Length;
        }

        private static object Scalar(string sql, params object[] values)
        {
            // Throws when the query returns no rows.
            return U.Exec(sql, values).Rows[0][0];
        }

        /// <summary>
        /// 经程序保存一张已完成的销售单：可乐 qty 瓶，现金 cash（找零 change）加微信 wx
        /// </summary>
        private static BillIndex SaveSale(decimal qty, decimal cash, decimal change, decimal wx)
        {
            // Builds a completed bill with a fresh flow number. CashMoney is cash plus wx, so
            // SaveSale(2, 10, 5, 2) gives a total of 7, CashMoney 12 and change 5.
            BillIndex bill = new BillIndex { BillType = 305, Draft = 0, BillCode = PosFlowNoConfig.GetPosFlowNo(), EID = 1, POSID = 1, SID = 1, KID = 1 };
            bill.TotalQty = qty;
            bill.TotalMoney = bill.TotalInMoney = qty * 3.5m;
            bill.CashMoney = cash + wx;
            bill.ChangeMoney = change;
            bill.details.Add(new BillDetail { PID = 11, Qty = qty, RetailPrice = 3.5m, Price = 3.5m, RetailTotal = qty * 3.5m, Total = qty * 3.5m, UnitID = 1, UnitRate = 1 });
            bill.accounts.Add(new BillAccout { ATypeID = 1, Paystyle = "现金", ATotal = cash, Rate = 1 });
            // The WeChat payment line is added only when wx is positive.
            if (wx > 0) bill.accounts.Add(new BillAccout { ATypeID = 3, Paystyle = "微信", ATotal = wx, Rate = 1 });
            // The save message must match exactly, or the test stops here.
            Assert.Equal("保存成功！", PosSaleBillManager.SaveBill(bill));
            return bill;
        }
        #endregion

        [Fact]
        public void CashInOut_ForcedHandIn_SavedToCashFlowAndPrinted()
        {
            // The cache is invalidated so the form opened next reads the new flag.
            U.Exec("UPDATE PosComSysdata SET ForceInOutMoney=1");
            PosComSysdataCache.InvalidateCache();
            // Presses OK on each amount form after the amount has been typed into the till.
            Open(f => f is InOrOutMoneyForm && Later(f, () => Call(f, "btnOk_Click")));
            // 强制出入款：没入款前不能录商品
            Type("6901001");
            Assert.Contains("请先入款", Tip);
            Key("IntoMoney");
            Type("100");
            Assert.Contains("入款操作已完成", Tip);
            Key("OutMoney");
            Type("30");
            Assert.Contains("出款操作已完成", Tip);
            DataTable rows = U.Exec("SELECT Type, Total FROM PosCashDetail ORDER BY ID");
            // Type 0 is stored with 100 and type 1 with −30, in insertion order.
            Assert.Equal(new[] { "0:100", "1:-30" }, rows.Rows.Cast<DataRow>().Select(r => r[0] + ":" + Convert.ToDecimal(r[1]).ToString("0.##")));
            // The running cash total is 100 − 30 = 70.
            Assert.Equal(70m, Convert.ToDecimal(Scalar("SELECT CashTotal FROM PosCashFlow")));
            // One print section and one drawer opening for each of the two operations.
            Assert.Equal(2, Count(Devices, "[POS出入款打印配置文件]"));
            Assert.Equal(2, Count(Devices, "开钱箱"));
            // 入款后可以录商品
            Type("6901001");
            Assert.Equal(1, U.Member<DataGridView>(form, "dgvMain").Rows.Count);
        }

        [Fact]
        public void InOutMoneyQuery_ReprintsOnlyTickedRows()
        {
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Both rows share one timestamp and today's flow date, so a query for today lists
            // both.
            U.Exec("INSERT INTO PosCashDetail(DateTime,FlowDate,Total,EID,OperatorID,Type,Comment) VALUES(@p0,@p1,50,1,1,0,'入款'),(@p0,@p1,-20,1,1,1,'出款')",
                now, DateTime.Today.ToString("yyyy-MM-dd"));
            int listed = 0;
            Open(f =>
            {
                // Accepts the query criteria as they are.
                if (f is InOutMoneyInput) return Later(f, () => Call(f, "btnOk_Click"));
                if (!(f is InOutMoneyReport)) return false;
                DataGridView grid = All(f).OfType<DataGridView>().First();
                listed = grid.Rows.Count;
                // Ticks the check cell of the second row only, so the reprint must print just that
                // row.
                grid.Rows[1].Cells[0].Value = true;
                return Later(f, () => { Call(f, "buttonPos1_Click"); f.Close(); });
            });
            Key("btnInOutMoneyQuery");
            Assert.Equal(2, listed);
            Assert.Equal(1, Count(Devices, "[POS出入款打印配置文件]"));
            Assert.Contains("\"value\":\"出款\"", Devices);
        }

        [Fact]
        public void Handover_TotalsPerPayWay_SavedPrinted_ThenQueryReprints()
        {
            // Sale of 2 at 3.5 = 7, paid 10 cash with 5 change plus 2 WeChat.
            SaveSale(2, 10, 5, 2);
            U.Exec("INSERT INTO PosCashDetail(DateTime,FlowDate,Total,EID,OperatorID,Type,Comment) VALUES(@p0,@p1,50,1,1,0,'入款')",
                DateTime.Now.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Today.ToString("yyyy-MM-dd"));
            Dictionary<string, string> shown = new Dictionary<string, string>();
            Open(f =>
            {
                if (f is ClearPosForm)
                {
                    // Captures the figures shown on the handover form before printing it.
                    foreach (string name in new[] { "TotalMoney", "CashMoney", "WxMoney", "CashInMoney", "CashDiffMoney" })
                        shown[name] = All(f).First(c => c.Name == name).Text;
                    return Later(f, () => Call(f, "btnPrint_Click"));
                }
                if (f is QueryClearPosInput) return Later(f, () => Call(f, "btnOk_Click"));
                if (f is ClearPosReport) return Later(f, () => { Call(f, "btnPrint_Click"); f.Close(); });
                return false;
            });
            Key("DoClearPos");
            Assert.Contains("交班已完成", Tip);
            // Total 7, net cash 10 − 5 = 5, WeChat 2, cash in 50, and a cash difference of 5 + 50
            // = 55.
            Assert.Equal("7.00 5.00 2.00 50.00 55.00", string.Join(" ", shown.Values));
            DataRow saved = U.Exec("SELECT IsClear, CashMoney, WxPayMoney, InMoney FROM PosClearBill").Rows[0];
            // Stored values are IsClear 1, CashMoney 5, WxPayMoney 2 and InMoney 50.
            Assert.Equal("1 5 2 50", string.Join(" ", saved.ItemArray.Select(v => Convert.ToDecimal(v).ToString("0.##"))));
            Assert.Equal(1, Count(Devices, "[POS交班单打印配置文件]"));
            // 已交班：再按交班键无效；交班查询重打
            Key("DoClearPos");
            // After a handover the same key is refused, and no second record or printout is made.
            Assert.Equal("当前交班状态无效", Tip);
            Key("DoClearPosQuery");
            // The query form is OK'ed, and its report prints one more handover section and closes.
            Assert.Equal(2, Count(Devices, "[POS交班单打印配置文件]"));
        }

        [Fact]
        public void Handover_AmountsHiddenWhenSettingSays()
        {
            U.Exec("UPDATE PosComSysdata SET NotShowClearposMoney=1");
            using (ClearPosForm preview = new ClearPosForm(new ClearPosEntity { CashMoney = 12, Usercode = "001" }, true))
            {
                preview.Show();
                // Money fields are masked when the setting is on, while the user code is still
                // shown.
                Assert.Equal("***", All(preview).First(c => c.Name == "CashMoney").Text);
                Assert.Equal("***", All(preview).First(c => c.Name == "TotalMoney").Text);
                Assert.Equal("001", All(preview).First(c => c.Name == "EUserCode").Text);
            }
            // 交班查询的表格同样显示 ***，重打仍打出交班单
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            U.Exec("INSERT INTO PosClearBill(EID,Shift,StartTime,EndTime,CashMoney,IsClear) VALUES(1,'1',@p0,@p0,12,1)", today);
            using (ClearPosReport report = new ClearPosReport(new Dictionary<string, string> { { "UserCode", "" }, { "Employee", "" }, { "StartTime", today }, { "EndTime", today } }))
            {
                report.Show();
                Call(report, "btnPrint_Click");
            }
            // The masked report still prints a full handover section.
            Assert.Equal(1, Count(Devices, "[POS交班单打印配置文件]"));
        }

        [Fact]
        public void DayEnd_SummaryRefusalsCloseAndPrint_ThenDetailsAndDelete()
        {
            // One completed sale, one made into a held draft and one moved two days back. Each of
            // these sets up one refusal of the day-end button.
            SaveSale(2, 10, 5, 2);
            BillIndex held = SaveSale(1, 3.5m, 0, 0);
            U.Exec("UPDATE PosSaleBillIndex SET Draft=1 WHERE BillCode=@p0", held.BillCode);
            BillIndex old = SaveSale(1, 3.5m, 0, 0);
            string oldDay = DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd");
            U.Exec("UPDATE PosSaleBillIndex SET BillDate=@p0, billtime=@p0 WHERE BillCode=@p1", oldDay + " 10:00:00", old.BillCode);
            Dialogs();
            using (DayBalances dayEnd = new DayBalances())
            {
                List<string> summary = All(dayEnd).Select(c => c.Text).ToList();
                Assert.Contains("零售单", summary);
                Assert.Contains("微信", summary);
                Call(dayEnd, "buttonPosEx2_Click");
                // First refusal: held bills exist.
                Assert.Contains("挂单", dialogs.Last());
                U.Exec("DELETE FROM PosSaleBillIndex WHERE Draft=1");
                Call(dayEnd, "buttonPosEx2_Click");
                // Second refusal, after the drafts are deleted: an earlier day has not been
                // closed.
                Assert.Contains(oldDay + "】的数据没有进行日结", dialogs.Last());
                U.Exec("DELETE FROM PosSaleBillIndex WHERE BillCode=@p0", old.BillCode);
                Call(dayEnd, "buttonPosEx2_Click");
                // With both blockers removed, day-end succeeds and writes one summary row.
                Assert.Contains("日结成功", dialogs.Last());
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT count(*) FROM DayBanalces")));
                Call(dayEnd, "buttonPosEx2_Click");
                // Pressing again is refused once the day is closed.
                Assert.Contains("已经日结完成", dialogs.Last());
                Call(dayEnd, "btnPrint_Click");
                Assert.Contains("\"value\":\"零售单\"", Devices);
            }
            // The first timer must be stopped before Open replaces the field, or it would keep
            // running.
            closer.Dispose();
            // 日结明细、删除最近一次日结：经热键
            List<string> details = new List<string>();
            Open(f =>
            {
                if (f is DayBanalcesDetails)
                {
                    // Collects "first cell/second cell" for every row of every grid on the details
                    // form.
                    details.AddRange(All(f).OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>()).Select(r => r.Cells[0].Value + "/" + r.Cells[1].Value));
                    f.Close();
                    return true;
                }
                // The delete form's OK removes the latest day-end, which leaves the table empty
                // below.
                return f is DeleteDayBanalces && Later(f, () => Call(f, "btnOk_Click"));
            });
            Key("btnDayEndQuery");
            Assert.Contains("零售单/现金", details);
            Assert.Contains("零售单/1", details);
            Key("btnDayEndDel");
            Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT count(*) FROM DayBanalces")));
        }

        [Fact]
        public void Deposit_QuantityLimited_ThenPickUpLeavesRemainder()
        {
            // Sale of 3 at 3.5 = 10.5, paid 20 with 9.5 change; 3 is the deposit limit checked
            // later.
            BillIndex sale = SaveSale(3, 20, 9.5m, 0);
            Calmebex.AppUtils.NetWork.SystemNetWorkStatus = Calmebex.Enums.NetWorkStatus.Online;
            int depositTry = 0, pickTry = 0;
            Open(f =>
            {
                if (f is DepositBillForm)
                {
                    U.Member<TextBox>(f, "txtBillCode").Text = sale.BillCode;
                    // The private loader fills the detail grid from the entered bill code.
                    f.GetType().GetMethod("LoadSaleBill", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, null);
                    U.Member<TextBox>(f, "txtPerson").Text = "张三";
                    DataGridView grid = U.Member<DataGridView>(f, "dgvDetail");
                    // 先录多于销售数量的寄存数（被拒），再录 2
                    return Later(f, () =>
                    {
                        // The first try asks for 5 of 3 and is refused. If the form stays visible,
                        // the save is retried with 2.
                        grid.Rows[0].Cells["colDepositQty"].Value = ++depositTry == 1 ? 5 : 2;
                        Call(f, "btnSave_Click");
                        if (f.Visible) { grid.Rows[0].Cells["colDepositQty"].Value = 2; Call(f, "btnSave_Click"); }
                    });
                }
                if (f is DepositQueryForm) return Later(f, () => { Call(f, "btnPickUp_Click"); f.Close(); });
                if (f is PickUpGoods)
                {
                    DataGridView grid = All(f).OfType<DataGridView>().First();
                    U.Member<TextBox>(f, "txtPickUpPerson").Text = "李四";
                    return Later(f, () =>
                    {
                        grid.Rows[0].Cells[0].Value = true;
                        // The first pick-up asks for 3 of the 2 deposited and is refused, so it is
                        // retried with 1.
                        grid.Rows[0].Cells["pickupqty"].Value = ++pickTry == 1 ? 3 : 1;
                        Call(f, "BtnOk_Click");
                        if (f.Visible) { grid.Rows[0].Cells["pickupqty"].Value = 1; Call(f, "BtnOk_Click"); }
                    });
                }
                return false;
            });
            Key("btnDeposit");
            Assert.Contains(dialogs, d => d.Contains("寄存数量不能超过3"));
            DataRow deposit = U.Exec("SELECT depositedqty, pickedupqty FROM PosDepositBillDetail").Rows[0];
            Assert.Equal(2m, Convert.ToDecimal(deposit[0]));
            Key("btnDepositGet");
            Assert.Contains(dialogs, d => d.Contains("大于剩余寄存数量"));
            DataRow picked = U.Exec("SELECT pickedupqty, remainqty FROM PosDepositBillDetail").Rows[0];
            // Picked up 1, so 2 − 1 = 1 remains.
            Assert.Equal("1 1", Convert.ToDecimal(picked[0]).ToString("0.##") + " " + Convert.ToDecimal(picked[1]).ToString("0.##"));
        }
        [Fact]
        public void StockQuery_TransferRequest_ThenAcceptAndRefusals()
        {
            Calmebex.AppUtils.NetWork.SystemNetWorkStatus = Calmebex.Enums.NetWorkStatus.Online;
            int stockRows = 0;
            Open(f =>
            {
                if (f is TransferGoodsApplication) return Later(f, () => Call(f, "btnSave_Click"));
                if (!(f is StockQueryFrm)) return false;
                // Filter and all-store are set before the query runs so other stores' stock rows
                // are listed.
                U.Member<TextBox>(f, "txtFilter").Text = "0001";
                U.Member<CheckBox>(f, "chkAllStore").Checked = true;
                return Later(f, () =>
                {
                    f.GetType().GetMethod("Query", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, null);
                    DataGridView grid = U.Member<DataGridView>(f, "dgvStock");
                    stockRows = grid.Rows.Count;
                    // Chooses another store's row, so the transfer request is made from that
                    // warehouse into this POS's.
                    Pick(grid, "kfullname", "城东分店仓库");
                    Call(f, "btnTransfer_Click");
                    f.Close();
                });
            });
            Key("btnstockquery");
            Assert.True(stockRows >= 2);
            Assert.Contains(dialogs, d => d.Contains("调货申请单保存成功"));
            // The saved request is found on the server by its out and in warehouses, and its state
            // must still be "0".
            string requested = Convert.ToString(server.Data.Scalar("SELECT billcode FROM TransferBill WHERE billtype=22 AND outkid=2 AND inkid=1"));
            Assert.Equal("0", Bill(requested));

            using (TransferGoodsApplicationReport report = new TransferGoodsApplicationReport())
            {
                report.Show();
                U.Member<DateTimePicker>(report, "dateTimePicker1").Value = new DateTime(2026, 12, 1);
                U.Member<DateTimePicker>(report, "dateTimePicker2").Value = DateTime.Today.AddYears(1);
                Call(report, "btnQuery_Click");
                DataGridView bills = U.Member<DataGridView>(report, "dataGridViewPos1");
                // These codes already exist in the server data; accepting this one changes its
                // state to "2".
                Pick(bills, "billcode", "DHSQ-20261210-0001");
                Call(report, "btnAccept_Click");
                Assert.Equal("2", Bill("DHSQ-20261210-0001"));
                // 别的仓库调出的申请、已处理的申请都不能再接受或拒绝
                Pick(bills, "billcode", requested);
                // A request whose out warehouse is not this POS's cannot be refused here, and its
                // state stays "0".
                Call(report, "btnRefuse_Click");
                Assert.Contains("调出仓库为本POS机配置仓库", dialogs.Last());
                Pick(bills, "billcode", "DHSQ-20261211-0001");
                Call(report, "btnRefuse_Click");
                Assert.Contains("原始单据", dialogs.Last());
                Assert.Equal("0", Bill(requested));
            }
        }

        [Fact]
        public void Delivery_ApplyFromLoadedRequest_CheckAndStatistics()
        {
            Calmebex.AppUtils.NetWork.SystemNetWorkStatus = Calmebex.Enums.NetWorkStatus.Online;
            int linesLeftAfterFailure = -1;
            // Only the timer is installed; the delivery forms are created directly below.
            Dialogs(f =>
            {
                if (!(f is LoadDeliveryApplyForm)) return false;
                U.Member<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2026, 12, 1);
                U.Member<DateTimePicker>(f, "dateTimePicker2").Value = DateTime.Today.AddYears(1);
                return Later(f, () =>
                {
                    U.Member<Control>(f, "txtOutktype").Tag = null;
                    Call(f, "btnQuery_Click");
                    DataGridView heads = U.Member<DataGridView>(f, "dataGridViewPos1");
                    // 先看一张申请的明细，换选另一张时联网失败：上一张的明细不留下
                    Pick(heads, "billcode", "YHSQ-20261212-0001");
                    // Loads this request's lines, then goes offline before choosing a second
                    // request.
                    Call(f, "dataGridViewPos1_CellClick", new DataGridViewCellEventArgs(1, heads.CurrentRow.Index));
                    Calmebex.AppUtils.NetWork.SystemNetWorkStatus = Calmebex.Enums.NetWorkStatus.Offline;
                    Pick(heads, "billcode", "YHSQ-20261213-0001");
                    Call(f, "dataGridViewPos1_CellClick", new DataGridViewCellEventArgs(1, heads.CurrentRow.Index));
                    // A failed load must leave no lines from the previous request.
                    linesLeftAfterFailure = U.Member<DataGridView>(f, "dataGridViewPos2").Rows.Count;
                    Calmebex.AppUtils.NetWork.SystemNetWorkStatus = Calmebex.Enums.NetWorkStatus.Online;
                    // Back online, the same click loads the lines; the first line is ticked and
                    // added.
                    Call(f, "dataGridViewPos1_CellClick", new DataGridViewCellEventArgs(1, heads.CurrentRow.Index));
                    U.Member<DataGridView>(f, "dataGridViewPos2").Rows[0].Cells[0].Value = true;
                    Call(f, "btnAdd_Click");
                });
            });
            using (DeliveryApplyForm apply = new DeliveryApplyForm())
            {
                apply.Show();
                // Opens the load form modally; the callback above completes inside it, so its
                // count is set once this returns.
                Call(apply, "btnLoad_Click");
                Assert.Equal(0, linesLeftAfterFailure);
                DataGridView lines = All(apply).OfType<DataGridView>().First();
                Assert.Equal(1, lines.Rows.Count);
                Call(apply, "btnSave_Click");
            }
            // The server must hold three bills of this type after the save.
            Assert.Equal(3L, Convert.ToInt64(server.Data.Scalar("SELECT count(*) FROM TransferBill WHERE billtype=326")));

            decimal before = Convert.ToDecimal(server.Data.Scalar("SELECT qty FROM GoodsStock WHERE pid=5 AND kid=1"));
            using (DeliveryCheckForm check = new DeliveryCheckForm())
            {
                check.Show();
                U.Member<DateTimePicker>(check, "dtpStart").Value = new DateTime(2026, 12, 1);
                Call(check, "btnQuery_Click");
                Pick(U.Member<DataGridView>(check, "dgvBills"), "billcode", "PS-20261213-0001");
                // Checking the delivery sets its state to "4" and adds its 24 units to stock for
                // pid 5 in kid 1.
                Call(check, "btnCheck_Click");
            }
            Assert.Equal("4", Bill("PS-20261213-0001"));
            Assert.Equal(before + 24, Convert.ToDecimal(server.Data.Scalar("SELECT qty FROM GoodsStock WHERE pid=5 AND kid=1")));

            using (PtypeDeliveryStatForm stat = new PtypeDeliveryStatForm())
            {
                stat.Show();
                U.Member<DateTimePicker>(stat, "dtpStart").Value = new DateTime(2026, 12, 1);
                U.Member<DateTimePicker>(stat, "dtpEnd").Value = DateTime.Today.AddYears(1);
                Call(stat, "btnQuery_Click");
                // The statistics grid shows three rows for the date range.
                Assert.Equal(3, U.Member<DataGridView>(stat, "dgvStat").Rows.Count);
            }
        }

        [Fact]
        public void Announcements_Poll_DataDownKey_AndBackgroundUpload()
        {
            U.Exec("UPDATE PosConfigInfo SET PassType=1");
            Calmebex.AppUtils.NetWork.SystemNetWorkStatus = Calmebex.Enums.NetWorkStatus.Online;
            bool download = false;
            Open(f =>
            {
                if (!(f is AcsyPosDataForm)) return false;
                download = true;
                f.Close();
                return true;
            });
            // 30 秒公告轮询的一次：服务器的公告记到本地并弹出公告窗口
            Calmebex.AppUtils.NetWork.LocalStatusSwitch = Calmebex.Enums.NetWorkStatus.Online;
            // Runs one tick of the form's polling timer directly instead of waiting for it.
            Call(form, "timer1_Tick");
            // Pumps messages until the announcement's text appears among the recorded dialogs.
            TestEnv.Pump(() => dialogs.Any(d => d.Contains("元旦促销通知")));
            Assert.Contains(dialogs, d => d.Contains("元旦促销通知"));
            // The announcement is also stored locally as one row.
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT count(*) FROM SysGongGao")));
            Key("datadown");
            // The key opens the data download form, which the callback closes at once.
            Assert.True(download);
            // 立即上传：保存完成的单据后后台线程把它传到服务器并标记已上传
            BillIndex sale = SaveSale(1, 3.5m, 0, 0);
            // Saving starts a background upload; the loop waits until the local bill is flagged,
            // then the server must hold exactly one copy.
            TestEnv.Pump(() => Convert.ToInt64(Scalar("SELECT isupload FROM PosSaleBillIndex WHERE BillCode=@p0", sale.BillCode)) != 0);
            Assert.Equal(1L, Convert.ToInt64(server.Data.Scalar("SELECT count(*) FROM UploadBill WHERE billcode=@p0", sale.BillCode)));
        }
    }
}
