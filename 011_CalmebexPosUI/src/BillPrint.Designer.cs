namespace Calmebex.PosUI
{
    partial class BillPrint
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
            this.lblTemplate = new ZalneVio.Controls.LabelPos();
            this.lstTemplate = new System.Windows.Forms.ListBox();
            this.lblMessage = new ZalneVio.Controls.LabelPos();
            this.btnTestPrint = new ZalneVio.Controls.ButtonPos();
            this.btnOpenBox = new ZalneVio.Controls.ButtonPos();
            this.btnScreen = new ZalneVio.Controls.ButtonPos();
            this.btnClose = new ZalneVio.Controls.ButtonPos();
            this.SuspendLayout();
            // 
            // lblTemplate
            // 
            this.lblTemplate.AutoSize = true;
            this.lblTemplate.Location = new System.Drawing.Point(30, 40);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.TabIndex = 0;
            this.lblTemplate.Text = "打印模板：";
            // 
            // lstTemplate
            // 
            this.lstTemplate.Location = new System.Drawing.Point(30, 60);
            this.lstTemplate.Name = "lstTemplate";
            this.lstTemplate.Size = new System.Drawing.Size(360, 150);
            this.lstTemplate.TabIndex = 1;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(30, 220);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 2;
            this.lblMessage.Text = "";
            // 
            // btnTestPrint
            // 
            this.btnTestPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnTestPrint.UseVisualStyleBackColor = true;
            this.btnTestPrint.Location = new System.Drawing.Point(30, 250);
            this.btnTestPrint.Name = "btnTestPrint";
            this.btnTestPrint.Size = new System.Drawing.Size(90, 28);
            this.btnTestPrint.TabIndex = 3;
            this.btnTestPrint.Text = "打印测试<P>";
            this.btnTestPrint.Click += new System.EventHandler(this.btnTestPrint_Click);
            // 
            // btnOpenBox
            // 
            this.btnOpenBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnOpenBox.UseVisualStyleBackColor = true;
            this.btnOpenBox.Location = new System.Drawing.Point(130, 250);
            this.btnOpenBox.Name = "btnOpenBox";
            this.btnOpenBox.Size = new System.Drawing.Size(90, 28);
            this.btnOpenBox.TabIndex = 4;
            this.btnOpenBox.Text = "开钱箱";
            this.btnOpenBox.Click += new System.EventHandler(this.btnOpenBox_Click);
            // 
            // btnScreen
            // 
            this.btnScreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScreen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnScreen.UseVisualStyleBackColor = true;
            this.btnScreen.Location = new System.Drawing.Point(230, 250);
            this.btnScreen.Name = "btnScreen";
            this.btnScreen.Size = new System.Drawing.Size(80, 28);
            this.btnScreen.TabIndex = 5;
            this.btnScreen.Text = "客显测试";
            this.btnScreen.Click += new System.EventHandler(this.btnScreen_Click);
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Location = new System.Drawing.Point(320, 250);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(70, 28);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // BillPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(420, 300);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnScreen);
            this.Controls.Add(this.btnOpenBox);
            this.Controls.Add(this.btnTestPrint);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lstTemplate);
            this.Controls.Add(this.lblTemplate);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BillPrint";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "POS外设配置";
            this.Load += new System.EventHandler(this.BillPrint_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblTemplate;
        private System.Windows.Forms.ListBox lstTemplate;
        private ZalneVio.Controls.LabelPos lblMessage;
        private ZalneVio.Controls.ButtonPos btnTestPrint;
        private ZalneVio.Controls.ButtonPos btnOpenBox;
        private ZalneVio.Controls.ButtonPos btnScreen;
        private ZalneVio.Controls.ButtonPos btnClose;
    }
}
