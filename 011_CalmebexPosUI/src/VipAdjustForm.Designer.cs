namespace Calmebex.PosUI
{
    partial class VipAdjustForm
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
            this.lblCent = new ZalneVio.Controls.LabelPos();
            this.lblAdjustCent = new ZalneVio.Controls.LabelPos();
            this.txtAdjustCent = new ZalneVio.Controls.TextBoxPos();
            this.lblComment = new ZalneVio.Controls.LabelPos();
            this.txtComment = new ZalneVio.Controls.TextBoxPos();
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
            // lblCent
            // 
            this.lblCent.AutoSize = true;
            this.lblCent.Location = new System.Drawing.Point(30, 88);
            this.lblCent.Name = "lblCent";
            this.lblCent.TabIndex = 2;
            this.lblCent.Text = "当前积分：";
            // 
            // lblAdjustCent
            // 
            this.lblAdjustCent.AutoSize = true;
            this.lblAdjustCent.Location = new System.Drawing.Point(30, 116);
            this.lblAdjustCent.Name = "lblAdjustCent";
            this.lblAdjustCent.TabIndex = 3;
            this.lblAdjustCent.Text = "调整积分：";
            // 
            // txtAdjustCent
            // 
            this.txtAdjustCent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAdjustCent.WaterMarkText = "增加为正数，扣减为负数";
            this.txtAdjustCent.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtAdjustCent.Location = new System.Drawing.Point(120, 112);
            this.txtAdjustCent.Name = "txtAdjustCent";
            this.txtAdjustCent.Size = new System.Drawing.Size(200, 21);
            this.txtAdjustCent.TabIndex = 4;
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(30, 146);
            this.lblComment.Name = "lblComment";
            this.lblComment.TabIndex = 5;
            this.lblComment.Text = "调整原因：";
            // 
            // txtComment
            // 
            this.txtComment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtComment.WaterMarkText = null;
            this.txtComment.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtComment.Location = new System.Drawing.Point(120, 142);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(200, 21);
            this.txtComment.TabIndex = 6;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(30, 176);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 7;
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
            this.btnOk.TabIndex = 8;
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
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // VipAdjustForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(380, 250);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.txtAdjustCent);
            this.Controls.Add(this.lblAdjustCent);
            this.Controls.Add(this.lblCent);
            this.Controls.Add(this.lblBname);
            this.Controls.Add(this.lblCardCode);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VipAdjustForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "会员积分调整";
            this.Load += new System.EventHandler(this.VipAdjustForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblCardCode;
        private ZalneVio.Controls.LabelPos lblBname;
        private ZalneVio.Controls.LabelPos lblCent;
        private ZalneVio.Controls.LabelPos lblAdjustCent;
        private ZalneVio.Controls.TextBoxPos txtAdjustCent;
        private ZalneVio.Controls.LabelPos lblComment;
        private ZalneVio.Controls.TextBoxPos txtComment;
        private ZalneVio.Controls.LabelPos lblMessage;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.ButtonPos btnCancel;
    }
}
