/*
 * Loads the saved proxy settings into the text boxes when the form opens and writes them back
 * through ProxyConfigManager on OK or Enter. The port is checked only when an address is entered.
 * A successful save closes the form with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 代理服务器设置，保存后在下次启动时生效
    /// </summary>
    public partial class ProxyConfig : SkinForm
    {
        public ProxyConfig()
        {
            InitializeComponent();
        }

        private void ProxyConfig_Load(object sender, EventArgs e)
        {
            ProxyModel model = ProxyConfigManager.GetProxyConfig();
            // With no saved settings, every field keeps its designer default.
            if (model == null) return;
            txtAddress.Text = model.Address;
            // A stored port of 0 means no port, so the box is left blank rather than showing "0".
            txtPort.Text = model.Port == 0 ? "" : model.Port.ToString();
            txtUserName.Text = model.UserName;
            txtPassWord.Text = model.PassWord;
            txtDomain.Text = model.Domain;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int port = 0;
            if (txtAddress.Text.Trim() != "" && !int.TryParse(txtPort.Text.Trim(), out port))
            {
                ExtMessageBox.Show("请输入正确的端口！");
                txtPort.Focus();
                return;
            }
            // Text fields are trimmed before saving, except the password, which keeps leading and
            // trailing spaces.
            ProxyConfigManager.Save(new ProxyModel
            {
                Address = txtAddress.Text.Trim(),
                Port = port,
                UserName = txtUserName.Text.Trim(),
                PassWord = txtPassWord.Text,
                Domain = txtDomain.Text.Trim()
            });
            ExtMessageBox.Show("代理设置已保存，重新启动POS后生效！");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                // Enter pressed anywhere on the form runs the OK logic. Returning true keeps the
                // key from reaching the focused control.
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
