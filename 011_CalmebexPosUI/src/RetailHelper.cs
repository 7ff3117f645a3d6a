/*
 * Helper bound to one RetailForm that works on its grid, input box and tip labels. It handles
 * arrow-key row selection, wires input and tip events, maps RetailVar's state to status-bar text,
 * restores data saved on abnormal exit, and reminds the user about data clearing. Each call to
 * RegisterControlEvent adds another set of handlers, including one on the static
 * RetailVar.PropertyChanged event.
 */
using System;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosUI.UIHelper;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售界面辅助：方向键选行、控件事件注册、异常退出数据恢复、数据清理提示
    /// </summary>
    public class RetailHelper
    {
        /// <summary>
        /// 超过该天数未清理数据时提示
        /// </summary>
        private const int ClearTipDays = 30;

        private RetailForm retail;

        public RetailHelper(RetailForm retail)
        {
            this.retail = retail;
        }

        /// <summary>
        /// 方向键选择商品行：上下键逐行移动，左键到第一行，右键到最后一行
        /// </summary>
        public void SelectProductRow()
        {
            DataGridView grid = retail.dgvMain;
            // Needs rows and the key arguments recorded by the form's hotKey; otherwise it does
            // nothing.
            if (grid.Rows.Count == 0 || retail.hotKey.EventArgs == null)
                return;
            // Without a current row, movement starts from row 0.
            int index = grid.CurrentRow == null ? 0 : grid.CurrentRow.Index;
            switch (retail.hotKey.EventArgs.KeyCode)
            {
                case Keys.Up:
                    index = index > 0 ? index - 1 : 0;
                    break;
                case Keys.Down:
                    // The index is clamped at both ends. With 3 rows, Down at index 2 stays at 2,
                    // and Up at 0 stays at 0.
                    index = index < grid.Rows.Count - 1 ? index + 1 : grid.Rows.Count - 1;
                    break;
                case Keys.Left:
                    index = 0;
                    break;
                case Keys.Right:
                    index = grid.Rows.Count - 1;
                    break;
            }
            DataGridViewCell cell = grid.CurrentCell;
            // The current column is kept. Without a current cell, the first visible column is
            // used, and -1 (no visible column) leaves the selection unchanged.
            int columnIndex = cell == null ? FirstVisibleColumn(grid) : cell.ColumnIndex;
            if (columnIndex < 0)
                return;
            // Setting CurrentCell is what moves the grid's current row.
            grid.CurrentCell = grid.Rows[index].Cells[columnIndex];
            grid.Rows[index].Selected = true;
            // Focus returns to the input box so typing can continue after moving the row.
            retail.txbInput.Focus();
        }

        private static int FirstVisibleColumn(DataGridView grid)
        {
            DataGridViewColumn column = grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            return column == null ? -1 : column.Index;
        }

        /// <summary>
        /// 注册设计器中未绑定的录入框和提示栏事件
        /// </summary>
        public void RegisterControlEvent()
        {
            retail.txbInput.TextChanged += retail.txbInput_TextChanged;
            retail.txbInput.KeyPress += retail.txbInput_KeyPress;
            retail.lblTip.TextChanged += retail.lblTip_TextChanged;
            // The static event holds this lambda, and through it the helper and the form, after
            // the form closes. That is why ShowState checks IsDisposed.
            RetailVar.PropertyChanged += (sender, e) => ShowState();
        }

        /// <summary>
        /// 在状态栏显示当前零售状态
        /// </summary>
        private void ShowState()
        {
            if (retail.IsDisposed)
                return;
            string text;
            switch (RetailVar.RetailCurrState)
            {
                case RetailState.Wait: text = "空单"; break;
                case RetailState.InputDisplay: text = "销售"; break;
                case RetailState.BuyBack: text = "退货"; break;
                case RetailState.ModifyGoods: text = "修改数量"; break;
                case RetailState.BuyCoupon: text = "更正"; break;
                case RetailState.StationPromotion: text = "促销"; break;
                case RetailState.Balance: text = "结算"; break;
                case RetailState.Query: text = "查询"; break;
                case RetailState.Locked: text = "锁定"; break;
                case RetailState.PayIn: text = "入款"; break;
                case RetailState.PayOut: text = "出款"; break;
                // Any unlisted state clears the status text.
                default: text = string.Empty; break;
            }
            retail.LbTipStatus.Text = text;
        }

        /// <summary>
        /// 恢复上次异常退出时保存的销售数据
        /// </summary>
        public void ShowExceptionData()
        {
            DataToFile.GetLastData(retail);
        }

        /// <summary>
        /// 距上次数据清理超过30天时在提示栏提醒
        /// </summary>
        public void DelDataClearMsg()
        {
            string lastClearTime = MasterFormManager.GetLastClearTime();
            DateTime lastTime;
            // The tip is shown when the last clear time is missing or unparsable, or older than 30
            // days. For example, 31 days since the last clear gives TotalDays 31 > 30.
            if (!string.IsNullOrEmpty(lastClearTime) && DateTime.TryParse(lastClearTime, out lastTime)
                && (DateTime.Now - lastTime).TotalDays <= ClearTipDays)
                return;
            retail.lblTip.Text = string.Format("已超过{0}天未清理历史数据，请及时清理！", ClearTipDays);
        }

        /// <summary>
        /// 字符串是否为整数
        /// </summary>
        public static bool IsInteger(string value)
        {
            decimal number;
            if (!decimal.TryParse(value, out number))
                return false;
            // "12.0" counts as an integer and "12.5" does not; unparsable text returns false.
            // Parsing uses the current culture.
            return number == Math.Truncate(number);
        }
    }
}
