using ZalneVio.Controls;
namespace Calmebex.PosUI
{
    partial class DayBalances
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DayBalances));
            this.tbLayer = new ZalneVio.Controls.TableLayoutPanelPos();
            this.plButton = new ZalneVio.Controls.PanelPos();
            this.DataUp = new ZalneVio.Controls.ButtonPosEx();
            this.BtnClose = new ZalneVio.Controls.ButtonPosEx();
            this.btnOfDay = new ZalneVio.Controls.ButtonPosEx();
            this.btnPrint = new ZalneVio.Controls.ButtonPosEx();
            this.plTime = new ZalneVio.Controls.PanelPos();
            this.DateOfDay = new ZalneVio.Controls.DateTimePickerPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.OfDayTip = new ZalneVio.Controls.LabelPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.picTop = new ZalneVio.Controls.PictureBoxPos();
            this.tbLayer.SuspendLayout();
            this.plButton.SuspendLayout();
            this.plTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTop)).BeginInit();
            this.SuspendLayout();
            // 
            // tbLayer
            // 
            this.tbLayer.AutoScroll = true;
            this.tbLayer.AutoSize = true;
            this.tbLayer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(252)))), ((int)(((byte)(255)))));
            this.tbLayer.ColumnCount = 1;
            this.tbLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbLayer.Controls.Add(this.plButton, 0, 2);
            this.tbLayer.Controls.Add(this.plTime, 0, 0);
            this.tbLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLayer.Location = new System.Drawing.Point(3, 109);
            this.tbLayer.Margin = new System.Windows.Forms.Padding(0);
            this.tbLayer.Name = "tbLayer";
            this.tbLayer.RowCount = 3;
            this.tbLayer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tbLayer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbLayer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tbLayer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbLayer.Size = new System.Drawing.Size(425, 451);
            this.tbLayer.TabIndex = 1;
            // 
            // plButton
            // 
            this.plButton.BackColor = System.Drawing.Color.Transparent;
            this.plButton.Controls.Add(this.DataUp);
            this.plButton.Controls.Add(this.BtnClose);
            this.plButton.Controls.Add(this.btnOfDay);
            this.plButton.Controls.Add(this.btnPrint);
            this.plButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plButton.Location = new System.Drawing.Point(3, 419);
            this.plButton.Name = "plButton";
            this.plButton.Size = new System.Drawing.Size(419, 29);
            this.plButton.TabIndex = 4;
            // 
            // DataUp
            // 
            this.DataUp.ForeColor = System.Drawing.Color.Black;
            this.DataUp.Location = new System.Drawing.Point(25, 4);
            this.DataUp.Name = "DataUp";
            this.DataUp.Size = new System.Drawing.Size(75, 23);
            this.DataUp.TabIndex = 6;
            this.DataUp.Text = "数据上传&U";
            this.DataUp.UseVisualStyleBackColor = true;
            this.DataUp.Click += new System.EventHandler(this.DataUp_Click);
            // 
            // BtnClose
            // 
            this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnClose.ForeColor = System.Drawing.Color.Black;
            this.BtnClose.Location = new System.Drawing.Point(337, 4);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(75, 23);
            this.BtnClose.TabIndex = 5;
            this.BtnClose.Text = "取消 &Esc";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.buttonPosEx3_Click);
            // 
            // btnOfDay
            // 
            this.btnOfDay.ForeColor = System.Drawing.Color.Black;
            this.btnOfDay.Location = new System.Drawing.Point(238, 3);
            this.btnOfDay.Name = "btnOfDay";
            this.btnOfDay.Size = new System.Drawing.Size(75, 23);
            this.btnOfDay.TabIndex = 4;
            this.btnOfDay.Text = "日结 &Enter";
            this.btnOfDay.UseVisualStyleBackColor = true;
            this.btnOfDay.Click += new System.EventHandler(this.buttonPosEx2_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.Location = new System.Drawing.Point(124, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(90, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = " 打印 &P";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // plTime
            // 
            this.plTime.BackColor = System.Drawing.Color.Transparent;
            this.plTime.Controls.Add(this.DateOfDay);
            this.plTime.Controls.Add(this.labelPos2);
            this.plTime.Controls.Add(this.OfDayTip);
            this.plTime.Controls.Add(this.labelPos1);
            this.plTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plTime.Location = new System.Drawing.Point(3, 3);
            this.plTime.Name = "plTime";
            this.plTime.Size = new System.Drawing.Size(419, 34);
            this.plTime.TabIndex = 2;
            // 
            // DateOfDay
            // 
            this.DateOfDay.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.DateOfDay.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateOfDay.Location = new System.Drawing.Point(89, 8);
            this.DateOfDay.Name = "DateOfDay";
            this.DateOfDay.Size = new System.Drawing.Size(188, 21);
            this.DateOfDay.TabIndex = 5;
            this.DateOfDay.CloseUp += new System.EventHandler(this.DateOfDay_CloseUp);
            this.DateOfDay.ValueChanged += new System.EventHandler(this.DateOfDay_ValueChanged);
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.ForeColor = System.Drawing.Color.Maroon;
            this.labelPos2.Location = new System.Drawing.Point(56, 13);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(29, 12);
            this.labelPos2.TabIndex = 4;
            this.labelPos2.Text = "[F2]";
            // 
            // OfDayTip
            // 
            this.OfDayTip.AutoSize = true;
            this.OfDayTip.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.OfDayTip.ForeColor = System.Drawing.Color.Red;
            this.OfDayTip.Location = new System.Drawing.Point(307, 13);
            this.OfDayTip.Name = "OfDayTip";
            this.OfDayTip.Size = new System.Drawing.Size(44, 12);
            this.OfDayTip.TabIndex = 3;
            this.OfDayTip.Text = "未日结";
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelPos1.Location = new System.Drawing.Point(6, 9);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(68, 16);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "日 期：";
            // 
            // picTop
            // 
            this.picTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.picTop.Image = ((System.Drawing.Image)(resources.GetObject("picTop.Image")));
            this.picTop.Location = new System.Drawing.Point(3, 24);
            this.picTop.Name = "picTop";
            this.picTop.Size = new System.Drawing.Size(425, 85);
            this.picTop.TabIndex = 0;
            this.picTop.TabStop = false;
            // 
            // DayBalances
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.BtnClose;
            this.ClientSize = new System.Drawing.Size(431, 563);
            this.Controls.Add(this.tbLayer);
            this.Controls.Add(this.picTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DayBalances";
            this.ShowIcon = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pos日结";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DayBalances_KeyDown);
            this.tbLayer.ResumeLayout(false);
            this.plButton.ResumeLayout(false);
            this.plTime.ResumeLayout(false);
            this.plTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PictureBoxPos picTop;
        private ButtonPosEx btnOfDay;
        private ButtonPosEx btnPrint;
        private TableLayoutPanelPos tbLayer;
        private PanelPos plTime;
        private LabelPos labelPos1;
        private LabelPos OfDayTip;
        private PanelPos plButton;
        private LabelPos labelPos2;
        private ButtonPosEx BtnClose;
        private ButtonPosEx DataUp;
        private DateTimePickerPos DateOfDay;
    }
}
