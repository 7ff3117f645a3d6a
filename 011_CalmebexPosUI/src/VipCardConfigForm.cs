/*
 * Edits the stored card reader settings: Load fills the controls from the saved config or from
 * defaults, and GetConfig turns the controls back into a model, or null after showing a message
 * when the port or baud rate is not a number. Both the test button and save go through GetConfig.
 * Testing builds a reader from the on-screen values without saving them, and only a successful
 * save closes the form with OK.
 */
using System;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using GarveTo.Class;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 读卡器设置：读卡器类型、串口、波特率、卡密码、商户标识，可测试读卡
    /// </summary>
    public partial class VipCardConfigForm : SkinForm
    {
        public VipCardConfigForm()
        {
            InitializeComponent();
        }

        private void VipCardConfigForm_Load(object sender, EventArgs e)
        {
            // A missing stored config falls back to a new model, so the fields show its default
            // values.
            VipCardConfigModel config = CommonUtils.GetVipCardConfigInfo() ?? new VipCardConfigModel();
            // An unknown stored type gives IndexOf -1, which the next line turns into 0, the "no
            // reader" entry.
            int index = string.IsNullOrEmpty(config.ReadCardType) ? 0 : cmbType.Items.IndexOf(config.ReadCardType);
            cmbType.SelectedIndex = index < 0 ? 0 : index;
            txtPort.Text = config.Port.ToString();
            // A stored baud of 0 is shown as 9600.
            txtBaud.Text = (config.Baud == 0 ? 9600 : config.Baud).ToString();
            txtCardPassWord.Text = config.CardPassWord;
            txtCompanyMark.Text = config.CompanyMark;
            chkBeep.Checked = config.Beep == 1;
        }

        /// <summary>
        /// 界面上的设置，输入有误时为 null
        /// </summary>
        private VipCardConfigModel GetConfig()
        {
            int port, baud;
            // Both values must parse; a blank port fails just as letters do.
            if (!int.TryParse(txtPort.Text.Trim(), out port) || !int.TryParse(txtBaud.Text.Trim(), out baud))
            {
                lblMessage.Text = "串口号和波特率必须是数字！";
                return null;
            }
            // Index 0, the "no reader" entry, is stored as an empty type; the card password is
            // kept untrimmed, while the company mark is trimmed.
            return new VipCardConfigModel
            {
                ReadCardType = cmbType.SelectedIndex <= 0 ? "" : cmbType.SelectedItem.ToString(),
                Port = port,
                Baud = baud,
                Beep = chkBeep.Checked ? 1 : 0,
                CardPassWord = txtCardPassWord.Text,
                CompanyMark = txtCompanyMark.Text.Trim()
            };
        }

        /// <summary>
        /// 用界面上的设置读一次卡
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            VipCardConfigModel config = GetConfig();
            if (config == null) return;
            if (config.ReadCardType == "")
            {
                lblMessage.Text = "请选择读卡器类型！";
                return;
            }
            VipCardReader reader = new VipCardReader(config.ReadCardType, config.Port, config.Baud, config.Beep);
            // The device string is shown only when no card is read, which the empty code signals.
            string device = reader.InitDevice();
            string code = reader.ReadVipCode();
            lblMessage.Text = code == "" ? "没有读到卡。设备：" + device : "读到会员卡：" + code;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter always saves, even while a text box has focus.
            if (keyData == Keys.Return)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            VipCardConfigModel config = GetConfig();
            if (config == null) return;
            // On a failed save the form stays open with the user's input intact.
            if (!CommonUtils.SaveVipCardConfigInfo(config))
            {
                ExtMessageBox.Show("保存读卡器设置失败！");
                return;
            }
            ExtMessageBox.Show("保存成功！");
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
