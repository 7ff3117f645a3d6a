/*
 * Shows a filterable customer list from BTypeManager and lets the user pick one with Enter, the OK
 * button or a double-click. The pick is exposed through TargetBType together with DialogResult.OK.
 * Every edit to the filter box re-queries and rebinds the grid, and the Down key moves focus from
 * the box into the grid. Escape or Cancel closes with DialogResult.Cancel without setting
 * TargetBType.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosModel;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 切换客户：选择本次开单的往来单位
    /// </summary>
    public partial class SwBType : SkinForm
    {
        /// <summary>
        /// 选中的客户
        /// </summary>
        public BType TargetBType { get; private set; }

        public SwBType()
        {
            // InitializeComponent must run first, because BindGrid reads txtFilter and dgvList,
            // which are created there.
            InitializeComponent();
            BindGrid();
        }

        private void BindGrid()
        {
            // Trims the filter before querying, so "  A01 " searches "A01".
            dgvList.DataSource = BTypeManager.Get(txtFilter.Text.Trim());
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Focus only moves when there is a row to land on; Handled keeps the text box from
            // also acting on the key.
            if (e.KeyCode == Keys.Down && dgvList.Rows.Count > 0)
            {
                dgvList.Focus();
                e.Handled = true;
            }
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            BindGrid();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter and Escape are caught at form level before the focused box or grid handles
            // them, so they confirm or cancel from anywhere; returning true consumes the key. Only
            // the bare keys match, so Shift+Enter falls through to base.
            if (keyData == Keys.Enter)
            {
                btnOK_Click(this, EventArgs.Empty);
                return true;
            }
            if (keyData == Keys.Escape)
            {
                btnCancel_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click has RowIndex -1 and is ignored.
            if (e.RowIndex >= 0)
                btnOK_Click(sender, e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no current row, for example when the filter matched nothing, the dialog stays
            // open.
            if (dgvList.CurrentRow == null)
                return;
            // The bound items must be DataRowView rows with bid, usercode and fullname columns, or
            // this cast or the lookups throw.
            DataRowView row = (DataRowView)dgvList.CurrentRow.DataBoundItem;
            TargetBType = new BType()
            {
                bid = Convert.ToInt32(row["bid"]),
                usercode = row["usercode"].ToString(),
                fullname = row["fullname"].ToString()
            };
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
