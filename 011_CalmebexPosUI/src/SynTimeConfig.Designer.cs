namespace Calmebex.PosUI
{
    partial class SynTimeConfig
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
            this.chkIsUse = new ZalneVio.Controls.CheckBoxPos();
            this.lblInterval = new ZalneVio.Controls.LabelPos();
            this.txtDay = new ZalneVio.Controls.TextBoxPos();
            this.lblDay = new ZalneVio.Controls.LabelPos();
            this.txtHour = new ZalneVio.Controls.TextBoxPos();
            this.lblHour = new ZalneVio.Controls.LabelPos();
            this.txtMinute = new ZalneVio.Controls.TextBoxPos();
            this.lblMinute = new ZalneVio.Controls.LabelPos();
            this.lblLastTime = new ZalneVio.Controls.LabelPos();
            this.btnSynNow = new ZalneVio.Controls.ButtonPos();
            this.lblMessage = new ZalneVio.Controls.LabelPos();
            this.SuspendLayout();
            // 
            // chkIsUse
            // 
            this.chkIsUse.AutoSize = true;
            this.chkIsUse.Location = new System.Drawing.Point(30, 30);
            this.chkIsUse.Name = "chkIsUse";
            this.chkIsUse.TabIndex = 0;
            this.chkIsUse.Text = "启用与服务器时间同步";
            this.chkIsUse.CheckedChanged += new System.EventHandler(this.Page_Changed);
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(30, 70);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.TabIndex = 1;
            this.lblInterval.Text = "同步间隔：";
            // 
            // txtDay
            // 
            this.txtDay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDay.WaterMarkText = null;
            this.txtDay.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtDay.Location = new System.Drawing.Point(110, 66);
            this.txtDay.Name = "txtDay";
            this.txtDay.Size = new System.Drawing.Size(40, 21);
            this.txtDay.TabIndex = 2;
            this.txtDay.TextChanged += new System.EventHandler(this.Page_Changed);
            // 
            // lblDay
            // 
            this.lblDay.AutoSize = true;
            this.lblDay.Location = new System.Drawing.Point(155, 70);
            this.lblDay.Name = "lblDay";
            this.lblDay.TabIndex = 3;
            this.lblDay.Text = "天（1-7）";
            // 
            // txtHour
            // 
            this.txtHour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHour.WaterMarkText = null;
            this.txtHour.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtHour.Location = new System.Drawing.Point(230, 66);
            this.txtHour.Name = "txtHour";
            this.txtHour.Size = new System.Drawing.Size(40, 21);
            this.txtHour.TabIndex = 4;
            this.txtHour.TextChanged += new System.EventHandler(this.Page_Changed);
            // 
            // lblHour
            // 
            this.lblHour.AutoSize = true;
            this.lblHour.Location = new System.Drawing.Point(275, 70);
            this.lblHour.Name = "lblHour";
            this.lblHour.TabIndex = 5;
            this.lblHour.Text = "小时";
            // 
            // txtMinute
            // 
            this.txtMinute.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMinute.WaterMarkText = null;
            this.txtMinute.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtMinute.Location = new System.Drawing.Point(320, 66);
            this.txtMinute.Name = "txtMinute";
            this.txtMinute.Size = new System.Drawing.Size(40, 21);
            this.txtMinute.TabIndex = 6;
            this.txtMinute.TextChanged += new System.EventHandler(this.Page_Changed);
            // 
            // lblMinute
            // 
            this.lblMinute.AutoSize = true;
            this.lblMinute.Location = new System.Drawing.Point(365, 70);
            this.lblMinute.Name = "lblMinute";
            this.lblMinute.TabIndex = 7;
            this.lblMinute.Text = "分钟";
            // 
            // lblLastTime
            // 
            this.lblLastTime.AutoSize = true;
            this.lblLastTime.Location = new System.Drawing.Point(30, 110);
            this.lblLastTime.Name = "lblLastTime";
            this.lblLastTime.TabIndex = 8;
            this.lblLastTime.Text = "上次同步时间：";
            // 
            // btnSynNow
            // 
            this.btnSynNow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSynNow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnSynNow.UseVisualStyleBackColor = true;
            this.btnSynNow.Location = new System.Drawing.Point(30, 150);
            this.btnSynNow.Name = "btnSynNow";
            this.btnSynNow.Size = new System.Drawing.Size(110, 28);
            this.btnSynNow.TabIndex = 9;
            this.btnSynNow.Text = "立即同步";
            this.btnSynNow.Click += new System.EventHandler(this.btnSynNow_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(30, 195);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 10;
            this.lblMessage.Text = "";
            // 
            // SynTimeConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 420);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnSynNow);
            this.Controls.Add(this.lblLastTime);
            this.Controls.Add(this.lblMinute);
            this.Controls.Add(this.txtMinute);
            this.Controls.Add(this.lblHour);
            this.Controls.Add(this.txtHour);
            this.Controls.Add(this.lblDay);
            this.Controls.Add(this.txtDay);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.chkIsUse);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SynTimeConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "时间同步";
            this.Load += new System.EventHandler(this.SynTimeConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.CheckBoxPos chkIsUse;
        private ZalneVio.Controls.LabelPos lblInterval;
        private ZalneVio.Controls.TextBoxPos txtDay;
        private ZalneVio.Controls.LabelPos lblDay;
        private ZalneVio.Controls.TextBoxPos txtHour;
        private ZalneVio.Controls.LabelPos lblHour;
        private ZalneVio.Controls.TextBoxPos txtMinute;
        private ZalneVio.Controls.LabelPos lblMinute;
        private ZalneVio.Controls.LabelPos lblLastTime;
        private ZalneVio.Controls.ButtonPos btnSynNow;
        private ZalneVio.Controls.LabelPos lblMessage;
    }
}
