namespace Calmebex.PosUI
{
    partial class DataUploadConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataUploadConfig));
            this.gbupdateconfig = new ZalneVio.Controls.GroupBoxPos();
            this.rbPos2 = new ZalneVio.Controls.RadioButtonPos();
            this.rbPos1 = new ZalneVio.Controls.RadioButtonPos();
            this.btnUpload = new ZalneVio.Controls.ButtonPos();
            this.gbupdateconfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbupdateconfig
            // 
            this.gbupdateconfig.Controls.Add(this.rbPos2);
            this.gbupdateconfig.Controls.Add(this.rbPos1);
            this.gbupdateconfig.Controls.Add(this.btnUpload);
            this.gbupdateconfig.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbupdateconfig.Location = new System.Drawing.Point(2, 4);
            this.gbupdateconfig.Name = "gbupdateconfig";
            this.gbupdateconfig.Size = new System.Drawing.Size(576, 350);
            this.gbupdateconfig.TabIndex = 4;
            this.gbupdateconfig.TabStop = false;
            this.gbupdateconfig.Text = "数据上传配置";
            // 
            // rbPos2
            // 
            this.rbPos2.AutoSize = true;
            this.rbPos2.Enabled = false;
            this.rbPos2.Location = new System.Drawing.Point(6, 133);
            this.rbPos2.Name = "rbPos2";
            this.rbPos2.Size = new System.Drawing.Size(71, 16);
            this.rbPos2.TabIndex = 7;
            this.rbPos2.TabStop = true;
            this.rbPos2.Text = "即时上传";
            this.rbPos2.UseVisualStyleBackColor = true;
            // 
            // rbPos1
            // 
            this.rbPos1.AutoSize = true;
            this.rbPos1.Enabled = false;
            this.rbPos1.Location = new System.Drawing.Point(6, 70);
            this.rbPos1.Name = "rbPos1";
            this.rbPos1.Size = new System.Drawing.Size(83, 16);
            this.rbPos1.TabIndex = 7;
            this.rbPos1.TabStop = true;
            this.rbPos1.Text = "日结后上传";
            this.rbPos1.UseVisualStyleBackColor = true;
            // 
            // btnUpload
            // 
            this.btnUpload.AutoBackGroungIamge = true;
            this.btnUpload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnUpload.BackgroundImage")));
            this.btnUpload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUpload.FlatAppearance.BorderSize = 0;
            this.btnUpload.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnUpload.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnUpload.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnUpload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnUpload.Location = new System.Drawing.Point(6, 205);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(80, 23);
            this.btnUpload.TabIndex = 5;
            this.btnUpload.TabStop = false;
            this.btnUpload.Text = "手动上传";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // DataUploadConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 360);
            this.Controls.Add(this.gbupdateconfig);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DataUploadConfig";
            this.Text = "DataUpLoadConfig";
            this.Load += new System.EventHandler(this.DataUploadConfig_Load);
            this.gbupdateconfig.ResumeLayout(false);
            this.gbupdateconfig.PerformLayout();
            this.ResumeLayout(false);
        }

        private ZalneVio.Controls.GroupBoxPos gbupdateconfig;
        private ZalneVio.Controls.ButtonPos btnUpload;
        private ZalneVio.Controls.RadioButtonPos rbPos2;
        private ZalneVio.Controls.RadioButtonPos rbPos1;
    }
}
