/*
 * Runs promotion and coupon scenarios through a shown or constructed RetailForm, driving it with
 * the form's own hot key handler and then checking grid rows, the tip label, RetailVar state and
 * the database. For promotions, Rule writes one rule with id 1 and its tiers into the test
 * database. SaleAndPromote then enters goods with Sale, triggers the promotion by key or by the
 * checkout-time run, and flattens the grid with Rows into "pid qty price total discount isgift"
 * strings. For coupons, CouponEnv starts an in-process PosServer, switches to online, grants every
 * right and shows the form. Its dialog closer hands each modal form to an answer registered per
 * form type with On, and any exception from an answer is rethrown by its Press. Static values such
 * as RetailVar, network status and Limit.LimitString are shared between tests, so they are set at
 * the start of each scenario and Limit.LimitString is put back on disposal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.CarpaServer;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI;
using Calmebex.PosUI.Balance;
using Calmebex.PosUI.Promo;
using Calmebex.PosUI.UIHelper;
using Xunit;
using Env = Calmebex.Tests.UiSaleFormTests;

namespace Calmebex.Tests
{
    /// <summary>
    /// 各促销类型经促销键（或结算时自动促销）改写开单明细。
    /// 用 UiSaleFormTests 的临时程序目录、数据库与对话框关闭器；商品：11 可乐3.5、2 矿泉水2.5、3 饼干5
    /// </summary>
    [Collection("UiSaleForm")]
    public class PromotionAndCouponTests
    {
        /// <summary>
        /// Writes each goods under the same pid to the goods, unit and price tables; the unit has
        /// rate 1 and is the default, so one scanned unit counts as one base unit.
        /// </summary>
        private static void AddGoods()
        {
            Env.Exec(@"INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted) VALUES(2,'0002','矿泉水','矿泉水','6902002',0),(3,'0003','饼干','饼干','6903003',0)");
            Env.Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(2,1,'瓶',1,1,0),(3,1,'包',1,1,0)");
            Env.Exec("INSERT INTO PType_Price(pid,retailprice) VALUES(2,2.5),(3,5)");
        }

        /// <summary>
        /// 方案 id 1：主表一行，明细 tiers 为 (pid,cxpid,buyqty,buytotal,othertotal,qty,discount,price,indatesnum,bindpid)，pconfig 为促销商品
        /// </summary>
        private static void Rule(int ptype, int discount, int calculatestyle, int reachcondition, int[] pconfig, params object[][] tiers)
        {
            // The rule always gets id 1, which is the PromoRuleId that SaleAndPromote asserts. The
            // four style and condition arguments bind to @p0 to @p3 in order.
            Env.Exec(@"INSERT INTO PromoRule(id,usercode,fullname,promotionmsg,promostyleptype,promostylediscount,calculatestyle,reachcondition)
                       VALUES(1,'CX01','测试方案','测试说明',@p0,@p1,@p2,@p3)", ptype, discount, calculatestyle, reachcondition);
            // PConfig rows list the goods that take part in the rule; the whole-bill tests pass an
            // empty array and so write none.
            foreach (int pid in pconfig)
                Env.Exec("INSERT INTO PromoRule_Detail_PConfig(promoruleid,pid,qty) VALUES(1,@p0,0)", pid);
            // Tier ids start at 1 and rise by one per tier. The id is put in front of each tier
            // array, so every array must hold exactly ten values in the column order of the
            // INSERT, from pid to Bindpid.
            int id = 1;
            foreach (object[] t in tiers)
                Env.Exec(@"INSERT INTO PromoRule_Detail_PromotConfig(id,promoruleid,pid,cxpid,buyqty,buytotal,othertotal,qty,discount,price,InDatesNum,Bindpid)
                           VALUES(@p0,1,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)", new object[] { id++ }.Concat(t).ToArray());
        }

        /// <summary>
        /// 新开单据依次录入（条码、数量），before 之后按促销键（runKey 为 false 时按结算时的自动促销执行），
        /// 返回各行 "pid qty price total discount isgift"；after 在窗体关闭前再做检查（可先停下对话框关闭器）
        /// </summary>
        private static List<string> SaleAndPromote(Action<RetailForm> before, Action<RetailForm, Timer> after, bool runKey, params object[] codeQty)
        {
            // Texts of every dialog the closer caught while the form was open; any entry at all
            // means the sale or the promotion was refused.
            List<string> dialogs = new List<string>();
            // The using blocks dispose the closer and then the form even when an assertion throws,
            // so a failed test leaves no timer firing into later tests.
            using (RetailForm form = new RetailForm())
            using (Timer closer = Env.CloseDialogs(form, dialogs))
            {
                Sale(form, codeQty);
                if (before != null)
                    before(form);
                // True sends the configured promotion key. False calls
                // PromoForBillRun.TryPromoWithBalance directly, which is the promotion run the
                // checkout performs.
                if (runKey)
                    Press(form, "btnPromotion");
                else
                    new PromoForBillRun(form).TryPromoWithBalance();
                Assert.True(dialogs.Count == 0, string.Join(" | ", dialogs));
                // The tip label text is the failure message, so a refused promotion shows why it
                // was refused.
                Assert.True(RetailVar.RetailCurrState == RetailState.StationPromotion, Env.Member<Label>(form, "lblTip").Text);
                Assert.Equal(1m, RetailVar.PromoRuleId);
                // Rows are read before after runs, so the returned list is the promoted bill even
                // when after rolls the promotion back.
                List<string> rows = Rows(form);
                if (after != null)
                    after(form, closer);
                return rows;
            }
        }

        /// <summary>
        /// codeQty alternates barcode and quantity. Each barcode is entered with Return. For a
        /// quantity other than 1, the quantity key switches the input mode and the quantity is
        /// entered with Return for the line just added. For example, ("6901001", 3) gives one cola
        /// line followed by the quantity key, "3" and Return.
        /// </summary>
        private static void Sale(RetailForm form, object[] codeQty)
        {
            TextBox input = Env.Member<TextBox>(form, "txbInput");
            RetailHotKey hotKey = Env.Member<RetailHotKey>(form, "hotKey");
            for (int i = 0; i < codeQty.Length; i += 2)
            {
                input.Text = (string)codeQty[i];
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
                // Convert.ToDecimal accepts the int or decimal the callers pass; a quantity of
                // exactly 1 skips the quantity step.
                if (Convert.ToDecimal(codeQty[i + 1]) == 1)
                    continue;
                Press(form, "btnQty");
                input.Text = codeQty[i + 1].ToString();
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
            }
        }

        /// <summary>
        /// 按促销键时单据不满足方案：提示且不改状态；然后继续录入
        /// </summary>
        private static void NotMatchedThenSale(RetailForm form, params object[] codeQty)
        {
            Press(form, "btnPromotion");
            Assert.Equal("当前单据不满足任何促销方案！", Env.Member<Label>(form, "lblTip").Text);
            Assert.Equal(RetailState.InputDisplay, RetailVar.RetailCurrState);
            Sale(form, codeQty);
        }

        /// <summary>
        /// Looks up the key configured for a function name in RetailHotKey.ArryKey and sends its
        /// key code combined with its modifier, so the tests follow the key mapping rather than
        /// fixed keys.
        /// </summary>
        private static void Press(RetailForm form, string key)
        {
            KeyDownField keys = RetailHotKey.ArryKey[key].KeysDown;
            Env.Member<RetailHotKey>(form, "hotKey").KeyDown(form, new KeyEventArgs(keys.KeyCode | (Keys)keys.Modifier));
        }

        private static List<string> Rows(RetailForm form)
        {
            // Null and DBNull become an empty string. Numeric text is shown with at most four
            // decimals and no trailing zeros (0.908571 gives "0.9086", 3.1800 gives "3.18").
            // Anything else is shown as its text.
            Func<object, string> n = v => v == null || v == DBNull.Value ? "" : decimal.TryParse(v.ToString(), out decimal d) ? d.ToString("0.####") : v.ToString();
            // One string per grid row, in grid order, with the six columns joined by single
            // spaces; the expected arrays in the tests follow this layout.
            return Env.Member<DataGridView>(form, "dgvMain").Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", new[] { "pid", "qty", "price", "total", "discount", "isgift" }
                .Select(c => n(r.Cells[c].Value)))).ToList();
        }

        [Fact]
        public void BuyOverMinusTotal_WholeBill_SpreadsProRataWithRemainderOnLastLine()
        {
            using (new Env())
            {
                AddGoods();
                // 满10减1、满20减3：11元达到第一档，按金额比例分摊，最后一行取余数
                Rule(0, 0, 0, 0, new int[0], new object[] { 0, 0, 0, 10, 1, 0, 1, 0, 0, 0 }, new object[] { 0, 0, 0, 20, 3, 0, 1, 0, 0, 0 });
                // 6元时不满足（未达到的档次不算匹配），再录入饼干到11元
                List<string> rows = SaleAndPromote(form => NotMatchedThenSale(form, "6903003", 1), null, true, "6901001", 1, "6902002", 1);
                // 3.5 + 2.5 + 5 = 11 reaches the 10 tier only, so the bill becomes 10 and each
                // line is scaled by 10/11. Cola 3.5 becomes 3.18 and water 2.5 becomes 2.27.
                // Biscuits take the remainder, 10 - 3.18 - 2.27 = 4.55. The discounts are 3.18/3.5
                // = 0.9086, 2.27/2.5 = 0.908 and 4.55/5 = 0.91.
                Assert.Equal(new[] { "11 1 3.18 3.18 0.9086 0", "2 1 2.27 2.27 0.908 0", "3 1 4.55 4.55 0.91 0" }, rows);
            }
        }

        [Fact]
        public void BuyOverHandselGif_AddsGiftOfReachedTier()
        {
            using (new Env())
            {
                AddGoods();
                // 满10送矿泉水1瓶、满20送饼干1包：7元不送，12元只送矿泉水
                Rule(0, 2, 0, 0, new int[0], new object[] { 2, 0, 0, 10, 0, 1, 1, 0, 0, 0 }, new object[] { 3, 0, 0, 20, 0, 1, 1, 0, 0, 0 });
                List<string> rows = SaleAndPromote(form => NotMatchedThenSale(form, "6903003", 1), null, true, "6901001", 2);
                // Two colas are 7, which is below 10, so the first key press refuses. Adding
                // biscuits makes 12, which reaches the 10 tier but not the 20 tier, so only one
                // water bottle is appended at price 0 and flagged as a gift.
                Assert.Equal(new[] { "11 2 3.5 7 1 0", "3 1 5 5 1 0", "2 1 0 0 1 1" }, rows);
            }
        }

        [Fact]
        public void EnoughMinusTotal_PerItemReached_SplitsRowAtBuyQty()
        {
            using (new Env())
            {
                AddGoods();
                // 可乐买够2瓶，达标让利：2瓶每瓶减0.5，第3瓶另起一行原价
                Rule(1, 0, 1, 0, new[] { 11 }, new object[] { 11, 11, 2, 0, 0.5, 0, 1, 0, 0, 0 });
                List<string> rows = SaleAndPromote(null, null, true, "6901001", 3, "6903003", 1);
                // The tier reads buy 2 colas and take 0.5 off each. Of three colas, two stay on
                // the promoted row at 3.5 - 0.5 = 3, total 6, discount 3/3.5 = 0.8571. The third
                // is appended at full price after the biscuits instead of staying on the original
                // row.
                Assert.Equal(new[] { "11 2 3 6 0.8571 0", "3 1 5 5 1 0", "11 1 3.5 3.5 1 0" }, rows);
            }
        }

        [Fact]
        public void EnoughDiscount_ByTotal_HighestReachedTierOnPromoGoodsOnly()
        {
            using (new Env())
            {
                AddGoods();
                // 可乐、矿泉水共买够3件8折、够5件7折；饼干不参加
                Rule(1, 3, 0, 0, new[] { 11, 2 }, new object[] { 0, 0, 3, 0, 0, 0, 0.8, 0, 0, 0 }, new object[] { 0, 0, 5, 0, 0, 0, 0.7, 0, 0, 0 });
                List<string> rows = SaleAndPromote(null, null, true, "6901001", 2, "6902002", 1, "6903003", 1);
                // Cola 2 plus water 1 makes 3 promoted items, which reaches the 3 tier (0.8) but
                // not the 5 tier. Cola becomes 3.5 × 0.8 = 2.8 (total 5.6) and water becomes 2.5 ×
                // 0.8 = 2. Biscuits are not in PConfig and keep discount 1.
                Assert.Equal(new[] { "11 2 2.8 5.6 0.8 0", "2 1 2 2 0.8 0", "3 1 5 5 1 0" }, rows);
            }
        }

        [Fact]
        public void EnoughSpecialPrice_OverPart_SplitsRow()
        {
            using (new Env())
            {
                AddGoods();
                // 可乐买够2瓶，超标让利：超出的3瓶特价3元
                Rule(1, 4, 1, 1, new[] { 11 }, new object[] { 11, 11, 2, 0, 3, 0, 1, 0, 0, 0 });
                List<string> rows = SaleAndPromote(null, null, true, "6901001", 5);
                // With reachcondition 1, only the quantity above 2 gets the price of 3. Five colas
                // split into 3 at 3 (total 9, discount 3/3.5 = 0.8571) on the first row and 2 at
                // 3.5 on a new row.
                Assert.Equal(new[] { "11 3 3 9 0.8571 0", "11 2 3.5 7 1 0" }, rows);
            }
        }

        [Fact]
        public void EnoughBindGoods_AppendsBoundGoodsAtBundlePrice()
        {
            using (new Env())
            {
                AddGoods();
                // 可乐买够2瓶，加1元捆绑饼干1包
                Rule(1, 5, 1, 0, new[] { 11 }, new object[] { 11, 11, 2, 0, 1, 1, 1, 0, 0, 3 });
                List<string> rows = SaleAndPromote(null, null, true, "6901001", 2);
                // Bindpid 3 names the bound goods; othertotal 1 and qty 1 become one bag of
                // biscuits at 1, flagged like a gift row.
                Assert.Equal(new[] { "11 2 3.5 7 1 0", "3 1 1 1 1 1" }, rows);
            }
        }

        [Fact]
        public void NearOutDate_DiscountAndSpecialPrice_OnlyRowsWithinDays()
        {
            // Kind 3 is the discount variant and kind 4 the special-price variant. Each kind gets
            // a fresh environment because Rule always writes id 1.
            foreach (int kind in new[] { 3, 4 })
            {
                using (new Env())
                {
                    AddGoods();
                    // 可乐距有效期30天内：近效期促销5折 / 近效期改特价2元；第二行有效期还远
                    Rule(2, kind, 0, 0, new int[0], new object[] { 11, 0, 0, 0, 2, 0, 0.5, 0, 30, 0 });
                    List<string> rows = SaleAndPromote(form =>
                    {
                        DataGridView grid = Env.Member<DataGridView>(form, "dgvMain");
                        // Expiry dates are written straight into the grid cells as yyyy-MM-dd text
                        // before the promotion runs. Row 0 expires in 10 days, within the rule's
                        // 30; row 1 expires in 90 days, outside it.
                        grid.Rows[0].Cells["validdate"].Value = DateTime.Today.AddDays(10).ToString("yyyy-MM-dd");
                        grid.Rows[1].Cells["validdate"].Value = DateTime.Today.AddDays(90).ToString("yyyy-MM-dd");
                    }, null, true, "6901001", 2, "6901001", 1);
                    // Only row 0 changes. Kind 3 gives 3.5 × 0.5 = 1.75 (total 3.5). Kind 4 gives
                    // price 2 (total 4, discount 2/3.5 = 0.5714).
                    Assert.Equal(kind == 3 ? new[] { "11 2 1.75 3.5 0.5 0", "11 1 3.5 3.5 1 0" } : new[] { "11 2 2 4 0.5714 0", "11 1 3.5 3.5 1 0" }, rows);
                }
            }
        }

        [Fact]
        public void EnoughGift_AutoRunAtCheckout_AccumulatesAndKeyRollsBack()
        {
            using (new Env())
            {
                AddGoods();
                // 可乐每买够2瓶送矿泉水1瓶（累计），结算时自动执行；再按促销键确认取消后恢复
                Rule(1, 2, 1, 1, new[] { 11 }, new object[] { 2, 11, 2, 0, 0, 1, 1, 0, 0, 0 });
                List<string> rows = SaleAndPromote(null, (form, closer) =>
                {
                    // Stops the shared closer so that only the yes timer handles the confirmation
                    // shown by the promotion key.
                    closer.Stop();
                    // Ticks every 100 ms on the UI thread while the confirmation's modal loop
                    // runs. It answers Yes to every visible form other than the sale form.
                    Timer yes = new Timer { Interval = 100 };
                    yes.Tick += (sender, e) =>
                    {
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList())
                        {
                            open.DialogResult = DialogResult.Yes;
                            open.Close();
                        }
                    };
                    yes.Start();
                    Press(form, "btnPromotion");
                    // Press returns only after the modal confirmation has closed, so the timer is
                    // no longer needed here.
                    yes.Dispose();
                    // After the rollback there is no active rule and the gift row is gone, leaving
                    // the plain five-cola line.
                    Assert.Equal(0m, RetailVar.PromoRuleId);
                    Assert.Equal(new[] { "11 5 3.5 17.5 1 0" }, Rows(form));
                }, false, "6901001", 5);
                // Five colas with "every 2, accumulated" give 5 / 2 = 2 full sets, so the gift row
                // has quantity 2 at price 0.
                Assert.Equal(new[] { "11 5 3.5 17.5 1 0", "2 2 0 0 1 1" }, rows);
            }
        }

        [Fact]
        public void TierChoice_BuyOverDiscountTakesHighestReachedTier()
        {
            using (new Env())
            {
                // Tiers are inserted in the order 10, 50, 20, so the result depends on the tier
                // thresholds and not on row order. No goods are needed because GetPromoDetailData
                // is called directly with a total.
                Rule(0, 3, 0, 0, new int[0], new object[] { 0, 0, 0, 10, 0, 0, 0.9, 0, 0, 0 }, new object[] { 0, 0, 0, 50, 0, 0, 0.7, 0, 0, 0 },
                    new object[] { 0, 0, 0, 20, 0, 0, 0.8, 0, 0, 0 });
                Func<decimal, string> tier = total =>
                {
                    // Calls BuyOverDiscountShowManager.GetPromoDetailData for rule "1" with an
                    // empty parameter dictionary and a bill total. It reads the "details" list and
                    // joins each entry's discount.
                    var details = (System.Collections.IList)Calmebex.PosBLL.BuyOverDiscountShowManager.GetPromoDetailData("1", new Dictionary<string, object>(), total)["details"];
                    return string.Join(",", details.Cast<Dictionary<string, object>>().Select(d => Convert.ToDecimal(d["discount"]).ToString("0.##")));
                };
                // 9.99 is below every threshold and gives no tier. 10 meets the 10 threshold
                // exactly. 49 reaches 20 but not 50. 80 reaches 50, the highest tier.
                Assert.Equal("", tier(9.99m));
                Assert.Equal("0.9", tier(10m));
                Assert.Equal("0.8", tier(49m));
                Assert.Equal("0.7", tier(80m));
            }
        }

        #region 优惠券
        /// <summary>
        /// 优惠券环境：UiSaleFormTests 的程序目录加矿泉水（pid 1，条码 6900001，2元）、本机替身服务器（种子券 Q…）、联机、全部权限、
        /// 显示的开单界面和对话框关闭器。按 On 登记的窗体类型，模态窗体弹出后从消息循环里执行一次应答，执行完还开着就关掉。
        /// 结束时关掉窗体、定时器和服务器，恢复改过的静态状态
        /// </summary>
        private sealed class CouponEnv : IDisposable
        {
            /// <summary>
            /// Field initializers run before the constructor body, so the program directory and
            /// database from Env exist before the constructor inserts goods.
            /// </summary>
            private readonly Env env = new Env();
            /// <summary>
            /// Captured before the constructor grants all rights, and written back in Dispose.
            /// </summary>
            private readonly string oldLimit = Limit.LimitString;
            /// <summary>
            /// One answer per exact form type; Answer looks a form up by GetType(), so a derived
            /// form does not match a base type's entry.
            /// </summary>
            private readonly Dictionary<Type, Action<Form>> answers = new Dictionary<Type, Action<Form>>();
            /// <summary>
            /// Forms whose answer is already queued; the closer sees a form again on later ticks,
            /// and this set keeps the answer from being queued twice.
            /// </summary>
            private readonly HashSet<Form> answered = new HashSet<Form>();
            /// <summary>
            /// Snapshot of forms open before this environment, so Dispose only disposes forms
            /// opened during the test.
            /// </summary>
            private readonly List<Form> openBefore = Application.OpenForms.Cast<Form>().ToList();
            private readonly Timer closer;
            /// <summary>
            /// First exception thrown by any answer, kept until Press rethrows it on the test's
            /// side.
            /// </summary>
            private Exception failure;
            internal readonly PosServer Server;
            internal readonly RetailForm Form;
            internal readonly List<string> Dialogs = new List<string>();

            public CouponEnv()
            {
                // The goods row gets pid 1, so cola (pid 11) stays distinct in the grid strings.
                Env.Exec("INSERT INTO Ptype(pid,usercode,fullname,name,EntryCode,deleted) VALUES(1,'0001','矿泉水','矿泉水','6900001',0)");
                Env.Exec("INSERT INTO PType_Units_Ext(pid,unitsid,UnitsName,rate,IsDefaultUnit,ratetype) VALUES(1,1,'瓶',1,1,0)");
                Env.Exec("INSERT INTO PType_Price(pid,retailprice) VALUES(1,2)");
                Server = env.StartServer();
                NetWork.SystemNetWorkStatus = NetWorkStatus.Online;
                // A long string of '1' characters grants every right checked through Limit.
                Limit.LimitString = new string('1', 3000);
                // The form is built only after network status and rights are set.
                Form = new RetailForm();
                Form.Show();
                // Answer is passed as the closer's callback, so forms registered with On are
                // answered instead of being handled as plain dialogs.
                closer = Env.CloseDialogs(Form, Dialogs, Answer);
            }

            public void Dispose()
            {
                // The closer is disposed first so that no tick touches forms while they are being
                // disposed.
                closer.Dispose();
                Form.Dispose();
                // 程序用 ShowDialog 打开后不释放的窗体（录券框、券收款窗体、出库窗体等）
                foreach (Form open in Application.OpenForms.Cast<Form>().Except(openBefore).ToList())
                    open.Dispose();
                foreach (Form open in answered)
                    open.Dispose();
                // Restores the rights string before Env tears down the rest of the environment.
                Limit.LimitString = oldLimit;
                env.Dispose();
            }

            internal void On<T>(Action<T> act) where T : Form
            {
                // Registering the same type again replaces the earlier answer; Stock relies on
                // this to pass new codes on each call.
                answers[typeof(T)] = f => act((T)f);
            }

            /// <summary>
            /// Returns false for unregistered form types, so the closer deals with them as ordinary
            /// dialogs. For a registered type, the first sighting queues the answer with
            /// BeginInvoke. The answer then runs inside the modal loop after the form is shown. The
            /// first exception is stored, and the form is closed if the answer left it visible.
            /// Later sightings still return true, so the closer leaves a pending form alone.
            /// </summary>
            private bool Answer(Form open)
            {
                Action<Form> act;
                if (!answers.TryGetValue(open.GetType(), out act))
                    return false;
                if (answered.Add(open))
                    open.BeginInvoke(new Action(() =>
                    {
                        try { act(open); }
                        catch (Exception e) { failure = failure ?? e; }
                        finally { if (open.Visible) open.Close(); }
                    }));
                return true;
            }

            /// <summary>
            /// 按开单界面的功能键；应答里的断言失败在这里抛出
            /// </summary>
            internal void Press(string key)
            {
                PromotionAndCouponTests.Press(Form, key);
                // An assertion that fails inside a dialog answer is thrown on the message loop and
                // caught in Answer; rethrowing here fails the test at the key press that opened
                // the dialog.
                if (failure != null)
                    throw failure;
            }

            internal string Tip { get { return Env.Member<Label>(Form, "lblTip").Text; } }

            /// <summary>
            /// Device output written under the program directory; the coupon stock tests look for
            /// slip headings and coupon names in it.
            /// </summary>
            internal string Devices { get { return File.ReadAllText(Path.Combine(env.programDir, "PosDevices.txt")); } }

            /// <summary>
            /// 出库/退库窗体：逐张录入券编码回车，再保存
            /// </summary>
            internal void Stock(string key, params string[] codes)
            {
                // Both stock forms get the same entry routine, so whichever form the key opens is
                // answered. StockCodes receives a CouponBackStock, which compiles because that
                // type derives from CouponOutStock.
                On<CouponOutStock>(f => StockCodes(f, codes));
                On<CouponBackStock>(f => StockCodes(f, codes));
                Press(key);
            }

            /// <summary>
            /// Each code is put in the code box and the private AddCoupon runs for it, so a refused
            /// code raises its own dialog and the closer records it. SaveBill then runs once for
            /// all accepted codes.
            /// </summary>
            private static void StockCodes(CouponOutStock f, string[] codes)
            {
                foreach (string code in codes)
                {
                    Field<TextBox>(f, typeof(CouponOutStock), "txtCouponCode").Text = code;
                    typeof(CouponOutStock).GetMethod("AddCoupon", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, null);
                }
                typeof(CouponOutStock).GetMethod("SaveBill", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, null);
            }
        }

        private static T Field<T>(object target, Type type, string name)
        {
            // The declaring type is passed in explicitly so that a private field declared on a
            // base class can be read from a derived instance.
            return (T)type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        [Fact]
        public void ExchangeCoupon_SaleScreenKey_RefusalsThenOneUnitMarked()
        {
            using (CouponEnv c = new CouponEnv())
            {
                // 优惠券键弹出录入框：录入编码确定后由服务器取券信息
                string code = null;
                // Puts the current code into the input box and runs the box's private Confirm, as
                // if the cashier typed the code and confirmed.
                c.On<CouponCodeInput>(f =>
                {
                    Field<TextBox>(f, typeof(CouponCodeInput), "txtCouponCode").Text = code;
                    typeof(CouponCodeInput).GetMethod("Confirm", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, null);
                });
                // Returns only the dialogs raised by this one key press, by skipping those counted
                // before it.
                Func<string, string> key = value =>
                {
                    code = value;
                    int before = c.Dialogs.Count;
                    c.Press("btnCouponInput");
                    return string.Join(" | ", c.Dialogs.Skip(before));
                };
                Sale(c.Form, new object[] { "6901001", 1 });

                // Offline, the key refuses through the tip label and raises no dialog; online
                // status is restored for the next checks.
                NetWork.SystemNetWorkStatus = NetWorkStatus.Offline;
                Assert.Equal("", key("Q1000001"));
                Assert.Equal("单机模式下不能使用优惠券！", c.Tip);
                NetWork.SystemNetWorkStatus = NetWorkStatus.Online;

                Assert.Contains("不存在或联网失败", key("Q0000000"));
                Assert.Contains("代金券请在结算时使用", key("Q1000001"));
                Assert.Contains("该券已过期", key("Q2000009"));
                // 矿泉水兑换券：单据里没有矿泉水
                Assert.Contains("没有该兑换券可兑换的商品", key("Q3000001"));
                // None of the refused codes was recorded on the bill.
                Assert.Empty(c.Form.CouponCodes);

                // 矿泉水2瓶：拆出1瓶作兑换商品；同一张券不能再用
                Sale(c.Form, new object[] { "6900001", 2 });
                Assert.Equal("", key("Q3000001"));
                // The water line of 2 is split into two rows of 1, and the third row is the one
                // tied to the coupon.
                Assert.Equal(new[] { "11 1 3.5 3.5 1 0", "1 1 2 2 1 0", "1 1 2 2 1 0" }, Rows(c.Form));
                DataGridViewRow row = Env.Member<DataGridView>(c.Form, "dgvMain").Rows[2];
                Assert.Equal("兑换券", row.Cells["pricesource"].Value);
                Assert.Equal("Q3000001", row.Cells["couponcode"].Value);
                Assert.Equal("Q3000001", c.Form.CouponCode);
                // A second use of the same code in this bill is refused, and the bill still holds
                // one code.
                Assert.Contains("已在本单使用", key("Q3000001"));
                Assert.Single(c.Form.CouponCodes);
            }
        }

        /// <summary>
        /// 结算窗体上按键（支付方式键、Enter）
        /// </summary>
        private static void BalanceKey(Form f, Keys key)
        {
            // Reads the balance form's non-public HotKeyRegister property and sends the key to it,
            // which is how a key press reaches the balance form's key mapping.
            HotKey register = (HotKey)f.GetType().GetProperty("HotKeyRegister", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f, null);
            register.KeyDown(f, new KeyEventArgs(key));
        }

        [Fact]
        public void CashVoucher_AtCheckout_RefusalsThenPaysFaceValue_UploadMarksUsed()
        {
            using (CouponEnv c = new CouponEnv())
            {
                // 只适用矿泉水的5元代金券
                c.Server.Data.Exec("INSERT INTO Coupon VALUES('Q1000003','矿泉水代金券',1,5,1,5,'2099-12-31 23:59:59',0,0,0,2,'1','','')");
                string[] codes = null;
                // Enters each code in turn and clicks confirm, so one coupon payment form can
                // produce one refusal dialog per code.
                c.On<CouponPayForm>(f =>
                {
                    foreach (string code in codes)
                    {
                        Field<TextBox>(f, typeof(CouponPayForm), "TxtPayCode").Text = code;
                        typeof(CouponPayForm).GetMethod("BtnConfirm_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, null });
                    }
                });
                // Sends Q to the balance form, which opens the coupon payment form answered above,
                // and returns the dialogs raised by that one press.
                Func<BalanceForm, string[], string> voucher = (f, values) =>
                {
                    codes = values;
                    int before = c.Dialogs.Count;
                    BalanceKey(f, Keys.Q);
                    return string.Join(" | ", c.Dialogs.Skip(before));
                };
                BalanceContext context = null;
                // The BalanceForm is modal, so act runs inside it from the answer queue. Context
                // is captured so the test can read the payments and the amount still due.
                Action<Action<BalanceForm>> checkout = act =>
                {
                    c.On<BalanceForm>(f => { context = ((BalanceForm)f).Context; act(f); });
                    c.Press("Balance");
                };

                // 可乐1瓶 3.5：低于最低金额50、折扣券、过期券、单机都不收
                Sale(c.Form, new object[] { "6901001", 1 });
                checkout(f =>
                {
                    // Four codes give four refusal dialogs, joined with " | "; splitting on '|'
                    // gives one part per code, in entry order.
                    string[] shown = voucher(f, new[] { "Q1000001", "Q2000001", "Q1000009", "Q1000003" }).Split('|');
                    Assert.Equal(4, shown.Length);
                    Assert.Contains("不满足最低金额使用条件", shown[0]);
                    Assert.Contains("结算时只能使用代金券", shown[1]);
                    Assert.Contains("该券已过期", shown[2]);
                    Assert.Contains("不满足适用商品使用条件", shown[3]);
                    NetWork.SystemNetWorkStatus = NetWorkStatus.Offline;
                    Assert.Equal("", voucher(f, new[] { "Q1000001" }));
                    Assert.Equal("单机模式下不能使用优惠券结算！", c.Tip);
                    NetWork.SystemNetWorkStatus = NetWorkStatus.Online;
                    // After every refusal, no payment has been added to the balance context.
                    Assert.Empty(context.Result);
                });

                // 可乐15瓶 52.5：10元代金券收10元，余款现金，单据保存券收款；保存即上传（PassType=1）
                Env.Exec("UPDATE PosConfigInfo SET PassType=1");
                // Cached configuration is invalidated so that the changed PassType is read when
                // the bill is saved.
                CacheList.InvalidateAllCache();
                // The single cola line is changed to quantity 15, which makes 15 × 3.5 = 52.5.
                c.Press("btnQty");
                Env.Member<TextBox>(c.Form, "txbInput").Text = "15";
                Env.Member<RetailHotKey>(c.Form, "hotKey").KeyDown(c.Form, new KeyEventArgs(Keys.Return));
                checkout(f =>
                {
                    Assert.Equal("", voucher(f, new[] { "Q1000001" }));
                    // 52.5 - 10 = 42.5 is still due after the voucher is accepted.
                    Assert.Equal(42.5m, context.WaitMoney);
                    // X selects the next payment, and 42.5 typed with Return through the money
                    // box's private handler pays the rest in cash.
                    BalanceKey(f, Keys.X);
                    TextBox box = Env.Member<TextBox>(f, "TxtMoneyBox");
                    box.Text = "42.5";
                    typeof(BalanceForm).GetMethod("OnTxtMoneyBox_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { box, new KeyEventArgs(Keys.Return) });
                });
                // Only the number of dialogs is checked here; their texts are shown if the count
                // differs.
                Assert.True(c.Dialogs.Count == 4, string.Join(" | ", c.Dialogs));
                // Payment rows in insertion order: the coupon row carries the code in its comment,
                // and the cash row has an empty comment.
                System.Data.DataTable accounts = Env.Exec("SELECT Paystyle, ATotal, comment FROM PosMulAccount ORDER BY id");
                Assert.Equal(new[] { "优惠券 10 Q1000001", "现金 42.5 " }, accounts.Rows.Cast<System.Data.DataRow>()
                    .Select(r => r[0] + " " + Convert.ToDecimal(r[1]).ToString("0.##") + " " + r[2]));
                // 上传的单据 CouponCode 为空，服务器从券收款行的备注得知券已使用
                TestEnv.Pump(() => Convert.ToInt32(c.Server.Data.Scalar("SELECT State FROM Coupon WHERE CouponCode='Q1000001'")) == 3);
            }
        }

        [Fact]
        public void CouponStockOut_AltU_RefusesIssuedCoupon_SavesOnServerAndPrintsSlip()
        {
            using (CouponEnv c = new CouponEnv())
            {
                // Q1000001 已发放，Q1000002 未发放
                c.Stock("btnCouponOutStock", "Q1000001", "Q1000002");
                // One refusal for the first code and one save message for the second, in that
                // order.
                Assert.True(c.Dialogs.Count == 2, string.Join(" | ", c.Dialogs));
                Assert.Contains("不是未出库状态", c.Dialogs[0]);
                Assert.Contains("出库单【CKP01", c.Dialogs[1]);
                // The saved out-stock bill moved the second coupon to state 2 on the server.
                Assert.Equal(2, Convert.ToInt32(c.Server.Data.Scalar("SELECT State FROM Coupon WHERE CouponCode='Q1000002'")));
                Assert.Contains("出库单号", c.Devices);
                Assert.Contains("10元代金券", c.Devices);
            }
        }

        [Fact]
        public void CouponStockReturn_AltB_RefusesUnissuedCoupon_SavesOnServerAndPrintsSlip()
        {
            using (CouponEnv c = new CouponEnv())
            {
                // The codes are reversed from the out-stock test: the first is refused and the
                // second is returned.
                c.Stock("btnCouponBackStock", "Q1000002", "Q1000001");
                Assert.True(c.Dialogs.Count == 2, string.Join(" | ", c.Dialogs));
                Assert.Contains("不是已出库未使用状态", c.Dialogs[0]);
                Assert.Contains("退库单【TKP01", c.Dialogs[1]);
                // The returned coupon goes back to state 1 on the server.
                Assert.Equal(1, Convert.ToInt32(c.Server.Data.Scalar("SELECT State FROM Coupon WHERE CouponCode='Q1000001'")));
                Assert.Contains("退库单号", c.Devices);

                // 开单中（有商品）不能退库
                Sale(c.Form, new object[] { "6901001", 1 });
                // With a goods line on the bill, the key is refused through the tip and no stock
                // form opens, so the dialog count stays at 2.
                c.Stock("btnCouponBackStock", "Q1000002");
                Assert.Equal("该功能键在当前状态下无效！", c.Tip);
                Assert.Equal(2, c.Dialogs.Count);
            }
        }

        [Fact]
        public void CouponReport_AltQ_ListsTodaysStockBillsByCode()
        {
            using (CouponEnv c = new CouponEnv())
            {
                // Creates today's out-stock bill for one coupon, so the report has one line to
                // show.
                c.Stock("btnCouponOutStock", "Q1000002");
                List<string> lines = null;
                string code = null;
                // Queries by the current code and reads four columns of every report row; lines is
                // replaced on each query.
                c.On<CouponReportQuery>(f =>
                {
                    Field<TextBox>(f, typeof(CouponReportQuery), "txtCouponCode").Text = code;
                    typeof(CouponReportQuery).GetMethod("Query", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, null);
                    lines = Field<DataGridView>(f, typeof(CouponReportQuery), "dgvReport").Rows.Cast<DataGridViewRow>()
                        .Select(r => string.Join(" ", new[] { "billtype", "couponcode", "couponfullname", "price" }.Select(n => r.Cells[n].Value))).ToList();
                });
                code = "Q1000002";
                c.Press("btnCouponReportQuery");
                Assert.Equal(new[] { "出库 Q1000002 10元代金券 10.00" }, lines);
                code = "Q1000001";
                c.Press("btnCouponReportQuery");
                // The other code has no stock bill created in this test, so the report is empty.
                Assert.Empty(lines);
                // The one dialog is the save message from the out-stock bill.
                Assert.True(c.Dialogs.Count == 1, string.Join(" | ", c.Dialogs));
            }
        }
        #endregion
    }
}
