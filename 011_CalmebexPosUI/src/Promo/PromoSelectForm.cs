/*
 * Dialog listing the matched schemes, one grid row per DataRow with the row kept in Tag. Enter,
 * double-click or OK copies the current row's Tag to SelectedRow and closes with OK; Escape or
 * Cancel closes with Cancel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosSkin;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 多个促销方案适用时选择要执行的方案
    /// </summary>
    public partial class PromoSelectForm : SkinForm
    {
        private DataTable rules;

        /// <summary>
        /// 选中的方案
        /// </summary>
        public DataRow SelectedRow { get; private set; }

        public PromoSelectForm(DataTable matchedRules)
        {
            InitializeComponent();
            rules = matchedRules;
            BindGrid();
        }

        private void BindGrid()
        {
            foreach (DataRow rule in rules.Rows)
            {
                int index = dgvPromo.Rows.Add();
                // A table without fullname shows a blank name; the style column is derived from
                // the two type codes.
                dgvPromo.Rows[index].Cells["colName"].Value = rules.Columns.Contains("fullname") ? rule["fullname"] : "";
                dgvPromo.Rows[index].Cells["colStyle"].Value = PromoHelper.GetPromoName(ToInt(rule["promostyleptype"]), ToInt(rule["promostylediscount"]));
                dgvPromo.Rows[index].Tag = rule;
            }
        }

        /// <summary>
        /// Null or non-numeric values become 0.
        /// </summary>
        private static int ToInt(object value)
        {
            int result;
            int.TryParse((value ?? "").ToString(), out result);
            return result;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter and Escape are caught here before the grid handles them, so Enter confirms
            // instead of moving to the next row.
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

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no current row the dialog stays open.
            if (dgvPromo.CurrentRow == null)
                return;
            SelectedRow = (DataRow)dgvPromo.CurrentRow.Tag;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void dgvPromo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is the header row and is ignored.
            if (e.RowIndex >= 0)
                btnOK_Click(sender, e);
        }
    }
}
