/*
 * Checks the administrator's new password against a fixed sequence of rules, then asks
 * MasterFormManager to verify the old password and, only if that passes, to store the new one.
 * Each failed check shows a message and returns, so later checks run only on input that passed the
 * earlier ones; the form closes only after a successful save.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.MessageBoxForm;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    public partial class AdminPassWordForm : SkinForm
    {
        public AdminPassWordForm()
        {
            this.InitializeComponent();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Operator opObj;
            // All three inputs are trimmed, so leading and trailing spaces are dropped before any
            // check or save: " abc12 " becomes "abc12" and fails the six-character minimum.
            string oldPassword = txtOldPassword.Text.Trim();
            string newPassword = txtNewPassword.Text.Trim();
            string confirmPassword = txtOKPassword.Text.Trim();

            if (string.IsNullOrEmpty(newPassword))
            {
                ExtMessageBox.Show("密码不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (newPassword.Length < 6)
            {
                ExtMessageBox.Show("密码位数不到六位！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Rejecting % or ' also clears both new-password boxes, so the user must retype and
            // re-confirm.
            if (newPassword.IndexOf("%") > -1 || newPassword.IndexOf("'") > -1)
            {
                ExtMessageBox.Show("输入密码中不能包含 % 或 '！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtNewPassword.Text = string.Empty;
                txtOKPassword.Text = string.Empty;
                return;
            }

            if (newPassword != confirmPassword)
            {
                ExtMessageBox.Show("两次输入的密码不一致！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtNewPassword.Text = string.Empty;
                txtOKPassword.Text = string.Empty;
                return;
            }

            if (newPassword.Length > 10)
            {
                ExtMessageBox.Show("密码长度不能大于10，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtNewPassword.Text = string.Empty;
                txtOKPassword.Text = string.Empty;
                return;
            }

            #region 检验是否为连续字符
            // num counts every pair of equal neighbouring characters across the whole password,
            // not the longest run: "aabbcc" gives 3 and is rejected, while "aaab12" gives 2 and is
            // accepted.
            bool isLianXu = false;              //是否连续字符
            string currentChar = "";            //当前输入字符
            string perChar = "";                //前一个输入字符
            int num = 0;                        //字符连续个数
            foreach (char vChar in newPassword)
            {
                currentChar = vChar.ToString();
                if (perChar != "" && perChar == currentChar)
                {
                    num++;
                }
                perChar = currentChar;
            }
            if (num > 2)
                isLianXu = true;
            if (isLianXu)
            {
                ExtMessageBox.Show("密码为连续字符！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            #endregion 检验是否为连续字符

            opObj = new Operator();
            opObj.OldPassword = oldPassword;
            // The confirmation value is used here; it equals newPassword because the mismatch
            // check above has already passed.
            opObj.Password = confirmPassword;
            opObj.FullName = "PosMaster";
            try
            {
                // If either call throws, the catch shows a generic failure and the form stays
                // open.
                if (MasterFormManager.ValidatePassword(opObj))
                {
                    MasterFormManager.ModflyPassword(opObj);
                    ExtMessageBox.Show("系统管理员密码修改成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.Close();
                }
                else
                {
                    ExtMessageBox.Show("原密码不正确！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            catch
            {
                ExtMessageBox.Show("系统管理员密码修改失败，请重新尝试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AdminPassWordForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // With KeyPreview on, Enter moves focus to the next tab stop and wraps around
                    // at the end, rather than saving directly.
                    this.SelectNextControl((sender as Form).ActiveControl, true, true, true, true);
                    break;
                case Keys.Escape:
                    // Escape is routed through the close button's click handler, so both paths
                    // close the form the same way.
                    btnEsc.PerformClick();
                    break;
            }
        }
    }
}
