/*
 * Lists hung-up bills and shows the details of the current one, letting the user pick one to
 * recall. Load fetches the bills and adds one grid row per bill in list order, so a row index is
 * also the bill's index in the list. ShowDetails and btnOk_Click both depend on that. Each change
 * of current cell refreshes the detail grid. Enter, a double-click or OK stores the current bill
 * in SelectBillIndex with DialogResult OK, and Cancel sets it to null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 挂单列表：列出已挂起的单据及其明细，调出选中的一张
    /// </summary>
    public partial class HangBillsForm : SkinForm
    {
        /// <summary>
        /// 选中要调出的挂单，取消时为 null
        /// </summary>
        public BillIndex SelectBillIndex = null;

        private IList<BillIndex> bills;

        public HangBillsForm()
        {
            InitializeComponent();
            dgvDetails.AutoGenerateColumns = false;
        }

        private void HangBillsForm_Load(object sender, EventArgs e)
        {
            bills = PosSaleBillManager.GetBills(1);
            foreach (BillIndex bill in bills)
            {
                // Rows are added by hand in list order, which keeps row indexes aligned with the
                // indexes in bills.
                dgvBills.Rows.Add(bill.BillCode, bill.BillDate.ToString("yyyy-MM-dd HH:mm:ss"), bill.TotalQty, bill.TotalInMoney, bill.VipCardCode);
            }
            // This syncs the detail grid with whichever row is current once loading is done.
            ShowDetails();
            dgvBills.Focus();
        }

        private void dgvBills_CurrentCellChanged(object sender, EventArgs e)
        {
            ShowDetails();
        }

        private void ShowDetails()
        {
            // The grid is cleared first, so every early return below leaves the detail grid empty.
            dgvDetails.Rows.Clear();
            // This guards against three cases: the bills are not loaded yet, there is no current
            // row, or the current row has no matching bill.
            if (bills == null || dgvBills.CurrentRow == null || dgvBills.CurrentRow.Index >= bills.Count)
                return;
            // BillDetail 的成员是字段，不能数据绑定，逐行填入
            foreach (BillDetail detail in bills[dgvBills.CurrentRow.Index].details)
                dgvDetails.Rows.Add(detail.UserCode, detail.FullName, detail.Qty, detail.Price, detail.Total);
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
            // With no bills there is no current row, so the dialog stays open.
            if (dgvBills.CurrentRow == null) return;
            SelectBillIndex = bills[dgvBills.CurrentRow.Index];
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The field is reset so the caller reads null after a cancel.
            SelectBillIndex = null;
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
