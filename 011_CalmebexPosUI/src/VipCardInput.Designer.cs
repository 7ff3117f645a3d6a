namespace Calmebex.PosUI
{
    partial class VipCardInput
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
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.txtVipCardCode = new ZalneVio.Controls.TextBoxPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.txtTel = new ZalneVio.Controls.TextBoxPos();
            this.lblTip = new ZalneVio.Controls.LabelPos();
            this.btnOK = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.SuspendLayout();
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Location = new System.Drawing.Point(16, 48);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(77, 12);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "会员卡号：";
            // 
            // txtVipCardCode
            // 
            this.txtVipCardCode.Location = new System.Drawing.Point(96, 44);
            this.txtVipCardCode.Name = "txtVipCardCode";
            this.txtVipCardCode.Size = new System.Drawing.Size(220, 21);
            this.txtVipCardCode.TabIndex = 1;
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Location = new System.Drawing.Point(16, 80);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(77, 12);
            this.labelPos2.TabIndex = 2;
            this.labelPos2.Text = "手 机 号：";
            // 
            // txtTel
            // 
            this.txtTel.Location = new System.Drawing.Point(96, 76);
            this.txtTel.Name = "txtTel";
            this.txtTel.Size = new System.Drawing.Size(220, 21);
            this.txtTel.TabIndex = 3;
            // 
            // lblTip
            // 
            this.lblTip.Location = new System.Drawing.Point(16, 106);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(300, 16);
            this.lblTip.TabIndex = 4;
            this.lblTip.Text = "可直接刷卡，或输入卡号/手机号后按Enter";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(132, 128);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 32);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定<Enter>";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(228, 128);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 32);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // VipCardInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 172);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.txtVipCardCode);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.txtTel);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VipCardInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "录入会员卡";
            this.Load += new System.EventHandler(this.VipCardInput_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.VipCardInput_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.TextBoxPos txtVipCardCode;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.TextBoxPos txtTel;
        private ZalneVio.Controls.LabelPos lblTip;
        private ZalneVio.Controls.ButtonPos btnOK;
        private ZalneVio.Controls.ButtonPos btnCancel;
    }
}
