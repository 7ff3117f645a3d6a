/*
 * Loads a sale bill by its code, shows one grid row per sold item with the quantities already
 * deposited and picked up, and saves a deposit bill for the quantities entered in the last column.
 * LoadSaleBill fills the grid and sets saleBill, and SaveBill relies on both: it reads each row's
 * BillDetail from Row.Tag and its shown quantities back from the cells. SaveBill checks every row
 * before anything is written, so a single bad row aborts the whole save. After a successful save,
 * an upload call is queued and the dialog closes with DialogResult.OK.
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
    /// 商品寄存：输入销售单号，录入各商品本次寄存数量（不超过销售数量减已寄存数量）和寄存人后保存
    /// </summary>
    public partial class DepositBillForm : SkinForm
    {
        /// <summary>
        /// The sale bill behind the grid rows; it is set only after the bill passes both checks in
        /// LoadSaleBill, and while it is null SaveBill refuses to save.
        /// </summary>
        private BillIndex saleBill;

        public DepositBillForm()
        {
            InitializeComponent();
        }

        private void LoadSaleBill()
        {
            string billCode = txtBillCode.Text.Trim();
            if (string.IsNullOrEmpty(billCode))
                return;
            // Clearing the grid and saleBill before the lookup means a failed lookup leaves
            // nothing from the previous bill that could still be saved.
            dgvDetail.Rows.Clear();
            saleBill = null;
            BillIndex bill = TranQueryManager.GetBillInfo(billCode);
            // A PosBillNumberID of 0 is treated the same as no bill found.
            if (bill == null || bill.PosBillNumberID == 0)
            {
                ExtMessageBox.Show(string.Format("销售单【{0}】不存在！", billCode), Text);
                return;
            }
            if (bill.BillType != (int)Calmebex.Enums.BillTypes.POSBILL)
            {
                ExtMessageBox.Show(string.Format("单据【{0}】不是销售单，不能寄存！", billCode), Text);
                return;
            }
            saleBill = bill;
            foreach (BillDetail detail in bill.details)
            {
                decimal deposited = 0;
                decimal pickedUp = 0;
                // Looks up earlier deposits for this line by detail ID, product and unit; a null
                // row means nothing has been deposited yet, so both quantities stay 0.
                DataRow depositRow = DepositBillManager.LoadDepositBillDetail(detail.ID, detail.PID, detail.UnitID);
                if (depositRow != null)
                {
                    deposited = Convert.ToDecimal(depositRow["depositedqty"]);
                    pickedUp = Convert.ToDecimal(depositRow["pickedupqty"]);
                }
                int index = dgvDetail.Rows.Add();
                DataGridViewRow row = dgvDetail.Rows[index];
                // SaveBill reads this BillDetail back from the Tag, so each row stays tied to its
                // sale line.
                row.Tag = detail;
                row.Cells["colUserCode"].Value = detail.UserCode;
                row.Cells["colFullName"].Value = detail.FullName;
                row.Cells["colUnitName"].Value = detail.UnitName;
                row.Cells["colSaleQty"].Value = DigitUtils.ToQty(detail.Qty);
                row.Cells["colDepositedQty"].Value = DigitUtils.ToQty(deposited);
                row.Cells["colPickedUpQty"].Value = DigitUtils.ToQty(pickedUp);
                // Defaults to the quantity not yet deposited, never below 0: sold 5 and deposited
                // 2 gives 3, while sold 5 and deposited 6 gives 0. Picked-up quantity plays no
                // part in this default.
                row.Cells["colDepositQty"].Value = DigitUtils.ToQty(Math.Max(0, detail.Qty - deposited));
            }
            dgvDetail.Focus();
        }

        /// <summary>
        /// 保存寄存；返回是否保存
        /// </summary>
        private void SaveBill()
        {
            if (saleBill == null)
            {
                ExtMessageBox.Show("请先输入销售单号！", Text);
                return;
            }
            if (string.IsNullOrEmpty(txtPerson.Text.Trim()))
            {
                ExtMessageBox.Show("请输入寄存人！", Text);
                return;
            }
            // Commits a cell that is still being edited; without it the last value typed would not
            // be in Cell.Value.
            dgvDetail.EndEdit();
            DepositBillIndex bill = new DepositBillIndex();
            bill.PosBillNumberID = saleBill.PosBillNumberID;
            bill.BillCode = saleBill.BillCode;
            bill.BID = saleBill.BID;
            bill.EID = UserInfo.EID;
            bill.KID = saleBill.KID;
            bill.POSID = saleBill.POSID;
            bill.SID = saleBill.SID;
            bill.SaleTime = saleBill.BillDate;
            bill.DepositPerson = txtPerson.Text.Trim();
            bill.DepositBillTime = DateTime.Now;
            foreach (DataGridViewRow row in dgvDetail.Rows)
            {
                decimal depositQty;
                // An empty, non-numeric or negative entry stops the save with no rows written.
                if (!decimal.TryParse((row.Cells["colDepositQty"].Value ?? "").ToString(), out depositQty) || depositQty < 0)
                {
                    ExtMessageBox.Show(string.Format("商品【{0}】的寄存数量不正确！", row.Cells["colFullName"].Value), Text);
                    return;
                }
                // Rows left at 0 are skipped, so only items with a quantity entered go into the
                // deposit bill.
                if (depositQty == 0)
                    continue;
                BillDetail detail = (BillDetail)row.Tag;
                decimal deposited = Convert.ToDecimal(row.Cells["colDepositedQty"].Value);
                // Checks the running total against the sold quantity: sold 5, deposited 2, entered
                // 4 gives 6 > 5, which is rejected with a message saying at most 3.
                if (deposited + depositQty > detail.Qty)
                {
                    ExtMessageBox.Show(string.Format("商品【{0}】的寄存数量不能超过{1}！", detail.FullName, DigitUtils.ToQty(detail.Qty - deposited)), Text);
                    return;
                }
                DepositBillDetail depositDetail = new DepositBillDetail();
                depositDetail.PosBillDetailID = detail.ID;
                depositDetail.PID = detail.PID;
                depositDetail.UnitID = detail.UnitID;
                depositDetail.BaseUnitId = detail.BaseUnitId;
                depositDetail.UnitRate = detail.UnitRate;
                depositDetail.UserCode = detail.UserCode;
                depositDetail.FullName = detail.FullName;
                depositDetail.BarCode = detail.BarCode;
                depositDetail.Standard = detail.Standard;
                depositDetail.price = detail.Price;
                depositDetail.total = detail.Total;
                depositDetail.saleqty = detail.Qty;
                // Stores the new cumulative amount, not just this deposit: 2 already deposited
                // plus 3 now gives 5, and with 1 picked up remainqty becomes 5 - 1 = 4.
                depositDetail.depositedqty = deposited + depositQty;
                depositDetail.pickedupqty = Convert.ToDecimal(row.Cells["colPickedUpQty"].Value);
                depositDetail.pickupqty = 0;
                depositDetail.pickupprice = 0;
                depositDetail.remainqty = depositDetail.depositedqty - depositDetail.pickedupqty;
                bill.details.Add(depositDetail);
            }
            // Reached when every row is 0.
            if (bill.details.Count == 0)
            {
                ExtMessageBox.Show("没有录入寄存数量！", Text);
                return;
            }
            if (!DepositBillManager.SaveBill(bill))
            {
                ExtMessageBox.Show("寄存保存失败！", Text);
                return;
            }
            ExtMessageBox.Show("寄存保存成功！", Text);
            // The upload is posted to the UI thread's message queue and runs after SaveBill
            // returns; its message output is not used.
            BeginInvoke(new MethodInvoker(delegate
            {
                string message;
                PosSaleBillManager.UpLoadDepositBill(out message);
            }));
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter loads a bill only while the bill-code box has focus; everywhere else it goes
            // to the base handling, so editing in the grid still works.
            if (keyData == Keys.Enter && txtBillCode.Focused)
            {
                LoadSaleBill();
                return true;
            }
            if (keyData == Keys.F5)
            {
                SaveBill();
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
            LoadSaleBill();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveBill();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
