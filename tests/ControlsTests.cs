/*
 * Unit tests for the WinForms controls: a grid that reports per-column totals through
 * SummaryValueChanged, hotkey buttons that share one message label and refuse a key another button
 * already holds, image lookup by resource name, and a message box form whose button captions can
 * be replaced. Each test builds its controls inside a using block so they are disposed when it
 * ends, and every assertion reads state left by the events or calls just made.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Xunit;
using ZalneVio.Controls;

namespace Calmebex.Tests
{
    /// <summary>
    /// ZalneVio 控件：表格合计列、热键按钮、图片资源、消息框按钮
    /// </summary>
    public class ControlsTests
    {
        [Fact]
        public void DataGridViewPos_SumColumns_RaiseTotals()
        {
            using (DataGridViewPos grid = new DataGridViewPos())
            {
                // Without the blank new-row placeholder, Rows holds only the three added rows, so
                // Rows[1] and RemoveAt(0) address exactly the rows the expected totals are
                // computed from.
                grid.AllowUserToAddRows = false;
                grid.Columns.Add("qty", "数量");
                grid.Columns.Add("total", "金额");
                grid.Columns.Add("name", "名称");
                grid.IsSumColumns = true;
                grid.SummaryColumnsList = new List<string> { "total", "qty" };
                Dictionary<string, decimal> totals = new Dictionary<string, decimal>();
                // The handler keeps only the latest value raised for each column name, so each
                // assertion below checks the most recent total reported for that column.
                grid.SummaryValueChanged += (s, e) => totals[e.SummaryColumnsName] = e.SummaryTotalValue;

                grid.Rows.Add(2, 10.5m, "a");
                grid.Rows.Add(1, "x", "b");      // 非数字不计
                grid.Rows.Add(3, 4.25m, "c");
                // Only numeric cells count: total is 10.5 + 4.25 = 14.75 with the "x" cell
                // skipped, and qty is 2 + 1 + 3 = 6; the name column is not listed, so it never
                // gets a total.
                Assert.Equal(14.75m, totals["total"]);
                Assert.Equal(6m, totals["qty"]);
                Assert.False(totals.ContainsKey("name"));

                // Editing a cell also recalculates: the second row's "x" becomes 5, so total goes
                // from 14.75 to 19.75.
                grid.Rows[1].Cells["total"].Value = 5m;
                Assert.Equal(19.75m, totals["total"]);

                // Removing the first row (2, 10.5) subtracts its values: total 19.75 − 10.5 = 9.25
                // and qty 6 − 2 = 4.
                grid.Rows.RemoveAt(0);
                Assert.Equal(9.25m, totals["total"]);
                Assert.Equal(4m, totals["qty"]);

                // After all rows are cleared, the total is reported again as 0 rather than left at
                // its last value.
                grid.Rows.Clear();
                Assert.Equal(0m, totals["total"]);
            }
        }

        /// <summary>
        /// IsSumColumns is never set here, and the test expects that listing a column in
        /// SummaryColumnsList alone raises no event when a row is added.
        /// </summary>
        [Fact]
        public void DataGridViewPos_NotSumColumns_RaisesNothing()
        {
            using (DataGridViewPos grid = new DataGridViewPos())
            {
                grid.AllowUserToAddRows = false;
                grid.Columns.Add("total", "金额");
                grid.SummaryColumnsList = new List<string> { "total" };
                int raised = 0;
                grid.SummaryValueChanged += (s, e) => raised++;
                grid.Rows.Add(1m);
                Assert.Equal(0, raised);
            }
        }

        /// <summary>
        /// Both buttons sit in the same panel and share one message label, which is how a duplicate
        /// key is detected and reported.
        /// </summary>
        [Fact]
        public void ButtonHot_CapturesKey_AndRejectsDuplicate()
        {
            using (Panel panel = new Panel())
            {
                LabelPos msg = new LabelPos { Text = "请按【Tab】键切换选中项;" };
                ButtonHot help = new ButtonHot { Name = "ShowHelp", lblfullname = "功能键帮助", MsgLabel = msg };
                ButtonHot qty = new ButtonHot { Name = "btnQty", lblfullname = "数量", MsgLabel = msg };
                panel.Controls.Add(help);
                panel.Controls.Add(qty);

                // On success the button shows the key name as its text and stores it in Tag as a
                // string.
                Assert.True(help.SetHotKey(Keys.F5));
                Assert.Equal("F5", help.Text);
                // HotKeySet.SavePageData 用 KeysConverter 读回 Tag
                Assert.Equal(Keys.F5, (Keys)new KeysConverter().ConvertFromString(help.Tag.ToString()));

                // F5 is already held by the help button, so the call fails, leaves Tag null and
                // writes the holder's lblfullname into the shared message label.
                Assert.False(qty.SetHotKey(Keys.F5));
                Assert.Null(qty.Tag);
                Assert.Contains("功能键帮助", msg.Text);

                // The test expects Tab and a bare modifier key to be refused as hotkeys.
                Assert.False(qty.SetHotKey(Keys.Tab));
                Assert.False(qty.SetHotKey(Keys.ControlKey));
                // A successful assignment restores the shared label to its prompt text, clearing
                // the duplicate-key message written before.
                Assert.True(qty.SetHotKey(Keys.F3));
                Assert.Equal("F3", qty.Tag);
                Assert.Equal("请按【Tab】键切换选中项;", msg.Text);
            }
        }

        /// <summary>
        /// GetImage looks images up by resource name; an unknown name gives null rather than
        /// throwing.
        /// </summary>
        [Fact]
        public void Images_LoadFromResources()
        {
            Image image = ResouceHelper.GetImage("icon_keyboard");
            Assert.IsType<Bitmap>(image);
            Assert.NotNull(ResouceHelper.GetImage("case_icon_bankcard"));
            Assert.Null(ResouceHelper.GetImage("no_such_image"));
        }

        /// <summary>
        /// Custom texts replace the captions in button order while each button keeps the
        /// DialogResult of the MessageBoxButtons layout, so the third caption still returns Ignore;
        /// this layout sets no CancelButton and makes the first button the AcceptButton.
        /// </summary>
        [Fact]
        public void ExtMessageForm_CustomButtonTexts()
        {
            using (ExtMessageForm form = new ExtMessageForm("是否需要先出款？", "提示", MessageBoxButtons.AbortRetryIgnore,
                MessageBoxIcon.Question, new[] { "是", "否", "不再提示" }))
            {
                Assert.Equal(new[] { "是", "否", "不再提示" }, new[] { form.Buttons[0].Text, form.Buttons[1].Text, form.Buttons[2].Text });
                Assert.Equal(DialogResult.Ignore, form.Buttons[2].DialogResult);
                Assert.Null(form.CancelButton);
                Assert.Same(form.Buttons[0], form.AcceptButton);
            }
            // With null texts the default captions are used, and in YesNoCancel the CancelButton
            // is the button whose result is Cancel.
            using (ExtMessageForm form = new ExtMessageForm("确定删除？", "系统提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, null))
            {
                Assert.Equal("否", form.Buttons[1].Text);
                Assert.Equal(DialogResult.Cancel, ((Button)form.CancelButton).DialogResult);
            }
        }
    }
}
