/*
 * Exercises member-card features through the program's own forms, connected to an in-process
 * server that the UiSaleFormTests environment starts. Cards are put on the reader by writing the
 * reader file. Modal dialogs are answered or closed by a timer set up in Answer, which also
 * records each prompt in dialogs. Private controls, fields and handlers are reached by reflection.
 * Results are checked on the forms and by querying the server's data. Static card state and the
 * permission string are reset in Dispose so tests in the collection do not leak into each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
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
    /// 会员卡各项工作经程序自己的窗体与读卡组件（AutoVipHelper → GarveTo → 读卡器替身 GarveToCard.txt）
    /// 联到本进程内的后台服务替身。服务器种子：卡 1 V0001 王芳（余额 500、积分 1200）、卡 2 V0002 金卡（密码 666666、积分 5000）、
    /// 卡 3 V0003 非储值、卡 4 V0004 挂失、卡 5 V0005 已过期；积分规则 100 分换 1 元、1000 分换 12 元；金卡商品 13 会员价 62.9
    /// </summary>
    [Collection("UiSaleForm")]
    public class VipCardTests : IDisposable
    {
        /// <summary>
        /// Supplies the temporary program folder, database helpers and in-process server; it is
        /// disposed last in Dispose, after the static state is reset.
        /// </summary>
        private readonly UiSaleFormTests env = new UiSaleFormTests();
        /// <summary>
        /// Texts of the dialogs the timer saw and closed, in order; tests assert on it through
        /// Shown.
        /// </summary>
        private readonly List<string> dialogs = new List<string>();
        private readonly Calmebex.CarpaServer.PosServer server;
        /// <summary>
        /// Timer created by Answer; at most one runs at a time, and it is disposed before a new one
        /// starts and in Dispose.
        /// </summary>
        private System.Windows.Forms.Timer closer;

        public VipCardTests()
        {
            server = env.StartServer();
            Calmebex.AppUtils.NetWork.SystemNetWorkStatus = NetWorkStatus.Online;
            // Gives the local configuration a store and a default customer so sales and member
            // forms have them.
            U.Exec("UPDATE PosConfigInfo SET StypeId='00001', BtypeId='0000100001', bfullname='零售客户'");
            U.Exec("INSERT INTO Sysdata(subname,subvalue) VALUES('vipcarddonotinput','1')");
            // Filled with 3000 '1' characters for the duration of the test and emptied again in
            // Dispose.
            Limit.LimitString = new string('1', 3000);
        }

        public void Dispose()
        {
            // The timer is stopped first so it no longer answers dialogs while the environment is
            // torn down.
            if (closer != null) closer.Dispose();
            // VipCardId and VipCardTypeId are static, so the selected card would otherwise carry
            // into the next test.
            RetailVar.VipCardId = -1;
            RetailVar.VipCardTypeId = 0;
            Limit.LimitString = string.Empty;
            env.Dispose();
        }

        #region 帮助
        /// <summary>
        /// 读卡器设为 RF，卡上（M1 第 13 块）写着会员卡 ID；id 为 null 时拿走卡
        /// </summary>
        private void Card(string id)
        {
            // Always saves an RF reader on port 0, so each test starts from the same reader
            // settings whatever was saved earlier.
            Assert.True(CommonUtils.SaveVipCardConfigInfo(new VipCardConfigModel { ReadCardType = "RF", Port = 0, Baud = 9600 }));
            string file = Path.Combine(env.programDir, "GarveToCard.txt");
            if (id == null)
                File.Delete(file);
            else
                File.WriteAllText(file, id == "" ? "" : "B13=" + BitConverter.ToString(Encoding.ASCII.GetBytes(id.PadRight(16, '\0'))).Replace("-", ""));
        }

        private string CardOnReader()
        {
            // Returns whatever the reader component last wrote to the card file.
            string text = File.ReadAllText(Path.Combine(env.programDir, "GarveToCard.txt"));
            return text;
        }

        private Dictionary<string, object> Server(string sql, params object[] args)
        {
            // Returns the first matching server row as a dictionary; the refusal checks expect
            // null when nothing matches.
            return server.Data.Row(sql, args);
        }

        private static object Call(object target, string method, params object[] args)
        {
            // Looks up public and non-public instance methods; the arguments are passed exactly as
            // given.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        private static T F<T>(object target, string name)
        {
            return U.Member<T>(target, name);
        }

        private static void Click(object target, string handler)
        {
            // Passes a null sender; the handlers reached this way take the event args only.
            Call(target, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// 模态框由定时器回答：answer 处理的窗体不关，其余提示框记下内容后关闭
        /// </summary>
        private void Answer(Form main, Func<Form, bool> answer)
        {
            // Replaces any earlier timer so two timers never answer the same dialog.
            if (closer != null) closer.Dispose();
            closer = U.CloseDialogs(main, dialogs, f =>
            {
                // Mono 的 MessageBox 自己画文字，没有 Label：记下其内容
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                // The timer fires repeatedly while a box is open, so each message is recorded
                // once.
                if (text != null && !dialogs.Contains("MessageBox:" + text.GetValue(f)))
                    dialogs.Add("MessageBox:" + text.GetValue(f));
                // With no answer function every form is treated as unhandled, recorded and closed.
                return answer != null && answer(f);
            });
        }

        private string Shown()
        {
            return string.Join(" | ", dialogs);
        }

        private static void Press(RetailForm form, string key)
        {
            // Finds the key bound to the named action in the hot-key table and sends it through
            // the form's own key handler.
            F<RetailHotKey>(form, "hotKey").KeyDown(form, new KeyEventArgs(RetailHotKey.ArryKey[key].KeysDown.KeyCode));
        }
        #endregion

        /// <summary>
        /// 开单界面录会员卡（F10）：读卡器读到卡 2，输错一次密码再输对，已录商品按金卡会员价重新计价
        /// </summary>
        [Fact]
        public void SaleScreen_CardReadByReader_AsksPassword_RepricesToVipPrice()
        {
            // Product 13 has retail price 69.9 and barcode 6948195800057, so the Return below adds
            // it as the first grid row.
            U.Exec("INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted) VALUES(13,'0013','金龙鱼调和油','金龙鱼调和油','6948195800057',0)");
            U.Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(13,131,'桶',1,1,0)");
            U.Exec("INSERT INTO PType_Price(pid,retailprice) VALUES(13,69.9)");
            Card("2");
            // Counts password attempts: the first gets the wrong "111", the second the correct
            // "666666".
            int tries = 0;
            using (RetailForm form = new RetailForm())
            {
                form.Show();
                Answer(form, f =>
                {
                    // Left open and untouched, because the card comes from the reader rather than
                    // typed input.
                    if (f is VipCardInput) return true;
                    if (f is VipPassWordInput)
                    {
                        F<TextBox>(f, "txtPassWord").Text = tries++ == 0 ? "111" : "666666";
                        Click(f, "btnOk_Click");
                        return true;
                    }
                    // The repricing question has no type of its own, so it is found by its text
                    // and answered OK.
                    if (f.Controls.Cast<Control>().Any(c => c.Text.Contains("重新计算价格")))
                    {
                        f.DialogResult = DialogResult.OK;
                        return true;
                    }
                    return false;
                });
                TextBox input = F<TextBox>(form, "txbInput");
                RetailHotKey hotKey = F<RetailHotKey>(form, "hotKey");
                input.Text = "6948195800057";
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                Press(form, "InputVipCard");
                // An empty list means no prompt had to be recorded and closed, so every dialog was
                // one the answer handled.
                Assert.True(dialogs.Count == 0, Shown());
                Assert.Equal(2, tries);
                Assert.Equal(2, RetailVar.VipCardId);
                Assert.StartsWith("V0002,持卡人：赵敏", F<Label>(form, "lblVipCardInfo").Text);
                DataGridViewRow row = F<DataGridView>(form, "dgvMain").Rows[0];
                // The row moves from the retail 69.9 to the gold-card member price 62.9.
                Assert.Equal(62.9m, Convert.ToDecimal(row.Cells["price"].Value));
                form.Close();
            }
        }

        /// <summary>
        /// 输入卡号或手机号：未知、挂失、停用、过期、不适用本门店各给程序的提示；一个手机号有两张卡时弹出选卡框
        /// </summary>
        [Fact]
        public void SaleScreen_TypedCodes_RefusalsAndChoiceAmongSeveralCards()
        {
            // A deleted value of '2' is what makes card 3 report as stopped.
            server.Data.Exec("UPDATE VipCard SET deleted='2' WHERE VipCardID=3");
            // Cards 1 and 2 now share one phone number, so typing it must offer both.
            server.Data.Exec("UPDATE VipCard SET btel='13900000000' WHERE VipCardID IN (1,2)");
            // Card 9 is valid but limited to store '2', which is not this store.
            server.Data.Exec("INSERT INTO VipCard(VipCardID,VipCardCode,VipCardTypeID,bname,EndDate,isapplyallpos,applicablestoreid) VALUES(9,'V0009',1,'郑','2099-12-31',0,'2')");
            string typed = "";
            List<int> offered = new List<int>();
            using (RetailForm form = new RetailForm())
            {
                form.Show();
                Answer(form, f =>
                {
                    if (f is VipCardInput)
                    {
                        // The code is read when the input box appears, so typed must be set before
                        // each Press.
                        F<TextBox>(f, "txtVipCardCode").Text = typed;
                        Call(f, "Confirm");
                        return true;
                    }
                    if (f is VipCardFrm)
                    {
                        DataGridView grid = F<DataGridView>(f, "dataGridViewPos1");
                        offered.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["VipCard_ID"].Value)));
                        // Picks the second offered card, card 2; CurrentCell must be a visible
                        // cell, so the first visible one is used.
                        grid.CurrentCell = grid.Rows[1].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                        Click(f, "btnOk_Click");
                        return true;
                    }
                    return false;
                });
                Label tip = F<Label>(form, "lblTip");
                Dictionary<string, string> expected = new Dictionary<string, string>
                {
                    { "NOPE", "所查询的会员卡不存在！" }, { "V0004", "该会员卡已挂失" }, { "V0003", "该会员卡已停用" },
                    { "V0005", "该会员卡已过有效期,服务器当前日期为【" + DateTime.Now.ToString("yyyy-MM-dd") + "】" },
                    { "V0009", "该会员卡不适用于当前门店" }
                };
                foreach (KeyValuePair<string, string> pair in expected)
                {
                    typed = pair.Key;
                    Press(form, "InputVipCard");
                    Assert.Equal(pair.Value, tip.Text);
                    // A refused code leaves no card selected.
                    Assert.True(RetailVar.VipCardId <= 0);
                }
                typed = "13900000000";
                Press(form, "InputVipCard");
                Assert.Equal(new[] { 1, 2 }, offered.ToArray());
                // Card 2 needs a password and the password box is not answered. It is recorded and
                // closed, which gives the "no password" tip.
                Assert.True(dialogs.Count == 1 && dialogs[0].Contains("会员卡密码"), Shown());
                Assert.Equal("未输入会员卡密码！", tip.Text);
                form.Close();
            }
        }

        /// <summary>
        /// 会员管理新增：卡类型选择带出积分与有效期（金卡 2 年），部分门店，写卡成功；拿走卡后写卡失败选“否”，服务器上的新卡被删除
        /// </summary>
        [Fact]
        public void ManageForm_NewCard_WritesCard_WriteFailureDeletesCard()
        {
            // A blank card is on the reader so the new card can be written to it.
            Card("");
            using (VipManageForm form = new VipManageForm())
            {
                form.Show();
                Answer(form, f =>
                {
                    if (f is VipCardTypeSelector)
                    {
                        DataGridView grid = F<DataGridView>(f, "dataGridViewPos1");
                        grid.CurrentCell = grid.Rows[1].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                        Click(f, "btnOk_Click");
                        return true;
                    }
                    return false;
                });
                // Fills a new card and saves it, returning its server ID, or 0 when no card with
                // that code reached the server.
                Func<string, int> make = code =>
                {
                    Click(form, "buttonPos2_Click");
                    F<TextBox>(form, "txb_vipcardcode").Text = code;
                    F<TextBox>(form, "txb_bname").Text = "钱多多";
                    F<TextBox>(form, "txb_btel").Text = "13700000000";
                    // Opens the card-type selector, which the timer answers with the second row,
                    // the gold type.
                    Call(form, "SelectedVipCardType");
                    F<RadioButton>(form, "rdoApplicableStore_Part").Checked = true;
                    // The store ID travels in Tag; the Text is only what is shown.
                    F<TextBox>(form, "txtApplicableStoreId").Tag = "2";
                    F<TextBox>(form, "txtApplicableStoreId").Text = "2号收银机";
                    F<TextBox>(form, "pwd").Text = "1234";
                    F<TextBox>(form, "pwdconfirm").Text = "1234";
                    // The gold type lasts two years less a day, so a card issued 2026-03-10 ends
                    // 2028-03-09.
                    Assert.Equal(DateTime.Today.AddYears(2).AddDays(-1), F<DateTimePicker>(form, "dtp_enddate").Value.Date);
                    Click(form, "btnOk_Click");
                    object id = server.Data.Scalar("SELECT VipCardID FROM VipCard WHERE VipCardCode=@p0", code);
                    return id == null ? 0 : Convert.ToInt32(id);
                };
                int newId = make("V1001");
                // The seeded cards are 1 to 5, so a new ID must be larger.
                Assert.True(newId > 5, Shown());
                Assert.Contains("会员卡保存成功！", Shown());
                // 卡留在读卡器上，窗体读到新卡并显示。读卡线程若在“保存成功”提示框开着时已读过一次，
                // 关框后的清空会把显示抹掉，读卡也已停下；所以像窗体加载时那样重新开始读卡，结果与先后无关
                Call(form, "StartReadCard");
                TestEnv.Pump(() => F<TextBox>(form, "txb_vipcardcode").Text == "V1001" && F<TextBox>(form, "txb_bname").ReadOnly);
                // Only the start is compared because the NUL padding follows. For example, ID 6 is
                // written as "B13=36".
                Assert.StartsWith("B13=" + BitConverter.ToString(Encoding.ASCII.GetBytes(newId.ToString())).Replace("-", ""), CardOnReader());
                Dictionary<string, object> row = Server("SELECT * FROM VipCard WHERE VipCardID=@p0", newId);
                Assert.Equal("2", row["VipCardTypeID"].ToString());
                // The gold type sets the starting points to 100.
                Assert.Equal(100, Convert.ToInt32(row["totalCent"]));
                Assert.Equal(DateTime.Today.AddYears(2).AddDays(-1).ToString("yyyy-MM-dd"), row["EndDate"]);
                Assert.Equal("1234", row["pWord"]);
                // Not all stores ("0"), with store "2" as the only one allowed.
                Assert.Equal("0|2", row["isapplyallpos"] + "|" + row["applicablestoreid"]);

                // With no card on the reader the next write fails.
                Card(null);
                Assert.Equal(0, make("V1002"));
                Assert.Contains("MessageBox:写卡失败", Shown());
                Assert.Null(Server("SELECT 1 FROM VipCard WHERE VipCardCode='V1002'"));
                form.Close();
            }
        }

        /// <summary>
        /// 会员管理：输入卡号查找，修改资料（密码不变），充值（含赠送）、改密码、积分调整都记到服务器
        /// </summary>
        [Fact]
        public void ManageForm_Find_Modify_Recharge_Password_AdjustCent()
        {
            using (VipManageForm form = new VipManageForm())
            {
                form.Show();
                HashSet<Form> handled = new HashSet<Form>();
                Answer(form, f =>
                {
                    // 提示框的模态循环里定时器还会触发，看到的还是同一个窗体：每个窗体只处理一次
                    if (!(f is VipCZForm || f is VipPwdUpdateForm || f is VipAdjustForm)) return false;
                    // Returning true without acting again keeps an already handled form open and
                    // stops it from being filled twice.
                    if (!handled.Add(f)) return true;
                    if (f is VipCZForm)
                    {
                        F<TextBox>(f, "txtMoney").Text = "100";
                        F<TextBox>(f, "txtGiveMoney").Text = "10";
                        // 充值成功的提示框是模态的：等定时器这次处理完再按确定
                        f.BeginInvoke(new Action(() => Click(f, "btnOk_Click")));
                        return true;
                    }
                    if (f is VipPwdUpdateForm)
                    {
                        F<TextBox>(f, "txtOldPassWord").Text = "666666";
                        F<TextBox>(f, "txtNewPassWord").Text = "8888";
                        F<TextBox>(f, "txtConfirmPassWord").Text = "8888";
                        // BeginInvoke for the same reason as recharging: the success box that
                        // follows is modal.
                        f.BeginInvoke(new Action(() => Click(f, "btnOk_Click")));
                        return true;
                    }
                    if (f is VipAdjustForm)
                    {
                        F<TextBox>(f, "txtAdjustCent").Text = "-300";
                        F<TextBox>(f, "txtComment").Text = "补录";
                        f.BeginInvoke(new Action(() => Click(f, "btnOk_Click")));
                        return true;
                    }
                    return false;
                });
                Action<string> find = code =>
                {
                    F<TextBox>(form, "txb_inputvipcardcode").Text = code;
                    // Searches the server for the typed card code and loads it into the form.
                    Click(form, "buttonPos6_Click");
                };
                // Card 2 starts with a stored balance of 1000.00 and 5000 points.
                find("V0002");
                Assert.Equal("赵敏", F<TextBox>(form, "txb_bname").Text);
                Assert.Equal("1000.00", F<Label>(form, "lbl_czmoney").Text);
                Assert.True(F<RadioButton>(form, "rdo_female").Checked && F<RadioButton>(form, "rdo_czyes").Checked);

                Click(form, "buttonPos1_Click");
                F<TextBox>(form, "txb_btel").Text = "13911112222";
                Click(form, "btnOk_Click");
                Dictionary<string, object> card = Server("SELECT * FROM VipCard WHERE VipCardID=2");
                // Phone changed, password unchanged at 666666, stored-value flag 1 and sex 0,
                // matching the female choice shown above.
                Assert.Equal("13911112222|666666|1|0", card["btel"] + "|" + card["pWord"] + "|" + card["IsCz"] + "|" + card["bsex"]);

                // The card is looked up again before each action so the form works on fresh server
                // data.
                find("V0002");
                Click(form, "buttonPos3_Click");
                // 1000 plus 100 paid plus 10 given is 1110.
                Assert.Equal(1110m, Convert.ToDecimal(Server("SELECT czYeMoney FROM VipCard WHERE VipCardID=2")["czYeMoney"]));
                Assert.Contains("充值成功！", Shown());

                find("V0002");
                Click(form, "buttonPos4_Click");
                Assert.Equal("8888", Server("SELECT pWord FROM VipCard WHERE VipCardID=2")["pWord"]);

                find("V0002");
                Click(form, "buttonPos5_Click_1");
                // 5000 points adjusted by -300 leaves 4700.
                Assert.Equal(4700, Convert.ToInt32(Server("SELECT totalCent FROM VipCard WHERE VipCardID=2")["totalCent"]));
                form.Close();
            }
        }

        /// <summary>
        /// 会员管理的规则：有效期按卡类型（年减一天、月、天）；密码不超过 10 位、两次一致；有效期不能早于发卡日期
        /// </summary>
        [Fact]
        public void ManageForm_ValidityAndPasswordRules()
        {
            using (VipManageForm form = new VipManageForm())
            {
                form.Show();
                Answer(form, null);
                // The issue date is fixed at the end of January to show how month ends are
                // handled.
                F<DateTimePicker>(form, "dtp_createdate").Value = new DateTime(2026, 1, 31);
                // Type "0" counts in years less a day: 2026-01-31 plus 1 year is 2027-01-31, less
                // a day is 2027-01-30.
                Assert.Equal(new DateTime(2027, 1, 30), Call(form, "ChangeValidDate", "0", "1"));
                // Type "1" counts in months, and a month after 31 January falls on the last day of
                // February.
                Assert.Equal(new DateTime(2026, 2, 28), Call(form, "ChangeValidDate", "1", "1"));
                // Type "2" counts in days: 10 days after 31 January is 10 February.
                Assert.Equal(new DateTime(2026, 2, 10), Call(form, "ChangeValidDate", "2", "10"));

                Click(form, "buttonPos2_Click");
                F<TextBox>(form, "txb_vipcardcode").Text = "V2001";
                F<TextBox>(form, "txb_bname").Text = "A";
                F<TextBox>(form, "txb_vipcardtypeid").Text = "普通会员卡";
                F<TextBox>(form, "txb_vipcardtypeid").Tag = "1";
                Action<string, string, string> refused = (pwd, confirm, message) =>
                {
                    F<TextBox>(form, "pwd").Text = pwd;
                    F<TextBox>(form, "pwdconfirm").Text = confirm;
                    // The list is cleared and pumped until a new prompt arrives, so each check
                    // sees only this attempt's message.
                    dialogs.Clear();
                    Click(form, "btnOk_Click");
                    TestEnv.Pump(() => dialogs.Count > 0);
                    Assert.Contains(message, Shown());
                };
                // Eleven characters is one more than the ten allowed.
                refused("12345678901", "12345678901", "密码长度不能超过10位！");
                refused("1234", "4321", "两次输入的密码不一致！");
                F<DateTimePicker>(form, "dtp_createdate").Value = DateTime.Today;
                F<DateTimePicker>(form, "dtp_enddate").Value = DateTime.Today.AddDays(-1);
                // The end date is one day before the issue date.
                refused("1234", "1234", "会员卡有效期不能小于发卡日期！");
                // None of the refused attempts saved the card on the server.
                Assert.Null(Server("SELECT 1 FROM VipCard WHERE VipCardCode='V2001'"));
                form.Close();
            }
        }

        /// <summary>
        /// 会员充值（VipReChargeForm）：刷卡带出会员，选收款账户，充值入账
        /// </summary>
        [Fact]
        public void RechargeForm_CardRead_AccountPicker_Charges()
        {
            // Card 1 has a balance of 500.
            Card("1");
            using (VipReChargeForm form = new VipReChargeForm())
            {
                form.Show();
                Answer(form, f =>
                {
                    if (!(f is VipAccountSelectFrm)) return false;
                    DataGridView grid = F<DataGridView>(f, "dataGridViewPos1");
                    // The second account in the picker is expected to be the bank card.
                    grid.CurrentCell = grid.Rows[1].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    Click(f, "btnOk_Click");
                    return true;
                });
                // The reader thread fills the form, so the test waits until both the card code and
                // the store name are shown.
                TestEnv.Pump(() => F<TextBox>(form, "txb_vipcardcode").Text == "V0001" && F<TextBox>(form, "txb_stypeid").Text == "总店");
                Assert.Equal("王芳", F<TextBox>(form, "txb_bname").Text);
                TextBox money = F<TextBox>(form, "txb_ntotalmoney");
                money.Text = "50";
                // Leaving the amount box recomputes the balance after recharge: 500 plus 50 is
                // 550.00.
                Click(form, "txb_ntotalmoney_Leave");
                Assert.Equal("550.00", F<TextBox>(form, "txb_vipczhmoney").Text);
                // Enter in the account box opens the account picker, which the timer answers.
                Call(form, "txb_nid_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.Equal("银行卡", F<TextBox>(form, "txb_nid").Text);
                Click(form, "btnOk_Click");
                TestEnv.Pump(() => Shown().Contains("充值成功！"));
                // The server balance matches the 550.00 shown before saving.
                Assert.Equal(550m, Convert.ToDecimal(Server("SELECT czYeMoney FROM VipCard WHERE VipCardID=1")["czYeMoney"]));
                form.Close();
            }
        }

        /// <summary>
        /// 积分转储值：刷卡 2（要密码），2500 分按 1000 分换 12 元的档换 24 元；扣积分加储值并出报表；积分规则取不超过兑换积分的最大档
        /// </summary>
        [Fact]
        public void CentToMoney_ByCard_RuleAndReport()
        {
            Card("2");
            using (VipCentToMoney form = new VipCentToMoney())
            {
                form.Show();
                Answer(form, f =>
                {
                    if (!(f is VipPassWordInput)) return false;
                    // Card 2 is password protected, so the password box is answered with the
                    // correct password.
                    F<TextBox>(f, "txtPassWord").Text = "666666";
                    Click(f, "btnOk_Click");
                    return true;
                });
                TestEnv.Pump(() => F<TextBox>(form, "txb_Bname").Text == "赵敏");
                TextBox cent = F<TextBox>(form, "txb_ChangeCent");
                Func<string, string> money = c =>
                {
                    cent.Text = c;
                    Click(form, "txb_ChangeCent_Leave");
                    return F<TextBox>(form, "txb_ChangeMoney").Text;
                };
                // 99 points is below the smallest tier of 100, so nothing is exchanged.
                Assert.Equal("0.00", money("99"));
                // 150 points uses the 100-point tier: one whole 100 gives 1 yuan, and the
                // remaining 50 count for nothing.
                Assert.Equal("1.00", money("150"));
                // 2500 points uses the 1000-point tier: two whole 1000s at 12 yuan each give 24
                // yuan.
                Assert.Equal("24.00", money("2500"));
                Click(form, "btnOk_Click");
                TestEnv.Pump(() => dialogs.Any(d => d.Contains("保存成功")));
                Dictionary<string, object> card = Server("SELECT totalCent, czYeMoney FROM VipCard WHERE VipCardID=2");
                // 5000 minus 2500 leaves 2500 points; 1000 plus 24 gives a balance of 1024.
                Assert.Equal("2500|1024", card["totalCent"] + "|" + Convert.ToDecimal(card["czYeMoney"]).ToString("0"));
            }
            using (VipCentToMoneyReport report = new VipCentToMoneyReport())
            {
                report.Show();
                DataGridView grid = F<DataGridView>(report, "dgvBills");
                TestEnv.Pump(() => grid.Rows.Count > 0);
                // The report lists the exchange just saved, found by its card code in any cell.
                Assert.Equal("V0002", grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).First(v => v == "V0002"));
                report.Close();
            }
        }

        /// <summary>
        /// 读卡器设置：保存的类型、串口、波特率下次打开仍在，测试读卡按设置读到卡上的会员卡 ID
        /// </summary>
        [Fact]
        public void CardReaderSettings_SavedAndUsed()
        {
            // Card 7 is not a seeded member; the reader test only reports the ID on the card.
            Card("7");
            using (VipCardConfigForm form = new VipCardConfigForm())
            {
                form.Show();
                Answer(form, null);
                // These settings differ from the RF, port 0 values Card saved, so reading back
                // proves they came from this form.
                F<ComboBox>(form, "cmbType").SelectedItem = "MWURF35";
                F<TextBox>(form, "txtPort").Text = "3";
                F<TextBox>(form, "txtBaud").Text = "19200";
                Click(form, "btnTest_Click");
                // The test read uses the settings typed in the form, before they are saved.
                Assert.Equal("读到会员卡：7", F<Label>(form, "lblMessage").Text);
                Click(form, "btnOk_Click");
                form.Close();
            }
            VipCardConfigModel saved = CommonUtils.GetVipCardConfigInfo();
            // Saving stores the type, port and baud rate exactly as entered.
            Assert.Equal("MWURF35|3|19200", saved.ReadCardType + "|" + saved.Port + "|" + saved.Baud);
            using (VipCardConfigForm again = new VipCardConfigForm())
            {
                again.Show();
                // A new form loads the saved type again.
                Assert.Equal("MWURF35", F<ComboBox>(again, "cmbType").SelectedItem);
                again.Close();
            }
        }
    }
}
