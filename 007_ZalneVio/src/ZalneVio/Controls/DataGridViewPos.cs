/*
 * Extends DataGridView with column totals and a mouse-over row highlight. When rows are added or
 * removed, a cell value changes, binding completes or a column is added, CalculateSummary re-sums
 * each column in SummaryColumnsList plus SumColumnName. It compares each total with the one cached
 * in lastTotals, and only for changed totals writes the value into the control named by
 * SumControlName and raises SummaryValueChanged. Totals are computed only while IsSumColumns is
 * true. The highlight keeps the row under the pointer in mouseOverRowIndex, invalidates the old
 * and new rows, and OnCellFormatting paints that row with MouseOverHighColor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 合计值变化事件
    /// </summary>
    public delegate void SummaryValueHander(object sender, SummaryValueEventArgs e);

    /// <summary>
    /// 合计值变化事件参数：合计列名与合计值
    /// </summary>
    public class SummaryValueEventArgs : EventArgs
    {
        public SummaryValueEventArgs(string summaryColumnsName, decimal summaryTotalValue)
        {
            SummaryColumnsName = summaryColumnsName;
            SummaryTotalValue = summaryTotalValue;
        }

        /// <summary>
        /// 合计列名
        /// </summary>
        public string SummaryColumnsName { get; private set; }

        /// <summary>
        /// 合计值
        /// </summary>
        public decimal SummaryTotalValue { get; private set; }
    }

    /// <summary>
    /// 表格：可合计指定列（行增删、单元格值变化时重算，合计值变化时触发 SummaryValueChanged），
    /// 鼠标经过的行可高亮。
    /// </summary>
    [ToolboxBitmap(typeof(DataGridView))]
    public class DataGridViewPos : DataGridView
    {
        /// <summary>
        /// Last reported total per column name; a column is reported again only when its fresh
        /// total differs from the cached one.
        /// </summary>
        private readonly Dictionary<string, decimal> lastTotals = new Dictionary<string, decimal>();
        /// <summary>
        /// Row index of the highlighted row, -1 when none.
        /// </summary>
        private int mouseOverRowIndex = -1;

        public DataGridViewPos()
        {
            this.DoubleBuffered = true;
            MouseOverHighColor = Color.LightSkyBlue;
        }

        /// <summary>
        /// 合计值变化
        /// </summary>
        public event SummaryValueHander SummaryValueChanged;

        /// <summary>
        /// 是否合计列
        /// </summary>
        [DefaultValue(false)]
        public bool IsSumColumns { get; set; }

        /// <summary>
        /// 合计列名，其合计值显示在 SumControlName 指定的控件上
        /// </summary>
        public string SumColumnName { get; set; }

        /// <summary>
        /// 显示 SumColumnName 合计值的控件名（在所在窗体中查找）
        /// </summary>
        public string SumControlName { get; set; }

        private List<string> summaryColumnsList;
        /// <summary>
        /// 需要合计的列名
        /// </summary>
        public List<string> SummaryColumnsList
        {
            get { return summaryColumnsList; }
            set
            {
                summaryColumnsList = value;
                // Clearing the cache makes the recalculation below report every listed column,
                // even if its total equals one reported earlier.
                lastTotals.Clear();
                CalculateSummary();
            }
        }

        /// <summary>
        /// 鼠标经过行的背景色
        /// </summary>
        public Color MouseOverHighColor { get; set; }

        /// <summary>
        /// 是否高亮鼠标经过的行
        /// </summary>
        [DefaultValue(false)]
        public bool UseMouseOverStyle { get; set; }

        /// <summary>
        /// 开始初始化（DataGridView 显式实现 ISupportInitialize，这里公开出来）
        /// </summary>
        public void BeginInit()
        {
            ((ISupportInitialize)this).BeginInit();
        }

        /// <summary>
        /// 结束初始化
        /// </summary>
        public void EndInit()
        {
            ((ISupportInitialize)this).EndInit();
        }

        /// <summary>
        /// 取某列的合计值，列不存在时为 0，非数字单元格不计
        /// </summary>
        private decimal GetColumnTotal(string columnName)
        {
            decimal total = 0;
            // A null, empty or unknown column name yields 0 instead of failing on
            // Cells[columnName].
            if (string.IsNullOrEmpty(columnName) || !Columns.Contains(columnName))
                return total;

            foreach (DataGridViewRow row in Rows)
            {
                // The placeholder row for new input is skipped so its empty cells never count.
                if (row.IsNewRow)
                    continue;
                object value = row.Cells[columnName].Value;
                decimal d;
                // Values are parsed from their string form, so numeric text counts while null,
                // DBNull and unparsable text are ignored; e.g. cells 3, "abc" and "4.5" give 7.5.
                if (value != null && value != DBNull.Value
                    && decimal.TryParse(Convert.ToString(value), out d))
                {
                    total += d;
                }
            }
            return total;
        }

        /// <summary>
        /// 重算合计列，值有变化的列触发 SummaryValueChanged
        /// </summary>
        private void CalculateSummary()
        {
            // With IsSumColumns false nothing is computed, cached or raised, and setting it to
            // true does not recalculate until one of the triggering events fires.
            if (!IsSumColumns)
                return;

            // SummaryColumnsList comes first, then SumColumnName if it is not already listed, so a
            // column named in both is totalled once.
            List<string> names = new List<string>();
            if (summaryColumnsList != null)
                names.AddRange(summaryColumnsList);
            if (!string.IsNullOrEmpty(SumColumnName) && !names.Contains(SumColumnName))
                names.Add(SumColumnName);

            foreach (string name in names)
            {
                // Names not present in Columns are skipped without caching, so they are reported
                // once the column appears, since OnColumnAdded recalculates.
                if (string.IsNullOrEmpty(name) || !Columns.Contains(name))
                    continue;

                decimal total = GetColumnTotal(name);
                decimal last;
                // A first total is always reported because nothing is cached yet; e.g. a column
                // that stays at 0 is raised once with 0 and then not again until it changes.
                if (lastTotals.TryGetValue(name, out last) && last == total)
                    continue;
                lastTotals[name] = total;

                // Only SumColumnName has its total written into a control; other columns are
                // reported through the event alone.
                if (name == SumColumnName && !string.IsNullOrEmpty(SumControlName))
                {
                    Form form = FindForm();
                    if (form != null)
                    {
                        // Searches the form recursively and uses the first match; if the grid has
                        // no form yet or no control has that name, nothing is written, yet the
                        // cache is already updated, so the text is set only at the next change of
                        // the total.
                        Control[] found = form.Controls.Find(SumControlName, true);
                        if (found.Length > 0)
                            found[0].Text = total.ToString();
                    }
                }

                // Raised once per changed column, after the display control has been updated.
                if (SummaryValueChanged != null)
                    SummaryValueChanged(this, new SummaryValueEventArgs(name, total));
            }
        }

        /// <summary>
        /// Each override below lets the base class run first, then recalculates.
        /// </summary>
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            CalculateSummary();
        }

        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            base.OnRowsRemoved(e);
            CalculateSummary();
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            CalculateSummary();
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            // Covers a data source being set or reset, when all totals may change at once.
            CalculateSummary();
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            CalculateSummary();
        }

        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseEnter(e);
            // Acts only when the pointer reaches a different row; moving between cells of one row
            // causes no repaint.
            if (UseMouseOverStyle && e.RowIndex != mouseOverRowIndex)
            {
                int old = mouseOverRowIndex;
                mouseOverRowIndex = e.RowIndex;
                // The old index is range-checked because rows may have been removed since it was
                // stored.
                if (old >= 0 && old < RowCount) InvalidateRow(old);
                // Entering a column header gives RowIndex -1, which clears the highlight without
                // invalidating a new row.
                if (mouseOverRowIndex >= 0) InvalidateRow(mouseOverRowIndex);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the grid clears the highlight and repaints the row that had it.
            if (mouseOverRowIndex >= 0)
            {
                int old = mouseOverRowIndex;
                mouseOverRowIndex = -1;
                if (old < RowCount) InvalidateRow(old);
            }
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            // RowIndex >= 0 keeps header cells from being highlighted.
            if (UseMouseOverStyle && e.RowIndex >= 0 && e.RowIndex == mouseOverRowIndex)
            {
                e.CellStyle.BackColor = MouseOverHighColor;
            }
        }
    }
}
