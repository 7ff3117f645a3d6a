namespace Calmebex.PosUI
{
    partial class Login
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
            this.lblUserCode = new ZalneVio.Controls.LabelPos();
            this.txtUserCode = new ZalneVio.Controls.TextBoxPos();
            this.lblPassWord = new ZalneVio.Controls.LabelPos();
            this.txtPassWord = new ZalneVio.Controls.TextBoxPos();
            this.lblStatus = new ZalneVio.Controls.LabelPos();
            this.lblMessage = new ZalneVio.Controls.LabelPos();
            this.btnLogin = new ZalneVio.Controls.ButtonPos();
            this.btnConfig = new ZalneVio.Controls.ButtonPos();
            this.btnExit = new ZalneVio.Controls.ButtonPos();
            this.SuspendLayout();
            // 
            // lblUserCode
            // 
            this.lblUserCode.AutoSize = true;
            this.lblUserCode.Location = new System.Drawing.Point(40, 30);
            this.lblUserCode.Name = "lblUserCode";
            this.lblUserCode.TabIndex = 0;
            this.lblUserCode.Text = "收银员：";
            // 
            // txtUserCode
            // 
            this.txtUserCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUserCode.WaterMarkText = "请输入收银员编号";
            this.txtUserCode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtUserCode.Location = new System.Drawing.Point(110, 26);
            this.txtUserCode.Name = "txtUserCode";
            this.txtUserCode.Size = new System.Drawing.Size(200, 21);
            this.txtUserCode.TabIndex = 1;
            this.txtUserCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUserCode_KeyDown);
            // 
            // lblPassWord
            // 
            this.lblPassWord.AutoSize = true;
            this.lblPassWord.Location = new System.Drawing.Point(40, 66);
            this.lblPassWord.Name = "lblPassWord";
            this.lblPassWord.TabIndex = 2;
            this.lblPassWord.Text = "密  码：";
            // 
            // txtPassWord
            // 
            this.txtPassWord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPassWord.PasswordChar = '*';
            this.txtPassWord.WaterMarkText = "请输入密码";
            this.txtPassWord.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtPassWord.Location = new System.Drawing.Point(110, 62);
            this.txtPassWord.Name = "txtPassWord";
            this.txtPassWord.Size = new System.Drawing.Size(200, 21);
            this.txtPassWord.TabIndex = 3;
            this.txtPassWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassWord_KeyDown);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(40, 100);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "联机";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(40, 124);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 5;
            this.lblMessage.Text = "";
            // 
            // btnLogin
            // 
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Location = new System.Drawing.Point(40, 160);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(80, 28);
            this.btnLogin.TabIndex = 6;
            this.btnLogin.Text = "登录<Enter>";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Location = new System.Drawing.Point(135, 160);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(80, 28);
            this.btnConfig.TabIndex = 7;
            this.btnConfig.Text = "设置<F5>";
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnExit
            // 
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Location = new System.Drawing.Point(230, 160);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(80, 28);
            this.btnExit.TabIndex = 8;
            this.btnExit.Text = "退出<Esc>";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 230);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.txtPassWord);
            this.Controls.Add(this.lblPassWord);
            this.Controls.Add(this.txtUserCode);
            this.Controls.Add(this.lblUserCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.ShowIcon = false;
            this.ShowInTaskbar = true;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "零售POS登录";
            this.Load += new System.EventHandler(this.Login_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Login_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblUserCode;
        private ZalneVio.Controls.TextBoxPos txtUserCode;
        private ZalneVio.Controls.LabelPos lblPassWord;
        private ZalneVio.Controls.TextBoxPos txtPassWord;
        private ZalneVio.Controls.LabelPos lblStatus;
        private ZalneVio.Controls.LabelPos lblMessage;
        private ZalneVio.Controls.ButtonPos btnLogin;
        private ZalneVio.Controls.ButtonPos btnConfig;
        private ZalneVio.Controls.ButtonPos btnExit;
    }
}
