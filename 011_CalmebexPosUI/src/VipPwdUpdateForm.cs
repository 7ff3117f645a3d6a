/*
 * Changes a member card's password on the server. Load shows the card code and holder from the
 * passed parameter and puts focus in the old-password box. Confirming, by the button or by Enter
 * anywhere on the form, first checks that the new password matches its confirmation and has at
 * most 16 characters. It then posts the card id, the old and new passwords, the database and the
 * employee id. A server error appears in the label; otherwise a success box is shown and the
 * dialog closes with OK.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.UIHelper;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 修改会员卡密码
    /// </summary>
    public partial class VipPwdUpdateForm : SkinForm
    {
        /// <summary>
        /// Supplies the card code and holder name shown on load and the card id sent to the server.
        /// It is not checked for null.
        /// </summary>
        private readonly VipCZParam param;

        public VipPwdUpdateForm(VipCZParam param)
        {
            InitializeComponent();
            this.param = param;
        }

        private void VipPwdUpdateForm_Load(object sender, EventArgs e)
        {
            lblCardCode.Text = "会员卡号：" + param.vipcardcode;
            lblBname.Text = "持 卡 人：" + param.bname;
            txtOldPassWord.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Two empty boxes pass this check, so an empty new password is not rejected here.
            if (txtNewPassWord.Text != txtConfirmPassWord.Text)
            {
                lblMessage.Text = "两次输入的新密码不一致！";
                txtConfirmPassWord.Focus();
                return;
            }
            // For example, a 17-character password stops here and nothing is sent.
            if (txtNewPassWord.Text.Length > 16)
            {
                lblMessage.Text = "密码不能超过16位！";
                return;
            }
            if (!RetailUIUtils.CheckConnectInternet()) return;
            JsonData methodParams = new JsonData();
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["eid"] = UserInfo.EID;
            methodParams["vipcardid"] = param.vipcardid;
            methodParams["oldpassword"] = txtOldPassWord.Text;
            methodParams["newpassword"] = txtNewPassWord.Text;
            // A null result from GetError is taken as success; any other text is the message shown
            // to the user. The old password is checked only by the server.
            string error = ServerQuery.GetError(ServerQuery.Post("PosVipPriceService", "UpdateVipCardPassword", methodParams));
            if (error != null)
            {
                lblMessage.Text = error;
                return;
            }
            MessageBoxForm.ExtMessageBox.Show("密码修改成功！");
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 回车确定
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ProcessCmdKey runs before the focused control sees the key, so Enter in any box
            // submits the form; returning true stops further handling of the key.
            if (keyData == Keys.Return)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
