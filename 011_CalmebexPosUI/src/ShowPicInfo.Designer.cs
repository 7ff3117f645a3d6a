namespace Calmebex.PosUI.PicManager
{
    partial class ShowPicInfo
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
            this.components = new System.ComponentModel.Container();
            this.picShow = new System.Windows.Forms.PictureBox();
            this.lblInfo = new ZalneVio.Controls.LabelPos();
            this.timerPic = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picShow)).BeginInit();
            this.SuspendLayout();
            // 
            // picShow
            // 
            this.picShow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picShow.Name = "picShow";
            this.picShow.TabIndex = 0;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.AutoSize = false;
            this.lblInfo.Height = 60;
            this.lblInfo.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "";
            // 
            // timerPic
            // 
            this.timerPic.Interval = 5000;
            this.timerPic.Tick += new System.EventHandler(this.timerPic_Tick);
            // 
            // ShowPicInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.picShow);
            this.BackColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowPicInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "顾客显示";
            this.Load += new System.EventHandler(this.ShowPicInfo_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ShowPicInfo_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.picShow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picShow;
        private ZalneVio.Controls.LabelPos lblInfo;
        private System.Windows.Forms.Timer timerPic;
    }
}
