/*
 * Shows one of the current user's bills at a time: on load it fetches the last bill code, and
 * Enter on a typed code, PageUp/PageDown or the buttons fetch another through TranQueryManager.
 * Each lookup ends in ShowBill, which replaces the header text and the detail grid and stores the
 * bill in currentBill. Navigating to neighbours and reprinting start from currentBill, so they do
 * nothing until a bill has loaded. Closing returns focus to the retail form's input box.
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
    /// 交易查询：按单号查询本收银员的销售单，PageUp/PageDown查看上一单/下一单，F5重打小票
    /// </summary>
    public partial class TranQuery : SkinForm
    {
        /// <summary>
        /// The owning sales form, used only to refocus its input box after this dialog closes.
        /// </summary>
        private RetailForm retail;

        /// <summary>
        /// 当前显示的单据
        /// </summary>
        private BillIndex currentBill;

        public TranQuery(RetailForm retail)
        {
            InitializeComponent();
            this.retail = retail;
        }

        /// <summary>
        /// The current user's EID as text, passed with every TranQueryManager call.
        /// </summary>
        private string Eid
        {
            get { return UserInfo.EID.ToString(); }
        }

        private void TranQuery_Load(object sender, EventArgs e)
        {
            ShowBillRow(TranQueryManager.GetLastBillCode(Eid), "没有找到销售单！");
        }

        /// <summary>
        /// 显示查询结果表第一行对应的单据
        /// </summary>
        private void ShowBillRow(DataTable table, string notFound)
        {
            // A null or empty result shows the message and leaves currentBill and the grid as they
            // were.
            if (table == null || table.Rows.Count == 0)
            {
                lblMsg.Text = notFound;
                return;
            }
            // Only the billcode column of the first row is used; ShowBill then loads the full bill
            // by that code.
            ShowBill(table.Rows[0]["billcode"].ToString());
        }

        private void ShowBill(string billCode)
        {
            BillIndex bill = TranQueryManager.GetBillInfo(billCode, Eid);
            // A PosBillNumberID of 0 counts as not found, the same as null; the previously shown
            // bill stays current.
            if (bill == null || bill.PosBillNumberID == 0)
            {
                lblMsg.Text = string.Format("单据【{0}】不存在！", billCode);
                return;
            }
            currentBill = bill;
            lblMsg.Text = string.Empty;
            txtBillCode.Text = bill.BillCode;
            // The BackBill type is labelled as a return bill and any other type as a sales bill;
            // every money value is formatted with DigitUtils.ToTotalText.
            lblBillInfo.Text = string.Format("{0}  日期：{1}  合计：{2}  实收：{3}  优惠：{4}", bill.BillType == (int)Calmebex.Enums.BillTypes.BackBill ? "退货单" : "销售单",
                bill.BillDate.ToString("yyyy-MM-dd"), DigitUtils.ToTotalText(bill.TotalMoney), DigitUtils.ToTotalText(bill.TotalInMoney), DigitUtils.ToTotalText(bill.PreferenceMoney));
            // The grid is cleared before the null check, so a bill without details shows an empty
            // grid instead of the previous bill's rows.
            dgvDetail.Rows.Clear();
            if (bill.details == null)
                return;
            foreach (BillDetail detail in bill.details)
            {
                int index = dgvDetail.Rows.Add();
                DataGridViewRow row = dgvDetail.Rows[index];
                row.Cells["colUserCode"].Value = detail.UserCode;
                row.Cells["colFullName"].Value = detail.FullName;
                row.Cells["colUnitName"].Value = detail.UnitName;
                row.Cells["colQty"].Value = DigitUtils.ToQtyText(detail.Qty);
                row.Cells["colPrice"].Value = DigitUtils.ToPriceText(detail.Price);
                row.Cells["colTotal"].Value = DigitUtils.ToTotalText(detail.Total);
            }
        }

        private void PreBill()
        {
            if (currentBill == null)
                return;
            // Neighbours are looked up by PosBillNumberID, not by bill code; when the query yields
            // no row, the given text is shown and the current bill stays.
            ShowBillRow(TranQueryManager.GetPreBillCode(currentBill.PosBillNumberID.ToString(), Eid), "已经是第一单！");
        }

        private void NextBill()
        {
            if (currentBill == null)
                return;
            ShowBillRow(TranQueryManager.GetNextBillCode(currentBill.PosBillNumberID.ToString(), Eid), "已经是最后一单！");
        }

        private void PrintCurrentBill()
        {
            if (currentBill == null)
                return;
            // The reprint permission is checked on each press, not only when the form opens.
            if (!UIHelper.Limit.LIMIT_NPOS_UPBILLPRINT)
            {
                ExtMessageBox.Show("无权限进行打印操作", "交易查询");
                return;
            }
            // PrintAginFlag is a static field on PrintBill that is set just before printing and is
            // not reset in this form.
            PrintBill.PrintAginFlag = "重打";
            PrintBill.PrintSaleBill(currentBill, false);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Enter:
                    // Enter is consumed even when the box is empty, so it never reaches the grid
                    // or any other control.
                    if (!string.IsNullOrEmpty(txtBillCode.Text.Trim()))
                        ShowBill(txtBillCode.Text.Trim());
                    return true;
                case Keys.PageUp:
                    PreBill();
                    return true;
                case Keys.PageDown:
                    NextBill();
                    return true;
                case Keys.F5:
                    PrintCurrentBill();
                    return true;
                // No CancelButton is set on this form, so Esc is handled here.
                case Keys.Escape:
                    Close();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnPre_Click(object sender, EventArgs e)
        {
            PreBill();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            NextBill();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintCurrentBill();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TranQuery_FormClosed(object sender, FormClosedEventArgs e)
        {
            // retail is the form passed to the constructor; no null check is made before focusing
            // its input box.
            retail.txbInput.Focus();
        }
    }
}
