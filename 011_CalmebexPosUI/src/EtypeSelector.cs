/*
 * Shows a salesperson picker. It fills a grid from Employee().GetSaleManWithCondition and stores
 * the confirmed row's cells in cellCollection before closing with OK. Pressing Enter in the filter
 * box runs the query again, and if exactly one row comes back it is confirmed at once. Otherwise
 * focus moves to the grid, where Enter, a double-click or the OK button confirms. Callers should
 * read cellCollection only after DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 业务员选择：选中行的单元格放在 cellCollection（saleeid、fullname、usercode）
    /// </summary>
    public partial class EtypeSelector : SkinForm
    {
        /// <summary>
        /// 选中行的单元格，未选择时为 null
        /// </summary>
        public DataGridViewCellCollection cellCollection = null;

        public EtypeSelector()
        {
            InitializeComponent();
            // Only the designer columns bound by DataPropertyName are shown, so any other fields
            // in the data source stay out of view.
            dataGridViewPos1.AutoGenerateColumns = false;
        }

        private void EtypeSelector_Load(object sender, EventArgs e)
        {
            Query("");
            txtFilter.Focus();
        }

        private void Query(string filter)
        {
            dataGridViewPos1.DataSource = new PosBLL.Employee().GetSaleManWithCondition(filter);
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // This stops the Enter keystroke from going on to the text box after the query
                // runs.
                e.SuppressKeyPress = true;
                Query(txtFilter.Text.Trim());
                // 只有一个业务员时直接选中
                if (dataGridViewPos1.RowCount == 1)
                {
                    btnOk_Click(sender, e);
                    return;
                }
                dataGridViewPos1.Focus();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is intercepted here only while the grid has focus, so the grid does not move
            // to the next row. Anywhere else, Enter goes on to the base handling, for example to
            // the filter box's KeyDown.
            if (keyData == Keys.Return && dataGridViewPos1.Focused)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void dataGridViewPos1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // If there is no current row, such as after a query with no results, the dialog stays
            // open and cellCollection keeps its previous value.
            if (dataGridViewPos1.CurrentRow == null) return;
            cellCollection = dataGridViewPos1.CurrentRow.Cells;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
