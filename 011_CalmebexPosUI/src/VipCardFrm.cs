/*
 * Dialog that lists the given VIP cards and returns the chosen card's id. OK or Enter puts the
 * hidden VipCard_ID cell of the current row into vipCardID and closes with DialogResult.OK; Cancel
 * or Esc closes without setting it.
 */
namespace Calmebex.PosUI
{
    using Calmebex.PosModel;
    using Calmebex.PosSkin;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class VipCardFrm : SkinForm
    {
        /// <summary>
        /// Stays -1 unless OK is confirmed on a non-empty list.
        /// </summary>
        public int vipCardID = -1;

        public VipCardFrm(List<VipCardInfo> param)
        {
            InitializeComponent();
            dataGridViewPos1.AutoGenerateColumns = false;
            dataGridViewPos1.DataSource = param;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no rows, OK does nothing and the dialog stays open.
            if (dataGridViewPos1.RowCount == 0)
            {
                return;
            }
            vipCardID = Convert.ToInt32(dataGridViewPos1.CurrentRow.Cells["VipCard_ID"].Value);
            base.DialogResult = DialogResult.OK;
        }

        private void VipCardFrm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btnOk_Click(sender, e);
            }
        }

        private void VipCardFrm_Load(object sender, EventArgs e)
        {
            if (this.dataGridViewPos1.Rows.Count > 0)
            {
                this.dataGridViewPos1.Rows[0].Selected = true;
            }
        }
    }
}
