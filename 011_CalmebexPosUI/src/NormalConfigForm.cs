/*
 * A borderless settings page, hosted inside a SystemConfigForm, that shows general POS options
 * from PosComSysdataManager in text boxes and check boxes and writes them back through
 * SavePageData. Load finds the parent form, fills every control, then clears the parent's
 * _modified flag. Edit handlers on some controls set that flag again. The numeric boxes filter
 * keys in KeyPress and fill in empty values in Leave. The money box also rolls back bad text in
 * TextChanged, using lastPromptMoney as its last good value.
 */
namespace Calmebex.PosUI
{
    using ZalneVio.Controls;
    using Calmebex.PosBLL;
    using Calmebex.PosModel;
    using Calmebex.PosUI.UIHelper;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class NormalConfigForm : Form
    {
        private IContainer components = null;
        private GroupBoxPos gbNormal;
        private TextBoxPos txtPromptMoney;
        private LabelPos labelPos1;
        private LabelPos labelPos2;
        private TextBoxPos txtHandBill;
        private LabelPos labelPos3;
        private CheckBoxPos cbLogCash;
        private CheckBoxPos cbLogBill;
        private CheckBoxPos cbForceInOutMoney;
        private LabelPos labelPos4;
        /// <summary>
        /// Hidden in the designer together with its labels, but Load still fills it and
        /// SavePageData still reads it.
        /// </summary>
        private TextBoxPos txtDelayDay;
        private LabelPos labelPos5;
        private CheckBoxPos cbTransferGoods;
        private CheckBoxPos checkBoxPos1;
        private CheckBoxPos checkBoxPos2;
        private CheckBoxPos cbAutoClear;
        private CheckBoxPos cbForceScanCode;
        private CheckBoxPos ckUseScoreNotScore;
        private CheckBoxPos ckInputCardPassword;
        private CheckBoxPos ckHideDayBalanceTotal;
        /// <summary>
        /// Last txtPromptMoney text that passed the check in TextChanged, including the empty
        /// string; a failing edit restores it.
        /// </summary>
        private string lastPromptMoney = string.Empty;
        /// <summary>
        /// Set only in Load by casting ParentForm. The cast throws if the host is another form
        /// type. Handlers that run before Load would find it null.
        /// </summary>
        private SystemConfigForm parentForm;
        private Panel panel1;
        private Panel panel2;
        private CheckBoxPos ckClearPosReport;
        private CheckBoxPos DefaultPrint;

        public NormalConfigForm()
        {
            this.InitializeComponent();
        }

        private void txtHandBill_TextChanged(object sender, EventArgs e)
        {
            this.parentForm._modified = true;
        }

        private void cbForceInOutMoney_CheckedChanged(object sender, EventArgs e)
        {
            this.parentForm._modified = true;
        }

        private void cbLogBill_CheckedChanged(object sender, EventArgs e)
        {
            this.parentForm._modified = true;
        }

        /// <summary>
        /// Rejects non-empty text that fails IsTotalNumeric, such as a bad paste. It puts back
        /// lastPromptMoney and moves the caret one place left, never below 0: a caret at 3 becomes
        /// 2. Setting Text raises TextChanged again when the text differs, and the restored value
        /// then passes through the else branch.
        /// </summary>
        private void txtPromptMoney_TextChanged(object sender, EventArgs e)
        {
            if (!DoBalance.IsTotalNumeric(this.txtPromptMoney.Text) && ((this.txtPromptMoney.Text != "")))
            {
                int selectionStart = this.txtPromptMoney.SelectionStart;
                this.txtPromptMoney.Text = this.lastPromptMoney;
                this.txtPromptMoney.SelectionStart = ((selectionStart - 1) < 0) ? 0 : (selectionStart - 1);
            }
            else
            {
                this.lastPromptMoney = this.txtPromptMoney.Text;
                this.parentForm._modified = true;
            }
        }

        private void cbLogCash_CheckedChanged(object sender, EventArgs e)
        {
            this.parentForm._modified = true;
        }

        private void txtDelayDay_TextChanged(object sender, EventArgs e)
        {
            this.parentForm._modified = true;
        }

        /// <summary>
        /// Code 8 is backspace and always passes. Any other key is dropped if it is not numeric on
        /// its own, or if the current text with the key appended at the end would not be numeric.
        /// The caret position is ignored, so TextChanged is the second check.
        /// </summary>
        private void txtPromptMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (8 != ((char)e.KeyChar))
            {
                if (!DoBalance.IsNumeric(e.KeyChar.ToString()))
                {
                    e.Handled = true;
                }
                else if (!DoBalance.IsNumeric(this.txtPromptMoney.Text + e.KeyChar.ToString()))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Only backspace and characters accepted by IsNum get through. MaxLength 2 caps the count
        /// at two characters.
        /// </summary>
        private void txtHandBill_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (8 != ((char)e.KeyChar))
            {
                if (!DoBalance.IsNum(e.KeyChar.ToString()))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Empty text becomes "0" silently. Text that is not numeric also becomes "0", and a
        /// message box is shown.
        /// </summary>
        private void txtPromptMoney_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtPromptMoney.Text))
            {
                this.txtPromptMoney.Text = "0";
            }
            else if (!DoBalance.IsNumeric(this.txtPromptMoney.Text))
            {
                this.txtPromptMoney.Text = "0";
                MessageBox.Show("请输入正确的金额！");
            }
        }

