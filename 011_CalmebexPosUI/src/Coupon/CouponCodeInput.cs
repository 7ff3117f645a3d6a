/*
 * Dialog that looks up a typed or scanned coupon code through CouponWebService.GetCodeInfo. On
 * success it exposes the result in CodeInfo and closes with DialogResult.OK. Enter and the OK
 * button both run Confirm, while Escape and Cancel close with DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosModel.Coupon;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 录入优惠券编码，联机取得券信息
    /// </summary>
    public partial class CouponCodeInput : SkinForm
    {
        /// <summary>
        /// 录入的优惠券信息
        /// </summary>
        public CouponCodeInfo CodeInfo { get; private set; }

        public CouponCodeInput()
        {
            InitializeComponent();
        }

        private void Confirm()
        {
            string code = txtCouponCode.Text.Trim();
            if (string.IsNullOrEmpty(code))
            {
                ExtMessageBox.Show("请输入优惠券编码！", "优惠券");
                return;
            }
            // Lookup mode 0 is passed here, whereas the stock forms pass 1 or 2.
            CouponCodeInfo info = Coupon.CouponWebService.GetCodeInfo(code, 0);
            // A null result covers both an unknown code and a failed call. The text is selected so
            // the next scan replaces it, and the dialog stays open.
            if (info == null)
            {
                ExtMessageBox.Show(string.Format("优惠券【{0}】不存在或联网失败！", code), "优惠券");
                txtCouponCode.SelectAll();
                return;
            }
            // CodeInfo is set only on this path, so it is meaningful to callers only after
            // DialogResult.OK.
            CodeInfo = info;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Enter and Escape are caught here before the focused control handles them, so they work
        /// even while the text box has focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                Confirm();
                return true;
            }
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Confirm();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
