/*
 * Edits the serial scale settings. Load fills the controls from the config stored through
 * CommonUtils, and GetConfig turns the controls back into a model. Both the test and save paths go
 * through GetConfig, so bad port or baud input stops either one with a message.
 */
using System;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.Peripheral;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 通讯秤配置：收银台所接电子秤的类型、串口和波特率，可测试取重
    /// </summary>
    public partial class ElecScaleConfigForm : SkinForm
    {
        public ElecScaleConfigForm()
        {
            InitializeComponent();
            // Item positions are stored as ElecScaleType through SelectedIndex, so this order must
            // match that enum. The test check compares the index with ElecScaleType.None.
            cmbType.Items.AddRange(new object[] { "不使用电子秤", "顶尖（Aclas）", "DIBAL", "大华（DF）", "PBX", "TCS15" });
        }

        private void ElecScaleConfigForm_Load(object sender, EventArgs e)
        {
            // A missing config falls back to a default model. An out-of-range stored type selects
            // item 0, and a stored baud of 0 is shown as 9600.
            ElecScaleConfigModel config = CommonUtils.GetElecScaleConfigInfo() ?? new ElecScaleConfigModel();
            cmbType.SelectedIndex = config.ElecScaleType >= 0 && config.ElecScaleType < cmbType.Items.Count ? config.ElecScaleType : 0;
            txtPort.Text = config.ElecScalePort.ToString();
            txtBaud.Text = (config.ElecScaleBet == 0 ? 9600 : config.ElecScaleBet).ToString();
        }

        /// <summary>
        /// 界面上的配置，输入有误时为 null
        /// </summary>
        private ElecScaleConfigModel GetConfig()
        {
            int port, baud;
            // Only numeric form is checked; no range for port or baud is enforced here.
            if (!int.TryParse(txtPort.Text.Trim(), out port) || !int.TryParse(txtBaud.Text.Trim(), out baud))
            {
                lblMessage.Text = "串口号和波特率必须是数字！";
                return null;
            }
            return new ElecScaleConfigModel { ElecScaleType = cmbType.SelectedIndex, ElecScalePort = port, ElecScaleBet = baud };
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            ElecScaleConfigModel config = GetConfig();
            if (config == null) return;
            // A test needs a scale type to be selected. The reading, or any exception from
            // ElecScaleHelper, is shown in lblMessage, and an empty reading is reported as no
            // weight.
            if (config.ElecScaleType == (int)ElecScaleType.None)
            {
                lblMessage.Text = "请选择电子秤类型！";
                return;
            }
            try
            {
                string weight = new ElecScaleHelper().GetWeight(config);
                lblMessage.Text = string.IsNullOrEmpty(weight) ? "没有取到重量，请检查电子秤连接！" : "当前重量：" + weight;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "取重失败：" + ex.Message;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter saves from any focused control, including the test button; Esc goes through
            // CancelButton.
            if (keyData == Keys.Return)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ElecScaleConfigModel config = GetConfig();
            // Invalid input keeps the dialog open, showing GetConfig's message.
            if (config == null) return;
            CommonUtils.SaveElecScaleConfigInfo(config);
            ExtMessageBox.Show("保存成功！");
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
