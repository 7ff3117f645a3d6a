/*
 * Picks the original sale for a return. With a bill code given, Load looks that bill up and closes
 * at once with OK. Otherwise it lists recent bills from GetLastBillCode, keeps each loaded
 * BillIndex in bills, and shows the current bill's detail lines in the lower grid. OK, Enter or a
 * double-click copies the current bill into BillIndex and billcode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 退货原单选择：输入了单号时直接取该单；没有输入时列出最近的单据供选择
    /// </summary>
    public partial class BackListForm : SkinForm
    {
        /// <summary>
        /// 选中的原单（单号不存在时 PosBillNumberID 为 0），未选择时为 null
        /// </summary>
        public BillIndex BillIndex = null;
        /// <summary>
        /// 选中原单的单号
        /// </summary>
        public string billcode = "";

        /// <summary>
        /// Filled in the same loop as dgvBills, so bills[i] is the bill shown on grid row i.
        /// </summary>
        private readonly List<BillIndex> bills = new List<BillIndex>();

        public BackListForm(string billCode)
        {
            InitializeComponent();
            this.billcode = billCode;
            dgvDetails.AutoGenerateColumns = false;
        }

        private void BackListForm_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(billcode))
            {
                BillIndex = TranQueryManager.GetBillInfo(billcode);
                this.DialogResult = DialogResult.OK;
                // The close is queued to run after Load returns, and the bill list is never filled
                // in this case.
                this.BeginInvoke(new MethodInvoker(this.Close));
                return;
            }
            DataTable table = TranQueryManager.GetLastBillCode(UserInfo.EID.ToString());
            // With no table both grids stay empty, and OK then has no current row and does
            // nothing.
            if (table == null) return;
            foreach (DataRow row in table.Rows)
            {
                // One GetBillInfo call per listed bill, so totals and detail lines are all loaded
                // before the form shows.
                BillIndex bill = TranQueryManager.GetBillInfo(row["billcode"].ToString());
                bills.Add(bill);
                dgvBills.Rows.Add(bill.BillCode, bill.BillDate.ToString("yyyy-MM-dd HH:mm:ss"), bill.TotalQty, bill.TotalInMoney, bill.VipCardCode);
            }
            ShowDetails();
        }

        private void dgvBills_CurrentCellChanged(object sender, EventArgs e)
        {
            ShowDetails();
        }

        private void ShowDetails()
        {
            // With no current row, or a row that has no matching entry in bills, the details grid
            // is cleared.
            dgvDetails.DataSource = dgvBills.CurrentRow == null || dgvBills.CurrentRow.Index >= bills.Count ? null : bills[dgvBills.CurrentRow.Index].details;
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

        private void dgvBills_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no row selected the dialog stays open.
            if (dgvBills.CurrentRow == null) return;
            BillIndex = bills[dgvBills.CurrentRow.Index];
            billcode = BillIndex.BillCode;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The caller reads null here as no bill chosen.
            BillIndex = null;
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
