/*
 * Form that batches coupons into one stock-out bill or, when built with isBack true, into one
 * return bill. Each entered code is checked against the grid for duplicates and looked up online
 * with mode 1 (out) or 2 (return). It is added only if its State equals that same number. The grid
 * is the only list of pending coupons. SaveBill turns the rows into a CouponBillIndex, saves it
 * through CouponWebService, prints it and clears the grid. The keys handled in ProcessCmdKey
 * mirror the buttons.
 */
using System;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel.Coupon;
using Calmebex.PosSkin;
using Calmebex.PosUI.Coupon;
using Calmebex.PosUI.NewPrint.Print;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 优惠券出库：录入未出库的券，保存出库单（收取券金额）并打印；退库（CouponBackStock）录入已出库未使用的券，保存退库单（退还券金额）
    /// </summary>
    public partial class CouponOutStock : SkinForm
    {
        /// <summary>
        /// 是否退库
        /// </summary>
        private readonly bool isBack;

        public CouponOutStock() : this(false)
        {
        }

        /// <summary>
        /// This constructor is protected, so only subclasses such as CouponBackStock can switch on
        /// return mode. isBack stays fixed for the form's life and selects the title, lookup mode,
        /// state check, bill prefix and detail list.
        /// </summary>
        protected CouponOutStock(bool isBack)
        {
            InitializeComponent();
            this.isBack = isBack;
            if (isBack)
                Text = "优惠券退库";
        }

        private void AddCoupon()
        {
            string code = txtCouponCode.Text.Trim();
            // The box is cleared before any check, so a rejected code must be entered again, and
            // the next scan starts from an empty box.
            txtCouponCode.ResetText();
            if (string.IsNullOrEmpty(code))
                return;
            // Duplicates are matched case-insensitively against codes already in the grid, before
            // any network call is made.
            foreach (DataGridViewRow row in dgvCoupon.Rows)
            {
                if (string.Equals((row.Cells["colCouponCode"].Value ?? "").ToString(), code, StringComparison.OrdinalIgnoreCase))
                {
                    ExtMessageBox.Show(string.Format("优惠券【{0}】已录入！", code), Text);
                    return;
                }
            }
            CouponCodeInfo info = CouponWebService.GetCodeInfo(code, isBack ? 2 : 1);
            if (info == null)
            {
                ExtMessageBox.Show(string.Format("优惠券【{0}】不存在或联网失败！", code), Text);
                return;
            }
            // The lookup mode and the required State use the same number: 1 when going out and 2
            // when returning.
            if (info.State != (isBack ? 2 : 1))
            {
                ExtMessageBox.Show(string.Format(isBack ? "优惠券【{0}】不是已出库未使用状态，不能退库！" : "优惠券【{0}】不是未出库状态，不能出库！", code), Text);
                return;
            }
            int index = dgvCoupon.Rows.Add();
            dgvCoupon.Rows[index].Cells["colCouponCode"].Value = info.CouponCode;
            dgvCoupon.Rows[index].Cells["colCouponName"].Value = info.CouponFullName;
            // The price is stored already passed through DigitUtils.ToTotal, so GetTotal and the
            // saved details use that value.
            dgvCoupon.Rows[index].Cells["colPrice"].Value = DigitUtils.ToTotal(info.Price);
            ShowTotal();
        }

        private decimal GetTotal()
        {
            decimal total = 0;
            foreach (DataGridViewRow row in dgvCoupon.Rows)
                total += Convert.ToDecimal(row.Cells["colPrice"].Value ?? 0);
            return total;
        }

        private void ShowTotal()
        {
            lblTotal.Text = string.Format("共{0}张，合计金额：{1}", dgvCoupon.Rows.Count, DigitUtils.ToTotalText(GetTotal()));
        }

        private void RemoveCoupon()
        {
            // CurrentRow is null when nothing is selected, such as on an empty grid, so nothing is
            // removed.
            if (dgvCoupon.CurrentRow == null)
                return;
            dgvCoupon.Rows.Remove(dgvCoupon.CurrentRow);
            ShowTotal();
        }

        /// <summary>
        /// 保存优惠券出库（退库）单并打印
        /// </summary>
        private void SaveBill()
        {
            if (dgvCoupon.Rows.Count == 0)
            {
                ExtMessageBox.Show("请录入优惠券！", Text);
                return;
            }
            CouponBillIndex bill = new CouponBillIndex();
            bill.IsBackBill = isBack;
            // The bill code is TK for a return or CK for stock-out, followed by the user code and
            // the current time as 14 digits (yyyyMMddHHmmss).
            bill.BillCode = string.Format(isBack ? "TK{0}{1}" : "CK{0}{1}", PosConfigInfo.UserCode, DateTime.Now.ToString("yyyyMMddHHmmss"));
            bill.BillDate = DateTime.Now;
            bill.TotalInMoney = GetTotal();
            foreach (DataGridViewRow row in dgvCoupon.Rows)
            {
                CouponBillDetail detail = new CouponBillDetail();
                detail.CouponCode = row.Cells["colCouponCode"].Value.ToString();
                detail.CouponFullName = (row.Cells["colCouponName"].Value ?? "").ToString();
                detail.Price = Convert.ToDecimal(row.Cells["colPrice"].Value);
                // Each detail goes to BackDetails or OutDetails, depending on the bill type.
                if (bill.IsBackBill)
                    bill.BackDetails.Add(detail);
                else
                    bill.OutDetails.Add(detail);
            }
            // A non-empty returned string is the error text; null or empty means the bill was
            // saved.
            string error = CouponWebService.SaveCouponBill(bill);
            if (!string.IsNullOrEmpty(error))
            {
                ExtMessageBox.Show("保存失败：" + error, Text);
                return;
            }
            // Printing and clearing happen only after a successful save, so a failed save keeps
            // the rows for another try.
            new CouponOutBackPrint().PrintCoupon(bill, true);
            ExtMessageBox.Show(string.Format(isBack ? "优惠券退库单【{0}】保存成功！" : "优惠券出库单【{0}】保存成功！", bill.BillCode), Text);
            dgvCoupon.Rows.Clear();
            ShowTotal();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                // Enter adds the typed code whichever control has focus.
                case Keys.Enter:
                    AddCoupon();
                    return true;
                case Keys.F5:
                    SaveBill();
                    return true;
                // Delete removes a grid row only when the code box is not focused. Otherwise the
                // key falls through to the box so it can edit the text.
                case Keys.Delete:
                    if (!txtCouponCode.Focused)
                    {
                        RemoveCoupon();
                        return true;
                    }
                    break;
                case Keys.Escape:
                    Close();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            RemoveCoupon();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveBill();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
