/*
 * Shows a list of VipCZParam cards in a read-only grid and lets the user pick one with Enter, a
 * double-click or the OK button. Each path ends in btnOk_Click, which stores the chosen item in
 * selectedparam and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 会员卡选择：同一卡号或手机号查到多张会员卡时选择其中一张
    /// </summary>
    public partial class VipCardSelectFrm : SkinForm
    {
        /// <summary>
        /// 选中的会员卡，未选择时为 null
        /// </summary>
        public VipCZParam selectedparam = null;

        private readonly List<VipCZParam> details;

        public VipCardSelectFrm(List<VipCZParam> details)
        {
            InitializeComponent();
            // A null list becomes empty, so Load binds an empty grid and OK does nothing, because
            // there is no current row.
            this.details = details ?? new List<VipCZParam>();
            dataGridViewPos1.AutoGenerateColumns = false;
        }

        private void VipCardSelectFrm_Load(object sender, EventArgs e)
        {
            dataGridViewPos1.DataSource = details;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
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
            if (dataGridViewPos1.CurrentRow == null) return;
            // The row index maps straight into details because the grid is bound directly to this
            // list, in the same order.
            selectedparam = details[dataGridViewPos1.CurrentRow.Index];
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
