namespace Calmebex.PosUI
{
    partial class ReleaseMacBind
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
            this.lblServiceUrl = new ZalneVio.Controls.LabelPos();
            this.lblDataBase = new ZalneVio.Controls.LabelPos();
            this.lblPos = new ZalneVio.Controls.LabelPos();
            this.lblMac = new ZalneVio.Controls.LabelPos();
            this.lblTip = new ZalneVio.Controls.LabelPos();
            this.btnRelease = new ZalneVio.Controls.ButtonPos();
            this.lblMessage = new ZalneVio.Controls.LabelPos();
            this.SuspendLayout();
            // 
            // lblServiceUrl
            // 
            this.lblServiceUrl.AutoSize = true;
            this.lblServiceUrl.Location = new System.Drawing.Point(30, 30);
            this.lblServiceUrl.Name = "lblServiceUrl";
            this.lblServiceUrl.TabIndex = 0;
            this.lblServiceUrl.Text = "服务器地址：";
            // 
            // lblDataBase
            // 
            this.lblDataBase.AutoSize = true;
            this.lblDataBase.Location = new System.Drawing.Point(30, 60);
            this.lblDataBase.Name = "lblDataBase";
            this.lblDataBase.TabIndex = 1;
            this.lblDataBase.Text = "账套：";
            // 
            // lblPos
            // 
            this.lblPos.AutoSize = true;
            this.lblPos.Location = new System.Drawing.Point(30, 90);
            this.lblPos.Name = "lblPos";
            this.lblPos.TabIndex = 2;
            this.lblPos.Text = "POS机：";
            // 
            // lblMac
            // 
            this.lblMac.AutoSize = true;
            this.lblMac.Location = new System.Drawing.Point(30, 120);
            this.lblMac.Name = "lblMac";
            this.lblMac.TabIndex = 3;
            this.lblMac.Text = "本机网卡：";
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new System.Drawing.Point(30, 160);
            this.lblTip.Name = "lblTip";
            this.lblTip.TabIndex = 4;
            this.lblTip.Text = "释放绑定后，本机需要重新绑定服务器才能使用；未上传的单据必须先上传。";
            // 
            // btnRelease
            // 
            this.btnRelease.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRelease.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnRelease.UseVisualStyleBackColor = true;
            this.btnRelease.Location = new System.Drawing.Point(30, 195);
            this.btnRelease.Name = "btnRelease";
            this.btnRelease.Size = new System.Drawing.Size(110, 28);
            this.btnRelease.TabIndex = 5;
            this.btnRelease.Text = "释放绑定";
            this.btnRelease.Click += new System.EventHandler(this.btnRelease_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(30, 240);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 6;
            this.lblMessage.Text = "";
            // 
            // ReleaseMacBind
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 420);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnRelease);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.lblMac);
            this.Controls.Add(this.lblPos);
            this.Controls.Add(this.lblDataBase);
            this.Controls.Add(this.lblServiceUrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReleaseMacBind";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "释放绑定";
            this.Load += new System.EventHandler(this.ReleaseMacBind_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblServiceUrl;
        private ZalneVio.Controls.LabelPos lblDataBase;
        private ZalneVio.Controls.LabelPos lblPos;
        private ZalneVio.Controls.LabelPos lblMac;
        private ZalneVio.Controls.LabelPos lblTip;
        private ZalneVio.Controls.ButtonPos btnRelease;
        private ZalneVio.Controls.LabelPos lblMessage;
    }
}
