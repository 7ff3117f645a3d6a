namespace Calmebex.PosUI
{
    partial class ProxyConfig
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAddress = new ZalneVio.Controls.LabelPos();
            this.txtAddress = new ZalneVio.Controls.TextBoxPos();
            this.lblPort = new ZalneVio.Controls.LabelPos();
            this.txtPort = new ZalneVio.Controls.TextBoxPos();
            this.lblUserName = new ZalneVio.Controls.LabelPos();
            this.txtUserName = new ZalneVio.Controls.TextBoxPos();
            this.lblPassWord = new ZalneVio.Controls.LabelPos();
            this.txtPassWord = new ZalneVio.Controls.TextBoxPos();
            this.lblDomain = new ZalneVio.Controls.LabelPos();
            this.txtDomain = new ZalneVio.Controls.TextBoxPos();
            this.btnOk = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.SuspendLayout();
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(30, 40);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.TabIndex = 0;
            this.lblAddress.Text = "代理地址：";
            // 
            // txtAddress
            // 
            this.txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAddress.WaterMarkText = "为空表示不使用代理";
            this.txtAddress.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtAddress.Location = new System.Drawing.Point(110, 36);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(200, 21);
            this.txtAddress.TabIndex = 1;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(30, 72);
            this.lblPort.Name = "lblPort";
            this.lblPort.TabIndex = 2;
            this.lblPort.Text = "端  口：";
            // 
            // txtPort
            // 
            this.txtPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPort.WaterMarkText = null;
            this.txtPort.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtPort.Location = new System.Drawing.Point(110, 68);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(200, 21);
            this.txtPort.TabIndex = 3;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(30, 104);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.TabIndex = 4;
            this.lblUserName.Text = "用户名：";
            // 
            // txtUserName
            // 
            this.txtUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUserName.WaterMarkText = null;
            this.txtUserName.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtUserName.Location = new System.Drawing.Point(110, 100);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(200, 21);
            this.txtUserName.TabIndex = 5;
            // 
            // lblPassWord
            // 
            this.lblPassWord.AutoSize = true;
            this.lblPassWord.Location = new System.Drawing.Point(30, 136);
            this.lblPassWord.Name = "lblPassWord";
            this.lblPassWord.TabIndex = 6;
            this.lblPassWord.Text = "密  码：";
            // 
            // txtPassWord
            // 
            this.txtPassWord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPassWord.PasswordChar = '*';
            this.txtPassWord.WaterMarkText = null;
            this.txtPassWord.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtPassWord.Location = new System.Drawing.Point(110, 132);
            this.txtPassWord.Name = "txtPassWord";
            this.txtPassWord.Size = new System.Drawing.Size(200, 21);
            this.txtPassWord.TabIndex = 7;
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.Location = new System.Drawing.Point(30, 168);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.TabIndex = 8;
            this.lblDomain.Text = "域  名：";
            // 
            // txtDomain
            // 
            this.txtDomain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDomain.WaterMarkText = null;
            this.txtDomain.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtDomain.Location = new System.Drawing.Point(110, 164);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(200, 21);
            this.txtDomain.TabIndex = 9;
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Location = new System.Drawing.Point(110, 205);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 28);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "保存<Enter>";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Location = new System.Drawing.Point(225, 205);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ProxyConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 250);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtDomain);
            this.Controls.Add(this.lblDomain);
            this.Controls.Add(this.txtPassWord);
            this.Controls.Add(this.lblPassWord);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.lblAddress);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProxyConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "代理服务器设置";
            this.Load += new System.EventHandler(this.ProxyConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblAddress;
        private ZalneVio.Controls.TextBoxPos txtAddress;
        private ZalneVio.Controls.LabelPos lblPort;
        private ZalneVio.Controls.TextBoxPos txtPort;
        private ZalneVio.Controls.LabelPos lblUserName;
        private ZalneVio.Controls.TextBoxPos txtUserName;
        private ZalneVio.Controls.LabelPos lblPassWord;
        private ZalneVio.Controls.TextBoxPos txtPassWord;
        private ZalneVio.Controls.LabelPos lblDomain;
        private ZalneVio.Controls.TextBoxPos txtDomain;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.ButtonPos btnCancel;
    }
}
