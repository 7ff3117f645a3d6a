namespace Calmebex.PosUI.Balance
{
    partial class CouponPayForm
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
            this.panelPos4 = new ZalneVio.Controls.PanelPos();
            this.BtnCancel = new System.Windows.Forms.LinkLabel();
            this.BtnConfirm = new System.Windows.Forms.LinkLabel();
            this.panelPos3 = new ZalneVio.Controls.PanelPos();
            this.LabelTitle = new ZalneVio.Controls.LabelPos();
            this.panelPos2 = new ZalneVio.Controls.PanelPos();
            this.LabelCouponDiscount = new ZalneVio.Controls.LabelPos();
            this.LabelCouponType = new ZalneVio.Controls.LabelPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.LabelCouponCode = new ZalneVio.Controls.LabelPos();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.TxtPayCode = new ZalneVio.Controls.TextBoxPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.LabelState = new ZalneVio.Controls.LabelPos();
            this.LabelStateTip = new ZalneVio.Controls.LabelPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.TxtWaitPayBox = new ZalneVio.Controls.TextBoxPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.panelPos4.SuspendLayout();
            this.panelPos3.SuspendLayout();
            this.panelPos2.SuspendLayout();
            this.panelPos1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPos4
            // 
            this.panelPos4.BackColor = System.Drawing.Color.Transparent;
            this.panelPos4.Controls.Add(this.BtnCancel);
            this.panelPos4.Controls.Add(this.BtnConfirm);
            this.panelPos4.Location = new System.Drawing.Point(6, 278);
            this.panelPos4.Name = "panelPos4";
            this.panelPos4.Size = new System.Drawing.Size(695, 70);
            this.panelPos4.TabIndex = 4;
            // 
            // BtnCancel
            // 
            this.BtnCancel.BackColor = System.Drawing.Color.LightGray;
            this.BtnCancel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnCancel.LinkColor = System.Drawing.Color.Black;
            this.BtnCancel.Location = new System.Drawing.Point(308, 20);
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
            this.BtnConfirm.Location = new System.Drawing.Point(75, 20);
            this.BtnConfirm.Name = "BtnConfirm";
            this.BtnConfirm.Size = new System.Drawing.Size(176, 40);
            this.BtnConfirm.TabIndex = 0;
            this.BtnConfirm.TabStop = true;
            this.BtnConfirm.Text = "确定<Enter>";
            this.BtnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnConfirm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnConfirm_LinkClicked);
            // 
            // panelPos3
            // 
            this.panelPos3.BackColor = System.Drawing.Color.Transparent;
            this.panelPos3.Controls.Add(this.LabelTitle);
            this.panelPos3.Location = new System.Drawing.Point(6, 27);
            this.panelPos3.Name = "panelPos3";
            this.panelPos3.Size = new System.Drawing.Size(695, 35);
            this.panelPos3.TabIndex = 3;
            // 
            // LabelTitle
            // 
            this.LabelTitle.AutoSize = true;
            this.LabelTitle.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelTitle.Location = new System.Drawing.Point(273, 9);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(125, 23);
            this.LabelTitle.TabIndex = 3;
            this.LabelTitle.Text = "优惠券结算";
            // 
            // panelPos2
            // 
            this.panelPos2.BackColor = System.Drawing.Color.Transparent;
            this.panelPos2.Controls.Add(this.LabelCouponDiscount);
            this.panelPos2.Controls.Add(this.LabelCouponType);
            this.panelPos2.Controls.Add(this.labelPos7);
            this.panelPos2.Controls.Add(this.labelPos5);
            this.panelPos2.Controls.Add(this.LabelCouponCode);
            this.panelPos2.Controls.Add(this.labelPos6);
            this.panelPos2.Location = new System.Drawing.Point(6, 68);
            this.panelPos2.Name = "panelPos2";
            this.panelPos2.Size = new System.Drawing.Size(262, 204);
            this.panelPos2.TabIndex = 2;
            // 
            // LabelCouponDiscount
            // 
            this.LabelCouponDiscount.AutoSize = true;
            this.LabelCouponDiscount.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelCouponDiscount.Location = new System.Drawing.Point(131, 141);
            this.LabelCouponDiscount.Name = "LabelCouponDiscount";
            this.LabelCouponDiscount.Size = new System.Drawing.Size(0, 16);
            this.LabelCouponDiscount.TabIndex = 11;
            // 
            // LabelCouponType
            // 
            this.LabelCouponType.AutoSize = true;
            this.LabelCouponType.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelCouponType.Location = new System.Drawing.Point(131, 88);
            this.LabelCouponType.Name = "LabelCouponType";
            this.LabelCouponType.Size = new System.Drawing.Size(0, 16);
            this.LabelCouponType.TabIndex = 10;
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos7.Location = new System.Drawing.Point(43, 141);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(88, 16);
            this.labelPos7.TabIndex = 9;
            this.labelPos7.Text = "优惠金额：";
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos5.Location = new System.Drawing.Point(27, 88);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(104, 16);
            this.labelPos5.TabIndex = 8;
            this.labelPos5.Text = "优惠券类型：";
            // 
            // LabelCouponCode
            // 
            this.LabelCouponCode.AutoSize = true;
            this.LabelCouponCode.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelCouponCode.Location = new System.Drawing.Point(133, 37);
            this.LabelCouponCode.Name = "LabelCouponCode";
            this.LabelCouponCode.Size = new System.Drawing.Size(0, 16);
            this.LabelCouponCode.TabIndex = 7;
            // 
            // labelPos6
            // 
            this.labelPos6.AutoSize = true;
            this.labelPos6.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos6.Location = new System.Drawing.Point(43, 37);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(88, 16);
            this.labelPos6.TabIndex = 6;
            this.labelPos6.Text = "优惠券码：";
            // 
            // panelPos1
            // 
            this.panelPos1.BackColor = System.Drawing.Color.Transparent;
            this.panelPos1.Controls.Add(this.TxtPayCode);
            this.panelPos1.Controls.Add(this.labelPos3);
            this.panelPos1.Controls.Add(this.LabelState);
            this.panelPos1.Controls.Add(this.LabelStateTip);
            this.panelPos1.Controls.Add(this.labelPos4);
            this.panelPos1.Controls.Add(this.TxtWaitPayBox);
            this.panelPos1.Controls.Add(this.labelPos1);
            this.panelPos1.Location = new System.Drawing.Point(274, 68);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(427, 204);
            this.panelPos1.TabIndex = 0;
            // 
            // TxtPayCode
            // 
            this.TxtPayCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtPayCode.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtPayCode.Location = new System.Drawing.Point(145, 88);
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
            this.labelPos3.Location = new System.Drawing.Point(25, 93);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(125, 23);
            this.labelPos3.TabIndex = 9;
            this.labelPos3.Text = "优惠条码：";
            // 
            // LabelState
            // 
            this.LabelState.AutoSize = true;
            this.LabelState.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelState.ForeColor = System.Drawing.Color.Red;
            this.LabelState.Location = new System.Drawing.Point(141, 141);
            this.LabelState.Name = "LabelState";
            this.LabelState.Size = new System.Drawing.Size(114, 23);
            this.LabelState.TabIndex = 8;
            this.LabelState.Text = "等待扫码!";
            // 
            // LabelStateTip
            // 
            this.LabelStateTip.AutoSize = true;
            this.LabelStateTip.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelStateTip.Location = new System.Drawing.Point(25, 141);
            this.LabelStateTip.Name = "LabelStateTip";
            this.LabelStateTip.Size = new System.Drawing.Size(125, 23);
            this.LabelStateTip.TabIndex = 7;
            this.LabelStateTip.Text = "支付状态：";
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.Location = new System.Drawing.Point(8, 12);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(11, 192);
            this.labelPos4.TabIndex = 0;
            this.labelPos4.Text = "|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|\r\n|";
            // 
            // TxtWaitPayBox
            // 
            this.TxtWaitPayBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtWaitPayBox.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtWaitPayBox.Location = new System.Drawing.Point(145, 29);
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
            this.labelPos1.Location = new System.Drawing.Point(25, 31);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(114, 23);
            this.labelPos1.TabIndex = 3;
            this.labelPos1.Text = "待收金额:";
            // 
            // CouponPayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(707, 351);
            this.Controls.Add(this.panelPos4);
            this.Controls.Add(this.panelPos3);
            this.Controls.Add(this.panelPos2);
            this.Controls.Add(this.panelPos1);
            this.Name = "CouponPayForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CouponPayForm";
            this.panelPos4.ResumeLayout(false);
            this.panelPos3.ResumeLayout(false);
            this.panelPos3.PerformLayout();
            this.panelPos2.ResumeLayout(false);
            this.panelPos2.PerformLayout();
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            this.ResumeLayout(false);
        }

        private ZalneVio.Controls.PanelPos panelPos1;
        private System.Windows.Forms.LinkLabel BtnConfirm;
        private System.Windows.Forms.LinkLabel BtnCancel;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.TextBoxPos TxtWaitPayBox;
        private ZalneVio.Controls.TextBoxPos TxtPayCode;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.PanelPos panelPos2;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.LabelPos labelPos6;
        private ZalneVio.Controls.LabelPos LabelCouponCode;
        private ZalneVio.Controls.LabelPos labelPos7;
        private ZalneVio.Controls.LabelPos labelPos5;
        private ZalneVio.Controls.LabelPos LabelCouponDiscount;
        private ZalneVio.Controls.LabelPos LabelCouponType;
        private ZalneVio.Controls.PanelPos panelPos3;
        private ZalneVio.Controls.LabelPos LabelTitle;
        private ZalneVio.Controls.PanelPos panelPos4;
        private ZalneVio.Controls.LabelPos LabelState;
        private ZalneVio.Controls.LabelPos LabelStateTip;
    }
}
