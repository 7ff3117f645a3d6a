/*
 * Lists warehouses from StockManager for the current PosConfigInfo.SID, filtered by the text box,
 * and returns the chosen one through TargetStock with DialogResult.OK. The grid is requeried on
 * every filter edit, Down moves focus into it, and Enter, the OK button or a row double-click
 * confirms. Escape or Cancel closes with DialogResult.Cancel and leaves TargetStock unset.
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
    /// 切换仓库：选择本次开单使用的仓库
    /// </summary>
    public partial class SwStock : SkinForm
    {
        /// <summary>
        /// 选中的仓库
        /// </summary>
        public Stock TargetStock { get; private set; }

        public SwStock()
        {
            // Controls must exist before BindGrid reads the filter box and sets the grid's source.
            InitializeComponent();
            BindGrid();
        }

        private void BindGrid()
        {
            // The list depends on both the trimmed filter and PosConfigInfo.SID, which is passed
            // as a string.
            dgvList.DataSource = StockManager.Get(txtFilter.Text.Trim(), PosConfigInfo.SID.ToString());
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // The guard keeps focus in the box when the list is empty.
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
            // Handled here rather than in control events, so Enter confirms even while typing in
            // the filter; only the unmodified keys are matched.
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
            // A row index of -1 means the header was clicked.
            if (e.RowIndex >= 0)
                btnOK_Click(sender, e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is returned and the form stays open if no row is current.
            if (dgvList.CurrentRow == null)
                return;
            // Requires row-backed items with kid, usercode and fullname columns.
            DataRowView row = (DataRowView)dgvList.CurrentRow.DataBoundItem;
            TargetStock = new Stock()
            {
                kid = Convert.ToInt32(row["kid"]),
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
