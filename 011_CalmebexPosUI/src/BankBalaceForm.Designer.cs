namespace Calmebex.PosUI
{
    partial class BankBalaceForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.BankMoney = new ZalneVio.Controls.TextBoxPos();
            this.BtnConfirm = new System.Windows.Forms.LinkLabel();
            this.BtnCancel = new System.Windows.Forms.LinkLabel();
            this.panelPos1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPos1
            // 
            this.panelPos1.BackColor = System.Drawing.Color.Transparent;
            this.panelPos1.Controls.Add(this.labelPos1);
            this.panelPos1.Controls.Add(this.BankMoney);
            this.panelPos1.Controls.Add(this.BtnConfirm);
            this.panelPos1.Controls.Add(this.BtnCancel);
            this.panelPos1.Location = new System.Drawing.Point(6, 27);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(455, 160);
            this.panelPos1.TabIndex = 0;
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.Location = new System.Drawing.Point(51, 35);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(125, 23);
            this.labelPos1.Text = "刷卡金额：";
            // 
            // BankMoney
            // 
            this.BankMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BankMoney.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BankMoney.Location = new System.Drawing.Point(171, 30);
            this.BankMoney.Name = "BankMoney";
            this.BankMoney.Size = new System.Drawing.Size(260, 33);
            this.BankMoney.TabIndex = 0;
            // 
            // BtnConfirm
            // 
            this.BtnConfirm.BackColor = System.Drawing.Color.LightGray;
            this.BtnConfirm.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnConfirm.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnConfirm.LinkColor = System.Drawing.Color.Black;
            this.BtnConfirm.Location = new System.Drawing.Point(57, 95);
            this.BtnConfirm.Name = "BtnConfirm";
            this.BtnConfirm.Size = new System.Drawing.Size(176, 40);
            this.BtnConfirm.TabIndex = 1;
            this.BtnConfirm.TabStop = true;
            this.BtnConfirm.Text = "确定<Enter>";
            this.BtnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnConfirm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnConfirm_LinkClicked);
            // 
            // BtnCancel
            // 
            this.BtnCancel.BackColor = System.Drawing.Color.LightGray;
            this.BtnCancel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnCancel.LinkColor = System.Drawing.Color.Black;
            this.BtnCancel.Location = new System.Drawing.Point(252, 95);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(176, 40);
            this.BtnCancel.TabIndex = 2;
            this.BtnCancel.TabStop = true;
            this.BtnCancel.Text = "取消<Esc>";
            this.BtnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnCancel_LinkClicked);
            // 
            // BankBalaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 193);
            this.ControlBox = false;
            this.Controls.Add(this.panelPos1);
            this.Name = "BankBalaceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "银行卡收款";
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private ZalneVio.Controls.PanelPos panelPos1;
        private ZalneVio.Controls.LabelPos labelPos1;
        public ZalneVio.Controls.TextBoxPos BankMoney;
        private System.Windows.Forms.LinkLabel BtnConfirm;
        private System.Windows.Forms.LinkLabel BtnCancel;
    }
}
