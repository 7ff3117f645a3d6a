namespace Calmebex.PosUI
{
    partial class CouponCodeInput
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
            this.txtCouponCode = new ZalneVio.Controls.TextBoxPos();
            this.btnOK = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.SuspendLayout();
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Location = new System.Drawing.Point(16, 52);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(77, 12);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "优惠券编码：";
            // 
            // txtCouponCode
            // 
            this.txtCouponCode.Location = new System.Drawing.Point(96, 48);
            this.txtCouponCode.Name = "txtCouponCode";
            this.txtCouponCode.Size = new System.Drawing.Size(220, 21);
            this.txtCouponCode.TabIndex = 1;
            this.txtCouponCode.WaterMarkText = "扫描或输入券编码";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(132, 88);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 32);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定<Enter>";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(228, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 32);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CouponCodeInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 132);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.txtCouponCode);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CouponCodeInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "优惠券";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.TextBoxPos txtCouponCode;
        private ZalneVio.Controls.ButtonPos btnOK;
        private ZalneVio.Controls.ButtonPos btnCancel;
    }
}
