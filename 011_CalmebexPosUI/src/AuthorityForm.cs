/*
 * Asks another user for a code and password and checks that this user holds the one permission
 * passed to the constructor. Enter in the code box moves to the password box, and Enter there runs
 * btnOk_Click. That method first verifies the password, then tests the permission, and closes with
 * OK only when both pass. Closing the window any other way leaves both flags false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.UIHelper;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 授权：当前收银员没有某项权限时，由有该权限的人员输入编号和密码授权
    /// </summary>
    public partial class AuthorityForm : SkinForm
    {
        /// <summary>
        /// 授权成功
        /// </summary>
        public bool isAuthor = false;
        /// <summary>
        /// 用户取消了授权
        /// </summary>
        public bool isCancel = false;

        private readonly OperatorLimit limit;

        public AuthorityForm(OperatorLimit limit)
        {
            InitializeComponent();
            this.limit = limit;
            lblLimit.Text = "需要授权：" + EnumDescription.GetFieldText(limit);
        }

        private void txtUserCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key means the Enter only moves focus and is not passed on to the
                // text box.
                e.SuppressKeyPress = true;
                txtPassWord.Focus();
            }
        }

        private void txtPassWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                btnOk_Click(sender, e);
            }
        }

        /// <summary>
        /// 验证授权人的密码，并检查授权人是否有该权限
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string userCode = txtUserCode.Text.Trim();
            // An empty code is rejected here before GetLimit is called.
            if (userCode == "")
            {
                lblMessage.Text = "请输入授权人编号！";
                txtUserCode.Focus();
                return;
            }
            Dictionary<string, string> result = LoginUserManager.GetLimit(userCode, txtPassWord.Text, MasterFormManager.DataBase);
            // Success is recognised only by this exact message text. Any other text is shown as
            // the error, and the password is selected for retyping.
            if (result["Msg"] != "验证成功！")
            {
                lblMessage.Text = result["Msg"];
                txtPassWord.SelectAll();
                txtPassWord.Focus();
                return;
            }
            // The password was right but the returned permission set lacks this limit, so the
            // dialog stays open for another user.
            if (!Limit.GetValue(result["Lim"], limit))
            {
                lblMessage.Text = "授权人没有【" + EnumDescription.GetFieldText(limit) + "】权限！";
                return;
            }
            isAuthor = true;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is the form's CancelButton, so Esc also runs this handler and sets the
            // flag.
            isCancel = true;
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
