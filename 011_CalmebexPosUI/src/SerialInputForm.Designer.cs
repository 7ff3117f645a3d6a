namespace Calmebex.PosUI
{
    partial class SerialInputForm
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
            this.lblPtype = new ZalneVio.Controls.LabelPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.txtSerial = new ZalneVio.Controls.TextBoxPos();
            this.lstSerial = new System.Windows.Forms.ListBox();
            this.lblCount = new ZalneVio.Controls.LabelPos();
            this.btnDelete = new ZalneVio.Controls.ButtonPos();
            this.btnOK = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.SuspendLayout();
            // 
            // lblPtype
            // 
            this.lblPtype.Location = new System.Drawing.Point(12, 40);
            this.lblPtype.Name = "lblPtype";
            this.lblPtype.Size = new System.Drawing.Size(360, 20);
            this.lblPtype.TabIndex = 0;
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Location = new System.Drawing.Point(12, 70);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(53, 12);
            this.labelPos1.TabIndex = 1;
            this.labelPos1.Text = "序列号：";
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new System.Drawing.Point(72, 66);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(300, 21);
            this.txtSerial.TabIndex = 2;
            this.txtSerial.WaterMarkText = "扫描或输入序列号按Enter，空白时Enter确定";
            // 
            // lstSerial
            // 
            this.lstSerial.ItemHeight = 12;
            this.lstSerial.Location = new System.Drawing.Point(12, 96);
            this.lstSerial.Name = "lstSerial";
            this.lstSerial.Size = new System.Drawing.Size(360, 208);
            this.lstSerial.TabIndex = 3;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(12, 322);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(0, 12);
            this.lblCount.TabIndex = 4;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(100, 312);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(84, 32);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "删除<Del>";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(194, 312);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 32);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(288, 312);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 32);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SerialInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 356);
            this.Controls.Add(this.lblPtype);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.txtSerial);
            this.Controls.Add(this.lstSerial);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerialInputForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "序列号录入";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ZalneVio.Controls.LabelPos lblPtype;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.TextBoxPos txtSerial;
        private System.Windows.Forms.ListBox lstSerial;
        private ZalneVio.Controls.LabelPos lblCount;
        private ZalneVio.Controls.ButtonPos btnDelete;
        private ZalneVio.Controls.ButtonPos btnOK;
        private ZalneVio.Controls.ButtonPos btnCancel;
    }
}
