namespace Calmebex.PosUI.Balance
{
    partial class VipCardPayForm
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

        private void InitializeComponent()
        {
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.TxtPayCode = new ZalneVio.Controls.TextBoxPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.LabelState = new ZalneVio.Controls.LabelPos();
            this.LabelStateTip = new ZalneVio.Controls.LabelPos();
            this.TxtPayMoneyBox = new ZalneVio.Controls.TextBoxPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.TxtWaitPayBox = new ZalneVio.Controls.TextBoxPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.LabelTitle = new ZalneVio.Controls.LabelPos();
            this.BtnCancel = new System.Windows.Forms.LinkLabel();
            this.BtnConfirm = new System.Windows.Forms.LinkLabel();
            this.panelPos1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPos1
            // 
            this.panelPos1.BackColor = System.Drawing.Color.Transparent;
            this.panelPos1.Controls.Add(this.TxtPayCode);
            this.panelPos1.Controls.Add(this.labelPos3);
            this.panelPos1.Controls.Add(this.LabelState);
            this.panelPos1.Controls.Add(this.LabelStateTip);
            this.panelPos1.Controls.Add(this.TxtPayMoneyBox);
            this.panelPos1.Controls.Add(this.labelPos2);
            this.panelPos1.Controls.Add(this.TxtWaitPayBox);
            this.panelPos1.Controls.Add(this.labelPos1);
            this.panelPos1.Controls.Add(this.LabelTitle);
            this.panelPos1.Controls.Add(this.BtnCancel);
            this.panelPos1.Controls.Add(this.BtnConfirm);
            this.panelPos1.Location = new System.Drawing.Point(6, 27);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(455, 350);
            this.panelPos1.TabIndex = 0;
            // 
            // TxtPayCode
            // 
            this.TxtPayCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtPayCode.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtPayCode.Location = new System.Drawing.Point(171, 175);
            this.TxtPayCode.Name = "TxtPayCode";
            this.TxtPayCode.Size = new System.Drawing.Size(260, 33);
            this.TxtPayCode.TabIndex = 10;
            this.TxtPayCode.WaterMarkText = null;
            this.TxtPayCode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos3.Location = new System.Drawing.Point(51, 180);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(125, 23);
            this.labelPos3.TabIndex = 9;
            this.labelPos3.Text = "会员卡号：";
            // 
            // LabelState
            // 
            this.LabelState.AutoSize = true;
            this.LabelState.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelState.ForeColor = System.Drawing.Color.Red;
            this.LabelState.Location = new System.Drawing.Point(167, 239);
            this.LabelState.Name = "LabelState";
            this.LabelState.Size = new System.Drawing.Size(114, 23);
            this.LabelState.TabIndex = 8;
            this.LabelState.Text = "等待刷卡!";
            // 
            // LabelStateTip
            // 
            this.LabelStateTip.AutoSize = true;
            this.LabelStateTip.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelStateTip.Location = new System.Drawing.Point(51, 239);
            this.LabelStateTip.Name = "LabelStateTip";
            this.LabelStateTip.Size = new System.Drawing.Size(125, 23);
            this.LabelStateTip.TabIndex = 7;
            this.LabelStateTip.Text = "支付状态：";
            // 
            // TxtPayMoneyBox
            // 
            this.TxtPayMoneyBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtPayMoneyBox.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtPayMoneyBox.Location = new System.Drawing.Point(171, 122);
            this.TxtPayMoneyBox.Name = "TxtPayMoneyBox";
            this.TxtPayMoneyBox.Size = new System.Drawing.Size(260, 33);
            this.TxtPayMoneyBox.TabIndex = 6;
            this.TxtPayMoneyBox.WaterMarkText = null;
            this.TxtPayMoneyBox.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos2.Location = new System.Drawing.Point(51, 127);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(125, 23);
            this.labelPos2.TabIndex = 5;
            this.labelPos2.Text = "收款金额：";
            // 
            // TxtWaitPayBox
            // 
            this.TxtWaitPayBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtWaitPayBox.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtWaitPayBox.Location = new System.Drawing.Point(171, 71);
            this.TxtWaitPayBox.Name = "TxtWaitPayBox";
            this.TxtWaitPayBox.ReadOnly = true;
            this.TxtWaitPayBox.Size = new System.Drawing.Size(260, 33);
            this.TxtWaitPayBox.TabIndex = 4;
            this.TxtWaitPayBox.WaterMarkText = null;
            this.TxtWaitPayBox.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.Location = new System.Drawing.Point(51, 73);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(114, 23);
            this.labelPos1.TabIndex = 3;
            this.labelPos1.Text = "待收金额:";
            // 
            // LabelTitle
            // 
            this.LabelTitle.AutoSize = true;
            this.LabelTitle.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelTitle.Location = new System.Drawing.Point(167, 9);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(125, 23);
            this.LabelTitle.TabIndex = 2;
            this.LabelTitle.Text = "储值卡结算";
            // 
            // BtnCancel
            // 
            this.BtnCancel.BackColor = System.Drawing.Color.LightGray;
            this.BtnCancel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnCancel.LinkColor = System.Drawing.Color.Black;
            this.BtnCancel.Location = new System.Drawing.Point(252, 293);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(176, 40);
            this.BtnCancel.TabIndex = 1;
            this.BtnCancel.TabStop = true;
            this.BtnCancel.Text = "取消<Esc>";
            this.BtnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnCancel_LinkClicked);
            // 
            // BtnConfirm
            // 
            this.BtnConfirm.BackColor = System.Drawing.Color.LightGray;
            this.BtnConfirm.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnConfirm.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnConfirm.LinkColor = System.Drawing.Color.Black;
            this.BtnConfirm.Location = new System.Drawing.Point(57, 293);
            this.BtnConfirm.Name = "BtnConfirm";
            this.BtnConfirm.Size = new System.Drawing.Size(176, 40);
            this.BtnConfirm.TabIndex = 0;
            this.BtnConfirm.TabStop = true;
            this.BtnConfirm.Text = "确定<Enter>";
            this.BtnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnConfirm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnConfirm_LinkClicked);
            // 
            // VipCardPayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 383);
            this.Controls.Add(this.panelPos1);
            this.Name = "VipCardPayForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "储值卡结算";
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            this.ResumeLayout(false);

        }

        private ZalneVio.Controls.PanelPos panelPos1;
        private System.Windows.Forms.LinkLabel BtnConfirm;
        private System.Windows.Forms.LinkLabel BtnCancel;
        private ZalneVio.Controls.LabelPos LabelTitle;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.TextBoxPos TxtWaitPayBox;
        private ZalneVio.Controls.TextBoxPos TxtPayMoneyBox;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.LabelPos LabelStateTip;
        private ZalneVio.Controls.LabelPos LabelState;
        private ZalneVio.Controls.TextBoxPos TxtPayCode;
        private ZalneVio.Controls.LabelPos labelPos3;
    }
}
