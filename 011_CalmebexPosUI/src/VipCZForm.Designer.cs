namespace Calmebex.PosUI
{
    partial class VipCZForm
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
            this.lblBalance = new ZalneVio.Controls.LabelPos();
            this.lblMoney = new ZalneVio.Controls.LabelPos();
            this.txtMoney = new ZalneVio.Controls.TextBoxPos();
            this.lblGiveMoney = new ZalneVio.Controls.LabelPos();
            this.txtGiveMoney = new ZalneVio.Controls.TextBoxPos();
            this.lblAccount = new ZalneVio.Controls.LabelPos();
            this.txtAccount = new ZalneVio.Controls.TextBoxPos();
            this.lblAfter = new ZalneVio.Controls.LabelPos();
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
            // lblBalance
            // 
            this.lblBalance.AutoSize = true;
            this.lblBalance.Location = new System.Drawing.Point(30, 88);
            this.lblBalance.Name = "lblBalance";
            this.lblBalance.TabIndex = 2;
            this.lblBalance.Text = "当前余额：";
            // 
            // lblMoney
            // 
            this.lblMoney.AutoSize = true;
            this.lblMoney.Location = new System.Drawing.Point(30, 116);
            this.lblMoney.Name = "lblMoney";
            this.lblMoney.TabIndex = 3;
            this.lblMoney.Text = "充值金额：";
            // 
            // txtMoney
            // 
            this.txtMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMoney.WaterMarkText = null;
            this.txtMoney.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtMoney.Location = new System.Drawing.Point(120, 112);
            this.txtMoney.Name = "txtMoney";
            this.txtMoney.Size = new System.Drawing.Size(200, 21);
            this.txtMoney.TabIndex = 4;
            this.txtMoney.TextChanged += new System.EventHandler(this.txtMoney_TextChanged);
            // 
            // lblGiveMoney
            // 
            this.lblGiveMoney.AutoSize = true;
            this.lblGiveMoney.Location = new System.Drawing.Point(30, 146);
            this.lblGiveMoney.Name = "lblGiveMoney";
            this.lblGiveMoney.TabIndex = 5;
            this.lblGiveMoney.Text = "赠送金额：";
            // 
            // txtGiveMoney
            // 
            this.txtGiveMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGiveMoney.WaterMarkText = null;
            this.txtGiveMoney.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtGiveMoney.Location = new System.Drawing.Point(120, 142);
            this.txtGiveMoney.Name = "txtGiveMoney";
            this.txtGiveMoney.Size = new System.Drawing.Size(200, 21);
            this.txtGiveMoney.TabIndex = 6;
            this.txtGiveMoney.TextChanged += new System.EventHandler(this.txtMoney_TextChanged);
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Location = new System.Drawing.Point(30, 176);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.TabIndex = 7;
            this.lblAccount.Text = "收款账户：";
            // 
            // txtAccount
            // 
            this.txtAccount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAccount.WaterMarkText = "双击或回车选择";
            this.txtAccount.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtAccount.ReadOnly = true;
            this.txtAccount.Location = new System.Drawing.Point(120, 172);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.Size = new System.Drawing.Size(200, 21);
            this.txtAccount.TabIndex = 8;
            this.txtAccount.DoubleClick += new System.EventHandler(this.txtAccount_DoubleClick);
            this.txtAccount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAccount_KeyDown);
            // 
            // lblAfter
            // 
            this.lblAfter.AutoSize = true;
            this.lblAfter.Location = new System.Drawing.Point(30, 206);
            this.lblAfter.Name = "lblAfter";
            this.lblAfter.TabIndex = 9;
            this.lblAfter.Text = "充值后余额：";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(30, 230);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 10;
            this.lblMessage.Text = "";
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Location = new System.Drawing.Point(170, 256);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "充值<Enter>";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Location = new System.Drawing.Point(272, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // VipCZForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(380, 300);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblAfter);
            this.Controls.Add(this.txtAccount);
            this.Controls.Add(this.lblAccount);
            this.Controls.Add(this.txtGiveMoney);
            this.Controls.Add(this.lblGiveMoney);
            this.Controls.Add(this.txtMoney);
            this.Controls.Add(this.lblMoney);
            this.Controls.Add(this.lblBalance);
            this.Controls.Add(this.lblBname);
            this.Controls.Add(this.lblCardCode);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VipCZForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "会员卡充值";
            this.Load += new System.EventHandler(this.VipCZForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblCardCode;
        private ZalneVio.Controls.LabelPos lblBname;
        private ZalneVio.Controls.LabelPos lblBalance;
        private ZalneVio.Controls.LabelPos lblMoney;
        private ZalneVio.Controls.TextBoxPos txtMoney;
        private ZalneVio.Controls.LabelPos lblGiveMoney;
        private ZalneVio.Controls.TextBoxPos txtGiveMoney;
        private ZalneVio.Controls.LabelPos lblAccount;
        private ZalneVio.Controls.TextBoxPos txtAccount;
        private ZalneVio.Controls.LabelPos lblAfter;
        private ZalneVio.Controls.LabelPos lblMessage;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.ButtonPos btnCancel;
    }
}
