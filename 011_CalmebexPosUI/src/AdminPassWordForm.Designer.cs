
namespace Calmebex.PosUI
{
    partial class AdminPassWordForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminPassWordForm));
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.labelPos8 = new ZalneVio.Controls.LabelPos();
            this.labelPos9 = new ZalneVio.Controls.LabelPos();
            this.labelPos10 = new ZalneVio.Controls.LabelPos();
            this.txtOldPassword = new ZalneVio.Controls.TextBoxPos();
            this.txtNewPassword = new ZalneVio.Controls.TextBoxPos();
            this.txtOKPassword = new ZalneVio.Controls.TextBoxPos();
            this.btnSave = new ZalneVio.Controls.ButtonPos();
            this.btnEsc = new ZalneVio.Controls.ButtonPos();
            this.SuspendLayout();
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.ForeColor = System.Drawing.Color.Red;
            this.labelPos1.Location = new System.Drawing.Point(9, 33);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(389, 12);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "软件安装后，系统管理员密码默认为空，空密码不允许登录，需要修改！";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Location = new System.Drawing.Point(9, 59);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(329, 12);
            this.labelPos2.TabIndex = 1;
            this.labelPos2.Text = "建议您不要将密码设置成下面几种情况，因为很容易被猜出。";
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Location = new System.Drawing.Point(9, 82);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(71, 12);
            this.labelPos3.TabIndex = 2;
            this.labelPos3.Text = "1、不能为空";
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.Location = new System.Drawing.Point(9, 106);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(215, 12);
            this.labelPos4.TabIndex = 3;
            this.labelPos4.Text = "2、不能为连续字符，如111111，aaaaaa";
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.Location = new System.Drawing.Point(9, 132);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(107, 12);
            this.labelPos5.TabIndex = 4;
            this.labelPos5.Text = "3、至少六位及以上";
            // 
            // labelPos6
            // 
            this.labelPos6.AutoSize = true;
            this.labelPos6.Location = new System.Drawing.Point(9, 159);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(263, 12);
            this.labelPos6.TabIndex = 5;
            this.labelPos6.Text = "4、首尾不允许输入空格，否则保存时会自动去除";
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.Location = new System.Drawing.Point(9, 184);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(95, 12);
            this.labelPos7.TabIndex = 6;
            this.labelPos7.Text = "5、区分字母大小";
            // 
            // labelPos8
            // 
            this.labelPos8.AutoSize = true;
            this.labelPos8.Location = new System.Drawing.Point(13, 218);
            this.labelPos8.Name = "labelPos8";
            this.labelPos8.Size = new System.Drawing.Size(77, 12);
            this.labelPos8.TabIndex = 7;
            this.labelPos8.Text = "输入旧密码：";
            // 
            // labelPos9
            // 
            this.labelPos9.AutoSize = true;
            this.labelPos9.Location = new System.Drawing.Point(13, 259);
            this.labelPos9.Name = "labelPos9";
            this.labelPos9.Size = new System.Drawing.Size(77, 12);
            this.labelPos9.TabIndex = 8;
            this.labelPos9.Text = "输入新密码：";
            // 
            // labelPos10
            // 
            this.labelPos10.AutoSize = true;
            this.labelPos10.Location = new System.Drawing.Point(12, 299);
            this.labelPos10.Name = "labelPos10";
            this.labelPos10.Size = new System.Drawing.Size(77, 12);
            this.labelPos10.TabIndex = 9;
            this.labelPos10.Text = "确认新密码：";
            // 
            // txtOldPassword
            // 
            this.txtOldPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOldPassword.Location = new System.Drawing.Point(91, 214);
            this.txtOldPassword.MaxLength = 10;
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.PasswordChar = '*';
            this.txtOldPassword.Size = new System.Drawing.Size(238, 21);
            this.txtOldPassword.TabIndex = 10;
            this.txtOldPassword.WaterMarkText = null;
            this.txtOldPassword.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNewPassword.Location = new System.Drawing.Point(91, 253);
            this.txtNewPassword.MaxLength = 10;
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Size = new System.Drawing.Size(238, 21);
            this.txtNewPassword.TabIndex = 11;
            this.txtNewPassword.WaterMarkText = null;
            this.txtNewPassword.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // txtOKPassword
            // 
            this.txtOKPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOKPassword.Location = new System.Drawing.Point(91, 294);
            this.txtOKPassword.MaxLength = 10;
            this.txtOKPassword.Name = "txtOKPassword";
            this.txtOKPassword.PasswordChar = '*';
            this.txtOKPassword.Size = new System.Drawing.Size(238, 21);
            this.txtOKPassword.TabIndex = 12;
            this.txtOKPassword.WaterMarkText = null;
            this.txtOKPassword.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // btnSave
            // 
            this.btnSave.AutoBackGroungIamge = true;
            this.btnSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSave.BackgroundImage")));
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(102)))), ((int)(((byte)(125)))));
            this.btnSave.Location = new System.Drawing.Point(115, 333);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 23);
            this.btnSave.TabIndex = 13;
            this.btnSave.Text = "保存<Enter>";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.AutoBackGroungIamge = true;
            this.btnEsc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEsc.BackgroundImage")));
            this.btnEsc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEsc.FlatAppearance.BorderSize = 0;
            this.btnEsc.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnEsc.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEsc.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEsc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEsc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(102)))), ((int)(((byte)(125)))));
            this.btnEsc.Location = new System.Drawing.Point(212, 333);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(74, 23);
            this.btnEsc.TabIndex = 14;
            this.btnEsc.Text = "关闭<Esc>";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // AdminPassWordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 375);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtOKPassword);
            this.Controls.Add(this.txtNewPassword);
            this.Controls.Add(this.txtOldPassword);
            this.Controls.Add(this.labelPos10);
            this.Controls.Add(this.labelPos9);
            this.Controls.Add(this.labelPos8);
            this.Controls.Add(this.labelPos7);
            this.Controls.Add(this.labelPos6);
            this.Controls.Add(this.labelPos5);
            this.Controls.Add(this.labelPos4);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.labelPos1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdminPassWordForm";
            this.ShowTitle = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改系统管理员密码";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AdminPassWordForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.LabelPos labelPos5;
        private ZalneVio.Controls.LabelPos labelPos6;
        private ZalneVio.Controls.LabelPos labelPos7;
        private ZalneVio.Controls.LabelPos labelPos8;
        private ZalneVio.Controls.LabelPos labelPos9;
        private ZalneVio.Controls.LabelPos labelPos10;
        private ZalneVio.Controls.TextBoxPos txtOldPassword;
        private ZalneVio.Controls.TextBoxPos txtNewPassword;
        private ZalneVio.Controls.TextBoxPos txtOKPassword;
        private ZalneVio.Controls.ButtonPos btnSave;
        private ZalneVio.Controls.ButtonPos btnEsc;
    }
}
