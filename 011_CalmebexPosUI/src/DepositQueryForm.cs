/*
 * Lists deposit bills within a date range, optionally filtered by sale bill code, and in pick-up
 * mode opens the pick-up dialog for the selected bill. The mode chosen in the constructor sets the
 * title, whether the pick-up button is shown, and what Enter does. The list is reloaded when the
 * form loads and again after each pick-up dialog closes, so the quantities stay current.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 寄存查询：按日期和销售单号查询寄存单；取货方式打开时选中寄存单按Enter进入取货
    /// </summary>
    public partial class DepositQueryForm : SkinForm
    {
        /// <summary>
        /// 是否为寄存取货（选择寄存单后取货）
        /// </summary>
        private bool pickUpMode;

        public DepositQueryForm(bool pickUpMode)
        {
            InitializeComponent();
            this.pickUpMode = pickUpMode;
            Text = pickUpMode ? "寄存取货" : "寄存查询";
            btnPickUp.Visible = pickUpMode;
            // The default range covers the last 30 days up to today.
            dtpBegin.Value = DateTime.Today.AddDays(-30);
            dtpEnd.Value = DateTime.Today;
        }

        private void DepositQueryForm_Load(object sender, EventArgs e)
        {
            Query();
        }

        private void Query()
        {
            if (dtpBegin.Value.Date > dtpEnd.Value.Date)
            {
                ExtMessageBox.Show("开始日期不能大于结束日期！", Text);
                return;
            }
            // The end date is stretched to the last second of its day: an end date of the 10th
            // queries up to the 10th at 23:59:59, while the begin date starts at midnight.
            DataTable table = DepositBillManager.GetDepositBills(dtpBegin.Value.Date, dtpEnd.Value.Date.AddDays(1).AddSeconds(-1), txtBillCode.Text.Trim());
            dgvBills.DataSource = table;
            lblCount.Text = string.Format("共{0}单", table == null ? 0 : table.Rows.Count);
        }

        /// <summary>
        /// 选中的寄存单取货
        /// </summary>
        private void PickUp()
        {
            // Does nothing outside pick-up mode or when no row is selected.
            if (!pickUpMode || dgvBills.CurrentRow == null)
                return;
            // The grid is bound to a DataTable, so each row's bound item is a DataRowView.
            DataRowView row = (DataRowView)dgvBills.CurrentRow.DataBoundItem;
            decimal deposited = Convert.ToDecimal(row["depositedqty"]);
            decimal pickedUp = Convert.ToDecimal(row["pickedupqty"]);
            // A bill whose picked-up quantity has reached the deposited quantity has nothing left
            // to pick up.
            if (pickedUp >= deposited)
            {
                ExtMessageBox.Show("该寄存单商品已全部取货！", Text);
                return;
            }
            DepositBillIndex bill = DepositBillManager.GetDepositBillIndex(Convert.ToInt32(row["posbillnumberid"]));
            if (bill == null)
            {
                ExtMessageBox.Show("寄存单不存在！", Text);
                return;
            }
            PickUpGoods pickUp = new PickUpGoods(bill);
            pickUp.ShowDialog();
            pickUp.Dispose();
            // Requery so the picked-up quantities shown reflect what the dialog saved.
            Query();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                // Enter in the bill-code box, or in query-only mode, runs the query; elsewhere in
                // pick-up mode it picks up the selected bill.
                if (txtBillCode.Focused || !pickUpMode)
                    Query();
                else
                    PickUp();
                return true;
            }
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            Query();
        }

        private void btnPickUp_Click(object sender, EventArgs e)
        {
            PickUp();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgvBills_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row, which is ignored.
            if (e.RowIndex >= 0)
                PickUp();
        }
    }
}
