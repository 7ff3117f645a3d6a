using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosModel;
using Calmebex.PosUI;
using Calmebex.PosUI.Promo;
using Xunit;
using Env = Calmebex.Tests.UiSaleFormTests;

namespace Calmebex.Tests
{
    /// <summary>
    /// 问题10：各促销类型经促销键（或结算时自动促销）改写开单明细。
    /// 用 UiSaleFormTests 的临时程序目录、数据库与对话框关闭器；商品：11 可乐3.5、2 矿泉水2.5、3 饼干5
    /// </summary>
    [Collection("UiSaleForm")]
    public class Issue10Tests
    {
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
            Env.Exec(@"INSERT INTO PromoRule(id,usercode,fullname,promotionmsg,promostyleptype,promostylediscount,calculatestyle,reachcondition)
                       VALUES(1,'CX01','测试方案','测试说明',@p0,@p1,@p2,@p3)", ptype, discount, calculatestyle, reachcondition);
            foreach (int pid in pconfig)
                Env.Exec("INSERT INTO PromoRule_Detail_PConfig(promoruleid,pid,qty) VALUES(1,@p0,0)", pid);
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
            List<string> dialogs = new List<string>();
            using (RetailForm form = new RetailForm())
            using (Timer closer = Env.CloseDialogs(form, dialogs))
            {
                Sale(form, codeQty);
                if (before != null)
                    before(form);
                if (runKey)
                    Press(form, "btnPromotion");
                else
                    new PromoForBillRun(form).TryPromoWithBalance();
                Assert.True(dialogs.Count == 0, string.Join(" | ", dialogs));
                Assert.True(RetailVar.RetailCurrState == RetailState.StationPromotion, Env.Member<Label>(form, "lblTip").Text);
                Assert.Equal(1m, RetailVar.PromoRuleId);
                List<string> rows = Rows(form);
                if (after != null)
                    after(form, closer);
                return rows;
            }
        }

        private static void Sale(RetailForm form, object[] codeQty)
        {
            TextBox input = Env.Member<TextBox>(form, "txbInput");
            RetailHotKey hotKey = Env.Member<RetailHotKey>(form, "hotKey");
            for (int i = 0; i < codeQty.Length; i += 2)
            {
                input.Text = (string)codeQty[i];
                hotKey.KeyDown(form, new KeyEventArgs(Keys.Return));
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

        private static void Press(RetailForm form, string key)
        {
            KeyDownField keys = RetailHotKey.ArryKey[key].KeysDown;
            Env.Member<RetailHotKey>(form, "hotKey").KeyDown(form, new KeyEventArgs(keys.KeyCode | (Keys)keys.Modifier));
        }

        private static List<string> Rows(RetailForm form)
        {
            Func<object, string> n = v => v == null || v == DBNull.Value ? "" : decimal.TryParse(v.ToString(), out decimal d) ? d.ToString("0.####") : v.ToString();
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
                Assert.Equal(new[] { "11 2 3.5 7 1 0", "3 1 1 1 1 1" }, rows);
            }
        }

        [Fact]
        public void NearOutDate_DiscountAndSpecialPrice_OnlyRowsWithinDays()
        {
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
                        grid.Rows[0].Cells["validdate"].Value = DateTime.Today.AddDays(10).ToString("yyyy-MM-dd");
                        grid.Rows[1].Cells["validdate"].Value = DateTime.Today.AddDays(90).ToString("yyyy-MM-dd");
                    }, null, true, "6901001", 2, "6901001", 1);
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
                    closer.Stop();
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
                    yes.Dispose();
                    Assert.Equal(0m, RetailVar.PromoRuleId);
                    Assert.Equal(new[] { "11 5 3.5 17.5 1 0" }, Rows(form));
                }, false, "6901001", 5);
                Assert.Equal(new[] { "11 5 3.5 17.5 1 0", "2 2 0 0 1 1" }, rows);
            }
        }

        [Fact]
        public void TierChoice_BuyOverDiscountTakesHighestReachedTier()
        {
            using (new Env())
            {
                Rule(0, 3, 0, 0, new int[0], new object[] { 0, 0, 0, 10, 0, 0, 0.9, 0, 0, 0 }, new object[] { 0, 0, 0, 50, 0, 0, 0.7, 0, 0, 0 },
                    new object[] { 0, 0, 0, 20, 0, 0, 0.8, 0, 0, 0 });
                Func<decimal, string> tier = total =>
                {
                    var details = (System.Collections.IList)Calmebex.PosBLL.BuyOverDiscountShowManager.GetPromoDetailData("1", new Dictionary<string, object>(), total)["details"];
                    return string.Join(",", details.Cast<Dictionary<string, object>>().Select(d => Convert.ToDecimal(d["discount"]).ToString("0.##")));
                };
                Assert.Equal("", tier(9.99m));
                Assert.Equal("0.9", tier(10m));
                Assert.Equal("0.8", tier(49m));
                Assert.Equal("0.7", tier(80m));
            }
        }
    }
}