        /// <summary>
        /// Restores the designer default of 20 when the box is left empty.
        /// </summary>
        private void txtHandBill_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtHandBill.Text))
            {
                this.txtHandBill.Text = "20";
            }
        }

        private void NormalConfigForm_Load(object sender, EventArgs e)
        {
            // Disabled, so this value is shown but not editable. It is read from PosConfigInfo,
            // not from the loaded record.
            this.cbTransferGoods.Enabled = false;
            parentForm = (SystemConfigForm)this.ParentForm;
            PosComSysSataMD normalConfigInfo = PosComSysdataManager.GetNormalConfigInfo();
            // A null amount shows as 0. Seeding lastPromptMoney with the same text gives the first
            // bad edit a value to roll back to.
            this.txtPromptMoney.Text = this.lastPromptMoney = ((normalConfigInfo.PromptMoney == null) ? 0M : normalConfigInfo.PromptMoney).ToString();
            this.txtHandBill.Text = normalConfigInfo.MAXHangBillCount.ToString();
            // Only a stored value of exactly 1 checks the box; null, 0 or any other number leaves
            // it unchecked.
            this.cbForceInOutMoney.Checked = normalConfigInfo.ForceInOutMoney.Equals(1);
            this.cbLogBill.Checked = normalConfigInfo.IfLogBill.Equals(1);
            this.cbLogCash.Checked = normalConfigInfo.IfLogCash.Equals(1);
            this.cbTransferGoods.Checked = PosConfigInfo.AllowTransferGoods;
            this.checkBoxPos1.Checked = normalConfigInfo.showyuandan;
            this.checkBoxPos2.Checked = normalConfigInfo.IsOpenBox;
            this.txtDelayDay.Text = ((normalConfigInfo.PromptDelayDays == null) ? 15 : normalConfigInfo.PromptDelayDays).ToString();
            this.cbAutoClear.Checked = normalConfigInfo.IfAutoClear.Equals(1);
            this.cbForceScanCode.Checked = normalConfigInfo.ForceScanCode.Equals(1);
            this.ckUseScoreNotScore.Checked = normalConfigInfo.UseScoreNotScore.Equals(1);
            this.ckInputCardPassword.Checked = normalConfigInfo.InputCardPassword.Equals(1);
            this.ckHideDayBalanceTotal.Checked = normalConfigInfo.HideDayBalanceTotal.Equals(1);
            this.ckClearPosReport.Checked = normalConfigInfo.NotShowClearposMoney.Equals(1);
            this.DefaultPrint.Checked = normalConfigInfo.DefaultPrint.Equals(1);
            // Filling the controls fired their change handlers, so the flag is cleared only after
            // all assignments.
            this.parentForm._modified = false;
        }

        /// <summary>
        /// Builds a fresh record from the controls and returns whatever SaveNormalConfigInfo
        /// returns. Convert throws FormatException on empty or non-numeric text, so this relies on
        /// the Leave handlers having normalized the boxes first.
        /// </summary>
        public bool SavePageData()
        {
            PosComSysSataMD info = new PosComSysSataMD();
            info.PromptMoney = new decimal?(Convert.ToDecimal(this.txtPromptMoney.Text));
            info.MAXHangBillCount = new int?(Convert.ToInt32(this.txtHandBill.Text));
            info.ForceInOutMoney = new int?(this.cbForceInOutMoney.Checked ? 1 : 0);
            // Written as 1 on every save; no control on this page sets it.
            info.AllowModifyQty = 1;
            info.IfLogBill = new int?(this.cbLogBill.Checked ? 1 : 0);
            info.IfLogCash = new int?(this.cbLogCash.Checked ? 1 : 0);
            info.PromptDelayDays = new int?(Convert.ToInt32(this.txtDelayDay.Text));
            // Saved from the disabled box, so it writes back the value that Load copied from
            // PosConfigInfo.
            info.AllowTransferGoods = new int?(this.cbTransferGoods.Checked ? 1 : 0);
            info.showyuandan = this.checkBoxPos1.Checked;
            info.IsOpenBox = this.checkBoxPos2.Checked;
            info.IfAutoClear = new int?(this.cbAutoClear.Checked ? 1 : 0);
            info.ForceScanCode = new int?(this.cbForceScanCode.Checked ? 1 : 0);
            info.UseScoreNotScore = new int?(this.ckUseScoreNotScore.Checked ? 1 : 0);
            info.InputCardPassword = new int?(this.ckInputCardPassword.Checked ? 1 : 0);
            info.HideDayBalanceTotal = new int?(this.ckHideDayBalanceTotal.Checked ? 1 : 0);
            info.NotShowClearposMoney = new int?(this.ckClearPosReport.Checked ? 1 : 0);
            info.DefaultPrint = new int?(this.DefaultPrint.Checked ? 1 : 0);

            return PosComSysdataManager.SaveNormalConfigInfo(info);
        }

        private void txtDelayDay_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (8 != ((char)e.KeyChar))
            {
                if (!DoBalance.IsNum(e.KeyChar.ToString()))
                {
                    e.Handled = true;
                }
            }
        }

        private void txtDelayDay_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtDelayDay.Text))
            {
                this.txtHandBill.Text = "15";
            }
        }

        private void cbTransferGoods_CheckedChanged(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer assigns the default Text values before attaching the handlers, so those
        /// assignments do not reach the still-null parentForm. Change handlers are wired only for
        /// the three text boxes, cbLogCash, cbLogBill, cbForceInOutMoney and cbTransferGoods. The
        /// other check boxes do not set _modified.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbNormal = new GroupBoxPos();
            this.ckClearPosReport = new CheckBoxPos();
            this.ckHideDayBalanceTotal = new CheckBoxPos();
            this.panel2 = new Panel();
            this.panel1 = new Panel();
            this.ckInputCardPassword = new CheckBoxPos();
            this.ckUseScoreNotScore = new CheckBoxPos();
            this.cbForceScanCode = new CheckBoxPos();
            this.cbAutoClear = new CheckBoxPos();
            this.checkBoxPos2 = new CheckBoxPos();
            this.checkBoxPos1 = new CheckBoxPos();
            this.cbTransferGoods = new CheckBoxPos();
            this.labelPos5 = new LabelPos();
            this.txtDelayDay = new TextBoxPos();
            this.labelPos4 = new LabelPos();
            this.cbLogCash = new CheckBoxPos();
            this.cbLogBill = new CheckBoxPos();
            this.cbForceInOutMoney = new CheckBoxPos();
            this.txtHandBill = new TextBoxPos();
            this.labelPos3 = new LabelPos();
            this.labelPos2 = new LabelPos();
            this.txtPromptMoney = new TextBoxPos();
            this.labelPos1 = new LabelPos();
            this.DefaultPrint = new CheckBoxPos();
            this.gbNormal.SuspendLayout();
            base.SuspendLayout();
            this.gbNormal.Controls.Add(this.DefaultPrint);
            this.gbNormal.Controls.Add(this.ckClearPosReport);
            this.gbNormal.Controls.Add(this.ckHideDayBalanceTotal);
            this.gbNormal.Controls.Add(this.panel2);
            this.gbNormal.Controls.Add(this.panel1);
            this.gbNormal.Controls.Add(this.ckInputCardPassword);
            this.gbNormal.Controls.Add(this.ckUseScoreNotScore);
            this.gbNormal.Controls.Add(this.cbForceScanCode);
            this.gbNormal.Controls.Add(this.cbAutoClear);
            this.gbNormal.Controls.Add(this.checkBoxPos2);
            this.gbNormal.Controls.Add(this.checkBoxPos1);
            this.gbNormal.Controls.Add(this.cbTransferGoods);
            this.gbNormal.Controls.Add(this.labelPos5);
            this.gbNormal.Controls.Add(this.txtDelayDay);
            this.gbNormal.Controls.Add(this.labelPos4);
            this.gbNormal.Controls.Add(this.cbLogCash);
            this.gbNormal.Controls.Add(this.cbLogBill);
            this.gbNormal.Controls.Add(this.cbForceInOutMoney);
            this.gbNormal.Controls.Add(this.txtHandBill);
            this.gbNormal.Controls.Add(this.labelPos3);
            this.gbNormal.Controls.Add(this.labelPos2);
            this.gbNormal.Controls.Add(this.txtPromptMoney);
            this.gbNormal.Controls.Add(this.labelPos1);
            this.gbNormal.ForeColor = SystemColors.ControlText;
            this.gbNormal.Location = new Point(2, 4);
            this.gbNormal.Name = "gbNormal";
            this.gbNormal.Size = new Size(0x240, 390);
            this.gbNormal.TabIndex = 2;
            this.gbNormal.TabStop = false;
            this.gbNormal.Text = "常规";
            this.ckClearPosReport.AutoSize = true;
            this.ckClearPosReport.Location = new Point(0x127, 90);
            this.ckClearPosReport.Name = "ckClearPosReport";
            this.ckClearPosReport.Size = new Size(0x90, 0x10);
            this.ckClearPosReport.TabIndex = 0x30;
            this.ckClearPosReport.Text = "交班单不显示交班金额";
            this.ckClearPosReport.UseVisualStyleBackColor = true;
            this.ckHideDayBalanceTotal.AutoSize = true;
            this.ckHideDayBalanceTotal.Location = new Point(0x127, 0x77);
            this.ckHideDayBalanceTotal.Name = "ckHideDayBalanceTotal";
            this.ckHideDayBalanceTotal.Size = new Size(0x6c, 0x10);
            this.ckHideDayBalanceTotal.TabIndex = 0x2f;
            this.ckHideDayBalanceTotal.Text = "日结不显示金额";
            this.ckHideDayBalanceTotal.UseVisualStyleBackColor = true;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Location = new Point(0x10c, 0x54);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1, 0x12f);
            this.panel2.TabIndex = 0x2e;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Location = new Point(12, 0x4b);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x229, 1);
            this.panel1.TabIndex = 0x2d;
            this.ckInputCardPassword.AutoSize = true;
            this.ckInputCardPassword.Location = new Point(0x16, 0x16d);
            this.ckInputCardPassword.Name = "ckInputCardPassword";
            this.ckInputCardPassword.Size = new Size(0xd8, 0x10);
            this.ckInputCardPassword.TabIndex = 0x11;
            this.ckInputCardPassword.Text = "在使用会员储值卡结算时才录入密码";
            this.ckInputCardPassword.UseVisualStyleBackColor = true;
            this.ckUseScoreNotScore.AutoSize = true;
            this.ckUseScoreNotScore.Location = new Point(0x17, 0x14d);
            this.ckUseScoreNotScore.Name = "ckUseScoreNotScore";
            this.ckUseScoreNotScore.Size = new Size(240, 0x10);
            this.ckUseScoreNotScore.TabIndex = 0x10;
            this.ckUseScoreNotScore.Text = "使用了积分收款的小票不再进行会员积分";
            this.ckUseScoreNotScore.UseVisualStyleBackColor = true;
            this.cbForceScanCode.AutoSize = true;
            this.cbForceScanCode.Location = new Point(0x17, 0x130);
            this.cbForceScanCode.Name = "cbForceScanCode";
            this.cbForceScanCode.Size = new Size(240, 0x10);
            this.cbForceScanCode.TabIndex = 15;
            this.cbForceScanCode.Text = "微信\\支付宝\\易支付结算时强制扫码结算";
            this.cbForceScanCode.UseVisualStyleBackColor = true;
            this.cbAutoClear.AutoSize = true;
            this.cbAutoClear.Location = new Point(0x17, 0x110);
            this.cbAutoClear.Name = "cbAutoClear";
            this.cbAutoClear.Size = new Size(0xa8, 0x10);
            this.cbAutoClear.TabIndex = 14;
            this.cbAutoClear.Text = "结算完毕后客显屏金额清零";
            this.cbAutoClear.UseVisualStyleBackColor = true;
            this.checkBoxPos2.AutoSize = true;
            this.checkBoxPos2.Location = new Point(0x17, 0xf1);
            this.checkBoxPos2.Name = "checkBoxPos2";
            this.checkBoxPos2.Size = new Size(0xcc, 0x10);
            this.checkBoxPos2.TabIndex = 13;
            this.checkBoxPos2.Text = "只在收银方式有现金时才弹出钱箱";
            this.checkBoxPos2.UseVisualStyleBackColor = true;
            this.checkBoxPos1.AutoSize = true;
            this.checkBoxPos1.Location = new Point(0x17, 210);
            this.checkBoxPos1.Name = "checkBoxPos1";
            this.checkBoxPos1.Size = new Size(0x9c, 0x10);
            this.checkBoxPos1.TabIndex = 12;
            this.checkBoxPos1.Text = "结算完毕后保留原单界面";
            this.checkBoxPos1.UseVisualStyleBackColor = true;
            this.cbTransferGoods.AutoSize = true;
            this.cbTransferGoods.Location = new Point(0x17, 0xb3);
            this.cbTransferGoods.Name = "cbTransferGoods";
            this.cbTransferGoods.Size = new Size(180, 0x10);
            this.cbTransferGoods.TabIndex = 11;
            this.cbTransferGoods.Text = "库存不足时提示发起调货申请";
            this.cbTransferGoods.UseVisualStyleBackColor = true;
            this.cbTransferGoods.CheckedChanged += new EventHandler(this.cbTransferGoods_CheckedChanged);
            this.labelPos5.AutoSize = true;
            this.labelPos5.Location = new Point(0x1ba, 0x33);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new Size(0x71, 12);
            this.labelPos5.TabIndex = 10;
            this.labelPos5.Text = "天之后，登录时提示";
            this.labelPos5.Visible = false;
            this.txtDelayDay.BorderColor = Color.Empty;
            this.txtDelayDay.BorderStyle = BorderStyle.FixedSingle;
            this.txtDelayDay.Location = new Point(0x18c, 0x2f);
            this.txtDelayDay.MaxLength = 2;
            this.txtDelayDay.Name = "txtDelayDay";
            this.txtDelayDay.Size = new Size(40, 0x15);
            this.txtDelayDay.TabIndex = 9;
            this.txtDelayDay.Text = "15";
            this.txtDelayDay.TextAlign = HorizontalAlignment.Center;
            this.txtDelayDay.Visible = false;
            this.txtDelayDay.WaterMarkText = null;
            this.txtDelayDay.WaterMarkTextColor = Color.DarkGray;
            this.txtDelayDay.TextChanged += new EventHandler(this.txtDelayDay_TextChanged);
            this.txtDelayDay.KeyPress += new KeyPressEventHandler(this.txtDelayDay_KeyPress);
            this.txtDelayDay.Leave += new EventHandler(this.txtDelayDay_Leave);
            this.labelPos4.AutoSize = true;
            this.labelPos4.Location = new Point(0x10b, 0x33);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new Size(0x77, 12);
            this.labelPos4.TabIndex = 8;
            this.labelPos4.Text = "数据量超过3个月的第";
            this.labelPos4.Visible = false;
            this.cbLogCash.AutoSize = true;
            this.cbLogCash.Location = new Point(0x17, 0x95);
            this.cbLogCash.Name = "cbLogCash";
            this.cbLogCash.Size = new Size(0x60, 0x10);
            this.cbLogCash.TabIndex = 7;
            this.cbLogCash.Text = "记录收银日志";
            this.cbLogCash.UseVisualStyleBackColor = true;
            this.cbLogCash.CheckedChanged += new EventHandler(this.cbLogCash_CheckedChanged);
            this.cbLogBill.AutoSize = true;
            this.cbLogBill.Location = new Point(0x17, 0x77);
            this.cbLogBill.Name = "cbLogBill";
            this.cbLogBill.Size = new Size(120, 0x10);
            this.cbLogBill.TabIndex = 6;
            this.cbLogBill.Text = "记录小票流水日志";
            this.cbLogBill.UseVisualStyleBackColor = true;
            this.cbLogBill.CheckedChanged += new EventHandler(this.cbLogBill_CheckedChanged);
            this.cbForceInOutMoney.AutoSize = true;
            this.cbForceInOutMoney.Location = new Point(0x17, 90);
            this.cbForceInOutMoney.Name = "cbForceInOutMoney";
            this.cbForceInOutMoney.Size = new Size(0x84, 0x10);
            this.cbForceInOutMoney.TabIndex = 5;
            this.cbForceInOutMoney.Text = "强制出入款操作流程";
            this.cbForceInOutMoney.UseVisualStyleBackColor = true;
            this.cbForceInOutMoney.CheckedChanged += new EventHandler(this.cbForceInOutMoney_CheckedChanged);
            this.txtHandBill.BorderColor = Color.Empty;
            this.txtHandBill.BorderStyle = BorderStyle.FixedSingle;
            this.txtHandBill.Location = new Point(0x74, 0x31);
            this.txtHandBill.MaxLength = 2;
            this.txtHandBill.Name = "txtHandBill";
            this.txtHandBill.Size = new Size(40, 0x15);
            this.txtHandBill.TabIndex = 4;
            this.txtHandBill.Text = "20";
            this.txtHandBill.TextAlign = HorizontalAlignment.Center;
            this.txtHandBill.WaterMarkText = null;
            this.txtHandBill.WaterMarkTextColor = Color.DarkGray;
            this.txtHandBill.TextChanged += new EventHandler(this.txtHandBill_TextChanged);
            this.txtHandBill.KeyPress += new KeyPressEventHandler(this.txtHandBill_KeyPress);
            this.txtHandBill.Leave += new EventHandler(this.txtHandBill_Leave);
            this.labelPos3.AutoSize = true;
            this.labelPos3.Location = new Point(0x15, 0x33);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new Size(0x59, 12);
            this.labelPos3.TabIndex = 3;
            this.labelPos3.Text = "最大允许挂单数";
            this.labelPos2.AutoSize = true;
            this.labelPos2.Location = new Point(0x88, 0x19);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new Size(0x59, 12);
            this.labelPos2.TabIndex = 2;
            this.labelPos2.Text = "金额，进行提示";
            this.txtPromptMoney.BorderStyle = BorderStyle.FixedSingle;
            this.txtPromptMoney.Location = new Point(0x4d, 20);
            this.txtPromptMoney.MaxLength = 20;
            this.txtPromptMoney.Name = "txtPromptMoney";
            this.txtPromptMoney.Size = new Size(0x35, 0x15);
            this.txtPromptMoney.TabIndex = 1;
            this.txtPromptMoney.TextAlign = HorizontalAlignment.Center;
            this.txtPromptMoney.WaterMarkText = null;
            this.txtPromptMoney.WaterMarkTextColor = Color.DarkGray;
            this.txtPromptMoney.TextChanged += new EventHandler(this.txtPromptMoney_TextChanged);
            this.txtPromptMoney.KeyPress += new KeyPressEventHandler(this.txtPromptMoney_KeyPress);
            this.txtPromptMoney.Leave += new EventHandler(this.txtPromptMoney_Leave);
            this.labelPos1.AutoSize = true;
            this.labelPos1.Location = new Point(0x15, 0x19);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new Size(0x35, 12);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "收银达到";
            this.DefaultPrint.AutoSize = true;
            this.DefaultPrint.Location = new Point(295, 149);
            this.DefaultPrint.Name = "DefaultPrint";
            this.DefaultPrint.Size = new Size(132, 16);
            this.DefaultPrint.TabIndex = 0x31;
            this.DefaultPrint.Text = "结算时自动打印小票";
            this.DefaultPrint.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(590, 410);
            base.Controls.Add(this.gbNormal);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "NormalConfigForm";
            base.ShowInTaskbar = false;
            this.Text = "NormalConfigForm";
            base.Load += new EventHandler(this.NormalConfigForm_Load);
            this.gbNormal.ResumeLayout(false);
            this.gbNormal.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
