/*
 * Asks for a card password and compares it with the one passed in, closing with OK on a match.
 * Each wrong entry counts toward MaxErrorCount; the last allowed miss closes the dialog with
 * Cancel, the same result as the Cancel button, so the caller cannot tell the two apart.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 会员卡密码验证：输入的密码与卡密码一致时返回 OK
    /// </summary>
    public partial class VipPassWordInput : SkinForm
    {
        private readonly string passWord;
        private int errorCount = 0;

        /// <summary>
        /// 最多可输错的次数
        /// </summary>
        private const int MaxErrorCount = 3;

        public VipPassWordInput(string passWord)
        {
            InitializeComponent();
            // A null password is stored as empty, so the comparison never meets null and an empty
            // entry matches.
            this.passWord = passWord ?? "";
        }

        private void txtPassWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Keeps the Enter keystroke from being passed on to the text box.
                e.SuppressKeyPress = true;
                btnOk_Click(sender, e);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtPassWord.Text == passWord)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            errorCount++;
            // After the first miss the label says 2 tries are left, after the second 1, and the
            // third miss closes the dialog.
            if (errorCount >= MaxErrorCount)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            lblMessage.Text = string.Format("密码错误，还可以输入{0}次！", MaxErrorCount - errorCount);
            txtPassWord.SelectAll();
            txtPassWord.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
