/*
 * Presents a caller-supplied list of batch records for one item in one warehouse and, on
 * confirmation, copies the chosen batch number, expiry date and production date into public
 * fields. The constructor stores the list and sets the labels, and Load binds the grid to that
 * list. Enter, a double-click on a data row and the OK button all run btnOk_Click, which reads the
 * list entry at the grid's current row index and closes with DialogResult OK. Cancel closes with
 * DialogResult Cancel and leaves the public fields untouched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosModel.Selector;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 批号选择：列出商品在仓库中的批号（含生产日期、到期日期）
    /// </summary>
    public partial class GoodsnumberSelector : SkinForm
    {
        /// <summary>
        /// 选中的批号
        /// </summary>
        public string selectedgoodsnumber = "";
        /// <summary>
        /// 选中批号的到期日期
        /// </summary>
        public string validdate = "";
        /// <summary>
        /// 选中批号的生产日期
        /// </summary>
        public string producedate = "";

        private readonly string pid;
        private readonly int kid;
        private readonly string itemid;
        private readonly List<Goodsnumber> list;

        public GoodsnumberSelector(string pid, int kid, string pfullname, string kfullname, List<Goodsnumber> list, RetailForm retail, string itemid)
        {
            InitializeComponent();
            this.pid = pid;
            this.kid = kid;
            this.itemid = itemid;
            // A null list becomes an empty one, so the grid still binds. With no rows CurrentRow
            // is null and OK does nothing.
            this.list = list ?? new List<Goodsnumber>();
            this.Owner = retail;
            lblPtype.Text = "商品：" + pfullname;
            lblKtype.Text = "仓库：" + kfullname;
            // Only the grid's predefined columns are shown, not one per Goodsnumber member.
            dataGridViewPos1.AutoGenerateColumns = false;
        }

        private void GoodsnumberSelector_Load(object sender, EventArgs e)
        {
            dataGridViewPos1.DataSource = list;
            this.Text = string.Format("批号选择（商品ID {0}，仓库ID {1}，自由项 {2}）", pid, kid, itemid);
            dataGridViewPos1.Focus();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is caught here before the grid handles it, and returning true stops any
            // further processing of that key.
            if (keyData == Keys.Return)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void dataGridViewPos1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row, so double-clicking a column header does not
            // select anything.
            if (e.RowIndex >= 0) btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dataGridViewPos1.CurrentRow == null) return;
            // This assumes grid row order equals list order, which holds while the grid stays
            // bound to the list unsorted.
            Goodsnumber item = list[dataGridViewPos1.CurrentRow.Index];
            selectedgoodsnumber = item.goodsnumber;
            validdate = item.validdate;
            producedate = item.producedate;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
