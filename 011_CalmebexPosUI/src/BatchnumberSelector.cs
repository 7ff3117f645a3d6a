/*
 * Modal picker that lists one product's batches in one warehouse by binding the supplied list to
 * the grid. Enter, a double-click or OK copies the current row's batch number, dates, item id,
 * item name and cost price into public fields, then returns OK. After a cancel, those fields keep
 * their defaults.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosModel.Selector;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 批次选择：列出商品在仓库中的批次（批号、自由项、批次进价、日期）
    /// </summary>
    public partial class BatchnumberSelector : SkinForm
    {
        /// <summary>
        /// These defaults stay in place unless OK picks a row.
        /// </summary>
        public string selectedgoodsnumber = "";
        public string validdate = "";
        public string producedate = "";
        public int selecteditemid = 0;
        public string selecteditemname = "";
        public decimal selectedgoodscostprice = 0;

        private readonly string pid;
        private readonly int kid;
        private readonly List<BatchNumber> list;

        public BatchnumberSelector(string pid, int kid, string pfullname, string kfullname, List<BatchNumber> list, RetailForm retail)
        {
            InitializeComponent();
            this.pid = pid;
            this.kid = kid;
            // A null list becomes an empty one so that binding still works. An empty grid has no
            // current row, so OK then does nothing.
            this.list = list ?? new List<BatchNumber>();
            this.Owner = retail;
            lblPtype.Text = "商品：" + pfullname;
            lblKtype.Text = "仓库：" + kfullname;
            dataGridViewPos1.AutoGenerateColumns = false;
        }

        private void BatchnumberSelector_Load(object sender, EventArgs e)
        {
            dataGridViewPos1.DataSource = list;
            this.Text = string.Format("批次选择（商品ID {0}，仓库ID {1}）", pid, kid);
            dataGridViewPos1.Focus();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks Enter as handled, so it picks the current row instead of
            // reaching the focused control.
            if (keyData == Keys.Return)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void dataGridViewPos1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the header row have RowIndex -1 and are ignored.
            if (e.RowIndex >= 0) btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dataGridViewPos1.CurrentRow == null) return;
            // The row index is used directly as a list index because the grid is bound to this
            // same list.
            BatchNumber item = list[dataGridViewPos1.CurrentRow.Index];
            selectedgoodsnumber = item.goodsnumber;
            validdate = item.validdate;
            producedate = item.producedate;
            selecteditemid = item.itemid;
            selecteditemname = item.itemname;
            selectedgoodscostprice = item.goodscostprice;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
