namespace Calmebex.PosUI
{
    partial class VipPwdUpdateForm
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
            this.lblCardCode = new ZalneVio.Controls.LabelPos();
            this.lblBname = new ZalneVio.Controls.LabelPos();
            this.lblOldPassWord = new ZalneVio.Controls.LabelPos();
            this.txtOldPassWord = new ZalneVio.Controls.TextBoxPos();
            this.lblNewPassWord = new ZalneVio.Controls.LabelPos();
            this.txtNewPassWord = new ZalneVio.Controls.TextBoxPos();
            this.lblConfirmPassWord = new ZalneVio.Controls.LabelPos();
            this.txtConfirmPassWord = new ZalneVio.Controls.TextBoxPos();
            this.lblMessage = new ZalneVio.Controls.LabelPos();
            this.btnOk = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.SuspendLayout();
            // 
            // lblCardCode
            // 
            this.lblCardCode.AutoSize = true;
            this.lblCardCode.Location = new System.Drawing.Point(30, 36);
            this.lblCardCode.Name = "lblCardCode";
            this.lblCardCode.TabIndex = 0;
            this.lblCardCode.Text = "会员卡号：";
            // 
            // lblBname
            // 
            this.lblBname.AutoSize = true;
            this.lblBname.Location = new System.Drawing.Point(30, 62);
            this.lblBname.Name = "lblBname";
            this.lblBname.TabIndex = 1;
            this.lblBname.Text = "持 卡 人：";
            // 
            // lblOldPassWord
            // 
            this.lblOldPassWord.AutoSize = true;
            this.lblOldPassWord.Location = new System.Drawing.Point(30, 96);
            this.lblOldPassWord.Name = "lblOldPassWord";
            this.lblOldPassWord.TabIndex = 2;
            this.lblOldPassWord.Text = "原 密 码：";
            // 
            // txtOldPassWord
            // 
            this.txtOldPassWord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOldPassWord.PasswordChar = '*';
            this.txtOldPassWord.WaterMarkText = null;
            this.txtOldPassWord.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtOldPassWord.Location = new System.Drawing.Point(120, 92);
            this.txtOldPassWord.Name = "txtOldPassWord";
            this.txtOldPassWord.Size = new System.Drawing.Size(200, 21);
            this.txtOldPassWord.TabIndex = 3;
            // 
            // lblNewPassWord
            // 
            this.lblNewPassWord.AutoSize = true;
            this.lblNewPassWord.Location = new System.Drawing.Point(30, 126);
            this.lblNewPassWord.Name = "lblNewPassWord";
            this.lblNewPassWord.TabIndex = 4;
            this.lblNewPassWord.Text = "新 密 码：";
            // 
            // txtNewPassWord
            // 
            this.txtNewPassWord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNewPassWord.PasswordChar = '*';
            this.txtNewPassWord.WaterMarkText = null;
            this.txtNewPassWord.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtNewPassWord.Location = new System.Drawing.Point(120, 122);
            this.txtNewPassWord.Name = "txtNewPassWord";
            this.txtNewPassWord.Size = new System.Drawing.Size(200, 21);
            this.txtNewPassWord.TabIndex = 5;
            // 
            // lblConfirmPassWord
            // 
            this.lblConfirmPassWord.AutoSize = true;
            this.lblConfirmPassWord.Location = new System.Drawing.Point(30, 156);
            this.lblConfirmPassWord.Name = "lblConfirmPassWord";
            this.lblConfirmPassWord.TabIndex = 6;
            this.lblConfirmPassWord.Text = "确认密码：";
            // 
            // txtConfirmPassWord
            // 
            this.txtConfirmPassWord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtConfirmPassWord.PasswordChar = '*';
            this.txtConfirmPassWord.WaterMarkText = null;
            this.txtConfirmPassWord.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtConfirmPassWord.Location = new System.Drawing.Point(120, 152);
            this.txtConfirmPassWord.Name = "txtConfirmPassWord";
            this.txtConfirmPassWord.Size = new System.Drawing.Size(200, 21);
            this.txtConfirmPassWord.TabIndex = 7;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(30, 182);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 8;
            this.lblMessage.Text = "";
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Location = new System.Drawing.Point(170, 206);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "确定<Enter>";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Location = new System.Drawing.Point(272, 206);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // VipPwdUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(380, 250);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.txtConfirmPassWord);
            this.Controls.Add(this.lblConfirmPassWord);
            this.Controls.Add(this.txtNewPassWord);
            this.Controls.Add(this.lblNewPassWord);
            this.Controls.Add(this.txtOldPassWord);
            this.Controls.Add(this.lblOldPassWord);
            this.Controls.Add(this.lblBname);
            this.Controls.Add(this.lblCardCode);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VipPwdUpdateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改会员卡密码";
            this.Load += new System.EventHandler(this.VipPwdUpdateForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblCardCode;
        private ZalneVio.Controls.LabelPos lblBname;
        private ZalneVio.Controls.LabelPos lblOldPassWord;
        private ZalneVio.Controls.TextBoxPos txtOldPassWord;
        private ZalneVio.Controls.LabelPos lblNewPassWord;
        private ZalneVio.Controls.TextBoxPos txtNewPassWord;
        private ZalneVio.Controls.LabelPos lblConfirmPassWord;
        private ZalneVio.Controls.TextBoxPos txtConfirmPassWord;
        private ZalneVio.Controls.LabelPos lblMessage;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.ButtonPos btnCancel;
    }
}
