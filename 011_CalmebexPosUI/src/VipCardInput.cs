/*
 * Gets a member card in one of two ways: from the reader helper, whose OnVipReaded event closes
 * the form with VipCardID set, or from typed text, where Confirm closes it with VipCardCode and
 * Tel set. After DialogResult.OK, callers read the properties, and IsVipCardRead says which set
 * was filled. The helper is subscribed in Load, then unsubscribed and disposed in FormClosed.
 */
using System;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 录入会员卡：刷卡（读卡器读到卡ID）或输入卡号/手机号
    /// </summary>
    public partial class VipCardInput : SkinForm
    {
        private AutoVipHelper vipHelper;

        /// <summary>
        /// 是否由读卡器读卡
        /// </summary>
        public bool IsVipCardRead { get; private set; }

        /// <summary>
        /// 读卡器读到的会员卡ID
        /// </summary>
        public string VipCardID { get; private set; }

        /// <summary>
        /// 输入的会员卡号
        /// </summary>
        public string VipCardCode { get; private set; }

        /// <summary>
        /// 输入的手机号
        /// </summary>
        public string Tel { get; private set; }

        public VipCardInput()
        {
            InitializeComponent();
            // These start empty instead of null, so callers can read every result property
            // whichever path filled the others.
            VipCardID = string.Empty;
            VipCardCode = string.Empty;
            Tel = string.Empty;
            // When the cached flag is false, both text boxes are disabled and the tip is changed,
            // so input comes from the card reader or from a prefilled code.
            if (!SysDataCache.VipCardDoNotInput)
            {
                txtVipCardCode.Enabled = false;
                txtTel.Enabled = false;
                lblTip.Text = "请刷会员卡";
            }
        }

        /// <summary>
        /// cardInfo：预先填入的卡号；tag：会员卡用途（显示在标题）
        /// </summary>
        public VipCardInput(string cardInfo, string tag)
            : this()
        {
            // This runs after this(), so the prefilled code is placed in the box even when the box
            // is disabled.
            if (!string.IsNullOrEmpty(cardInfo))
                txtVipCardCode.Text = cardInfo.Trim();
            if (!string.IsNullOrEmpty(tag))
                Text = string.Format("录入会员卡（{0}）", tag);
        }

        private void VipCardInput_Load(object sender, EventArgs e)
        {
            vipHelper = new AutoVipHelper();
            vipHelper.OnVipReaded += VipHelper_OnVipReaded;
            vipHelper.Init();
        }

        /// <summary>
        /// Empty reads are ignored. BeginInvoke runs the body on the form's UI thread, whichever
        /// thread raised the event.
        /// </summary>
        private void VipHelper_OnVipReaded(string value)
        {
            if (IsDisposed || string.IsNullOrEmpty(value))
                return;
            BeginInvoke(new MethodInvoker(() =>
            {
                IsVipCardRead = true;
                VipCardID = value.Trim();
                DialogResult = DialogResult.OK;
                Close();
            }));
        }

        private void Confirm()
        {
            string code = txtVipCardCode.Text.Trim();
            string tel = txtTel.Text.Trim();
            // At least one trimmed field must be non-empty: code "  " with tel "" shows the prompt
            // and the dialog stays open.
            if (string.IsNullOrEmpty(code) && string.IsNullOrEmpty(tel))
            {
                ExtMessageBox.Show("请刷卡或输入会员卡号、手机号！", Text);
                return;
            }
            IsVipCardRead = false;
            VipCardCode = code;
            Tel = tel;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// This sees keys before the focused control does, so Enter confirms and Escape cancels
        /// even inside a text box. Returning true stops further handling.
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

        private void VipCardInput_FormClosed(object sender, FormClosedEventArgs e)
        {
            // vipHelper is only assigned in Load, hence the null check.
            if (vipHelper != null)
            {
                vipHelper.OnVipReaded -= VipHelper_OnVipReaded;
                vipHelper.Dispose();
            }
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
