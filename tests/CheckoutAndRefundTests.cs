/*
 * Drives the point-of-sale checkout and refund screens end to end in one process. Each test shows
 * a RetailForm, enters barcodes through its input box and hot keys, then presses the configured
 * Balance key. While the modal BalanceForm or BuyBackBalanceForm is open, a scripted action runs
 * inside that form's message loop. Every form that pops up is routed through Answer, which is
 * handed to U.CloseDialogs together with the dialogs list: the per-test onDialog hook goes first,
 * then fixed answers for prompts and the WeChat form, then the checkout script. Afterwards the
 * tests read the saved bill, its payment rows, the cash-flow total and the device log file, plus
 * the in-process server's tables when StartServer ran. Open must run before Type, Key or Checkout,
 * and StartServer, where used, is called before Open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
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
    /// 结算（BalanceForm）与退货结算（BuyBackBalanceForm）。在开单界面按【结算】键，由 DoBalance 打开结算窗体，
    /// 在窗体上按支付方式键、录金额回车、确认；查保存的单据、收款行、钱箱流水、小票（打印机替身记录）、钱箱与客显。
    /// 数据环境用 UiSaleFormTests 的临时程序目录（可乐 pid 11，条码 6901001，零售价 3.5）
    /// </summary>
    [Collection("UiSaleForm")]
    public class CheckoutAndRefundTests : IDisposable
    {
        /// <summary>
        /// xUnit creates the class once per test, so every test starts from a fresh UiSaleFormTests
        /// environment; it is released last in Dispose.
        /// </summary>
        private readonly UiSaleFormTests env = new UiSaleFormTests();
        /// <summary>
        /// Log of dialog texts seen during the test; Answer and U.CloseDialogs add to it, and
        /// assertions search the joined log for the program's own messages such as refusals.
        /// </summary>
        private readonly List<string> dialogs = new List<string>();
        private RetailForm form;
        private Timer closer;
        private RetailHotKey hotKey;
        private TextBox input;
        /// <summary>
        /// Script for the current checkout form, set by Checkout; checkoutStarted keeps it to one
        /// run per Checkout, and checkoutError carries an exception thrown by it back to Checkout.
        /// </summary>
        private Action<Form> onCheckout;
        private bool checkoutStarted;
        private Exception checkoutError;
        /// <summary>
        /// Per-test hook consulted before any built-in handling in Answer; returning true claims
        /// the form. Tests chain CardInput, MultAccounts and ScanPay with || because each returns
        /// false for forms it does not handle.
        /// </summary>
        private Func<Form, bool> onDialog;
        /// <summary>
        /// Answer given to the "退货" prompt that follows entering an original bill code: Yes takes
        /// the whole bill back, No leads to the item list (BackBillsForm) for a partial refund.
        /// </summary>
        private DialogResult backAnswer = DialogResult.Yes;
        private Calmebex.CarpaServer.PosServer server;
        /// <summary>
        /// API_URL as it was before StartServer replaced it; Dispose puts it back only when a
        /// server was started.
        /// </summary>
        private string oldApiUrl;

        /// <summary>
        /// Adds a second product, mineral water (pid 2, barcode 6902002, retail price 2), so
        /// scanning both barcodes gives a 3.5 + 2 = 5.5 bill that most tests use. The logged-in
        /// cashier has MaxPre 0.5, the per-bill rounding limit that the rounding test exceeds with
        /// 0.6 and meets with 0.5. The sale state starts at RetailState.Wait.
        /// </summary>
        public CheckoutAndRefundTests()
        {
            U.Exec("INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted) VALUES(2,'0002','矿泉水','矿泉水','6902002',0)");
            U.Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(2,1,'瓶',1,1,0)");
            U.Exec("INSERT INTO PType_Price(pid,retailprice) VALUES(2,2)");
            U.Exec("INSERT INTO Sysdata(subname,subvalue) VALUES('costing','0')");
            // 结算后打印小票（开钱箱），自定义支付、挂往来、多账户启用
            U.Exec("UPDATE PosComSysdata SET DefaultPrint=1");
            // Custom payment 1 is account 11 named 美团 and custom payment 2 is account 12 named
            // 购物卡; the custom-pay test checks these ATypeID values after keys B and N.
            U.Exec("UPDATE PosConfigInfo SET enablebtype=1, custompay1=11, custompayname1='美团', custompay2=12, custompayname2='购物卡'");
            UserInfo.SetLoginUser(new PosLoginUser { EId = 1, EtypeId = "00001", UserCode = "001", FullName = "收银员", MaxPre = 0.5 });
            // Limit.LimitString is static; it is filled here with 3000 '1' characters and reset to
            // empty in Dispose so the value does not carry over to other tests.
            Limit.LimitString = new string('1', 3000);
            RetailVar.SetRetailCurrState(RetailState.Wait);
        }

        /// <summary>
        /// Teardown order matters. The timer goes first so it cannot fire against a disposed form,
        /// and the form next. Then the static settings this class changes (API_URL, the RetailVar
        /// member-card fields, Limit.LimitString) are restored, because static state would
        /// otherwise leak into the next test of the UiSaleForm collection. env is released last.
        /// </summary>
        public void Dispose()
        {
            if (closer != null) closer.Dispose();
            if (form != null) form.Dispose();
            if (server != null)
                Calmebex.PosUI.AllInPay.AppConstants.API_URL = oldApiUrl;
            RetailVar.VipCardId = -1;
            RetailVar.VipCardCode = "";
            RetailVar.VipCardIsCz = false;
            RetailVar.VipCardIsJf = false;
            RetailVar.IsJFPayMoney = false;
            Limit.LimitString = string.Empty;
            env.Dispose();
        }

        #region 驱动
        /// <summary>
        /// Creates and shows a new RetailForm and attaches the dialog handler to it; any previous
        /// handler timer is disposed first.
        /// </summary>
        private void Open()
        {
            form = new RetailForm();
            form.Show();
            if (closer != null) closer.Dispose();
            // U.CloseDialogs receives the form, the dialogs list and Answer; the timer it returns
            // is kept in closer so Dispose can stop it.
            closer = U.CloseDialogs(form, dialogs, Answer);
            // The form's private hot-key dispatcher and input box, fetched by field name; Type and
            // Checkout work through them.
            hotKey = U.Member<RetailHotKey>(form, "hotKey");
            input = U.Member<TextBox>(form, "txbInput");
        }

        /// <summary>
        /// 结算/退货结算窗体弹出（模态）后，从消息循环里执行 onCheckout；没关掉的窗体按取消关闭，测试不会挂住
        /// </summary>
        private bool Answer(Form open)
        {
            // The test's own hook wins, so a test can take over any form, including the ones
            // handled below.
            if (onDialog != null && onDialog(open))
                return true;
            // The delete-payment confirmation is always answered Yes and the refund prompt with
            // backAnswer; both titles go into dialogs so tests can see they appeared.
            if (open.Text == "删除收款记录提示" || open.Text == "退货")
            {
                dialogs.Add(open.Text);
                open.DialogResult = open.Text == "退货" ? backAnswer : DialogResult.Yes;
                open.Close();
                return true;
            }
            // Default handling of the WeChat scan form when onDialog does not claim it: it fills a
            // payment code, confirms, records the resulting state label as "微信：…" and closes. The
            // decline test expects "微信：支付失败！". Tag marks the form as handled so a repeated call
            // for the same open form does not queue the script twice.
            if (open is Calmebex.PosUI.Balance.WxPayForm)
            {
                // 微信付款窗体：录付款码确认，替身回未支付，记下窗体上的支付状态后取消
                if (open.Tag == null)
                {
                    open.Tag = "";
                    // BeginInvoke posts the work onto the form's message queue, so it runs inside
                    // that form's loop after the form is up, not inside this call.
                    open.BeginInvoke(new Action(() =>
                    {
                        U.Member<TextBox>(open, "TxtPayCode").Text = "134500000000000099";
                        // Calls the private confirm handler directly with null sender and event
                        // arguments.
                        open.GetType().GetMethod("BtnConfirm_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(open, new object[] { null, null });
                        dialogs.Add("微信：" + U.Member<Label>(open, "LabelState").Text);
                        open.Close();
                    }));
                }
                return true;
            }
            // Any other form returns false and is left to U.CloseDialogs' own handling.
            if (!(open is BalanceForm) && !(open is BuyBackBalanceForm))
                return false;
            // checkoutStarted lets the script run once per Checkout even if Answer sees the same
            // checkout form again. The finally closes the form when the script left it open, which
            // ends the modal loop so the Balance key press in Checkout can return.
            if (!checkoutStarted)
            {
                checkoutStarted = true;
                open.BeginInvoke(new Action(() =>
                {
                    // An exception from the script is stored rather than thrown here so Checkout
                    // can rethrow it with the dialog log attached.
                    try { if (onCheckout != null) onCheckout(open); }
                    catch (Exception ex) { checkoutError = ex; }
                    finally { if (open.Visible) open.Close(); }
                }));
            }
            return true;
        }

        /// <summary>
        /// The text goes into the input box and Return goes through the form's hot-key dispatcher.
        /// An empty entry after the return key is used to start a refund without an original bill.
        /// </summary>
        private void Type(string text)
        {
            input.Text = text;
            hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
        }

        /// <summary>
        /// 在开单界面按结算键，窗体里执行 act
        /// </summary>
        private void Checkout(Action<Form> act)
        {
            // Reset before the key press, because these fields are shared by every Checkout in a
            // test and a stale checkoutStarted would skip the new script.
            onCheckout = act;
            checkoutStarted = false;
            checkoutError = null;
            // The key comes from RetailHotKey.ArryKey["Balance"], so the test follows the
            // configured hot key. The assertions after this line rely on the checkout form having
            // closed by then.
            hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["Balance"].KeysDown.KeyCode));
            // If no checkout form appeared, the failure message carries the sale screen's tip
            // label and the dialog log, showing what the program displayed instead.
            Assert.True(checkoutStarted, "结算窗体未打开：" + Tip + " " + string.Join(" | ", dialogs));
            if (checkoutError != null)
                throw new Exception(string.Join(" | ", dialogs), checkoutError);
        }

        /// <summary>
        /// 结算窗体上按键（支付方式键、Delete、Enter 确认）
        /// </summary>
        private static void Key(Form f, Keys key)
        {
            // Sends a key through the checkout form's non-public HotKeyRegister. In these tests X
            // is cash, Y bank card, M rounding, B and N the two custom pays, G charge to customer,
            // W WeChat, Z Alipay, V AllInPay (易支付), J points, C member card and D multiple
            // accounts; Return confirms, Delete removes the current payment row and Escape
            // cancels.
            HotKey register = (HotKey)f.GetType().GetProperty("HotKeyRegister", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f, null);
            register.KeyDown(f, new KeyEventArgs(key));
        }

        /// <summary>
        /// 金额框录入金额回车
        /// </summary>
        private static void Pay(Form f, string money)
        {
            // Sets the amount box and calls its private KeyDown handler with Return. That handler
            // decides whether the entry is accepted, refused with a message or completes the bill.
            TextBox box = U.Member<TextBox>(f, "TxtMoneyBox");
            box.Text = money;
            f.GetType().GetMethod("OnTxtMoneyBox_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(f, new object[] { box, new KeyEventArgs(Keys.Return) });
        }

        /// <summary>
        /// 本进程内的后台服务替身（会员卡、券、微信退款、易支付网关），程序的服务器地址指向它
        /// </summary>
        private void StartServer()
        {
            // Starts the in-process server and keeps the old AllInPay API_URL before pointing it
            // at the server's "allinpay" path; Dispose restores it. The network status is forced
            // Online, and the local payment accounts are set to points 6, WeChat 5, Alipay 4 and
            // AllInPay 7. The points test checks ATypeID 6 on its points row.
            server = env.StartServer();
            oldApiUrl = Calmebex.PosUI.AllInPay.AppConstants.API_URL;
            Calmebex.PosUI.AllInPay.AppConstants.API_URL = server.Url + "allinpay";
            Calmebex.AppUtils.NetWork.SystemNetWorkStatus = NetWorkStatus.Online;
            U.Exec("UPDATE PosConfigInfo SET StypeId='00001', BtypeId='0000100001', jfpayid=6, wxpayid=5, alipayid=4, allinpayid=7");
        }

        private Dictionary<string, object> ServerRow(string sql, params object[] args)
        {
            // Reads one row from the server's own data as column name to value; valid only after
            // StartServer.
            return server.Data.Row(sql, args);
        }

        /// <summary>
        /// 测试自己在支付网关替身上把一笔支付设为已付
        /// </summary>
        private void SetPaid(string reqsn)
        {
            // WebClient.UploadString without a method name sends a POST; the body is empty because
            // the order number travels in the query string. Tests pass either the trade number
            // saved in a payment row's comment or the one read off AllInPayForm.
            using (System.Net.WebClient client = new System.Net.WebClient())
                client.UploadString(server.Url + "__test/setpaid?reqsn=" + reqsn, "");
        }

        /// <summary>
        /// 弹出的窗体只处理一次（在它自己的消息循环里执行 act）
        /// </summary>
        private static bool Once(Form open, Action act)
        {
            // Tag doubles as a handled marker. A form with a null Tag gets act queued on its own
            // message loop, and any later call for it only returns true. The true result tells
            // Answer the form is taken care of, so callers can return Once(...) directly.
            if (open.Tag == null)
            {
                open.Tag = "";
                open.BeginInvoke(act);
            }
            return true;
        }

        private static void Call(object target, string method, params object[] args)
        {
            // Looks the method up by name among public and non-public instance methods and invokes
            // it with args; event handlers are passed null sender and null or empty event
            // arguments.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// 会员卡录入框：录卡号确认
        /// </summary>
        private static bool CardInput(Form open, string code)
        {
            // Only answers VipCardInput; other forms get false so the helper can be chained with
            // || in onDialog.
            if (!(open is VipCardInput))
                return false;
            return Once(open, () => { U.Member<TextBox>(open, "txtVipCardCode").Text = code; Call(open, "Confirm"); });
        }

        /// <summary>
        /// 多帐户收款窗体：按帐户录金额确定；金额超过待收时先看到程序的提示，再录 amounts
        /// </summary>
        private bool MultAccounts(Form open, params string[] amounts)
        {
            // The helper first confirms 99 in the first row, which is more than what is still to
            // be received, so the program's refusal lands in dialogs; the multi-account test
            // asserts "收款金额不能超过待收金额！". It then writes amounts into rows 0, 1, … in order and
            // confirms again, so amounts must not outnumber the grid rows. Example: on a 5.5 sale,
            // "2" and "1" take 3 and leave 2.5 to collect.
            if (!(open is Calmebex.PosUI.Balance.MultAccountPay))
                return false;
            return Once(open, () =>
            {
                DataGridView grid = U.Member<DataGridView>(open, "AccountGrid");
                grid.Rows[0].Cells["Money"].Value = "99";
                Call(open, "BtnConfirm_LinkClicked", null, null);
                for (int i = 0; i < amounts.Length; i++)
                    grid.Rows[i].Cells["Money"].Value = amounts[i];
                Call(open, "BtnConfirm_LinkClicked", null, null);
            });
        }

        /// <summary>
        /// 扫码付款窗体：录付款码确认（替身按测试自己的标记答复）
        /// </summary>
        private static bool ScanPay<T>(Form open, string code, Action<Form> after = null) where T : Form
        {
            // Generic over the form type, so one helper serves WxPayForm, AliPayForm and
            // AllInPayForm. after runs in the same queued action right after the confirm call, so
            // a test can read the form's state and press its buttons there.
            if (!(open is T))
                return false;
            return Once(open, () =>
            {
                U.Member<TextBox>(open, "TxtPayCode").Text = code;
                Call(open, "BtnConfirm_LinkClicked", null, null);
                if (after != null) after(open);
            });
        }

        private static void Scan(Form f)
        {
            // Sends R, not Return, to the amount box handler; in these tests that brings up the
            // scan-pay form for the selected method, which onDialog or Answer then handles.
            f.GetType().GetMethod("OnTxtMoneyBox_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(f, new object[] { U.Member<TextBox>(f, "TxtMoneyBox"), new KeyEventArgs(Keys.R) });
        }

        private static BalanceContext Ctx(Form f)
        {
            // The public Context property is read by reflection because the form arrives as Form
            // and may be either BalanceForm or BuyBackBalanceForm; tests assert WaitMoney,
            // ChangeMoney, Result and TotalInMoney on it.
            return (BalanceContext)f.GetType().GetProperty("Context").GetValue(f, null);
        }

        private string Tip { get { return U.Member<Label>(form, "lblTip").Text; } }

        private string Devices
        {
            get
            {
                // Text file in the program directory where receipts, the drawer opening and
                // customer-display text are recorded. An absent file reads as "", so Contains
                // assertions fail instead of throwing.
                string file = Path.Combine(env.programDir, "PosDevices.txt");
                return File.Exists(file) ? File.ReadAllText(file) : "";
            }
        }

        private static DataTable Bills()
        {
            // Ordered by PosBillNumberID; tests rely on Rows[0] being the first bill saved (the
            // sale) and Rows[1] the next one (the refund).
            return U.Exec("SELECT * FROM PosSaleBillIndex ORDER BY PosBillNumberID");
        }

        private static DataTable Accounts(object billId)
        {
            // Ordered by id, so tests index the payment rows in the order they were saved.
            return U.Exec("SELECT ATypeID, Paystyle, ATotal, comment FROM PosMulAccount WHERE billnumberid=@p0 ORDER BY id", billId);
        }

        private static decimal Cash()
        {
            // Running cash-flow total of the drawer: sales add the cash kept and refunds subtract
            // the cash paid out.
            return PosCashFlowManager.GetPosCashFlowTotal();
        }
        #endregion

        /// <summary>
        /// Cola 3.5 plus water 2 makes 5.5, paid with 10 cash: change is 10 − 5.5 = 4.5 and nothing
        /// is left to collect. The bill is a sale (BillType 305) with two item lines. CashMoney
        /// keeps the 10 handed over, but the payment row and the cash flow hold only the 5.5 kept.
        /// One bill-code seed row and one posclearbill row appear. The device log must show both
        /// items, the 5.50 cash line, the 4.50 change, the drawer and the display change, and the
        /// sale grid is empty afterwards.
        /// </summary>
        [Fact]
        public void Cash_WithChange_SavesBill_PrintsReceipt_OpensDrawer_FeedsDisplay()
        {
            Open();
            Type("6901001");
            Type("6902002");
            Checkout(f =>
            {
                Key(f, Keys.X);
                Pay(f, "10");
                Assert.Equal(4.5m, Ctx(f).ChangeMoney);
                Assert.Equal(0m, Ctx(f).WaitMoney);
                Key(f, Keys.Return);
            });
            Assert.True(dialogs.Count == 0, string.Join(" | ", dialogs));
            DataTable bills = Bills();
            Assert.Equal(1, bills.Rows.Count);
            DataRow bill = bills.Rows[0];
            Assert.Equal(305, Convert.ToInt32(bill["BillType"]));
            Assert.Equal(5.5m, Convert.ToDecimal(bill["TotalInMoney"]));
            Assert.Equal(10m, Convert.ToDecimal(bill["CashMoney"]));
            Assert.Equal(4.5m, Convert.ToDecimal(bill["ChangeMoney"]));
            Assert.Equal(2, U.Exec("SELECT * FROM PosSaleBill WHERE billnumberid=@p0", bill["PosBillNumberID"]).Rows.Count);
            DataTable accounts = Accounts(bill["PosBillNumberID"]);
            Assert.Equal(1, accounts.Rows.Count);
            Assert.Equal("现金", accounts.Rows[0]["Paystyle"].ToString());
            Assert.Equal(5.5m, Convert.ToDecimal(accounts.Rows[0]["ATotal"]));
            Assert.Equal(5.5m, Cash());
            Assert.Equal(1, U.Exec("SELECT * FROM billcode_seed").Rows.Count);
            Assert.Equal(1, U.Exec("SELECT * FROM posclearbill").Rows.Count);

            // 小票：明细、收款、合计、找零；开钱箱；客显找零
            string devices = Devices;
            Assert.Contains("可乐", devices);
            Assert.Contains("矿泉水", devices);
            Assert.Contains("\"fullname\":\"现金\",\"total\":\"5.50\"", devices);
            Assert.Contains("\"caption\":\"找回\",\"key\":\"\",\"value\":\"4.50\"", devices);
            Assert.Contains("钱箱", devices);
            Assert.Contains("Change=4.50", devices);
            Assert.Equal(0, U.Member<DataGridView>(form, "dgvMain").Rows.Count);
        }

        /// <summary>
        /// Bank 2 plus cash 1 is 3 of 5.5, leaving 2.5, so Return is refused. Deleting grid row 1,
        /// the cash row, leaves one payment. Cash 3.5 then makes 2 + 3.5 = 5.5 with no change, and
        /// the bill is saved without pressing Return: the saved rows are bank 2 and cash 3.5, and
        /// the drawer holds 3.5. A second checkout on a one-item bill is cancelled with Escape: no
        /// new bill, the item stays on the sale grid and the state is InputDisplay.
        /// </summary>
        [Fact]
        public void BankAndCash_DeleteLine_Underpay_Cancel()
        {
            Open();
            Type("6901001");
            Type("6902002");
            Checkout(f =>
            {
                Key(f, Keys.Y);
                Pay(f, "2");
                Key(f, Keys.X);
                Pay(f, "1");
                Assert.Equal(2.5m, Ctx(f).WaitMoney);
                // 金额不够时确认：程序自己的提示
                Key(f, Keys.Return);
                Assert.Contains("请先进行结算", string.Join(" | ", dialogs));
                // 删除当前行（现金 1）
                DataGridView grid = U.Member<DataGridView>(f, "BalanceResultGrid");
                grid.CurrentCell = grid.Rows[1].Cells[1];
                Key(f, Keys.Delete);
                Assert.Equal(1, Ctx(f).Result.Count);
                // 现金再录 3.5：同一方式的可替换收款行被替换，待收与找零为0时自动确认
                Key(f, Keys.X);
                Pay(f, "3.5");
            });
            DataTable bills = Bills();
            Assert.Equal(1, bills.Rows.Count);
            DataTable accounts = Accounts(bills.Rows[0]["PosBillNumberID"]);
            Assert.Equal(2, accounts.Rows.Count);
            Assert.Equal("银行卡", accounts.Rows[0]["Paystyle"].ToString());
            Assert.Equal(2m, Convert.ToDecimal(accounts.Rows[0]["ATotal"]));
            Assert.Equal(3.5m, Convert.ToDecimal(accounts.Rows[1]["ATotal"]));
            Assert.Equal(3.5m, Cash());

            // 再开一单，结算后取消：不保存，商品留在开单界面
            Type("6901001");
            Checkout(f => Key(f, Keys.Escape));
            Assert.Equal(1, Bills().Rows.Count);
            Assert.Equal(1, U.Member<DataGridView>(form, "dgvMain").Rows.Count);
            Assert.Equal(RetailState.InputDisplay, RetailVar.RetailCurrState);
            form.NewBill();
        }

        /// <summary>
        /// Rounding 0.6 plus cash 4.9 covers the 5.5, but 0.6 is above the cashier's 0.5, so
        /// confirming is refused. After Delete, a rounding of 9 is refused too, and the form closes
        /// unsaved. The second checkout on the same still-open bill uses 0.5 + 5 = 5.5, which saves
        /// by itself with no messages: PreMoney is 0.5 and the drawer holds 5.
        /// </summary>
        [Fact]
        public void Rounding_WithinCashierLimit_AboveLimitRefused()
        {
            Open();
            Type("6901001");
            Type("6902002");
            Checkout(f =>
            {
                // 抹零 0.6 超过收银员限额 0.5
                Key(f, Keys.M);
                Pay(f, "0.6");
                Key(f, Keys.X);
                Pay(f, "4.9");
                Key(f, Keys.Return);
                Assert.Contains("已超过每单抹零限额", string.Join(" | ", dialogs));
                // 抹零大于待收
                Key(f, Keys.Delete);
                Key(f, Keys.M);
                Pay(f, "9");
            });
            Assert.Equal(0, Bills().Rows.Count);
            Assert.Contains("抹零金额不能大于待收金额", Tip + string.Join(" | ", dialogs));

            dialogs.Clear();
            Checkout(f =>
            {
                Key(f, Keys.M);
                Pay(f, "0.5");
                Key(f, Keys.X);
                Pay(f, "5");
            });
            Assert.True(dialogs.Count == 0, string.Join(" | ", dialogs));
            DataRow bill = Bills().Rows[0];
            Assert.Equal(0.5m, Convert.ToDecimal(bill["PreMoney"]));
            Assert.Equal(5m, Cash());
        }

        /// <summary>
        /// 1 + 2 + 2.5 = 5.5 through custom pay 1, custom pay 2 and charge-to-customer, saved as
        /// soon as nothing is left to collect. The custom rows carry accounts 11 and 12 from the
        /// constructor, and with no cash payment the drawer stays at 0.
        /// </summary>
        [Fact]
        public void CustomPays_AndChargeToCustomer_SaveTheirAccounts()
        {
            Open();
            Type("6901001");
            Type("6902002");
            Checkout(f =>
            {
                Key(f, Keys.B);
                Pay(f, "1");
                Key(f, Keys.N);
                Pay(f, "2");
                Key(f, Keys.G);
                Pay(f, "2.5");
            });
            DataTable accounts = Accounts(Bills().Rows[0]["PosBillNumberID"]);
            Assert.Equal(3, accounts.Rows.Count);
            Assert.Equal("美团", accounts.Rows[0]["Paystyle"].ToString());
            Assert.Equal(11, Convert.ToInt32(accounts.Rows[0]["ATypeID"]));
            Assert.Equal("购物卡", accounts.Rows[1]["Paystyle"].ToString());
            Assert.Equal(12, Convert.ToInt32(accounts.Rows[1]["ATypeID"]));
            Assert.Equal("挂往来", accounts.Rows[2]["Paystyle"].ToString());
            Assert.Equal(0m, Cash());
        }

        /// <summary>
        /// No server is started here. WeChat with R opens WxPayForm, which Answer's default branch
        /// fills and closes, and the checkout keeps no payment and the full 3.5 to collect. The
        /// second part builds a WxPayForm directly, sets its private queryTimes to 0 and fires one
        /// status-timer tick: the form shows failure and its Result is null.
        /// </summary>
        [Fact]
        public void WxPay_DeclinedByStandIn_ShowsFailure_NothingSaved()
        {
            Open();
            Type("6901001");
            Checkout(f =>
            {
                Key(f, Keys.W);
                TextBox box = U.Member<TextBox>(f, "TxtMoneyBox");
                f.GetType().GetMethod("OnTxtMoneyBox_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(f, new object[] { box, new KeyEventArgs(Keys.R) });
                Assert.Equal(0, Ctx(f).Result.Count);
                Assert.Equal(3.5m, Ctx(f).WaitMoney);
            });
            Assert.Contains("微信：支付失败！", dialogs);
            Assert.Equal(0, Bills().Rows.Count);

            // 轮询次数用完仍在支付中：显示失败（可重查），不留付款结果
            using (Calmebex.PosUI.Balance.WxPayForm wx = new Calmebex.PosUI.Balance.WxPayForm(3.5m, 3.5m))
            {
                wx.Result = new BalanceResult();
                wx.GetType().GetField("queryTimes", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wx, 0);
                wx.GetType().GetMethod("Timer_CheckStatus_Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wx, new object[] { null, EventArgs.Empty });
                Assert.Equal("支付失败！", U.Member<Label>(wx, "LabelState").Text);
                Assert.Null(wx.Result);
            }
        }

        /// <summary>
        /// The sale is paid bank 2 plus cash 3.5. The return key and the sale's bill code load both
        /// lines, and Answer gives the default Yes to the "退货" prompt, so this is a whole-bill
        /// refund: the refund form arrives with both payment rows and nothing left to collect. The
        /// refund bill is type 307 with BuyBackType 0 and rows −2 and −3.5. The drawer goes to 3.5
        /// − 3.5 = 0, and both original lines get backqty 1.
        /// </summary>
        [Fact]
        public void Refund_ByOriginalBill_Whole_RefundsEachPayment_MarksBackQty()
        {
            Open();
            Type("6901001");
            Type("6902002");
            Checkout(f => { Key(f, Keys.Y); Pay(f, "2"); Key(f, Keys.X); Pay(f, "3.5"); });
            DataRow sale = Bills().Rows[0];
            Assert.Equal(3.5m, Cash());

            // 退货键，录原单号回车，选【是】整单退货：原单商品与收款行带入退货结算，直接确认
            hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["btnReturnGoods"].KeysDown.KeyCode));
            Type(sale["BillCode"].ToString());
            Assert.Equal(2, U.Member<DataGridView>(form, "dgvMain").Rows.Count);
            Checkout(f =>
            {
                Assert.Equal(2, Ctx(f).Result.Count);
                Assert.Equal(0m, Ctx(f).WaitMoney);
                Key(f, Keys.Return);
            });
            DataRow back = Bills().Rows[1];
            Assert.Equal(307, Convert.ToInt32(back["BillType"]));
            Assert.Equal(0, Convert.ToInt32(back["BuyBackType"]));
            DataTable accounts = Accounts(back["PosBillNumberID"]);
            Assert.Equal(-2m, Convert.ToDecimal(accounts.Rows[0]["ATotal"]));
            Assert.Equal(-3.5m, Convert.ToDecimal(accounts.Rows[1]["ATotal"]));
            Assert.Equal(0m, Cash());
            Assert.Equal(2, U.Exec("SELECT * FROM PosSaleBill WHERE billnumberid=@p0 AND backqty=1", sale["PosBillNumberID"]).Rows.Count);
        }

        /// <summary>
        /// A 3.5 cash sale first puts 3.5 in the drawer. An empty entry after the return key starts
        /// a refund with no original bill (state BuyBack), and two colas make 7. Cash 7 is refused
        /// because the drawer holds 3.5, cash 3 is taken, and bank 4 clears the rest; the bill is
        /// saved after a final 0 entry. The refund has BuyBackType 2 with rows −3 and −4, the
        /// drawer ends at 3.5 − 3 = 0.5, and the receipt shows −3.00 cash.
        /// </summary>
        [Fact]
        public void Refund_WithoutOriginalBill_CashLimitedByDrawer_ThenCash()
        {
            Open();
            // 先卖一单现金 3.5 进钱箱
            Type("6901001");
            Checkout(f => { Key(f, Keys.X); Pay(f, "3.5"); });
            Assert.Equal(3.5m, Cash());

            // 无原单退货两瓶可乐 7.00：现金超过钱箱被拒
            hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["btnReturnGoods"].KeysDown.KeyCode));
            Type("");
            Assert.Equal(RetailState.BuyBack, RetailVar.RetailCurrState);
            Type("6901001");
            Type("6901001");
            Checkout(f =>
            {
                Key(f, Keys.X);
                Pay(f, "7");
                Assert.Contains("现金退款金额不能大于钱箱金额", string.Join(" | ", dialogs));
                Pay(f, "3");
                Key(f, Keys.Y);
                Pay(f, "4");
                Assert.Equal(0m, Ctx(f).WaitMoney);
                Pay(f, "0");
            });
            DataTable bills = Bills();
            Assert.Equal(2, bills.Rows.Count);
            DataRow back = bills.Rows[1];
            Assert.Equal(307, Convert.ToInt32(back["BillType"]));
            Assert.Equal(2, Convert.ToInt32(back["BuyBackType"]));
            DataTable accounts = Accounts(back["PosBillNumberID"]);
            Assert.Equal(-3m, Convert.ToDecimal(accounts.Rows[0]["ATotal"]));
            Assert.Equal(-4m, Convert.ToDecimal(accounts.Rows[1]["ATotal"]));
            Assert.Equal(0.5m, Cash());
            Assert.Contains("\"fullname\":\"现金\",\"total\":\"-3.00\"", Devices);
        }

        /// <summary>
        /// Calls DoBalance.DoVipBalance directly instead of opening a form, with the state set to
        /// Balance, a stored-value member card set and both balance labels reading 100. Entering 5
        /// against the 3.5 still owed is refused with the tip text; 2 is accepted and the tip shows
        /// it. The static member-card fields are reset here as well as in Dispose.
        /// </summary>
        [Fact]
        public void QuickVipBalance_ChecksWaitingMoney()
        {
            Open();
            Type("6901001");
            RetailVar.SetRetailCurrState(RetailState.Balance);
            RetailVar.VipCardId = 1;
            RetailVar.VipCardIsCz = true;
            NetWorkOnline();
            U.Member<Label>(form, "lblcZyeMoney").Text = "100";
            U.Member<Label>(form, "lblstypecZyeMoney").Text = "100";
            // 大于待收 3.5 被拒；原来任何正数都被拒
            input.Text = "5";
            DoBalanceCall("DoVipBalance");
            Assert.Equal("会员支付不能大于单据待收金额，请重新输入付款金额！", Tip);
            input.Text = "2";
            DoBalanceCall("DoVipBalance");
            Assert.Contains("付款：2", Tip);
            RetailVar.VipCardId = -1;
            RetailVar.VipCardIsCz = false;
        }

        private static void DoBalanceCall(string method)
        {
            typeof(RetailForm).Assembly.GetType("Calmebex.PosUI.UIHelper.DoBalance")
                .GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        }

        private static void NetWorkOnline()
        {
            Calmebex.AppUtils.NetWork.SystemNetWorkStatus = NetWorkStatus.Online;
        }

        /// <summary>
        /// Entering V0001 through VipCardInput makes VipCardId 1. In the checkout, J selects points
        /// with PerCent 100: an empty entry does nothing, 0 is refused and 1 is taken. Cash 10 then
        /// makes 11 paid, so change is 11 − total, and putting 2 of it on the card leaves 11 −
        /// total − 2. While the card id is changed on the server, confirming fails with a message
        /// and nothing is saved; once the id is restored, the second Return saves the bill.
        /// </summary>
        [Fact]
        public void PointsPay_AndChangeOntoCard_BookedOnTheCard()
        {
            // 积分收款要先在开单界面录会员卡（V0001：余额 500、积分 1200，100 分抵 1 元）
            StartServer();
            Open();
            onDialog = open => CardInput(open, "V0001");
            hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["InputVipCard"].KeysDown.KeyCode));
            Assert.Equal(1, RetailVar.VipCardId);
            Type("6901001");
            Type("6902002");
            decimal total = 0m;
            Checkout(f =>
            {
                total = Ctx(f).TotalInMoney;
                Key(f, Keys.J);
                Assert.Equal(100, ((BalanceForm)f).PerCent);
                // 空框回车：什么也不收，不报错
                Pay(f, "");
                Pay(f, "0");
                Assert.Contains("积分收款只能录入大于0的整数", string.Join(" | ", dialogs));
                Pay(f, "1");
                Key(f, Keys.X);
                Pay(f, "10");
                // 找零中 2 元存入储值卡
                U.Member<TextBox>(f, "saveInCzMoney").Text = "2";
                Assert.Equal(11m - total - 2m, Ctx(f).ChangeMoney);
                // 服务器上查不到这张卡时不存入、不结账，提示重试
                server.Data.Exec("UPDATE VipCard SET VipCardID=99 WHERE VipCardID=1");
                Key(f, Keys.Return);
                Assert.Contains("会员卡积分、储值处理失败", string.Join(" | ", dialogs));
                server.Data.Exec("UPDATE VipCard SET VipCardID=1 WHERE VipCardID=99");
                Key(f, Keys.Return);
            });
            DataRow bill = Bills().Rows[0];
            Assert.Equal(2m, Convert.ToDecimal(bill["SaveInCzMoney"]));
            DataTable accounts = Accounts(bill["PosBillNumberID"]);
            Assert.Equal("积分收款", accounts.Rows[0]["Paystyle"].ToString());
            Assert.Equal(6, Convert.ToInt32(accounts.Rows[0]["ATypeID"]));
            Assert.Equal(1m, Convert.ToDecimal(accounts.Rows[0]["ATotal"]));
            Assert.Equal("V0001", accounts.Rows[0]["comment"].ToString());
            // The cash row keeps 10 minus the change that was left. The card balance goes 500 + 2
            // = 502, and the server's total points move by the jf row's cent, which must be at
            // most −100 + ⌈total⌉. The bill's CurrentCent equals the server's new total.
            Assert.Equal(10m - (11m - total - 2m), Convert.ToDecimal(accounts.Rows[1]["ATotal"]));
            // 服务器：卡余额 +2，积分 -100 加本单积分；本地单据记下服务器答复的当前积分
            Dictionary<string, object> card = ServerRow("SELECT czYeMoney, totalCent FROM VipCard WHERE VipCardID=1");
            Assert.Equal(502m, Convert.ToDecimal(card["czYeMoney"]));
            int cent = Convert.ToInt32(ServerRow("SELECT cent FROM VipBill WHERE vipcardid=1 AND billtype='jf'")["cent"]);
            Assert.Equal(1200 + cent, Convert.ToInt32(card["totalCent"]));
            Assert.True(cent <= -100 + (int)Math.Ceiling(total), cent.ToString());
            Assert.Equal(Convert.ToInt32(card["totalCent"]), Convert.ToInt32(bill["CurrentCent"]));
        }

        [Fact]
        public void VipSale_ThenWholeRefund_TakesBackThePointsEarned()
        {
            // V0001（积分 1200，每元 1 分）买可乐 3.33 得 3 分；整单退货时 GetPtypeVipCardCent 扣回同样的 3 分
            StartServer();
            Open();
            onDialog = open => CardInput(open, "V0001");
            hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["InputVipCard"].KeysDown.KeyCode));
            Type("6901001");
            Checkout(f => { Key(f, Keys.X); Pay(f, "10"); Key(f, Keys.Return); });
            // After the sale the server card shows 1203. The whole refund (default Yes) saves
            // CurrentCent −3 on the refund bill and returns the card to 1200.
            Assert.Equal(1203, Convert.ToInt32(ServerRow("SELECT totalCent FROM VipCard WHERE VipCardID=1")["totalCent"]));
            hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["btnReturnGoods"].KeysDown.KeyCode));
            Type(Bills().Rows[0]["BillCode"].ToString());
            Checkout(f => Key(f, Keys.Return));
            Assert.Equal(-3, Convert.ToInt32(Bills().Rows[1]["CurrentCent"]));
            Assert.Equal(1200, Convert.ToInt32(ServerRow("SELECT totalCent FROM VipCard WHERE VipCardID=1")["totalCent"]));
        }

        [Fact]
        public void VipCardPay_WithTheSeedsStoredValueAccount_SavesTheCardMoneyOnTheBill()
        {
            // 储值账户用服务器种子里本机的配置（资料下载带来的就是这一行）
            StartServer();
            // The local VIPMoneyID is copied from the server's PosConfigInfo row 1 before Open.
            U.Exec("UPDATE PosConfigInfo SET VIPMoneyID=@p0", server.Data.Scalar("SELECT VIPMoneyID FROM PosConfigInfo WHERE ID=1"));
            Open();
            onDialog = open => CardInput(open, "V0001");
            hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["InputVipCard"].KeysDown.KeyCode));
            Type("6901001");
            decimal paid = 0m;
            // C selects the member card and the whole amount still owed is paid from it, which
            // saves the bill. VipCurrentMoney holds that amount, the receipt shows it with 500 −
            // paid remaining, and the server balance drops by the same amount.
            Checkout(f =>
            {
                Key(f, Keys.C);
                paid = Ctx(f).WaitMoney;
                Pay(f, paid.ToString());
            });
            DataRow bill = Bills().Rows[0];
            Assert.True(paid > 0m);
            Assert.Equal(paid, Convert.ToDecimal(bill["VipCurrentMoney"]));
            Assert.Contains("\"储值卡消费金额\",\"key\":\"\",\"value\":\"" + paid.ToString("0.00") + "\"", Devices);
            Assert.Contains("\"储值卡剩余金额\",\"key\":\"\",\"value\":\"" + (500m - paid).ToString("0.00") + "\"", Devices);
            Assert.Equal(500m - paid, Convert.ToDecimal(ServerRow("SELECT czYeMoney FROM VipCard WHERE VipCardID=1")["czYeMoney"]));
        }

        [Fact]
        public void MultiAccountPay_ThenPartialRefund_ByVipCardCustomPayAndMultiAccount()
        {
            // Multiple accounts are enabled, with accounts 2 and 8 as banks and 1 as cash. On the
            // 5.5 sale, D with MultAccounts "2" and "1" is refused at 99 first and then takes 2 +
            // 1 = 3; the 2.5 left is paid in cash. The first payment row is 银行卡 2 marked 多账户, and
            // the second uses account 8 for 1.
            StartServer();
            U.Exec("UPDATE PosConfigInfo SET enablemultipleaccounts=1");
            U.Exec("INSERT INTO Ac_Items(nId,IsBank,FullName,UserCode) VALUES(2,1,'银行卡','1002'),(8,1,'工商银行','1003'),(1,0,'现金','1001')");
            Open();
            Type("6901001");
            Type("6902002");
            onDialog = open => MultAccounts(open, "2", "1");
            Checkout(f =>
            {
                Key(f, Keys.D);
                Assert.Contains("收款金额不能超过待收金额！", string.Join(" | ", dialogs));
                Assert.Equal(2.5m, Ctx(f).WaitMoney);
                Key(f, Keys.X);
                Pay(f, "2.5");
            });
            DataRow sale = Bills().Rows[0];
            DataTable accounts = Accounts(sale["PosBillNumberID"]);
            Assert.Equal("银行卡|2|多账户", accounts.Rows[0]["Paystyle"] + "|" + Convert.ToDecimal(accounts.Rows[0]["ATotal"]).ToString("0.##") + "|" + accounts.Rows[0]["comment"]);
            Assert.Equal(8, Convert.ToInt32(accounts.Rows[1]["ATypeID"]));
            Assert.Equal(1m, Convert.ToDecimal(accounts.Rows[1]["ATotal"]));

            // 按原单部分退货：选【否】，在退货商品列表勾选可乐
            backAnswer = DialogResult.No;
            // With backAnswer No, the bill code opens BackBillsForm. The script ticks cola, starts
            // an uncommitted edit that unticks it, calls selectAll and records the cell; the
            // assertion that it is true shows select-all leaves the row ticked. A second selectAll
            // and an explicit tick leave cola chosen before Selects, so the sale grid ends with
            // one line.
            object tickedByF4 = null;
            onDialog = open =>
            {
                if (!(open is BackBillsForm))
                    return false;
                return Once(open, () =>
                {
                    DataGridView grid = U.Member<DataGridView>(open, "dgvMain");
                    // 可乐先勾上，再点一下取消（格子还在编辑中），然后按 F4 全选：可乐也是勾上的
                    grid.Rows[0].Cells["ckAll"].Value = true;
                    grid.CurrentCell = grid.Rows[0].Cells["ckAll"];
                    grid.BeginEdit(false);
                    ((IDataGridViewEditingCell)grid.CurrentCell).EditingCellFormattedValue = false;
                    grid.NotifyCurrentCellDirty(true);
                    Call(open, "selectAll");
                    tickedByF4 = grid.Rows[0].Cells["ckAll"].Value;
                    Call(open, "selectAll");
                    grid.Rows[0].Cells["ckAll"].Value = true;
                    Call(open, "Selects");
                });
            };
            hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["btnReturnGoods"].KeysDown.KeyCode));
            Type(sale["BillCode"].ToString());
            Assert.Equal(true, tickedByF4);
            Assert.Equal(1, U.Member<DataGridView>(form, "dgvMain").Rows.Count);

            // 退 3.5：会员卡 1（V0001 退回卡里）、自定义支付 0.5、多帐户 1.5 + 0.5
            onDialog = open => CardInput(open, "V0001") || MultAccounts(open, "1.5", "0.5");
            // The refund reaches 0 to collect before Return, with MultAccounts' 99 refused first.
            // It is BuyBackType 1 with four rows in entry order: card −1 with comment V0001, 美团
            // −0.5, −1.5, and 工商银行 (account 8) last. Only the cola line gets backqty 1, and the
            // card balance goes 500 + 1 = 501.
            Checkout(f =>
            {
                Assert.Equal(3.5m, Ctx(f).WaitMoney);
                Key(f, Keys.C);
                Pay(f, "1");
                Key(f, Keys.B);
                Pay(f, "0.5");
                Key(f, Keys.D);
                Assert.Equal(0m, Ctx(f).WaitMoney);
                Key(f, Keys.Return);
            });
            DataRow back = Bills().Rows[1];
            Assert.Equal(307, Convert.ToInt32(back["BillType"]));
            Assert.Equal(1, Convert.ToInt32(back["BuyBackType"]));
            DataTable refunds = Accounts(back["PosBillNumberID"]);
            Assert.Equal(4, refunds.Rows.Count);
            Assert.Equal("V0001", refunds.Rows[0]["comment"].ToString());
            Assert.Equal(-1m, Convert.ToDecimal(refunds.Rows[0]["ATotal"]));
            Assert.Equal("美团", refunds.Rows[1]["Paystyle"].ToString());
            Assert.Equal(-0.5m, Convert.ToDecimal(refunds.Rows[1]["ATotal"]));
            Assert.Equal(-1.5m, Convert.ToDecimal(refunds.Rows[2]["ATotal"]));
            Assert.Equal("工商银行", refunds.Rows[3]["Paystyle"].ToString());
            Assert.Equal(1, U.Exec("SELECT * FROM PosSaleBill WHERE billnumberid=@p0 AND backqty=1", sale["PosBillNumberID"]).Rows.Count);
            Assert.Equal(501m, Convert.ToDecimal(ServerRow("SELECT czYeMoney FROM VipCard WHERE VipCardID=1")["czYeMoney"]));
        }

        /// <summary>
        /// 可乐 3.5 + 矿泉水 2：微信付 2、支付宝付 3.5（测试先在替身上标记这两个付款码已付）
        /// </summary>
        private DataRow SellByWxAndAlipay(string tail)
        {
            // The server starts, and both payment codes are marked paid through the WeChat and
            // Alipay SDK classes' MarkPaid before Open and checkout. tail keeps each caller's
            // codes different. WeChat takes the 2 typed in the amount box, leaving 5.5 − 2 = 3.5,
            // and Alipay then pays the rest, which saves the bill. Returns the sale's index row.
            StartServer();
            Calmebex.WxPayAPI.MicroPay.MarkPaid("1345000000000000" + tail);
            Com.Alipay.F2FBiz.MarkPaid("2800000000000000" + tail);
            Open();
            Type("6901001");
            Type("6902002");
            onDialog = open => ScanPay<Calmebex.PosUI.Balance.WxPayForm>(open, "1345000000000000" + tail)
                || ScanPay<Calmebex.PosUI.Balance.AliPayForm>(open, "2800000000000000" + tail);
            Checkout(f =>
            {
                Key(f, Keys.W);
                U.Member<TextBox>(f, "TxtMoneyBox").Text = "2";
                Scan(f);
                Assert.Equal(3.5m, Ctx(f).WaitMoney);
                Key(f, Keys.Z);
                Scan(f);
            });
            return Bills().Rows[0];
        }

        /// <summary>
        /// Both payment rows keep a non-empty comment, the trade number. The WeChat one is then
        /// marked paid on the gateway so its refund is accepted. The whole refund must raise no
        /// "退款失败" message, saves −2 and −3.5, and the server's Payment row for the WeChat trade is
        /// flagged refunded.
        /// </summary>
        [Fact]
        public void WxPayAndAlipay_PaidAfterTestMarksCodes_ThenWholeRefund()
        {
            DataRow sale = SellByWxAndAlipay("21");
            DataTable accounts = Accounts(sale["PosBillNumberID"]);
            Assert.Equal("微信", accounts.Rows[0]["Paystyle"].ToString());
            Assert.Equal(2m, Convert.ToDecimal(accounts.Rows[0]["ATotal"]));
            Assert.Equal("支付宝", accounts.Rows[1]["Paystyle"].ToString());
            string wxTrade = accounts.Rows[0]["comment"].ToString();
            Assert.NotEqual("", wxTrade);
            Assert.NotEqual("", accounts.Rows[1]["comment"].ToString());

            // 整单退货：微信经退款地址（网关替身认得这笔已付订单才退）、支付宝经当面付退款
            SetPaid(wxTrade);
            hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["btnReturnGoods"].KeysDown.KeyCode));
            Type(sale["BillCode"].ToString());
            Checkout(f => Key(f, Keys.Return));
            Assert.True(dialogs.TrueForAll(d => !d.Contains("退款失败")), string.Join(" | ", dialogs));
            DataTable refunds = Accounts(Bills().Rows[1]["PosBillNumberID"]);
            Assert.Equal(-2m, Convert.ToDecimal(refunds.Rows[0]["ATotal"]));
            Assert.Equal(-3.5m, Convert.ToDecimal(refunds.Rows[1]["ATotal"]));
            Assert.Equal(1, Convert.ToInt32(ServerRow("SELECT refunded FROM Payment WHERE reqsn=@p0", wxTrade)["refunded"]));
        }

        /// <summary>
        /// Two partial refunds of the same sale: first the water line back through WeChat for 2,
        /// then the cola line through Alipay for 3.5. Each refund form first gets 1, which the
        /// program refuses because it differs from the original payment, and then the right amount.
        /// Afterwards there are three bills, each refund holds a single row, and both original
        /// lines have backqty 1.
        /// </summary>
        [Fact]
        public void PartialRefunds_ThroughWeChatAndAlipayRefundForms()
        {
            DataRow sale = SellByWxAndAlipay("22");
            SetPaid(Accounts(sale["PosBillNumberID"]).Rows[0]["comment"].ToString());
            backAnswer = DialogResult.No;
            int row = 0;
            onDialog = open =>
            {
                if (open is BackBillsForm)
                    return Once(open, () =>
                    {
                        U.Member<DataGridView>(open, "dgvMain").Rows[row].Cells["ckAll"].Value = true;
                        Call(open, "Selects");
                    });
                // 退款窗体：退款金额须等于原付款金额；先录不等的金额看到程序的提示
                if (open is Calmebex.PosUI.BuyBack.WxBuyBack || open is Calmebex.PosUI.BuyBack.AliBuyBack)
                    return Once(open, () =>
                    {
                        TextBox amount = U.Member<TextBox>(open, open is Calmebex.PosUI.BuyBack.WxBuyBack ? "refund_fee" : "WIDrefund_amount");
                        amount.Text = "1";
                        Call(open, "BtnConfirm_LinkClicked", null, null);
                        amount.Text = row == 1 ? "2" : "3.5";
                        Call(open, "BtnConfirm_LinkClicked", null, null);
                    });
                return false;
            };
            // 先退矿泉水（微信 2），再退可乐（支付宝 3.5）
            foreach (Keys pay in new[] { Keys.W, Keys.Z })
            {
                // row is read by the onDialog closure, so it is set before each return key: 1
                // picks the water line and the 2 WeChat amount, 0 the cola line and the 3.5 Alipay
                // amount.
                row = pay == Keys.W ? 1 : 0;
                hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["btnReturnGoods"].KeysDown.KeyCode));
                Type(sale["BillCode"].ToString());
                Checkout(f =>
                {
                    Key(f, pay);
                    Scan(f);
                    Assert.Equal(0m, Ctx(f).WaitMoney);
                    Key(f, Keys.Return);
                });
            }
            Assert.Contains("退款金额必须等于订单金额", string.Join(" | ", dialogs));
            DataTable bills = Bills();
            Assert.Equal(3, bills.Rows.Count);
            DataRow wx = Accounts(bills.Rows[1]["PosBillNumberID"]).Rows[0];
            Assert.Equal("微信|-2", wx["Paystyle"] + "|" + Convert.ToDecimal(wx["ATotal"]).ToString("0.##"));
            DataRow ali = Accounts(bills.Rows[2]["PosBillNumberID"]).Rows[0];
            Assert.Equal("支付宝|-3.5", ali["Paystyle"] + "|" + Convert.ToDecimal(ali["ATotal"]).ToString("0.##"));
            Assert.Equal(2, U.Exec("SELECT * FROM PosSaleBill WHERE billnumberid=@p0 AND backqty=1", sale["PosBillNumberID"]).Rows.Count);
        }

        /// <summary>
        /// AllInPay is chosen with V and R. The server first reports the payment unpaid, so the
        /// form shows 支付失败！. The script reads the order number from the private _out_trade_reqsn,
        /// marks it paid and presses the recheck button; after that the payment counts, and the
        /// bill saves with that number as the comment. The whole refund then raises no failure, and
        /// the server marks the Payment refunded.
        /// </summary>
        [Fact]
        public void AllInPay_DeclinedThenRecheckedAfterTestMarksPaid_ThenWholeRefund()
        {
            StartServer();
            Open();
            Type("6901001");
            string reqsn = null, state = null;
            onDialog = open => ScanPay<Calmebex.PosUI.Balance.AllInPayForm>(open, "134500000000000031", pay =>
            {
                // 替身先答复未付；测试自己把这笔设为已付后，按【重查交易状态】
                state = U.Member<Label>(pay, "LabelState").Text;
                reqsn = U.Member<string>(pay, "_out_trade_reqsn");
                SetPaid(reqsn);
                Call(pay, "buttonPosEx1_Click", null, EventArgs.Empty);
            });
            Checkout(f =>
            {
                Key(f, Keys.V);
                Scan(f);
            });
            Assert.Equal("支付失败！", state);
            DataRow sale = Bills().Rows[0];
            DataTable accounts = Accounts(sale["PosBillNumberID"]);
            Assert.Equal("易支付", accounts.Rows[0]["Paystyle"].ToString());
            Assert.Equal(reqsn, accounts.Rows[0]["comment"].ToString());

            hotKey.KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey["btnReturnGoods"].KeysDown.KeyCode));
            Type(sale["BillCode"].ToString());
            Checkout(f => Key(f, Keys.Return));
            Assert.True(dialogs.TrueForAll(d => !d.Contains("退款失败")), string.Join(" | ", dialogs));
            Assert.Equal(-3.5m, Convert.ToDecimal(Accounts(Bills().Rows[1]["PosBillNumberID"]).Rows[0]["ATotal"]));
            Assert.Equal(1, Convert.ToInt32(ServerRow("SELECT refunded FROM Payment WHERE reqsn=@p0", reqsn)["refunded"]));
        }

        /// <summary>
        /// Works on BalanceContext and DataAssembly without any form. Total 10 with bank 4 leaves
        /// 6. A replaceable cash 1 and then 5 replace each other, so 4 + 5 = 9 leaves 1. A plain
        /// cash 5 brings the paid amount to 14: nothing left to collect and change 14 − 10 = 4.
        /// </summary>
        [Fact]
        public void Rules_ChangeWaitMoneyAndMergedCash()
        {
            BalanceContext context = new BalanceContext { TotalInMoney = 10m };
            context.AddResult(new BalanceResult { ATypeID = 2, Style = PayStyle.BankCard, STyleName = "银行卡", Money = 4m });
            Assert.Equal(6m, context.WaitMoney);
            // 可替换的现金行再录一次是替换，不是累加
            context.AddResult(new BalanceResult { ATypeID = 1, Style = PayStyle.Cash, STyleName = "现金", Money = 1m, CanReplace = true });
            context.AddResult(new BalanceResult { ATypeID = 1, Style = PayStyle.Cash, STyleName = "现金", Money = 5m, CanReplace = true });
            Assert.Equal(1m, context.WaitMoney);
            context.AddResult(new BalanceResult { ATypeID = 1, Style = PayStyle.Cash, STyleName = "现金", Money = 5m });
            Assert.Equal(0m, context.WaitMoney);
            Assert.Equal(4m, context.ChangeMoney);

            // 保存时同账户同备注的现金行合并为一行
            Dictionary<string, object> data = new Dictionary<string, object> { { "dgvMain", new DataTable() }, { "IsMulAccountPay", false } };
            // With an empty item table and no multi-account payment, AssemblyBillPro merges the
            // two cash rows, 5 + 5, into one row of 10 next to the bank row.
            BillIndex bill = DataAssembly.AssemblyBillPro(1, data, context);
            Assert.Equal(2, bill.accounts.Count);
            Assert.Equal(10m, bill.accounts.Find(a => a.Paystyle == "现金").ATotal);
        }
    }
}
